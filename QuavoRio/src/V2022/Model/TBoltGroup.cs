/*
 * Maps the shared settings of a Tekla Structures bolt group onto IBoltGroup, as the base that the
 * array, circle and XY-list wrappers fill by putting their own Tekla object into the inherited obj
 * field. Each property casts that object to BoltGroup and reads or writes it directly; with no
 * object, getters return a fixed default and setters do nothing. Enums cross between QuavoRio and
 * Tekla types through member names, and points, offsets, positions and parts are wrapped in new
 * QuavoRio objects on read and unwrapped through Obj on write. The three methods at the end
 * forward with no null check.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2022.Geometry3d;
using TPoint = QuavoRio.V2022.Geometry3d.TPoint;
using System;
using System.Collections;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public abstract partial class TBoltGroup
        :TModelObject, IBoltGroup
    {
        /// <summary>
        /// Bolt reads false with no wrapped object, as do the Hole, Nut and Washer flags below, so
        /// that default cannot be told apart from a real false value.
        /// </summary>
        public virtual bool Bolt
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Bolt); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Bolt = value; }; }
        }

        /// <summary>
        /// Hands back Tekla's own ArrayList, so its items are not converted to QuavoRio wrappers;
        /// it is null with no wrapped object, and there is no setter.
        /// </summary>
        public virtual ArrayList BoltPositions { get { return (this.obj == null ? null : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltPositions); } }
        /// <summary>
        /// BlindHoleDepth and the other numeric properties read 0 with no wrapped object, so 0 also
        /// stands for missing.
        /// </summary>
        public virtual double BlindHoleDepth
        {
            get { return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BlindHoleDepth); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BlindHoleDepth = value; }; }
        }

        public virtual double BoltSize
        {
            get { return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltSize); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltSize = value; }; }
        }

        /// <summary>
        /// Reads string.Empty rather than null when no object is wrapped.
        /// </summary>
        public virtual string BoltStandard
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltStandard); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltStandard = value; }; }
        }

        /// <summary>
        /// The enums are written with the global::QuavoRio.Api.Model.TBoltGroup prefix because
        /// inside this class a bare TBoltGroup names the class itself, not the API type that holds
        /// the enums.
        /// </summary>
        public virtual global::QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum BoltType
        {
            // Enum.GetName looks up, in the QuavoRio enum, the member whose number equals the
            // Tekla value, and Enum.Parse turns that name back into a value, so the mapping
            // follows numbers: a Tekla value numbered 1 becomes the QuavoRio member numbered 1. If
            // no QuavoRio member has that number, GetName returns null and Parse throws. With no
            // wrapped object this reads BOLT_TYPE_SITE.
            get { return (this.obj == null ? global::QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum.BOLT_TYPE_SITE : (global::QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum), Enum.GetName(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltType))); }
            // The reverse trip: the QuavoRio value's number picks a Tekla member name, which is
            // then parsed into the Tekla enum, so any value whose number has no Tekla member makes
            // Parse throw.
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltType = (global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), value)); }; }
        }

        /// <summary>
        /// Length, CutLength and ExtraLength are separate Tekla values; none is derived from
        /// another here.
        /// </summary>
        public virtual double CutLength
        {
            get { return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltGroup)this.obj).CutLength); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).CutLength = value; }; }
        }

        public virtual IOffset EndPointOffset
        {
            // Each read builds a new TOffset, so two reads give different wrapper instances; the
            // result is null only when no object is wrapped.
            get { return (this.obj == null ? null : new TOffset(((global::Tekla.Structures.Model.BoltGroup)this.obj).EndPointOffset)); }
            // These setters check the wrapped object but not value: a null value throws
            // NullReferenceException, and value.Obj must be the matching Tekla type or the cast
            // throws.
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; }; }
        }

        public virtual double ExtraLength
        {
            get { return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltGroup)this.obj).ExtraLength); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).ExtraLength = value; }; }
        }

        /// <summary>
        /// A new TPoint is built from the Tekla point on every read, and SecondPosition works the
        /// same way.
        /// </summary>
        public virtual IPoint FirstPosition
        {
            get { return (this.obj == null ? null : new TPoint(((global::Tekla.Structures.Model.BoltGroup)this.obj).FirstPosition)); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).FirstPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }; }
        }

        /// <summary>
        /// Hole1 to Hole5 each map to their own Tekla flag, with no link between them here.
        /// </summary>
        public virtual bool Hole1
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole1); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole1 = value; }; }
        }

        public virtual bool Hole2
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole2); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole2 = value; }; }
        }

        public virtual bool Hole3
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole3); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole3 = value; }; }
        }

        public virtual bool Hole4
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole4); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole4 = value; }; }
        }

        public virtual bool Hole5
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole5); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole5 = value; }; }
        }

        public virtual global::QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
        {
            // Uses the same number-based name lookup as BoltType; with no wrapped object this
            // reads HOLE_TYPE_OVERSIZED.
            get { return (this.obj == null ? global::QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED : (global::QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).HoleType))); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value)); }; }
        }

        public virtual double Length
        {
            get { return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Length); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Length = value; }; }
        }

        public virtual bool Nut1
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut1); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut1 = value; }; }
        }

        public virtual bool Nut2
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut2); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut2 = value; }; }
        }

        /// <summary>
        /// Property form of GetOtherPartsToBolt below: it is null with no wrapped object, where the
        /// method would throw instead.
        /// </summary>
        public virtual ArrayList OtherPartsToBolt { get { return (this.obj == null ? null : ((global::Tekla.Structures.Model.BoltGroup)this.obj).OtherPartsToBolt); } }
        public virtual IPart PartToBeBolted
        {
            // With a wrapped object this always returns a new base TPart, whatever kind of part
            // Tekla holds; because new never yields null, the result is non-null even when Tekla
            // has no part set.
            get { return (this.obj == null ? null : new TPart(((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBeBolted)); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBeBolted = (global::Tekla.Structures.Model.Part)value.Obj; }; }
        }

        /// <summary>
        /// Same wrapping as PartToBeBolted: a new base TPart on read, and the unwrapped Tekla Part
        /// on write.
        /// </summary>
        public virtual IPart PartToBoltTo
        {
            get { return (this.obj == null ? null : new TPart(((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBoltTo)); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBoltTo = (global::Tekla.Structures.Model.Part)value.Obj; }; }
        }

        public virtual global::QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum PlainHoleType
        {
            // Reads HOLE_TYPE_THROUGH when no object is wrapped; conversion follows BoltType.
            get { return (this.obj == null ? global::QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum.HOLE_TYPE_THROUGH : (global::QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).PlainHoleType))); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).PlainHoleType = (global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), value)); }; }
        }

        public virtual IPosition Position
        {
            // Builds a new TPosition over the Tekla Position on every read.
            get { return (this.obj == null ? null : new TPosition(((global::Tekla.Structures.Model.BoltGroup)this.obj).Position)); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Position = (global::Tekla.Structures.Model.Position)value.Obj; }; }
        }

        public virtual global::QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum RotateSlots
        {
            // Reads ROTATE_SLOTS_EVEN when no object is wrapped.
            get { return (this.obj == null ? global::QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN : (global::QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).RotateSlots))); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).RotateSlots = (global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), value)); }; }
        }

        public virtual IPoint SecondPosition
        {
            get { return (this.obj == null ? null : new TPoint(((global::Tekla.Structures.Model.BoltGroup)this.obj).SecondPosition)); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).SecondPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }; }
        }

        /// <summary>
        /// SlottedHoleX and SlottedHoleY are passed through as given, with no range check here.
        /// </summary>
        public virtual double SlottedHoleX
        {
            get { return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleX); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleX = value; }; }
        }

        public virtual double SlottedHoleY
        {
            get { return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleY); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleY = value; }; }
        }

        /// <summary>
        /// Built and stored in the same way as EndPointOffset.
        /// </summary>
        public virtual IOffset StartPointOffset
        {
            get { return (this.obj == null ? null : new TOffset(((global::Tekla.Structures.Model.BoltGroup)this.obj).StartPointOffset)); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; }; }
        }

        public virtual global::QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial
        {
            // Reads THREAD_IN_MATERIAL_NO when no object is wrapped.
            get { return (this.obj == null ? global::QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO : (global::QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(global::QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).ThreadInMaterial))); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).ThreadInMaterial = (global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), value)); }; }
        }

        /// <summary>
        /// Passed to and from Tekla unchanged; it reads 0 with no wrapped object.
        /// </summary>
        public virtual double Tolerance
        {
            get { return (this.obj == null ? 0d : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Tolerance); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Tolerance = value; }; }
        }

        public virtual bool Washer1
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer1); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer1 = value; }; }
        }

        public virtual bool Washer2
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer2); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer2 = value; }; }
        }

        public virtual bool Washer3
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer3); }
            set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer3 = value; }; }
        }
        /// <summary>
        /// Leaves obj unset here; the TBoltArray, TBoltCircle and TBoltXYList parameterless
        /// constructors each assign a new Tekla object after this runs.
        /// </summary>
        public TBoltGroup() { }
        /// <summary>
        /// Passes obj to the TModelObject constructor; it must be castable to Tekla BoltGroup,
        /// since every member here casts it.
        /// </summary>
        public TBoltGroup(object obj) : base(obj) { }
        /// <summary>
        /// M must be non-null and its Obj a Tekla Part; the returned bool comes from Tekla, and
        /// with no wrapped object the call throws instead of returning false.
        /// </summary>
        public virtual bool AddOtherPartToBolt(IPart M) { return ((global::Tekla.Structures.Model.BoltGroup)this.obj).AddOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj); }
        public virtual ArrayList GetOtherPartsToBolt() { return ((global::Tekla.Structures.Model.BoltGroup)this.obj).GetOtherPartsToBolt(); }
        /// <summary>
        /// Takes the same IPart form as AddOtherPartToBolt, unwrapped through M.Obj.
        /// </summary>
        public virtual bool RemoveOtherPartToBolt(IPart M) { return ((global::Tekla.Structures.Model.BoltGroup)this.obj).RemoveOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj); }
    }
}
