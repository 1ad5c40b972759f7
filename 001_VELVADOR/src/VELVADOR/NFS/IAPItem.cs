namespace VELVADOR.NFS
{
    /// <summary>
    /// One in-app purchase: its store ID, texts, price and the money it gives.
    /// </summary>
    [System.Serializable]
    public class IAPItem
    {
        public string ID;
        public string Name;
        public string Description;
        public float Price;
        public int AmountToGive;
    }
}
