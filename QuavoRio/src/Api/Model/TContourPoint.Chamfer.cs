/*
 * Extends TPoint with an optional Chamfer for this contour point, null until assigned.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model {
	public partial class TContourPoint:TPoint,IContourPoint {
		public virtual IChamfer Chamfer {
			get {
				return chamfer;
			}
			set {
				chamfer=value;
			}
		}

		private IChamfer chamfer;
	}
}
