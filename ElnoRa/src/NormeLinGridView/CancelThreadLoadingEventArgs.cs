/*
 * Event arguments that carry one Thread, set once in the constructor, which throws
 * ArgumentNullException on null; handlers can only read it.
 */
namespace ElnoRa.NormeLinGridView
{
    using System;
    using System.Threading;

    public class CancelThreadLoadingEventArgs : EventArgs
    {
        public Thread Thread { get; private set; }

        public CancelThreadLoadingEventArgs(Thread thread)
        {
            if (thread == null)
            {
                throw new ArgumentNullException("thread");
            }

            this.Thread = thread;
        }
    }
}
