/*
 * Base wrapper for native Tekla model objects, forwarding each call to obj cast to ModelObject.
 * Subclasses override the virtual Delete, Insert, Modify and Select with casts to their own native
 * type. The property accessors, phase methods and enumerator getters here are shared by all
 * subclasses. Report and user property methods pass their ref arguments straight through, so
 * values written by the native call land in the caller's variables or Hashtable. Results that are
 * model objects or enumerators come back in new wrappers.
 */
using System;
using System.Collections;
using Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class TModelObject : TObject,IModelObject
	{
		/// <summary>
		/// Sets no native object itself; subclasses such as THierarchicObject assign obj in their
		/// own parameterless constructors.
		/// </summary>
		public TModelObject( )
		{
		}

		public TModelObject( object obj ) : base(obj)
		{
		}

		public virtual bool Delete()
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).Delete();
		}

		public IModelObjectEnumerator GetChildren()
		{
			// The returned enumerator yields native objects from Current, not wrappers.
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetChildren());
		}

		public QuavoRio.Api.Geometry3d.ICoordinateSystem GetCoordinateSystem()
		{
			return new Geometry3d.TCoordinateSystem (((global::Tekla.Structures.Model.ModelObject)obj).GetCoordinateSystem());
		}

		public bool GetDoubleReportProperties( ArrayList Names, ref Hashtable Values )
		{
			// Names lists the properties to read; the native call fills the caller's Hashtable,
			// which is passed by ref.
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleReportProperties(Names, ref Values);
		}

		public bool GetDoubleUserProperties( ref Hashtable Values )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleUserProperties(ref Values);
		}

		public IBaseComponent GetFatherComponent()
		{
			return new TBaseComponent (((global::Tekla.Structures.Model.ModelObject)obj).GetFatherComponent());
		}

		public IModelObjectEnumerator GetHierarchicObjects()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetHierarchicObjects());
		}

		public bool GetIntegerReportProperties( ArrayList Names, ref Hashtable Values )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerReportProperties(Names,ref Values);
		}

		public bool GetIntegerUserProperties( ref Hashtable Values )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerUserProperties(ref Values);
		}

		public bool GetPhase( out IPhase Phase )
		{
			// Phase is assigned twice: first a temporary TPhase whose native object seeds the
			// local, then a new TPhase around whatever the native out parameter returned, so Phase
			// is set even when ret is false.
			Phase = new TPhase ();
			global::Tekla.Structures.Model.Phase phase = (global::Tekla.Structures.Model.Phase)Phase.Obj;
			bool ret = ((global::Tekla.Structures.Model.ModelObject)obj).GetPhase(out phase);
			Phase = new TPhase(phase);
			return ret;
		}

		public bool GetReportProperty( string Name, ref double Value )
		{
			// The ref type of Value (double, int or string) selects the matching native overload,
			// and whatever the native call writes into Value reaches the caller.
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
		}

		public bool GetReportProperty( string Name, ref int Value )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
		}

		public bool GetReportProperty( string Name, ref string Value )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
		}

		public bool GetStringReportProperties( ArrayList Names, ref Hashtable Values )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringReportProperties(Names, ref Values);
		}

		public bool GetStringUserProperties( ref Hashtable Values )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringUserProperties(ref Values);
		}

		public bool GetUserProperty( string Name, ref double Value )
		{
			// As with the report properties, the type of Value selects the native overload.
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
		}

		public bool GetUserProperty( string Name, ref int Value )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
		}

		public bool GetUserProperty( string Name, ref string Value )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
		}

		public bool GetAllUserProperties( ref Hashtable Value )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).GetAllUserProperties(ref Value);
		}

		/// <summary>
		/// Virtual so that subclasses can replace the plain ModelObject cast with one to their own
		/// native type, as THierarchicObject and TLoadGroup do.
		/// </summary>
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

		public bool SetPhase( IPhase Phase )
		{
			// Phase must be non-null and hold a native Phase in Obj, or the cast throws.
			return ((global::Tekla.Structures.Model.ModelObject)obj).SetPhase((global::Tekla.Structures.Model.Phase)Phase.Obj);
		}

		public bool SetUserProperty( string Name, double Value )
		{
			// The static type of Value chooses among the double, int and string overloads;
			// SetUserProperty(name, 5) binds to the int overload, not the double one.
			return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name,Value);
		}

		public bool SetUserProperty( string Name, int Value )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name,Value);
		}

		public bool SetUserProperty( string Name, string Value )
		{
			return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name,Value);
		}
	}
}
