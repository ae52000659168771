using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TModelObject
    {
        public virtual bool Delete() => throw new NotSupportedException("TModelObject.Delete: the version's wrapper does this");
        public virtual bool GetAllUserProperties(ref Hashtable Value) => throw new NotSupportedException("TModelObject.GetAllUserProperties: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetChildren() => throw new NotSupportedException("TModelObject.GetChildren: the version's wrapper does this");
        public virtual ICoordinateSystem GetCoordinateSystem() => throw new NotSupportedException("TModelObject.GetCoordinateSystem: the version's wrapper does this");
        public virtual bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values) => throw new NotSupportedException("TModelObject.GetDoubleReportProperties: the version's wrapper does this");
        public virtual bool GetDoubleUserProperties(ref Hashtable Values) => throw new NotSupportedException("TModelObject.GetDoubleUserProperties: the version's wrapper does this");
        public virtual IBaseComponent GetFatherComponent() => throw new NotSupportedException("TModelObject.GetFatherComponent: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetHierarchicObjects() => throw new NotSupportedException("TModelObject.GetHierarchicObjects: the version's wrapper does this");
        public virtual bool GetIntegerReportProperties(ArrayList Names, ref Hashtable Values) => throw new NotSupportedException("TModelObject.GetIntegerReportProperties: the version's wrapper does this");
        public virtual bool GetIntegerUserProperties(ref Hashtable Values) => throw new NotSupportedException("TModelObject.GetIntegerUserProperties: the version's wrapper does this");
        public virtual bool GetPhase(out IPhase Phase) => throw new NotSupportedException("TModelObject.GetPhase: the version's wrapper does this");
        public virtual bool GetReportProperty(string Name, ref double Value) => throw new NotSupportedException("TModelObject.GetReportProperty: the version's wrapper does this");
        public virtual bool GetReportProperty(string Name, ref int Value) => throw new NotSupportedException("TModelObject.GetReportProperty: the version's wrapper does this");
        public virtual bool GetReportProperty(string Name, ref string Value) => throw new NotSupportedException("TModelObject.GetReportProperty: the version's wrapper does this");
        public virtual bool GetStringReportProperties(ArrayList Names, ref Hashtable Values) => throw new NotSupportedException("TModelObject.GetStringReportProperties: the version's wrapper does this");
        public virtual bool GetStringUserProperties(ref Hashtable Values) => throw new NotSupportedException("TModelObject.GetStringUserProperties: the version's wrapper does this");
        public virtual bool GetUserProperty(string Name, ref double Value) => throw new NotSupportedException("TModelObject.GetUserProperty: the version's wrapper does this");
        public virtual bool GetUserProperty(string Name, ref int Value) => throw new NotSupportedException("TModelObject.GetUserProperty: the version's wrapper does this");
        public virtual bool GetUserProperty(string Name, ref string Value) => throw new NotSupportedException("TModelObject.GetUserProperty: the version's wrapper does this");
        public virtual bool Insert() => throw new NotSupportedException("TModelObject.Insert: the version's wrapper does this");
        public virtual bool Modify() => throw new NotSupportedException("TModelObject.Modify: the version's wrapper does this");
        public virtual bool Select() => throw new NotSupportedException("TModelObject.Select: the version's wrapper does this");
        public virtual bool SetPhase(IPhase Phase) => throw new NotSupportedException("TModelObject.SetPhase: the version's wrapper does this");
        public virtual bool SetUserProperty(string Name, double Value) => throw new NotSupportedException("TModelObject.SetUserProperty: the version's wrapper does this");
        public virtual bool SetUserProperty(string Name, int Value) => throw new NotSupportedException("TModelObject.SetUserProperty: the version's wrapper does this");
        public virtual bool SetUserProperty(string Name, string Value) => throw new NotSupportedException("TModelObject.SetUserProperty: the version's wrapper does this");
    }
}
