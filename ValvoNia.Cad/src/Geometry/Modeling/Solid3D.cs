/*
 * A solid described by a face, a Path3D exposed as Extrusion, an offset, text, a colour, a
 * normal-reversal flag and an optional plane. When no plane is stored, the Plane getter derives
 * one from the face outline. The copy constructor deep-copies each reference member and takes over
 * the value members.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Modeling
{
    public class Solid3D : Geometry3D, ICloneable
    {
        private Face3D face;

        private Path3D path;

        private double offset;

        private string text;

        private PlanarSurface plane;

        private bool reverseNormal;

        private int color;

        public Face3D Face
        {
            get { return face; }
            set { face = value; }
        }

        public Path3D Extrusion
        {
            get { return path; }
            set { path = value; }
        }

        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// The stored plane wins. Without one, a plane is derived only when the face, its outline
        /// and a non-empty curve list all exist and IsPlanar succeeds; otherwise the getter returns
        /// null.
        /// </summary>
        public PlanarSurface Plane
        {
            get
            {
                if (plane != null) { return plane; }

                if (face != null)
                {
                    if (face.Outline != null)
                    {
                        if (face.Outline.Curves != null && face.Outline.Curves.Count > 0)
                        {
                            // The derived plane is returned but not stored, so each read repeats
                            // the IsPlanar test and follows later changes to the face.
                            if (face.Outline.IsPlanar(out PlanarSurface ps))
                            {
                                return ps;
                            }
                        }
                    }
                }

                // Here the stored plane is null, so the getter returns null.
                return plane;
            }
            // Setting null brings back the derivation from the face outline on the next read.
            set { plane = value; }
        }

        public bool ReverseNormal
        {
            get { return reverseNormal; }
            set { reverseNormal = value; }
        }

        public int Color
        {
            get { return color; }
            set { color = value; }
        }

        public Solid3D()
        {
            type = Geometry3DType.Solid;
            path = new Path3D();
            offset = 0;
            face = new Face3D();
            text = string.Empty;
            // The colour is stored as an ARGB integer, starting from Color.Empty.
            color = System.Drawing.Color.Empty.ToArgb();
            reverseNormal = false;
            plane = null;
        }

        /// <summary>
        /// Reference members that are null in the source stay null here, because the default
        /// constructor does not run.
        /// </summary>
        public Solid3D(Solid3D clone) : base(clone)
        {
            if (clone.Face != null) { face = (Face3D)clone.Face.Clone(); }

            if (clone.Extrusion != null) { path = (Path3D)clone.Extrusion.Clone(); }

            // string.Clone returns the same reference, so the text instance is shared between
            // source and copy.
            if (clone.Text != null) { text = (string)clone.Text.Clone(); }

            // This reads the Plane getter, not the field, so a derived plane is stored in the
            // copy. For example, a source with no stored plane but a planar outline gives a copy
            // whose Plane stays fixed at that plane even after the copy's face changes.
            if (clone.Plane != null) { plane = (PlanarSurface)clone.Plane.Clone(); }

            // Value fields are read straight from the source's private fields.
            this.color = clone.color;
            this.offset = clone.offset;
            this.reverseNormal = clone.reverseNormal;
        }

        public override object Clone()
        {
            return new Solid3D(this);
        }
    }
}
