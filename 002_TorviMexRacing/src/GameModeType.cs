namespace TorviMex.Racing
{
    /// <summary>
    /// How a race is won.
    /// </summary>
    public enum GameModeType
    {
        Classic,
        Timer
    }
}
