/*
 * Reads part and assembly data from every Cam3D structure in _link, updating each matching import
 * log item. Both methods work the same way: they first total the parts or assemblies across all
 * structures so progress can be reported as a percentage. Each object's log item is looked up by
 * project name and object name, and objects whose item is missing or already in Error are not
 * processed. Parts are run through an IFC or tooling analyzer and then get their profile data
 * recorded. Assemblies are reoriented, and the resulting matrix is applied to their part items,
 * sub-assembly items and weld paths. In both methods, exceptions are recorded on the item and the
 * loop moves on to the next object.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.IfcAnalyzer;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;

namespace Jalvavel.Processes.Plm.Import {

    public partial class Cam3DProjectImportManager : FileProjectImportManager {
        #region private methods

        /// <summary>
        /// Reports progress from 0 to 100 while analysing every part of every Cam3D structure. Each
        /// part's outcome is written to its log item: analyzer errors, exception text, object type,
        /// profile kind, dimensions and profile name.
        /// </summary>
        private void ReadPartData() {
            import.ReportProgress(0);

            // count is the total number of parts, counter is the current part's position, and
            // counterPrev is the last percentage reported, so progress is only sent when the
            // rounded value changes.
            int count = 0;
            int counter = 0;
            int counterPrev = 0;

            AddLogMessage(Traduction.TradWord("Reading Part Data") + "..." + Environment.NewLine);

            var cams = _link.Cam3D;

            // With no structures, the only progress reported is 0 and then 100.
            if (cams != null && cams.Count > 0) {
                foreach (var cam in cams) {
                    // Totalling first keeps the percentage correct across structures: with
                    // structures of 2, 3 and 5 parts, count is 10 and the fourth part reports 40.
                    count += cam.ProjectStructure.Parts.Count;
                }

                for (int i = 0; i < cams.Count; i++) {
                    foreach (ValvoNia.Cad.Cam3D.ProjectStructure.Part part in cams[i].ProjectStructure.Parts) {
                        ++counter;
                        // count is at least counter here, because this line only runs inside the
                        // loop over the parts counted above. For example, part 2 of 3 gives 66.67,
                        // which rounds to 67.
                        var percentageComplete = (int)Math.Round((double)counter / count * 100);
                        // With 1000 parts, most iterations round to the same value, so roughly 100
                        // progress calls are made instead of 1000.
                        if (counterPrev != percentageComplete) {
                            counterPrev = percentageComplete;
                            import.ReportProgress(counterPrev);
                        }

                        // item and cadFile are declared outside the try block so the catch and
                        // finally blocks can read whatever was obtained before a failure.
                        ProjectImportLorroLor item = null;
                        PartCadFile cadFile = null;
                        try {
                            // Get the project
                            ValvoNia.Cad.Cam3D.ProjectStructure.Project project = part.GetProject();
                            if (_logFile != null) {
                                if (project != null) {
                                    // The item stays null when there is no log file or the part
                                    // has no project. In that case no analysis runs, and failures
                                    // go only to the general log.
                                    item = _logFile.GetItem(project.Name, part.Name, LorroLorType.Part);
                                }
                            }

                            // Items already in Error are not started or analysed, but the finally
                            // block below still fills in their profile data and ends them.
                            if (item != null && item.Status != LogImportStatus.Error) {
                                item.StartProcess();

                                cadFile = part.GetCadFile();

                                // A new rotation checker is built for each part from the type
                                // rotation settings and handed to whichever analyzer runs.
                                RotationChecker rotChecker =
                                    new RotationChecker(TypeRotationSettings);

                                // The reference and coping macro updaters are created for every
                                // processed part but are only passed to the tooling analyzer.
                                PartReferenceUpdater referenceUpdater = new PartReferenceUpdater(part, PartTypes);
                                CopingMacroUpdater copingMacroUpdater = new CopingMacroUpdater(part, _macroTable);

                                // Only IFC files go to the IFC analyzer. Any other file type, or a
                                // null cadFile, goes to tooling analysis of the part itself.
                                if (cadFile != null && cadFile.FileType == CadFileType.IFC) {
                                    using (var analyzer = new IfcAnalyzer(cadFile,
                                            import.FlatStdConverter,
                                        rotChecker)) {
                                        // The using block disposes the analyzer even when Run
                                        // throws, before the exception reaches the handlers below.
                                        analyzer?.Run();
                                    }
                                } else {
                                    using (var analyzer = new ToolingsAnalyzer(import.FlatStdConverter,
                                            rotChecker,
                                            referenceUpdater, copingMacroUpdater)) {
                                        analyzer?.RunToolingAnalysis(part);
                                    }
                                }
                            }
                        } catch (IfcAnalyzerException aex) {
                            // Without an item, the exception can only be written to the general
                            // log under E-1060.
                            if (item != null) {
                                // Each analyzer error type gets a fixed message.
                                // UnknownUnitConversion, MacroNotExtracted,
                                // ErrorReadingCurveMacro, M5Warn and WarningNoIge are recorded as
                                // warnings. Every other listed type, and any unlisted type, is
                                // recorded as an error.
                                switch (aex.Type) {
                                    case IfcAnalyzerExceptionType.ErrorReadingIfcFromCadFile:
                                        item.AppendDetails("Unable to read IFC", LogImportStatus.Error);
                                        break;
                                    case IfcAnalyzerExceptionType.UnknownUnitConversion:
                                        item.AppendDetails("IFC Conversion Error", LogImportStatus.Warning);
                                        break;
                                    case IfcAnalyzerExceptionType.MissingContour:
                                        item.AppendDetails("Missing Contour", LogImportStatus.Error);
                                        break;
                                    case IfcAnalyzerExceptionType.CantWorkWithUniqueVertex:
                                        item.AppendDetails("Contour Issue", LogImportStatus.Error);
                                        break;
                                    case IfcAnalyzerExceptionType.ProfileNotFound:
                                        item.AppendDetails("Can'find profile in database for this IFC", LogImportStatus.Error);
                                        break;
                                    case IfcAnalyzerExceptionType.MacroNotExtracted:
                                        item.AppendDetails("Cannot find STEP or IGES in IFC", LogImportStatus.Warning);
                                        break;
                                    case IfcAnalyzerExceptionType.BadMacroExtraction:
                                        item.AppendDetails("Error extract STEP or IGES from IFC", LogImportStatus.Error);
                                        break;
                                    case IfcAnalyzerExceptionType.ImpossibleToAssignM5:
                                        item.AppendDetails("Can't analyze macro: M5 missing", LogImportStatus.Error);
                                        break;
                                    case IfcAnalyzerExceptionType.ErrorReadingCurveMacro:
                                        item.AppendDetails("Error read curved macro", LogImportStatus.Warning);
                                        break;
                                    case IfcAnalyzerExceptionType.M5Error:
                                        item.AppendDetails("M5 Error", LogImportStatus.Error);
                                        break;
                                    case IfcAnalyzerExceptionType.M5Warn:
                                        item.AppendDetails("M5 Warning", LogImportStatus.Warning);
                                        break;
                                    case IfcAnalyzerExceptionType.WarningNoIge:
                                        item.AppendDetails("Missing IGE Information", LogImportStatus.Warning);
                                        break;
                                    default:
                                        item.AppendDetails("Error", LogImportStatus.Error);
                                        break;
                                }
                                // Extra details are appended with Error status, even when the
                                // mapped message above was only a warning.
                                if (string.IsNullOrEmpty(aex.Details) == false) {
                                    item.AppendDetails(aex.Details, LogImportStatus.Error);
                                }
                            } else {
                                Log.WriteLog(LogEventType.Error, "", "E-1060", "Part: " + part.Name);
                                Log.WriteLog(aex);
                            }
                            // Nothing follows the try statement in the loop body, so this continue
                            // only moves on to the next part, once the finally block has run.
                            continue;
                        } catch (Exception ex) {
                            // Any other exception is always written to the general log with the
                            // part name. If an item exists, it is also set to ErrN306 with the
                            // exception type and message.
                            Log.WriteLog(LogEventType.Error, "", "E-1060", "Part: " + part.Name);
                            Log.WriteLog(ex);
                            if (item != null) {
                                item.SetError("ErrN306", ex.GetType() + ": " + ex.Message);
                            }

                            continue;
                        } finally {
                            // This block runs whether analysis succeeded, threw, or was skipped
                            // because the item was already in Error, so profile data is recorded
                            // in every case where an item exists.
                            if (item != null) {
                                if (cadFile != null) {
                                    // The object type is stored as the enum member's name, and
                                    // only when the CAD file was obtained before any failure.
                                    item.ObjectType = Enum.GetName(typeof(CadObjectType), cadFile.ObjectType);
                                }
                                if (item != null) {
                                    if (part != null) {
                                        // The profile item gives the part's kind and its
                                        // dimensions.
                                        var profileItem = part.GetPartProfileItem();

                                        if (profileItem != null) {
                                            // Beams must have a non-zero length, and plates a
                                            // non-zero length and width. A zero value adds an
                                            // error. Any other profile type leaves ProfileType,
                                            // Length and Width unchanged and adds no detail.
                                            switch (profileItem.ProfileType) {
                                                case ProfileType.Beam:
                                                    item.ProfileType = LogProfileType.Beam;
                                                    item.Length = profileItem.Length;
                                                    if (item.Length == 0) {
                                                        item.AppendDetails("Unable to retrieve part length", LogImportStatus.Error);
                                                    }
                                                    break;
                                                case ProfileType.Plate:
                                                    item.ProfileType = LogProfileType.Plate;
                                                    item.Length = profileItem.Length;
                                                    item.Width = profileItem.Width;
                                                    if (item.Length == 0 || item.Width == 0) {
                                                        item.AppendDetails("Unable to retrieve part length/width", LogImportStatus.Error);
                                                    }
                                                    break;
                                            }
                                        } else {
                                            item.AppendDetails("Unable to retrieve part profile item", LogImportStatus.Error);
                                        }

                                        var profile = part.GetProfile();
                                        if (profile != null) {
                                            item.Profile = profile.Name;
                                            // ProgarlaVel becomes the section type name, with the
                                            // subtype in brackets when it is meaningful. For
                                            // example, type X with subtype Y gives "X[Y]". BULB
                                            // sections never get the subtype suffix.
                                            item.ProgarlaVel = profile.Type.ToString();
                                            if (profile.SubType != SectionSubType.None
                                                && profile.SubType != SectionSubType.Unknown
                                                && profile.Type != SectionType.BULB) {
                                                item.ProgarlaVel += "[" + profile.SubType + "]";
                                            }
                                            // A profile with no name or an undefined section type
                                            // is flagged with the generic error message, after its
                                            // values have already been copied.
                                            if (string.IsNullOrEmpty(profile.Name) || profile.Type == SectionType.Undefined) {
                                                item.AppendDetails("Error", LogImportStatus.Error);
                                            }
                                        } else {
                                            item.AppendDetails("Unable to retrieve part profile", LogImportStatus.Error);
                                        }
                                    }
                                }
                            }
                            if (item != null) {
                                // EndProcess is called last, after all details for the part have
                                // been appended.
                                item.EndProcess();
                            }
                        }
                    }
                }
            }

            import.ReportProgress(100);
        }

        /// <summary>
        /// Reports progress from 0 to 100 while reorienting every assembly of every Cam3D
        /// structure. When the orientation process returns a non-identity matrix, it is applied to
        /// the assembly's part items, sub-assembly items and weld paths.
        /// </summary>
        private void ReadAssemblyData() {
            import.ReportProgress(0);

            // These counters work the same way as in part reading, but count assemblies.
            int count = 0;
            int counter = 0;
            int counterPrev = 0;

            AddLogMessage(Traduction.TradWord("Reading Assembly Data") + "..." + Environment.NewLine);

            var cams = _link.Cam3D;

            if (cams != null && cams.Count > 0) {
                foreach (var cam in cams) {
                    // Assemblies from all structures are totalled first, so that percentages run
                    // across the whole import.
                    count += cam.ProjectStructure.Assemblies.Count;
                }

                for (int i = 0; i < cams.Count; i++) {
                    foreach (ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly in cams[i].ProjectStructure.Assemblies) {
                        ++counter;
                        var percentageComplete = (int)Math.Round((double)counter / count * 100);
                        if (counterPrev != percentageComplete) {
                            counterPrev = percentageComplete;
                            import.ReportProgress(counterPrev);
                        }

                        ProjectImportLorroLor item = null;
                        try {
                            ValvoNia.Cad.Cam3D.ProjectStructure.Project project = assembly.GetProject();
                            if (_logFile != null) {
                                if (project != null) {
                                    // The item is looked up with the assembly type, so a part and
                                    // an assembly with the same name map to different items.
                                    item = _logFile.GetItem(project.Name, assembly.Name, LorroLorType.Assembly);
                                }
                            }

                            if (item != null && item.Status != LogImportStatus.Error) {
                                item.StartProcess();

                                // The graphics are fetched without the optional extras and
                                // disposed once orientation and all transform updates are
                                // finished.
                                using (var graphics = assembly.GetGraphics(false, null)) {
                                    if (graphics != null) {
                                        using (var action = new OrientAssemblyProcess()) {
                                            // The orientation process receives the assembly and
                                            // its graphics, and its result carries the matrix to
                                            // apply.
                                            var result = action.Run(new OrientAssemblyProcessRunArgs(null, null) { Assembly = assembly, Graphics = graphics });
                                            if (result != null) {
                                                if (result.Matrix != null) {
                                                    // Compared against the 4x4 identity so that an
                                                    // assembly needing no rotation is left untouched and
                                                    // its part, sub-assembly and weld data are not
                                                    // rewritten.
                                                    if (result.Matrix != Matrix.Identity(4)) {
                                                        // Update part item transform
                                                        var partItems = assembly.GetPartItems();
                                                        if (partItems != null && partItems.Count > 0) {
                                                            foreach (var partItem in partItems) {
                                                                // The orientation matrix is multiplied on the left
                                                                // (R * M), so each part item's existing placement is
                                                                // followed by the new rotation.
                                                                partItem.Matrix = result.Matrix * partItem.Matrix;
                                                            }
                                                        }

                                                        // Update assembly item transform
                                                        var inverse = Matrix.Identity(4);
                                                        // Sub-assembly items are only updated when the
                                                        // matrix can be inverted. Otherwise they keep their
                                                        // old matrices, while part items and welds have
                                                        // already been, or will still be, rotated.
                                                        if (result.Matrix.Inverse(out inverse)) {
                                                            if (assembly.AssemblyItems != null && assembly.AssemblyItems.Count > 0) {
                                                                foreach (var assemblyItem in assembly.AssemblyItems) {
                                                                    // The inverse is multiplied on the right of each
                                                                    // sub-assembly item's matrix, which is the opposite
                                                                    // side from the part item update above.
                                                                    assemblyItem.Matrix = assemblyItem.Matrix * inverse;
                                                                }
                                                            }
                                                        }

                                                        // Update weld paths
                                                        var welds = assembly.GetWelds();
                                                        // Weld paths are moved by the same orientation
                                                        // matrix as the part items. A path that is null or
                                                        // has no curves is skipped.
                                                        if (welds != null && welds.Count > 0) {
                                                            foreach (var weld in welds) {
                                                                if (weld.AbovePath != null) {
                                                                    var aCurves = weld.AbovePath.Curves;
                                                                    if (aCurves != null && aCurves.Count > 0) {
                                                                        weld.AbovePath.TransformBy(new Transformation3D(result.Matrix));
                                                                    }
                                                                }
                                                                if (weld.BelowPath != null) {
                                                                    var aCurves = weld.BelowPath.Curves;
                                                                    if (aCurves != null && aCurves.Count > 0) {
                                                                        weld.BelowPath.TransformBy(new Transformation3D(result.Matrix));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    } else {
                                        // When no graphics can be obtained, the assembly is not
                                        // reoriented and its item is marked as an error.
                                        item.AppendDetails("Unable to retrieve matrix", LogImportStatus.Error);
                                    }
                                }
                            }
                        } catch (Exception ex) {
                            // All exceptions here are handled the same way: logged under E-1061
                            // with the assembly name and, if an item exists, set to ErrN307.
                            Log.WriteLog(LogEventType.Error, "", "E-1061", "Assembly: " + assembly.Name);
                            Log.WriteLog(ex);
                            if (item != null) {
                                item.SetError("ErrN307", ex.GetType() + ": " + ex.Message);
                            }

                            continue;
                        } finally {
                            // The item is ended even after an exception or a skip, as long as it
                            // was found.
                            if (item != null) {
                                item.EndProcess();
                            }
                        }
                    }
                }
            }

            import.ReportProgress(100);
        }

        #endregion
    }
}
