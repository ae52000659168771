/*
 * Wraps a Tekla HierarchicDefinition held in the inherited obj field behind the
 * IHierarchicDefinition interface. Each property reads or writes the matching Tekla property;
 * while obj is null, getters return a fixed default and setters do nothing. Father is rewrapped on
 * the way out and unwrapped through Obj on the way in, and object lists are unwrapped element by
 * element before Tekla sees them. The model operations cast obj and forward to Tekla, so unlike
 * the properties they need a wrapped object.
 */
using QuavoRio.Api;
using System;
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class THierarchicDefinition : TModelObject, IHierarchicDefinition
    {
        public virtual string CustomType
        {
            get
            {
                // Comparing the tuples is the same as testing obj against null; every property in
                // this class uses this guard.
                if ((obj, 0) == (null, 0))
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).CustomType;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)obj).CustomType = value;
                }
            }
        }

        public virtual bool Drawable
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return false;
                }
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Drawable;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Drawable = value;
                }
            }
        }

        public virtual IHierarchicDefinition Father
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return null;
                }
                // A new wrapper is built on every read, so two reads never give the same instance;
                // it is built even when the Tekla Father is null, and its own properties then fall
                // back to their defaults.
                return new THierarchicDefinition((object)((global::Tekla.Structures.Model.HierarchicDefinition)obj).Father);
            }
            set
            {
                // value.Obj is read without a null check, so assigning null throws
                // NullReferenceException once an object is wrapped.
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Father = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj;
                }
            }
        }

        public virtual ArrayList HierarchicChildren
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return null;
                }
                // Unlike Father, the children list comes back as Tekla gives it, without wrapping
                // its elements.
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchicChildren;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchicChildren = value;
                }
            }
        }

        public virtual string HierarchyIdentifier
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyIdentifier;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyIdentifier = value;
                }
            }
        }

        public virtual QuavoRio.Api.Model.HierarchicDefinitionTypeEnum HierarchyType
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return (HierarchicDefinitionTypeEnum)Enum.Parse(typeof(HierarchicDefinitionTypeEnum), Enum.GetName(typeof(HierarchicDefinitionTypeEnum), QuavoRio.Api.Model.HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE));
                }
                // Enum.GetName finds the Api member whose underlying number equals the Tekla
                // value, and Enum.Parse turns that name back into the Api type; if no Api member
                // has that number, GetName gives null and Parse throws.
                return (HierarchicDefinitionTypeEnum)Enum.Parse(typeof(HierarchicDefinitionTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.HierarchicDefinitionTypeEnum), ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyType));
            }
            set
            {
                // The reverse conversion looks up the Tekla member with the Api value's number in
                // the same way.
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyType = (global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), value));
                }
            }
        }

        public virtual string Name
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Name;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Name = value;
                }
            }
        }

        public THierarchicDefinition()
        {
            // The parameterless constructor wraps a fresh Tekla object, so property writes are
            // kept from the start.
            obj = new global::Tekla.Structures.Model.HierarchicDefinition();
        }

        public THierarchicDefinition(IIdentifier ID)
        {
            // ID must be non-null and its Obj must be a Tekla Identifier or null, otherwise the
            // cast throws.
            obj = new global::Tekla.Structures.Model.HierarchicDefinition((global::Tekla.Structures.Identifier)ID.Obj);
        }

        /// <summary>
        /// Hands an existing Tekla object to the base class; this is the constructor the Father
        /// getter uses when rewrapping.
        /// </summary>
        public THierarchicDefinition(object obj) : base(obj)
        {
        }

        public virtual bool AddObjects(ArrayList Objects)
        {
            ArrayList arrayList = new ArrayList();
            // The foreach casts each element to TModelObject, so any other element throws
            // InvalidCastException before Tekla is called; Obj is then cast to a Tekla
            // ModelObject.
            foreach (TModelObject current in Objects)
            {
                arrayList.Add((global::Tekla.Structures.Model.ModelObject)current.Obj);
            }
            // Tekla gets a new list of unwrapped objects; the caller's list keeps its wrappers.
            return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).AddObjects(arrayList);
        }

        public override bool Delete()
        {
            // obj is not null-checked here, so calling this on an empty wrapper throws
            // NullReferenceException; the same holds for Insert, Modify and Select.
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
            ArrayList arrayList = new ArrayList();
            // Same unwrapping as AddObjects, with the same InvalidCastException for elements that
            // are not TModelObject.
            foreach (TModelObject current in Objects)
            {
                arrayList.Add((global::Tekla.Structures.Model.ModelObject)current.Obj);
            }
            return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).RemoveObjects(arrayList);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Select();
        }
    }
}
