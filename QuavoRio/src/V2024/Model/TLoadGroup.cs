/*
 * Exposes a Tekla Structures LoadGroup through ILoadGroup. Color, Direction and GroupType are
 * converted between the Tekla and QuavoRio enums through member names. When obj is null they fall
 * back to BLACK, DIR_X and ACI_DEAD_LOAD. Compatible, GroupName and Incompatible keep a private
 * copy, so values set with no wrapped object can still be read back. Delete, Insert, Modify and
 * Select forward to the LoadGroup and return its result without a null test.
 */
using System;
using System.Linq;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TLoadGroup : TModelObject, QuavoRio.Api.Model.ILoadGroup
    {
        /// <summary>
        /// Enum.GetName gives the name of the value within the target enum, and Enum.Parse turns
        /// that name into a value of that enum. A value with no member there makes GetName return
        /// null and Parse throw ArgumentNullException. Direction and GroupType below use the same
        /// conversion.
        /// </summary>
        public virtual QuavoRio.Api.Model.TLoadGroup.Colors Color
        {
            get { if ((((global::Tekla.Structures.Model.LoadGroup)this.obj) == (null))) { return QuavoRio.Api.Model.TLoadGroup.Colors.BLACK; } else { return ((QuavoRio.Api.Model.TLoadGroup.Colors)(System.Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.Colors), System.Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.Colors), ((global::Tekla.Structures.Model.LoadGroup)this.obj).Color)))); }; }
            set { if ((((global::Tekla.Structures.Model.LoadGroup)this.obj) != (null))) { ((global::Tekla.Structures.Model.LoadGroup)this.obj).Color = ((global::Tekla.Structures.Model.LoadGroup.Colors)(System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), value)))); }; }
        }
        /// <summary>
        /// Compatible, GroupName and Incompatible are kept here only while no model object is
        /// wrapped; otherwise they are read from and written to it.
        /// </summary>
        private int compatible = default(int);
        /// <summary>
        /// The setter always updates the field and also writes obj when obj is present. The getter
        /// reads obj whenever it is set, so the field is seen only while obj is null. For example,
        /// with obj null, setting 3 and then reading gives 3.
        /// </summary>
        public virtual int Compatible
        {
            get { return obj == null ? compatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible; }
            set { compatible = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible = value; }
        }
        public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection Direction
        {
            get { if ((((global::Tekla.Structures.Model.LoadGroup)this.obj) == (null))) { return QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection.DIR_X; } else { return ((QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection)(System.Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), System.Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), ((global::Tekla.Structures.Model.LoadGroup)this.obj).Direction)))); }; }
            set { if ((((global::Tekla.Structures.Model.LoadGroup)this.obj) != (null))) { ((global::Tekla.Structures.Model.LoadGroup)this.obj).Direction = ((global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection)(System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), value)))); }; }
        }
        /// <summary>
        /// Unlike the other strings in these wrappers, this field starts as null rather than
        /// string.Empty, so GroupName reads null until it is set while obj is null.
        /// </summary>
        private string groupName;
        public virtual string GroupName
        {
            get { return obj == null ? groupName : ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName; }
            set { groupName = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName = value; }
        }
        public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupType GroupType
        {
            get { if ((((global::Tekla.Structures.Model.LoadGroup)this.obj) == (null))) { return QuavoRio.Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD; } else { return ((QuavoRio.Api.Model.TLoadGroup.LoadGroupType)(System.Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType), System.Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType), ((global::Tekla.Structures.Model.LoadGroup)this.obj).GroupType)))); }; }
            set { if ((((global::Tekla.Structures.Model.LoadGroup)this.obj) != (null))) { ((global::Tekla.Structures.Model.LoadGroup)this.obj).GroupType = ((global::Tekla.Structures.Model.LoadGroup.LoadGroupType)(System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), value)))); }; }
        }
        /// <summary>
        /// Follows the same scheme as Compatible: the getter sees this field only while obj is
        /// null.
        /// </summary>
        private int incompatible = default(int);
        public virtual int Incompatible
        {
            get { return obj == null ? incompatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible; }
            set { incompatible = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible = value; }
        }
        /// <summary>
        /// With this constructor obj is set from the start, so the private fields are written but
        /// never read back.
        /// </summary>
        public TLoadGroup() { obj = new global::Tekla.Structures.Model.LoadGroup(); }
        public TLoadGroup(object obj)
               : base(obj)
        {
        }

        /// <summary>
        /// There is no null test here, unlike in the properties, so a null obj throws.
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
}
