/*
 * Holds a text annotation placed in 3D: a label, its plane, location, rotation angle, height and
 * extrusion vector, tagged with the Text model type. The parameterless and geometry constructors
 * fill every field with an empty default, with a height of 15. The label constructor starts from
 * those defaults, and Clone builds a separate copy through the copy constructor.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Geometry.Model
{
    public class Text : Model3D, ICloneable
    {
        #region Attributes
        private PlanarSurface plane;
        private string label;
        private Point3D location;
        private double angle;
        private double height;
        private Vector3D extrusion;
        #endregion

        #region Access

        public PlanarSurface Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public Point3D Location
        {
            get { return location; }
            set { location = value; }
        }

        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public Vector3D Extrusion
        {
            get { return extrusion; }
            set { extrusion = value; }
        }
        #endregion

        #region Constructors
        public Text() : base()
        {
            this.model3DType = Model3DType.Text;
            this.location = new Point3D();
            this.angle = 0;
            this.plane = new PlanarSurface();
            this.label = String.Empty;
            this.height = 15;
            this.extrusion = new Vector3D();
        }

        public Text(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid)
        {
            this.model3DType = Model3DType.Text;
            this.location = new Point3D();
            this.angle = 0;
            this.plane = new PlanarSurface();
            this.label = String.Empty;
            this.height = 15;
            this.extrusion = new Vector3D();
        }

        /// <summary>
        /// Runs this() first and then overwrites the plane with the argument, so calling it without
        /// a plane leaves the plane null rather than the default surface.
        /// </summary>
        public Text(string label, PlanarSurface plane = null) : this()
        {
            this.label = label;
            this.plane = plane;
        }

        /// <summary>
        /// Does not chain to this(), so any reference field whose source is null, or every field
        /// when the model is null, stays at its default: null for references and 0 for angle and
        /// height.
        /// </summary>
        public Text(Text model) : base(model)
        {
            if (model != null)
            {
                if (model.Plane != null)
                    this.plane = (PlanarSurface)model.Plane.Clone();
                // String.Clone returns the same string instance, which is harmless because strings
                // are immutable.
                if (model.Label != null)
                    this.label = (string)model.Label.Clone();

                // Angle and height are doubles, so plain assignment copies their values.
                this.angle = model.Angle;
                this.height = model.Height;
                if (model.Location != null)
                    this.location = (Point3D)model.Location.Clone();
                if (model.Extrusion != null)
                    this.extrusion = (Vector3D)model.Extrusion.Clone();
            }
        }

        #endregion

        /// <summary>
        /// Returns a copy whose plane, location and extrusion are separate objects made by their
        /// own Clone methods.
        /// </summary>
        public override object Clone()
        {
            return new Text(this);
        }
    }

}
