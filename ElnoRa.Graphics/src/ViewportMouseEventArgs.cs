/*
 * Wraps a Windows Forms mouse event so it can be raised as a viewport event.
 */
using System.Windows.Forms;

namespace ElnoRa.Graphics
{
    public sealed class ViewportMouseEventArgs : ViewportEventArgs
    {
        private MouseEventArgs e;

        public MouseEventArgs MouseEventArgs
        {
            get { return e; }
        }

        public ViewportMouseEventArgs(MouseEventArgs e)
        {
            this.e = e;
        }
        /// <summary>
        /// Hands the other viewport event to the base constructor, then stores the mouse data.
        /// </summary>
        public ViewportMouseEventArgs(MouseEventArgs e, ViewportEventArgs other)
            : base(other)
        {
            this.e = e;
        }
    }
}
