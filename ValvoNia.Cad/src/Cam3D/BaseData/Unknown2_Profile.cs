/*
 * Describes an unknown-section profile. Only the parameterless constructor tags it Unknown2. It
 * reports no category and clones itself through its copy constructor.
 */
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.BaseData {
	public class Unknown2_Profile : UnknownProfile {

		public Unknown2_Profile() : base() {
			subType = SectionSubType.Unknown2;
		}

		/// <summary>
		/// Does not set subType; it keeps whatever base(values) assigns.
		/// </summary>
		public Unknown2_Profile(params double[] values) : base(values) {
		}

		public Unknown2_Profile(Unknown2_Profile clone) : base (clone) {
		}

		public override Profile_Category GetProfileCategory() {
			return Profile_Category.Null;
		}
		public override object Clone() {
			return new Unknown2_Profile(this);
		}
	}
}
