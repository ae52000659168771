/*
 * Extends the geometry TPoint wrapper so that a Tekla ContourPoint can also carry a chamfer.
 * Reading Chamfer wraps the Tekla chamfer in a new TChamfer each time, and writing it unwraps
 * value.Obj. SetPoint and the two-argument constructor unwrap the API point and chamfer to their
 * Tekla types before calling Tekla.
 */
using System;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TContourPoint : QuavoRio.V2020.Geometry3d.TPoint, Api.Model.IContourPoint
    {
        public virtual Api.Model.IChamfer Chamfer { get => obj != null ? new TChamfer(((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer) : default; set { if (obj != null) ((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj; } }

        public TContourPoint()
        {
            obj = new global::Tekla.Structures.Model.ContourPoint();
        }

        public TContourPoint(Api.Geometry3d.IPoint P, Api.Model.IChamfer C)
        {
            obj = new global::Tekla.Structures.Model.ContourPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj, (global::Tekla.Structures.Model.Chamfer)C.Obj);
        }

        public TContourPoint(object obj) : base(obj) { }

        public virtual void SetPoint(Api.Geometry3d.IPoint P)
        {
            ((global::Tekla.Structures.Model.ContourPoint)obj).SetPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }
    }

}
