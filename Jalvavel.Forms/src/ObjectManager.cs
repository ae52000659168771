using System;
using System.Collections.Generic;
using ElnoRa;

namespace Jalvavel.Forms
{
    /// <summary>
    /// Base of the form and user-control managers: creates the managed object, and on Load
    /// translates it and binds its events; Dispose unbinds them and disposes the object.
    /// (Written from its callers: the class did not come with the commit.)
    /// </summary>
    public abstract partial class ObjectManager<T> : IObjectManager where T : class
    {
        protected internal T form;

        protected TradListControl tradListControl = new TradListControl();

        protected List<object> controlExceptionList;

        protected List<object> controlRecursifExceptionList;

        private bool isLoad;

        public event EventHandler Disposed;

        /// <summary>
        /// Raised once Load has run (ElnoRa.ManagedForm.Loaded, which 143's FormStandardManager forwards here).
        /// </summary>
        public event EventHandler Loaded;

        protected ObjectManager()
        {
            form = Activator.CreateInstance<T>();
        }

        public T Form
        {
            get { return form; }
        }

        public bool IsLoad
        {
            get { return isLoad; }
        }

        public virtual void Load()
        {
            if (isLoad)
            {
                return;
            }
            Initialize();
            isLoad = true;
            OnLoaded();
        }

        protected virtual void Initialize()
        {
            Trad();
            HandleEvents();
        }

        protected virtual void Trad()
        {
        }

        protected virtual void HandleEvents()
        {
        }

        protected virtual void UnhandleEvents()
        {
        }

        public Type GetGenericType()
        {
            return typeof(T);
        }

        public virtual void Dispose()
        {
            if (form == null)
            {
                return;
            }
            if (isLoad)
            {
                UnhandleEvents();
                isLoad = false;
            }
            (form as IDisposable)?.Dispose();
            form = null;
            Disposed?.Invoke(this, EventArgs.Empty);
        }
    }
}
