/*
 * Wraps a Tekla LoadGroup for the ILoadGroup interface. Color, Direction and GroupType convert
 * between the Api and Tekla enums by underlying number and fall back to fixed defaults while obj
 * is null, dropping writes then. Compatible, GroupName and Incompatible instead keep a private
 * copy of every value set, so they still answer while obj is null. Delete, Insert, Modify and
 * Select forward to Tekla and need a wrapped object.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Color, Direction, GroupType, Compatible, GroupName and Incompatible are read through to the
    /// Tekla LoadGroup.
    /// </summary>
    [Serializable]
    public class TLoadGroup : TModelObject, ILoadGroup
    {
        /// <summary>
        /// These fields hold the values only while no Tekla object is wrapped.
        /// </summary>
        private int _compatible;
        private string _groupName;
        private int _icompatible;

        public virtual QuavoRio.Api.Model.TLoadGroup.Colors Color
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return QuavoRio.Api.Model.TLoadGroup.Colors.BLACK;
                }
                // GetName looks up the Api Colors member with the same underlying number as the
                // Tekla color; a number with no Api member makes GetName return null and
                // Enum.Parse throw. Direction and GroupType convert the same way.
                return (QuavoRio.Api.Model.TLoadGroup.Colors)System.Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.Colors), System.Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.Colors), ((global::Tekla.Structures.Model.LoadGroup)obj).Color));
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.LoadGroup)obj).Color = (global::Tekla.Structures.Model.LoadGroup.Colors)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), (object)value));
                }
            }
        }

        public virtual int Compatible
        {
            get
            {
                // The private copy is read only when obj is null; once an object is wrapped,
                // Tekla's value wins even if it differs from the last value set.
                return obj == null ? _compatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible;
            }
            set
            {
                // The copy is updated before the Tekla write, so a value set while obj is null is
                // kept for the getter; this class never writes it to Tekla later.
                _compatible = value;
                if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible = value;
            }
        }

        public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection Direction
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection.DIR_X;
                }
                return (QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection)System.Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), System.Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), ((global::Tekla.Structures.Model.LoadGroup)obj).Direction));
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.LoadGroup)obj).Direction = (global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), (object)value));
                }
            }
        }

        public virtual string GroupName
        {
            get
            {
                // While obj is null this returns null until GroupName is set, unlike the empty
                // string the string properties of the other wrappers return.
                return obj == null ? _groupName : ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName;
            }
            set
            {
                _groupName = value;
                if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName = value;
            }
        }

        public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupType GroupType
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    // ACI_DEAD_LOAD is the fallback while obj is null; as with Color, a value set
                    // then is dropped.
                    return QuavoRio.Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD;
                }
                return (QuavoRio.Api.Model.TLoadGroup.LoadGroupType)System.Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType), System.Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType), ((global::Tekla.Structures.Model.LoadGroup)obj).GroupType));
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.LoadGroup)obj).GroupType = (global::Tekla.Structures.Model.LoadGroup.LoadGroupType)System.Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), System.Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), (object)value));
                }
            }
        }

        public virtual int Incompatible
        {
            get
            {
                return obj == null ? _icompatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible;
            }
            set
            {
                _icompatible = value;
                if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible = value;
            }
        }

        public TLoadGroup()
        {
            // Only the parameterless constructor creates a Tekla object; the other one wraps what
            // it is given.
            obj = new global::Tekla.Structures.Model.LoadGroup();
        }

        public TLoadGroup(object obj) : base(obj)
        {
        }

        public override bool Delete()
        {
            // Unlike the properties, the model operations do not check obj, so they throw
            // NullReferenceException on an empty wrapper.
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
