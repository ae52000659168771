/*
 * Wraps a Tekla ContourPoint, a point that also carries a chamfer, behind the IContourPoint
 * interface, and inherits point behaviour from TPoint. Every member reaches the native object
 * through the inherited obj field by casting it to ContourPoint, and chamfers pass in and out by
 * unwrapping or rewrapping Obj.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// C# example: For an example, see ContourPlate Class.
    /// </summary>
    [Serializable]
    public class TContourPoint : QuavoRio.V2022.Geometry3d.TPoint, QuavoRio.Api.Model.IContourPoint
    {
    
        public TContourPoint ()
	    {
            this.obj = new global::Tekla.Structures.Model.ContourPoint();      
	    }

        /// <summary>
        /// P and C are dereferenced without null checks, and their Obj values are cast straight to
        /// the native Point and Chamfer types.
        /// </summary>
        public TContourPoint(QuavoRio.Api.Geometry3d.IPoint P, QuavoRio.Api.Model.IChamfer C)
        {
            this.obj = new global::Tekla.Structures.Model.ContourPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj, (global::Tekla.Structures.Model.Chamfer) C.Obj);      
        }

        public TContourPoint(object obj):base(obj)
        {        
        }
    

        /// <summary>
        /// Gets or sets the chamfer of the contourpoint
        /// </summary>
        public virtual QuavoRio.Api.Model.IChamfer Chamfer
        {
            get
            {
                if (this.obj == null) return null;
                // Each read builds a new TChamfer around the native chamfer, so two reads return
                // distinct wrapper instances.
                return new TChamfer (((global::Tekla.Structures.Model.ContourPoint)this.obj).Chamfer);
            }
            set
            {
                // When obj is null nothing happens; otherwise value is dereferenced unchecked, so
                // a null value fails.
                if (this.obj != null) ((global::Tekla.Structures.Model.ContourPoint)this.obj).Chamfer = (global::Tekla.Structures.Model.Chamfer) value.Obj;
            }
        }
    


        /// <summary>
        /// Sets the point of the contourpoint
        /// </summary>
        public virtual void SetPoint(QuavoRio.Api.Geometry3d.IPoint P)
        {
            ((global::Tekla.Structures.Model.ContourPoint)this.obj).SetPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }
    
    }
}
