/*
 * Handler signature that receives the sender and a CancelThreadLoadingEventArgs instance.
 */
using ValvoNia.Base;
using Jalvavel.Processes;

namespace ElnoRa.NormeLinGridView {
    public delegate void CancelThreadLoadingEventHandler(object sender, CancelThreadLoadingEventArgs e);
}
