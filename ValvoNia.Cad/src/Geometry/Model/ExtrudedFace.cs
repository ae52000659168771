using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Extends a <see cref="BaseSolid"/> to be defined by an extruded <see cref="Face3D"/>.
    /// </summary>
    public class ExtrudedFace : BaseSolid, ICloneable
    {
        #region Attributes
        private Face3D face;
        private Vector3D extrusion;
        #endregion

        #region Access

        /// <summary>
        /// the face of the extruded solid.
        /// </summary>
        public Face3D Face
        {
            get { return face; }
            set { face = value; }
        }

        /// <summary>
        /// The direction and distance of the extrusion.
        /// </summary>
        public Vector3D Extrusion
        {
            get { return extrusion; }
            set { extrusion = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Instantiates an empty <see cref="ExtrudedFace"/>
        /// </summary>
        public ExtrudedFace() : base()
        {
            // Overrides the Solid type set by BaseSolid, so this constructor must run after the
            // base one.
            this.model3DType = Model3DType.ExtrudedFace;
            this.face = new Face3D();
            this.extrusion = new Vector3D();
        }

        public ExtrudedFace(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid)
        {
            this.model3DType = Model3DType.ExtrudedFace;
            this.face = new Face3D();
            this.extrusion = new Vector3D();
        }

        /// <summary>
        /// Instanciates a <see cref="ExtrudedFace"/> with the specified face and extrusion
        /// </summary>
        /// <param name="face">The ExtrudedFace's face.</param>
        /// <param name="extrusion">The ExtrudedFace's extrusion.</param>
        public ExtrudedFace(Face3D face, Vector3D extrusion) : this()
        {
            this.extrusion = extrusion;
            this.face = face;
        }

        /// <summary>
        /// Clones the face and the extrusion, so the copy can be changed independently of the
        /// source.
        /// </summary>
        public ExtrudedFace(ExtrudedFace model) : base(model)
        {
            if (model != null)
            {
                if (model.Face != null)
                    this.face = (Face3D)model.Face.Clone();
                if (model.Extrusion != null)
                    this.extrusion = (Vector3D)model.Extrusion.Clone();
            }
        }

        #endregion

        public override object Clone()
        {
            return new ExtrudedFace(this);
        }
    }
}
