/*
 * Describes an unknown-section profile. Only the values constructor tags it Unknown1. It reports
 * no profile category and clones itself through its copy constructor.
 */
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.BaseData {
	public class Unknown1_Profile : UnknownProfile {

		/// <summary>
		/// Leaves subType at whatever the base constructor sets.
		/// </summary>
		public Unknown1_Profile() : base() {

		}
		public Unknown1_Profile(params double[] values) : base(values) {
			subType = SectionSubType.Unknown1;
		}

		public Unknown1_Profile(Unknown1_Profile clone) : base(clone) {
		}
		public override Profile_Category GetProfileCategory() {
			return Profile_Category.Null;
		}
		public override object Clone() {
			return new Unknown1_Profile(this);
		}
	}
}
