/*
 * Holds the bolt-group properties shared by TBoltArray and TBoltCircle, each read or written on
 * the wrapped BoltGroup through a cast of obj. Properties guard against a null obj: getters return
 * a default (0, false, an empty string, null or a chosen enum member) and setters return without
 * effect. Enum properties convert between the Api enums and the library's enums. Points, offsets,
 * positions, parts and hole attributes are wrapped on the way out and unwrapped through their Obj
 * on the way in. The three other-part methods have no such null guard.
 */
using QuavoRio.Api.Model;
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.V2023.Geometry3d;
using System.Collections.Generic;
using System.Linq;

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public abstract class TBoltGroup : TModelObject, IBoltGroup
    {

        /// <summary>
        /// Reading builds a new List of new TBoltHoleAttributes wrappers on every call, so adding
        /// to or removing from the returned list never changes the group; assign a list back to
        /// change it. A null obj gives null rather than an empty list.
        /// </summary>
        public virtual System.Collections.Generic.IList<IBoltHoleAttributes> BoltHolesAttributes
        {
            get
            {
                if (obj is null) return null;
                return ((global::Tekla.Structures.Model.BoltGroup)obj).BoltHolesAttributes.Select(attr => new TBoltHoleAttributes(attr)).Cast<IBoltHoleAttributes>().ToList();
            }

            // A null value is passed on as null, not as an empty list. An item whose Obj is not a
            // BoltHoleAttributes throws InvalidCastException during ToList, before anything is
            // assigned.
            set
            {
                // Each wrapper in the value is unwrapped to the program's item it holds.
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).BoltHolesAttributes = (value == null ? null : value.Select(attr => (global::Tekla.Structures.Model.BoltHoleAttributes)attr.Obj).ToList());
            }
        }

        /// <summary>
        /// Reads false when nothing is wrapped, so a missing group and one with this flag off look
        /// alike.
        /// </summary>
        public virtual bool Bolt
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Bolt);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Bolt = value;
            }
        }

        /// <summary>
        /// Has no setter. Items are passed on as the library returns them, without wrapping, and
        /// the result is null when nothing is wrapped.
        /// </summary>
        public virtual System.Collections.ArrayList BoltPositions
        {
            get
            {
                return (obj is null ? default(System.Collections.ArrayList) : ((global::Tekla.Structures.Model.BoltGroup)obj).BoltPositions);
            }
        }

        /// <summary>
        /// Passes through to the wrapped depth; reads 0 when nothing is wrapped, and a write is
        /// then ignored.
        /// </summary>
        public virtual double BlindHoleDepth
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)obj).BlindHoleDepth);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).BlindHoleDepth = value;
            }
        }

        /// <summary>
        /// Passed through as given, with no check here; reads 0 when nothing is wrapped.
        /// </summary>
        public virtual double BoltSize
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)obj).BoltSize);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).BoltSize = value;
            }
        }

        /// <summary>
        /// A null obj reads as string.Empty, not null, so this value cannot tell a missing group
        /// from an empty standard.
        /// </summary>
        public virtual string BoltStandard
        {
            get
            {
                return (obj is null ? string.Empty : ((global::Tekla.Structures.Model.BoltGroup)obj).BoltStandard);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).BoltStandard = value;
            }
        }

        /// <summary>
        /// Enum.GetName looks up the wrapped value's number in the Api enum, and Enum.Parse turns
        /// the name it finds back into an Api member, so the two enums are matched by number: a
        /// library member numbered 1 becomes whichever Api member is numbered 1. A number with no
        /// Api name makes GetName return null and Parse throw ArgumentNullException. The setter
        /// does the same in reverse. A null obj reads as BOLT_TYPE_SITE.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltTypeEnum BoltType
        {
            get
            {
                return (obj is null ? Api.Model.TBoltGroup.BoltTypeEnum.BOLT_TYPE_SITE : (Api.Model.TBoltGroup.BoltTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).BoltType)));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).BoltType = (global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), value));
            }
        }

        /// <summary>
        /// Reads 0 when nothing is wrapped; the value reaches the wrapped group unchanged, with no
        /// range check here.
        /// </summary>
        public virtual double CutLength
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)obj).CutLength);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).CutLength = value;
            }
        }

        /// <summary>
        /// Each read wraps the current Offset in a new TOffset. The setter reads value.Obj without
        /// a null test, so assigning null throws NullReferenceException once a group is wrapped,
        /// and an IOffset whose Obj is not an Offset throws InvalidCastException.
        /// </summary>
        public virtual IOffset EndPointOffset
        {
            get
            {
                return (obj is null ? null : new TOffset(((global::Tekla.Structures.Model.BoltGroup)obj).EndPointOffset));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
            }
        }

        /// <summary>
        /// Passed through as given; reads 0 when nothing is wrapped, the same as a zero extra
        /// length.
        /// </summary>
        public virtual double ExtraLength
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)obj).ExtraLength);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).ExtraLength = value;
            }
        }

        /// <summary>
        /// Each read gives a new TPoint wrapper. The setter casts value.Obj to Point, so a null
        /// value throws once a group is wrapped, as with the offsets.
        /// </summary>
        public virtual IPoint FirstPosition
        {
            get
            {
                return (obj is null ? null : new V2023.Geometry3d.TPoint(((global::Tekla.Structures.Model.BoltGroup)obj).FirstPosition));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).FirstPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        /// <summary>
        /// Hole1 to Hole5 each map one-to-one to the wrapped flag of the same name; false is both
        /// the null default and an unset flag.
        /// </summary>
        public virtual bool Hole1
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Hole1);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Hole1 = value;
            }
        }

        public virtual bool Hole2
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Hole2);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Hole2 = value;
            }
        }

        public virtual bool Hole3
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Hole3);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Hole3 = value;
            }
        }

        public virtual bool Hole4
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Hole4);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Hole4 = value;
            }
        }

        public virtual bool Hole5
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Hole5);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Hole5 = value;
            }
        }

        /// <summary>
        /// Matched by number in the same way as BoltType; a null obj reads as HOLE_TYPE_OVERSIZED.
        /// The same enum pair is converted in TBoltHoleAttributes.HoleType.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
        {
            get
            {
                return (obj is null ? Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED : (Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).HoleType)));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value));
            }
        }

        /// <summary>
        /// Reads 0 when nothing is wrapped; nothing here keeps the value positive, and the wrapped
        /// group gets it as given.
        /// </summary>
        public virtual double Length
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)obj).Length);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Length = value;
            }
        }

        /// <summary>
        /// Like the washer and hole flags, this is a plain pass-through flag that reads false when
        /// nothing is wrapped.
        /// </summary>
        public virtual bool Nut1
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Nut1);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Nut1 = value;
            }
        }

        public virtual bool Nut2
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Nut2);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Nut2 = value;
            }
        }

        /// <summary>
        /// Getter-only and unwrapped: items come back as library objects, not IPart wrappers, and
        /// the result is null when nothing is wrapped. GetOtherPartsToBolt also returns an
        /// ArrayList, but has no null guard.
        /// </summary>
        public virtual System.Collections.ArrayList OtherPartsToBolt
        {
            get
            {
                return (obj is null ? default(System.Collections.ArrayList) : ((global::Tekla.Structures.Model.BoltGroup)obj).OtherPartsToBolt);
            }
        }

        /// <summary>
        /// Each read wraps the part in a plain TPart, not a subclass such as TBentPlate, whatever
        /// the part's kind, and still yields a non-null wrapper when the group has no part. Writes
        /// cast value.Obj to Part, so a null value throws once a group is wrapped.
        /// </summary>
        public virtual IPart PartToBeBolted
        {
            get
            {
                return (obj is null ? null : new TPart(((global::Tekla.Structures.Model.BoltGroup)obj).PartToBeBolted));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).PartToBeBolted = (global::Tekla.Structures.Model.Part)value.Obj;
            }
        }

        /// <summary>
        /// Works as PartToBeBolted does: a fresh TPart on read, value.Obj cast to Part on write.
        /// </summary>
        public virtual IPart PartToBoltTo
        {
            get
            {
                return (obj is null ? null : new TPart(((global::Tekla.Structures.Model.BoltGroup)obj).PartToBoltTo));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).PartToBoltTo = (global::Tekla.Structures.Model.Part)value.Obj;
            }
        }

        /// <summary>
        /// Matched by number in the same way as BoltType; a null obj reads as HOLE_TYPE_THROUGH.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltPlainHoleTypeEnum PlainHoleType
        {
            get
            {
                return (obj is null ? Api.Model.TBoltGroup.BoltPlainHoleTypeEnum.HOLE_TYPE_THROUGH : (Api.Model.TBoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).PlainHoleType)));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).PlainHoleType = (global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), value));
            }
        }

        /// <summary>
        /// Each read gives a new TPosition. The setter casts value.Obj to Position, so a null value
        /// throws once a group is wrapped.
        /// </summary>
        public virtual IPosition Position
        {
            get
            {
                return (obj is null ? null : new TPosition(((global::Tekla.Structures.Model.BoltGroup)obj).Position));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
            }
        }

        /// <summary>
        /// Matched by number in the same way as BoltType; a null obj reads as ROTATE_SLOTS_EVEN.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltRotateSlotsEnum RotateSlots
        {
            get
            {
                return (obj is null ? Api.Model.TBoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN : (Api.Model.TBoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).RotateSlots)));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).RotateSlots = (global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), value));
            }
        }

        /// <summary>
        /// Paired with FirstPosition, with the same wrapping on read and unwrapping on write.
        /// </summary>
        public virtual IPoint SecondPosition
        {
            get
            {
                return (obj is null ? null : new V2023.Geometry3d.TPoint(((global::Tekla.Structures.Model.BoltGroup)obj).SecondPosition));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).SecondPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        /// <summary>
        /// Reads 0 when nothing is wrapped; SlottedHoleX and SlottedHoleY are separate, so a caller
        /// changing both must assign each.
        /// </summary>
        public virtual double SlottedHoleX
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleX);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleX = value;
            }
        }

        public virtual double SlottedHoleY
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleY);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleY = value;
            }
        }

        /// <summary>
        /// Mirrors EndPointOffset: a new TOffset on read, and value.Obj cast to Offset on write
        /// with no null test on value.
        /// </summary>
        public virtual IOffset StartPointOffset
        {
            get
            {
                return (obj is null ? null : new TOffset(((global::Tekla.Structures.Model.BoltGroup)obj).StartPointOffset));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
            }
        }

        /// <summary>
        /// Matched by number in the same way as BoltType; a null obj reads as
        /// THREAD_IN_MATERIAL_NO.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial
        {
            get
            {
                return (obj is null ? Api.Model.TBoltGroup.BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO : (Api.Model.TBoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).ThreadInMaterial)));
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).ThreadInMaterial = (global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), value));
            }
        }

        /// <summary>
        /// Reads 0 when nothing is wrapped, which looks the same as a zero tolerance.
        /// </summary>
        public virtual double Tolerance
        {
            get
            {
                return (obj is null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)obj).Tolerance);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Tolerance = value;
            }
        }

        /// <summary>
        /// Washer1 to Washer3 are plain flags passed through, reading false when nothing is
        /// wrapped.
        /// </summary>
        public virtual bool Washer1
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Washer1);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Washer1 = value;
            }
        }

        public virtual bool Washer2
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Washer2);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Washer2 = value;
            }
        }

        public virtual bool Washer3
        {
            get
            {
                return (obj is null ? false : ((global::Tekla.Structures.Model.BoltGroup)obj).Washer3);
            }

            set
            {
                if (obj is null) return;
                ((global::Tekla.Structures.Model.BoltGroup)obj).Washer3 = value;
            }
        }

        /// <summary>
        /// Unlike the properties, none of the three other-part methods checks obj, so a wrapper
        /// with no group throws NullReferenceException. M is unwrapped by casting M.Obj to Part, so
        /// a null M throws too. The bool is the wrapped call's result.
        /// </summary>
        public virtual bool AddOtherPartToBolt(IPart M)
        {
            return ((global::Tekla.Structures.Model.BoltGroup)obj).AddOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj);
        }

        /// <summary>
        /// Returns the library's ArrayList as is, with its items unwrapped.
        /// </summary>
        public virtual System.Collections.ArrayList GetOtherPartsToBolt()
        {
            return ((global::Tekla.Structures.Model.BoltGroup)obj).GetOtherPartsToBolt();
        }

        /// <summary>
        /// M must wrap a Part; the wrapped call's result is passed back unchanged.
        /// </summary>
        public virtual bool RemoveOtherPartToBolt(IPart M)
        {
            return ((global::Tekla.Structures.Model.BoltGroup)obj).RemoveOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj);
        }

        /// <summary>
        /// Assigns no object; TBoltArray and TBoltCircle set obj in their own constructors after
        /// this one returns.
        /// </summary>
        public TBoltGroup() : base()
        {
        }

        /// <summary>
        /// Wraps a given object, which every member later casts to BoltGroup.
        /// </summary>
        public TBoltGroup(object obj) : base(obj)
        {
        }
    }
}
