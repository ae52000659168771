/*
 * Wraps a Tekla BoltHoleAttributes held in obj and passes each property straight through to it.
 * When obj is null, getters give a fixed default (HOLE_TYPE_OVERSIZED or 0.0) and setters do
 * nothing, so these properties never throw on a null wrapper.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access TeklaOpenAPI:Bolts hole attributes.
    /// </summary>
    [Serializable]
    public class TBoltHoleAttributes : Api.Model.TBoltHoleAttributes
    {
        /// <summary>
        /// Creates its own Tekla BoltHoleAttributes, so a wrapper made this way never reaches the
        /// null defaults below.
        /// </summary>
        public TBoltHoleAttributes()
        {
            obj = new global::Tekla.Structures.Model.BoltHoleAttributes();
        }

        /// <summary>
        /// Stores the given object as is; if it is not a Tekla BoltHoleAttributes, each property
        /// access throws InvalidCastException at the cast.
        /// </summary>
        public TBoltHoleAttributes(Object obj) : base(obj) { }

        public override Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
        {
            get
            {
                // The enum is converted by number: GetName finds the API member with the same
                // number as the Tekla value, and Parse turns that name into the API type; a number
                // with no API member gives a null name, and Enum.Parse throws.
                if (obj == null) return Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
                return (Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(
                typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum),
                Enum.GetName(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum),
              ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).HoleType));
            }
            set
            {
                // Same number-to-name route, in the other direction, into the Tekla enum.
                if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).HoleType =
     (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(
         typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum),
         Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum),
     value));
            }
        }
        public override double LongHoleX
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleX; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleX = value; }
        }
        public override double LongHoleY
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleY; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleY = value; }
        }
        public override double SlotOffsetX
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetX; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetX = value; }
        }
        public override double SlotOffsetY
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetY; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetY = value; }
        }
    }
}
