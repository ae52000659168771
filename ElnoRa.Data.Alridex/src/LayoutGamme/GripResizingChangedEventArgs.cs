using System;
using System.Drawing;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Event argument for the GripResizingChanged event
    /// </summary>
    public class GripResizingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The point and the action can only be read after construction; they report a change,
        /// unlike the resizing args, which can be edited.
        /// </summary>
        private Point point = Point.Empty;
        private ResizeAction resizeAction;

        /// <summary>
        /// Indicates the point
        /// </summary>
        public Point Point
        {
            get
            {
                return this.point;
            }
        }

        /// <summary>
        /// Indicates the resize action
        /// </summary>
        public ResizeAction ResizeAction
        {
            get
            {
                return this.resizeAction;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="point">The point</param>
        /// <param name="resizeAction">The resize action</param>
        public GripResizingChangedEventArgs(Point point, ResizeAction resizeAction)
        {
            // Stored as given, with no checks on the point or the action.
            this.point = point;
            this.resizeAction = resizeAction;
        }
    }
}
