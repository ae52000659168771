/*
 * Turns each part of a Cam3D project into an .ewx text file, with one copy of the same text
 * written to each target folder. Every public overload ends in the list-of-folders WritePart. That
 * method first changes the part in place through AjustData and then serializes it with EwxFile.
 * AjustData works in a fixed order: tapped-hole pre-holes, auto marks, scribing split and trim, an
 * optional rotation, tooling removal, and finally macro rotation against a CAM shape built from
 * the adjusted part. Callers therefore see the adjusted part after the call.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Interfaces;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.DDX;
using ValvoNia.Cad.DDX.Entity;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Tapping;
using ValvoNia.Cn.Extensions;
using ValvoNia.Services.Cad.Extensions;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;


namespace ValvoNia.Services.Cad.Converters
{
    public static class EwxConverter
    {
        public static void WriteParts(Cam3D c3d, string folderPath, EwxConverterOptions options = null)
        {
            // Each part is written with the same folders and options, and with no file name, so
            // every name comes from the project and part names.
            foreach (var c3dp in c3d.ProjectStructure.Parts.Items)
                WritePart(c3dp, folderPath, options);
        }

        public static void WriteParts(Cam3D c3d, List<string> folderPaths, EwxConverterOptions options = null)
        {
            foreach (var c3dp in c3d.ProjectStructure.Parts.Items)
                WritePart(c3dp, folderPaths, options);
        }

        public static void WritePart(Part c3dp, string folderPath, EwxConverterOptions options = null) =>
            WritePart(c3dp, new List<string> { folderPath }, options);

        /// <summary>
        /// A non-empty fileName replaces the derived name, and only its base name without extension
        /// is kept.
        /// </summary>
        public static void WritePart(Part c3dp, string folderPath, EwxConverterOptions options = null, string fileName = "") =>
            WritePart(c3dp, new List<string> { folderPath }, options, fileName);

        public static void WritePart(Part c3dp, List<string> folderPaths, EwxConverterOptions options = null, string fileName = "")
        {
            if (folderPaths == null)
                throw new ArgumentNullException("Folder path is required");
            if (c3dp == null)
                throw new ArgumentNullException("Part is required");

            // Adjustment must come before serialization so that the written text includes the
            // added pre-holes, trimmed scribings and removed toolings.
            AjustData(c3dp, options);

            string ewxS = new EwxFile(c3dp).ToString();
            // An empty serialization writes no file in any folder.
            if (ewxS.Length > 0)
            {
                foreach (string folderPath in folderPaths)
                {
                    // For example, project "P1" and part "B-12" give "P1_B-12.ewx", and fileName
                    // "out.txt" gives "out.ewx". Invalid file-name characters are then replaced
                    // with "_".
                    string fileName2 = "";
                    if (c3dp.GetProject() != null)
                        fileName2 += c3dp.GetProject().Name + "_";
                    fileName2 += c3dp.Name + ".ewx";
                    if (!string.IsNullOrEmpty(fileName))
                        fileName2 = Path.GetFileNameWithoutExtension(fileName) + ".ewx";
                    fileName2 = StringFunctions.ReplaceInvalidFileChars(fileName2, "_");

                    // write part to ewx file
                    File.WriteAllText(Path.Combine(folderPath, fileName2), ewxS, System.Text.Encoding.UTF8);
                }
            }
        }

        private static void AjustData(Part part, EwxConverterOptions options)
        {
            if (options != null)
            {
                if (options.TappingOptions?.Tools?.Count() > 0 && part != null)
                {
                    // Only holes whose first option has type Step are treated as tapped holes, and
                    // holes without options are skipped.
                    IEnumerable<PartHole> holes = part?.GetToolings()?.Holes?.Where(h =>
                    {
                        if (h.Options == null) return false;
                        var ho = h.Options.FirstOrDefault();
                        if (ho == null) return false;
                        return ho.Type == PartHoleOptionType.Step;
                    });
                    if (holes != null && holes.Count() > 0)
                    {
                        foreach (PartHole hol in holes)
                        {
                            // The first tool whose TappedDiameter is within 0.0001 of the hole
                            // diameter is used. For example, a hole of 10.0 matches a tool of
                            // 10.00005 but not one of 10.001.
                            TappingTool tool = options.TappingOptions.Tools
                                .Where(t => System.Math.Abs(t.TappedDiameter - hol.Diameter) < 0.0001)
                                .FirstOrDefault();
                            if (tool != null)
                            {
                                // A copy at the pre-hole diameter, with its options cleared, is
                                // added as a separate tooling. The original hole keeps its Step
                                // option and records the tool's step and pre-hole diameter.
                                PartHole holAdd = (PartHole)hol.Clone();
                                holAdd.Diameter = tool.PreHoleDiameter;
                                holAdd.Options.Clear();
                                part.AddTooling(holAdd, -1);
                                hol.Options[0].Step = tool.Step;
                                hol.Options[0].PreHoleDiameter = tool.PreHoleDiameter;
                            }
                        }
                    }
                }

                // Auto Marks
                if (options?.AutoMarkOptions != null)
                    part.AjustAutoMark(options.AutoMarkOptions);

                // for scribing line.
                if (part != null && part.GetToolings().Scribings?.Count > 0)
                {
                    foreach (var scriling in part.GetToolings()?.Scribings)
                        scriling.Split(500, 5);

                    Profile profile = part.GetProfile();
                    // For example, a flange thickness of 8, a web radius of 10, a tool holder
                    // diameter of 40 and an edge gap of 5 give 8 + 10 + 20 + 5 = 43.
                    double toolHolderArea = profile.GetFlangeThickness(false) + profile.GetWebRadius() + options.ToolHolderDiameter / 2 + options.EdgeGap;
                    // Trim cutting contour scribing line at two sides
                    part.TrimScribing(options.EdgeGap, toolHolderArea);
                }

                // These flags are passed to every macro rotation below. X is cleared only when the
                // part is rotated for a profile listed in UFlangeUpProfiles, and Y stays true.
                bool rotateYZMacroX = true;
                bool rotateYZMacroY = true;

                // open web
                if (options.UFlangeUpProfiles.Contains(part?.GetProfile()?.Name))
                {
                    part.Rotate(RotationType.XatEnd, out Transformation3D transformation, true);
                    rotateYZMacroX = false;
                }

                // clean up the new information to be sent to built lines
                List<PartTooling> toolings = part?.GetToolings() == null ? null : part.GetToolings().ToList();
                foreach (PartTooling pt in toolings)
                {
                    // On tube profiles, BloqueadoA and BloqueadoB toolings are always removed.
                    // Other toolings are removed only when RemoveBackWebToolings is set and the
                    // tooling is a Symbol on plane Y.
                    if (part != null && (part.GetProfile()?.Type == SectionType.Tube))
                    {
                        if (pt.ToolingType != ToolingType.BloqueadoB && pt.ToolingType != ToolingType.BloqueadoA)
                        {
                            if (options == null)
                                continue;
                            if (!options.RemoveBackWebToolings || !(pt.ToolingType == ToolingType.Symbol && pt.Plane == PartPlane.Y)) continue;
                        }
                        part.RemoveTooling(pt);
                    }
                    else if (pt.ToolingType != ToolingType.BloqueadoB && pt.ToolingType != ToolingType.BloqueadoA)
                    {
                        if (options == null)
                            continue;
                        if (!options.RemoveBackWebToolings || !(pt.Plane == PartPlane.Z)) continue;
                        part.RemoveTooling(pt);
                    }
                    else
                        part.RemoveTooling(pt);
                }

                // Macros are rotated only on non-tube parts. The CAM conversion runs after all
                // earlier adjustments, so each macro is rotated against the final shape.
                if (part != null && part.GetToolings()?.Macros?.Count > 0 && part.GetProfile().Type != SectionType.Tube)
                {
                    // convert part to cam for full detail of holes and steeling macros.
                    CCam cam = CamConverter.ToCam(part);

                    foreach (var macro in part.GetToolings().Macros)
                        macro.RotateMacro((ICamShape)cam.Shape, rotateYZMacroX, rotateYZMacroY);
                }
            }
        }
    }
}
