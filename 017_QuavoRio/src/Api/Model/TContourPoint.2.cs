using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model {
	[Serializable]
	public class TContourPoint:TPoint,IContourPoint {
		public virtual IChamfer Chamfer {
			get {
				return chamfer;
			}
			set {
				chamfer=value;
			}
		}

		public TContourPoint() {
		}

		/// <summary>
		/// Neither argument is stored, so Chamfer stays null and the point keeps its defaults.
		/// </summary>
		public TContourPoint(IPoint P,IChamfer C) {
		}

		public TContourPoint(object obj):base(obj) {
		}

		private IChamfer chamfer;
	}
}
