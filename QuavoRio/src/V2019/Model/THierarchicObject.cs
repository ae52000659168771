/*
 * Wraps a Tekla HierarchicObject behind the QuavoRio IHierarchicObject interface, with the same
 * null handling as the definition wrapper. Getters read through to the wrapped object or return
 * null or an empty string when nothing is wrapped, and setters are skipped in that case.
 * Definition and Father build new wrappers on each read. The two list methods unwrap differently:
 * AddObjects passes items that are not TModelObject through unchanged, while RemoveObjects casts
 * every item to TModelObject.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class THierarchicObject : TModelObject, Api.Model.IHierarchicObject, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
    {
        public virtual Api.Model.IHierarchicDefinition Definition
        {
            get
            {
                if (obj == null) return null;
                // The Tekla definition comes back wrapped as a THierarchicDefinition, which ties
                // this wrapper to the definition wrapper type.
                return new THierarchicDefinition((object)((global::Tekla.Structures.Model.HierarchicObject)obj).Definition);
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicObject)obj).Definition = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj; }
        }
        public virtual Api.Model.IHierarchicObject Father
        {
            get
            {
                if (obj == null) return null;
                return new THierarchicObject((object)((global::Tekla.Structures.Model.HierarchicObject)obj).Father);
            }
            // value.Obj is cast directly, so the value must wrap a Tekla HierarchicObject.
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicObject)obj).Father = (global::Tekla.Structures.Model.HierarchicObject)value.Obj; }
        }
        public virtual System.Collections.ArrayList HierarchicChildren
        {
            get
            {
                if (obj == null) return null;
                // The Tekla list is returned without wrapping its items.
                return ((global::Tekla.Structures.Model.HierarchicObject)obj).HierarchicChildren;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicObject)obj).HierarchicChildren = value; }
        }
        public virtual string Name
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.HierarchicObject)obj).Name;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.HierarchicObject)obj).Name = value; }
        }

        /// <summary>
        /// Starts with a fresh Tekla object, so setters work before Insert.
        /// </summary>
        public THierarchicObject() : base() { obj = new global::Tekla.Structures.Model.HierarchicObject(); }
        public THierarchicObject(QuavoRio.Api.IIdentifier ID) : base() { obj = new global::Tekla.Structures.Model.HierarchicObject((global::Tekla.Structures.Identifier)ID.Obj); }

        public THierarchicObject(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// TModelObject wrappers in the list are unwrapped to their Tekla ModelObjects first.
        /// </summary>
        public virtual bool AddObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList parts = new System.Collections.ArrayList();
            // A list holding one TModelObject and one raw Tekla object yields two Tekla objects:
            // the first is unwrapped and the second is kept as it is.
            foreach (object item in Objects)
                parts.Add(item is TModelObject ? ((TModelObject)item).Obj : item);
            return ((global::Tekla.Structures.Model.HierarchicObject)obj).AddObjects(parts);
        }
        public override bool Delete()
        {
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
        public virtual bool RemoveObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList obiekty = new System.Collections.ArrayList();
            // Unlike AddObjects, this casts each item to TModelObject, so a raw Tekla object in
            // the list throws InvalidCastException.
            foreach (TModelObject tObj in Objects) obiekty.Add((global::Tekla.Structures.Model.ModelObject)tObj.Obj);
            return ((global::Tekla.Structures.Model.HierarchicObject)obj).RemoveObjects(obiekty);
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.HierarchicObject)obj).Select();
        }
    }
}
