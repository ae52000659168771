/*
 * Wraps a Tekla HierarchicDefinition held in the inherited obj field for IHierarchicDefinition
 * callers. While obj is null, getters return a fixed default (empty string, false, null or the
 * custom-type enum member) and setters do nothing; otherwise each one reads or writes the Tekla
 * object directly. A related definition is wrapped in a fresh THierarchicDefinition on each read.
 * Lists of wrappers are unwrapped to Tekla objects before they are passed on. The model operations
 * cast obj with no null check, so they need a wrapper built around a real Tekla object.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class THierarchicDefinition : TModelObject, IHierarchicDefinition
	{
		public THierarchicDefinition()
		{
			this.obj = new global::Tekla.Structures.Model.HierarchicDefinition();
		}
		public THierarchicDefinition(IIdentifier ID)
		{
			// ID must be non-null and its Obj must be a Tekla Identifier, or the cast throws
			// before any Tekla object exists.
			this.obj = new global::Tekla.Structures.Model.HierarchicDefinition((global::Tekla.Structures.Identifier)ID.Obj);
		}
		public THierarchicDefinition(object obj) : base(obj) { }

		#region IHierarchicDefinition Members

		public virtual string CustomType
		{
			get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.HierarchicDefinition)obj).CustomType; }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicDefinition)obj).CustomType = value; }
		}
		public virtual bool Drawable
		{
			get { return obj == null ? false : ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Drawable; }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Drawable = value; }
		}
		public virtual IHierarchicDefinition Father
		{
			// Each read builds a new wrapper, so two reads of Father are never the same reference
			// even when they wrap the same Tekla definition.
			get { return obj == null ? null : new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicDefinition)obj).Father); }
			// value must not be null, because its Obj is read before the assignment.
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Father = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj; }
		}
		public virtual ArrayList HierarchicChildren
		{
			get { return obj == null ? null : ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchicChildren; }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchicChildren = value; }
		}
		public virtual string HierarchyIdentifier
		{
			get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyIdentifier; }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyIdentifier = value; }
		}
		public virtual HierarchicDefinitionTypeEnum HierarchyType
		{
			// Enum.GetName looks the Tekla value up by its number in the API enum, so the two
			// enums must give matching members the same number; a number the API enum lacks yields
			// a null name, and Enum.Parse then throws.
			get { return obj == null ? HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE : (HierarchicDefinitionTypeEnum)Enum.Parse(typeof(HierarchicDefinitionTypeEnum), Enum.GetName(typeof(HierarchicDefinitionTypeEnum), ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyType)); }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyType = (global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), value)); }
		}
		public virtual string Name
		{
			get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Name; }
			set { if (obj != null) ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Name = value; }
		}
		public virtual bool AddObjects(ArrayList Objects)
		{
			ArrayList list = new ArrayList();
			// Each element must be a TModelObject whose Obj is a Tekla ModelObject, or the loop's
			// casts throw; an empty list passes an empty list to Tekla.
			foreach (TModelObject obj in Objects)
				list.Add((global::Tekla.Structures.Model.ModelObject)obj.Obj);
			return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).AddObjects(list);
		}
		#endregion

		#region IModelObject Members
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Modify();
		}
		public virtual bool RemoveObjects(ArrayList Objects)
		{
			ArrayList list = new ArrayList();
			foreach (TModelObject obj in Objects)
				list.Add((global::Tekla.Structures.Model.ModelObject)obj.Obj);
			return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).RemoveObjects(list);
		}
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Select();
		}
		#endregion
	}
}
