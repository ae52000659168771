/*
 * Handler signature that receives the sender and a NormeLinGridViewCellFormattingEventArgs
 * instance.
 */
using System.Windows.Forms;

namespace ElnoRa {
    public delegate void NormeLinGridViewCellFormattingEventHandler(object sender, NormeLinGridViewCellFormattingEventArgs e);
}
