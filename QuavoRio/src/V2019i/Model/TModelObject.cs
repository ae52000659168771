/*
 * Base wrapper for native Tekla ModelObjects, which the other wrappers derive from. Each method
 * casts obj to model.ModelObject and forwards the call. Insert, Modify, Select and Delete are
 * virtual so that subclasses can route them through their own native type. Results that are native
 * objects are wrapped, while property tables and ref or out values are filled by the native call
 * directly.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TModelObject : TObject, IModelObject
    {
        /// <summary>
        /// Leaves obj unset; subclasses such as TLoadGroup assign it in their own constructors.
        /// </summary>
        public TModelObject()
        {
        }

        public TModelObject(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// obj must hold a native ModelObject, or the cast throws.
        /// </summary>
        public virtual bool Delete()
        {
            return ((model.ModelObject)this.obj).Delete();
        }

        public IModelObjectEnumerator GetChildren()
        {
            // Wraps the native enumerator. Its Current values stay native objects rather than
            // wrappers.
            return new TModelObjectEnumerator(((model.ModelObject)this.obj).GetChildren());
        }

        public ICoordinateSystem GetCoordinateSystem()
        {
            // The native coordinate system is wrapped in the Geometry3d TCoordinateSystem of this
            // same namespace family.
            return new QuavoRio.V2019i.Geometry3d.TCoordinateSystem(((model.ModelObject)this.obj).GetCoordinateSystem());
        }

        public bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values)
        {
            // Names lists the properties to read, and the native call fills Values through ref.
            return ((model.ModelObject)this.obj).GetDoubleReportProperties(Names, ref Values);
        }

        public bool GetDoubleUserProperties(ref Hashtable Values)
        {
            return ((model.ModelObject)this.obj).GetDoubleUserProperties(ref Values);
        }

        public IBaseComponent GetFatherComponent()
        {
            // The result is always a plain TBaseComponent wrapper, whatever the native father is.
            return new TBaseComponent(((model.ModelObject)this.obj).GetFatherComponent());
        }

        public IModelObjectEnumerator GetHierarchicObjects()
        {
            return new TModelObjectEnumerator(((model.ModelObject)this.obj).GetHierarchicObjects());
        }

        public bool GetIntegerReportProperties(ArrayList Names, ref Hashtable Values)
        {
            return ((model.ModelObject)this.obj).GetIntegerReportProperties(Names, ref Values);
        }

        public bool GetIntegerUserProperties(ref Hashtable Values)
        {
            return ((model.ModelObject)this.obj).GetIntegerUserProperties(ref Values);
        }

        public bool GetPhase(out IPhase Phase)
        {
            // A placeholder TPhase is needed only so that its Obj can seed p. The native call then
            // assigns p through out, and Phase is rewrapped around that result, so callers always
            // get the native call's phase.
            Phase = new TPhase();
            model.Phase p = (model.Phase)Phase.Obj;
            bool tmp = ((model.ModelObject)this.obj).GetPhase(out p);
            Phase = new TPhase(p);
            return tmp;
        }

        public bool GetReportProperty(string Name, ref double Value)
        {
            // The three overloads are chosen by the type of Value, and each fills Value through
            // ref when the native call succeeds.
            return ((model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
        }

        public bool GetReportProperty(string Name, ref int Value)
        {
            return ((model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
        }

        public bool GetReportProperty(string Name, ref string Value)
        {
            return ((model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
        }

        public bool GetStringReportProperties(ArrayList Names, ref Hashtable Values)
        {
            return ((model.ModelObject)this.obj).GetStringReportProperties(Names, ref Values);
        }

        public bool GetStringUserProperties(ref Hashtable Values)
        {
            return ((model.ModelObject)this.obj).GetStringUserProperties(ref Values);
        }

        public bool GetUserProperty(string Name, ref double Value)
        {
            return ((model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
        }

        public bool GetUserProperty(string Name, ref int Value)
        {
            return ((model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
        }

        public bool GetUserProperty(string Name, ref string Value)
        {
            return ((model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
        }

        public bool GetAllUserProperties(ref Hashtable Value)
        {
            return ((model.ModelObject)this.obj).GetAllUserProperties(ref Value);
        }

        public virtual bool Insert()
        {
            return ((model.ModelObject)this.obj).Insert();
        }

        public virtual bool Modify()
        {
            return ((model.ModelObject)this.obj).Modify();
        }

        public virtual bool Select()
        {
            return ((model.ModelObject)this.obj).Select();
        }

        public bool SetPhase(IPhase Phase)
        {
            // Phase.Obj must be a native Phase for the cast to succeed.
            return ((model.ModelObject)this.obj).SetPhase((model.Phase)Phase.Obj);
        }

        public bool SetUserProperty(string Name, double Value)
        {
            // The double, int and string overloads each forward to the native setter of the same
            // type.
            return ((model.ModelObject)this.obj).SetUserProperty(Name, Value);
        }

        public bool SetUserProperty(string Name, int Value)
        {
            return ((model.ModelObject)this.obj).SetUserProperty(Name, Value);
        }

        public bool SetUserProperty(string Name, string Value)
        {
            return ((model.ModelObject)this.obj).SetUserProperty(Name, Value);
        }

    }
}
