using System;
using System.Collections;

namespace QuavoRio.Api.Model {
	[Serializable]
	public class TContour: IContour {
		protected object obj;
		public object Obj{
			get{
				return obj;
			}
		}

		/// <summary>
		/// Untyped ArrayList that starts null; callers must create it and cast its elements on
		/// reading.
		/// </summary>
		public virtual ArrayList ContourPoints {
			get{
				return contour_points;
			}
			set {
				contour_points=value;
			}
		}

		public TContour() {
			obj=null;
		}

		public TContour(object obj) {
			this.obj=obj;
		}

		private ArrayList contour_points;
	}
}
