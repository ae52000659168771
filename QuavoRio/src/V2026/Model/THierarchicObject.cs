/*
 * Exposes a native Tekla HierarchicObject through IHierarchicObject, keeping it in the inherited
 * obj field and casting it back on each access. Properties pass through with the same null-obj
 * defaults as the definition wrapper; Definition returns a THierarchicDefinition and Father a
 * THierarchicObject, each freshly built around the native value. The two list methods accept
 * different input, and all methods, unlike the properties, expect obj to be set.
 */
using System;
using System.Collections;

namespace QuavoRio.V2026.Model
{
    [Serializable()]
    public class THierarchicObject
        : TModelObject, QuavoRio.Api.Model.IHierarchicObject
    {
        /// <summary>
        /// A new THierarchicDefinition is built on every read; assigning needs a non-null value
        /// whose Obj is a native HierarchicDefinition.
        /// </summary>
        public virtual QuavoRio.Api.Model.IHierarchicDefinition Definition
        {
            get 
            {
                if (null == obj) return null;
                global::Tekla.Structures.Model.HierarchicObject o = (global::Tekla.Structures.Model.HierarchicObject)obj;
                return new THierarchicDefinition((object)o.Definition);
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicObject o = (global::Tekla.Structures.Model.HierarchicObject)obj;
                o.Definition = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj;
            }
        }
        /// <summary>
        /// Same wrapping and precondition rules as Definition, but with THierarchicObject and a
        /// native HierarchicObject.
        /// </summary>
        public virtual QuavoRio.Api.Model.IHierarchicObject Father
        {
            get 
            {
                if (null == obj) return null;
                global::Tekla.Structures.Model.HierarchicObject o = (global::Tekla.Structures.Model.HierarchicObject)obj;
                return new THierarchicObject((object)o.Father);
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicObject o = (global::Tekla.Structures.Model.HierarchicObject)obj;
                o.Father = (global::Tekla.Structures.Model.HierarchicObject)value.Obj;
            }
        }
        /// <summary>
        /// Children come back as the native list, with items that are not wrapped.
        /// </summary>
        public virtual ArrayList HierarchicChildren
        {
            get 
            {
                if (null == obj) return null;
                global::Tekla.Structures.Model.HierarchicObject o = (global::Tekla.Structures.Model.HierarchicObject)obj;
                return o.HierarchicChildren;
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicObject o = (global::Tekla.Structures.Model.HierarchicObject)obj;
                o.HierarchicChildren = value;
            }
        }
        public virtual string Name
        {
            get 
            {
                if (null == obj) return string.Empty;
                global::Tekla.Structures.Model.HierarchicObject o = (global::Tekla.Structures.Model.HierarchicObject)obj;
                return o.Name;
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicObject o = (global::Tekla.Structures.Model.HierarchicObject)obj;
                o.Name = value;
            }
        }
        /// <summary>
        /// Starts with a new native object, so obj is set before any property is used.
        /// </summary>
        public THierarchicObject() 
        {
            this.obj = new global::Tekla.Structures.Model.HierarchicObject();
        }
        public THierarchicObject(Api.IIdentifier ID)
        {
            this.obj = new global::Tekla.Structures.Model.HierarchicObject((global::Tekla.Structures.Identifier)ID.Obj);
        }
        public THierarchicObject(object obj) : base(obj){ }
        /// <summary>
        /// Like RemoveObjects, TModelObject wrappers in the list are unwrapped to native ModelObjects.
        /// </summary>
        public virtual bool AddObjects(ArrayList Objects) 
        {
            global::Tekla.Structures.Model.HierarchicObject um = (global::Tekla.Structures.Model.HierarchicObject)obj;
            ArrayList parts = new ArrayList();
            // Items that are not TModelObject are passed through unchanged, so a native list or a
            // mixed list both work; for example [wrapper A, native B] becomes [A.Obj, B].
            foreach (object item in Objects)
                parts.Add(item is TModelObject ? ((TModelObject)item).Obj : item);
            return um.AddObjects(parts);
        }
        public override bool Delete() { return ((global::Tekla.Structures.Model.HierarchicObject)obj).Delete(); }
        public override bool Insert() { return ((global::Tekla.Structures.Model.HierarchicObject)obj).Insert(); }
        public override bool Modify() { return ((global::Tekla.Structures.Model.HierarchicObject)obj).Modify(); }
        /// <summary>
        /// Unlike AddObjects, every item here must be a TModelObject; a native object in the list
        /// throws InvalidCastException while the list is built, before the native RemoveObjects
        /// runs.
        /// </summary>
        public virtual bool RemoveObjects(ArrayList Objects) 
        {
            ArrayList x = new ArrayList();
            foreach (TModelObject o in Objects) x.Add((global::Tekla.Structures.Model.ModelObject)o.Obj);
            global::Tekla.Structures.Model.HierarchicObject ya = (global::Tekla.Structures.Model.HierarchicObject)obj;
            return ya.RemoveObjects(x);
        }
        public override bool Select() { return ((global::Tekla.Structures.Model.HierarchicObject)obj).Select(); }
    }
}
