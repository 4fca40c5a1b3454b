/// <summary>
/// Kinds of building pieces, from foundations and walls to torches and free placement.
/// </summary>
public enum BuildType
{
    Foundation, Pillar, Wall, Floor, Stair, Fence, Torch, Free
}
