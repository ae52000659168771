/*
 * Adapts a Tekla LoadGroup to the QuavoRio ILoadGroup interface. Color, Direction and GroupType
 * convert between the QuavoRio and Tekla enums by member name, and return fixed defaults when
 * nothing is wrapped. Compatible, GroupName and Incompatible also keep a local copy in a backing
 * field that setters always update. Insert, Modify, Delete and Select forward to the wrapped
 * LoadGroup.
 */
using System;

namespace QuavoRio.V2019.Model
{
    /// <summary>
    /// Wraps a Tekla LoadGroup; its properties read through to it, and are stored here only while
    /// no object is wrapped.
    /// </summary>
    [Serializable()]
    public class TLoadGroup : TModelObject, Api.Model.ILoadGroup, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
    {
        /// <summary>
        /// Because a Tekla LoadGroup is wrapped from the start, the backing fields below are
        /// written by setters but never read by getters for this instance.
        /// </summary>
        public TLoadGroup() : base() { obj = new global::Tekla.Structures.Model.LoadGroup(); }

        public virtual Api.Model.TLoadGroup.Colors Color
        {
            get
            {
                // BLACK is the value reported when nothing is wrapped.
                if (obj == null) return Api.Model.TLoadGroup.Colors.BLACK;
                // The Tekla value's name is looked up and parsed into the QuavoRio enum, so both
                // enums must define the same member name.
                return (Api.Model.TLoadGroup.Colors)Enum.Parse(typeof(Api.Model.TLoadGroup.Colors), Enum.GetName(typeof(Api.Model.TLoadGroup.Colors), ((global::Tekla.Structures.Model.LoadGroup)obj).Color));
            }
            set { if (obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).Color = (global::Tekla.Structures.Model.LoadGroup.Colors)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), value)); }
        }

        /// <summary>
        /// Holds the last value set. The getter returns it only while obj is null: setting
        /// Compatible to 3 with obj null reads back 3, while with obj set the read comes from
        /// Tekla.
        /// </summary>
        private int compatible;
        public virtual int Compatible
        {
            get { return obj == null ? compatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible; }
            // The field is written first, then the value is written through to Tekla. Changes made
            // directly on the Tekla object are not copied back into the field.
            set { compatible = value; if (obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).Compatible = value; }
        }
        public virtual Api.Model.TLoadGroup.LoadGroupDirection Direction
        {
            get
            {
                if (obj == null) return Api.Model.TLoadGroup.LoadGroupDirection.DIR_X;
                return (Api.Model.TLoadGroup.LoadGroupDirection)Enum.Parse(typeof(Api.Model.TLoadGroup.LoadGroupDirection), Enum.GetName(typeof(Api.Model.TLoadGroup.LoadGroupDirection), ((global::Tekla.Structures.Model.LoadGroup)obj).Direction));
            }
            set { if (obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).Direction = (global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), value)); }
        }

        /// <summary>
        /// Starts as null, so GroupName reads null, not an empty string, while nothing is wrapped
        /// and nothing has been set.
        /// </summary>
        private string groupName;
        public virtual string GroupName
        {
            get { return obj == null ? groupName : ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName; }
            set { groupName = value; if (obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).GroupName = value; }
        }
        public virtual Api.Model.TLoadGroup.LoadGroupType GroupType
        {
            get
            {
                // ACI_DEAD_LOAD is reported when nothing is wrapped.
                if (obj == null) return Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD;
                return (Api.Model.TLoadGroup.LoadGroupType)Enum.Parse(typeof(Api.Model.TLoadGroup.LoadGroupType), Enum.GetName(typeof(Api.Model.TLoadGroup.LoadGroupType), ((global::Tekla.Structures.Model.LoadGroup)obj).GroupType));
            }
            set { if (obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).GroupType = (global::Tekla.Structures.Model.LoadGroup.LoadGroupType)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), value)); }
        }

        /// <summary>
        /// Same scheme as compatible: it reads 0 while obj is null and no value has been set.
        /// </summary>
        private int incompatible;
        public virtual int Incompatible
        {
            get { return obj == null ? incompatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible; }
            set { incompatible = value; if (obj != null)((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible = value; }
        }

        /// <summary>
        /// Wraps an existing Tekla LoadGroup passed in by the caller.
        /// </summary>
        public TLoadGroup(object obj)
            : base(obj)
        {
        }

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
    }
}
