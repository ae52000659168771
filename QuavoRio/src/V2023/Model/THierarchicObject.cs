/*
 * Wraps a Tekla HierarchicObject in the inherited obj field for IHierarchicObject callers. While
 * obj is null, getters return null or an empty name and setters are skipped; Definition and Father
 * are rewrapped in new wrappers on each read. Object lists are unwrapped before they go to Tekla,
 * and AddObjects accepts more kinds of items than RemoveObjects.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class THierarchicObject : TModelObject, IHierarchicObject
	{
		public THierarchicObject()
		{
			this.obj = new global::Tekla.Structures.Model.HierarchicObject();
		}
		public THierarchicObject(IIdentifier ID)
		{
			this.obj = new global::Tekla.Structures.Model.HierarchicObject((global::Tekla.Structures.Identifier)ID.Obj);
		}
		public THierarchicObject(object obj) : base(obj) { }

		#region IHierarchicObject Members
		public virtual IHierarchicDefinition Definition
		{
			get { return obj == null ? null : new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicObject)obj).Definition); }
			// value must be non-null and its Obj must be a Tekla HierarchicDefinition.
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicObject)obj).Definition = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj; }
		}

		public virtual IHierarchicObject Father
		{
			get { return obj == null ? null : new THierarchicObject(((global::Tekla.Structures.Model.HierarchicObject)obj).Father); }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicObject)obj).Father = (global::Tekla.Structures.Model.HierarchicObject)value.Obj; }
		}
		public virtual ArrayList HierarchicChildren
		{
			// The Tekla list is returned as it is; its items are not wrapped here.
			get { return obj == null ? null : ((global::Tekla.Structures.Model.HierarchicObject)obj).HierarchicChildren; }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicObject)obj).HierarchicChildren = value; }
		}
		public virtual string Name
		{
			get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.HierarchicObject)obj).Name; }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicObject)obj).Name = value; }
		}
		/// <summary>
		/// Passes Objects to Tekla with TModelObject wrappers unwrapped, as RemoveObjects does.
		/// </summary>
		public virtual bool AddObjects(ArrayList Objects)
		{
			ArrayList parts = new ArrayList();
			foreach (object item in Objects)
				parts.Add(item is TModelObject ? ((TModelObject)item).Obj : item);
			return ((global::Tekla.Structures.Model.HierarchicObject)obj).AddObjects(parts);
		}

		#endregion

		#region IModelObject Members
		public override bool Delete()
		{
			// These overrides cast obj to HierarchicObject, so obj must hold one; a null obj or a
			// different Tekla type throws.
			return ((global::Tekla.Structures.Model.HierarchicObject)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.HierarchicObject)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.HierarchicObject)obj).Modify();
		}

		public virtual bool RemoveObjects(ArrayList Objects)
		{
			ArrayList list = new ArrayList();
			// Every element must be a TModelObject with a Tekla ModelObject in Obj, or the casts
			// throw.
			foreach (TModelObject obj in Objects)
				list.Add((global::Tekla.Structures.Model.ModelObject)obj.Obj);
			return ((global::Tekla.Structures.Model.HierarchicObject)obj).RemoveObjects(list);
		}
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.HierarchicObject)obj).Select();
		}

		#endregion
	}
}
