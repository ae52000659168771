/*
 * Wraps a Tekla Contour, exposing its point list and a method that adds one point.
 */
using System;
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access TeklaOpenAPI:Contour.
    /// </summary>
    [Serializable]
    public class TContour : Api.Model.TContour
    {
        public TContour()
        {
            obj = new global::Tekla.Structures.Model.Contour();
        }

        /// <summary>
        /// Sets obj directly rather than through a base constructor.
        /// </summary>
        public TContour(Object obj)
        {
            this.obj = obj;
        }

        public override ArrayList ContourPoints
        {
            // ContourPoints is Tekla's own ArrayList, passed both ways unchanged, so its items are
            // Tekla objects; AddContourPoint, by contrast, unwraps an IContourPoint.
            get { if (obj == null) return null; return ((global::Tekla.Structures.Model.Contour)obj).ContourPoints; }
            set { if (obj != null) ((global::Tekla.Structures.Model.Contour)obj).ContourPoints = value; }
        }

        public override void AddContourPoint(IContourPoint Point)
        {
            ((global::Tekla.Structures.Model.Contour)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)Point.Obj);
        }
    }
}
