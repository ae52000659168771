/*
 * A System.Timers timer that carries a GraphicsData payload and, when it fires, raises
 * GraphicTimerElapsed with args that combine the elapsed args and that payload. The constructor
 * subscribes an internal Elapsed handler and Dispose removes it before disposing the base timer,
 * so the two virtual hooks must stay paired. AutoReset is false, so each Start fires once, after
 * 100 ms by default.
 */
using System.ComponentModel.Design;
using System.Runtime;
using System.Timers;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Events;
namespace ValvoNia.UI.Cad.Controls
{
    public class GraphicDataTimer : Timer
    {
        #region Instance Variables
        private GraphicsData _data;
        #endregion

        #region Instance Properties
        public GraphicsData Data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Zero or negative values are ignored and the previous interval stays, which keeps
        /// Timer.Interval from throwing for them.
        /// </summary>
        public double WaitingTime
        {
            get
            {
                return Interval;
            }

            set
            {
                if (value > 0)
                {
                    Interval = value;
                }
            }
        }
        #endregion

        #region Contructors
        public GraphicDataTimer()
            : base()
        {
            _data = null;

            Interval = 100;

            HandleEvents();

            AutoReset = false;
        }

        /// <summary>
        /// A waitingTime of zero or less keeps the 100 ms default set by the chained constructor.
        /// </summary>
        public GraphicDataTimer(int waitingTime)
            : this()
        {
            if (waitingTime > 0)
            {
                Interval = waitingTime;
            }
        }
        #endregion

        #region Destructor
        protected override void Dispose(bool disposing)
        {
            UnhandleEvents();

            base.Dispose(disposing);

            // Cleared after base disposal, so Data reads null once the timer is disposed.
            _data = null;
        }
        #endregion

        #region GraphicDataTimer Events
        public event GraphicTimerElapsedEventHandler GraphicTimerElapsed;
        #endregion

        #region Virtual Handle and Unhandle events
        protected virtual void HandleEvents()
        {
            Elapsed += new ElapsedEventHandler(GraphicDataTimer_Elapsed);
        }

        protected virtual void UnhandleEvents()
        {
            Elapsed -= new ElapsedEventHandler(GraphicDataTimer_Elapsed);
        }
        #endregion

        #region GraphicDataTimer event methods
        private void GraphicDataTimer_Elapsed(object sender, ElapsedEventArgs args)
        {
            OnGraphicTimerElapsed(args);
        }

        private void OnGraphicTimerElapsed(ElapsedEventArgs args)
        {
            if (GraphicTimerElapsed != null)
            {
                // The payload is read when the timer fires, not when it starts, so changing Data
                // before it elapses changes what handlers receive; handlers run on the timer's
                // callback thread, usually a thread-pool thread.
                GraphicTimerElapsed(this, new GraphicTimerElapsedEventArgs(args, _data));
            }
        }
    }
    #endregion
}
