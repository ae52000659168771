/*
 * Handler signature that receives the sender and a NormeLinGridViewClicEventArgs instance.
 */
using System.Windows.Forms;

namespace ElnoRa
{
    public delegate void NormeLinGridViewClicEventHandler(object sender, NormeLinGridViewClicEventArgs e);
}
