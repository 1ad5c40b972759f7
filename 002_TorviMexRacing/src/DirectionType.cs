namespace TorviMex.Racing
{
    /// <summary>
    /// Which way a course is driven.
    /// </summary>
    public enum DirectionType
    {
        Forward,
        Reverse
    }
}
