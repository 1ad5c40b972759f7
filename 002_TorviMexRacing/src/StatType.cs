namespace TorviMex.Racing
{
    /// <summary>
    /// A car stat that can be upgraded.
    /// </summary>
    public enum StatType
    {
        None,
        EngineTorque,
        MaxSpeed,
        Nitro,
        Handling
    }
}
