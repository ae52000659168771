/*
 * Wraps the plain EventArgs of a toolbar action as a viewport event, with no toolbar data of its
 * own.
 */
using System;
using System.Windows.Forms;

namespace ElnoRa.Graphics
{
    public sealed class ViewportToolbarEventArgs : ViewportEventArgs
    {
        private EventArgs e;

        public EventArgs ToolbarEventArgs
        {
            get
            {
                return e;
            }
        }

        public ViewportToolbarEventArgs(EventArgs e)
        {
            this.e = e;
        }
        /// <summary>
        /// Hands the other viewport event to the base constructor, then stores the toolbar event.
        /// </summary>
        public ViewportToolbarEventArgs(EventArgs e, ViewportEventArgs other) : base(other)
        {
            this.e = e;
        }
    }
}
