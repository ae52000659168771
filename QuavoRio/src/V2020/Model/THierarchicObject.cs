/*
 * Wraps a native Tekla HierarchicObject in obj with the same pattern as the hierarchic definition
 * wrapper. Getters tolerate a null obj and return defaults, setters write only when a native
 * object exists, and model operations are forwarded through ModelObject. Definition and Father
 * hand out new wrappers around the native values on every read. AddObjects and RemoveObjects
 * translate wrapper lists into new native lists before the native call, but they accept different
 * item types.
 */
using System;
using System.Collections;
using Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class THierarchicObject : TModelObject,IHierarchicObject
	{
		public virtual IHierarchicDefinition Definition
		{
			get
			{
				if(obj == null)return null;
				return new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicObject)obj).Definition);
			}
			set
			{
				// value must be non-null and value.Obj must be a native HierarchicDefinition, or
				// the write throws before reaching the native object.
				if(obj != null)((global::Tekla.Structures.Model.HierarchicObject)obj).Definition = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj;
			}
		}
		public virtual IHierarchicObject Father
		{
			get
			{
				if(obj == null)return null;
				return new THierarchicObject(((global::Tekla.Structures.Model.HierarchicObject)obj).Father);
			}
			set
			{
				// As with Definition, value is dereferenced, so assigning null throws; its Obj
				// must be a native HierarchicObject.
				if(obj != null)((global::Tekla.Structures.Model.HierarchicObject)obj).Father = (global::Tekla.Structures.Model.HierarchicObject)value.Obj;
			}
		}
		public virtual ArrayList HierarchicChildren
		{
			get
			{
				if(obj == null)return null;
				return ((global::Tekla.Structures.Model.HierarchicObject)obj).HierarchicChildren;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.HierarchicObject)obj).HierarchicChildren = value;
			}
		}
		public virtual string Name
		{
			get
			{
				if(obj == null)return string.Empty;
				return ((global::Tekla.Structures.Model.HierarchicObject)obj).Name;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.HierarchicObject)obj).Name = value;
			}
		}

		public THierarchicObject( )
		{
			obj = new global::Tekla.Structures.Model.HierarchicObject();
		}

		public THierarchicObject( IIdentifier ID )
		{
			obj = new global::Tekla.Structures.Model.HierarchicObject((global::Tekla.Structures.Identifier)ID.Obj);
		}

		public THierarchicObject( object obj ) : base(obj)
		{
		}

		/// <summary>
		/// Wrapper items in the list are unwrapped to their native model objects before the
		/// native call.
		/// </summary>
		public virtual bool AddObjects( ArrayList Objects )
		{
			ArrayList parts = new ArrayList();
			foreach(object item in Objects)
			{
				// Items that are not TModelObject are added unchanged, while a wrapper is replaced
				// by its Obj; for example [wrapper A, object B] becomes [A.Obj, B].
				TModelObject part = item as TModelObject;
				parts.Add(part != null ? part.Obj : item);
			}
			return ((global::Tekla.Structures.Model.HierarchicObject)obj).AddObjects(parts);
		}

		public override bool Delete()
		{
			// The intermediate cast requires obj to be a native HierarchicObject.
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.HierarchicObject)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.HierarchicObject)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.HierarchicObject)obj).Modify();
		}

		public virtual bool RemoveObjects( ArrayList Objects )
		{
			ArrayList parts = new ArrayList();
			// Unlike AddObjects, each item here must be a TModelObject, or the foreach cast throws
			// InvalidCastException.
			foreach(TModelObject part in Objects)
				parts.Add((global::Tekla.Structures.Model.ModelObject)part.Obj);
			return ((global::Tekla.Structures.Model.HierarchicObject)obj).RemoveObjects(parts);
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.HierarchicObject)obj).Select();
		}
	}
}
