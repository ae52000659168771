/*
 * Wraps a Tekla contour point by reusing the point wrapper base class and storing a Tekla
 * ContourPoint in the inherited obj field, so the chamfer and point calls can cast to it.
 */
using System;

namespace QuavoRio.V2025.Model
{
    [Serializable]
    public class TContourPoint : QuavoRio.V2025.Geometry3d.TPoint, Api.Model.IContourPoint
    {
        public virtual Api.Model.IChamfer Chamfer
        {   
            get
            {
                if (obj == null) return null; else return new TChamfer(((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
            }
        }

        public TContourPoint() : base()
        {
            // Assigned after base() runs, so obj ends up a ContourPoint whatever the base
            // constructor stored.
            obj = new global::Tekla.Structures.Model.ContourPoint();
        }        
        
        public TContourPoint(Api.Geometry3d.IPoint P, Api.Model.IChamfer C) : base()
        {
            // Both P and C must be non-null wrappers whose Obj are a Tekla Point and a Tekla
            // Chamfer.
            obj = new global::Tekla.Structures.Model.ContourPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj, (global::Tekla.Structures.Model.Chamfer)C.Obj);
        }
        public TContourPoint(object obj) : base(obj) {}

        
        /// <summary>
        /// Passes the Tekla point straight through. Neither obj nor P may be null.
        /// </summary>
        public virtual void SetPoint( Api.Geometry3d.IPoint P)
        {
            ((global::Tekla.Structures.Model.ContourPoint)obj).SetPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }        
    }
}
