namespace VELVADOR.NFS
{
    /// <summary>
    /// Store panel with no extra refresh logic of its own.
    /// </summary>
    public class StorePanel : BasePanel
    {
        /// <summary>
        /// Updates the whole panel.
        /// </summary>
        public override void UpdatePanel()
        {
            
        }
    }
}
