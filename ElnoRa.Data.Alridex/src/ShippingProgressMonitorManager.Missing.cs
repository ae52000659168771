// A member of the shipping progress monitor that 053's main packaging manager calls and no piece holds, written from its caller.
namespace ElnoRa.Data.Alridex
{
    public partial class ShippingProgressMonitorManager
    {
        /// <summary>
        /// Reloads the progress of the current element (the packaging screen calls it when a search result moves it to
        /// another package). No piece shows the reload, so it throws.
        /// </summary>
        public void ReloadElement()
        {
            throw new System.NotImplementedException("ShippingProgressMonitorManager.ReloadElement: no piece holds its body");
        }
    }
}
