using System;

namespace QuavoRio.Api.Model {
	public partial class TContourPlate: TPart,IContourPlate {
		/// <summary>
		/// UNKNOWN is the default value 0.
		/// </summary>
		public enum ContourPlateTypeEnum{
			UNKNOWN,
			PLATE,
			SLAB
		}

		/// <summary>
		/// Starts null; the contour reference is shared, not copied.
		/// </summary>
		public virtual IContour Contour {
			get {
				return contour;
			}
			set {
				contour=value;
			}
		}

		private IContour contour;
	}
}
