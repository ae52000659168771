/*
 * Base adapter for Tekla ModelObject wrappers; each member casts the inherited obj to ModelObject
 * and forwards the call to Tekla. Delete, Insert, Modify and Select are virtual so that derived
 * wrappers can replace them with casts to their own Tekla types. The other members are shared
 * unchanged. Objects that Tekla returns are wrapped in new API wrappers, while property values
 * travel through the caller's own variables and Hashtables.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class TModelObject : TObject, IModelObject
	{
		/// <summary>
		/// Assigns no Tekla object; the derived parameterless constructors set obj themselves.
		/// </summary>
		public TModelObject() { }
		public TModelObject(object obj) : base(obj) { }

		#region IModelObject Members
		public virtual bool Delete()
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).Delete();
		}

		public IModelObjectEnumerator GetChildren()
		{
			// Each call returns a new TModelObjectEnumerator over Tekla's children; its Current
			// yields Tekla objects, not wrappers.
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetChildren());
		}

		public ICoordinateSystem GetCoordinateSystem()
		{
			return new Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.ModelObject)obj).GetCoordinateSystem());
		}

		public bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values)
		{
			// Values is passed by ref so that Tekla can fill or replace the caller's Hashtable
			// with the values for Names.
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleReportProperties(Names, ref Values);
		}

		public bool GetDoubleUserProperties(ref Hashtable Values)
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleUserProperties(ref Values);
		}

		public IBaseComponent GetFatherComponent()
		{
			// A new TBaseComponent wraps whatever Tekla returns, without a null check.
			return new TBaseComponent(((global::Tekla.Structures.Model.ModelObject)obj).GetFatherComponent());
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
			// After the Tekla call, Phase is replaced by a new TPhase around the phase Tekla set
			// through out, so the caller never keeps the TPhase made first.
			Phase = new TPhase();
			global::Tekla.Structures.Model.Phase phase = (global::Tekla.Structures.Model.Phase)Phase.Obj;
			bool result = ((global::Tekla.Structures.Model.ModelObject)obj).GetPhase(out phase);
			Phase = new TPhase(phase);
			return result;
		}

		public bool GetReportProperty(string Name, ref double Value)
		{
			// The three GetReportProperty overloads are chosen by the static type of Value: a
			// double variable reads a double property, an int variable reads an int property and a
			// string variable reads a string property.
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

		public virtual  bool Insert()
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).Insert();
		}

		public virtual  bool Modify()
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).Modify();
		}
		public virtual  bool Select()
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).Select();
		}

		public bool SetPhase(IPhase Phase)
		{
			// Phase must be non-null and hold a Tekla Phase.
			return ((global::Tekla.Structures.Model.ModelObject)obj).SetPhase((global::Tekla.Structures.Model.Phase)Phase.Obj);
		}

		public bool SetUserProperty(string Name, double Value)
		{
			// Overload resolution picks the stored type: SetUserProperty("A", 5) stores an int,
			// while SetUserProperty("A", 5.0) stores a double.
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

		#endregion
	}
}
