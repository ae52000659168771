/*
 * Abstract connection wrapper over TBaseComponent: subclasses get and set the primary object and
 * the secondary objects, one at a time or as an ArrayList, and report a read-only connection
 * status.
 */
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.Api.Model
{
    [System.SerializableAttribute()]
    public abstract partial class TConnection : TBaseComponent, IConnection
    {
        public TConnection() { }
        public TConnection(object obj) : base(obj) { }
        public abstract IModelObject GetPrimaryObject();
        public abstract ArrayList GetSecondaryObjects();
        public abstract bool SetPrimaryObject(IModelObject M);
        public abstract bool SetSecondaryObject(IModelObject M);
        public abstract bool SetSecondaryObjects(ArrayList Secondaries);

        public abstract Api.ConnectionStatusEnum Status { get; }

    }
}
