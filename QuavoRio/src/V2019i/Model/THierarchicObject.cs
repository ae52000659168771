/*
 * Wraps a native Tekla HierarchicObject in the inherited obj field and exposes it as
 * IHierarchicObject. Properties forward to the native object; while obj is null, getters return
 * null or an empty string and setters drop the value. Definition and Father come back as new
 * wrappers, whereas HierarchicChildren returns the native list. AddObjects and RemoveObjects
 * unwrap the TModelObject items before the native call, and the persistence methods pass straight
 * through.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class THierarchicObject : TModelObject, IHierarchicObject
    {
        public virtual IHierarchicDefinition Definition
        {
            get
            {
                // The cast runs before the null test, so obj must be a native HierarchicObject or
                // null.
                if ((object)((model.HierarchicObject)this.obj) == null)
                {
                    return null;
                }
                else
                {
                    // Each read wraps the native definition in a fresh THierarchicDefinition, so
                    // the result is not null while obj is set.
                    return new THierarchicDefinition(((model.HierarchicObject)this.obj).Definition);
                }
            }
            set
            {
                // value.Obj must be a native HierarchicDefinition; the setter casts it without
                // checking.
                if ((object)((model.HierarchicObject)this.obj) != null)
                {
                    ((model.HierarchicObject)this.obj).Definition = (model.HierarchicDefinition)value.Obj;
                }
            }
        }

        public virtual IHierarchicObject Father
        {
            get
            {
                if ((object)((model.HierarchicObject)this.obj) == null)
                {
                    return null;
                }
                else
                {
                    // Each read wraps the native father in a new THierarchicObject.
                    return new THierarchicObject(((model.HierarchicObject)this.obj).Father);
                }
            }
            set
            {
                // The given wrapper must hold a native HierarchicObject, which is unwrapped
                // through Obj.
                if ((object)((model.HierarchicObject)this.obj) != null)
                {
                    ((model.HierarchicObject)this.obj).Father = (model.HierarchicObject)value.Obj;
                }
            }
        }

        public virtual ArrayList HierarchicChildren
        {
            get
            {
                if ((object)((model.HierarchicObject)this.obj) == null)
                {
                    return null;
                }
                else
                {
                    // The native list is returned without wrapping its elements.
                    return ((model.HierarchicObject)this.obj).HierarchicChildren;
                }
            }
            set
            {
                if ((object)((model.HierarchicObject)this.obj) != null)
                {
                    ((model.HierarchicObject)this.obj).HierarchicChildren = value;
                }
            }
        }
 
        public virtual string Name
        {
            get
            {
                if ((object)((model.HierarchicObject)this.obj) == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((model.HierarchicObject)this.obj).Name;
                }
            }
            set
            {
                if ((object)((model.HierarchicObject)this.obj) != null)
                {
                    ((model.HierarchicObject)this.obj).Name = value;
                }
            }
        }
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public THierarchicObject()
        {
            // Creates an empty native object, so obj is set from the start.
            this.obj = new model.HierarchicObject();
        }

        public THierarchicObject(IIdentifier ID)
        {
            // ID.Obj must be a core.Identifier; it is passed to the native constructor.
            this.obj = new model.HierarchicObject((core.Identifier)ID.Obj);
        }

        public THierarchicObject(object obj)
            : base(obj)
        {
        }


        public virtual bool AddObjects(ArrayList Objects)
        {
            ArrayList otm = new ArrayList();
            // Each item must be a TModelObject whose Obj is a native ModelObject. The native list
            // keeps the input order, and an empty input gives an empty list.
            foreach (TModelObject o in Objects)
            {
                otm.Add((model.ModelObject)o.Obj);
            }
            return ((model.HierarchicObject)this.obj).AddObjects(otm);
        }

        public override bool Delete()
        {
           // This call, and the Insert, Modify and Select calls below, returns the native success
           // flag unchanged.
           return ((model.ModelObject)((model.HierarchicObject)this.obj)).Delete();
        }

        public override bool Insert()
        {
            return ((model.ModelObject)((model.HierarchicObject)this.obj)).Insert();
        }

        public override bool Modify()
        {
            return ((model.ModelObject)((model.HierarchicObject)this.obj)).Modify();
        }

        public virtual bool RemoveObjects(ArrayList Objects)
        {
            ArrayList otm = new ArrayList();
            // Uses the same conversion as AddObjects before asking the native object to remove the
            // items.
            foreach (TModelObject o in Objects)
            {
                otm.Add((model.ModelObject)o.Obj);
            }
            return ((model.HierarchicObject)this.obj).RemoveObjects(otm);
        }

        public override bool Select()
        {
            return ((model.ModelObject)((model.HierarchicObject)this.obj)).Select();
        }

    }
}
