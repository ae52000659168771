/*
 * Defines the API root and several small wrappers. TApi is an abstract, remotable connection
 * holder whose protected fields are left for subclasses to fill. Subclasses implement the connect
 * methods, object creation, casting and test code. Dispose only clears the model and catalog
 * references and the connected flag. TIdentifier carries an integer ID and a GUID, optionally
 * wrapping an object. The info and settings classes only wrap an object.
 */
using System;
using System.Reflection;
using QuavoRio.Api.Catalogs;
using QuavoRio.Api.Model;

namespace QuavoRio.Api
{
    public abstract partial class TApi : MarshalByRefObject, IApi
    {
        protected TeklaVersion version;

        protected bool connected;

        protected IModel currentModel;

        protected ICatalogHandler catalogHandler;

        public TeklaVersion Version => version;

        public bool Connected => connected;

        public IModel CurrentModel => currentModel;

        public ICatalogHandler CatalogHandler => catalogHandler;

        /// <summary>
        /// A new instance reports the Unknown version and is not connected. It has no model or
        /// catalog handler until a subclass connects.
        /// </summary>
        public TApi() => version = TeklaVersion.Unknown;

        /// <summary>
        /// Version is not reset, so it keeps whatever value a subclass stored. Repeated calls are
        /// harmless because this method only assigns.
        /// </summary>
        public void Dispose()
        {
            currentModel = null;
            catalogHandler = null;
            connected = false;
        }

        public abstract void ConnectToCurrentModel();
        public abstract void ConnectToCatalogHandler();

        public abstract object CreateNewInstance(Type type, params object[] args);
        public abstract object CreateInstanceFrom(object objectFrom);
        public abstract object Cast(object objectFrom);

        public abstract void TestCode();
        /// <summary>
        /// The default handler returns null, which leaves the assembly unresolved. Overrides can
        /// supply one instead.
        /// </summary>
        public virtual Assembly DomainAssemblyResolve(object sender, ResolveEventArgs args) { return null; }
        public virtual void DomainUnhandledException(object sender, UnhandledExceptionEventArgs e) { }
    }

    [Serializable]
    public partial class TIdentifier : IIdentifier
    {
        protected Object obj;  

        public Object Obj => obj;

        #region IIdentifier Members
        int id;
        Guid guid;

        public virtual int ID
        {
            get { return id; }
            set { id = value; }
        }

        public virtual Guid GUID
        {
            get { return guid; }
            set { guid = value; }
        }
        #endregion

        public TIdentifier() => obj = null;

        #region TIdentifier Members
        /// <summary>
        /// The ID argument is stored. The identifier starts with an empty GUID.
        /// </summary>
        public TIdentifier(int ID)
        {
            obj = null;
            id = ID;
        }
        /// <summary>
        /// Only the wrapped object is stored. The id stays zero and the GUID stays empty.
        /// </summary>
        public TIdentifier(Object obj) 
        {
            this.obj = obj;
        }
        #endregion
    }

    [Serializable]
    public partial class TTeklaStructuresInfo : ITeklaStructuresInfo
    {
        protected Object obj;

        public Object Obj => obj;

        public TTeklaStructuresInfo() => obj = null;

        public TTeklaStructuresInfo(Object obj) => this.obj = obj;
    }

    [Serializable]
    public partial class TTeklaStructuresSettings : ITeklaStructuresSettings
    {
        protected Object obj;

        public Object Obj => obj;

        public TTeklaStructuresSettings() => obj = null;
        public TTeklaStructuresSettings(Object obj) => this.obj = obj;
    }
}
