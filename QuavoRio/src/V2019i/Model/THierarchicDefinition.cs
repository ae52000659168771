/*
 * Wraps a native Tekla HierarchicDefinition, kept in the inherited obj field, behind the
 * IHierarchicDefinition interface. Each property reads or writes the matching native property.
 * When obj is null, getters return a fixed default (empty string, false, null or
 * DOT_HIERARCHIC_CUSTOM_TYPE) and setters do nothing. Father comes back as a new wrapper, while
 * HierarchicChildren comes back as the native list. Methods that take wrappers unwrap each one
 * through its Obj property before calling the native API, and Insert, Modify, Select and Delete
 * return the native result unchanged.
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
    public class THierarchicDefinition : TModelObject, IHierarchicDefinition
    {
        public virtual string CustomType
        {
            get
            {
                // obj is cast before the null test, so it must hold a native HierarchicDefinition
                // or null. Any other type throws InvalidCastException instead of producing the
                // default.
                if ((object)((model.HierarchicDefinition)this.obj) == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((model.HierarchicDefinition)this.obj).CustomType;
                }
            }
            // A value set while obj is null is not stored anywhere, so a later get still returns
            // the default.
            set
            {
                if ((object)((model.HierarchicDefinition)this.obj) != null)
                {
                    ((model.HierarchicDefinition)this.obj).CustomType = value;
                }
            }
        }
        public virtual bool Drawable
        {
            get
            {
                if ((object)((model.HierarchicDefinition)this.obj) == null)
                {
                    return false;
                }
                else
                {
                    return ((model.HierarchicDefinition)this.obj).Drawable;
                }
            }
            set
            {
                if ((object)((model.HierarchicDefinition)this.obj) != null)
                {
                    ((model.HierarchicDefinition)this.obj).Drawable = value;
                }
            }
        }

        public virtual IHierarchicDefinition Father
        {
            get
            {
                if ((object)((model.HierarchicDefinition)this.obj) == null)
                {
                    return null;
                }
                else
                {
                    // A new wrapper is built on every read, so two reads give two distinct
                    // THierarchicDefinition instances around the same native father. The getter
                    // never returns null once obj is set.
                    return new THierarchicDefinition(((model.HierarchicDefinition)this.obj).Father);
                }
            }
            set
            {
                // The incoming wrapper is unwrapped through Obj, so it must wrap a native
                // HierarchicDefinition for the cast to succeed.
                if ((object)((model.HierarchicDefinition)this.obj) != null)
                {
                    ((model.HierarchicDefinition)this.obj).Father = (model.HierarchicDefinition)value.Obj;
                }
            }
        }

        public virtual ArrayList HierarchicChildren
        {
            get
            {
                if ((object)((model.HierarchicDefinition)this.obj) == null)
                {
                    return null;
                }
                else
                {
                    // The native list is handed back as is, without wrapping its elements, so
                    // callers get native objects here, unlike with Father.
                    return ((model.HierarchicDefinition)this.obj).HierarchicChildren;
                }
            }
            set
            {
                if ((object)((model.HierarchicDefinition)this.obj) != null)
                {
                    ((model.HierarchicDefinition)this.obj).HierarchicChildren = value;
                }
            }
        }

        public virtual string HierarchyIdentifier
        {
            get
            {
                if ((object)((model.HierarchicDefinition)this.obj) == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((model.HierarchicDefinition)this.obj).HierarchyIdentifier;
                }
            }
            set
            {
                if ((object)((model.HierarchicDefinition)this.obj) != null)
                {
                    ((model.HierarchicDefinition)this.obj).HierarchyIdentifier = value;
                }
            }
        }

        public virtual QuavoRio.Api.Model.HierarchicDefinitionTypeEnum HierarchyType
        {
            get
            {
                if ((object)((model.HierarchicDefinition)this.obj) == null)
                {
                    return QuavoRio.Api.Model.HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE;
                }
                else
                {
                    // The native value's name is looked up in the wrapper enum, which matches by
                    // numeric value, and is then parsed back into that enum. The native number
                    // must therefore have a named member in the wrapper enum; otherwise GetName
                    // yields null and Enum.Parse throws.
                    return (QuavoRio.Api.Model.HierarchicDefinitionTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.HierarchicDefinitionTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.HierarchicDefinitionTypeEnum), ((model.HierarchicDefinition)this.obj).HierarchyType));
                }
            }
            set
            {
                // This is the reverse of the getter's conversion: the wrapper value is named
                // within the native enum and parsed there, so it needs a native member with the
                // same number.
                if ((object)((model.HierarchicDefinition)this.obj) != null)
                {
                    ((model.HierarchicDefinition)this.obj).HierarchyType = (model.HierarchicDefinitionTypeEnum)Enum.Parse(typeof(model.HierarchicDefinitionTypeEnum), Enum.GetName(typeof(model.HierarchicDefinitionTypeEnum), value));
                }
            }
        }

        public virtual string Name
        {
            get
            {
                if ((object)((model.HierarchicDefinition)this.obj) == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((model.HierarchicDefinition)this.obj).Name;
                }
            }
            set
            {
                if ((object)((model.HierarchicDefinition)this.obj) != null)
                {
                    ((model.HierarchicDefinition)this.obj).Name = value;
                }
            }
        }
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public THierarchicDefinition()
        {
            // Starts from an empty native definition, so obj is never null for wrappers built this
            // way.
            this.obj = new model.HierarchicDefinition();
        }

        public THierarchicDefinition(IIdentifier ID)
        {
            // ID.Obj must be a core.Identifier; the native definition is constructed from that
            // identifier.
            this.obj = new model.HierarchicDefinition((core.Identifier)ID.Obj);
        }

        /// <summary>
        /// Adopts an existing native object, for example one returned by another wrapper's getter.
        /// </summary>
        public THierarchicDefinition(object obj)
            : base(obj)
        {
        }


        public virtual bool AddObjects(ArrayList Objects)
        {
            ArrayList otm = new ArrayList();
            // Every element must be a TModelObject, or the foreach cast throws. Each element's Obj
            // is added in the same order, so an input of two wrappers becomes a two-item list of
            // native objects. An empty input passes an empty list.
            foreach (TModelObject o in Objects)
            {
                otm.Add((model.ModelObject)o.Obj);
            }

            // The native AddObjects result is returned unchanged.
            return ((model.HierarchicDefinition)this.obj).AddObjects(otm);
        }

        /// <summary>
        /// This call, and the Insert, Modify and Select calls below, forwards to the native object
        /// and reports its success flag.
        /// </summary>
        public override bool Delete()
        {
           return ((model.ModelObject)((model.HierarchicDefinition)this.obj)).Delete();
        }

        public override bool Insert()
        {
            return ((model.ModelObject)((model.HierarchicDefinition)this.obj)).Insert();
        }

        public override bool Modify()
        {
            return ((model.ModelObject)((model.HierarchicDefinition)this.obj)).Modify();
        }

        /// <summary>
        /// Unwraps the elements in the same way as AddObjects, then asks the native definition to
        /// remove them.
        /// </summary>
        public virtual bool RemoveObjects(ArrayList Objects)
        {
            ArrayList otm = new ArrayList();
            foreach (TModelObject o in Objects)
            {
                otm.Add((model.ModelObject)o.Obj);
            }
            return ((model.HierarchicDefinition)this.obj).RemoveObjects(otm);
        }

        /// <summary>
        /// The native call reports whether the object could be read.
        /// </summary>
        public override bool Select()
        {
            return ((model.ModelObject)((model.HierarchicDefinition)this.obj)).Select();
        }

    }
}
