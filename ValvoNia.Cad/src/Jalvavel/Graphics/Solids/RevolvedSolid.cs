/*
 * Holds a profile face and a rail path and supports only copying and curve counting. GetEntities3D
 * is not overridden, so the inherited chain returns null entities, solids and meshes for it.
 */
using SX;
using System;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Macro;

using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;

namespace Jalvavel.Graphics.Solids
{
    [Serializable]
    public sealed class RevolvedSolid : PrimitiveSolid, ICloneable
    {
        private Path3D rail;
        private Face3D face;

        #region Properties

        public override int NbCurves
        {
            get
            {
                // Counts the curves of the face outline only; the rail is not included.
                if (this.face != null && this.face.Outline != null && this.face.Outline.Curves != null)
                    return this.face.Outline.Curves.Count;

                return 0;
            }
        }

        public Path3D Rail
        {
            get
            {
                return this.rail;
            }
            set
            {
                this.rail = value;
            }
        }

        public Face3D Face
        {
            get
            {
                return this.face;
            }
            set
            {
                this.face = value;
            }
        }

        #endregion

        #region Constructors

        public RevolvedSolid() : base()
        {
            this.rail = new Path3D();
            this.face = new Face3D();
        }

        /// <summary>
        /// Both arguments are stored by reference and may be null.
        /// </summary>
        public RevolvedSolid(Face3D face, Path3D rail) : this()
        {
            this.rail = rail;
            this.face = face;
        }

        /// <summary>
        /// Chains to the base, so a null rail or face in the source stays null in the copy;
        /// non-null ones are duplicated through Clone, and the metadata object is shared.
        /// </summary>
        public RevolvedSolid(RevolvedSolid clone) : base(clone)
        {
            if (clone.Rail != null)
                this.rail = (Path3D)clone.Rail.Clone();

            if (clone.Face != null)
                this.face = (Face3D)clone.Face.Clone();
        }

        #endregion

        #region Methods

        public override object Clone()
        {
            return new RevolvedSolid(this);
        }

        #endregion
    }
}
