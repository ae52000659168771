/*
 * Base wrapper for model objects: it holds a host ModelObject in the obj field inherited from
 * TObject and forwards each call to it. Insert, Modify, Select and Delete are virtual, so derived
 * wrappers can cast obj to their own host type. The other members cast to ModelObject for every
 * subtype. Host objects returned by a call are wrapped on the way out, while hashtables, strings
 * and numbers go straight to and from the host.
 */
namespace QuavoRio.V2021.Model;

using System;
using System.Collections;
using System.Linq;
using QuavoRio.Api;
using QuavoRio.V2021.Geometry3d;

[Serializable]
public class TModelObject : TObject, Api.Model.IModelObject
{
    public TModelObject()
        : base()
    {
    }

    public TModelObject(object obj)
        : base(obj)
    {
    }

    public virtual bool Delete()
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).Delete();
    }

    /// <summary>
    /// Current on the returned enumerator still yields host objects, because TModelObjectEnumerator
    /// does not wrap them.
    /// </summary>
    public Api.Model.IModelObjectEnumerator GetChildren()
    {
        return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)this.obj).GetChildren());
    }

    public Api.Geometry3d.ICoordinateSystem GetCoordinateSystem()
    {
        return new TCoordinateSystem(((global::Tekla.Structures.Model.ModelObject)this.obj).GetCoordinateSystem());
    }

    /// <summary>
    /// Names lists the properties to read, and Values is passed by ref so the host can fill or
    /// replace the caller's table; the bool is the host's result.
    /// </summary>
    public bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetDoubleReportProperties(Names, ref Values);
    }

    public bool GetDoubleUserProperties(ref Hashtable Values)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetDoubleUserProperties(ref Values);
    }

    /// <summary>
    /// The father is wrapped as a new TBaseComponent on each call.
    /// </summary>
    public Api.Model.IBaseComponent GetFatherComponent()
    {
        return new TBaseComponent(((global::Tekla.Structures.Model.ModelObject)this.obj).GetFatherComponent());
    }

    public Api.Model.IModelObjectEnumerator GetHierarchicObjects()
    {
        return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)this.obj).GetHierarchicObjects());
    }

    public bool GetIntegerReportProperties(ArrayList Names, ref Hashtable Values)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetIntegerReportProperties(Names, ref Values);
    }

    public bool GetIntegerUserProperties(ref Hashtable Values)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetIntegerUserProperties(ref Values);
    }

    public bool GetPhase(out Api.Model.IPhase Phase)
    {
        // A placeholder TPhase supplies a starting host Phase for tparam. Because GetPhase uses
        // out, the host must assign tparam, and the Phase it assigns is what the final wrapper
        // holds.
        Phase = new Model.TPhase();
        global::Tekla.Structures.Model.Phase tparam = (global::Tekla.Structures.Model.Phase)Phase.Obj;
        bool res = ((global::Tekla.Structures.Model.ModelObject)this.obj).GetPhase(out tparam);
        // Phase is rebuilt around the host's result, so the caller gets a wrapper of what the host
        // returned together with the host's bool.
        Phase = new Model.TPhase(tparam);
        return res;
    }

    /// <summary>
    /// The three GetReportProperty overloads are chosen by the type of Value, and each forwards to
    /// the host overload for that type, which fills Value by ref.
    /// </summary>
    public bool GetReportProperty(string Name, ref double Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
    }

    public bool GetReportProperty(string Name, ref int Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
    }

    public bool GetReportProperty(string Name, ref string Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
    }

    public bool GetStringReportProperties(ArrayList Names, ref Hashtable Values)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetStringReportProperties(Names, ref Values);
    }

    public bool GetStringUserProperties(ref Hashtable Values)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetStringUserProperties(ref Values);
    }

    /// <summary>
    /// User properties use the same overload scheme: a double, int or string Value picks the
    /// matching host overload.
    /// </summary>
    public bool GetUserProperty(string Name, ref double Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
    }

    public bool GetUserProperty(string Name, ref int Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
    }

    public bool GetUserProperty(string Name, ref string Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
    }

    public bool GetAllUserProperties(ref System.Collections.Hashtable Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetAllUserProperties(ref Value);
    }

    /// <summary>
    /// Insert, Modify and Select are virtual, so a call through this class runs a derived wrapper's
    /// override, which uses its own host type.
    /// </summary>
    public virtual bool Insert()
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).Insert();
    }

    public virtual bool Modify()
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).Modify();
    }

    public virtual bool Select()
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).Select();
    }

    public bool SetPhase(Api.Model.IPhase Phase)
    {
        // The phase wrapper's Obj must be a host Phase.
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).SetPhase((global::Tekla.Structures.Model.Phase)Phase.Obj);
    }

    public bool SetUserProperty(string Name, double Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).SetUserProperty(Name, Value);
    }

    public bool SetUserProperty(string Name, int Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).SetUserProperty(Name, Value);
    }

    public bool SetUserProperty(string Name, string Value)
    {
        return ((global::Tekla.Structures.Model.ModelObject)this.obj).SetUserProperty(Name, Value);
    }
}
