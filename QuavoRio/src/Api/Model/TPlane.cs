/*
 * Describes a plane by an origin point and two axis vectors, plus an optional wrapped object read
 * through Obj. The setters store the given point and vectors without normalising them or checking
 * that the axes are non-zero or perpendicular, so any such rule falls to the caller.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public class TPlane : IPlane, ITekla
    {
        protected object obj;
        /// <summary>
        /// Null until set, whichever constructor was used.
        /// </summary>
        private Geometry3d.IVector axisX;
        private Geometry3d.IVector axisY;
        private Geometry3d.IPoint origin;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        public virtual Geometry3d.IVector AxisX
        {
            get
            {
                return axisX;
            }
            set
            {
                 axisX = value;
            }
        }
        public virtual Geometry3d.IVector AxisY
        {
            get
            {
                return axisY;
            }
            set
            {
                 axisY = value;
            }
        }
        public virtual Geometry3d.IPoint Origin
        {
            get
            {
                return origin;
            }
            set
            {
                 origin = value;
            }
        }
        public TPlane() 
        { 
            this.obj = null;
        }
        public TPlane(object obj)
        {
            this.obj = obj;
        }
    }
}
