/*
 * Wraps a Tekla Structures ContourPoint held in obj and builds on this version's TPoint. The
 * point-and-chamfer constructor unwraps both arguments into a new Tekla ContourPoint, and Chamfer
 * wraps the point's Tekla Chamfer on read and unwraps it on write.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;

using Tekla.Structures;
using Tekla.Structures.Model;

namespace QuavoRio.V2019.Model
{
    [System.SerializableAttribute]
    public class TContourPoint : QuavoRio.V2019.Geometry3d.TPoint, QuavoRio.Api.Model.IContourPoint
    {

        public TContourPoint()
        {
            this.obj = new global::Tekla.Structures.Model.ContourPoint();
        }
        public TContourPoint(IPoint P, QuavoRio.Api.Model.IChamfer C)
        {
            // P.Obj must be a Tekla Point and C.Obj a Tekla Chamfer; a null argument throws
            // NullReferenceException.
            this.obj = new global::Tekla.Structures.Model.ContourPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj, (global::Tekla.Structures.Model.Chamfer)C.Obj);
        }
        public TContourPoint(object obj)
            : base(obj) { }
        public virtual QuavoRio.Api.Model.IChamfer Chamfer
        {
            get
            {
                if (obj == null)
                    return null;
                // A new TChamfer wrapper is made on each read.
                return new TChamfer(((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
            }
        }
        /// <summary>
        /// There is no null guard, so SetPoint needs obj to be set.
        /// </summary>
        public virtual void SetPoint(IPoint P)
        {
            ((global::Tekla.Structures.Model.ContourPoint)obj).SetPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }
    }
}
