using System;

namespace QuavoRio.Api.Model {
	[Serializable]
	public class TContourPlate: TPart,IContourPlate {
		/// <summary>
		/// Not used by any member here; UNKNOWN is the default value 0.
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

		public TContourPlate() {
		}

		public TContourPlate(object obj):base(obj) {
		}

		private IContour contour;
	}
}
