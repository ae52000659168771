/*
 * Wraps a Tekla Contour, the type that TContourPlate exposes, giving access to its point list and
 * a way to add single points.
 */
using System;
using System.Collections;

namespace QuavoRio.V2024.Model 
{
    [Serializable]
	public class TContour : QuavoRio.Api.Model.TContour 
	{
		public override ArrayList ContourPoints
		{
			get 
			{
				if(obj==null)
					return null;

				// Tekla's own list is returned without wrapping, so editing it edits the contour
				// itself.
				return ((global::Tekla.Structures.Model.Contour)obj).ContourPoints;
			}
			set
			{
				if(obj!=null)
					((global::Tekla.Structures.Model.Contour)obj).ContourPoints = value;
			}
		}

		
		public TContour()
		{
			obj = new global::Tekla.Structures.Model.Contour();
		}

		public TContour(object obj)
		{
			// obj is assigned here directly instead of being passed to the base constructor.
			this.obj = obj;
		}


		public override void AddContourPoint(QuavoRio.Api.Model.IContourPoint Point)
		{
			((global::Tekla.Structures.Model.Contour)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)Point.Obj);
		}
	}
}
