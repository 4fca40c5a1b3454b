/*
 * Whether HDR bloom is automatic, always on or off.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto, On, Off
    }
}
