/*
 * Holds the bolt group members shared by the array, circle and XY list wrappers, all backed by a
 * Tekla BoltGroup kept in the inherited obj field. Subclass constructors create or receive the
 * concrete Tekla object, and this class only casts obj to BoltGroup. Properties check obj for
 * null: getters then return a fixed default and setters do nothing, while methods cast without
 * checking. Enum properties translate between the API and Tekla enumerations by member name.
 * Object-valued properties wrap Tekla values in new V2019 wrappers on read and unwrap the given
 * wrapper's Obj on write.
 */
using System;
using System.Collections;

namespace QuavoRio.V2019.Model
{
    /// <summary>
    /// 螺栓組類
    /// </summary>
    [Serializable()]
    public abstract partial class TBoltGroup: TModelObject, QuavoRio.Api.Model.IBoltGroup
    {
        /// <summary>
        /// Leaves obj to the subclass constructor, which is how TBoltArray, TBoltCircle and
        /// TBoltXYList supply their concrete Tekla object.
        /// </summary>
        public TBoltGroup()
        {

        }

        /// <summary>
        /// Passes an existing Tekla object to TModelObject; it must be a BoltGroup or a subclass of
        /// it for the casts in this class to succeed.
        /// </summary>
        public TBoltGroup(object obj) : base(obj)
        {

        }

        /// <summary>
        /// M.Obj must hold a Tekla Part, or the cast throws InvalidCastException; a null M or a
        /// null obj ends in NullReferenceException.
        /// </summary>
        public virtual bool AddOtherPartToBolt(QuavoRio.Api.Model.IPart M)
        {
            return ((global::Tekla.Structures.Model.BoltGroup)this.obj).AddOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj);
        }

        /// <summary>
        /// Plain pass-through: with no Tekla object the getter reports false and an assignment is
        /// dropped without error. Hole1 to Hole5, Nut1, Nut2, Washer1 to Washer3 and the double
        /// properties follow the same pattern, with 0 as the double default.
        /// </summary>
        public virtual bool Bolt { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Bolt; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Bolt = value; } } }

        /// <summary>
        /// The Tekla list is handed back as is, with its elements left unwrapped; the result is
        /// null when obj is null.
        /// </summary>
        public virtual ArrayList BoltPositions { get { return this.obj == null ? null : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltPositions; } }

        public virtual double BoltSize { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltSize; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltSize = value; } } }

        /// <summary>
        /// With no Tekla object the getter returns string.Empty rather than null.
        /// </summary>
        public virtual string BoltStandard { get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltStandard; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltStandard = value; } } }

        /// <summary>
        /// Converts by name: Enum.GetName turns the Tekla value into its member name, and
        /// Enum.Parse reads that name into the API enum; the setter does the reverse. For example,
        /// API BOLT_TYPE_SITE becomes the name "BOLT_TYPE_SITE" and then the Tekla member of that
        /// name. The numeric values of the two enums need not match. A name the other enum lacks
        /// makes Parse throw ArgumentException, and a value with no name makes GetName return null,
        /// so Parse throws ArgumentNullException. With no Tekla object the getter falls back to
        /// BOLT_TYPE_SITE.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum BoltType { get { return this.obj == null ? QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum.BOLT_TYPE_SITE : (QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltType)); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltType = (global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), value)); } } }

        public virtual double CutLength { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)this.obj).CutLength; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).CutLength = value; } } }

        /// <summary>
        /// Each read builds a new TOffset around the Tekla offset, so two reads give different
        /// wrapper instances. A write stores value.Obj cast to Offset, so a null value throws
        /// NullReferenceException when obj is set.
        /// </summary>
        public virtual QuavoRio.Api.Model.IOffset EndPointOffset { get { return this.obj == null ? null : new QuavoRio.V2019.Model.TOffset(((global::Tekla.Structures.Model.BoltGroup)this.obj).EndPointOffset); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; } } }

        public virtual double ExtraLength { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)this.obj).ExtraLength; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).ExtraLength = value; } } }

        /// <summary>
        /// Same read and write pattern as the offsets, with TPoint wrapping a Tekla Geometry3d
        /// Point and value.Obj expected to be one.
        /// </summary>
        public virtual Api.Geometry3d.IPoint FirstPosition { get { return this.obj == null ? null : new QuavoRio.V2019.Geometry3d.TPoint(((global::Tekla.Structures.Model.BoltGroup)this.obj).FirstPosition); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).FirstPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } } }

        public virtual bool Hole1 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole1; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole1 = value; } } }

        public virtual bool Hole2 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole2; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole2 = value; } } }

        public virtual bool Hole3 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole3; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole3 = value; } } }

        public virtual bool Hole4 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole4; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole4 = value; } } }

        public virtual bool Hole5 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole5; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole5 = value; } } }

        /// <summary>
        /// Uses the same name-based conversion as BoltType; without a Tekla object it reads
        /// HOLE_TYPE_OVERSIZED.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType { get { return this.obj == null ? Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED : (Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).HoleType)); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value)); } } }

        public virtual double Length { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Length; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Length = value; } } }

        public virtual bool Nut1 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut1; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut1 = value; } } }

        public virtual bool Nut2 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut2; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut2 = value; } } }

        /// <summary>
        /// Like BoltPositions, the Tekla list is returned unwrapped; GetOtherPartsToBolt below
        /// calls the Tekla method of that name instead of reading this property.
        /// </summary>
        public virtual ArrayList OtherPartsToBolt { get { return this.obj == null ? null : ((global::Tekla.Structures.Model.BoltGroup)this.obj).OtherPartsToBolt; } }

        /// <summary>
        /// The getter wraps the Tekla part in a new TPart without checking that part for null, so a
        /// wrapper comes back whenever obj is set; the setter needs value.Obj to be a Tekla Part.
        /// </summary>
        public virtual QuavoRio.Api.Model.IPart PartToBeBolted { get { return this.obj == null ? null : new QuavoRio.V2019.Model.TPart(((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBeBolted); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBeBolted = (global::Tekla.Structures.Model.Part)value.Obj; } } }

        /// <summary>
        /// Same wrapping and unwrapping rules as PartToBeBolted.
        /// </summary>
        public virtual QuavoRio.Api.Model.IPart PartToBoltTo { get { return this.obj == null ? null : new QuavoRio.V2019.Model.TPart(((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBoltTo); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBoltTo = (global::Tekla.Structures.Model.Part)value.Obj; } } }

        /// <summary>
        /// Wrapped in a new TPosition on each read; the setter casts value.Obj to a Tekla Position.
        /// </summary>
        public virtual QuavoRio.Api.Model.IPosition Position { get { return this.obj == null ? null : new QuavoRio.V2019.Model.TPosition(((global::Tekla.Structures.Model.BoltGroup)this.obj).Position); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Position = (global::Tekla.Structures.Model.Position)value.Obj; } } }

        /// <summary>
        /// Name-based enum conversion as in BoltType; the default without a Tekla object is
        /// ROTATE_SLOTS_EVEN.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltRotateSlotsEnum RotateSlots { get { return this.obj == null ? Api.Model.TBoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN : (Api.Model.TBoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).RotateSlots)); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).RotateSlots = (global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), value)); } } }

        /// <summary>
        /// Handled like FirstPosition, with the getter wrapping whatever Tekla returns in a new
        /// TPoint.
        /// </summary>
        public virtual QuavoRio.Api.Geometry3d.IPoint SecondPosition { get { return this.obj == null ? null : new QuavoRio.V2019.Geometry3d.TPoint(((global::Tekla.Structures.Model.BoltGroup)this.obj).SecondPosition); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).SecondPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } } }

        public virtual double SlottedHoleX { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleX; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleX = value; } } }

        public virtual double SlottedHoleY { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleY; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleY = value; } } }

        public virtual QuavoRio.Api.Model.IOffset StartPointOffset { get { return this.obj == null ? null : new QuavoRio.V2019.Model.TOffset(((global::Tekla.Structures.Model.BoltGroup)this.obj).StartPointOffset); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; } } }

        /// <summary>
        /// Name-based conversion as in BoltType, falling back to THREAD_IN_MATERIAL_NO without a
        /// Tekla object.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial { get { return this.obj == null ? Api.Model.TBoltGroup.BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO : (Api.Model.TBoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).ThreadInMaterial)); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).ThreadInMaterial = (global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), value)); } } }

        public virtual double Tolerance { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Tolerance; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Tolerance = value; } } }

        public virtual bool Washer1 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer1; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer1 = value; } } }

        public virtual bool Washer2 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer2; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer2 = value; } } }

        public virtual bool Washer3 { get { return this.obj == null ? false : ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer3; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer3 = value; } } }

        /// <summary>
        /// Unlike the OtherPartsToBolt property, this does no null check, so a null obj throws
        /// NullReferenceException instead of returning null.
        /// </summary>
        public virtual System.Collections.ArrayList GetOtherPartsToBolt()
        {
            return ((global::Tekla.Structures.Model.BoltGroup)this.obj).GetOtherPartsToBolt();
        }

        /// <summary>
        /// Unwraps M the same way as AddOtherPartToBolt and returns the Tekla bool result
        /// unchanged.
        /// </summary>
        public virtual bool RemoveOtherPartToBolt(QuavoRio.Api.Model.IPart M)
        {
            return ((global::Tekla.Structures.Model.BoltGroup)this.obj).RemoveOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj);
        }
    }
}
