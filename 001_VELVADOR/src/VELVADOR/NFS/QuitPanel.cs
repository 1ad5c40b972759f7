namespace VELVADOR.NFS
{
    /// <summary>
    /// Quit panel with no extra refresh logic of its own.
    /// </summary>
    public class QuitPanel : BasePanel
    {

        /// <summary>
        /// Update the whole panel
        /// </summary>
        public override void UpdatePanel()
        {
            
        }
    }
}
