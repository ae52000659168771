/*
 * Wraps a Tekla HierarchicObject the way THierarchicDefinition wraps a definition: guarded
 * properties with defaults while obj is null, rewrapping of Definition and Father, and unwrapping
 * of object lists before they reach Tekla. AddObjects and RemoveObjects differ in which list
 * elements they accept.
 */
using QuavoRio.Api;
using System;
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class THierarchicObject : TModelObject, IHierarchicObject
    {
        public virtual IHierarchicDefinition Definition
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return null;
                }
                // Definition is rewrapped as a new THierarchicDefinition on each read, even when
                // Tekla gives null.
                return new THierarchicDefinition((object)((global::Tekla.Structures.Model.HierarchicObject)obj).Definition);
            }
            set
            {
                // A null value throws NullReferenceException at value.Obj; the Father setter
                // behaves the same.
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicObject)obj).Definition = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj;
                }
            }
        }

        public virtual IHierarchicObject Father
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return null;
                }
                // Father comes back as a new THierarchicObject each time, so two reads are never
                // the same wrapper instance.
                return new THierarchicObject((object)((global::Tekla.Structures.Model.HierarchicObject)obj).Father);
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicObject)obj).Father = (global::Tekla.Structures.Model.HierarchicObject)value.Obj;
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
                return ((global::Tekla.Structures.Model.HierarchicObject)obj).HierarchicChildren;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicObject)obj).HierarchicChildren = value;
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
                return ((global::Tekla.Structures.Model.HierarchicObject)obj).Name;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.HierarchicObject)obj).Name = value;
                }
            }
        }

        public THierarchicObject()
        {
            // Starts with a fresh Tekla object, so property writes take effect right away.
            obj = new global::Tekla.Structures.Model.HierarchicObject();
        }

        public THierarchicObject(IIdentifier ID)
        {
            // ID must be non-null; its Obj is cast to a Tekla Identifier.
            obj = new global::Tekla.Structures.Model.HierarchicObject((global::Tekla.Structures.Identifier)ID.Obj);
        }

        public THierarchicObject(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Like RemoveObjects, wrappers in the list are unwrapped to their Tekla ModelObjects.
        /// </summary>
        public virtual bool AddObjects(ArrayList Objects)
        {
            ArrayList parts = new ArrayList();
            // Elements that are TModelObject wrappers are replaced by their Obj; any other
            // element, such as a Tekla object, is passed on unchanged.
            foreach (object item in Objects)
                parts.Add(item is TModelObject ? ((TModelObject)item).Obj : item);
            // Tekla receives a new list, so the caller's list is left as it was.
            return ((global::Tekla.Structures.Model.HierarchicObject)obj).AddObjects(parts);
        }

        public override bool Delete()
        {
            // Like the other model operations here, this does not check obj, so an empty wrapper
            // throws NullReferenceException.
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
            ArrayList arrayList = new ArrayList();
            // Unlike AddObjects, every element must be a TModelObject, or the foreach cast throws
            // InvalidCastException.
            foreach (TModelObject current in Objects)
            {
                arrayList.Add((global::Tekla.Structures.Model.ModelObject)current.Obj);
            }
            return ((global::Tekla.Structures.Model.HierarchicObject)obj).RemoveObjects(arrayList);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.HierarchicObject)obj).Select();
        }
    }
}
