using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ValvoNia.Cad.GXF.Section.Data
{
    /// <summary>
    /// Clase Gxf Point
    /// </summary>
    internal class GxfPoint
    {

        #region Public Properties

        /// <summary>
        /// The X.
        /// </summary>
        protected double x;

        /// <summary>
        /// The y
        /// </summary>
        protected double y;

        /// <summary>
        /// The z
        /// </summary>
        protected double z;


        /// <summary>
        /// X
        /// </summary>
        public double X { get { return this.x; } set { this.x = value; } }

        /// <summary>
        /// Y
        /// </summary>
        public double Y { get { return this.y; } set { this.y = value; } }

        /// <summary>
        /// Z
        /// </summary>
        public double Z { get { return this.z; } set { this.z = value; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GxfPoint"/> class.
        /// </summary>
        public GxfPoint()
        {
            // The parameterless constructor leaves the point at the origin so a deserialized point
            // with missing fields reads as zero.
            x = 0;
            y = 0;
            z = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GxfPoint"/> class.
        /// </summary>
        /// <param name="p3d">Punto 3d.</param>
        public GxfPoint(ValvoNia.Cad.Geometry.Geometry3D.Point3D p3d)
        {
            // This copies from the program's own point type, so the exchange format does not
            // depend on the Eyeshot types.
            x = p3d.X;
            y = p3d.Y;
            z = p3d.Z;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GxfPoint"/> class.
        /// </summary>
        /// <param name="p3d">Punto de eyeshot 3d.</param>
        public GxfPoint(Point3D p3d)
        {
            // Eyeshot points are copied by value, so later edits to the entity do not change this
            // point.
            x = p3d.X;
            y = p3d.Y;
            z = p3d.Z;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GxfPoint"/> class.
        /// </summary>
        /// <param name="v3d">Vector de eyeshot 3d.</param>
        public GxfPoint(Vector3D v3d)
        {
            // A vector is stored as a point so that the text axes can use the same X, Y, Z shape
            // in JSON.
            x = v3d.X;
            y = v3d.Y;
            z = v3d.Z;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GxfPoint"/> class.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        public GxfPoint(double x, double y, double z)
        {
            // Coordinates are taken unchanged; no rounding or unit conversion happens here.
            this.x = x;
            this.y = y;
            this.z = z;

        }
        #endregion
    }
}
