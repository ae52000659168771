/*
 * Wraps Tekla Structures model objects behind the QuavoRio API interfaces. Each wrapper holds its
 * native Tekla object in the inherited obj field and forwards calls and property access to it
 * after casting obj to the matching Tekla type. Most property getters return a fixed default when
 * obj is null, and the matching setters then do nothing. Enum values are converted between the
 * Tekla and API enum types through Enum.GetName and Enum.Parse. Native results are wrapped in new
 * wrapper instances, and wrapper arguments are unwrapped through their Obj before the native call.
 */
using QuavoRio.Api.Geometry3d;
using System;
using System.Collections;
using Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{
    #region THierarchicDefinition
    /// <summary>
    /// Wraps a native HierarchicDefinition. The property accessors check obj for null, but Delete,
    /// Insert, Modify, Select, AddObjects and RemoveObjects cast obj directly, so those calls need
    /// a wrapped native definition. Every property getter and setter re-casts obj on each access,
    /// so obj must always hold a Tekla HierarchicDefinition.
    /// </summary>
    [Serializable]
    public class THierarchicDefinition : TModelObject, QuavoRio.Api.Model.IHierarchicDefinition
    {
        #region Properties
        #region CustomType
        public virtual string CustomType
        {
            get
            {
                // Same guard pattern as every property of this class: a null obj gives
                // string.Empty here, and the setter below ignores the value.
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).CustomType;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).CustomType = value;
                }
            }
        }
        #endregion
        #region Drawable
        public virtual bool Drawable
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Drawable;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Drawable = value;
                }
            }
        }
        #endregion
        #region Father
        /// <summary>
        /// The getter builds a new THierarchicDefinition around the native Father on every read, so
        /// two reads give two distinct wrapper instances. The setter reads value.Obj, so value must
        /// be non-null, and its Obj must be a Tekla HierarchicDefinition or the cast throws.
        /// </summary>
        public virtual Api.Model.IHierarchicDefinition Father
        {
            get
            {
                if (!(this.obj == null))
                {
                    return new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Father);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Father = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj;
                }
            }
        }
        #endregion
        #region HierarchicChildren
        /// <summary>
        /// The list from the native property is passed through in both directions. The wrapper
        /// neither wraps nor unwraps its elements, so callers see whatever objects the native list
        /// holds. Null is returned when obj is null.
        /// </summary>
        public virtual System.Collections.ArrayList HierarchicChildren
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchicChildren;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchicChildren = value;
                }
            }
        }
        #endregion
        #region HierarchyIdentifier
        public virtual string HierarchyIdentifier
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyIdentifier;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyIdentifier = value;
                }
            }
        }
        #endregion
        #region HierarchyType
        /// <summary>
        /// The getter asks Enum.GetName for the name in the API enum type that matches the native
        /// value, then Enum.Parse turns that name into the API member. For example, if the native
        /// value equals 2 and the API enum has a member equal to 2, that member is returned. If no
        /// API member matches, GetName yields null and Parse throws ArgumentNullException.
        /// </summary>
        public virtual Api.Model.HierarchicDefinitionTypeEnum HierarchyType
        {
            get
            {
                if (!(this.obj == null))
                {
                    return (Api.Model.HierarchicDefinitionTypeEnum)System.Enum.Parse(typeof(Api.Model.HierarchicDefinitionTypeEnum), System.Enum.GetName(typeof(Api.Model.HierarchicDefinitionTypeEnum), ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyType));
                }
                else
                {
                    return Api.Model.HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE;
                }
            }
            // The setter mirrors the getter in the other direction: the API value is matched in
            // the native enum type, and its name is parsed into the native member before
            // assignment.
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyType = (global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), value));
                }
            }
        }
        #endregion
        #region Name
        public virtual string Name
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Name;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Name = value;
                }
            }
        }
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Creates a fresh native HierarchicDefinition, so this wrapper never starts with a null
        /// obj.
        /// </summary>
        public THierarchicDefinition()
        {
            this.obj = new global::Tekla.Structures.Model.HierarchicDefinition();
        }
        /// <summary>
        /// ID must be non-null, and its Obj must be a Tekla Identifier. The native definition is
        /// built from that identifier.
        /// </summary>
        public THierarchicDefinition(Api.IIdentifier ID)
        {
            this.obj = new global::Tekla.Structures.Model.HierarchicDefinition((global::Tekla.Structures.Identifier)ID.Obj);
        }
        /// <summary>
        /// Wraps a native object created elsewhere, such as the Father getter's result. The base
        /// constructor takes charge of storing it.
        /// </summary>
        public THierarchicDefinition(object obj) : base(obj)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Each element of Objects must be a TModelObject, or the foreach cast throws
        /// InvalidCastException. Its Obj is copied into a new list, so the caller's list is left
        /// unchanged. An empty list still reaches the native AddObjects, and the native boolean
        /// result is returned.
        /// </summary>
        public virtual bool AddObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList native = new System.Collections.ArrayList();
            foreach (TModelObject a in Objects)
            {
                native.Add((global::Tekla.Structures.Model.ModelObject)a.Obj);
            }
            return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).AddObjects(native);
        }
        /// <summary>
        /// Delete, Insert, Modify and Select cast obj to HierarchicDefinition without a null check,
        /// so obj must be a native definition.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Delete();
        }
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Insert();
        }
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Modify();
        }
        /// <summary>
        /// Same unwrapping as AddObjects: every element must be a TModelObject whose Obj is a
        /// native ModelObject. The result comes from the native RemoveObjects.
        /// </summary>
        public virtual bool RemoveObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList native = new System.Collections.ArrayList();
            foreach (TModelObject a in Objects)
            {
                native.Add((global::Tekla.Structures.Model.ModelObject)a.Obj);
            }
            return ((global::Tekla.Structures.Model.HierarchicDefinition)obj).RemoveObjects(native);
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Select();
        }
        #endregion
        #region VariableFields
        #endregion
    }
    #endregion
    #region THierarchicObject
    /// <summary>
    /// Wraps a native HierarchicObject and links it to its THierarchicDefinition through
    /// Definition. Properties follow the same null-guard and default pattern as
    /// THierarchicDefinition.
    /// </summary>
    [Serializable]
    public class THierarchicObject : TModelObject, QuavoRio.Api.Model.IHierarchicObject
    {
        #region Properties
        #region Definition
        /// <summary>
        /// The getter wraps the native Definition in a new THierarchicDefinition on each read. The
        /// setter needs a non-null value whose Obj is a Tekla HierarchicDefinition.
        /// </summary>
        public virtual Api.Model.IHierarchicDefinition Definition
        {
            get
            {
                if (!(this.obj == null))
                {
                    return new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicObject)this.obj).Definition);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Definition = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj;
                }
            }
        }
        #endregion
        #region Father
        /// <summary>
        /// Father is wrapped as THierarchicObject on every read. Assigning it reads value.Obj, so a
        /// null value cannot be assigned through this setter.
        /// </summary>
        public virtual Api.Model.IHierarchicObject Father
        {
            get
            {
                if (!(this.obj == null))
                {
                    return new THierarchicObject(((global::Tekla.Structures.Model.HierarchicObject)this.obj).Father);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Father = (global::Tekla.Structures.Model.HierarchicObject)value.Obj;
                }
            }
        }
        #endregion
        #region HierarchicChildren
        /// <summary>
        /// As in THierarchicDefinition, the native children list is passed through without
        /// converting its elements, and the getter gives null for a null obj.
        /// </summary>
        public virtual System.Collections.ArrayList HierarchicChildren
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).HierarchicChildren;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicObject)this.obj).HierarchicChildren = value;
                }
            }
        }
        #endregion
        #region Name
        public virtual string Name
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Name;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Name = value;
                }
            }
        }
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Creates a fresh native HierarchicObject, so obj is never null after this constructor.
        /// </summary>
        public THierarchicObject()
        {
            this.obj = new global::Tekla.Structures.Model.HierarchicObject();
        }
        public THierarchicObject(Api.IIdentifier ID)
        {
            this.obj = new global::Tekla.Structures.Model.HierarchicObject((global::Tekla.Structures.Identifier)ID.Obj);
        }
        public THierarchicObject(object obj) : base(obj)
        {
        }
        #endregion
        #region Methods
        public virtual bool AddObjects(System.Collections.ArrayList Objects)
        {
            // Like RemoveObjects just below and THierarchicDefinition.AddObjects, wrappers in the
            // caller's list are unwrapped for the native call.
            System.Collections.ArrayList native = new System.Collections.ArrayList();
            // Elements that are not TModelObject wrappers, including native Tekla objects and null
            // entries, go into the native list unchanged. A TModelObject contributes its Obj, so
            // callers may mix wrappers and native objects.
            foreach (object a in Objects)
                native.Add(a is TModelObject ? ((TModelObject)a).Obj : a);
            return ((global::Tekla.Structures.Model.HierarchicObject)obj).AddObjects(native);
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
        /// Unlike AddObjects above, the foreach here casts every element to TModelObject. A native
        /// object or any other type in the list therefore throws InvalidCastException before the
        /// native RemoveObjects runs.
        /// </summary>
        public virtual bool RemoveObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList native = new System.Collections.ArrayList();
            foreach (TModelObject a in Objects)
            {
                native.Add((global::Tekla.Structures.Model.ModelObject)a.Obj);
            }
            return ((global::Tekla.Structures.Model.HierarchicObject)obj).RemoveObjects(native);
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Select();
        }
        #endregion
        #region VariableFields
        #endregion
    }
    #endregion
    #region TIAssemblable
    /// <summary>
    /// Adapts any native object that implements Tekla IAssemblable. GetAssembly casts obj to that
    /// interface and wraps the returned native assembly in a new TAssembly, so obj must implement
    /// the interface or the cast throws.
    /// </summary>
    [Serializable]
    public class TIAssemblable : Api.Model.TIAssemblable
    {
        public TIAssemblable(object obj) : base(obj)
        {
        }

        public override Api.Model.IAssembly GetAssembly()
        {
            return new TAssembly(((global::Tekla.Structures.Model.IAssemblable)obj).GetAssembly());
        }
    }
    #endregion
    #region TLoadGroup
    /// <summary>
    /// Wraps a native LoadGroup. Color, Direction and GroupType use the null guard with a fixed
    /// default, and convert between enum types through GetName and Parse as in
    /// THierarchicDefinition.HierarchyType. Compatible, GroupName and Incompatible keep a copy in
    /// wrapper fields as well.
    /// </summary>
    [Serializable]
    public class TLoadGroup : TModelObject, QuavoRio.Api.Model.ILoadGroup
    {
        #region Properties
        #region Color
        /// <summary>
        /// Gives BLACK when obj is null. Otherwise the native color is matched in the API Colors
        /// enum. A native color with no API match makes Enum.Parse throw, because GetName returns
        /// null.
        /// </summary>
        public virtual Api.Model.TLoadGroup.Colors Color
        {
            get
            {
                if (!(this.obj == null))
                {
                    return (Api.Model.TLoadGroup.Colors)System.Enum.Parse(typeof(Api.Model.TLoadGroup.Colors), System.Enum.GetName(typeof(Api.Model.TLoadGroup.Colors), ((global::Tekla.Structures.Model.LoadGroup)this.obj).Color));
                }
                else
                {
                    return Api.Model.TLoadGroup.Colors.BLACK;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.LoadGroup)this.obj).Color = (global::Tekla.Structures.Model.LoadGroup.Colors)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), value));
                }
            }
        }
        #endregion
        #region Compatible
        /// <summary>
        /// Compatible, GroupName and Incompatible are held in this wrapper only while no native
        /// LoadGroup is wrapped; otherwise they are read from and written to it.
        /// </summary>
        private int compatible = 0;
        public virtual int Compatible
        {
            get
            {
                return obj == null ? this.compatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible;
            }
            set
            {
                // The field is written before the native object, so it always holds the last value
                // set through this wrapper. The getter still prefers the native value while obj is
                // set. For example, after setting 3 while wrapping a LoadGroup, the field and the
                // native property are both 3. If native code later changes the native property to
                // 5, the getter returns 5 while the field stays 3.
                this.compatible = value;
                if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible = value;
            }
        }
        #endregion
        #region Direction
        /// <summary>
        /// Gives DIR_X for a null obj, and otherwise maps the native direction into the API enum by
        /// GetName and Parse.
        /// </summary>
        public virtual Api.Model.TLoadGroup.LoadGroupDirection Direction
        {
            get
            {
                if (!(this.obj == null))
                {
                    return (Api.Model.TLoadGroup.LoadGroupDirection)System.Enum.Parse(typeof(Api.Model.TLoadGroup.LoadGroupDirection), System.Enum.GetName(typeof(Api.Model.TLoadGroup.LoadGroupDirection), ((global::Tekla.Structures.Model.LoadGroup)this.obj).Direction));
                }
                else
                {
                    return Api.Model.TLoadGroup.LoadGroupDirection.DIR_X;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.LoadGroup)this.obj).Direction = (global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), value));
                }
            }
        }
        #endregion
        #region GroupName
        /// <summary>
        /// Has no initializer, so GroupName reads as null, not string.Empty, while obj is null and
        /// nothing has been set. Compatible and Incompatible start at 0 instead.
        /// </summary>
        private string groupName;
        public virtual string GroupName
        {
            get
            {
                return obj == null ? this.groupName : ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName;
            }
            set
            {
                this.groupName = value;
                if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName = value;
            }
        }
        #endregion
        #region GroupType
        /// <summary>
        /// Gives ACI_DEAD_LOAD when obj is null. The setter maps the API type into the native enum
        /// before assignment.
        /// </summary>
        public virtual Api.Model.TLoadGroup.LoadGroupType GroupType
        {
            get
            {
                if (!(this.obj == null))
                {
                    return (Api.Model.TLoadGroup.LoadGroupType)System.Enum.Parse(typeof(Api.Model.TLoadGroup.LoadGroupType), System.Enum.GetName(typeof(Api.Model.TLoadGroup.LoadGroupType), ((global::Tekla.Structures.Model.LoadGroup)this.obj).GroupType));
                }
                else
                {
                    return Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.LoadGroup)this.obj).GroupType = (global::Tekla.Structures.Model.LoadGroup.LoadGroupType)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), value));
                }
            }
        }
        #endregion
        #region Incompatible
        private int incompatible = 0;
        public virtual int Incompatible
        {
            get
            {
                return obj == null ? this.incompatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible;
            }
            set
            {
                // Same write-through as Compatible: the field is always updated, and the native
                // value is updated only when obj is set.
                this.incompatible = value;
                if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible = value;
            }
        }
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Always creates a native LoadGroup, so for wrappers built here the backing fields are
        /// only written. The getters read those fields only while obj is null.
        /// </summary>
        public TLoadGroup()
        {
            this.obj = new global::Tekla.Structures.Model.LoadGroup();
        }
        public TLoadGroup(object obj) : base(obj)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Delete, Insert, Modify and Select cast obj to LoadGroup with no null check, unlike the
        /// property accessors above.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.LoadGroup)obj).Delete();
        }
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.LoadGroup)obj).Insert();
        }
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.LoadGroup)obj).Modify();
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.LoadGroup)obj).Select();
        }
        #endregion
        #region VariableFields
        #endregion
    }
    #endregion
    #region TLogicalWeld
    /// <summary>
    /// Wraps a native LogicalWeld that groups welds under a main weld. Each weld argument is
    /// unwrapped by casting its Obj to a Tekla BaseWeld, so every weld passed in must be non-null
    /// and wrap a native weld.
    /// </summary>
    [Serializable]
    public class TLogicalWeld : TBaseWeld, QuavoRio.Api.Model.ILogicalWeld
    {
        #region Properties
        #endregion
        #region Constructors
        /// <summary>
        /// A logical weld is created only around a main weld. MainWeld.Obj must be a native
        /// BaseWeld, and the new native LogicalWeld becomes obj.
        /// </summary>
        public TLogicalWeld(Api.Model.IBaseWeld MainWeld)
        {
            this.obj = new global::Tekla.Structures.Model.LogicalWeld((global::Tekla.Structures.Model.BaseWeld)MainWeld.Obj);
        }
        public TLogicalWeld(object obj) : base(obj)
        {
        }
        #endregion
        #region Methods
        public virtual bool AddWeld(Api.Model.IBaseWeld Weld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).AddWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Delete();
        }
        /// <summary>
        /// Forwards to the native Explode and returns its success flag.
        /// </summary>
        public virtual bool Explode()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Explode();
        }
        /// <summary>
        /// The native main weld is always wrapped as a plain TBaseWeld, whatever its concrete
        /// native weld class.
        /// </summary>
        public virtual Api.Model.IBaseWeld GetMainWeld()
        {
            return new TBaseWeld(((global::Tekla.Structures.Model.LogicalWeld)obj).GetMainWeld());
        }
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Insert();
        }
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Modify();
        }
        public virtual bool RemoveWeld(Api.Model.IBaseWeld Weld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).RemoveWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Select();
        }
        /// <summary>
        /// This overload takes a child weld and calls the native Select overload with it. The
        /// parameterless Select above reselects the logical weld itself.
        /// </summary>
        public virtual bool Select(Api.Model.IBaseWeld ChildWeld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select((global::Tekla.Structures.Model.BaseWeld)ChildWeld.Obj);
        }
        /// <summary>
        /// Weld must be non-null and wrap a native BaseWeld. The native result tells whether the
        /// main weld was changed.
        /// </summary>
        public virtual bool SetMainWeld(Api.Model.IBaseWeld Weld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).SetMainWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }
        #endregion
        #region VariableFields
        #endregion
    }
    #endregion
    #region TMaterial
    /// <summary>
    /// Wraps a native Material. MaterialString is the only property overridden here, and it uses
    /// the same null guard with string.Empty as the default.
    /// </summary>
    [Serializable]
    public class TMaterial : Api.Model.TMaterial
    {
        public override string MaterialString
        {
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Model.Material)this.obj).MaterialString;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Material)this.obj).MaterialString = value;
                }
            }
        }

        /// <summary>
        /// Creates a fresh native Material as obj.
        /// </summary>
        public TMaterial()
        {
            this.obj = new global::Tekla.Structures.Model.Material();
        }
        public TMaterial(object obj) : base(obj)
        {
        }
    }
    #endregion
    #region TModel
    /// <summary>
    /// Wraps a native Model. Each getter calls the matching native method and wraps the result in a
    /// new wrapper instance on every call, with no caching, so repeated calls give distinct
    /// wrappers. None of these methods checks obj for null.
    /// </summary>
    [Serializable]
    public class TModel : Api.Model.TModel
    {
        public TModel()
        {
            // Creates a new native Model as obj. GetConnectionStatus below reports the native
            // connection state.
            this.obj = new global::Tekla.Structures.Model.Model();
        }
        public TModel(object obj) : base(obj)
        {
        }

        public override bool CommitChanges()
        {
            return ((global::Tekla.Structures.Model.Model)obj).CommitChanges();
        }
        /// <summary>
        /// Passes Message through to the native CommitChanges overload and returns its result.
        /// </summary>
        public override  bool CommitChanges(string Message)
        {
            return ((global::Tekla.Structures.Model.Model)obj).CommitChanges(Message);
        }
        public override Api.Model.IClashCheckHandler GetClashCheckHandler()
        {
            return new TClashCheckHandler(((global::Tekla.Structures.Model.Model)obj).GetClashCheckHandler());
        }
        public override bool GetConnectionStatus()
        {
            return ((global::Tekla.Structures.Model.Model)obj).GetConnectionStatus();
        }
        /// <summary>
        /// ID must be non-null, and ID.Obj must be a Tekla Identifier. The GUID string is returned
        /// exactly as the native call gives it.
        /// </summary>
        public override string GetGUIDByIdentifier(Api.IIdentifier ID)
        {
            return ((global::Tekla.Structures.Model.Model)this.obj).GetGUIDByIdentifier((global::Tekla.Structures.Identifier)ID.Obj);
        }
        /// <summary>
        /// The native identifier for GUID is wrapped in a new TIdentifier on each call.
        /// </summary>
        public override Api.IIdentifier GetIdentifierByGUID(string GUID)
        {
            return new TIdentifier(((global::Tekla.Structures.Model.Model)this.obj).GetIdentifierByGUID(GUID));
        }
        public override Api.Model.IModelInfo GetInfo()
        {
            return new TModelInfo(((global::Tekla.Structures.Model.Model)this.obj).GetInfo());
        }
        public override Api.Model.IModelObjectSelector GetModelObjectSelector()
        {
            return new TModelObjectSelector(((global::Tekla.Structures.Model.Model)obj).GetModelObjectSelector());
        }
        public override Api.Model.IPhaseCollection GetPhases()
        {
            return new TPhaseCollection(((global::Tekla.Structures.Model.Model)this.obj).GetPhases());
        }
        public override Api.Model.IProjectInfo GetProjectInfo()
        {
            return new TProjectInfo(((global::Tekla.Structures.Model.Model)this.obj).GetProjectInfo());
        }
        public override Api.Model.IWorkPlaneHandler GetWorkPlaneHandler()
        {
            return new TWorkPlaneHandler(((global::Tekla.Structures.Model.Model)this.obj).GetWorkPlaneHandler());
        }
        /// <summary>
        /// The native result is wrapped in a plain TModelObject whatever its concrete type. Members
        /// that only the derived wrappers in this file add, such as HierarchicChildren, are not
        /// reachable through the returned object.
        /// </summary>
        public override Api.Model.IModelObject SelectModelObject(Api.IIdentifier ID)
        {
            return new TModelObject(((global::Tekla.Structures.Model.Model)this.obj).SelectModelObject((global::Tekla.Structures.Identifier)ID.Obj));
        }
    }
    #endregion
    #region TModelInfo
    /// <summary>
    /// Wraps a native ModelInfo handed in, such as the result of TModel.GetInfo. It offers no
    /// parameterless constructor, so its native object always comes from the caller.
    /// </summary>
    [Serializable]
    public class TModelInfo : Api.Model.TModelInfo
    {
        #region Properties
        #region ModelName
        public override string ModelName
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.ModelInfo)this.obj).ModelName;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.ModelInfo)this.obj).ModelName = value;
                }
            }
        }
        #endregion
        #region ModelPath
        public override string ModelPath
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.ModelInfo)this.obj).ModelPath;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.ModelInfo)this.obj).ModelPath = value;
                }
            }
        }
        #endregion
        #region NorthDirection
        /// <summary>
        /// Gives 0 when obj is null. Otherwise the native NorthDirection is passed through
        /// unchanged in both directions.
        /// </summary>
        public override double NorthDirection
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.ModelInfo)this.obj).NorthDirection;
                }
                else
                {
                    return 0d;
                }
            }
            set
            {
                if (!(this.obj == null))
                {
                    ((global::Tekla.Structures.Model.ModelInfo)this.obj).NorthDirection = value;
                }
            }
        }
        #endregion
        #endregion
        #region Constructors
        public TModelInfo(object obj) : base(obj)
        {
        }
        #endregion
        #region VariableFields
        #endregion
    }
    #endregion
    #region TModelObject
    /// <summary>
    /// Base wrapper for native ModelObject instances. Delete, Insert, Modify and Select are virtual
    /// so that derived wrappers can cast obj to their own native type. The remaining methods are
    /// not virtual and always cast obj to ModelObject. No method checks obj for null.
    /// </summary>
    [Serializable]
    public class TModelObject : TObject, QuavoRio.Api.Model.IModelObject
    {
        #region Constructors
        /// <summary>
        /// Leaves obj unset. The parameterless constructors of derived wrappers then assign their
        /// own native object.
        /// </summary>
        public TModelObject()
        {
        }
        public TModelObject(object obj) : base(obj)
        {
        }
        #endregion
        #region Methods
        public virtual bool Delete()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Delete();
        }
        /// <summary>
        /// The native child enumerator is wrapped in a TModelObjectEnumerator, whose Current still
        /// yields native objects.
        /// </summary>
        public Api.Model.IModelObjectEnumerator GetChildren()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetChildren());
        }
        /// <summary>
        /// The native coordinate system is wrapped in a new Geometry3d.TCoordinateSystem.
        /// </summary>
        public Api.Geometry3d.ICoordinateSystem GetCoordinateSystem()
        {
            return new Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.ModelObject)obj).GetCoordinateSystem());
        }
        /// <summary>
        /// Names is handed to the native call as given. Values is passed by ref, so whatever
        /// Hashtable the native method leaves there becomes visible to the caller, and the native
        /// success flag is returned.
        /// </summary>
        public bool GetDoubleReportProperties(System.Collections.ArrayList Names, ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleReportProperties(Names, ref Values);
        }
        public bool GetDoubleUserProperties(ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleUserProperties(ref Values);
        }
        /// <summary>
        /// The native father component is always wrapped as a TBaseComponent.
        /// </summary>
        public Api.Model.IBaseComponent GetFatherComponent()
        {
            return new TBaseComponent(((global::Tekla.Structures.Model.ModelObject)obj).GetFatherComponent());
        }
        public Api.Model.IModelObjectEnumerator GetHierarchicObjects()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetHierarchicObjects());
        }
        public bool GetIntegerReportProperties(System.Collections.ArrayList Names, ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerReportProperties(Names, ref Values);
        }
        public bool GetIntegerUserProperties(ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerUserProperties(ref Values);
        }
        /// <summary>
        /// Phase is assigned twice. The first TPhase only supplies a starting value for tmp, and
        /// because tmp is passed as an out argument, the native GetPhase must overwrite it. Phase
        /// therefore always ends up wrapping the native out value, and the returned flag is the
        /// native result.
        /// </summary>
        public bool GetPhase(out Api.Model.IPhase Phase)
        {
            Phase = new TPhase();
            global::Tekla.Structures.Model.Phase tmp = (global::Tekla.Structures.Model.Phase)Phase.Obj;
            bool r = ((global::Tekla.Structures.Model.ModelObject)obj).GetPhase(out tmp);
            Phase = new TPhase(tmp);
            return r;
        }
        /// <summary>
        /// These three overloads differ only in the ref type: double, int or string. The overload
        /// is picked by the type of the caller's Value variable, and the matching native overload
        /// fills it.
        /// </summary>
        public bool GetReportProperty(string Name, ref double Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
        }
        public bool GetReportProperty(string Name, ref int Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
        }
        public bool GetReportProperty(string Name, ref string Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetReportProperty(Name, ref Value);
        }
        /// <summary>
        /// Same pattern as GetDoubleReportProperties, for string-valued report properties.
        /// </summary>
        public bool GetStringReportProperties(System.Collections.ArrayList Names, ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringReportProperties(Names, ref Values);
        }
        public bool GetStringUserProperties(ref System.Collections.Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringUserProperties(ref Values);
        }
        /// <summary>
        /// As with GetReportProperty, the ref type selects which native GetUserProperty overload
        /// runs.
        /// </summary>
        public bool GetUserProperty(string Name, ref double Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
        }
        public bool GetUserProperty(string Name, ref int Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
        }
        public bool GetUserProperty(string Name, ref string Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetUserProperty(Name, ref Value);
        }
        /// <summary>
        /// Value is passed by ref to the native call, which may replace or fill the Hashtable, and
        /// the native result is returned.
        /// </summary>
        public bool GetAllUserProperties(ref System.Collections.Hashtable Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)this.obj).GetAllUserProperties(ref Value);
        }
        public virtual bool Insert()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Insert();
        }
        public virtual bool Modify()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Modify();
        }
        public virtual bool Select()
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Select();
        }
        /// <summary>
        /// Phase must be non-null, and its Obj must be a native Phase.
        /// </summary>
        public bool SetPhase(Api.Model.IPhase Phase)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetPhase((global::Tekla.Structures.Model.Phase)Phase.Obj);
        }
        /// <summary>
        /// The overload is chosen by the type of Value: double, int or string. Each forwards to the
        /// matching native SetUserProperty.
        /// </summary>
        public bool SetUserProperty(string Name, double Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }
        public bool SetUserProperty(string Name, int Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }
        public bool SetUserProperty(string Name, string Value)
        {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }
        #endregion
        #region VariableFields
        #endregion
    }
    #endregion
    #region TModelObjectEnumerator
    /// <summary>
    /// Adapts a native ModelObjectEnumerator. Iteration, size and SelectInstances are forwarded to
    /// it. Current yields the native objects without wrapping them.
    /// </summary>
    [Serializable]
    public class TModelObjectEnumerator : Api.Model.TModelObjectEnumerator
    {
        #region Properties
        #region Current
        /// <summary>
        /// Returns the native enumerator's Current without wrapping it in a TModelObject, so
        /// callers receive native objects and must wrap them themselves. Null is returned when obj
        /// is null. By IEnumerator convention, MoveNext must return true before Current is read.
        /// </summary>
        public override object Current
        {
            get
            {
                if (!(this.obj == null))
                {
                    return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).Current;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion
        #region SelectInstances
        /// <summary>
        /// SelectInstances is forwarded to the native enumerator. It reads false when obj is null,
        /// and assigning it then has no effect.
        /// </summary>
        public override bool SelectInstances
        {
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).SelectInstances;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).SelectInstances = value;
                }
            }
        }
        #endregion
        #endregion
        #region Constructors
        public TModelObjectEnumerator(object obj) : base(obj)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// MoveNext and the other methods below cast obj with no null check, unlike the properties
        /// above.
        /// </summary>
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).MoveNext();
        }
        public override void Reset()
        {
            ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).Reset();
        }
        /// <summary>
        /// The native enumerator's GetEnumerator result is cast to IEnumerator. Items it yields are
        /// native objects, the same as Current.
        /// </summary>
        public override System.Collections.IEnumerator GetEnumerator()
        {
            return (System.Collections.IEnumerator)((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).GetEnumerator();
        }
        /// <summary>
        /// Returns the native GetSize count unchanged.
        /// </summary>
        public override int GetSize()
        {
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)this.obj).GetSize();
        }
        #endregion
        #region VariableFields
        #endregion
    }
    #endregion
}
