/*
 * Wraps a BoltHoleAttributes, the item type listed by TBoltGroup.BoltHolesAttributes, by
 * overriding the members of the Api base class with reads and writes on the wrapped object. Every
 * property casts obj, returns 0 or HOLE_TYPE_OVERSIZED when nothing is wrapped, and then ignores
 * writes. The parameterless constructor creates a new object, which can be used to build a list to
 * assign to BoltHolesAttributes.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TBoltHoleAttributes : Api.Model.TBoltHoleAttributes
    {
        /// <summary>
        /// Converts by number between the Api and library hole-type enums exactly as
        /// TBoltGroup.HoleType does; a library value with no Api name makes Enum.Parse throw.
        /// </summary>
        public override Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
        {
            get
            {
                return (obj is null ? Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED : (Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).HoleType)));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value));
            }
        }
        /// <summary>
        /// A plain pass-through with a 0 default; LongHoleY, SlotOffsetX and SlotOffsetY follow the
        /// same pattern.
        /// </summary>
        public override double LongHoleX
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleX);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleX = value;
            }
        }

        public override double LongHoleY
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleY);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleY = value;
            }
        }

        public override double SlotOffsetX
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetX);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetX = value;
            }
        }

        public override double SlotOffsetY
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetY);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetY = value;
            }
        }

        /// <summary>
        /// base() runs first, then obj gets a fresh BoltHoleAttributes that replaces whatever the
        /// base set.
        /// </summary>
        public TBoltHoleAttributes() : base()
        {

            obj = new global::Tekla.Structures.Model.BoltHoleAttributes();
        }

        /// <summary>
        /// TBoltGroup.BoltHolesAttributes uses this to wrap each item it reads.
        /// </summary>
        public TBoltHoleAttributes(object obj) : base(obj)
        {
        }
    }
}
