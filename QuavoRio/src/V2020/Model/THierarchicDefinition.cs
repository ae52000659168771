/*
 * Wraps a native Tekla HierarchicDefinition held in obj and exposes its properties and model
 * operations through IHierarchicDefinition. Each property getter reads the native object and
 * returns a fixed default when obj is null. Each setter writes through only when obj is non-null,
 * so a wrapper without a native object silently ignores writes. AddObjects and RemoveObjects
 * unwrap their list item by item into a new list of native model objects before the native call.
 * Insert, Modify, Delete and Select forward to the native object cast to ModelObject.
 */
using System;
using System.Collections;
using Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class THierarchicDefinition : TModelObject , IHierarchicDefinition
	{
		public virtual string CustomType
		{
			get
			{
				if(obj == null)return string.Empty;
				return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).CustomType;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).CustomType = value;
			}
		}
		public virtual bool Drawable
		{
			get
			{
				if(obj == null)return false;
				return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Drawable;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).Drawable = value;
			}
		}
		public virtual IHierarchicDefinition Father
		{
			get
			{
				if(obj == null)return null;
				// Each read builds a new THierarchicDefinition around the native Father, so two
				// reads give two distinct wrapper instances.
				return new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicDefinition)obj).Father);
			}
			set
			{
				// value is dereferenced through value.Obj, so it must be non-null, and its Obj
				// must be a native HierarchicDefinition or the cast throws.
				if(obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).Father = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj;
			}
		}
		public virtual ArrayList HierarchicChildren
		{
			get
			{
				if(obj == null)return null;
				// The native list is handed back as it is, with its items left unwrapped.
				return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchicChildren;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchicChildren = value;
			}
		}
		public virtual string HierarchyIdentifier
		{
			get
			{
				if(obj == null)return string.Empty;
				return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyIdentifier;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyIdentifier = value;
			}
		}
		public virtual HierarchicDefinitionTypeEnum HierarchyType
		{
			get
			{
				if(obj == null)return HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE;
				// The conversion goes through the member name: Enum.GetName looks up a name and
				// Enum.Parse turns it into the other enum type, so members are paired by name
				// rather than by number.
				return (HierarchicDefinitionTypeEnum)Enum.Parse(typeof(HierarchicDefinitionTypeEnum),Enum.GetName(typeof(HierarchicDefinitionTypeEnum),((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyType));
			}
			set
			{
				// The wrapper enum value goes the opposite way through the same name lookup before
				// it is written to the native object.
				if(obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyType = (global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum),Enum.GetName(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum),value));
			}
		}
		public virtual string Name
		{
			get
			{
				if(obj == null)return string.Empty;
				return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Name;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).Name = value;
			}
		}

		public THierarchicDefinition( )
		{
			obj = new global::Tekla.Structures.Model.HierarchicDefinition();
		}

		public THierarchicDefinition( IIdentifier ID )
		{
			// ID must be non-null and its Obj must be a native Identifier, or the cast throws.
			obj = new global::Tekla.Structures.Model.HierarchicDefinition((global::Tekla.Structures.Identifier)ID.Obj);
		}

		public THierarchicDefinition( object obj ) : base(obj)
		{
		}

		public virtual bool AddObjects( ArrayList Objects )
		{
			ArrayList parts = new ArrayList();
			// Every item must be a TModelObject, since the foreach cast throws
			// InvalidCastException otherwise; the caller's list is left unchanged, and an empty
			// list yields an empty native list.
			foreach(TModelObject part in Objects)
				parts.Add((global::Tekla.Structures.Model.ModelObject)part.Obj);
			return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).AddObjects(parts);
		}

		public override bool Delete()
		{
			// The intermediate cast requires obj to be a native HierarchicDefinition; Insert,
			// Modify and Select below use the same cast chain.
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.HierarchicDefinition)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.HierarchicDefinition)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.HierarchicDefinition)obj).Modify();
		}

		public virtual bool RemoveObjects( ArrayList Objects )
		{
			ArrayList parts = new ArrayList();
			foreach(TModelObject part in Objects)
				parts.Add((global::Tekla.Structures.Model.ModelObject)part.Obj);
			return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).RemoveObjects(parts);
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.HierarchicDefinition)obj).Select();
		}
	}
}
