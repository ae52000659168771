/*
 * Builds three machine export files for one CAM part, all written in code page 1250 into the
 * export directory and named after the part's string form: a punching file (.DXT), an angle-line
 * file (.angle) and a drilling-line file (.DC). The constructor reads the profile dimensions,
 * material, holes, markings and breaks from the part once and stores them in properties that the
 * three writer methods share. It also orders the holes by the X, Y, Z of their first transformed
 * point. PlatePunching and AngleLine each overwrite StructHolesOrdered with their own ordering, so
 * the order a later call sees depends on which of these ran before it. PlatePunching may show a
 * modal form and throws when the user cancels it.
 */
using ValvoNia.Base.Exceptions;
using Core = ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Interfaces.Plm.Common;
using Jalvavel.Interfaces.Plm.NordaVan.Export;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    internal partial class Traitement
    {
        #region Variables

        private Core.Cad.Cam3D.ProjectStructure.Part StructPart { get; set; }
        private Core.Cad.Cam3D.ProfileItems.PartProfileItem StructProfileItem { get; set; }
        /// <summary>
        /// Nullable because it is filled from the part's tooling list; every reader checks it with
        /// ?.Count or a null test before use.
        /// </summary>
        private List<PartHole>? StructHoles { get; set; }
        private List<PartMarking>? StructMarkings { get; set; }
        private List<PartBreak>? StructBreaks { get; set; }
        private Core.Cad.Cam3D.BaseData.Profile StructProfile { get; set; }
        /// <summary>
        /// Hole order consumed by PlatePunching and AngleLine; set by the constructor and replaced
        /// again by both of those methods.
        /// </summary>
        private List<PartHole>? StructHolesOrdered { get; set; }
        private ExportOptions? Options { get; set; }
        /// <summary>
        /// Custom numeric format made of "0." followed by the text of Options.RoundValue; if
        /// RoundValue renders as "00" the format is "0.00" and 3.456 prints as "3.46", with the
        /// current culture's decimal separator.
        /// </summary>
        private string strFormat;
        /// <summary>
        /// Starts as the result passed in; PlatePunching replaces it with the form's result after
        /// an OK in manual setup, so the caller can read back the chosen tool diameters.
        /// </summary>
        public ManualSetupResult ManualSetup { get; private set; }
        #endregion Variables

        #region Methods

        #region PuVariables

        private string ProfileName { get; set; }
        private string MaterialName { get; set; }
        private string ExportDir { get; set; }
        private double ProfileLength { get; set; }
        private double ProfileHeight { get; set; }
        private double ProfileTopFlangeThickness { get; set; }
        private double ProfileBottomFlangeThickness { get; set; }
        private double ProfileBottomWidth { get; set; }
        /// <summary>
        /// True only for an unequal angle section when RotateUnequalAngles is off; AngleLine then
        /// swaps its angle/vertical prefixes and changes the hole order.
        /// </summary>
        private bool ProfileAngle { get; set; }
        private double ProfileWidth { get; set; }
        /// <summary>
        /// Read with the same GetHeight call as ProfileHeight; DrillingLine uses this copy in its
        /// header.
        /// </summary>
        private double ProfileHeight2 { get; set; }
        #endregion PuVariables

        #region Public_Methods

        /// <summary>
        /// Reads everything the writers need from the part up front, so the part's geometry must
        /// already be complete when the object is built.
        /// </summary>
        public Traitement(ExportOptions options, ManualSetupResult manualSetup, Core.Cad.Cam3D.ProjectStructure.Part part, string exportDir)
        {
            // Three of these empty lists are replaced below by the part's tooling lists; only
            // StructHolesOrdered keeps its empty list when the part has no holes.
            StructHoles = new List<PartHole>();
            StructMarkings = new List<PartMarking>();
            StructBreaks = new List<PartBreak>();
            StructHolesOrdered = new List<PartHole>();
            this.ManualSetup = manualSetup;
            Options = options;
            StructPart = part;
            ExportDir = exportDir;
            StructProfile = StructPart.GetProfile();
            ProfileHeight = StructProfile.GetHeight();
            ProfileTopFlangeThickness = StructProfile.GetTopFlangeThickness();
            ProfileBottomFlangeThickness = StructProfile.GetBottomFlangeThickness();
            StructProfileItem = part.GetPartProfileItem();
            ProfileLength = StructProfileItem.Length;
            StructHoles = part.GetToolings().Holes;
            MaterialName = part.GetMaterial().Name;
            StructMarkings = part.GetToolings().Markings;
            StructBreaks = part.GetToolings().Breaks;
            ProfileBottomWidth = StructProfile.GetBottomWidth();
            ProfileName = StructProfile.Name;
            // Example: a 100 x 65 angle gives a difference of 35, above 0.1, so this is true when
            // rotation is off; a 50 x 50 angle gives false.
            ProfileAngle =
                !Options.RotateUnequalAngles &&
                StructProfile.Type == SectionType.Cornière &&
                Math.Abs(ProfileHeight - ProfileBottomWidth) > 0.1;
            ProfileWidth = StructProfile.GetWidth();
            ProfileHeight2 = StructProfile.GetHeight();

            // Filtering is applied after the names are read, so every file written later uses the
            // filtered profile and material names.
            if (options.FilterProfileMaterial)
            {
                ProfileName = ProfileName.FilterString();
                MaterialName = MaterialName.FilterString();
            }
            strFormat = string.Format("0.{0}", options.RoundValue);
            // Holes are sorted only when there is at least one; otherwise StructHolesOrdered stays
            // the empty list created above.
            if (StructHoles?.Count > 0)
            {
                List<(PartHole, double, double, double)> holesWithPoints = new List<(PartHole, double, double, double)>();
                foreach (var hole in StructHoles)
                {
                    // The transformations are applied before reading points so the sort key is the
                    // hole's position in the final part frame; points[0] throws if GetPoints
                    // yields no point.
                    hole.GetPlaneAfterAllTransformations();
                    hole.UpdateWithAllTransformations();
                    List<Point3D> points = new List<Point3D>();
                    points.AddRange(hole.GetPoints());
                    holesWithPoints.Add((hole, points[0].X, points[0].Y, points[0].Z));
                }
                // Example: holes at (10,5,0) and (10,2,0) tie on X, so the one with Y 2 comes
                // first.
                StructHolesOrdered = holesWithPoints
                    .OrderBy(tuple => tuple.Item2)
                    .ThenBy(tuple => tuple.Item3)
                    .ThenBy(tuple => tuple.Item4)
                    .Select(tuple => tuple.Item1)
                    .ToList();
            }
        }

        /// <summary>
        /// Writes the .DXT file in this order: web thickness, STRUCT type, the three tool diameter
        /// lines, a PP block of markings, the holes grouped by diameter, a TT block of contour
        /// points, and END.
        /// </summary>
        public void PlatePunching()
        {
            string strFormat = string.Format("0.{0}", Options.RoundValue);
            List<PartHole> holes = new List<PartHole>();
            List<double> diameters = new List<double>();

            if (StructHoles?.Count > 0)
            {
                // OrderBy is stable, so holes of equal diameter keep the order StructHolesOrdered
                // already had.
                StructHolesOrdered = StructHolesOrdered.OrderBy(hole => hole.Diameter).ToList();

                // Distinct diameters in ascending order, padded with zeros to at least three;
                // holes of 18 and 22 give [18, 22, 0], and with five distinct diameters only the
                // first three become tools.
                diameters = StructHolesOrdered.Select(hole => hole.Diameter).OrderBy(dm => dm).Distinct().ToList();

                while (diameters.Count < 3)
                {
                    diameters.Add(0);
                }
            }

            List<PartMarking> markings = new List<PartMarking>();
            if (StructMarkings?.Count > 0)
            {
                markings = StructMarkings.OrderBy(marking => marking.Point.X).ThenBy(marking => marking.Point.Y).ToList();
            }
            double didamter0 = 0;
            double didamter1 = 0;
            double didamter2 = 0;
            bool others = false;
            // Automatic setup takes the three smallest diameters; a part with no holes leaves the
            // list empty, so all three tools stay zero.
            if (this.Options.Setup != STP.Manual)
            {
                if (diameters != null && diameters.Count > 0)
                {
                    didamter0 = diameters[0];
                    didamter1 = diameters[1];
                    didamter2 = diameters[2];
                }
                else
                {
                    didamter0 = 0;
                    didamter1 = 0;
                    didamter2 = 0;
                }
            }
            else if (this.Options.Setup == STP.Manual)
            {
                // The form receives the padded diameter list and the previous setup; cancelling
                // throws before the file is opened, so no .DXT is written in that case.
                FormManualSetupManager form = new FormManualSetupManager(diameters, ManualSetup);
                form.Load();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    didamter0 = form.Result.DiameterT2;
                    didamter1 = form.Result.DiameterT3;
                    ManualSetup = form.Result;
                    didamter2 = form.Result.DiameterT4;
                }
                else
                {
                    throw new UserCanceledOperationException();
                }
            }
            // Maps each tool line to its diameter; the hole loop uses it to write a group header
            // whenever the diameter changes.
            Dictionary<string, double> diameterLine = new Dictionary<string, double>
            {
                ["S T2="] = didamter0,
                ["S T3="] = didamter1,
                ["S T4="] = didamter2
            };
            // The file is overwritten, not appended, on every call.
            using (StreamWriter writer = new StreamWriter(Path.Combine(ExportDir, $"{StructPart}.DXT"), false, Encoding.GetEncoding(1250)))
            {
                writer.WriteLine($"S T5={StructProfile.GetWebThickness()}");
                writer.WriteLine("S TYPE=STRUCT");
                // A tool with diameter zero is written as its key with an empty value.
                if (didamter0 == 0)
                {
                    writer.WriteLine("S T2=");
                }
                else
                {
                    writer.WriteLine($"S T2={didamter0}");
                }
                if (didamter1 == 0)
                {
                    writer.WriteLine("S T3=");
                }
                else
                {
                    writer.WriteLine($"S T3={didamter1}");
                }
                if (didamter2 == 0)
                {
                    writer.WriteLine("S T4=");
                }
                else
                {
                    writer.WriteLine($"S T4={didamter2}");
                }
                if (markings != null && markings.Count > 0)
                {
                    writer.WriteLine("PP");
                    foreach (var marking in markings)
                    {
                        if (marking.Status != ToolingStatus.Error)
                        {
                            // With exactly one rotation of type InversedZ, each marking's Y is
                            // shifted down by its height: Y 40 with height 10 prints as 30.
                            List<Cam3DItemRotation> rotation = StructPart.GetRotations();
                            double offset = 0;
                            if (rotation != null && rotation.Count == 1 && rotation[0].Rotation == RotationType.InversedZ)
                            {
                                offset = marking.Height;
                            }
                            if (marking.Type == PartMarkingType.Rectangle)
                            {
                                writer.WriteLine($"M X={marking.Point.X.ToString(strFormat)} Y={(marking.Point.Y - offset).ToString(strFormat)}");
                            }
                            else
                            {
                                writer.WriteLine($"M X={marking.Point.X.ToString(strFormat)} Y={(marking.Point.Y - offset).ToString(strFormat)}");
                            }
                        }
                    }
                }
                if (StructHolesOrdered != null && StructHolesOrdered.Count > 0)
                {
                    double diameter = 0;
                    others = false;
                    foreach (var hole in StructHolesOrdered)
                    {
                        // A hole is written when it is not in error, or when it has Mouse geometry
                        // even in error, and only if it has path curves and reference points.
                        if (hole.Status != ToolingStatus.Error || hole.Geometry == PartHoleGeometry.Mouse)
                        {
                            if (hole.Path3D?.Curves != null && hole.Path3D?.Curves.Count > 0)
                            {
                                if (hole.RefPoints?.NbPoints > 0)
                                {
                                    hole.GetPlaneAfterAllTransformations();
                                    hole.UpdateWithAllTransformations();
                                    List<Point3D> points = new List<Point3D>();
                                    points.AddRange(hole.GetPoints());
                                    // The diameter starts at 0 and the list is sorted by diameter,
                                    // so a header is written once per diameter group: 18, 18, 22
                                    // gives a header before the first 18 and before the 22.
                                    if (hole.Diameter != diameter)
                                    {
                                        diameter = hole.Diameter;
                                        foreach (var dLine in diameterLine)
                                        {
                                            // Every tool whose diameter matches writes its header,
                                            // so equal tool values write several lines; a match on
                                            // T3 writes an empty line instead of the key.
                                            if (dLine.Value == diameter)
                                            {
                                                if (dLine.Key == "S T3=")
                                                {
                                                    writer.WriteLine("");
                                                }
                                                else
                                                {
                                                    writer.WriteLine($"{dLine.Key}");
                                                }
                                            }
                                        }
                                    }
                                    // A hole whose diameter none of the three tools cover is
                                    // collected into the local list instead of being written.
                                    others = hole.Diameter != didamter0 && hole.Diameter != didamter1 && hole.Diameter != didamter2;
                                    if (!others)
                                    {
                                        writer.WriteLine($"M X={points[0].X.ToString(strFormat)} Y={points[0].Y.ToString(strFormat)}");
                                    }
                                    else
                                    {
                                        holes.Add(hole);
                                    }
                                }
                            }
                        }
                    }
                }
                // The contour block lists the start point of every curve of each contour, printed
                // without strFormat.
                writer.WriteLine("TT");
                if (StructPart.GetToolings() != null && StructPart.GetToolings().Count > 0)
                {
                    if (StructPart.GetToolings().Contours != null && StructPart.GetToolings().Contours.Count > 0)
                    {
                        foreach (var curve in StructPart.GetToolings().Contours)
                        {
                            foreach (var point in curve.Path3D.Curves)
                            {
                                writer.WriteLine($"M X={point.StartPoint.X} Y={point.StartPoint.Y}");
                            }
                        }
                    }

                }
                writer.WriteLine("END");
            }
        }

        /// <summary>
        /// Writes the .angle file: profile and material headers, then one line per usable hole,
        /// then one line per marking, then the TIG header and footer lines.
        /// </summary>
        public void AngleLine()
        {
            List<PartMarking> markings = new List<PartMarking>();
            if (StructMarkings?.Count > 0)
            {
                // Markings on Top/Bottom come first, then Left/Right, then any other plane, each
                // group sorted by X and then Y.
                markings = StructMarkings
                            .OrderBy(marking =>
                            {
                                if (marking.Plane == PartPlane.Top || marking.Plane == PartPlane.Bottom) return 0;
                                if (marking.Plane == PartPlane.Left || marking.Plane == PartPlane.Right) return 1;
                                return 2;
                            })
                            .ThenBy(marking => marking.Point.X)
                            .ThenBy(marking => marking.Point.Y)
                            .ToList();
            }

            if (StructHoles?.Count > 0)
            {
                // Left/Right holes first, then Top/Bottom, then others; the stable sort keeps
                // StructHoles' own order inside each group, not the constructor's X/Y/Z order.
                StructHolesOrdered = StructHoles.OrderBy(hole =>
                {
                    if (hole.Plane == PartPlane.Right || hole.Plane == PartPlane.Left) return 0;
                    if (hole.Plane == PartPlane.Top || hole.Plane == PartPlane.Bottom) return 1;
                    return 2;
                }).ToList();

                List<PartHole> holesTopBottom = StructHoles.Where(hole => hole.Plane == PartPlane.Top || hole.Plane == PartPlane.Bottom).ToList();
                List<PartHole> holesLeftRight = StructHoles.Where(hole => hole.Plane == PartPlane.Right || hole.Plane == PartPlane.Left).ToList();

                // For an unrotated unequal angle, holes on planes other than the four sides are
                // left out of the list.
                if (ProfileAngle)
                {
                    StructHolesOrdered = holesLeftRight.Concat(holesTopBottom).ToList();
                }
            }

            using StreamWriter writer = new StreamWriter(Path.Combine(ExportDir, $"{StructPart}.angle"), false, Encoding.GetEncoding(1250));

            // Header lines: profile name, then TIG_WELD_FIRST filled with height, bottom width and
            // the two flange thicknesses, then the material and the design length.
            writer.WriteLine(PROFIL_TYPE + ProfileName);
            {
                // Sign multipliers for the written coordinates; they change only when the part has
                // exactly one rotation.
                int front = 1;
                int back = 1;

                List<Cam3DItemRotation> rotations;
                bool isTopDown = false;

                writer.WriteLine(string.Format(TIG_WELD_FIRST, ProfileHeight, ProfileBottomWidth, ProfileTopFlangeThickness, ProfileBottomFlangeThickness));
                writer.WriteLine(NS + MaterialName);
                writer.WriteLine(string.Format(DESIGN_LENGTH, StructProfileItem.Length));

                rotations = StructPart.GetRotations();
                // InversedZ sets back to -1 and marks the part as top-down; R2Z sets front to -1;
                // no rotation or several rotations leave both at 1.
                if (rotations is not null && rotations.Count == 1)
                {
                    if (rotations[0].Rotation == RotationType.InversedZ)
                    {
                        isTopDown = true;
                        back = -1;
                    }

                    if (rotations[0].Rotation == RotationType.R2Z)
                    {
                        front = -1;
                    }
                }

                if (StructHolesOrdered?.Count > 0)
                {
                    foreach (PartHole hole in StructHolesOrdered)
                    {
                        if (hole.Status != ToolingStatus.Error || hole.Geometry == PartHoleGeometry.Mouse)
                        {
                            if (hole.Path3D?.Curves is not null && hole.Path3D?.Curves.Count > 0)
                            {
                                if (hole.RefPoints?.NbPoints > 0)
                                {
                                    hole.GetPlaneAfterAllTransformations();

                                    hole.UpdateWithAllTransformations();

                                    List<Point3D> points = new();
                                    points.AddRange(hole.GetPoints());

                                    // Top/Bottom holes use Y: Y 25 prints as -25 unrotated and as
                                    // 25 under InversedZ; continue skips the side-plane branch.
                                    if (hole.Plane == PartPlane.Top || hole.Plane == PartPlane.Bottom)
                                    {
                                        if (ProfileAngle || isTopDown)
                                        {
                                            writer.Write(TIG_ANGLE);
                                        }
                                        else
                                        {
                                            writer.Write(TIG_VERTICAL);
                                        }

                                        writer.WriteLine($"{string.Format(TIG_DIAMETER, hole.Diameter, (points[0].X).ToString(strFormat))}" +
                                                         $"{TIG_Y}{(-points[0].Y * back).ToString(strFormat)}");

                                        continue;
                                    }

                                    // Side holes swap the two prefixes and use Z: Z 30 prints as
                                    // -30 unrotated and as 30 under R2Z or InversedZ; holes on
                                    // other planes write nothing.
                                    if (hole.Plane == PartPlane.Right || hole.Plane == PartPlane.Left)
                                    {
                                        if (ProfileAngle || isTopDown)
                                        {
                                            writer.Write(TIG_VERTICAL);
                                        }
                                        else
                                        {
                                            writer.Write(TIG_ANGLE);
                                        }

                                        writer.WriteLine($"{string.Format(TIG_DIAMETER, hole.Diameter, (points[0].X).ToString(strFormat))}" +
                                                         $"{TIG_Y}{(-points[0].Z * back * front).ToString(strFormat)}");
                                    }
                                }
                            }
                        }
                    }
                }

                if (markings is not null && markings.Count > 0)
                {
                    foreach (PartMarking marking in markings)
                    {
                        if (marking.Status != ToolingStatus.Error)
                        {
                            // Marking X uses ZERO_STRFORMAT filled with 0 rather than strFormat,
                            // so its rounding does not follow Options.RoundValue.
                            writer.WriteLine($"{TIG_MARKING}{marking.Text}{TIG_MARKING_X}{(marking.Point.X).ToString(string.Format(ZERO_STRFORMAT, 0))}");
                        }
                    }
                }

                writer.WriteLine(TIG_HEADER);
                writer.WriteLine(TIG_FOOTER);
            }
        }

        /// <summary>
        /// Writes the .DC file: a dimension header with the quantity, top/bottom, right and left
        /// hole sections each sorted by diameter, a breaks section, and the closing FIN line.
        /// </summary>
        public void DrillingLine(double quantity)
        {
            using StreamWriter writer = new StreamWriter(Path.Combine(ExportDir, $"{StructPart}.DC"), false, Encoding.GetEncoding(1250));

            {
                writer.WriteLine(string.Format(HDR_DIM, ProfileWidth, ProfileHeight2,
                    ProfileLength, quantity));

                List<PartHole> holesTopBottom = new(), holesLeft = new(), holesRight = new();

                if (StructHoles?.Count > 0)
                {
                    // Reads StructHoles directly, so this output does not depend on the orderings
                    // set by the other writers.
                    foreach (PartHole hole in StructHoles)
                    {
                        if (hole.Status != ToolingStatus.Error || hole.Geometry == PartHoleGeometry.Mouse)
                        {
                            if (hole.Path3D?.Curves is not null && hole.Path3D?.Curves.Count > 0)
                            {
                                if (hole.RefPoints?.NbPoints > 0)
                                {
                                    hole.GetPlaneAfterAllTransformations();

                                    hole.UpdateWithAllTransformations();

                                    // Top and Bottom go to one list and Right to another, with
                                    // continue skipping the add below; Left breaks out to reach
                                    // holesLeft.Add; any other plane is skipped by the default
                                    // continue.
                                    switch (hole.Plane)
                                    {
                                        case PartPlane.Top:
                                            holesTopBottom.Add(hole);
                                            continue;
                                        case PartPlane.Bottom:
                                            holesTopBottom.Add(hole);
                                            continue;
                                        case PartPlane.Right:
                                            holesRight.Add(hole);
                                            continue;
                                        case PartPlane.Left:
                                            break;
                                        default:
                                            continue;
                                    }
                                    holesLeft.Add(hole);
                                }
                            }
                        }
                    }
                }
                // Stable sorts by diameter, so equal diameters keep StructHoles' order.
                holesTopBottom = holesTopBottom.OrderBy(hole => hole.Diameter).ToList();
                holesLeft = holesLeft.OrderBy(hole => hole.Diameter).ToList();
                holesRight = holesRight.OrderBy(hole => hole.Diameter).ToList();

                if (holesTopBottom is not null && holesTopBottom.Count > 0)
                {
                    writer.WriteLine(AREAS_START);

                    // The -1 start ensures the first hole always writes its diameter line, even
                    // for a diameter of 0.
                    double diameter = -1;

                    foreach (var hole in holesTopBottom)
                    {
                        if (hole.Diameter != diameter)
                        {
                            writer.WriteLine(AREAS_DIAMETER + hole.Diameter.ToString(strFormat));
                        }

                        List<Point3D> points = new List<Point3D>();
                        points.AddRange(hole.GetPoints());

                        // Top/bottom holes are located by X and Y; the right and left sections
                        // below use X and Z instead.
                        writer.WriteLine(AREAS_POINT + points[0].X.ToString(strFormat)
                            + AREAS_Y + points[0].Y.ToString(strFormat));

                        diameter = hole.Diameter;
                    }
                }
                if (holesRight is not null && holesRight.Count > 0)
                {
                    writer.WriteLine(ALESAGE_START);

                    double diameter = -1;

                    foreach (var hole in holesRight)
                    {
                        if (hole.Diameter != diameter)
                        {
                            writer.WriteLine(AREAS_DIAMETER + hole.Diameter.ToString(strFormat));
                        }

                        List<Point3D> points = new List<Point3D>();
                        points.AddRange(hole.GetPoints());

                        writer.WriteLine(AREAS_POINT + points[0].X.ToString(strFormat)
                            + AREAS_Y + points[0].Z.ToString(strFormat));

                        diameter = hole.Diameter;
                    }
                }
                if (holesLeft is not null && holesLeft.Count > 0)
                {
                    writer.WriteLine(FRAISAGE_START);

                    double diameter = -1;

                    foreach (var hole in holesLeft)
                    {
                        if (hole.Diameter != diameter)
                        {
                            writer.WriteLine(AREAS_DIAMETER + hole.Diameter.ToString(strFormat));
                        }

                        List<Point3D> points = new List<Point3D>();
                        points.AddRange(hole.GetPoints());

                        writer.WriteLine(AREAS_POINT + points[0].X.ToString(strFormat)
                            + AREAS_Y + points[0].Z.ToString(strFormat));

                        diameter = hole.Diameter;
                    }
                }
                // Breaks section: no breaks (null or empty) writes COUPES_OUVERT followed by the
                // length line.
                writer.WriteLine(COUPES_LIGNES);

                if (StructBreaks is not null)
                {
                    if (StructBreaks.Count == 0)
                    {
                        writer.WriteLine(COUPES_OUVERT);

                        writer.WriteLine(string.Format(COUPES_LENGTH, ProfileLength));
                    }
                    else if (StructBreaks.Count == 1)
                    {
                        // A single break off the Top/Bottom planes is treated like no break; on
                        // those planes, the Top side writes its angle line before the length, and
                        // the Bottom side writes the open line before a combined length and angle
                        // line.
                        if (StructBreaks[0].Plane != PartPlane.Top && StructBreaks[0].Plane != PartPlane.Bottom)
                        {
                            writer.WriteLine(COUPES_OUVERT);

                            writer.WriteLine(string.Format(COUPES_LENGTH, ProfileLength));
                        }
                        else if (StructBreaks[0].Side == PartBreakSide.Top) // Côté Top ?
                        {
                            writer.WriteLine(string.Format(COUPES_TOP_X, StructBreaks[0].WebAngle));

                            writer.WriteLine(string.Format(COUPES_LENGTH, ProfileLength));
                        }
                        else if (StructBreaks[0].Side == PartBreakSide.Bottom) // Côté Bottom ?
                        {
                            writer.WriteLine(COUPES_OUVERT);

                            writer.WriteLine(string.Format(COUPES_BOT_X_LENGTH, ProfileLength, StructBreaks[0].WebAngle));
                        }
                    }
                    else
                    {
                        // With several breaks each writes one line by side and plane; a break
                        // whose Side is neither Top nor Bottom writes nothing.
                        foreach (var br in StructBreaks)
                        {
                            if (br.Side == PartBreakSide.Top) // Côté Top ?
                            {
                                if (br.Plane == PartPlane.Top || br.Plane == PartPlane.Bottom)
                                {
                                    writer.WriteLine(string.Format(COUPES_TOP_X, br.WebAngle));
                                }
                                else // Autres
                                {
                                    writer.WriteLine(COUPES_OUVERT);
                                }
                            }
                            else if (br.Side == PartBreakSide.Bottom) // Côté Bottom ?
                            {
                                if (br.Plane == PartPlane.Top || br.Plane == PartPlane.Bottom)
                                {
                                    writer.WriteLine(string.Format(COUPES_BOT_X_LENGTH, ProfileLength, br.WebAngle));
                                }
                                else // Autres
                                {
                                    writer.WriteLine(string.Format(COUPES_LENGTH, ProfileLength));
                                }
                            }
                        }
                    }
                }
                else
                {
                    writer.WriteLine(COUPES_OUVERT);
                    writer.WriteLine(string.Format(COUPES_LENGTH, ProfileLength));
                }

                // The closing line is written even when no hole section was written.
                writer.WriteLine(FIN);
            }
        }
        #endregion Public_Methods
        #endregion Methods
    }

}
