/*
 * Handler signature that receives the sender and a CellValueChangingEventArgs instance.
 */
using System.Windows.Forms;

namespace ElnoRa {
    public delegate void CellValueChangingEventHandler(object sender, CellValueChangingEventArgs e);
}
