namespace TorviMex.Racing
{
    /// <summary>
    /// Who the player races against.
    /// </summary>
    public enum OpponentType
    {
        Racer,
        Police
    }
}
