/*
 * Wraps a Windows Forms key event so it can be raised as a viewport event.
 */
using System.Windows.Forms;

namespace ElnoRa.Graphics
{
    public sealed class ViewportKeyEventArgs : ViewportEventArgs
    {
        private KeyEventArgs e;

        public KeyEventArgs KeyEventArgs
        {
            get { return e; }
        }

        public ViewportKeyEventArgs(KeyEventArgs e)
        {
            this.e = e;
        }
        /// <summary>
        /// Hands the other viewport event to the base constructor along with the key data.
        /// </summary>
        public ViewportKeyEventArgs(KeyEventArgs e, ViewportEventArgs other) : base(other)
        {
            this.e = e;
        }
    }
}
