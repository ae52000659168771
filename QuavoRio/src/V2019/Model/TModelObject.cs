/*
 * Base wrapper for Tekla ModelObjects; THierarchicDefinition, THierarchicObject and TLoadGroup
 * derive from it and override Insert, Modify, Delete and Select. Each method casts the inherited
 * obj to a Tekla ModelObject, calls the Tekla method of the same name and returns its result.
 * Enumerators, coordinate systems, father components and phases come back in new V2019 wrappers.
 * Report and user property lookups hand the caller's ref Hashtable or value straight to Tekla,
 * which fills it in place. None of these methods check obj for null before the cast.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TModelObject : TObject, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
    {
        /// <summary>
        /// Leaves obj to the base constructor; derived default constructors then assign their own
        /// Tekla object.
        /// </summary>
        public TModelObject() : base() {}
        public TModelObject(object obj) : base(obj) {}

        public virtual bool Delete()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Delete();
        }
        public Api.Model.IModelObjectEnumerator GetChildren()
        {
            // The Tekla enumerator is wrapped, and items read from it through Current are Tekla
            // objects.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetChildren());
        }
        public Api.Geometry3d.ICoordinateSystem GetCoordinateSystem()
        {
            return new V2019.Geometry3d.TCoordinateSystem((object)((global::Tekla.Structures.Model.ModelObject)obj).GetCoordinateSystem());
        }
        /// <summary>
        /// Names lists the report properties to read. Values is passed by ref so Tekla can fill the
        /// caller's Hashtable or replace it.
        /// </summary>
        public bool GetDoubleReportProperties(System.Collections.ArrayList Names, ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleReportProperties(Names, ref Values);
        }
        public bool GetDoubleUserProperties(ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleUserProperties(ref Values);
        }
        public Api.Model.IBaseComponent GetFatherComponent()
        {
            return new TBaseComponent((object)((global::Tekla.Structures.Model.ModelObject)obj).GetFatherComponent());
        }
        public Api.Model.IModelObjectEnumerator GetHierarchicObjects()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetHierarchicObjects());
        }
        public bool GetIntegerReportProperties(System.Collections.ArrayList Names, ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerReportProperties(Names, ref Values);
        }
        public bool GetIntegerUserProperties(ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerUserProperties(ref Values);
        }
        public bool GetPhase(out Api.Model.IPhase Phase)
        {
            // The first TPhase only gives __phase a value before the call. The out call assigns
            // __phase, and Phase is then rebuilt around that Tekla phase.
            Phase = new TPhase();
            global::Tekla.Structures.Model.Phase __phase = (global::Tekla.Structures.Model.Phase)Phase.Obj;
            bool ret = ((global::Tekla.Structures.Model.ModelObject)obj).GetPhase(out __phase);
            Phase = new TPhase((object)__phase);
            return ret;
        }
        /// <summary>
        /// The overload is picked at compile time from the type of the ref variable. Tekla writes
        /// into that variable and its bool result is returned unchanged.
        /// </summary>
        public bool GetReportProperty(string Name, ref double Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
        }
        public bool GetReportProperty(string Name, ref int Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
        }
        public bool GetReportProperty(string Name, ref string Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
        }
        public bool GetStringReportProperties(System.Collections.ArrayList Names, ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringReportProperties(Names, ref Values);
        }
        public bool GetStringUserProperties(ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringUserProperties(ref Values);
        }
        public bool GetUserProperty(string Name, ref double Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
        }
        public bool GetUserProperty(string Name, ref int Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
        }
        public bool GetUserProperty(string Name, ref string Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
        }
        /// <summary>
        /// Values come back in the caller's Hashtable, which is passed by ref.
        /// </summary>
        public bool GetAllUserProperties(ref System.Collections.Hashtable Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetAllUserProperties(ref Value);
        }
        public virtual bool Insert()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Insert();
        }
        public virtual bool Modify()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Modify();
        }
        public virtual bool Select()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Select();
        }
        public bool SetPhase(Api.Model.IPhase Phase)
        {
            // Phase.Obj is cast directly, so Phase must wrap a Tekla Phase.
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetPhase((global::Tekla.Structures.Model.Phase)Phase.Obj);
        }
        /// <summary>
        /// Value's type picks the Tekla SetUserProperty overload, so a property is stored as a
        /// double, int or string depending on the variable passed.
        /// </summary>
        public bool SetUserProperty(string Name, double Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }
        public bool SetUserProperty(string Name, int Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }
        public bool SetUserProperty(string Name, string Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }
    }
}
