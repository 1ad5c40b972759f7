namespace TorviMex.Racing
{
    /// <summary>
    /// Settings of the opponents; the database only holds it.
    /// </summary>
    [System.Serializable]
    public class OpponentGenerator
    {
    }
}
