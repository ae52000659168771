/*
 * Pairs an operative part with a boolean type, add or cut, on top of the Father link it inherits
 * from TBoolean.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model {
	[Serializable]
	public partial class TBooleanPart: TBoolean,IBooleanPart {
		/// <summary>
		/// Numbered from 1, so a new instance's Type is 0, which matches neither name.
		/// </summary>
		public enum BooleanTypeEnum{
			BOOLEAN_ADD=1,
			BOOLEAN_CUT=2
		}

		public virtual IPart OperativePart {
			get{
				return operative_part;
			}
			set {
				operative_part=value;
			}
		}

		public virtual BooleanTypeEnum Type {
			get{
				return type;
			}
			set {
				type=value;
			}
		}

		public TBooleanPart() {
		}

		public TBooleanPart(object obj):base(obj) {
		}

		private IPart operative_part;
		private BooleanTypeEnum type;
	}
}
