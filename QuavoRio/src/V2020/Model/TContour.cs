/*
 * Wraps a Tekla Contour, exposing its ContourPoints list and forwarding AddContourPoint after
 * unwrapping the API point to a Tekla ContourPoint. With no wrapped object, the list reads as null
 * and assignments are dropped.
 */
using System;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TContour : Api.Model.TContour
    {
        public override System.Collections.ArrayList ContourPoints { get => obj != null ? ((global::Tekla.Structures.Model.Contour)obj).ContourPoints : default; set { if (obj != null) ((global::Tekla.Structures.Model.Contour)obj).ContourPoints = value; } }
        public TContour()
        {
            obj = new global::Tekla.Structures.Model.Contour();
        }

        public TContour(object obj)
        {
            this.obj = obj;
        }

        public override void AddContourPoint(Api.Model.IContourPoint Point)
        {
            ((global::Tekla.Structures.Model.Contour)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)Point.Obj);
        }
    }
}
