/*
 * Adapts a Tekla ContourPoint, a point that also carries a chamfer, to IContourPoint by extending
 * the QuavoRio point wrapper, so one wrapped object serves as both a point and a contour vertex.
 * TContourPlate.AddContourPoint unwraps these instances.
 */
using System;
using Tek = Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TContourPoint : QuavoRio.V2026.Geometry3d.TPoint, QuavoRio.Api.Model.IContourPoint
    {
        public virtual QuavoRio.Api.Model.IChamfer Chamfer
        {
            get
            {
                // A new TChamfer wrapper is created on each read; null when nothing is wrapped.
                return this.Obj == null ? null : (QuavoRio.Api.Model.IChamfer)new TChamfer(((Tek.ContourPoint)Obj).Chamfer);
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.ContourPoint)this.Obj).Chamfer = (Tek.Chamfer)value.Obj;
            }
        }

        public TContourPoint()
        {
            this.obj = new Tek.ContourPoint();
        }

        public TContourPoint(QuavoRio.Api.Geometry3d.IPoint P, QuavoRio.Api.Model.IChamfer C)
        {
            // Both arguments are unwrapped at once, so neither may be null, and each must wrap the
            // matching Tekla type or the cast throws.
            this.obj = new Tek.ContourPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj, (global::Tekla.Structures.Model.Chamfer)C.Obj);
        }

        public TContourPoint(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Moves the point through Tekla's SetPoint; it throws if nothing is wrapped or P is null.
        /// </summary>
        public virtual void SetPoint(QuavoRio.Api.Geometry3d.IPoint P)
        {
            ((Tek.ContourPoint)this.Obj).SetPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }
    }
}
