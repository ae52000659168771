using System.Drawing;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Event argument for the Resizing event
    /// </summary>
    public class ResizingChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Size and ResizeAction have setters, so a handler can change the requested size as well
        /// as cancel it through Cancel.
        /// </summary>
        private Size size = Size.Empty;
        private ResizeAction resizeAction;

        /// <summary>
        /// The new size
        /// </summary>
        public Size Size
        {
            get
            {
                return this.size;
            }
            // A handler may replace the size here; the caller reads it back after the event.
            set
            {
                this.size = value;
            }
        }

        /// <summary>
        /// The resize action
        /// </summary>
        public ResizeAction ResizeAction
        {
            get
            {
                return this.resizeAction;
            }
            set
            {
                this.resizeAction = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="size">A new size</param>
        /// <param name="resizeAction">The resize action</param>
        public ResizingChangingEventArgs(Size size, ResizeAction resizeAction)
        {
            // Cancel starts as false, from CancelEventArgs.
            this.size = size;
            this.resizeAction = resizeAction;
        }
    }
}
