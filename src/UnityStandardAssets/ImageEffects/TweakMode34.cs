/*
 * Basic or complex tuning mode for an image effect.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic, Complex
    }
}
