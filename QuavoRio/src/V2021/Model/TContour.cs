using System;
using System.Collections;

namespace QuavoRio.V2021.Model
{
	/// <summary>
	/// A class representing the properties off a contour plate<br/>
	/// The collection contains ContourPoint objects<br/>
	/// Note that the actual shape of the plate is affected by the settings of the
	/// fitter instance used by the model.<br/>
	/// Whether the GEMetriFitter, TeklaSimplerFitter, or PerfectFitter is used the shape of the
	/// cuts will remain the same, as defined by the cut points at their local coordinates<br/>
	/// With TeklaSimplerFitter the main contour of the plate is square based so that all cut points are checked and
	/// the bounding box around the cut points is taken<br/>
	/// With the GEMetriFitter the shape of the contour for the plate is the same as the original
	/// cut points shape defined at the local coordinates.<br/>
	/// </summary>
	[Serializable]
	public class TContour : Api.Model.TContour
	{
		public TContour() { obj = new global::Tekla.Structures.Model.Contour(); }
		/// <summary>
		/// Assigns obj directly rather than through the base constructor, unlike the other
		/// wrappers.
		/// </summary>
		public TContour(object obj) { this.obj = obj; }
		public override void AddContourPoint(Api.Model.IContourPoint Point)
		{
			((global::Tekla.Structures.Model.Contour)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)Point.Obj);
		}
		/// <summary>
		/// array of contour points
		/// </summary>
		public override ArrayList ContourPoints
		{
			get
			{
				// This exposes Tekla's own list, so its elements are Tekla ContourPoint objects,
				// not TContourPoint. Changes to the list act on the contour directly.
				return ((obj == null) ? null : ((global::Tekla.Structures.Model.Contour)obj).ContourPoints);
			}
			set
			{
				// Elements assigned here go to Tekla unconverted and must already be Tekla
				// ContourPoint objects.
				if (obj != null) ((global::Tekla.Structures.Model.Contour)obj).ContourPoints = value;
			}
		}
	}
}
