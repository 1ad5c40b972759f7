namespace TorviMex.Core
{
    /// <summary>
    /// Something that is locked until the player earns it.
    /// </summary>
    public interface IUnlockable
    {
        bool Unlocked { get; set; }
    }
}
