/*
 * Stores contour points in an untyped ArrayList, null until set, so readers must cast each
 * element.
 */
using System;
using System.Collections;

namespace QuavoRio.Api.Model {
	public partial class TContour: IContour {
		public virtual ArrayList ContourPoints {
			get{
				return contour_points;
			}
			set {
				contour_points=value;
			}
		}

		private ArrayList contour_points;
	}
}
