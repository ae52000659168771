/*
 * Wraps a host LoadGroup behind Api.Model.ILoadGroup. Color, Direction and GroupType map host
 * enums to Api enums by member name. With no host object they fall back to BLACK, DIR_X and
 * ACI_DEAD_LOAD, and their setters then do nothing. Compatible, GroupName and Incompatible also
 * keep a local copy, so they still return values that were set while obj is null.
 */
namespace QuavoRio.V2021.Model;

using System.Linq;
using System;
using QuavoRio.Api.Model;

/// <summary>
/// Wraps a host LoadGroup. Its properties go through the host object.
/// </summary>
[Serializable]
public class TLoadGroup : TModelObject, Api.Model.ILoadGroup
{
    /// <summary>
    /// These three fields hold the values only while no host object is wrapped.
    /// </summary>
    private int compatible;
    private string groupName;
    private int incompatible;

    public virtual Api.Model.TLoadGroup.Colors Color
    {
        get
        {
            if (this.obj == null)
            {
                return Api.Model.TLoadGroup.Colors.BLACK;
            }

            // Enum.GetName takes the name of the host color and Enum.Parse finds the Api color
            // with that name; a name the Api enum lacks makes Enum.Parse throw.
            return (Api.Model.TLoadGroup.Colors)Enum.Parse(typeof(Api.Model.TLoadGroup.Colors), Enum.GetName(typeof(Api.Model.TLoadGroup.Colors), ((global::Tekla.Structures.Model.LoadGroup)this.obj).Color));
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.LoadGroup)this.obj).Color = (global::Tekla.Structures.Model.LoadGroup.Colors)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), value)); } }
    }

    public virtual int Compatible
    {
        get
        {
            // The local field is read only when there is no host object; once an object is
            // wrapped, the host value wins even if the field differs.
            return obj == null ? this.compatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible;
        }

        set
        {
            // The field is written on every set, wrapped or not, so it holds the last value given
            // through this property, and the host also gets it when present. Example: with obj
            // null, setting 3 and then reading returns 3.
            this.compatible = value;
            if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible = value;
        }
    }

    public virtual Api.Model.TLoadGroup.LoadGroupDirection Direction
    {
        get
        {
            if (this.obj == null)
            {
                return Api.Model.TLoadGroup.LoadGroupDirection.DIR_X;
            }

            return (Api.Model.TLoadGroup.LoadGroupDirection)Enum.Parse(typeof(Api.Model.TLoadGroup.LoadGroupDirection), Enum.GetName(typeof(Api.Model.TLoadGroup.LoadGroupDirection), ((global::Tekla.Structures.Model.LoadGroup)this.obj).Direction));
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.LoadGroup)this.obj).Direction = (global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), value)); } }
    }

    public virtual string GroupName
    {
        get
        {
            return obj == null ? this.groupName : ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName;
        }

        set
        {
            this.groupName = value;
            // This follows the Compatible pattern; with obj null and nothing set yet, GroupName
            // reads back the field's initial null.
            if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName = value;
        }
    }

    public virtual Api.Model.TLoadGroup.LoadGroupType GroupType
    {
        get
        {
            if (this.obj == null)
            {
                return Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD;
            }

            return (Api.Model.TLoadGroup.LoadGroupType)Enum.Parse(typeof(Api.Model.TLoadGroup.LoadGroupType), Enum.GetName(typeof(Api.Model.TLoadGroup.LoadGroupType), ((global::Tekla.Structures.Model.LoadGroup)this.obj).GroupType));
        }
        set { if (this.obj != null) { ((global::Tekla.Structures.Model.LoadGroup)this.obj).GroupType = (global::Tekla.Structures.Model.LoadGroup.LoadGroupType)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), value)); } }
    }

    public virtual int Incompatible
    {
        get
        {
            return obj == null ? this.incompatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible;
        }

        set
        {
            this.incompatible = value;
            if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible = value;
        }
    }

    public TLoadGroup()
    {
        // The parameterless constructor always creates a host LoadGroup, so a wrapper made this
        // way reads every property from the host.
        this.obj = new global::Tekla.Structures.Model.LoadGroup();
    }

    public TLoadGroup(object obj)
        : base(obj)
    {
    }

    /// <summary>
    /// Delete, Insert, Modify and Select go to the host LoadGroup and do not read the local fields.
    /// </summary>
    public override bool Delete()
    {
        return ((global::Tekla.Structures.Model.LoadGroup)this.obj).Delete();
    }

    public override bool Insert()
    {
        return ((global::Tekla.Structures.Model.LoadGroup)this.obj).Insert();
    }

    public override bool Modify()
    {
        return ((global::Tekla.Structures.Model.LoadGroup)this.obj).Modify();
    }

    public override bool Select()
    {
        return ((global::Tekla.Structures.Model.LoadGroup)this.obj).Select();
    }
}
