/*
 * Writes one part's angle-profile data and toolings to a text file with the .asc extension. The
 * profile name, dimensions, length and material come first, then one line per contour tooling and
 * one per non-suppressed hole tooling, then two closing lines. Toolings are wrapped in Usi
 * objects, split by type, and sorted by X. The mirror and Z-rotation flags of the part, together
 * with the unequal-angle option, choose the sign characters and the flipped Y or Z coordinates
 * written for each contour.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    using Math = System.Math;
    using Encoding = System.Text.Encoding;
    using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
    public static class AngleLine
    {
        public static void Run(Part part, ExportOptions options, string exportFolderPath)
        {
            String str = exportFolderPath;
            String Directory_S = ValvoNia.Base.Tools.StringFunctions.ReplaceInvalidFileChars(part.GetProject().Name, ".");
            // The text of RoundValue follows "0." to form a custom numeric format string, which is
            // used for every X, side and axis value written below.
            String Text_S = string.Format("0.{0}", options.RoundValue);
            String ProfileType_S = part.GetProfile().Name;
            String Material_S = part.GetMaterial().Name;

            if (options.FilterProfileMaterial)
            {
                ProfileType_S = Functions.FilterString(ProfileType_S);
                Material_S = Functions.FilterString(Material_S);
            }

            var profile = part.GetProfile();

            var Thickness_L_R = profile.GetBottomFlangeThickness(false);
            var Thickness_L_T = profile.GetTopFlangeThickness(false);
            var Height_Pro = profile.GetHeight();
            var Width_L = profile.GetBottomWidth();
            // This is true only for a corner section whose height and bottom width differ by more
            // than 0.1. For example, a 100 x 50 angle qualifies and a 100 x 100 angle does not.
            Boolean RotateUnequalAngles_B = options.RotateUnequalAngles && profile.Type == SectionType.CornerShape && Math.Abs(Height_Pro - Width_L) > 0.1;

            // Directory.CreateDirectory does not fail when the folder already exists, so repeated
            // exports into the same project folder work.
            if (options.DirectoryAff)
            {
                str = Path.Combine(exportFolderPath, Directory_S);
                Directory.CreateDirectory(str);
            }

            var unitConverter = new UnitConverter();
            unitConverter.SP_Type = MeasurementType.ToolingPositioning;
            unitConverter.SP_Unite = part.Unit;

            var OperationList = new List<Usi>();

            foreach (var item in part.GetToolings().Toolings)
            {
                OperationList.Add(new Usi(item));
            }

            var TraceHole_Lt = OperationList.Where(t => t.Tooling.ToolingType == ToolingType.Hole).OrderBy(t => t.X).ToList();
            // Contours are sorted by plane, then by X. The groups built from this list keep that
            // order.
            var ContourHole_Lt = OperationList.Where(t => t.Tooling.ToolingType == ToolingType.Contour).OrderBy(t => t.Tooling.Plane).ThenBy(t => t.X).ToList();
            var FirstSide_Lt = ContourHole_Lt.Where(hole => hole.Tooling.Plane == PartPlane.Front || hole.Tooling.Plane == PartPlane.left).ToList();
            var SecondSide_Lt = ContourHole_Lt.Where(hole => hole.Tooling.Plane == PartPlane.Up || hole.Tooling.Plane == PartPlane.Down).ToList();

            // Rotation puts the Front/left contours before the Up/Down ones. Without rotation the
            // order is reversed. Contours on any other plane are not written.
            if (RotateUnequalAngles_B)
            {
                ContourHole_Lt = FirstSide_Lt.Concat(SecondSide_Lt).ToList();
            }
            else
            {
                ContourHole_Lt = SecondSide_Lt.Concat(FirstSide_Lt).ToList();
            }


            // The file is named after part.ToString() and is overwritten, not appended, using code
            // page 1250.
            using (StreamWriter outputFile = new StreamWriter(Path.Combine(str, part.ToString() + ".asc"), false, Encoding.GetEncoding(1250)))
            {

                outputFile.WriteLine("P1=" + ProfileType_S);
                outputFile.WriteLine(string.Format("P2={0}   {1}   {2}    {3}", Height_Pro, Width_L, Thickness_L_T, Thickness_L_R));

                outputFile.WriteLine("P3=" + part.GetPartProfileItem().Length);

                outputFile.WriteLine("P4=" + Material_S);

                List<RotationType> rotations = part.GetRotations().Select(r => r.Rotation).ToList();
                bool Mirrored = rotations.Contains(RotationType.MirroredLengthwise) || rotations.Contains(RotationType.MirroredLengthwiseAndOnAxis);
                bool RotatedZ = rotations.Contains(RotationType.RotatedZ);
               
                // The prefix is "+" when exactly one of two things holds: the rotation flag, or
                // mirroring without Z rotation. sideAxisSign is always the opposite character.
                String sideSign = ((RotateUnequalAngles_B ^ (Mirrored && RotatedZ == false)) == true) ? "+" : "-";
                String sideAxisSign = ((RotateUnequalAngles_B ^ (Mirrored && RotatedZ == false)) == true) ? "-" : "+";

              

                if (ContourHole_Lt != null && ContourHole_Lt.Count > 0)
                {
                    foreach (Usi hole in ContourHole_Lt)
                    {

                        // Mirroring without Z rotation measures from the far edge. With height 100
                        // and Y = -30, side is 70. In every other case side is -Y.
                        var side = Mirrored && !RotatedZ ? Height_Pro + hole.Y : -hole.Y;
                        // When exactly one of Mirrored and RotatedZ is set, the value is the width
                        // plus Z. When both or neither are set, it is -Z.
                        var AxisSide = Mirrored ^ RotatedZ ? Width_L + hole.Z : -hole.Z;

                        // Front/left contours use the side coordinate and the side sign. Up/Down
                        // contours use the axis coordinate and the axis sign.
                        if (hole.Tooling.Plane == PartPlane.Front || hole.Tooling.Plane == PartPlane.left)
                        {


                            outputFile.WriteLine("{0}{1}00018{2}{3}00{4}", sideSign, hole.Diameter, hole.X.ToString(Text_S), side.ToString(Text_S), "00000");
                        }
                        else
                        {
                            outputFile.WriteLine("{0}{1}00018{2}{3}00{4}", sideAxisSign, hole.Diameter, hole.X.ToString(Text_S), AxisSide.ToString(Text_S), "00000");
                        }
                    }
                }


                if (TraceHole_Lt != null && TraceHole_Lt.Count > 0)
                {
                    foreach (var hole in TraceHole_Lt)
                    {
                        // Suppressed holes are skipped. Every other hole is written with its text
                        // and its formatted X.
                        if (hole.Tooling.Status != ToolingStatus.Suppressed)
                        { 
                            outputFile.WriteLine("h100" + hole.Text + "-AN" + hole.X.ToString(Text_S));
                        }
                    }
                }

                // Both closing lines are written even when there are no toolings.
                outputFile.WriteLine("EISO");
                outputFile.WriteLine("EW");
            }

        }
    }
}
