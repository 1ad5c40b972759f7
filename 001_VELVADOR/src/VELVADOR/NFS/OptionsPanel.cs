namespace VELVADOR.NFS
{
    /// <summary>
    /// Options panel with no extra refresh logic of its own.
    /// </summary>
    public class OptionsPanel : BasePanel
    {
        /// <summary>
        /// Updates the whole panel.
        /// </summary>
        public override void UpdatePanel()
        {

        }
    }
}
