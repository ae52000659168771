/*
 * Serves as the common wrapper for native Tekla ModelObjects: every member casts the inherited obj
 * to ModelObject and forwards, wrapping native return values in QuavoRio types. Delete, Insert,
 * Modify and Select are virtual so typed wrappers can cast obj to their own native type instead;
 * the other members are not virtual and work on any ModelObject. None of the members check obj for
 * null.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2026.Model
{
    [System.Serializable()]
    public class TModelObject : TObject, IModelObject
    {
        /// <summary>
        /// Subclass constructors that create their own native object, such as THierarchicObject()
        /// and TLoadGroup(), chain to this one and then assign obj.
        /// </summary>
        public TModelObject() { }
        public TModelObject(object obj) : base(obj) { }
        public virtual bool Delete() { return ((global::Tekla.Structures.Model.ModelObject)this.obj).Delete(); }
        /// <summary>
        /// Children come back as a TModelObjectEnumerator whose items are native objects, not
        /// wrappers.
        /// </summary>
        public IModelObjectEnumerator GetChildren() { return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)this.obj).GetChildren()); }
        public Api.Geometry3d.ICoordinateSystem GetCoordinateSystem() { return new Geometry3d.TCoordinateSystem((object)((global::Tekla.Structures.Model.ModelObject)this.obj).GetCoordinateSystem()); }
        /// <summary>
        /// Names selects which report properties to read; Values is passed by ref so the native
        /// call can fill it in, and the caller sees whatever Hashtable it holds afterwards.
        /// </summary>
        public bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetDoubleReportProperties(Names, ref Values); }
        public bool GetDoubleUserProperties(ref Hashtable Values) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetDoubleUserProperties(ref Values); }
        /// <summary>
        /// A new TBaseComponent is returned on every call, built around whatever the native call
        /// returns.
        /// </summary>
        public IBaseComponent GetFatherComponent() { return new TBaseComponent((object)((global::Tekla.Structures.Model.ModelObject)this.obj).GetFatherComponent()); }
        public IModelObjectEnumerator GetHierarchicObjects() { return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)this.obj).GetHierarchicObjects()); }
        public bool GetIntegerReportProperties(ArrayList Names, ref Hashtable Values) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetIntegerReportProperties(Names, ref Values); }
        public bool GetIntegerUserProperties(ref Hashtable Values) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetIntegerUserProperties(ref Values); }
        /// <summary>
        /// The native phase produced through the out parameter is wrapped in a new TPhase and
        /// assigned to Phase, and the native success flag is returned; Phase is set whether or not
        /// the call succeeds.
        /// </summary>
        public bool GetPhase(out IPhase Phase)
        {
            Phase = new TPhase();
            global::Tekla.Structures.Model.Phase x = (global::Tekla.Structures.Model.Phase)Phase.Obj;
            bool res = ((global::Tekla.Structures.Model.ModelObject)this.obj).GetPhase(out x);
            Phase = new TPhase((object)x);
            return res;
        }
        /// <summary>
        /// Each overload fills Value by ref with the named report property of the matching type and
        /// returns the native success flag.
        /// </summary>
        public bool GetReportProperty(string Name, ref double Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value); }
        public bool GetReportProperty(string Name, ref int Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value); }
        public bool GetReportProperty(string Name, ref string Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value); }
        public bool GetStringReportProperties(ArrayList Names, ref Hashtable Values) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetStringReportProperties(Names, ref Values); }
        public bool GetStringUserProperties(ref Hashtable Values) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetStringUserProperties(ref Values); }
        public bool GetUserProperty(string Name, ref double Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty(Name, ref Value); }
        public bool GetUserProperty(string Name, ref int Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty(Name, ref Value); }
        public bool GetUserProperty(string Name, ref string Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty (Name, ref Value); }
        public bool GetAllUserProperties(ref Hashtable Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetAllUserProperties(ref Value); }
        public virtual bool Insert() { return ((global::Tekla.Structures.Model.ModelObject)this.obj).Insert(); }
        public virtual bool Modify() { return ((global::Tekla.Structures.Model.ModelObject)this.obj).Modify(); }
        public virtual bool Select() { return ((global::Tekla.Structures.Model.ModelObject)this.obj).Select(); }
        /// <summary>
        /// Phase must be non-null and wrap a native Phase.
        /// </summary>
        public bool SetPhase(Api.Model.IPhase Phase) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).SetPhase((global::Tekla.Structures.Model.Phase)Phase.Obj); }
        /// <summary>
        /// The overload is chosen by the static type of Value, so passing 3 calls the int version
        /// and 3.0 the double version.
        /// </summary>
        public bool SetUserProperty(string Name, double Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).SetUserProperty(Name, Value); }
        public bool SetUserProperty(string Name, int Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).SetUserProperty(Name, Value); }
        public bool SetUserProperty(string Name, string Value) { return ((global::Tekla.Structures.Model.ModelObject)this.obj).SetUserProperty(Name, Value); }
    }
}
