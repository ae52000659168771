/*
 * Holds the settings of a bolt group as plain data: nested enums for hole, slot rotation, thread
 * and bolt kinds, and one virtual get/set property per private field. No property checks its value
 * or changes another, so callers must keep related values consistent themselves. Being abstract,
 * the class is used through subclasses such as TBoltXYList, whose constructors forward to the two
 * here, and the object argument passes on to TModelObject.
 */
using System;
using System.Collections;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model {
	[Serializable]
	public abstract partial class TBoltGroup : TModelObject,IBoltGroup {
		/// <summary>
		/// No member has an explicit number, so the first one is 0, and a new group's HoleType
		/// reads HOLE_TYPE_OVERSIZED.
		/// </summary>
		public enum BoltHoleTypeEnum {
			HOLE_TYPE_OVERSIZED,
			HOLE_TYPE_SLOTTED,
			HOLE_TYPE_NO_HOLE,
			HOLE_TYPE_TAPPED	
		}

		/// <summary>
		/// HOLE_TYPE_THROUGH is 0, so it is the default of PlainHoleType.
		/// </summary>
		public enum BoltPlainHoleTypeEnum{
			HOLE_TYPE_THROUGH,
			HOLE_TYPE_BLIND
		}

		/// <summary>
		/// ROTATE_SLOTS_ODD is the 0 member, so RotateSlots reads it until it is set.
		/// </summary>
		public enum BoltRotateSlotsEnum{
			ROTATE_SLOTS_ODD,
			ROTATE_SLOTS_EVEN,
			ROTATE_SLOTS_PARALLEL
		}

		public enum BoltThreadInMaterialEnum{
			THREAD_IN_MATERIAL_NO,
			THREAD_IN_MATERIAL_YES
		}

		/// <summary>
		/// BOLT_TYPE_SITE is 0, so BoltType starts as site until it is set.
		/// </summary>
		public enum BoltTypeEnum{
			BOLT_TYPE_SITE,
			BOLT_TYPE_WORKSHOP
		}

		/// <summary>
		/// Null until assigned, so readers must check for null before enumerating. This base setter
		/// keeps the caller's list object itself, so later edits to that list show through the
		/// property.
		/// </summary>
		public virtual System.Collections.Generic.IList <IBoltHoleAttributes> BoltHolesAttributes {
			get {
				return bolt_holes_attributes;
			}
			set{
				bolt_holes_attributes = value;
			}
		}

		public virtual bool Bolt {
			get {
				return bolt;
			}
			set {
				bolt=value;
			}
		}

		/// <summary>
		/// Like the other double properties, this starts at 0 and accepts any value, negative or
		/// NaN included, because the setter does no checking.
		/// </summary>
		public virtual double BlindHoleDepth {
			get{
				return blind_hole_depth;
			}
			set {
				blind_hole_depth=value;
			}
		}

		public virtual double BoltSize {
			get{
				return bolt_size;
			}
			set {
				bolt_size=value;
			}
		}

		public virtual string BoltStandard {
			get{
				return bolt_standard;
			}
			set {
				bolt_standard=value;
			}
		}

		public virtual BoltTypeEnum BoltType {
			get{
				return bolt_type;
			}
			set {
				bolt_type=value;
			}
		}

		public virtual double CutLength {
			get {
				return cut_length;
			}
			set{
				cut_length=value;
			}
		}

		public virtual IOffset EndPointOffset {
			get {
				return end_point_offset;
			}
			set {
				end_point_offset=value;
			}
		}

		public virtual double ExtraLength {
			get {
				return extra_length;
			}
			set {
				extra_length=value;
			}
		}

		public virtual IPoint FirstPosition {
			get {
				return first_position;
			}
			set {
				first_position=value;
			}
		}

		/// <summary>
		/// Hole1 to Hole5, Nut1, Nut2 and Washer1 to Washer3 are independent flags that all start
		/// false.
		/// </summary>
		public virtual bool Hole1 {
			get {
				return hole1;
			}
			set {
				hole1=value;
			}
		}

		public virtual bool Hole2 {
			get {
				return hole2;
			}
			set {
				hole2=value;
			}
		}

		public virtual bool Hole3 {
			get {
				return hole3;
			}
			set {
				hole3=value;
			}
		}

		public virtual bool Hole4 {
			get {
				return hole4;
			}
			set {
				hole4=value;
			}
		}

		public virtual bool Hole5 {
			get {
				return hole5;
			}
			set {
				hole5=value;
			}
		}

		public virtual BoltHoleTypeEnum HoleType{
			get {
				return hole_type;
			}
			set {
				hole_type=value;
			}
		}

		public virtual double Length {
			get {
				return length;
			}
			set {
				length=value;
			}
		}

		public virtual bool Nut1 {
			get {
				return nut1;
			}
			set {
				nut1=value;
			}
		}

		public virtual bool Nut2 {
			get {
				return nut2;
			}
			set {
				nut2=value;
			}
		}

		/// <summary>
		/// PartToBeBolted and PartToBoltTo, like every interface-typed property here, start null
		/// and hold whatever reference is assigned.
		/// </summary>
		public virtual IPart PartToBeBolted {
			get {
				return part_to_be_bolted;
			}
			set {
				part_to_be_bolted=value;
			}
		}

		public virtual IPart PartToBoltTo {
			get {
				return part_to_bolt_to;
			}
			set {
				part_to_bolt_to=value;
			}
		}

		public virtual BoltPlainHoleTypeEnum PlainHoleType {
			get{
				return plain_hole_type;
			}
			set {
				plain_hole_type=value;
			}
		}

		public virtual IPosition Position {
			get {
				return position;
			}
			set {
				position=value;
			}
		}

		public virtual BoltRotateSlotsEnum RotateSlots {
			get{
				return rotate_slots;
			}
			set {
				rotate_slots=value;
			}
		}

		public virtual IPoint SecondPosition {
			get {
				return second_position;
			}
			set {
				second_position=value;
			}
		}

		public virtual double SlottedHoleX {
			get{
				return slotted_hole_x;
			}
			set {
				slotted_hole_x=value;
			}
		}

		public virtual double SlottedHoleY {
			get{
				return slotted_hole_y;
			}
			set {
				slotted_hole_y=value;
			}
		}

		public virtual IOffset StartPointOffset {
			get {
				return start_point_offset;
			}
			set {
				start_point_offset=value;
			}
		}

		public virtual BoltThreadInMaterialEnum ThreadInMaterial {
			get{
				return thread_in_material;
			}
			set {
				thread_in_material=value;
			}
		}

		public virtual double Tolerance {
			get{
				return tolerance;
			}
			set {
				tolerance=value;
			}
		}

		public virtual bool Washer1 {
			get {
				return washer1;
			}
			set {
				washer1=value;
			}
		}

		public virtual bool Washer2 {
			get {
				return washer2;
			}
			set {
				washer2=value;
			}
		}

		public virtual bool Washer3 {
			get {
				return washer3;
			}
			set {
				washer3=value;
			}
		}

		/// <summary>
		/// Leaves every field at its type default: 0, false, null or the 0 enum member.
		/// </summary>
		public TBoltGroup() {
		}

		/// <summary>
		/// Hands obj to the TModelObject constructor; no field declared here is set from it.
		/// </summary>
		public TBoltGroup(object obj):base(obj) {
		}

		/// <summary>
		/// Each field backs one property above and has no other logic. Under [Serializable] all of
		/// these fields are serialized with the object, so anything they reference must be
		/// serializable as well.
		/// </summary>
		private System.Collections.Generic.IList <IBoltHoleAttributes> bolt_holes_attributes;
		private bool bolt;
		private double blind_hole_depth;
		private double bolt_size;
		private string bolt_standard;
		private BoltTypeEnum bolt_type;
		private double cut_length;
		private IOffset end_point_offset;
		private double extra_length;
		private IPoint first_position;
		private bool hole1;
		private bool hole2;
		private bool hole3;
		private bool hole4;
		private bool hole5;
		private BoltHoleTypeEnum hole_type;
		private double length;
		private bool nut1;
		private bool nut2;
		private IPart  	part_to_be_bolted;
		private IPart  	part_to_bolt_to;
		private BoltPlainHoleTypeEnum  	plain_hole_type;
		private IPosition  	position;
		private BoltRotateSlotsEnum  	rotate_slots;
		private IPoint  	second_position;
		private double  	slotted_hole_x;
		private double  	slotted_hole_y;
		private IOffset  	start_point_offset;
		private BoltThreadInMaterialEnum  	thread_in_material;
		private double  	tolerance;
		private bool washer1;
		private bool washer2;
		private bool washer3;
	}
}
