/*
 * Wraps a Tekla HierarchicDefinition, held in the inherited obj field, behind the QuavoRio
 * IHierarchicDefinition interface. Property getters read through to the wrapped object. When
 * nothing is wrapped they return an empty string, false, null or a fixed enum value, and setters
 * do nothing. Enum values cross between the two libraries by member name, so a value only converts
 * if both enums define that name. List arguments are unwrapped to Tekla ModelObjects before
 * AddObjects or RemoveObjects passes them on. Insert, Modify, Delete and Select forward straight
 * to Tekla and return its result.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class THierarchicDefinition : TModelObject, IHierarchicDefinition, IModelObject, IObject, Api.ITekla
    {
        public virtual string CustomType
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).CustomType;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).CustomType = value; }
        }
        public virtual bool Drawable
        {
            get
            {
                if (obj == null) return false;
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Drawable;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).Drawable = value; }
        }
        public virtual IHierarchicDefinition Father
        {
            get
            {
                if (obj == null) return null;
                // A new wrapper is built around the Tekla parent on every read instead of being
                // cached, so two reads return two distinct wrapper objects.
                return new THierarchicDefinition((object)((global::Tekla.Structures.Model.HierarchicDefinition)obj).Father);
            }
            // value.Obj is cast directly, so the value passed must wrap a Tekla
            // HierarchicDefinition.
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).Father = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj; }
        }
        public virtual System.Collections.ArrayList HierarchicChildren
        {
            get
            {
                if (obj == null) return null;
                // The Tekla list is passed back as it is; its items are not wrapped here.
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchicChildren;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchicChildren = value; }
        }
        public virtual string HierarchyIdentifier
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyIdentifier;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyIdentifier = value; }
        }
        public virtual HierarchicDefinitionTypeEnum HierarchyType
        {
            get
            {
                // With nothing wrapped, the custom type is reported as the default.
                if (obj == null) return HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE;
                // The conversion goes by name: Enum.GetName reads the Tekla value's name, and
                // Enum.Parse finds the QuavoRio member with that name. For example,
                // DOT_HIERARCHIC_CUSTOM_TYPE maps to DOT_HIERARCHIC_CUSTOM_TYPE whatever number it
                // has in each enum.
                return (HierarchicDefinitionTypeEnum)Enum.Parse(typeof(HierarchicDefinitionTypeEnum), Enum.GetName(typeof(HierarchicDefinitionTypeEnum), ((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyType));
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).HierarchyType = (global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), value)); }
        }
        public virtual string Name
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Name;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicDefinition)obj).Name = value; }
        }

        /// <summary>
        /// Starts with a fresh Tekla definition, so setters have an object to write to before
        /// Insert is called.
        /// </summary>
        public THierarchicDefinition() : base() { obj = new global::Tekla.Structures.Model.HierarchicDefinition(); }
        /// <summary>
        /// ID.Obj is cast directly, so it must hold a Tekla Identifier.
        /// </summary>
        public THierarchicDefinition(QuavoRio.Api.IIdentifier ID) : base() { obj = new global::Tekla.Structures.Model.HierarchicDefinition((global::Tekla.Structures.Identifier)ID.Obj); }

        /// <summary>
        /// Hands an existing Tekla object to the base constructor for wrapping.
        /// </summary>
        public THierarchicDefinition(object obj)
            : base(obj)
        {
        }

        public virtual bool AddObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList obiekty = new System.Collections.ArrayList();
            // Every item is cast to TModelObject and its Obj to a Tekla ModelObject, so any other
            // item type throws InvalidCastException. An empty list passes an empty list on to
            // Tekla.
            foreach (TModelObject tObj in Objects) obiekty.Add((global::Tekla.Structures.Model.ModelObject)tObj.Obj);
            return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).AddObjects(obiekty);
        }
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
        public virtual bool RemoveObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList obiekty = new System.Collections.ArrayList();
            // Unwraps items the same way as AddObjects, with the same casts.
            foreach (TModelObject tObj in Objects) obiekty.Add((global::Tekla.Structures.Model.ModelObject)tObj.Obj);
            return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).RemoveObjects(obiekty);
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Select();
        }
    }
}
