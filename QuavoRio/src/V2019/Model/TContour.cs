/*
 * Wraps a Tekla Structures Contour in obj: points are added as their Tekla ContourPoint, and the
 * point list is exposed as the Tekla ArrayList.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019.Model
{
    [Serializable]
    public class TContour : QuavoRio.Api.Model.TContour
    {
        public TContour()
        {
            obj = new global::Tekla.Structures.Model.Contour();
        }
        /// <summary>
        /// Takes an existing object without a type check, so later casts throw if it isn't a Tekla
        /// Contour.
        /// </summary>
        public TContour(object obj)
        {
            this.obj = obj;
        }
        /// <summary>
        /// Point.Obj must be a Tekla ContourPoint, and obj must be set.
        /// </summary>
        public override void AddContourPoint(IContourPoint Point)
        {
            ((global::Tekla.Structures.Model.Contour)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)Point.Obj);
        }
        public override System.Collections.ArrayList ContourPoints
        {
            get
            {
                if (obj == null)
                    return null;
                return ((global::Tekla.Structures.Model.Contour)obj).ContourPoints;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Contour)obj).ContourPoints = value;
            }
        }
    }
}
