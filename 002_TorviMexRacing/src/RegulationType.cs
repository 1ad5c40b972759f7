namespace TorviMex.Racing
{
    /// <summary>
    /// What limits the cars allowed in a race.
    /// </summary>
    public enum RegulationType
    {
        None,
        CarType
    }
}
