using devDept.Geometry;
using ValvoNia.Cad.Graphics;
using System;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// This class allow to determine a frame made with 2 orthogonal <see cref="Plane"/>
    /// that are able to analyze horizontal an vertical <see cref="Curve"/>.
    /// <para>
    /// The <see cref="Frame"/> has a <see cref="PlaneXY"/> and a <see cref="PlaneZX"/> components. The 
    /// <see cref="PlaneXY"/> is horizontal to analyze X and Y components, the <see cref="PlaneZX"/> is vertical to
    /// analyze Z and X axis.
    /// </para>
    /// </summary>
    public class Frame : ICloneable
    {
        private Plane xyPlane;
        private Plane zxPlane;
        private Point3D centerPoint;

        /// <summary>
        /// Gets the center <see cref="Point3D"/> of the <see cref="Frame"/>.
        /// </summary>
        public Point3D Center { get { return centerPoint; } }

        /// <summary>
        /// Gets the <see cref="Plane"/> XY component of the <see cref="Frame"/>.
        /// </summary>
        public Plane PlaneXY { get { return xyPlane; } }

        /// <summary>
        /// Gets the normal <see cref="Vector3D"/> of the <see cref="PlaneXY"/> component of the <see cref="Frame"/>.
        /// </summary>
        public Vector3D NormXY { get { return xyPlane.AxisZ; } }

        /// <summary>
        /// Gets the <see cref="Plane"/> ZX component of the <see cref="Frame"/>.
        /// </summary>
        public Plane PlaneZX { get { return zxPlane; } }

        /// <summary>
        /// Gets the normal <see cref="Vector3D"/> of the <see cref="PlaneZX"/> component of the <see cref="Frame"/>.
        /// </summary>
        public Vector3D NormZX { get { return zxPlane.AxisZ; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="Frame"/>.
        /// </summary>
        /// <param name="planeXY">The <see cref="PlaneXY"/> component of the <see cref="Frame"/>.</param>
        /// <param name="planeXZ">The <see cref="PlaneZX"/> component of the <see cref="Frame"/>.</param>
        /// <param name="center">The <see cref="Center"/> component of the <see cref="Frame"/>.</param>
        /// <remarks>
        /// The <see cref="Plane"/>s parameters may subject to change. See <see cref="CorrectPlanes"/>.
        /// </remarks>
        public Frame(Plane planeXY, Plane planeXZ, Point3D center)
        {
            // Planes are cloned because CorrectPlanes changes their axes and must not alter the
            // caller's planes.
            xyPlane = planeXY.Clone() as Plane;
            zxPlane = planeXZ.Clone() as Plane;
            centerPoint = center;
            CorrectPlanes();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Frame"/>.
        /// </summary>
        /// <param name="clone">The <see cref="Frame"/> to clone.</param>
        public Frame(Frame clone)
        {
            // This copy shares the plane objects with the source frame, so resetting the origins
            // here also changes the source planes.
            xyPlane = clone.xyPlane;
            xyPlane.Origin = clone.centerPoint;
            zxPlane = clone.zxPlane;
            zxPlane.Origin = clone.centerPoint;
            centerPoint = clone.centerPoint;
            zxPlane.UpdateEquation();
            xyPlane.UpdateEquation();
        }

        /// <summary>
        /// This class uses 2 orthogonal <see cref="Plane"/>s to assiociate the X, Y and Z axes so that angles can
        /// be correctly calculated. If the <see cref="Plane"/>s are not correctly oriented (if they are opposed
        /// for example), we need to correct the <see cref="Plane"/> XY component so that the associations are
        /// identic among different instances of the <see cref="Frame"/>.
        /// <para>In the opposite case, depending on the <see cref="Plane"/>s, we will be for X, Y or Z axis (and
        /// their negative values) independently.</para>
        /// </summary>
        private void CorrectPlanes()
        {
            // Each XY axis is compared with the ZX axes in order X, Y, Z; the first parallel match
            // decides, and only XY axes are ever flipped.
            if (Vector3D.AreParallel(xyPlane.AxisX, zxPlane.AxisX) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisX, zxPlane.AxisX) == true)
                {
                    // Flipping makes the matched axes point the same way, so frames built from
                    // mirrored planes map their axes the same way.
                    xyPlane.AxisX.Negate();
                }
            }
            else if (Vector3D.AreParallel(xyPlane.AxisX, zxPlane.AxisY) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisX, zxPlane.AxisY) == true)
                {
                    xyPlane.AxisX.Negate();
                }
            }
            else if (Vector3D.AreParallel(xyPlane.AxisX, zxPlane.AxisZ) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisX, zxPlane.AxisZ) == true)
                {
                    xyPlane.AxisX.Negate();
                }
            }
            if (Vector3D.AreParallel(xyPlane.AxisY, zxPlane.AxisX) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisY, zxPlane.AxisX) == true)
                {
                    xyPlane.AxisY.Negate();
                }
            }
            else if (Vector3D.AreParallel(xyPlane.AxisY, zxPlane.AxisY) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisY, zxPlane.AxisY) == true)
                {
                    xyPlane.AxisY.Negate();
                }
            }
            else if (Vector3D.AreParallel(xyPlane.AxisY, zxPlane.AxisZ) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisY, zxPlane.AxisZ) == true)
                {
                    xyPlane.AxisY.Negate();
                }
            }
            // The normal is corrected too, so NormXY points the same way as whichever ZX axis it
            // lines up with.
            if (Vector3D.AreParallel(xyPlane.AxisZ, zxPlane.AxisX) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisZ, zxPlane.AxisX) == true)
                {
                    xyPlane.AxisZ.Negate();
                }
            }
            else if (Vector3D.AreParallel(xyPlane.AxisZ, zxPlane.AxisY) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisZ, zxPlane.AxisY) == true)
                {
                    xyPlane.AxisZ.Negate();
                }
            }
            else if (Vector3D.AreParallel(xyPlane.AxisZ, zxPlane.AxisZ) == true)
            {
                if (Vector3D.AreOpposite(xyPlane.AxisZ, zxPlane.AxisZ) == true)
                {
                    xyPlane.AxisZ.Negate();
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Clones the <see cref="Frame"/>.
        /// </summary>
        /// <returns>The cloned <see cref="Frame"/>.</returns>
        public object Clone()
        {
            // The result shares its planes with this frame, so changing one changes the other.
            return new Frame(this);
        }

        #endregion
    }
}
