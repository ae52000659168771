/*
 * Wraps a Windows Forms key-press event, which carries the typed character, so it can be raised as
 * a viewport event.
 */
using System.Windows.Forms;

namespace ElnoRa.Graphics
{
    public sealed class ViewportKeyPressEventArgs : ViewportEventArgs
    {
        private KeyPressEventArgs e;

        public KeyPressEventArgs KeyPressEventArgs
        {
            get
            {
                return e;
            }
        }

        public ViewportKeyPressEventArgs(KeyPressEventArgs e)
        {
            this.e = e;
        }
        /// <summary>
        /// Hands the other viewport event to the base constructor, then stores the key-press data.
        /// </summary>
        public ViewportKeyPressEventArgs(KeyPressEventArgs e, ViewportEventArgs other)
            : base(other)
        {
            this.e = e;
        }

    }
}
