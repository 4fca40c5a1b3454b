/*
 * Ways bloom output is blended onto the screen image.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen, Add
    }
}
