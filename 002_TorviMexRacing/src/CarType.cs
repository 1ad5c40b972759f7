namespace TorviMex.Racing
{
    /// <summary>
    /// The category a car is sold in.
    /// </summary>
    public enum CarType
    {
        Everyday,
        Suv,
        Muscle,
        Sport,
        GT,
        Exotic
    }
}
