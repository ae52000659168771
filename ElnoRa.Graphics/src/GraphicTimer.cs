using System;
using System.Collections.Generic;
using System.Timers;
using Jalvavel.Graphics;
using System.Drawing;
namespace ElnoRa.Graphics
{
    /// <summary>
    /// Represents a timer that can operate on graphic objects from the event queue
    /// </summary>
    public class GraphicTimer : Timer
    {
        /// <summary>
        /// Represents the graphic objects linked with the timer
        /// </summary>
        private GraphicsObject graphic;
        /// <summary>
        /// Represents the delegate of the event
        /// </summary>
        private GraphicTimerElapsedEventHandler delGraphicsTimerElapsed;
        /// <summary>
        /// Gets or sets the graphic object linked with the timer
        /// </summary>
        public GraphicsObject Graphics
        {
            get
            {
                return graphic;
            }
            set
            {
                graphic = value;
            }
        }
        /// <summary>
        /// Gets or sets the elapsed time
        /// </summary>
        public double WaitingTime
        {
            get
            {
                return this.Interval;
            }
            set
            {
                // Zero or negative values are ignored and the previous interval stays.
                // Timer.Interval itself would throw on them.
                if (value > 0d)
                {
                    this.Interval = value;
                }
            }
        }
        /// <summary>
        /// Raised when the interval has been elapsed
        /// </summary>
        public event GraphicTimerElapsedEventHandler GraphicsTimerElapsed
        {
            add
            {
                GraphicTimerElapsedEventHandler oldev;
                GraphicTimerElapsedEventHandler
                newev;
                // Lock-free add. If another thread changes the delegate between the read and the
                // exchange, CompareExchange returns a different value and the loop retries with
                // the fresh list, so no subscription is lost.
                do
                {
                    oldev = this.delGraphicsTimerElapsed;
                    newev = (GraphicTimerElapsedEventHandler)
                    Delegate.Combine(oldev, value);
                }
                while (oldev !=
                System.Threading.Interlocked.
                CompareExchange<GraphicTimerElapsedEventHandler>
                (ref this.delGraphicsTimerElapsed, newev, oldev));
            }
            remove
            {
                GraphicTimerElapsedEventHandler oldev;
                GraphicTimerElapsedEventHandler
                newev;
                // Same retry loop for removal. Removing a handler that is not subscribed leaves
                // the list unchanged and exits after one pass.
                do
                {
                    oldev = this.delGraphicsTimerElapsed;
                    newev = (GraphicTimerElapsedEventHandler)
                    Delegate.Remove(oldev, value);
                }
                while (oldev !=
                System.Threading.Interlocked.
                CompareExchange<GraphicTimerElapsedEventHandler>
                (ref this.delGraphicsTimerElapsed, newev, oldev));
            }
        }
        /// <summary>
        /// Creates a graphics timer
        /// </summary>
        public GraphicTimer()
        {
            this.graphic = null;
            this.HandleEvents();
            this.Interval = 100;
            // The timer fires only once per Start. It has to be started again for another tick.
            this.AutoReset = false;
        }
        /// <summary>
        /// Creates a graphics timer with an elapsed time
        /// </summary>
        /// <param name="waitingTime">Time to wait</param>
        public GraphicTimer(Int32 waitingTime)
            : this()
        {
            // A zero or negative argument keeps the 100 ms default set by the chained constructor.
            if (waitingTime > 0)
            {
                this.Interval = waitingTime;
            }
        }
        /// <summary>
        /// Unlinks the timer from its events and disposes it
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(Boolean disposing)
        {
            // Detaching the forwarder and clearing the graphic drops the timer's references before
            // the base timer is released.
            this.UnhandleEvents();
            this.graphic = null;
            base.Dispose(disposing);
        }
        /// <summary>
        /// Links the timer to specific managed events
        /// </summary>
        protected virtual void HandleEvents()
        {
            // Forwards the base Elapsed event to GraphicsTimerElapsed. It is virtual so subclasses
            // can link further events, and UnhandleEvents must undo the same set.
            this.Elapsed += new ElapsedEventHandler(this.OnElapsedEvent);
        }
        /// <summary>
        /// Unlinks the timer to specific managed events
        /// </summary>
        protected virtual void UnhandleEvents()
        {
            this.Elapsed -= new ElapsedEventHandler(this.OnElapsedEvent);
        }
        // Passes the event to the local method
        private void OnElapsedEvent(object sender,
        ElapsedEventArgs e)
        {
            this.ThrowElapsedEvent(e);
        }
        // throw the event to the GraphicsTimerElapsed delegate
        private void ThrowElapsedEvent(ElapsedEventArgs ev)
        {
            GraphicTimerElapsedEventHandler handler = this.delGraphicsTimerElapsed;
            if (handler != null)
            {
                // The args carry whatever graphic is linked when the timer fires, which may be
                // null. Handlers must check it before use.
                handler(this,
                new GraphicTimerElapsedEventArgs(ev, this.graphic));
            }
        }
    }
}
