/*
 * Gives a group of indexes a shared lifetime and a unique identifier. Each index subscribes to
 * this object's Disposed event and disposes itself when the event fires.
 */
using System;

namespace ValvoNia.Cad.Cam3D.Index
{
    public class Cam3DIndexContext : IDisposable
    {
        public bool IsDispose {
            get {
                return isDisposed;
            }
        }
        public Guid Guid {
            get {
                return guid;
            }
        }
        public event EventHandler Disposed;

        private Guid guid = Guid.Empty;
        private bool isDisposed;

        public Cam3DIndexContext() {
            // Every context gets a new Guid, so two contexts never share an identifier.
            this.guid = Guid.NewGuid ();
        }

        protected virtual void OnDisposed() {
            if (Disposed != null)
                Disposed(this, new EventArgs());
        }
        public void Dispose() {
            if (!isDisposed) {
		        // The event is raised before the flag is set, so handlers still read IsDispose as
		        // false; later calls do nothing.
		        this.OnDisposed ();
                isDisposed = true;
	        }
        }
    }
}
