/*
 * Records a placement as three enum choices, for depth, plane and rotation, each paired with a
 * double offset, plus an optional wrapped object read through Obj. The six settable members are
 * independent: setting an enum does not reset or adjust its offset, and no offset is
 * range-checked. A new position is MIDDLE depth, MIDDLE plane and FRONT rotation with all offsets
 * at 0.0, because each of those enum members has the value 0.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public class TPosition : IPosition, ITekla
    {
        /// <summary>
        /// The values are explicit, so casting to and from int is stable. An int outside 0–2 cast
        /// to DepthEnum is still stored, because C# enums accept undeclared values.
        /// </summary>
        public enum DepthEnum : int
        {
            MIDDLE = 0,
            FRONT = 1,
            BEHIND = 2,
        }
        public enum PlaneEnum : int
        {
            MIDDLE = 0,
            LEFT = 1,
            RIGHT = 2,
        }
        /// <summary>
        /// Has four members, 0 to 3, unlike the three-member DepthEnum and PlaneEnum.
        /// </summary>
        public enum RotationEnum : int
        {
            FRONT = 0,
            TOP = 1,
            BACK = 2,
            BELOW = 3,
        }
        protected object obj;
        private DepthEnum depth;
        /// <summary>
        /// Kept exactly as given, independent of the Depth choice.
        /// </summary>
        private double depthOffset;
        private PlaneEnum plane;
        private double planeOffset;
        private RotationEnum rotation;
        private double rotationOffset;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        public virtual DepthEnum Depth
        {
            get
            {
                return depth;
            }
            set
            {
                 depth = value;
            }
        }
        public virtual double DepthOffset
        {
            get
            {
                return depthOffset;
            }
            set
            {
                 depthOffset = value;
            }
        }
        public virtual PlaneEnum Plane
        {
            get
            {
                return plane;
            }
            set
            {
                 plane = value;
            }
        }
        public virtual double PlaneOffset
        {
            get
            {
                return planeOffset;
            }
            set
            {
                 planeOffset = value;
            }
        }
        public virtual RotationEnum Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                 rotation = value;
            }
        }
        public virtual double RotationOffset
        {
            get
            {
                return rotationOffset;
            }
            set
            {
                 rotationOffset = value;
            }
        }
        public TPosition() 
        { 
            this.obj = null;
        }
        public TPosition(object obj)
        {
            this.obj = obj;
        }
    }
}
