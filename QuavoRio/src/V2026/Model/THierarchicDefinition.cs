/*
 * Exposes a native Tekla HierarchicDefinition through the QuavoRio IHierarchicDefinition interface
 * by keeping it in the inherited obj field and casting it back on every access. Properties read
 * and write straight through to the native object, but while obj is null getters return fixed
 * defaults and setters do nothing. Father and the two object-list methods convert between the two
 * worlds: wrappers are unwrapped through their Obj property on the way in, and a native father is
 * wrapped in a new THierarchicDefinition on the way out. Delete, Insert, Modify, Select and the
 * list methods forward with no null check on obj.
 */
using System.Collections;

namespace QuavoRio.V2026.Model
{
    [System.Serializable()]
    public class THierarchicDefinition
        : TModelObject, QuavoRio.Api.Model.IHierarchicDefinition
    {
        /// <summary>
        /// String properties return an empty string and Drawable returns false while obj is null,
        /// so such a wrapper reads as an empty definition rather than throwing.
        /// </summary>
        public virtual string CustomType
        {
            get 
            {
                if (null == obj) return string.Empty;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                return o.CustomType;
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                o.CustomType = value;
            }
        }
        public virtual bool Drawable
        {
            get 
            {
                if (null == obj) return false;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                return o.Drawable;
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                o.Drawable = value;
            }
        }
        /// <summary>
        /// Each read builds a new wrapper, so two reads never return the same instance and
        /// reference comparison of results fails; if the native Father is null, the wrapper is
        /// built around null.
        /// </summary>
        public virtual QuavoRio.Api.Model.IHierarchicDefinition Father
        {
            get 
            {
                if (null == obj) return null;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                return new THierarchicDefinition((object)o.Father);
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                // The assigned value must not be null, because its Obj is read, and a non-null Obj
                // must be a native HierarchicDefinition or the cast throws InvalidCastException.
                o.Father = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj;
            }
        }
        /// <summary>
        /// The list travels between caller and native object without its items being converted into
        /// QuavoRio wrappers.
        /// </summary>
        public virtual ArrayList HierarchicChildren
        {
            get 
            {
                if (null == obj) return null;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                return o.HierarchicChildren;
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                o.HierarchicChildren = value;
            }
        }
        public virtual string HierarchyIdentifier
        {
            get 
            {
                if (null == obj) return string.Empty;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                return o.HierarchyIdentifier;
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                o.HierarchyIdentifier = value;
            }
        }
        public virtual QuavoRio.Api.Model.HierarchicDefinitionTypeEnum HierarchyType
        {
            get 
            {
                if (null == obj) return QuavoRio.Api.Model.HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                // Conversion between the API enum and the native enum goes through Enum.GetName
                // and Enum.Parse rather than a direct cast.
                return (QuavoRio.Api.Model.HierarchicDefinitionTypeEnum)System.Enum.Parse(typeof(QuavoRio.Api.Model.HierarchicDefinitionTypeEnum),
                    System.Enum.GetName(typeof(QuavoRio.Api.Model.HierarchicDefinitionTypeEnum), o.HierarchyType));
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                o.HierarchyType = (global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), 
                    System.Enum.GetName(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), value));
            }
        }
        public virtual string Name
        {
            get 
            {
                if (null == obj) return string.Empty;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                return o.Name;
            }
            set 
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.HierarchicDefinition o = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
                o.Name = value;
            }
        }
        /// <summary>
        /// Creates a fresh native definition, so obj is set before any property or method is used.
        /// </summary>
        public THierarchicDefinition()
        {
            this.obj = new global::Tekla.Structures.Model.HierarchicDefinition();
        }
        /// <summary>
        /// ID must be non-null and its Obj a native Identifier, from which the native definition is
        /// created.
        /// </summary>
        public THierarchicDefinition(Api.IIdentifier ID)
        {
            this.obj = new global::Tekla.Structures.Model.HierarchicDefinition((global::Tekla.Structures.Identifier)ID.Obj);
        }
        /// <summary>
        /// Wraps an existing native object; Father uses this constructor to wrap the native father.
        /// </summary>
        public THierarchicDefinition(object obj) : base(obj){}
        /// <summary>
        /// Every item in Objects must be a TModelObject, since the foreach casts each one; each is
        /// unwrapped to its native ModelObject into a new list, and the native AddObjects result is
        /// returned. For example, a list of two wrappers becomes a list of their two native
        /// objects.
        /// </summary>
        public virtual bool AddObjects(ArrayList Objects) 
        {
            ArrayList x = new ArrayList();
            foreach (TModelObject o in Objects) x.Add((global::Tekla.Structures.Model.ModelObject)o.Obj);
            global::Tekla.Structures.Model.HierarchicDefinition ya = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
            return ya.AddObjects(x);
        }
        /// <summary>
        /// These overrides cast obj to HierarchicDefinition, so they need obj to hold one; with obj
        /// null the call throws NullReferenceException.
        /// </summary>
        public override bool Delete() { return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Delete(); }
        public override bool Insert() { return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Insert(); }
        public override bool Modify() { return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Modify(); }
        /// <summary>
        /// Builds the native list the same way as AddObjects, so an item that is not a TModelObject
        /// throws InvalidCastException before the native RemoveObjects is called.
        /// </summary>
        public virtual bool RemoveObjects(ArrayList Objects) 
        {
            ArrayList x = new ArrayList();
            foreach (TModelObject o in Objects) x.Add((global::Tekla.Structures.Model.ModelObject)o.Obj);
            global::Tekla.Structures.Model.HierarchicDefinition ya = (global::Tekla.Structures.Model.HierarchicDefinition)obj;
            return ya.RemoveObjects(x);
        }
        public override bool Select() { return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).Select(); }
    }
}
