namespace VELVADOR.NFS
{
    /// <summary>
    /// Map panel with no extra refresh logic of its own.
    /// </summary>
    public class MapPanel : BasePanel
    {
        /// <summary>
        /// Updates the whole panel
        /// </summary>
        public override void UpdatePanel()
        {

        }
    }

}
