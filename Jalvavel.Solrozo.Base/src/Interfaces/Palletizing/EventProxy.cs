/*
 * Wraps an application object so its exit code can be observed from another application domain.
 * The proxy subscribes to the object's Exited event on construction and re-raises each exit code
 * to its own subscribers. Dispose detaches from the object and disposes it. The subclasses only
 * fix the type argument.
 */
using System;

namespace Jalvavel.Solrozo.Base.Interfaces.Palletizing
{
    /// <summary>
    /// Proxy class for passing the exit event of an application.
    /// </summary>
    public class EventProxy<T> : MarshalByRefObject where T : IPalletizingBaseApplication, IDisposable
    {
        #region Fields

        T obj;
        Exited exited;

        #endregion

        #region Ctor

        public EventProxy(T obj)
        {
            this.obj = obj;
            // A null object is accepted. In that case the proxy never raises Exited, and Dispose
            // does nothing.
            if (obj != null)
                this.obj.Exited += this.OnExited;
        }

        #endregion

        #region Properties

        public T Obj
        {
            get
            {
                return this.obj;
            }
        }

        #endregion

        #region Events

        public event Exited Exited
        {
            add
            {
                Exited d;
                Exited e = this.exited;
                do
                {
                    d = e;
                    // This is a lock-free add. It combines the handler onto a snapshot and stores
                    // the result only if the field still holds that snapshot. If another thread
                    // changed the field in the meantime, CompareExchange returns the newer value,
                    // and the loop retries with it.
                    e = System.Threading.Interlocked.CompareExchange(ref this.exited, d + value, d);
                } while (e != d);
            }

            remove
            {
                Exited d;
                Exited e = this.exited;
                do
                {
                    d = e;
                    // This uses the same retry loop as add. Removing a handler that was never
                    // added leaves the delegate unchanged.
                    e = System.Threading.Interlocked.CompareExchange(ref this.exited, d - value, d);
                } while (e != d);
            }


        }

        #endregion

        #region Methods

        public void OnExited(int exitCode)
        {
            // Reads the field once into a local, so a handler removed on another thread between the
            // check and the call cannot leave a null delegate here.
            Exited handler = this.exited;
            if (handler != null)
                handler(exitCode);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returning null gives the remote object no lease, so the remoting infrastructure does not
        /// reclaim it while clients still hold references.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            if (this.obj != null)
            {
                this.obj.Exited -= OnExited;
                this.obj.Dispose();
            }
        }

        #endregion
    }

    public class PalletizingApplicationProxy : EventProxy<IPalletizingApplication>
    {
        public PalletizingApplicationProxy(IPalletizingApplication obj) : base(obj)
        {
        }
    }


}
