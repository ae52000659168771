/*
 * Exposes a Tekla Structures HierarchicObject through IHierarchicObject. Properties cast obj and
 * forward to the same-named member, returning null or string.Empty when obj is null. Definition
 * and Father come back as fresh wrappers and are unwrapped through Obj when set. AddObjects and
 * RemoveObjects turn a list of TModelObject wrappers into Tekla ModelObjects before the call.
 * Delete, Insert, Modify and Select return the Tekla result unchanged and do not test obj for
 * null.
 */
using System;
using System.Linq;
using QuavoRio.Api.Model;
using QuavoRio.Api;
using System.Collections;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class THierarchicObject : TModelObject, QuavoRio.Api.Model.IHierarchicObject
    {
        /// <summary>
        /// Each read builds a new THierarchicDefinition, which is never null once obj is set. The
        /// setter needs a non-null value whose Obj is a Tekla HierarchicDefinition.
        /// </summary>
        public virtual QuavoRio.Api.Model.IHierarchicDefinition Definition
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicObject)this.obj) == (null))) { return null; } else { return new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicObject)this.obj).Definition); }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicObject)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Definition = ((global::Tekla.Structures.Model.HierarchicDefinition)value.Obj); }; }
        }
        /// <summary>
        /// Works like Definition, but for the parent HierarchicObject: a fresh THierarchicObject on
        /// each read, and a non-null value holding a HierarchicObject when set.
        /// </summary>
        public virtual QuavoRio.Api.Model.IHierarchicObject Father
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicObject)this.obj) == (null))) { return null; } else { return new THierarchicObject(((global::Tekla.Structures.Model.HierarchicObject)this.obj).Father); }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicObject)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Father = ((global::Tekla.Structures.Model.HierarchicObject)value.Obj); }; }
        }
        /// <summary>
        /// Returns the Tekla list as is, without wrapping its items.
        /// </summary>
        public virtual ArrayList HierarchicChildren
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicObject)this.obj) == (null))) { return null; } else { return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).HierarchicChildren; }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicObject)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicObject)this.obj).HierarchicChildren = value; }; }
        }
        public virtual string Name
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicObject)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Name; }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicObject)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Name = value; }; }
        }
        public THierarchicObject() { obj = new global::Tekla.Structures.Model.HierarchicObject(); }
        /// <summary>
        /// ID.Obj must be a Tekla Identifier. A null ID throws NullReferenceException.
        /// </summary>
        public THierarchicObject(QuavoRio.Api.IIdentifier ID)
        {
            obj = new global::Tekla.Structures.Model.HierarchicObject(((global::Tekla.Structures.Identifier)ID.Obj));
        }

        public THierarchicObject(object obj)
               : base(obj)
        {
        }

        /// <summary>
        /// Each element must be a TModelObject with a ModelObject in Obj, and the order is kept. A
        /// null element, a foreign element or a null list throws before Tekla is called.
        /// </summary>
        public virtual bool AddObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList Objects2 = new System.Collections.ArrayList();
            foreach (TModelObject item in Objects)
            {
                Objects2.Add(((global::Tekla.Structures.Model.ModelObject)item.Obj));
            }
            
            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).AddObjects(Objects2);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Modify();
        }

        /// <summary>
        /// Uses the same unwrapping and the same failure cases as AddObjects.
        /// </summary>
        public virtual bool RemoveObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList Objects2 = new System.Collections.ArrayList();
            foreach (TModelObject item in Objects)
            {
                Objects2.Add(((global::Tekla.Structures.Model.ModelObject)item.Obj));
            }
            
            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).RemoveObjects(Objects2);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Select();
        }
    }
}
