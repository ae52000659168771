// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public abstract partial class RevolvedSurface
    {
        private Vector3D axis;

        /// <summary>The direction of the axis of revolution through Center.</summary>
        public virtual Vector3D Axis
        {
            get { return axis; }
            set { axis = value; }
        }
    }
}
