/*
 * Lens flare styles: ghosting, anamorphic, or both combined.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum LensflareStyle34
    {
        Ghosting, Anamorphic, Combined
    }
}
