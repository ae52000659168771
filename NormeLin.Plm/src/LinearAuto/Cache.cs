/*
 * A Cache registers itself with one or many ICacheObject instances through SetCacheValue when it
 * is built. Calling Dispose raises Disposed so that listeners can drop their link to it.
 */
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.LinearAuto
{
    public class Cache : IDisposable
    {
        public event EventHandler Disposed;


        public Cache(ICacheObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            obj.SetCacheValue(this);
        }

        public Cache(IEnumerable<ICacheObject> objList)
        {
            if (objList == null)
            {
                throw new ArgumentNullException("objList");
            }

            // Elements are not checked, so a null entry in the sequence throws
            // NullReferenceException partway through the registration.
            foreach (ICacheObject obj in objList)
            {
                obj.SetCacheValue(this);
            }
        }

        protected virtual void OnDisposed()
        {
            if (this.Disposed != null)
            {
                this.Disposed(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            this.OnDisposed();
        }
    }
}
