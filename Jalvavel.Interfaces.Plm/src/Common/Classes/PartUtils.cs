/*
 * Converts part toolings into simpler forms and sets a part's orientation from symmetry options.
 * Macros become scribings trimmed to the faces of the profile. Slot holes become pairs of round
 * holes placed half the slot length either side of the hole's first point, and each new tooling
 * replaces the original on the part. The private transformation routine clears the part's
 * transformations, adds the quadrant and origin from a Transformations object, derives mirror
 * flags from the nesting item and the per-section-type symmetry options, turns those flags into
 * rotations and offsets, and then applies them all.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Export;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;


namespace Jalvavel.Interfaces.Plm.Common.Classes
{
    /// <summary>
    /// Stateless helpers that edit the given Part in place; the two Part-level public methods
    /// return at once on a null part.
    /// </summary>
    public static class PartUtils
    {
        /// <summary>
        /// Rebuilds the part's transformation chain from an empty state, so transformations from
        /// earlier calls do not stack. It expects transformations to be non-null, and its
        /// Symmetries to be set whenever the part has a profile.
        /// </summary>
        private static void SetTransformation(BarNestingItem item, Part part, Transformations transformations)
        {
            if (part == null) return;
            part.ClearAllTransformations();
            // Length is read before any transformation is added; it is later used as the X offset
            // in the cases that mirror in Y.
            double length = part.GetProfileItem().Length;

            part.AddQuadrant(transformations.Quadrant);
            part.AddOrigin(transformations.Origin);
            // The flags are toggled rather than set, so two mirrors on the same axis cancel. For
            // example, an item mirrorX combined with a profile mirrorXY leaves only the Y flag
            // set.
            bool applymirrorx = false;
            bool applymirrory = false;
            
            SymmetriesExportOptions symm = transformations.Symmetries;

            Profile currentProfile = part.GetProfile();

            // A null item adds no symmetry of its own, so only the section-type option can then
            // set a flag.
            if (item != null)
            {
                switch (item.Symmetry)
                {
                    case SymmetryType.mirrorXY:
                        applymirrorx = !applymirrorx;
                        applymirrory = !applymirrory;
                        break;
                    case SymmetryType.mirrorX:
                        applymirrorx = !applymirrorx;
                        break;
                    case SymmetryType.mirrorY:
                        applymirrory = !applymirrory;
                        break;
                    default:
                        break;
                }
            }

            SymmetryType partSymmetry = SymmetryType.noSymmetry;
            // With no profile, only the item's symmetry counts. In that case, if both flags are
            // set, a single rotate180 is used.
            if (currentProfile != null)
            {
                // Picks the configured symmetry for this section type; Mast, FSection, None and
                // any unlisted type keep noSymmetry and add no flag.
                switch (currentProfile.Type)
                {
                    case SectionType.Plate:
                        partSymmetry = symm.PlateProfileSymmetry;
                        break;
                    case SectionType.I:
                        partSymmetry = symm.IProfileSymmetry;
                        break;
                    case SectionType.U:
                        partSymmetry = symm.UProfileSymmetry;
                        break;
                    case SectionType.L:
                        partSymmetry = symm.LProfileSymmetry;
                        break;
                    case SectionType.M:
                        partSymmetry = symm.MProfileSymmetry;
                        break;
                    case SectionType.RU:
                        partSymmetry = symm.RUProfileSymmetry;
                        break;
                    case SectionType.RO:
                        partSymmetry = symm.ROProfileSymmetry;
                        break;
                    case SectionType.B:
                        partSymmetry = symm.BProfileSymmetry;
                        break;
                    case SectionType.T:
                        partSymmetry = symm.TProfileSymmetry;
                        break;
                    case SectionType.C:
                        partSymmetry = symm.CProfileSymmetry;
                        break;
                    case SectionType.W:
                        partSymmetry = symm.WProfileSymmetry;
                        break;
                    case SectionType.BF:
                        partSymmetry = symm.BFProfileSymmetry;
                        break;
                    case SectionType.Z:
                        partSymmetry = symm.ZProfileSymmetry;
                        break;
                    case SectionType.E:
                        partSymmetry = symm.EProfileSymmetry;
                        break;
                    case SectionType.FB:
                        partSymmetry = symm.FBProfileSymmetry;
                        break;
                    case SectionType.HB:
                        partSymmetry = symm.HBProfileSymmetry;
                        break;
                    case SectionType.Mast:
                    case SectionType.FSection:
                    case SectionType.None:
                    default:
                        break;
                }

                switch (partSymmetry)
                {
                    case SymmetryType.mirrorXY:
                        applymirrorx = !applymirrorx;
                        applymirrory = !applymirrory;
                        break;
                    case SymmetryType.mirrorX:
                        applymirrorx = !applymirrorx;
                        break;
                    case SymmetryType.mirrorY:
                        applymirrory = !applymirrory;
                        break;
                    default:
                        break;
                }
            }
            //true-true
            if (applymirrory && applymirrorx)
            {
                if(currentProfile == null || currentProfile.Type != SectionType.L)
                    part.AddRotation(RotationType.rotate180);
                else
                {
                    part.AddRotation(RotationType.rotate90);
                    part.AddRotation(RotationType.rotate270);
                }

                part.AddOffset(new Cam3DItemOffset(new Vector3D(length, 0, 0)));
            }
            else if (applymirrory)
            {
                part.AddRotation(RotationType.rotate270);
                part.AddOffset(new Cam3DItemOffset(new Vector3D(length, 0, 0)));
            }
            else if (applymirrorx)
            {
                part.AddRotation(RotationType.rotate90);
            }
            // None of the quadrant, origin, rotations or offsets added above take effect until
            // this call.
            part.ApplyAllTransformations();
        }

        /// <summary>
        /// Replaces every macro tooling with scribings: each macro path is cut to the face of its
        /// plane, and each resulting piece becomes a separate scribing.
        /// </summary>
        public static void MacrosToScribings(Part part)
        {
            if (part == null) return;
            Profile profile = part.GetProfile();
            PartToolings partToolings = part.GetToolings();
            List<PartMacro> tobeadd = partToolings?.Macros;
            if (tobeadd != null && tobeadd.Count > 0)
            {
                foreach (PartMacro macro in tobeadd)
                {
                    // Faces come from the profile item, and each plane that has macro paths is
                    // looked up by indexer, which throws if that plane has no face.
                    Dictionary<PartPlane, Face3D> facedictionary = part.GetProfileItem().GetFaces();
                    Dictionary<PartPlane, List<Path3D>> scribingspathdictionary = macro.GetPaths();
                    foreach (PartPlane plane in scribingspathdictionary.Keys)
                    {
                        // Bottom-plane paths are skipped except on M sections; the macro is still
                        // removed below, so those paths do not become scribings.
                        if (plane != PartPlane.Bottom || (plane == PartPlane.Bottom && profile.Type == SectionType.M))
                        {
                            foreach (Path3D path in scribingspathdictionary[plane])
                            {

                                // Trims against the face of the same plane using that face's
                                // normal; a path may come back as several pieces or as none, and
                                // nothing is added for it when none remain.
                                List<Path3D> trimmed = EyeshotHelper.TrimPathToFace(facedictionary[plane], facedictionary[plane].Normal, path, 0, true);

                                if (trimmed != null && trimmed.Count > 0)
                                {
                                    foreach (Path3D trimmedPath in trimmed)
                                    {
                                        PartScribing scribing = new PartScribing(plane);
                                        scribing.Path3D = trimmedPath;
                                        scribing.Origin = ToolingOrigin.FromCAD;
                                        scribing.Type = PartScribingType.TypeF;
                                        // Each piece is marked as coming from CAD with type TypeF,
                                        // and -1 is passed as the second argument of AddTooling.
                                        part.AddTooling(scribing, -1);
                                    }
                                }
                            }
                        }
                    }
                    // The macro is removed even when none of its paths produced a scribing.
                    part.RemoveTooling(macro);
                }
            }
        }


        /// <summary>
        /// Only appends two round holes to holesToBeAdded and leaves the slot on the part; the
        /// caller removes it. The hole needs at least one point, since points[0] is read.
        /// </summary>
        public static void SlotToTwoHoles(PartHole hole, List<PartHole> holesToBeAdded)
        {
            // Brings the hole's points up to date with its transformations before they are read.
            hole.UpdateWithAllTransformations();
            hole.GetPlaneAfterAllTransformations();
            double x = 0;
            double y = 0;
            double z = 0;

            List<Point3D> points = new List<Point3D>();
            points.Clear();
            points.AddRange(hole.GetPoints());

            x = points[0].X;
            y = points[0].Y;
            z = points[0].Z;

            // Angle is in degrees and gives the slot direction; each new centre lies half the slot
            // length from the first point, with the Y offset taking the opposite sign to the X
            // offset. For example, point (100, 50, 0) with length 40 gives (120, 50, 0) and (80,
            // 50, 0) at angle 0, and (100, 30, 0) and (100, 70, 0) at angle 90.
            double rad = hole.Angle * Math.PI / 180;

            double deltax = (hole.Length / 2) * Math.Cos(rad);
            double deltay = (hole.Length / 2) * Math.Sin(rad);

            // deltaz stays zero, so both holes keep the first point's Z.
            double deltaz = 0;

            // Rounding to two decimals drops tiny trigonometric residues, such as the value cos
            // gives at 90 degrees, so axis-aligned slots get exact coordinates.
            double firstX = Math.Round(x + deltax, 2);
            double firstY = Math.Round(y - deltay, 2);
            double firstZ = Math.Round(z + deltaz, 2);

            double secondX = Math.Round(x - deltax, 2);
            double secondY = Math.Round(y + deltay, 2);
            double secondZ = Math.Round(z - deltaz, 2);

            // Each new hole copies the slot's Diameter, Plane and Angle and is made round; its
            // reference points use the centre at the computed point and are built with the
            // original hole.
            PartHole firstHole = new PartHole();
            firstHole.Diameter = hole.Diameter;
            firstHole.Plane = hole.Plane;
            firstHole.Angle = hole.Angle;
            firstHole.Geometry = PartHoleGeometry.Round;

            Point3D firstMainPoint = new Point3D(firstX, firstY, firstZ);
            firstHole.RefPoints = new PartHoleRefPoints(hole, firstHole.Plane, PartHoleReference.Center, firstMainPoint);

            PartHole secondHole = new PartHole();
            secondHole.Diameter = hole.Diameter;
            secondHole.Plane = hole.Plane;
            secondHole.Angle = hole.Angle;
            secondHole.Geometry = PartHoleGeometry.Round;

            Point3D secondMainPoint = new Point3D(secondX, secondY, secondZ);
            secondHole.RefPoints = new PartHoleRefPoints(hole, secondHole.Plane, PartHoleReference.Center, secondMainPoint);

            holesToBeAdded.Add(firstHole);
            holesToBeAdded.Add(secondHole);
        }

        /// <summary>
        /// Splits slot holes into pairs of round holes. With ExceptHorVer true, slots whose angle
        /// is a multiple of 90 degrees are left as they are; otherwise every slot is split.
        /// </summary>
        public static void SlotToTwoHolesPart(Part part, bool ExceptHorVer = false)
        {
            if (part == null) return;
            List<PartHole> holes = part.GetToolings().Holes;
            List<PartHole> holesToBeAdded = new List<PartHole>();

            List<PartHole> tobeRemoved = new List<PartHole>();
            if (holes != null && holes.Count > 0)
            {
                foreach (PartHole hole in holes)
                {
                    // A slot is split when its angle is not a multiple of 90 or when ExceptHorVer
                    // is false; 0 and 180 are multiples of 90 as well. For example, with
                    // ExceptHorVer true, a slot at angle 45 is split and a slot at angle 180 is
                    // kept.
                    if (!(hole.Angle == 0 || (hole.Angle % 90) == 0 || (hole.Angle % 180) == 0) || !ExceptHorVer)
                        if (hole.Geometry == PartHoleGeometry.Slot)
                        {
                            tobeRemoved.Add(hole);
                            SlotToTwoHoles(hole, holesToBeAdded);
                        }
                }
            }

            // Removal and addition wait until the scan has ended, so the list being enumerated
            // does not change inside the loop; the original slots are removed first, then the new
            // holes are added.
            if (tobeRemoved != null && tobeRemoved.Count > 0)
            {
                foreach (PartHole hole in tobeRemoved)
                {
                    part.RemoveTooling(hole);
                }
            }

            if (holesToBeAdded != null && holesToBeAdded.Count > 0)
            {
                foreach (PartHole addhole in holesToBeAdded)
                {
                    part.AddTooling(addhole);
                }
            }



        }


    }

    /// <summary>
    /// Settings for the transformation routine: Quadrant defaults to rotate180 and Origin to
    /// rotatedFromCad, while Symmetries has no default and stays null until it is set.
    /// </summary>
    class Transformations
    {
        public SymmetriesExportOptions Symmetries { get; set; }
        public QuadrantType Quadrant { get; set; } = QuadrantType.rotate180;
        public OriginType Origin { get; set; } = OriginType.rotatedFromCad;
    }
}
