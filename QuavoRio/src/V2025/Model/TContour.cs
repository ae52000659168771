/*
 * Wraps a Tekla Contour, exposing its list of contour points and adding points unwrapped from
 * QuavoRio IContourPoint objects.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TContour : QuavoRio.Api.Model.TContour
	{
		[field: XmlIgnore]
		public override ArrayList ContourPoints
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return ((global::Tekla.Structures.Model.Contour)obj).ContourPoints;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Contour)obj).ContourPoints = value;
				}
			}
		}

		public TContour() { obj = new global::Tekla.Structures.Model.Contour(); }
		/// <summary>
		/// Stores the given object as is. ContourPoints and AddContourPoint cast it to a Tekla
		/// Contour, so it must be one, or null, in which case the property returns null.
		/// </summary>
		public TContour(object obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// Point must not be null, and its Obj must be a Tekla ContourPoint.
		/// </summary>
		public override void AddContourPoint(global::QuavoRio.Api.Model.IContourPoint Point) =>
			((global::Tekla.Structures.Model.Contour)obj).AddContourPoint(
				(global::Tekla.Structures.Model.ContourPoint)Point.Obj);
	}
}
