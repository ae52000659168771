/*
 * Turns nesting and part data into DSTV entity fields. WriteItems builds one PiEntity for each
 * placed piece of a bar nesting and adds it to dstv.PiCollection; WriteProfile fills the StEntity
 * of a single part; WriteBarProfile fills the BaEntity of the stock bar, including its R90
 * rotation. Each method throws ArgumentNullException for a null argument before doing any work. It
 * then fills the target entity in place inside a try block and returns true, or returns false if
 * any exception is raised. Fields set before a failure stay on the entity, so a false result can
 * leave it partly filled.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Dstv.Export;
using System;
using System.IO;
using System.Linq;

namespace ValvoNia.Cad.Dstv
{
    public static partial class DstvConverter
    {
        #region Write...
        /// <summary>
        /// Returns true when the loop finishes, even when no items were added. Returns false when
        /// any exception occurs inside the loop, for example from a failed cast or a null part
        /// lookup; entities already added to dstv.PiCollection stay there.
        /// </summary>
        internal static Boolean WriteItems(BarNesting barNesting, DstvBar dstv, DstvExportOptions options, String exportPath)
        {
            if (barNesting == null) throw new ArgumentNullException("barNesting");
            if (dstv == null) throw new ArgumentNullException("dstv");
            if (options == null) throw new ArgumentNullException("options");

            try
            {
                // A null or empty NestingItems list adds nothing and still returns true.
                if ((barNesting.NestingItems != null) && (barNesting.NestingItems.Count > 0))
                {
                    // Stays true until the first item is actually added, so skipped items do not
                    // use up the one-time folder step.
                    Boolean first = true;
                    // With Invert the items are walked from index 0 upward; otherwise from Count -
                    // 1 down to 0. For Count 3 that gives 2, 1, 0. The bounds check in the
                    // condition ends the loop in either direction.
                    for (Int32 i = options.BarFile.Invert ? 0 : barNesting.NestingItems.Count - 1; 
                        i >= 0 && i < barNesting.NestingItems.Count; i += options.BarFile.Invert ? 1 : -1)
                    {
                        NestingItem nestingItem = barNesting.NestingItems[i];
                        // Items with a negative NestingPartId have no part behind them, so they
                        // are skipped without creating an entry.
                        if (nestingItem.NestingPartId <= -1)
                        {
                            continue;
                        }
                        PiEntity pi = new PiEntity();

                        // Each name is copied only when its id is zero or more; otherwise Com,
                        // Dwg, Ass or Pce keep their default value, and the prefix and file-name
                        // steps below test for empty.
                        if (nestingItem.GetNestingPart().ProjectId >= 0)
                        {
                            pi.Com = nestingItem.GetNestingPart().GetProject().Name;
                        }
                        if (nestingItem.GetNestingPart().DrawingId >= 0) 
                        {
                            pi.Dwg = nestingItem.GetNestingPart().GetDrawing().Name;
                        }
                        if (nestingItem.GetNestingPart().AssemblyId >= 0)
                        {
                            pi.Ass = nestingItem.GetNestingPart().GetAssembly().Name;
                        }
                        if (nestingItem.GetNestingPart().PartId >= 0)
                        {
                            pi.Pce = nestingItem.GetNestingPart().GetPart().Name;
                        }
                        // Length and Qty are always set, whatever the id checks above found.
                        pi.Length = nestingItem.GetNestingPart().GetPart().GetProfileItem().Length;
                        pi.Qty = nestingItem.Quantity;

                        // The cast assumes every item is a BarNestingItem; any other type throws,
                        // which is caught and makes the method return false.
                        SymmetryType symmetry = ((BarNestingItem)nestingItem).Symmetry;
                        switch (symmetry)
                        {
                            case SymmetryType.SymmetryX:
                                {
                                    // The rotation text is the option's enum name with its first
                                    // three characters dropped, in lower case. Symmetry values not
                                    // listed here leave Rotation unset.
                                    pi.Rotation = options.BarNesting.RotationX.ToString().Substring(3).ToLower();
                                }
                                break;
                            case SymmetryType.SymmetryY:
                                {
                                    pi.Rotation = options.BarNesting.RotationY.ToString().Substring(3).ToLower();
                                }
                                break;
                            case SymmetryType.SymmetryXY:
                                {
                                    pi.Rotation = options.BarNesting.RotationZ.ToString().Substring(3).ToLower();
                                }
                                break;
                        }

                        if (options.BarFile.Daito)
                        {
                            // The Daito option adds an extra CR LF line ending to this entry's end
                            // of line.
                            pi.EndOfLine += "\r\n";
                        }

                        var numberOfCuttingsheet = barNesting.GetNesting().CuttingSheet;
                        // The folder name is the cutting-sheet number as text, taken from the
                        // nesting that the bar belongs to.
                        String folder = numberOfCuttingsheet.ToString();

                        if ((options.BarFile.OneFolderPerCuttingSheet == true) &&
                            (String.IsNullOrEmpty(folder) == false) && first)
                        {
                            // exportPath is reassigned, so the cutting-sheet folder is appended
                            // once, for the first added item. All later items in this call reuse
                            // that combined path.
                            exportPath = Path.Combine(exportPath, folder);
                        }

                        // Absolute and any unlisted mode both write the export path after passing
                        // it through StringFunctions.AddSlashToDirectory; Relative writes "." and
                        // Empty writes nothing.
                        switch (options.BarFile.PathManagement)
                        {
                            case DstvBarPathManagement.Absolute: pi.Path = StringFunctions.AddSlashToDirectory(exportPath); break;
                            case DstvBarPathManagement.Relative: pi.Path = "."; break;
                            case DstvBarPathManagement.Empty: pi.Path = String.Empty; break;
                            default: pi.Path = StringFunctions.AddSlashToDirectory(exportPath); break;
                        }

                        // The prefix joins the project, drawing and assembly names in that order.
                        // Each part is used only when its option is on and its name is non-empty,
                        // and each is followed by the separator. For example, Com "P1", Dwg "D2",
                        // separator "-" and Pce "B7" give "P1-D2-B7".
                        String filePrefix = String.Empty;
                        if (options.File.ProjectPrefix == true)
                        {
                            if (String.IsNullOrEmpty(pi.Com) == false)
                            {
                                filePrefix += pi.Com + options.File.PrefixSeparator;
                            }
                        }
                        if (options.File.DrawingPrefix == true)
                        {
                            if (String.IsNullOrEmpty(pi.Dwg) == false)
                            {
                                filePrefix += pi.Dwg + options.File.PrefixSeparator;
                            }
                        }
                        if (options.File.AssemblyPrefix == true)
                        {
                            if (String.IsNullOrEmpty(pi.Ass) == false)
                            {
                                filePrefix += pi.Ass + options.File.PrefixSeparator;
                            }
                        }
                        pi.FileName = String.Empty;
                        // Without a piece name FileName stays empty and gets no extension at all.
                        if (String.IsNullOrEmpty(pi.Pce) == false)
                        {
                            pi.FileName = filePrefix + pi.Pce;
                            // Invalid file-name characters are replaced with "_" before the GUID
                            // and extension are added, so those two parts are never changed by
                            // this step.
                            pi.FileName = StringFunctions.ReplaceInvalidFileChars(pi.FileName, "_");
                            if (options.File.ManageGuids == true)
                            {
                                if ((nestingItem.Guids != null) && (nestingItem.Guids.Count > 0))
                                {
                                    if (String.IsNullOrEmpty(nestingItem.Guids[0].InternalGuid) == false)
                                    {
                                        // The first GUID is added to both the file name and the
                                        // piece name, so the two stay matched. Later GUIDs in the
                                        // list are ignored.
                                        pi.FileName = pi.FileName + "_" + nestingItem.Guids[0].InternalGuid;
                                        pi.Pce = pi.Pce + "_" + nestingItem.Guids[0].InternalGuid;
                                    }
                                }
                            }

                            switch (options.File.Extension)
                            {
                                case DstvFileExtension.NcFile: { pi.FileName += ".nc"; } break;
                                case DstvFileExtension.Nc1File: { pi.FileName += ".nc1"; } break;
                                case DstvFileExtension.Nc2File: { pi.FileName += ".nc2"; } break;
                                case DstvFileExtension.CncFile: { pi.FileName += ".cnc"; } break;
                                case DstvFileExtension.CustomFile:
                                    {
                                        if (String.IsNullOrEmpty(options.File.CustomExtension) == false)
                                        {
                                            // A custom extension without a dot gets one in front
                                            // ("abc" becomes ".abc"). An extension that contains a
                                            // dot anywhere is appended exactly as given.
                                            if (!options.File.CustomExtension.Contains("."))
                                            {
                                                pi.FileName += "." + options.File.CustomExtension;
                                            }
                                            else
                                            {
                                                pi.FileName += options.File.CustomExtension;
                                            }
                                        }
                                        else
                                        {
                                            // An empty custom extension falls back to ".nc".
                                            pi.FileName += ".nc";
                                        }
                                    }
                                    break;
                            }
                        }

                        dstv.PiCollection.Add(pi);
                        // Set only after an entry is added, which ends the one-time folder step.
                        first = false;
                    }
                }

                return true;
            }
            catch 
            { 
            }

            return false;
        }

        /// <summary>
        /// Returns true even when the part has no profile item or profile, and then writes nothing.
        /// Any exception, for example from a null material, returns false and keeps the fields
        /// already written.
        /// </summary>
        internal static Boolean WriteProfile(Part part, Dstv dstv, DstvExportOptions options)
        {
            if (part == null) throw new ArgumentNullException("part");
            if (dstv == null) throw new ArgumentNullException("dstv");
            if (options == null) throw new ArgumentNullException("options");

            try
            {
                PartProfileItem profileItem = part.GetPartProfileItem();
                Profile profile = part.GetProfile();

                if ((profileItem != null) && (profile != null))
                {
                    if (String.IsNullOrEmpty(profile.Name) == false)
                    {
                        dstv.StEntity.Prf = profile.Name;
                    }

                    dstv.StEntity.Code_prf = GetDstvProfile(profile);

                    // Bars coded PRF_B get no flange width or thickness.
                    if (dstv.StEntity.Code_prf != DstvProfil.PRF_B)
                    {
                        dstv.StEntity.Flange_width = profile.GetWidth();
                        dstv.StEntity.Flange_thick = profile.GetFlangeThickness(false);
                    }
                    dstv.StEntity.Web_thick = profile.GetWebThickness(false);
                    dstv.StEntity.Profil_height = profile.GetHeight();
                    dstv.StEntity.Radius = profile.GetWebRadius();

                    // For PRF_T the height and flange width are swapped, so the height holds the
                    // profile width. This must come after the plain assignments above.
                    if (dstv.StEntity.Code_prf == DstvProfil.PRF_T)
                    {
                        dstv.StEntity.Profil_height = profile.GetWidth();
                        dstv.StEntity.Flange_width = profile.GetHeight();
                    }
                    // For plates the height is the item's width. Because this runs last, it
                    // overrides the T-section swap for a plate.
                    if (profileItem.ProfileType == ProfileType.Plate)
                    {
                        dstv.StEntity.Profil_height = profileItem.Width;
                    }

                    dstv.StEntity.Length = profileItem.Length;
                    // Weight is section times density divided by 1000, and Paint is the contour
                    // length divided by 1000. Both use the part's own profile and material, so a
                    // part without a material throws and returns false.
                    dstv.StEntity.Weight = part.GetProfile().Section * part.GetMaterial().Density / 1000.0;
                    dstv.StEntity.Paint = part.GetProfile().GetContourLength() / 1000.0;
                }

                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Works like WriteProfile, but takes the profile and length from the bar's stock. It fills
        /// BaEntity and also sets the R90 rotation and the material name.
        /// </summary>
        internal static bool WriteBarProfile(BarNesting bar, DstvBar dstv, DstvExportOptions options)
        {
            if (bar == null) throw new ArgumentNullException("bar");
            if (dstv == null) throw new ArgumentNullException("dstv");
            if (options == null) throw new ArgumentNullException("options");

            try
            {
                ProfileItem profileItem = bar.GetStock().GetProfileItem();
                Profile profile = bar.GetStock().GetProfile();

                if ((profileItem != null) && (profile != null))
                {
                    if (String.IsNullOrEmpty(profile.Name) == false)
                    {
                        dstv.BaEntity.Prf = profile.Name;
                    }

                    dstv.BaEntity.Code_prf = GetDstvProfile(profile);

                    if (dstv.BaEntity.Code_prf != DstvProfil.PRF_B)
                    {
                        dstv.BaEntity.Flange_width = profile.GetWidth();
                        dstv.BaEntity.Flange_thick = profile.GetFlangeThickness(false);
                    }

                    dstv.BaEntity.Length = profileItem.Length;

                    // A rotated bar writes 90; otherwise the default is 270, or 180 for a UPN bar
                    // when flange-down is chosen. In NewChar writing mode, 90 and 270 get a minus
                    // sign.
                    if (bar.Rotation)
                    {
                        // The rotation is written as fixed text, not as a number, so its exact
                        // form is kept in the output.
                        if (options.BarNesting.R90WritingMode == DstvR90WritingMode.NewChar)
                        {
                            dstv.BaEntity.R90 = "-90.0";
                        }
                        else
                        {
                            dstv.BaEntity.R90 = "90.0";
                        }
                    }
                    else
                    {
                        // A UPN profile with the flange down is turned by 180°.
                        if ((options.BarFile.PosUpn == DstvBarPosUpn.FlangeDown) &&
                            (dstv.BaEntity.Code_prf == DstvProfil.PRF_U))
                        {
                            dstv.BaEntity.R90 = "180.0";
                        }
                        else
                        {
                            if (options.BarNesting.R90WritingMode == DstvR90WritingMode.NewChar)
                            {
                                dstv.BaEntity.R90 = "-270.0";
                            }
                            else
                            {
                                dstv.BaEntity.R90 = "270.0";
                            }
                        }
                    }

                    // For Mivifen M sections, any hole on the back web, or any macro touching the
                    // back web, overrides the R90 chosen above with 90 (or -90 in absolute mode).
                    // This must run after the default rotation is set.
                    if (options.BarFile.Mivifen && (profile.Type == SectionType.M))
                    {
                        // Holes are checked first; macros are checked only when no back-web hole
                        // was found. Each search stops at the first match.
                        bool valueSet = false;
                        var toolings = bar.GetCuttingToolings(ToolingType.Hole);
                        if (toolings != null)
                        {
                            foreach (var tooling in toolings)
                            {
                                if (tooling.Plane == PartPlane.BackWeb)
                                {
                                    valueSet = true;
                                    break;
                                }
                            }
                        }
                        if (!valueSet)
                        {
                            toolings = bar.GetCuttingToolings(ToolingType.Macro);
                            if (toolings != null)
                            {
                                foreach (var tooling in toolings)
                                {
                                    // Every macro tooling is cast to PartMacro; a tooling of
                                    // another type throws and makes the method return false.
                                    PartMacro macro = (PartMacro)tooling;
                                    // A macro counts when any of its geometry planes, worked out
                                    // for this profile, is the back web.
                                    if (PartMacro.GetGeometryPlanes(profile, macro).Contains(PartPlane.BackWeb))
                                    {
                                        valueSet = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (valueSet)
                        {
                            if (options.BarNesting.R90WritingMode == DstvR90WritingMode.NewChar)
                            {
                                dstv.BaEntity.R90 = "-90.0";
                            }
                            else
                            {
                                dstv.BaEntity.R90 = "90.0";
                            }
                        }
                    }

                    // Web thickness, height and radius are set for every profile code, unlike the
                    // flange values above.
                    dstv.BaEntity.Web_thick = profile.GetWebThickness(false);

                    // Plates take their height from the item's width; all other profiles use the
                    // profile height.
                    if (profileItem.ProfileType != ProfileType.Plate)
                    {
                        dstv.BaEntity.Profil_height = profile.GetHeight();
                    }
                    else
                    {
                        dstv.BaEntity.Profil_height = profileItem.Width;
                    }
                    dstv.BaEntity.Radius = profile.GetWebRadius();

                    Material material = bar.GetStock().GetMaterial();
                    // When the stock has no material, the material of the first nesting item's
                    // part is used. The null-conditional chain yields null instead of throwing
                    // when any link is missing.
                    if (material == null)
                    {
                        material = bar.BarNestingItems.FirstOrDefault()?.GetNestingPart()?.GetPart()?.GetMaterial();
                    }
                    // Without any material, Mat and Weight are left unset; the method still
                    // returns true.
                    if (material != null)
                    {
                        dstv.BaEntity.Mat = material.Name;
                        // Weight is section times density divided by 1000, the same formula as in
                        // WriteProfile.
                        dstv.BaEntity.Weight = profile.Section * material.Density / 1000.0;
                    }
                }

                return true;
            }
            catch
            {
            }
            return false;
        }
        #endregion
    }
}
