/*
 * Builds a text record for one scribing on a part from a reference frame, a contour and a set of
 * notes. The constructor stores the part, takes its name argument as GeometryName (not Name) and
 * seeds the notes with the part's profile dimensions. LoadFromPartScribing then fills the
 * reference, contour, Name and further notes, and it must run before ToString gives any output,
 * because ToString returns an empty string while the reference is null.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using ValvoNia.Base.Tools;
using System.Drawing;

using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.DDX.Entity
{
    class EwxMacro
    {
        EwxContour geometries;
        EwxReference reference;
        string name;
        string geometryName;
        EwxNotes notes;
        EwxPart part;

        public EwxContour Geometries { 
            get { return geometries; }
            set { geometries = value; } 
        }
        public EwxReference Reference { 
            get { return reference; }
            set { reference = value; }
        }
        public string Name { 
            get { return name; }
            set { name = value; }
        }
        public string GeometryName {
            get { return geometryName; }
            set { geometryName = value; }
        }
        public EwxNotes Notes { 
            get { return notes; }
            set { notes = value; } 
        }
        public EwxPart Part {
            get { return part; }
            set { part = value; }
        }

        /// <summary>
        /// Emits the reference once, then, for each contour line, the line itself, the formatted
        /// names, the notes if any exist, and closing text, so the names and notes repeat for every
        /// line.
        /// </summary>
        public override string ToString()
        {
            var s = string.Empty;
            if (reference != null)
            {
                s += reference.ToString() + System.Environment.NewLine;
                foreach (var line in geometries.Contour)
                {
                    s += geometries.Name +
                        jm.fwd(3594) + line.ToString() + jm.fwd(3584) + System.Environment.NewLine;

                    s += string.Format(jm.fwd(3586), part.Name, geometryName, reference.Name, name);

                    if (notes != null && notes.Count > 0)
                        s += jm.fwd(3661) + notes.ToString();
                    s += jm.fwd(3648) + System.Environment.NewLine;
                }
            }
            return s;
        }

        /// <summary>
        /// part must be non-null, because its profile is read here and its Name is read later by
        /// ToString.
        /// </summary>
        public EwxMacro(EwxPart part, string name)
        {
            this.part = part;
            GeometryName = name;
            this.notes = new EwxNotes();
            notes.AddProfileDims(part.ProfileItem.GetProfile());
        }

        public void LoadFromPartScribing(PartScribing scribing, Transformation3D tr = null)
        {
            // The transformations below act on the result of Clone, not on the scribing passed in.
            var ps = scribing.Clone() as PartScribing;
            var plane = ps.Plane.GetPlane();
            // tr moves only the frame used for the reference; the contour below does not use it.
            if (tr != null)
                plane.CS.TransformBy(tr);

            reference = new EwxReference(jm.fwd(3650) + GeometryName,
                new EwxPoint(jm.fwd(3677), plane.CS.Origin),
                new EwxPoint(jm.fwd(3664), plane.CS.AxisZ),
                new EwxPoint(jm.fwd(3667), plane.CS.AxisX));

            CoordinateSystem3D cs = null;
            Transformation3D inv = null;

            // GetPlane is called again here, and tr is not applied to this result.
            plane = ps.Plane.GetPlane();
            // The local frame sits at the origin, with global X as its first axis and the plane's
            // Y axis as its second; the path and the frame itself are both mapped through its
            // global-to-local inverse, and the mapped axes span the surface the contour is loaded
            // on.
            cs = new CoordinateSystem3D(new Point3D(), Vector3D.AxisX, plane.CS.AxisY);
            inv = cs.FromGlobalToLocal();
            ps.Path3D.TransformBy(inv);
            cs.TransformBy(inv);

            geometries = new EwxContour(GeometryName);
            geometries.LoadFromPath(new PlanarSurface(plane.Point, cs.AxisX, cs.AxisY),
                ps.Path3D);

            name = jm.fwd(3670);

            // A depth of zero or less adds no depth note.
            if (ps.Depth > 0)
                notes.Add(jm.fwd(3681), ps.Depth);

            // Dictionary.Add throws on an existing key, so calling this method twice on the same
            // macro fails here.
            notes.Add(jm.fwd(3687),
                    EwxHelper.ToEwxReference(scribing.Reference).ToInt32());
        }
    }
}
