/*
 * Writes a punching program for one part to a ".ls" text file. Each tooling is wrapped in a Usi
 * record, then markings and holes are split out, and up to three punch diameters are chosen,
 * either automatically or through a manual setup dialog. The file then gets header lines, marking
 * positions, holes grouped by diameter and the start point of each contour curve, in that order.
 * When manual setup is used, its result is written back into the options for later runs. Segments
 * is a plain holder of start and end coordinates.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    using Encoding = System.Text.Encoding;
    using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
    public static class PlatePunching
    {
        public static void Run(Part part, ExportOptions options, string exportFolderPath)
        {
            bool automatic = options.Setup == STP.Automatic;

            // Builds a fixed-point format string from the rounding setting; for example,
            // RoundValue 2 gives "F2", so 12.345 is written as 12.35 (formatting follows the
            // current culture).
            string fileNameFormat = $"F{options.RoundValue}";

            double diameterT2 = 0;
            double diameterT3 = 0;
            double diameterT4 = 0;
            Profile profile = part.GetProfile();

            double heightWeb = profile.GetHeight();

            // Despite its name, this holds the target folder; the file name is appended when the
            // writer is opened.
            string fileName = exportFolderPath;
            
            if (options.DirectoryAff)
            {
                string completeDirectory = part.GetProject().Name.ReplaceInvalidFileChars();

                fileName = Path.Combine(exportFolderPath, completeDirectory);

                // CreateDirectory does nothing if the folder already exists, so repeated exports
                // into the same project folder do not fail.
                System.IO.Directory.CreateDirectory(fileName);
            }

            UnitConverter unitMillimeter = new UnitConverter() { SP_Type = MeasurementType.Dimension, SP_Unite = part.Unit };

            List<Usi> markers = new List<Usi>();

            foreach (var tooling in part.GetToolings().Toolings)
            {
                markers.Add(new Usi(tooling));
            }

            // Markings are ordered by X and then Y, so they are written in order along the part.
            var markingTools = markers.Where(t => t.Tooling.ToolingType == ToolingType.Marking).OrderBy(t => t.X).ThenBy(t => t.Y).ToList();

            // Holes are ordered by diameter first, which keeps equal diameters next to each other;
            // the writing loop relies on this to emit one tool line per diameter group.
            var holeTools = markers.Where(t => t.Tooling.ToolingType == ToolingType.Hole).OrderBy(t => t.Diameter).ThenBy(t => t.X).ToList();

            List<double> diameters = new List<double>();

            if (holeTools != null && holeTools.Count > 0)
            {
                // This scans all wrappers, but only hole wrappers get a non-zero diameter from the
                // Usi constructor. Distinct keeps the ascending order, so holes of 22, 13, 22 and
                // 17 give [13, 17, 22].
                diameters =
                    markers.Where(hole => hole.Diameter > 0).Select(hole => hole.Diameter).OrderBy(dm => dm).Distinct().ToList();
            }

            // Pads the list to three entries with zeros so the indexing below cannot go out of
            // range; a single diameter of 13 becomes [13, 0, 0]. When there are more than three
            // diameters, automatic mode keeps only the three smallest.
            while (diameters.Count < 3)
            {
                diameters.Add(0);
            }

            if (automatic)
            {
                diameterT2 = diameters[0];
                diameterT3 = diameters[1];
                diameterT4 = diameters[2];
            }
            else
            {
                // The dialog receives the candidate diameters and the previous manual setup.
                // Cancelling throws before any file is opened, so no partial output is left
                // behind.
                FormManualSetupManager manualSetup = new FormManualSetupManager(diameters, options.ManualSetup);
                manualSetup.Load();

                if (manualSetup.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    throw new UserCanceledOperationException();

                diameterT2 = manualSetup.Result.DiameterT2;

                options.ManualSetup = manualSetup.Result;

                diameterT3 = manualSetup.Result.DiameterT3;
                diameterT4 = manualSetup.Result.DiameterT4;
            }

            // The file is named after the part's string form, is overwritten rather than appended,
            // and is encoded with code page 1250.
            using (StreamWriter sw = new StreamWriter(Path.Combine(fileName, $"{part}.ls"), false, Encoding.GetEncoding(1250)))
            {
                sw.WriteLine($"PROG1;{profile.GetWebThickness(false)}");
                sw.WriteLine("VAMPIRE");
                // A zero diameter marks an empty tool slot and is written as a blank value.
                sw.WriteLine($"PPT2={(diameterT2 == 0 ? "" : diameterT2.ToString())}");
                sw.WriteLine($"PPT3={(diameterT3 == 0 ? "" : diameterT3.ToString())}");
                sw.WriteLine($"PPT4={(diameterT4 == 0 ? "" : diameterT4.ToString())}");
                if (markingTools != null && markingTools.Count > 0)
                {
                    sw.WriteLine("PPREP");
                    foreach (Usi hole in markingTools)
                    {
                        if (((PartMarking)hole.Tooling).Status != ToolingStatus.Unused)
                        {
                            List<Cam3DItemRotation> rotations = part.GetRotations();
                            double correction = 0;
                            // The marking height is subtracted only when the part has exactly one
                            // rotation and that rotation is Rotation_3.
                            if (rotations != null && rotations.Count == 1 && rotations[0].Rotation == RotationType.Rotation_3)
                            {
                                correction = ((PartMarking)hole.Tooling).Height;
                            }

                            // Y is shifted by the web height; for example, heightWeb 200, Y -50
                            // and correction 10 give Y140.
                            sw.WriteLine($"PB100;X{hole.X.ToString(fileNameFormat)};Y{(heightWeb + hole.Y - correction).ToString(fileNameFormat)}");
                        }
                    }
                }
                if (holeTools != null && holeTools.Count > 0)
                {
                    // Because this starts at 0, the first matching hole always produces a tool
                    // line.
                    double actualDiameter = 0;
                    foreach (Usi hole in holeTools)
                    {
                        // Holes whose diameter is not assigned to any slot are left out of the
                        // program.
                        if (hole.Diameter == diameterT2 || hole.Diameter == diameterT3 || hole.Diameter == diameterT4)
                        {
                            if (hole.Diameter != actualDiameter)
                            {
                                // If two slots share a diameter, the lower slot number wins. Holes
                                // of 13, 13 and 17 with T2=13 and T3=17 produce PPT2, two PB100
                                // lines, PPT3 and then one PB100 line.
                                sw.WriteLine($"PPT{(hole.Diameter == diameterT2 ? 2 : hole.Diameter == diameterT3 ? 3 : 4)}");
                            }

                            actualDiameter = hole.Diameter;

                            sw.WriteLine($"PB100;X{hole.X.ToString(fileNameFormat)};Y{(heightWeb + hole.Y).ToString(fileNameFormat)}");
                        }
                    }
                }

                sw.WriteLine("PE1");

                foreach (var contourTool in part.GetToolings().Contours)
                {
                    foreach (var curve3D in contourTool.Path3D.Curves)
                    {
                        // Contour start points use default number formatting and do not apply the
                        // rounding format used for holes and markings.
                        sw.WriteLine($"PB100;X{curve3D.StartPoint.X.ToString()};Y{(heightWeb + curve3D.StartPoint.Y).ToString()}");
                    }
                }

                sw.WriteLine("PFN");
            }
        }
    }


    internal class Segments
    {
        public Segments() { }
        private double endX;

        private double endY;

        private double startX;

        private double startY;

        public double StartX
        {
            get { return startX; }
            set { startX = value; }
        }
        public double StartY
        {
            get { return startY; }
            set { startY = value; }
        }
        public double EndX
        {
            get { return endX; }
            set { endX = value; }
        }
        public double EndY
        {
            get { return endY; }
            set { endY = value; }
        }
    }

    /// <summary>
    /// Flattens a tooling into plain fields according to its type. Fields that do not apply to that
    /// type keep their default of 0 or null.
    /// </summary>
    internal class Usi
    {
        public Usi() { }
        /// <summary>
        /// Each cast assumes that ToolingType matches the tooling's runtime type. Any other tooling
        /// type keeps only the reference.
        /// </summary>
        public Usi(PartTooling partTooling)
        {
            this.tooling = partTooling;

            switch (partTooling.ToolingType)
            {
                case ToolingType.Hole:
                    var hole = (PartHole)partTooling;

                    // Only the first point from GetPoints is used as the hole position, and the
                    // method is called once for each coordinate.
                    x = hole.GetPoints()[0].X;

                    y = hole.GetPoints()[0].Y;

                    z = hole.GetPoints()[0].Z;

                    this.diameter = hole.Diameter;

                    break;

                case ToolingType.Marking:
                    var marking = (PartMarking)partTooling;

                    x = marking.Point.X;

                    y = marking.Point.Y;

                    z = marking.Point.Z;

                    this.text = marking.Text;

                    break;

                case ToolingType.Break:
                    // For a break, only the two angles are recorded; the position and diameter
                    // stay at 0, so a break never adds a diameter.
                    var cut = (PartBreak)partTooling;

                    webAngle = cut.WebAngle;

                    flangeAngle = cut.FlangeAngle;

                    break;
            }
        }

        private double x;

        private double y;

        private double z;

        private double diameter;

        private double webAngle;

        private double flangeAngle;

        private string text;

        private PartTooling tooling;

        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public double Z
        {
            get { return z; }
            set { z = value; }
        }
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }
        public double WebAngle
        {
            get { return webAngle; }
            set { webAngle = value; }
        }
        public double FlangeAngle
        {
            get { return flangeAngle; }
            set { flangeAngle = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public PartTooling Tooling
        {
            get { return tooling; }
            set { tooling = value; }
        }
    }
}
