/*
 * Carries the settings of a single bolt hole: hole type, long-hole sizes and slot offsets, each a
 * virtual get/set over its own field. Obj is read-only and is set only by a constructor.
 */
using System;

namespace QuavoRio.Api.Model {
	[Serializable]
	public class TBoltHoleAttributes:IBoltHoleAttributes {
		protected object obj;

		public object Obj {
			get {
				return obj;
			}
		}

		/// <summary>
		/// Reuses the BoltHoleTypeEnum nested in TBoltGroup, so a new instance reads
		/// HOLE_TYPE_OVERSIZED, the 0 member.
		/// </summary>
		public virtual TBoltGroup.BoltHoleTypeEnum HoleType {
			get{
				return hole_type;
			}
			set {
				hole_type=value;
			}
		}

		public virtual double LongHoleX {
			get{
				return long_hole_x;
			}
			set {
				long_hole_x=value;
			}
		}

		public virtual double LongHoleY {
			get{
				return long_hole_y;
			}
			set {
				long_hole_y=value;
			}
		}

		public virtual double SlotOffsetX {
			get{
				return slot_offset_x;
			}
			set {
				slot_offset_x=value;
			}
		}

		public virtual double SlotOffsetY {
			get{
				return slot_offset_y;
			}
			set {
				slot_offset_y=value;
			}
		}

		private TBoltGroup.BoltHoleTypeEnum hole_type;
		private double long_hole_x;
		private double long_hole_y;
		private double slot_offset_x;
		private double slot_offset_y;
		public TBoltHoleAttributes() {
			obj = null;
		}

		public TBoltHoleAttributes (object obj) {
			this.obj = obj;
		}
	}
}
