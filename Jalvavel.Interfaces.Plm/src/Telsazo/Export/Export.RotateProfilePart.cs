/*
 * Reorients profile parts for export, computes a chuck depth for a rail, builds export paths and
 * decides which fnc parameters are exported, using the shared fields options, benchWorkArea and
 * fnc. RotateProfilePart combines the bundle's symmetry with a symmetry chosen per section type
 * from the export options into two flip flags. It clears the part's transformations, adds
 * rotations and offsets, applies them, and then passes the same flags to the part's macros and
 * break data. The path helpers return an empty result when the output directory does not exist and
 * combine sanitized names with that directory otherwise.
 */
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Optimizing;
using System;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cn.Extensions;
using ValvoNia.Services.Cad.Plate;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Parameters;
using static System.Net.Mime.MediaTypeNames;
using ValvoNia.Base.Attributes;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
    /// <summary>
    /// The class for the project export implementation
    /// </summary>
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// The method is to reorientate the positions on profile parts
        /// </summary>
        /// <param name="bundle">The common nesting bundle data</param>
        /// <param name="part">The project part</param>
        private void RotateProfilePart(
            BarNestingItem bundle,
            Part part)
        {
            // clear all transformations
            part.ClearAllTransformations();

            // Stays 0 when the part has no profile item, so the X offsets added below then shift
            // the part by zero.
            double profileLength = 0;

            var profile = part.GetProfile();

            var profileItem = part.GetProfileItem();

            if (profileItem != null)
            {
                profileLength = profileItem.Length;
            }

            bool changeX = false;
            bool changeY = false;

            // SymmetryType.None and any value not listed leave both flags unchanged.
            switch (bundle.Symmetry)
            {
                case SymmetryType.X:
                    changeX = !changeX;
                    break;
                case SymmetryType.Y:
                    changeY = !changeY;
                    break;
                case SymmetryType.XY:
                    changeX = !changeX;
                    changeY = !changeY;
                    break;
            }

            // the symmetrie of the profiles
            SymmetryType symmetryType = SymmetryType.None;

            if (profile != null)
            {
                // Each listed section type reads its own setting from options.Export.Symmetries;
                // any other section type gets None and adds no flip.
                switch (profile.Type)
                {
                    case SectionType.I:
                        {
                            symmetryType = options.Export.Symmetries.IProfileSymmetry;
                            break;
                        }
                    case SectionType.U:
                        {
                            symmetryType = options.Export.Symmetries.UProfileSymmetry;
                            break;
                        }
                    case SectionType.RO:
                        {
                            symmetryType = options.Export.Symmetries.ROProfileSymmetry;
                            break;
                        }
                    case SectionType.M:
                        {
                            symmetryType = options.Export.Symmetries.MProfileSymmetry;
                            break;
                        }
                    case SectionType.B:
                        {
                            symmetryType = options.Export.Symmetries.BProfileSymmetry;
                            break;
                        }
                    case SectionType.L:
                        {
                            symmetryType = options.Export.Symmetries.LProfileSymmetry;
                            break;
                        }
                    case SectionType.W:
                        {
                            symmetryType = options.Export.Symmetries.WProfileSymmetry;
                            break;
                        }
                    case SectionType.C:
                        {
                            symmetryType = options.Export.Symmetries.CProfileSymmetry;
                            break;
                        }
                    case SectionType.T:
                        {
                            symmetryType = options.Export.Symmetries.TProfileSymmetry;
                            break;
                        }
                    default:
                        {
                            symmetryType = SymmetryType.None;
                            break;
                        }
                }

                // The profile symmetry is only applied when a profile exists. The later checks on
                // profile.Type treat a missing profile like a section other than L.
                switch (symmetryType)
                {
                    case SymmetryType.X:
                        {
                            changeX = !changeX;
                            break;
                        }
                    case SymmetryType.Y:
                        {
                            changeY = !changeY;
                            break;
                        }
                    case SymmetryType.XY:
                        {
                            changeX = !changeX;
                            changeY = !changeY;
                            break;
                        }
                }
            }

            // Both Z-rotating branches add an X offset of profileLength, while the X-only branch
            // adds none. When both flags are set, non-L sections get the single combined X180 and
            // Z180 rotation, and L sections get X90 followed by Z180.
            if (changeY && changeX)
            {
                if (profile?.Type != SectionType.L)
                {
                    part.AddRotation(RotationType.X180AndZ180);
                }
                else
                {
                    part.AddRotation(RotationType.RotationX90Positive);
                    part.AddRotation(RotationType.RotationZ180Positive);
                }

                part.AddOffset(new Cam3DItemOffset(new Vector3D(profileLength, 0.0, 0.0)));
            }
            else if (changeY)
            {
                part.AddRotation(RotationType.RotationZ180Positive);
                part.AddOffset(new Cam3DItemOffset(new Vector3D(profileLength, 0.0, 0.0)));
            }
            else if (changeX)
            {
                part.AddRotation(RotationType.RotationX180Positive);
            }

            // Applies the rotations and offsets collected since ClearAllTransformations at the top
            // of the method. Because of that clear, repeated calls on the same part do not stack
            // earlier transformations.
            part.ApplyAllTransformations();

            // The null-conditional chain makes the count comparison false when toolings or macros
            // are null, so nothing is rotated. Each macro receives the CAM shape of the profile
            // item together with the same flags used for the part.
            if (part.GetToolings()?.Macros?.Count > 0)
            {
                part.GetToolings().Macros.ForEach(x => x.RotateMacro(CamConverter.GetCamShape(profileItem), changeX, changeY));
            }

            if (part.GetToolings()?.Breaks?.Count > 0)
            {
                foreach (var breaks in part.GetToolings().Breaks)
                {
                    // L sections skip every break adjustment. An X flip negates both the web and
                    // flange angles. A Y flip negates the web angle again and swaps Left and
                    // Right, and any other side stays as it is. With both flags set, the web angle
                    // is negated twice and ends unchanged, while the flange angle and the side
                    // flip once.
                    if (changeX && profile?.Type != SectionType.L)
                    {
                        if (breaks.WebAngle != 0)
                        {
                            breaks.WebAngle *= -1;
                        }

                        if (breaks.FlangeAngle != 0)
                        {
                            breaks.FlangeAngle *= -1;
                        }
                    }

                    if (changeY && profile?.Type != SectionType.L)
                    {
                        if (breaks.WebAngle != 0)
                        {
                            breaks.WebAngle *= -1;
                        }

                        if (breaks.Side == PartBreakSide.Left)
                        {
                            breaks.Side = PartBreakSide.Right;
                        }
                        else if (breaks.Side == PartBreakSide.Right)
                        {
                            breaks.Side = PartBreakSide.Left;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the top Z position for top and botton part on the same barbeam and the same work bench
        /// </summary>
        /// <param name="rail">The rail data</param>
        /// <param name="isBottom">Check if the actual rail is the bottom rail</param>
        /// <param name="noHeight">The height for part with empty geometry</param>
        /// <returns></returns>
        private double GetChuckDeepthByPart(Rail rail, bool isBottom, double noHeight)
        {
            // A work area of NONE is handled as Bottom. The change is made on a local copy, so the
            // benchWorkArea field keeps its value.
            BenchWorkArea plateWorkArea = this.benchWorkArea;
            double num = 0.0;
            if (plateWorkArea == BenchWorkArea.NONE)
            {
                plateWorkArea = BenchWorkArea.Bottom;
            }

            // Only with magnet parking enabled is a Bottom area with noHeight > 0 promoted. Above
            // half the rail height it becomes Top, otherwise TOP_AND_BOTTOM. With RailHeight 100,
            // noHeight 60 gives Top and noHeight 40 gives TOP_AND_BOTTOM.
            if (this.fnc.Parameters.MagnetParking > 0.0)
            {
                if (plateWorkArea == BenchWorkArea.Bottom && noHeight > 0.0)
                {
                    if (noHeight > this.fnc.Parameters.RailHeight / 2.0)
                    {
                        plateWorkArea = BenchWorkArea.Top;
                    }
                    else
                    {
                        plateWorkArea = BenchWorkArea.TOP_AND_BOTTOM;
                    }
                }
            }

            // An activated magnet on the requested side returns its Y unchanged. Otherwise a
            // negative value is derived from the work area, and a work area with no matching case
            // leaves 0.
            if (isBottom)
            {
                if (rail.BottomMagnet.IsActivated)
                {
                    num = rail.BottomMagnet.Y;
                }
                else
                {
                    // For the bottom rail, Top and Bottom give -1. TOP_AND_BOTTOM with parking
                    // gives -(TopMagnet.Y - parking) when the top magnet is active, else
                    // -(RailHeight - parking + 1). With RailHeight 100 and parking 20, an inactive
                    // top magnet gives -81. Without parking the result is -1.
                    switch (plateWorkArea)
                    {
                        case BenchWorkArea.Top:
                            num = -1.0;
                            break;
                        case BenchWorkArea.Bottom:
                            num = -1.0;
                            break;
                        case BenchWorkArea.TOP_AND_BOTTOM:
                            if (this.fnc.Parameters.MagnetParking > 0.0)
                            {
                                if (rail.TopMagnet.IsActivated)
                                {
                                    num = -(rail.TopMagnet.Y - this.fnc.Parameters.MagnetParking);
                                }
                                else
                                {
                                    num = -(this.fnc.Parameters.RailHeight - this.fnc.Parameters.MagnetParking + 1.0);
                                }
                            }
                            else
                            {
                                num = -1.0;
                            }
                            break;
                    }
                }
            }
            else if (rail.TopMagnet.IsActivated)
            {
                num = rail.TopMagnet.Y;
            }
            else
            {
                // For the top rail, Bottom and TOP_AND_BOTTOM give -(RailHeight + 1), for example
                // -101 for height 100. Top with parking gives -(BottomMagnet.Y + parking) when the
                // bottom magnet is active, else -(parking + 1), which is -21 for parking 20. Top
                // without parking falls back to -(RailHeight + 1).
                switch (plateWorkArea)
                {
                    case BenchWorkArea.Bottom:
                        num = -(this.fnc.Parameters.RailHeight + 1.0);
                        break;
                    case BenchWorkArea.TOP_AND_BOTTOM:
                        num = -(this.fnc.Parameters.RailHeight+1.0);
                        break;
                    case BenchWorkArea.Top:
                        {
                            if (this.fnc.Parameters.MagnetParking > 0.0)
                            {
                                if (rail.BottomMagnet.IsActivated)
                                {
                                    num = -(rail.BottomMagnet.Y + this.fnc.Parameters.MagnetParking);
                                }
                                else
                                {
                                    num = -(this.fnc.Parameters.MagnetParking + 1.0);
                                }
                            }
                            else
                            {
                                num = -(this.fnc.Parameters.RailHeight + 1.0);
                            }
                            break;
                        }
                }
            }

            return num;
        }

        /// <summary>
        /// Gets the file list for exporting the dxf tolling files
        /// </summary>
        /// <param name="part">The selected part</param>
        /// <param name="fullOutputFolder">The full path of the export folder</param>
        /// <param name="idJob">Job ID for Tallalor File</param>
        /// <param name="dict">contains a dictionary to map the bar positions to the profile item ID</param>
        /// <returns></returns>
        private List<Tuple<string, string, string, int>> GetFileListForDxfSearch(Part part, string fullOutputFolder, string idJob, Dictionary<string, List<string>> dict)
        {
            // Stays empty when the folder does not exist or the sanitized part name is empty.
            var result = new List<Tuple<string, string, string, int>>();

            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }

            if (options == null)
            {
                // The reported parameter name is "exportOptions" although the check is on the
                // options field.
                throw new ArgumentNullException("exportOptions");
            }

            // A null fullOutputFolder fails here with a NullReferenceException, before any
            // directory check.
            string fullDefaultPath = (string)fullOutputFolder.Clone();

            string fullOutputFile = string.Empty;

            if (Directory.Exists(fullDefaultPath))
            {
                // Holds one entry: the folder, two empty strings and -1. The loop therefore runs
                // once, and each result tuple carries the full file path, two empty strings and
                // -1.
                Dictionary<Tuple<string, string, string>, int> dxfs = new Dictionary<Tuple<string, string, string>, int>
                {
                    { new Tuple<string, string, string>(fullDefaultPath, string.Empty, string.Empty), -1 }
                };
                var projectName = part.GetProject().Name.ReplaceInvalidFileChars();

                var partName = part.Name.ReplaceInvalidFileChars();

                foreach (var dxf in dxfs)
                {
                    string outputFile;

                    if (!string.IsNullOrEmpty(partName))
                    {
                        // Appends ".dxf" and stores the result back into partName. A part named
                        // "Beam1" yields the file "Beam1.dxf" combined with the folder.
                        outputFile = partName = partName + ".dxf";
                        result.Add(new Tuple<string, string, string, int>(Path.Combine(dxf.Key.Item1, outputFile), dxf.Key.Item2, dxf.Key.Item3, dxf.Value));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the export folder for the tolling files
        /// </summary>
        /// <param name="bundle">The selected bundle</param>
        /// <param name="outputPath">The output path</param>
        /// <returns>the export folder for the tolling files</returns>
        private string GetToolingExportFolder(BarNesting bundle, string outputPath)
        {
            // Bundle and options are checked before the path, so a null bundle throws even when
            // the output directory is missing.
            if (bundle == null)
            {
                throw new ArgumentNullException(nameof(bundle));
            }

            if (options == null)
            {
                throw new ArgumentNullException("exportOptions");
            }

            string fullOutputfolder = string.Empty;

            // A null outputPath throws a NullReferenceException here.
            string path = (string)outputPath.Clone();

            string fullPath = string.Empty;

            // Builds the folder name as CuttingSheet, "-", Order and then the literal
            // "CuttingSheet". If the cutting sheet prints as 12 and the order is 3, the result is
            // "12-3CuttingSheet" under the output path. The folder is only composed here; it is
            // not created.
            if (Directory.Exists(path))
            {
                fullOutputfolder = bundle.GetNesting().CuttingSheet.ToString();
                fullOutputfolder += "-" + bundle.Order.ToString();
                fullOutputfolder += "CuttingSheet";
                fullPath = Path.Combine(path, fullOutputfolder);
                return fullPath;
            }

            // Returned when the output directory does not exist, so callers must handle an empty
            // path.
            return string.Empty;
        }

        /// <summary>
        /// Gets the export folder for the project
        /// </summary>
        /// <param name="projectName">The project name</param>
        /// <param name="structureName">The structure name</param>
        /// <param name="outputPath">The output path</param>
        /// <returns>the project export folder</returns>
        private string GetProjectExportFolder(string projectName, string structureName, string outputPath)
        {
            // Null and empty project names both throw ArgumentNullException; the structure name is
            // not checked.
            if (string.IsNullOrEmpty(projectName))
            {
                throw new ArgumentNullException(nameof(projectName));
            }

            if (options == null)
            {
                throw new ArgumentNullException("exportOptions");
            }

            string fullOutputFile = string.Empty;

            string path = (string)outputPath.Clone();

            // The folder is named project, underscore, structure, so "Plant" and "Frame" give
            // "Plant_Frame" under the output path. An empty result comes back when the directory
            // is missing or the sanitized project name is empty.
            if (Directory.Exists(path))
            {
                var validProjectName = projectName.ReplaceInvalidFileChars();
                string fullPath = string.Empty;
                var validStructureName = structureName.ReplaceInvalidFileChars();
                if (!string.IsNullOrEmpty(validProjectName))
                {
                    fullOutputFile = validProjectName + "_" + validStructureName;
                    fullPath = Path.Combine(path, fullOutputFile);
                    return fullPath;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks if the current fnc parameters should regarded
        /// </summary>
        /// <param name="fParameter">The actual fnc parameter</param>
        /// <returns>true if the parameters should regarded</returns>
        private bool ShouldExportParameter(FncParameter fParameter)
        {
            // With cope tooling enabled every parameter is exported; otherwise only marking-disk
            // parameters are.
            bool flag = options.CopeTooling || fParameter.IsMarkingDisk;

            return flag;
        }
    }
}
