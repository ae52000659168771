/*
 * Wraps a native Tekla LoadGroup. Color, Direction and GroupType are converted between the wrapper
 * enums and the native enums. When obj is null, Color, Direction and GroupType getters return
 * BLACK, DIR_X and ACI_DEAD_LOAD and their setters keep nothing. Compatible, GroupName and
 * Incompatible instead fall back on private fields, so values set then can still be read. Insert,
 * Modify, Select and Delete forward to the native group.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Wraps a native LoadGroup; Compatible, GroupName and Incompatible are read from and written to it.
    /// </summary>
    [Serializable()]
    public class TLoadGroup : TModelObject, QuavoRio.Api.Model.ILoadGroup
    {
        /// <summary>
        /// These fields hold the values only while there is no native group.
        /// </summary>
        int compatible;
        /// <summary>
        /// Null until GroupName is set, so a wrapper without a native group returns null from
        /// GroupName rather than an empty string.
        /// </summary>
        string groupName;
        int incompatible;

        public virtual QuavoRio.Api.Model.TLoadGroup.Colors Color
        {
            get
            {
                // The cast precedes the null test, so obj must be a native LoadGroup or null.
                if ((object)((model.LoadGroup)this.obj) == null)
                {
                    return QuavoRio.Api.Model.TLoadGroup.Colors.BLACK;
                }
                else
                {
                    // The native colour is named within the wrapper enum by its number and then
                    // parsed there. A native number without a matching wrapper member makes
                    // GetName return null and Enum.Parse throw.
                    return (QuavoRio.Api.Model.TLoadGroup.Colors)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.Colors), Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.Colors), ((model.LoadGroup)this.obj).Color));
                }
            }
            set
            {
                if ((object)((model.LoadGroup)this.obj) != null)
                {
                    ((model.LoadGroup)this.obj).Color = (model.LoadGroup.Colors)Enum.Parse(typeof(model.LoadGroup.Colors), Enum.GetName(typeof(model.LoadGroup.Colors), value));
                }
            }
        }

        public virtual int Compatible
        {
            get
            {
                // Falls back on the field, which holds the last value set through this wrapper, or
                // 0 if none.
                if ((object)((model.LoadGroup)this.obj) == null)
                {
                    return compatible;
                }
                return ((model.LoadGroup)this.obj).Compatible;
            }
            set
            {
                // The field is written even when a native group exists. It is read only while obj
                // is null, so the native value wins otherwise.
                compatible = value;
                if ((object)((model.LoadGroup)this.obj) != null)
                {
                    ((model.LoadGroup)this.obj).Compatible = value;
                }
            }
        }

        public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection Direction
        {
            get
            {
                if ((object)((model.LoadGroup)this.obj) == null)
                {
                    return QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection.DIR_X;
                }
                else
                {
                    // Uses the same name-based round trip as Color, so both direction enums must
                    // share numeric values for every member that is used.
                    return (QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), ((model.LoadGroup)this.obj).Direction));
                }
            }
            set
            {
                if ((object)((model.LoadGroup)this.obj) != null)
                {
                    ((model.LoadGroup)this.obj).Direction = (model.LoadGroup.LoadGroupDirection)Enum.Parse(typeof(model.LoadGroup.LoadGroupDirection), Enum.GetName(typeof(model.LoadGroup.LoadGroupDirection), value));
                }
            }
        }

        public virtual string GroupName
        {
            get
            {
                if ((object)((model.LoadGroup)this.obj) == null)
                {
                    // Returns null if GroupName was never set on this wrapper.
                    return groupName;
                }
                return ((model.LoadGroup)this.obj).GroupName;
            }
            set
            {
                // Keeps a copy for the null-obj case before forwarding the value.
                groupName = value;
                if ((object)((model.LoadGroup)this.obj) != null)
                {
                    ((model.LoadGroup)this.obj).GroupName = value;
                }
            }
        }

        public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupType GroupType
        {
            get
            {
                if ((object)((model.LoadGroup)this.obj) == null)
                {
                    return QuavoRio.Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD;
                }
                else
                {
                    // Converted like Color and Direction; the native number needs a named member
                    // in the wrapper's LoadGroupType.
                    return (QuavoRio.Api.Model.TLoadGroup.LoadGroupType)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType), Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType), ((model.LoadGroup)this.obj).GroupType));
                }
            }
            set
            {
                // With no native group the assignment is dropped, unlike Compatible, which keeps
                // its value in a field.
                if ((object)((model.LoadGroup)this.obj) != null)
                {
                    ((model.LoadGroup)this.obj).GroupType = (model.LoadGroup.LoadGroupType)Enum.Parse(typeof(model.LoadGroup.LoadGroupType), Enum.GetName(typeof(model.LoadGroup.LoadGroupType), value));
                }
            }
        }

        public virtual int Incompatible
        {
            get
            {
                if ((object)((model.LoadGroup)this.obj) == null)
                {
                    return incompatible;
                }
                return ((model.LoadGroup)this.obj).Incompatible;
            }
            set
            {
                // Stored for the null-obj getter, then forwarded when a native group exists.
                incompatible = value;
                if ((object)((model.LoadGroup)this.obj) != null)
                {
                    ((model.LoadGroup)this.obj).Incompatible = value;
                }
            }
        }

        public TLoadGroup()
        {
            // The native group exists from the start, so the fallback fields matter only for
            // wrappers built from an object.
            this.obj = new model.LoadGroup();
        }

        public TLoadGroup(object obj)
            : base(obj)
        {
        }


        public override bool Delete()
        {
            // Delete, Insert, Modify and Select each cast obj to a native LoadGroup and return its
            // result.
            return ((model.LoadGroup)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((model.LoadGroup)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((model.LoadGroup)this.obj).Modify();
        }

        public override bool Select()
        {
            return ((model.LoadGroup)this.obj).Select();
        }

    }
}
