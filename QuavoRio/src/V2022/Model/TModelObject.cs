/*
 * Base wrapper for Tekla model objects: each method casts obj to a Tekla ModelObject and forwards
 * the call, turning returned Tekla objects into new QuavoRio wrappers and unwrapping IPhase
 * arguments through Obj. Delete, Insert, Modify and Select are virtual so derived wrappers can
 * call them on their own Tekla type; the other members are not virtual. No method checks obj, so a
 * wrapper holding null throws NullReferenceException on any call.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TModelObject : TObject, IModelObject
    {
        /// <summary>
        /// obj is not set here, which lets derived parameterless constructors assign their own
        /// Tekla object afterwards.
        /// </summary>
        public TModelObject()
        {
        }

        public TModelObject(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Derived wrappers override this and the other three model operations to call the same
        /// method through their own Tekla type.
        /// </summary>
        public virtual bool Delete()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Delete();
        }

        public IModelObjectEnumerator GetChildren()
        {
            // The enumerator yields Tekla objects, not wrappers; see TModelObjectEnumerator.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetChildren());
        }

        public ICoordinateSystem GetCoordinateSystem()
        {
            return new Geometry3d.TCoordinateSystem((object)((global::Tekla.Structures.Model.ModelObject)obj).GetCoordinateSystem());
        }

        /// <summary>
        /// Names lists the properties to read; Tekla puts the results in Values through the ref
        /// parameter, so the caller sees them in its own variable.
        /// </summary>
        public bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleReportProperties(Names, ref Values);
        }

        public bool GetDoubleUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleUserProperties(ref Values);
        }

        public IBaseComponent GetFatherComponent()
        {
            // A new TBaseComponent is returned even if the object has no father component, so the
            // wrapper itself is never null.
            return new TBaseComponent((object)((global::Tekla.Structures.Model.ModelObject)obj).GetFatherComponent());
        }

        public IModelObjectEnumerator GetHierarchicObjects()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetHierarchicObjects());
        }

        public bool GetIntegerReportProperties(ArrayList Names, ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerReportProperties(Names, ref Values);
        }

        public bool GetIntegerUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerUserProperties(ref Values);
        }

        public bool GetPhase(out IPhase Phase)
        {
            Phase = new TPhase();
            global::Tekla.Structures.Model.Phase phase = (global::Tekla.Structures.Model.Phase)Phase.Obj;
            bool result = ((global::Tekla.Structures.Model.ModelObject)obj).GetPhase(out phase);
            // Phase is always a new TPhase around whatever Tekla left in the out argument,
            // including when the result is false.
            Phase = new TPhase((object)phase);
            return result;
        }
        
        /// <summary>
        /// The overloads are picked by the type of Value, so the variable's type decides whether a
        /// double, int or string property is read.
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

        public bool GetStringReportProperties(ArrayList Names, ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringReportProperties(Names, ref Values);
        }

        public bool GetStringUserProperties(ref Hashtable Values)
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

        public bool GetAllUserProperties(ref Hashtable Value)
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

        public bool SetPhase(IPhase Phase)
        {
            // Phase must be non-null; its Obj is cast to a Tekla Phase.
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetPhase((global::Tekla.Structures.Model.Phase)Phase.Obj);
        }

        public bool SetUserProperty(string Name, double Value)
        {
            // As with the getters, the overload chosen by Value's type decides which kind of user
            // property is written.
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
