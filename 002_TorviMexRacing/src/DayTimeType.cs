namespace TorviMex.Racing
{
    /// <summary>
    /// When a race takes place.
    /// </summary>
    public enum DayTimeType
    {
        Day,
        Night
    }
}
