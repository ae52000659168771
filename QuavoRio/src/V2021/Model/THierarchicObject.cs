/*
 * Wraps a host HierarchicObject behind Api.Model.IHierarchicObject and forwards each property and
 * operation to the host object held in the inherited obj field. With no host object, property
 * getters return null or an empty string and setters do nothing. The definition and the father
 * come back as fresh wrappers on each read, while AddObjects and RemoveObjects unpack wrappers
 * into host objects before the host sees the list.
 */
namespace QuavoRio.V2021.Model;

using System;
using System.Collections;

[Serializable]
public class THierarchicObject : TModelObject, Api.Model.IHierarchicObject
{
    public virtual Api.Model.IHierarchicDefinition Definition
    {
        get
        {
            if (this.obj == null)
            {
                return null;
            }

            return new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicObject)this.obj).Definition);
        }
        // The value's Obj must be a host HierarchicDefinition, which is what a
        // THierarchicDefinition wrapper holds.
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Definition = (global::Tekla.Structures.Model.HierarchicDefinition)value.Obj; } }
    }

    public virtual Api.Model.IHierarchicObject Father
    {
        get
        {
            if (this.obj == null)
            {
                return null;
            }

            // A new wrapper is made on each read, even when the host father has not changed.
            return new THierarchicObject(((global::Tekla.Structures.Model.HierarchicObject)this.obj).Father);
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Father = (global::Tekla.Structures.Model.HierarchicObject)value.Obj; } }
    }

    public virtual ArrayList HierarchicChildren
    {
        get
        {
            if (this.obj == null)
            {
                return null;
            }

            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).HierarchicChildren;
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicObject)this.obj).HierarchicChildren = value; } }
    }

    public virtual string Name
    {
        get
        {
            if (this.obj == null)
            {
                return string.Empty;
            }

            return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Name;
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Name = value; } }
    }

    public THierarchicObject()
    {
        this.obj = new global::Tekla.Structures.Model.HierarchicObject();
    }

    public THierarchicObject(Api.IIdentifier ID)
    {
        this.obj = new global::Tekla.Structures.Model.HierarchicObject((global::Tekla.Structures.Identifier)ID.Obj);
    }

    public THierarchicObject(object obj)
        : base(obj)
    {
    }

    /// <summary>
    /// Like RemoveObjects, wrappers in the list are converted to their host model objects.
    /// </summary>
    public virtual bool AddObjects(ArrayList Objects)
    {
        ArrayList parts = new ArrayList();
        // Items that are not wrappers pass through unchanged, so a list holding one TModelObject
        // and one host object reaches the host as two host objects. RemoveObjects instead casts
        // every item and throws on anything that is not a TModelObject.
        foreach (object item in Objects)
            parts.Add(item is TModelObject ? ((TModelObject)item).Obj : item);
        return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).AddObjects(parts);
    }

    /// <summary>
    /// Each operation casts to the host HierarchicObject and returns the host's own success flag.
    /// </summary>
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

    public virtual bool RemoveObjects(ArrayList Objects)
    {
        ArrayList sObjects = new ArrayList();
        foreach (TModelObject modelobj in Objects)
        {
            sObjects.Add((global::Tekla.Structures.Model.ModelObject)modelobj.Obj);
        }

        return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).RemoveObjects(sObjects);
    }

    public override bool Select()
    {
        return ((global::Tekla.Structures.Model.HierarchicObject)this.obj).Select();
    }
}
