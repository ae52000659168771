/*
 * Collects the circular holes that share one plane of a part into a list of hole entities,
 * together with a reference frame and notes. The list is written as a hole-list block followed by
 * a Drilling or Tapping header. The constructor seeds the notes with the part's profile
 * dimensions. LoadFromCam3D then derives the reference, the hole type and an extra note from the
 * first input hole and adds one EwxHole per qualifying hole. ToString needs Reference to be set
 * whenever the list is not empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.DDX.Entity
{
    class EwxHoleList : List<EwxHole>
    {
        /// <summary>
        /// Starts as Default and becomes Tapping only in LoadFromCam3D, which makes ToString pick
        /// the Tapping header.
        /// </summary>
        private EwxHoleType holeType;
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        private EwxPart part;
        private EwxReference reference;
        public EwxReference Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
            }
        }

        private EwxNotes notes;
        public EwxNotes Notes
        {
            get
            {
                return notes;
            }
            set
            {
                notes = value;
            }
        }

        public EwxHoleList(EwxPart part, string name)
        {
            holeType = EwxHoleType.Default;
            this.name = name;
            this.part = part;
            notes = new EwxNotes();
            // part must be non-null and have a profile, since its dimensions are read here.
            notes.AddProfileDims(part.ProfileItem.GetProfile());
        }

        public override string ToString()
        {
            string s = "";
            // An empty list yields an empty string, with no reference or header.
            if (Count > 0)
            {
                s += Environment.NewLine + "<!--- Tor" + name + Environment.NewLine;
                s += name + " --->" + Environment.NewLine;
                for (int i = 0; i < this.Count; i++)
                {
                    s += this[i].ToString();
                    if (i < Count - 1)
                    {
                        s += String.Format(" <Separator />") + Environment.NewLine;
                    }

                }
                s += Environment.NewLine + "</Torlist>" + Environment.NewLine;

                s += reference.ToString() + Environment.NewLine;

                // For tapping drilling only
                if (holeType == EwxHoleType.Tapping)
                {
                    s += string.Format("<Tapping part_name=\"{0}\" holelist_name=\"{1}\" reference_name=\"{2}\">",
                                            part.Name, name, reference.Name);
                }
                else
                {
                    s += string.Format("<Drilling part_name=\"{0}\" holelist_name=\"{1}\" reference_name=\"{2}\">",
                                        part.Name, name, reference.Name);
                }

                if ((notes?.Count ?? 0) > 0)
                    s += "<Notes>" + notes.ToString();
                s += "</Notes>" + Environment.NewLine;
            }

            return s;
        }

        public void LoadFromCam3D(EwxPart part, List<PartHole> partHoles , Transformation3D tr)
        {
            // Null or empty input returns at once, leaving the list, the reference and the notes
            // untouched.
            if (partHoles == null || partHoles.Count == 0)
                return;

            double depth;

            // Reference
            PartHole refPartHole = partHoles[0].Clone() as PartHole;
            var refSurface = Cam3DHelper.GetPlane(refPartHole.Plane);
            // The optional transformation moves only the reference frame, not the hole positions
            // read later.
            if (tr != null)
                refSurface.CS.TransformBy(tr);

            this.reference = new EwxReference("ref" + this.name, new EwxPoint("origin",
                refSurface.CS.Origin), new EwxPoint("axisZ", refSurface.CS.AxisZ), new EwxPoint("axisX", refSurface.CS.AxisX));

            // Rotation
            refSurface = Cam3DHelper.GetPlane(refPartHole.Plane);
            // The rotation comes from a fresh GetPlane call rather than from the surface that tr
            // was applied to, using global X and the plane's Y axis.
            var rotateTransfo = new CoordinateSystem3D(new Geometry.Geometry3D.Point3D(),
                Geometry.Geometry3D.Vector3D.AxisX,
                refSurface.CS.AxisY).FromGlobalToLocal();

            // Tapping attributes
            var opts = refPartHole.Options;
            if (opts?.FirstOrDefault()?.Type == PartHoleOptionType.Tapping)
            {
                this.holeType = EwxHoleType.Tapping;
                var option = refPartHole?.Options?.FirstOrDefault()?.Step;
                // A missing step, or one below 0.0001, falls back to 1 before it is stored as
                // THREAD_MM_STEP.
                if (option == null || option < 0.0001)
                    option = 1;

                this.Notes.Add("THREAD_MM_STEP", option);
            }
            else
            {
                this.Notes.Add("ECS_REFERENCE", (int)EwxHelper.ToEwxReference(partHoles[0].RefPoints.Reference));
            }

            // Keep circular holes on the same plane
            foreach (PartHole phole in partHoles)
            {
                PartHole p = phole.Clone() as PartHole;
                // Non-circular holes and holes on any plane other than the first hole's are left
                // out.
                if (p.Geometry != PartHoleGeometry.Circle)
                    continue;
                if (p.Plane != partHoles[0].Plane)
                    continue;
                p.TransformBy(rotateTransfo);
                p = phole.Clone() as PartHole;

                // Depth

                if (p.Depth < 0.0001)
                {
                    // A depth below 0.0001 is replaced by the full profile thickness at the origin
                    // on the hole's plane.
                    depth = p.Part.GetProfile().GetThickness(new Geometry.Geometry3D.Point3D(0, 0, 0),
                                                             p.Plane, false);
                }
                else
                {
                    depth = p.Depth;
                }
                // A hole is passing when its depth is within 0.0001 of that thickness: with a
                // thickness of 5, depth 0 becomes 5 and passes, while depth 3 does not.
                var passing = Math.Abs(depth -
                                phole.Part.GetProfile().GetThickness(new Geometry.Geometry3D.Point3D(0, 0, 0),
                                phole.Plane, false)) < 0.0001;

                // For Custom section passing must allways be True
                if (phole.GetPart().GetProfile().Type == SectionType.Custom)
                    passing = true;

                // Create Hole
                EwxHole hole = new EwxHole()
                {
                    Diam = p.Diameter,
                    Depth = depth,
                    Passing = passing,
                    Pos = new EwxPoint("p0", p.GetPoints()[0])
                };
                // Position is the first point returned by GetPoints on the untransformed clone.
                this.Add(hole);
            }
        }
    }
}
