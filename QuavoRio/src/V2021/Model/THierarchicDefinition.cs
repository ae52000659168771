/*
 * Wraps a host HierarchicDefinition so callers work through the Api.Model.IHierarchicDefinition
 * interface instead of the host type. Every property casts the inherited obj field to the host
 * type and reads or writes the matching host property. With no host object, every getter returns a
 * fixed default and every setter does nothing. Related definitions come back as fresh wrappers,
 * lists of wrappers are unpacked into host objects before the host sees them, and Insert, Modify,
 * Select and Delete return the host's own result.
 */
namespace QuavoRio.V2021.Model;

using System;
using System.Collections;
using System.Linq;

[Serializable]
public class THierarchicDefinition : TModelObject, Api.Model.IHierarchicDefinition
{
    public virtual string CustomType
    {
        get
        {
            if (this.obj == null)
            {
                return string.Empty;
            }

            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).CustomType;
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).CustomType = value; } }
    }

    public virtual bool Drawable
    {
        get
        {
            if (this.obj == null)
            {
                return false;
            }

            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Drawable;
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Drawable = value; } }
    }

    public virtual Api.Model.IHierarchicDefinition Father
    {
        get
        {
            if (this.obj == null)
            {
                return null;
            }

            // Each read builds a new wrapper around the host's father, so two reads give two
            // distinct wrapper instances over the same host value.
            return new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Father);
        }
        // The assigned value's Obj must be a host HierarchicDefinition, because that Obj is what
        // the host stores as the father.
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Father = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj; } }
    }

    public virtual ArrayList HierarchicChildren
    {
        get
        {
            if (this.obj == null)
            {
                return null;
            }

            // Items come back as the host holds them in the list; they are not turned into
            // wrappers.
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchicChildren;
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchicChildren = value; } }
    }

    public virtual string HierarchyIdentifier
    {
        get
        {
            if (this.obj == null)
            {
                return string.Empty;
            }

            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyIdentifier;
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyIdentifier = value; } }
    }

    public virtual Api.Model.HierarchicDefinitionTypeEnum HierarchyType
    {
        get
        {
            if (this.obj == null)
            {
                return Api.Model.HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE;
            }

            // Converts by member name, not by number: Enum.GetName takes the name of the host
            // value and Enum.Parse finds the Api member with that name, so a host value named
            // DOT_HIERARCHIC_CUSTOM_TYPE becomes the Api member of that name. A host value with no
            // name, or a name the Api enum lacks, makes Enum.Parse throw.
            return (Api.Model.HierarchicDefinitionTypeEnum)Enum.Parse(typeof(Api.Model.HierarchicDefinitionTypeEnum), Enum.GetName(typeof(Api.Model.HierarchicDefinitionTypeEnum), ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyType));
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyType = (global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), value)); } }
    }

    public virtual string Name
    {
        get
        {
            if (this.obj == null)
            {
                return string.Empty;
            }

            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Name;
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Name = value; } }
    }

    public THierarchicDefinition()
    {
        this.obj = new global::Tekla.Structures.Model.HierarchicDefinition();
    }

    public THierarchicDefinition(Api.IIdentifier ID)
    {
        // The identifier wrapper's Obj is cast to a host Identifier, so any other kind of Obj
        // throws InvalidCastException here.
        this.obj = new global::Tekla.Structures.Model.HierarchicDefinition((global::Tekla.Structures.Identifier)ID.Obj);
    }

    public THierarchicDefinition(object obj)
        : base(obj)
    {
    }

    public virtual bool AddObjects(ArrayList Objects)
    {
        ArrayList sObjects = new ArrayList();
        // The typed foreach casts every element to TModelObject, so a list holding anything else
        // throws InvalidCastException before the host is called, and an empty list reaches the
        // host as an empty list. For two wrappers, the host receives a new list with their two
        // host objects in the same order.
        foreach (TModelObject modelobj in Objects)
        {
            sObjects.Add((global::Tekla.Structures.Model.ModelObject)modelobj.Obj);
        }

        return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).AddObjects(sObjects);
    }

    /// <summary>
    /// Delete, Insert, Modify and Select cast to the host HierarchicDefinition so its own operation
    /// runs, and they return its bool unchanged.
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

    public virtual bool RemoveObjects(ArrayList Objects)
    {
        ArrayList sObjects = new ArrayList();
        foreach (TModelObject modelobj in Objects)
        {
            sObjects.Add((global::Tekla.Structures.Model.ModelObject)modelobj.Obj);
        }

        return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).RemoveObjects(sObjects);
    }

    public override bool Select()
    {
        return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Select();
    }
}
