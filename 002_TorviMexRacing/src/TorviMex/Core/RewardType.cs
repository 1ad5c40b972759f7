namespace TorviMex.Core
{
    /// <summary>
    /// What a race pays out in.
    /// </summary>
    public enum RewardType
    {
        Dollars,
        Gold
    }
}
