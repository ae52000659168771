/*
 * Describes a chamfer by a type, X and Y sizes and two DZ values, each a virtual get/set over a
 * private field.
 */
using System;

namespace QuavoRio.Api.Model {
	public partial class TChamfer: IChamfer {

		public enum ChamferTypeEnum{
			CHAMFER_NONE,
			CHAMFER_LINE,
			CHAMFER_ROUNDING,
			CHAMFER_ARC,
			CHAMFER_ARC_POINT,
			CHAMFER_SQUARE,
			CHAMFER_SQUARE_PARALLEL,
			CHAMFER_LINE_AND_ARC
		}

		public virtual double DZ1 {
			get{
				return dz1;
			}
			set {
				dz1=value;
			}
		}

		public virtual double DZ2 {
			get{
				return dz2;
			}
			set {
				dz2=value;
			}
		}

		public virtual ChamferTypeEnum Type {
			get{
				return type;
			}
			set {
				type=value;
			}
		}

		public virtual double X {
			get{
				return x;
			}
			set {
				x=value;
			}
		}

		public virtual double Y {
			get{
				return y;
			}
			set {
				y=value;
			}
		}

		private double dz1;
		private double dz2;
		private ChamferTypeEnum type;
		private double x;
		private double y;

		/// <summary>
		/// Sets only X, Y and Type and clears obj; DZ1 and DZ2 stay 0 until their setters are
		/// called.
		/// </summary>
		public TChamfer(double X,double Y,ChamferTypeEnum Type) {
			obj=null;
			x=X;
			y=Y;
			type=Type;
		}

	}
}
