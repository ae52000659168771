/*
 * Passes a timer's elapsed-event data to handlers, together with the graphics object it concerns
 * when one is given.
 */
using System;
using System.Timers;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics
{
    public sealed class GraphicTimerElapsedEventArgs : EventArgs
    {
        private ElapsedEventArgs e;
        private GraphicsObject graphics;
        public ElapsedEventArgs ElapsedEventArgs { get { return e; } }
        public GraphicsObject Graphics { get { return graphics; } }
        public GraphicTimerElapsedEventArgs(ElapsedEventArgs e)
        {
            this.e = e;
            this.graphics = null;
        }
        /// <summary>
        /// Chains to the first constructor, which sets graphics to null, then stores the given
        /// object.
        /// </summary>
        public GraphicTimerElapsedEventArgs(ElapsedEventArgs e, GraphicsObject graphics)
            : this(e)
        {
            this.e = e;
            this.graphics = graphics;
        }
    }
}
