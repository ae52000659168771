/*
 * Regenerates offcut geometry files for the stock rows of a nesting and can then rebuild the
 * nesting's result files. OnRun takes the bar, tool, bundle, offcut and stock tables from the run
 * arguments or loads them by nesting id, and can write part DPR files first. It then visits the
 * shown stock rows, handling each NST_GUID_ROT value once. When DetectedVersion is Erg it writes
 * DPR files through the drafter; otherwise it writes INI files and converts them to DPR in one
 * batch. The produced files then either stamp file dates on offcut rows or are read back through
 * their .mod files to add and link offcut rows. Unless only offcuts are requested, an
 * AgiFileCreator runs last, and its MaterialDataProcessed event flags the matching bars for
 * recalculation; the instance fields carry the tables between these steps, so the helpers depend
 * on OnRun having set them.
 */
#region using
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.PlateScrap;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Path = System.IO.Path;
using PlateOffcutDir_Table = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table;
using PlateOffcutDir_Row = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Row;
using PlateOffcutDir_Factory = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Factory;
#endregion

namespace Jalvavel.Processes.Plm.Met
{
    /// <summary>
    /// Single-run process; Dispose releases the shared SP_Database only when the caller did not
    /// pass one in the run arguments.
    /// </summary>
    public class RecalcPlateNesting : ApplicationProcess<RecalcPlateNestingRunArgs, RecalcPlateNestingResult>, IDisposable
    {
        /// <summary>
        /// Bar rows of the nesting, looked up by NST_ID to reach the serialised plate result and by
        /// primary key from plate nestings; filled from the arguments or by NestingId, and only in
        /// the full mode.
        /// </summary>
        private NestBar_Table _nestBarTable;
        private NestBar_Tool_Table _nestBarToolTable;
        /// <summary>
        /// Either the caller's database from the arguments or one created lazily in OnRun to save
        /// the bar and tool tables together; Dispose only disposes it in the second case.
        /// </summary>
        private SP_Database _spDatabase;
        /// <summary>
        /// Stored at the start of OnRun so the helpers and Dispose can read the run arguments.
        /// </summary>
        private RunParam<RecalcPlateNestingRunArgs, RecalcPlateNestingResult> _runParam;
        private Bundle_Table _bundleTable;
        /// <summary>
        /// Offcut rows, matched to stock rows by PLO_NAM equal to NST_GUID; in the full mode it
        /// comes only from the arguments and may be null, which the helpers test before use.
        /// </summary>
        private PlateOffcut_Table _plateOffcutTable;
        /// <summary>
        /// Stock table from the arguments, assigned only in the full mode; when it is null in Erg
        /// mode, OnRun re-exports a DPR for each offcut row linked to a shown stock row.
        /// </summary>
        private Neststk_Table _neststkTable;

        public override string Name { get { return "RecalcPlateNesting"; } }
        public override string Text { get { return "Recalcul des découpés"; } }

        public RecalcPlateNesting()
        {
            CanCancel = false;
            TradStatus = false;
        }

        /// <summary>
        /// Handler for AgiFileCreator.MaterialDataProcessed: for each plate nesting of the material
        /// it finds the bar whose primary key equals BarId, gives that bar the nesting Name as
        /// BAR_GUID when it has none, and sets BAR_NEED_RECALC to 1. It does nothing when the data,
        /// its nesting list or the bar table is null or empty.
        /// </summary>
        private void AgiFileCreator_MaterialDataProcessed(Jalvavel.Solrozo.Base.Model.MaterialData materialData)
        {
            if (materialData != null)
            {
                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                {
                    if (_nestBarTable != null && _nestBarTable.Count > 0)
                    {
                        foreach (Jalvavel.Solrozo.Base.Model.PlateNesting plateNesting in materialData.PlateNestings)
                        {
                            // Each nesting is handled in its own try so that an error on one is
                            // logged and the remaining nestings are still flagged.
                            try
                            {
                                NestBar_Row barRow = _nestBarTable.FindPrimaryKey(plateNesting.BarId);
                                if (barRow != null)
                                {
                                    // An existing BAR_GUID is kept; only a missing or DBNull value
                                    // is filled.
                                    if (barRow.BAR_GUID.IsNullOrDbNull())
                                    {
                                        barRow.BAR_GUID = plateNesting.Name;
                                    }
                                    barRow.BAR_NEED_RECALC = 1;
                                }
                            }
                            catch (Exception ex)
                            {
                                ValvoNia.Base.Log.WriteLog(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relays the progress events of the DPR and AGI creators to this process's own progress
        /// report.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e.Percent, e.StatusText);
        }

        /// <summary>
        /// Raised by the drafter for each INI converted in ConvertIniToDpr. OnRun sets NbTotal to
        /// the number of new files and resets NbProcessed before the conversion, so the text reads,
        /// for example, 3 / 7. The INI file is deleted once it has been reported as converted.
        /// </summary>
        private void RecalcPlateNesting_IniFileConverted(string path)
        {
            int processed = NbProcessed;
            NbProcessed = processed + 1;
            OnProgressChanged(-1, string.Format("{0} {1} : {2} / {3}", Traduction.TradWord("Découpés"), Traduction.TradWord("Processing"), NbProcessed, NbTotal));
            OnLog(LogEventType.Debug, "Offcut " + path + " generated");
            SolrozoHelper.TryDeleteFile(path);
        }

        /// <summary>
        /// Argument bag for the parameter overload of GenerateOffcutIniCommon: Guid, Thickness and
        /// Material are read, while Guid, FileName and FilePath may be rewritten on return.
        /// </summary>
        public class GenerateOffcutIniParameters
        {
            public string Guid { get; set; }
            public double Thickness { get; set; }
            public string Material { get; set; }
            public string FileName { get; set; }
            public string FilePath { get; set; }
        }

        /// <summary>
        /// Writes one offcut INI into the offcuts folder from the given contours and returns its
        /// path; the out value receives the final base name. The name is NST_GUID, with _rotation
        /// appended when NST_ROT is null or non-zero. Collisions are tested on the .dxf file:
        /// without replaceIfExists a numeric suffix is added, and with it the old .dxf and .ini are
        /// deleted. The stock row is renamed when a suffix was added or when it had no
        /// NST_FILENAME.
        /// </summary>
        public static string GenerateOffcutIniCommon(NormeLin.Plm.Neststk.Neststk_Row neststkRow, List<PlateContour> contours, out string iniFileName, bool replaceIfExists = false)
        {
            Encoder converterEncoder = null;

            // An encoder is built only when a code page is configured; otherwise null is passed to
            // ToASCII.
            if ((int)Param.CodePage != -1)
            {
                converterEncoder = new ExportEncoder();
            }

            string exportOffcutDirPath = SolrozoPathHelper.GetMetOffcutsPath();

            DrafterIniFile iniFile = new DrafterIniFile();

            // si c est un rot, creer un nom different que le guid du découpé courant
            // sinon le parser reprendra le contenu du dpr present.
            if (neststkRow.NST_ROT == null || neststkRow.NST_ROT.ToInt32(0) != 0)
            {
                // Example: NST_GUID "ABC" with NST_ROT 2 gives "ABC_2", so the rotated offcut does
                // not take the unrotated one's name.
                iniFileName = string.Format("{0}_{1}", neststkRow.NST_GUID.ToTrim(), neststkRow.NST_ROT.ToInt32(0)).ToASCII(converterEncoder);
            }
            else
            {
                iniFileName = neststkRow.NST_GUID.ToTrim().ToASCII(converterEncoder);
            }

            iniFile.Name = iniFileName;

            // The model header is always written with zero unit, default and revision values.
            iniFile.Model.Unit.AddValue((0.0).ToTrim());
            iniFile.Model.Default.AddValue(0.ToTrim());
            iniFile.Model.DrawRevisionNumber.AddValue(0.ToTrim());

            // The curves of each contour are written at offset 0,0 with no contour process, before
            // the final file name is settled below.
            using (DrafterIniFileCreator converter = new DrafterIniFileCreator(-1, -1, exportOffcutDirPath, null, iniFile))
            {
                foreach (PlateContour contour in contours)
                {
                    converter.WriteCurves(0, 0, contour.Path.Curves, null, PartContourProcess.Undefined, 0, null, -1, null, null, false);
                }
            }

            // Both paths are built from the name as it stands now and are recomputed below if a
            // suffix is added.
            string iniPath = Path.Combine(exportOffcutDirPath, iniFile.Name + ".ini");
            string scrapName = Path.Combine(exportOffcutDirPath, iniFile.Name + ".dxf");

            // Example without replace: if ABC_2.dxf and ABC_2_1.dxf exist, the loop tries ABC_2_1
            // and then settles on ABC_2_2, and iniPath follows that name; only .dxf files are
            // tested.
            if (File.Exists(scrapName))
            {
                if (!replaceIfExists)
                {
                    int i = 1;
                    do
                    {
                        iniFile.Name = string.Format("{0}_{1}", iniFileName, i);
                        scrapName = Path.Combine(exportOffcutDirPath, iniFile.Name + ".dxf");
                        if (File.Exists(scrapName))
                        {
                            i++;
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    while (true);
                    iniPath = Path.Combine(exportOffcutDirPath, iniFile.Name + ".ini");
                }
                else
                {
                    // With replace, the old .dxf and any .ini of the same name are removed so the
                    // new file keeps the original name.
                    File.Delete(scrapName);
                    if (File.Exists(iniPath))
                    {
                        File.Delete(iniPath);
                    }
                }
            }

            // The part section is filled only after the name is final, so FileName and PartName
            // match the saved file; the weight is always written as 0.000.
            iniFile.Part.FileName.AddValue(iniFile.Name);
            iniFile.Part.PartName.AddValue(iniFile.Name);
            iniFile.Part.Weight.AddValue(((0.0).ToDouble(0)).ToString("F3"));
            iniFile.Part.Material.AddValue(neststkRow.MAT_NAM.ToTrim());
            iniFile.Part.Thickness.AddValue(neststkRow.PRF_A.ToDouble(0).ToTrim());
            iniFile.Part.PartRevisionNumber.AddValue(0.ToTrim());

            iniFile.SaveTo(iniPath);

            // NST_GUID takes the final name and NST_FILENAME takes the .dxf file name, for example
            // ABC_2_2.dxf; OnRun later saves these changes through FactorySave.
            if (iniFile.Name != iniFileName || string.IsNullOrEmpty(neststkRow.NST_FILENAME.ToString()))
            {
                neststkRow.NST_GUID = iniFile.Name;
                neststkRow.NST_FILENAME = Path.GetFileName(scrapName);
            }

            // The out value reports the final name, which GenerateOffcutIni shows in its progress
            // text.
            iniFileName = iniFile.Name;

            return iniPath;
        }

        /// <summary>
        /// Variant driven by GenerateOffcutIniParameters: the name is Guid alone, with no rotation
        /// suffix, and collisions are tested on the .ini file and always resolved with a numeric
        /// suffix, never by replacing. The INI content is saved under the .dxf path of the final
        /// name, and that path is returned in FilePath. Guid and FileName (the .ini file name) are
        /// rewritten only when a suffix was added or FileName was empty.
        /// </summary>
        public static void GenerateOffcutIniCommon(GenerateOffcutIniParameters parameters, List<PlateContour> contours)
        {
            Encoder converterEncoder = null;

            if ((int)Param.CodePage != -1)
            {
                converterEncoder = new ExportEncoder();
            }

            string exportOffcutDirPath = SolrozoPathHelper.GetMetOffcutsPath();

            DrafterIniFile iniFile = new DrafterIniFile();

            string iniFileName = parameters.Guid.ToTrim().ToASCII(converterEncoder);

            iniFile.Name = iniFileName;

            iniFile.Model.Unit.AddValue((0.0).ToTrim());
            iniFile.Model.Default.AddValue(0.ToTrim());
            iniFile.Model.DrawRevisionNumber.AddValue(0.ToTrim());

            using (DrafterIniFileCreator converter = new DrafterIniFileCreator(-1, -1, exportOffcutDirPath, null, iniFile))
            {
                foreach (PlateContour contour in contours)
                {
                    converter.WriteCurves(0, 0, contour.Path.Curves, null, PartContourProcess.Undefined, 0, null, -1, null, null, false);
                }
            }

            string scrapName = Path.Combine(exportOffcutDirPath, iniFile.Name + ".dxf");
            string iniPath = Path.Combine(exportOffcutDirPath, iniFile.Name + ".ini");

            // Example: with G.ini and G_1.ini present, the name becomes G_2, and scrapName is
            // rebuilt from it.
            if (File.Exists(iniPath))
            {
                int i = 1;
                do
                {
                    iniFile.Name = string.Format("{0}_{1}", iniFileName, i);
                    iniPath = Path.Combine(exportOffcutDirPath, iniFile.Name + ".ini");
                    if (File.Exists(iniPath))
                    {
                        i++;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true);
                scrapName = Path.Combine(exportOffcutDirPath, iniFile.Name + ".dxf");
            }

            iniFile.Part.FileName.AddValue(iniFile.Name);
            iniFile.Part.PartName.AddValue(iniFile.Name);
            iniFile.Part.Weight.AddValue(((0.0).ToDouble(0)).ToString("F3"));
            iniFile.Part.Material.AddValue(parameters.Material.ToTrim());
            iniFile.Part.Thickness.AddValue(parameters.Thickness.ToTrim());
            iniFile.Part.PartRevisionNumber.AddValue(0.ToTrim());

            iniFile.SaveTo(scrapName);

            if (iniFile.Name != iniFileName || string.IsNullOrEmpty(parameters.FileName))
            {
                parameters.Guid = iniFile.Name;
                parameters.FileName = Path.GetFileName(iniPath);
            }

            // FilePath is set on every call, including when no rename happened.
            parameters.FilePath = scrapName;
        }

        /// <summary>
        /// Non-Erg path for one stock row: finds the source geometry, writes an INI through
        /// GenerateOffcutIniCommon with replace enabled, and returns its path, or null when there
        /// is nothing to write. In the full mode the geometry is the serialised result of the first
        /// bar with the row's NST_ID. In offcuts-only mode it is the offcut row named NST_GUID, and
        /// only when its DPR is missing or out of date.
        /// </summary>
        private string GenerateOffcutIni(NormeLin.Plm.Neststk.Neststk_Row neststkRow)
        {
            PlateResult plateResult = null;

            if (!_runParam.Args.GenerateOffcutsOnly)
            {
                if (_nestBarTable != null)
                {
                    // The filter is built from the integer id, and only the first matching bar is
                    // used.
                    NestBar_Row[] nestBarRows = _nestBarTable.Select("NST_ID = " + neststkRow.NST_ID.ToInt32(0).ToString());
                    if (nestBarRows == null || nestBarRows.Length == 0)
                    {
                        return null;
                    }

                    plateResult = PlateResult.Deserialize(nestBarRows[0]["BAR_SERIALISATION_CONTENT"].ToTrim());
                    if (plateResult == null)
                    {
                        return null;
                    }
                }
            }
            else
            {
                if (_plateOffcutTable != null && _plateOffcutTable.Count > 0)
                {
                    PlateOffcut_Row plateOffcutRow = this._plateOffcutTable.Where(plt => plt.PLO_NAM.ToString() == neststkRow.NST_GUID.ToString()).FirstOrDefault();

                    if (plateOffcutRow != null)
                    {
                        // offcutPath is the unrotated DPR; for a null or non-zero NST_ROT the
                        // rotated file is named from NST_GUID_ROT instead.
                        string offcutPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), neststkRow.NST_GUID.ToTrim() + ".dpr");
                        string rotatedOffcutPath;
                        if (neststkRow.NST_ROT == null || neststkRow.NST_ROT.ToInt32(0) != 0)
                        {
                            rotatedOffcutPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), neststkRow.NST_GUID_ROT.ToTrim() + ".dpr");
                        }
                        else
                        {
                            rotatedOffcutPath = offcutPath;
                        }

                        // A missing rotated DPR always triggers regeneration; otherwise
                        // PLO_FILE_DAT is compared with the UTC write time of the unrotated file.
                        // Example: 3 s apart leaves plateResult null and the row is skipped, while
                        // 10 s apart regenerates it.
                        if (!File.Exists(rotatedOffcutPath))
                        {
                            plateResult = plateOffcutRow.ToPlateContour();
                        }
                        else
                        {
                            // UpdateOffcutModifsInPloTable stores the DPR write time in
                            // PLO_FILE_DAT, which is what this comparison reads back on the next
                            // run.
                            TimeSpan difference = plateOffcutRow.PLO_FILE_DAT.ToDateTime(true) - File.GetLastWriteTimeUtc(offcutPath);
                            if (System.Math.Abs(difference.TotalSeconds) > 5)
                            {
                                plateResult = plateOffcutRow.ToPlateContour();
                            }
                        }
                    }
                }

                // A null result here means there is no offcut row or the file is current; the
                // caller then adds nothing to its list.
                if (plateResult == null)
                {
                    return null;
                }
            }

            string description = string.Empty;
            string scrapName = GenerateOffcutIniCommon(neststkRow, plateResult.Contours, out description, true);

            // This counter covers the generation pass; OnRun resets it before the conversion pass,
            // where RecalcPlateNesting_IniFileConverted counts again.
            NbProcessed = NbProcessed + 1;
            string displayStr = string.Format("{0} {1} {2} : {3}/{4}", Traduction.TradWord("Découpés"), description, Traduction.TradWord("Processing"), NbProcessed, NbTotal);
            OnProgressChanged(-1, displayStr);

            return scrapName;
        }

        /// <summary>
        /// Converts all INIs in a single drafter call, writing the DPR files into the offcuts
        /// folder. The conversion handler is attached only for the duration of the call. Exceptions
        /// are logged and not rethrown, so OnRun goes on to update the tables from whatever files
        /// exist.
        /// </summary>
        private void ConvertIniToDpr(List<string> iniFiles)
        {
            using (DrafterApplicationProxy drafter = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance()))
            {
                if (drafter != null)
                {
                    SolrozoHelper.EnsureDefaultContext();
                    try
                    {
                        drafter.IniFileConverted += new IniFileConvertedEventHandler(RecalcPlateNesting_IniFileConverted);
                        drafter.Obj.ConvertIniToDpr(iniFiles.ToArray(), SolrozoPathHelper.GetMetOffcutsPath());
                    }
                    catch (Exception ex)
                    {
                        OnLog(ex);
                    }
                    finally
                    {
                        // Removing with a new delegate instance works because C# delegate equality
                        // compares target and method.
                        drafter.IniFileConverted -= new IniFileConvertedEventHandler(RecalcPlateNesting_IniFileConverted);
                    }
                }
            }
        }

        /// <summary>
        /// Erg path for one stock row: uses the offcut row named NST_GUID, or, when there is none,
        /// builds a transient one from the first bar with the same NST_ID. It then exports a DPR
        /// for the row's NST_ROT. It returns an empty string when the offcut table is null or empty
        /// or no source is found, and OnRun ignores that value.
        /// </summary>
        private string GenerateOffcutFile(NormeLin.Plm.Neststk.Neststk_Row neststkRow)
        {
            PlateOffcut_Row platerow = null;
            if (this._plateOffcutTable != null && this._plateOffcutTable.Count > 0)
            {
                platerow = _plateOffcutTable.Where(plt => plt.PLO_NAM.ToString() == neststkRow.NST_GUID.ToString()).FirstOrDefault();

                if (platerow == null)
                {
                    NestBar_Row nestBarRow = _nestBarTable.Select("NST_ID = " + neststkRow.NST_ID.ToInt32(0).ToString()).FirstOrDefault();
                    if (nestBarRow != null)
                    {
                        platerow = PlateOffcutTreatmentConverter(nestBarRow, neststkRow);
                    }
                }
            }

            if (platerow != null)
            {
                return CreateOffcutDprFile(platerow, neststkRow.NST_ROT.ToInt32(0));
            }

            return string.Empty;
        }

        /// <summary>
        /// Create a dpr file that contains exportable datas for the offcut
        /// </summary>
        private string CreateOffcutDprFile(PlateOffcut_Row row, int rotation)
        {
            // The path stays empty only when an exception is caught; otherwise it is the unrotated
            // PLO_NAM.dpr path, even when a rotated file with a suffix was exported.
            string dprPath = string.Empty;
            try
            {
                using DrafterApplicationProxy drafter = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance());

                // Example: rotation 5 names the file with _1 and rotation 2 with _2, because the
                // suffix uses rotation modulo 4.
                if ((rotation != 0))
                {
                    string name = row.PLO_NAM.ToStringValue() + string.Format("_{0}", rotation % 4);
                    if (!drafter.Obj.OffcutExists(name + ".dpr"))
                    {
                        // The unreduced rotation is passed, so 5 turns the geometry by 450°, which
                        // ends up the same as the 90° named by the _1 suffix.
                        string serializedPlateContour = CreateSerializedPlateContour(row, rotation);
                        drafter.Obj.ExportOffcutToSolrozoCam(name, serializedPlateContour, row.MAT_COD_NAM.ToString(),
                            row.PRF_A.ToDouble(0));
                    }
                }
                else
                {
                    // An export happens only when the drafter reports no offcut of that name, so
                    // an existing DPR is left as it is.
                    if (!drafter.Obj.OffcutExists(row.PLO_NAM.ToStringValue(null)))
                    {
                        string serializedPlateContour = CreateSerializedPlateContour(row, 0);
                        drafter.Obj.ExportOffcutToSolrozoCam(
                            row.PLO_NAM.ToStringValue(null),
                            serializedPlateContour,
                            row.MAT_COD_NAM.ToString(),
                            row.PRF_A.ToDouble(0));
                    }
                }
                dprPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), row.PLO_NAM.ToString() + ".dpr");
            }
            catch (Exception ex)
            {
                OnLog(ex);
            }
            return dprPath;
        }

        /// <summary>
        /// Builds a PlateOffcut_Row from a bar's serialised plate result, or returns null when
        /// deserialisation yields null. Contours are rounded to 0.01, an Outline contour becomes
        /// the face outline and every other contour becomes an inline, and the face is serialised
        /// into PLO_GEO. Quantity, treatment, profile and material ids come from the bar, while
        /// length, width, name, material code and thickness come from the stock row.
        /// </summary>
        private PlateOffcut_Row PlateOffcutTreatmentConverter(NestBar_Row nestBarRow, NormeLin.Plm.Neststk.Neststk_Row nestDorrevikRow)
        {
            PlateOffcut_Row alteredPlateOffcutRow = null;
            PlateResult plateResult = PlateResult.Deserialize(nestBarRow["BAR_SERIALISATION_CONTENT"].ToTrim());
            if (plateResult == null)
            {
                return alteredPlateOffcutRow;
            }
            // get the PLO_GEO datas from the plateResult
            Face3D faceWithDets = new Face3D();
            foreach (var contour in plateResult.Contours)
            {
                Path3D path = contour.Path;
                path.Round(0.01);

                // If several contours are outlines, the last one assigned wins.
                if (contour.Type == PartContourType.Outline)
                {
                    faceWithDets.Outline = path;
                }
                else
                {
                    faceWithDets.Inlines.Add(path);
                }
            }
            byte[] plo_GEO = FaceSerializer.GetBytesFromFace3D(faceWithDets);

            // Create a new platetreatment row, filled with the platetreatments values
            alteredPlateOffcutRow = new PlateOffcut_Row(this._plateOffcutTable.GetTable());
            alteredPlateOffcutRow.PLO_QTY = nestBarRow.BAR_QTY;
            alteredPlateOffcutRow.SetOtherValues(nestDorrevikRow.MAT_COD_NAM.ToString(), nestDorrevikRow.PRF_A.ToDouble(0));
            alteredPlateOffcutRow.TRT_ID = nestBarRow.TRT_ID;

            alteredPlateOffcutRow.PLO_GEO = plo_GEO;
            alteredPlateOffcutRow.PLO_LEN = nestDorrevikRow.NST_LEN;
            alteredPlateOffcutRow.PLO_WDT = nestDorrevikRow.NST_WDT;
            alteredPlateOffcutRow.PRF_ID = nestBarRow.PRF_ID;
            alteredPlateOffcutRow.PLO_NAM = nestDorrevikRow.NST_GUID;
            alteredPlateOffcutRow.MAT_ID = nestBarRow.MAT_ID;

            return alteredPlateOffcutRow;
        }

        /// <summary>
        /// Create serialized PlateResult contour with PLO_GEO outline and inline contours (dets)
        /// </summary>
        private string CreateSerializedPlateContour(PlateOffcut_Row plateOffcut, int rotation = 0)
        {
            // PLO_GEO bytes are decoded as UTF-16 text. For a non-zero rotation the face is first
            // decoded, rotated about Z by rotation × 90 degrees (for example 3 gives 270°), and
            // serialised again.
            System.Text.UnicodeEncoding uEncoding = new System.Text.UnicodeEncoding();
            if (rotation == 0)
            {
                return uEncoding.GetString((byte[])plateOffcut.PLO_GEO);
            }
            else
            {
                Face3D originFace = FaceSerializer.GetFace3DFromBytes((byte[])plateOffcut.PLO_GEO);

                Rotation3D rotatedFace = new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(rotation * 90));

                originFace.TransformBy(rotatedFace);

                byte[] plo_GEO = FaceSerializer.GetBytesFromFace3D(originFace);

                return uEncoding.GetString(plo_GEO);
            }
        }

        /// <summary>
        /// Offcuts-only follow-up: for each produced path it looks for a .dpr with the same base
        /// name in the same folder and copies that file's UTC write time into PLO_FILE_DAT of the
        /// offcut row whose PLO_NAM equals the base name. It then saves the offcut table through a
        /// new SP_Database. Files without a DPR and names with no row are skipped.
        /// </summary>
        private void UpdateOffcutModifsInPloTable(List<string> scrapFilenames)
        {
            SP_Database spDb = new SP_Database();
            spDb.Add(_plateOffcutTable);
            foreach (string scrapFilename in scrapFilenames)
            {
                var fileName = Path.GetFileNameWithoutExtension(scrapFilename);
                var dprFilename = Path.Combine(Path.GetDirectoryName(scrapFilename), fileName + ".dpr");
                if (File.Exists(dprFilename))
                {
                    var fileTime = File.GetLastWriteTimeUtc(dprFilename);
                    var plt = _plateOffcutTable.FirstOrDefault(plate => plate.PLO_NAM.ToString() == fileName);
                    if (plt != null)
                        plt.PLO_FILE_DAT = fileTime;
                }
            }

            spDb.Save();
        }

        /// <summary>
        /// Full-mode follow-up: reads the .mod file beside each produced file and converts the
        /// entries to offcut directory rows. For each entry it adds a new offcut row, or reuses the
        /// row of the same name, linking the matching stock row and, for new offcuts, the bar.
        /// Nothing is saved here; the rows stay pending in the tables.
        /// </summary>
        private void InsertDocEntities(List<string> scrapFilenames, Neststk_Table neststkTable, Neststk_Table tableToShow)
        {
            // In the full mode the offcut table comes only from the arguments, so without it the
            // method does nothing.
            if (_plateOffcutTable == null) return;

            List<string> newScrapFilenames = new List<string>();

            foreach (var scrapFilename in scrapFilenames)
            {
                var offcutFileName = Path.GetFileNameWithoutExtension(scrapFilename);
                var modifFile = Path.Combine(Path.GetDirectoryName(scrapFilename), offcutFileName + ".mod");

                // Produced files without a .mod beside them are ignored; if none has one, the
                // reading step is skipped.
                if (!File.Exists(modifFile))
                    continue;

                newScrapFilenames.Add(modifFile);
            }

            if (newScrapFilenames.Count > 0)
            {
                PlateOffcutDir_Table modifDocEntities = null;

                // The reader is disposed in finally even when Run throws; the exception then
                // reaches OnRun's outer catch and aborts the process.
                PlateOffcutsReader reader = new PlateOffcutsReader(newScrapFilenames);
                try
                {
                    reader.Run();
                    if (reader.OffcutInfosList != null && reader.OffcutInfosList.Count > 0)
                    {
                        // The company's scrap table and stock offcut infos are passed to the
                        // conversion together with the entries read.
                        var plateScrapTable = PlateScrap_Factory.GetByCpyId(CurrentCompany.ID);

                        var stockOffcutInfos = PlateOffcutDir_Factory.GetStockOffcutInfos(CurrentCompany.ID, false);

                        modifDocEntities = PlateOffcutDir_Factory.GetFromDprOffcutInfoList(reader.OffcutInfosList,
                            plateScrapTable, null, stockOffcutInfos);
                    }
                }
                finally
                {
                    if (reader != null)
                        reader.Dispose();
                }

                if (modifDocEntities != null && modifDocEntities.Count > 0)
                {
                    var materialCodTable = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);

                    foreach (PlateOffcutDir_Row modifOffcut in modifDocEntities)
                    {
                        bool isNewOffcut = true;
                        PlateOffcut_Row existingOffcut = null;

                        if (_plateOffcutTable != null && _plateOffcutTable.Count > 0)
                        {
                            // Entries are matched to existing offcuts by the file name without
                            // extension, compared with PLO_NAM.
                            existingOffcut = _plateOffcutTable.FirstOrDefault(plate => plate.PLO_NAM.ToString() == Path.GetFileNameWithoutExtension(modifOffcut.FILENAME.ToString()));
                            if (existingOffcut != null)
                            {
                                TimeSpan difference = existingOffcut.PLO_FILE_DAT.ToDateTime(true) - modifOffcut.FILE_DAT.ToDateTime(true);
                                // Example: dates 0.8 s apart skip the entry entirely and no stock
                                // row is relinked. At 2 s the existing row is reused, its fields
                                // are not rewritten here, and the stock row is relinked.
                                if (System.Math.Abs(difference.TotalSeconds) <= 1)
                                {
                                    continue;
                                }
                                isNewOffcut = false;
                            }
                        }

                        PlateOffcut_Row plateOffcut = null;
                        try
                        {
                            // A new row is filled from the entry, given the current company and
                            // added to the table; conversion errors are logged and the loop
                            // continues.
                            if (isNewOffcut)
                            {
                                plateOffcut = new PlateOffcut_Row(_plateOffcutTable.GetTable());
                                modifOffcut.ToPlateOffcutRow(plateOffcut, _nestBarTable, materialCodTable,
                                    false, true, false);
                                plateOffcut.CPY_ID = CurrentCompany.ID;
                                _plateOffcutTable.NewRow(plateOffcut);
                            }
                            else if (existingOffcut != null)
                            {
                                plateOffcut = existingOffcut;
                            }
                        }
                        catch (Exception ex)
                        {
                            ValvoNia.Base.Log.WriteLog(ex, "", "", false);
                        }

                        if (neststkTable != null && neststkTable.Count > 0)
                        {
                            // The stock row is searched by NST_GUID first. If that fails, the
                            // shown table is searched by NST_GUID or NST_GUID_ROT, and the stock
                            // row with the same NST_ID as the shown one is used.
                            Neststk_Row nestDorrevikRow = neststkTable.FirstOrDefault(row => row.NST_GUID.ToString() == plateOffcut.PLO_NAM.ToString());
                            if (nestDorrevikRow == null)
                            {
                                string ploName = plateOffcut.PLO_NAM.ToString();
                                Neststk_Row shownRow = tableToShow.FirstOrDefault(row => row.NST_GUID.ToString() == ploName || row.NST_GUID_ROT.ToString() == ploName);
                                if (shownRow != null)
                                {
                                    nestDorrevikRow = neststkTable.FirstOrDefault(row => row.NST_ID.ToString() == shownRow.NST_ID.ToString());
                                }
                            }

                            if (nestDorrevikRow != null)
                            {
                                nestDorrevikRow.PLO_ID = plateOffcut.PLO_ID;
                                nestDorrevikRow.NST_GUID = plateOffcut.PLO_NAM;

                                // BAR_ID is filled only for new offcuts that still have DBNull
                                // there, taken from the first bar with the stock row's NST_ID.
                                if (isNewOffcut && plateOffcut.BAR_ID == DBNull.Value)
                                {
                                    NestBar_Row nestBarRow = _nestBarTable.FirstOrDefault(row => row.NST_ID.ToInt32(0) == nestDorrevikRow.NST_ID.ToInt32(0));
                                    if (nestBarRow != null)
                                    {
                                        plateOffcut.BAR_ID = nestBarRow.BAR_ID;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the whole process in order: load or take the tables, optionally write part DPRs,
        /// generate one offcut file per distinct NST_GUID_ROT, convert or re-export them, update
        /// the offcut rows, and in the full mode run the AGI creator and save the stage updates.
        /// Any exception is logged and reported through OnAborted instead of being thrown; Result
        /// is set only in the full mode.
        /// </summary>
        protected override void OnRun(RunParam<RecalcPlateNestingRunArgs, RecalcPlateNestingResult> param)
        {
            OnLog(LogEventType.Info, Text + " ...");

            OnStarted(Traduction.TradWord("Initialisation"));
            _runParam = param;
            NestItem_Table nestItemTable = param.Args.NestItemTable;
            try
            {
                OnInitializing(Traduction.TradWord("Préparation des données"));

                // Progress starts from zero for the preparation phase.
                NbProcessed = 0;
                OnProgressChanged(-1, string.Empty);

                Nestwspart_Table nestWsPartTable;
                Nestdet_Table nestdetTable = _runParam.Args.NestdetTable;

                // In the full mode each table comes from the arguments or is loaded by NestingId,
                // except the offcut table, the stock table and the database, which come only from
                // the arguments and may be null.
                if (!_runParam.Args.GenerateOffcutsOnly)
                {
                    nestWsPartTable = _runParam.Args.NestwspartTable;

                    if (nestWsPartTable == null)
                    {
                        nestWsPartTable = Nestwspart_Factory.GetByNesId(_runParam.Args.NestingId);
                    }

                    _nestBarTable = _runParam.Args.NestBarTable;
                    if (_nestBarTable == null)
                    {
                        _nestBarTable = NestBar_Factory.GetByNesId(_runParam.Args.NestingId);
                    }

                    if (nestItemTable == null)
                    {
                        nestItemTable = NestItem_Factory.GetByNesId(_runParam.Args.NestingId);
                    }
                    _nestBarToolTable = _runParam.Args.NestBarToolTable;
                    if (_nestBarToolTable == null)
                    {
                        _nestBarToolTable = NestBar_Tool_Factory.GetByNesId(_runParam.Args.NestingId);
                    }
                    _bundleTable = _runParam.Args.BundleTable;
                    if (_bundleTable == null)
                    {
                        _bundleTable = Bundle_Factory.GetByNesId(_runParam.Args.NestingId);
                    }

                    _plateOffcutTable = _runParam.Args.PlateOffcutTable;
                    _neststkTable = _runParam.Args.NeststkTable;
                    _spDatabase = _runParam.Args.SpDatabase;

                    // Part DPR files are written first when requested; a nestdet table built by
                    // the creator replaces a missing one, so that the AgiFileCreator later
                    // receives it.
                    if (_runParam.Args.GenerateIniDpr)
                    {
                        DrafterDprFileCreator drafterDprFileCreator = new DrafterDprFileCreator(
                            _runParam.Args.MefId,
                            _runParam.Args.NestingId,
                            SolrozoPathHelper.GetMetIniPath(_runParam.Args.MefId),
                            SolrozoPathHelper.GetMetPartsPath(_runParam.Args.MefId), nestdetTable, nestWsPartTable);
                        try
                        {
                            drafterDprFileCreator.Mode = Solrozo.Base.Model.FileCreationMode.SaveNewSubject;
                            drafterDprFileCreator.ProgressChanged += OnProgressChanged;
                            drafterDprFileCreator.Run();
                            drafterDprFileCreator.ProgressChanged -= OnProgressChanged;
                            if (nestdetTable == null)
                            {
                                nestdetTable = drafterDprFileCreator.NestdetTable;
                            }
                        }
                        finally
                        {
                            if (drafterDprFileCreator != null)
                                drafterDprFileCreator.Dispose();
                        }
                    }
                }
                else
                {
                    // In offcuts-only mode the offcut table comes from the arguments or is loaded:
                    // for the current company with GetAllWithOtherFields under Erg, and with
                    // GetAll otherwise.
                    _plateOffcutTable = _runParam.Args.PlateOffcutTable;
                    if (_plateOffcutTable == null)
                    {
                        if (Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion == ActcutVersion.Erg)
                        {
                            _plateOffcutTable = PlateOffcut_Factory.GetAllWithOtherFields(CurrentCompany.ID, -1);
                        }
                        else
                        {
                            _plateOffcutTable = PlateOffcut_Factory.GetAll();
                        }
                    }
                }

                // init progress bar
                OnProgressChanged(0, string.Empty);

                // With ExportOffcutList the stock rows are fetched by the given offcut ids;
                // otherwise they are fetched for the nesting.
                var tableToShow = param.Args.ExportOffcutList
                    ? Neststk_Factory.GetByPloIds(param.Args.ExportOffcutIdList)
                    : Neststk_Factory.GetByNesIdWithPlateGaps(_runParam.Args.NestingId);

                if (tableToShow != null && tableToShow.Count > 0)
                {
                    NbProcessed = 0;
                    List<string> newScrapsList = new List<string>();
                    HashSet<string> dprFileUidsHashet = new HashSet<string>();

                    // In list mode every row is processed; otherwise only rows with NST_FAC = 0
                    // are.
                    DataRow[] nestDorrevikRows = param.Args.ExportOffcutList
                        ? tableToShow.SelectDataRows()
                        : tableToShow.SelectDataRows("NST_FAC = 0");

                    if (nestDorrevikRows.Length > 0)
                    {
                        // NbTotal counts every row, skipped ones included, since each row advances
                        // the progress once.
                        NbTotal = nestDorrevikRows.Length;

                        foreach (DataRow nestDorrevikDataRow in nestDorrevikRows)
                        {
                            Neststk_Row neststkRow = nestDorrevikDataRow.ToSpRow<Neststk_Row>();
                            // only first offcut for same offcut guid
                            var guid = neststkRow.NST_GUID_ROT.ToTrim();
                            // Example: three rows sharing NST_GUID_ROT X_1 produce one file and
                            // two plain progress steps. The guid is recorded even when no file was
                            // produced, so later duplicates are not retried.
                            if (string.IsNullOrWhiteSpace(guid) || dprFileUidsHashet.Contains(guid))
                            {
                                NbProcessed = NbProcessed + 1;
                                OnProgressChanged(-1, string.Empty);
                            }
                            else
                            {
                                string offcutFile = null;

                                // Under Erg a DPR is exported directly, returning its path or an
                                // empty string; otherwise an INI is written, returning its path or
                                // null.
                                if (Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion == ActcutVersion.Erg)
                                {
                                    offcutFile = GenerateOffcutFile(neststkRow);
                                }
                                else
                                {
                                    offcutFile = GenerateOffcutIni(neststkRow);
                                }

                                if (!string.IsNullOrWhiteSpace(offcutFile))
                                {
                                    newScrapsList.Add(offcutFile);
                                }

                                dprFileUidsHashet.Add(guid);
                            }
                        }

                        // Saves the renames that GenerateOffcutIniCommon made to NST_GUID and
                        // NST_FILENAME on the shown rows.
                        if (tableToShow.PendingChanges) tableToShow.FactorySave();

                        if (Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion == ActcutVersion.Erg)
                        {
                            // Under Erg without a stock table from the arguments, which is always
                            // the case in offcuts-only mode, each offcut row linked by PLO_ID to a
                            // shown row is exported with that row's rotation. The OffcutExists
                            // check leaves existing DPRs alone.
                            if (_neststkTable == null)
                            {
                                foreach (PlateOffcut_Row plateRow in this._plateOffcutTable)
                                {
                                    var nestDorrevikRow = tableToShow.FirstOrDefault(row => row.PLO_ID.ToInt32(0) == plateRow.PLO_ID.ToInt32(0));
                                    if (nestDorrevikRow != null)
                                    {
                                        CreateOffcutDprFile(plateRow, nestDorrevikRow.NST_ROT.ToInt32(0));
                                    }
                                }
                            }
                        }
                    }

                    if (newScrapsList != null && newScrapsList.Count > 0)
                    {
                        // Counters are reset so the conversion callbacks count against the number
                        // of new files.
                        NbProcessed = 0;
                        NbTotal = newScrapsList.Count;

                        // Only INI files need conversion; under Erg the list already holds DPR
                        // paths.
                        if (Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion != ActcutVersion.Erg)
                        {
                            ConvertIniToDpr(newScrapsList);
                        }

                        // Offcuts-only mode stamps the DPR dates on the offcut rows, while the
                        // full mode imports the .mod data into the offcut and stock tables.
                        if (_runParam.Args.GenerateOffcutsOnly)
                        {
                            UpdateOffcutModifsInPloTable(newScrapsList);
                        }
                        else
                        {
                            InsertDocEntities(newScrapsList, _neststkTable, tableToShow);
                        }
                    }
                }

                // In the full mode the AGI creator is configured with the loaded tables and the
                // shown stock rows, set to overwrite, and run with its progress and material
                // events attached.
                if (!_runParam.Args.GenerateOffcutsOnly)
                {
                    AgiFileCreator agfFileCreator = new AgiFileCreator(_runParam.Args.NestingId,
                        _runParam.Args.NestingNumber, SolrozoPathHelper.GetMetResulPath(), _runParam.Args.MefId, _runParam.Args.PlateNestingDataManager);
                    try
                    {
                        agfFileCreator.Mode = Solrozo.Base.Model.FileCreationMode.SaveNewSubject;
                        agfFileCreator.ProgressChanged += OnProgressChanged;
                        agfFileCreator.NestItemTable = nestItemTable;
                        agfFileCreator.Overwrite = true;
                        agfFileCreator.NestdetTable = nestdetTable;
                        agfFileCreator.IsRefreshAgi = _runParam.Args.IsRefreshAgi;
                        agfFileCreator.BradavanMaterialEquality = _runParam.Args.BradavanMaterialEquality;
                        agfFileCreator.NestBarTable = _nestBarTable;
                        agfFileCreator.MaterialDataProcessed += new Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler(AgiFileCreator_MaterialDataProcessed);
                        agfFileCreator.BundleTable = _bundleTable;
                        agfFileCreator.DoNesterAndPathfinder = _runParam.Args.DoNesterAndPathfinder;
                        agfFileCreator.NeststkTable = tableToShow;
                        agfFileCreator.Run();

                        // isOk stays false when there is no material data, when
                        // DoNesterAndPathfinder is off, or when the bar table is empty, and the
                        // result then reports false.
                        bool isOk = false;

                        var materialData = agfFileCreator.MaterialDataToProcess;
                        if (materialData != null && materialData.Count > 0)
                        {
                            if (_runParam.Args.DoNesterAndPathfinder)
                            {
                                foreach (var mat in agfFileCreator.MaterialDataToProcess)
                                {
                                    if (_nestBarTable != null && _nestBarTable.Count > 0)
                                    {
                                        // Without a caller database, one is created once for all
                                        // materials: plates are indexed, then the bar and tool
                                        // tables are added with a BAR_ID dependency so tool rows
                                        // follow their bars.
                                        if (_spDatabase == null)
                                        {
                                            _nestBarTable.SetPlatesIndex();
                                            _spDatabase = new SP_Database();
                                            _spDatabase.Add(_nestBarTable);
                                            _spDatabase.Add(_nestBarToolTable);
                                            _spDatabase.AddDependency(_nestBarToolTable, new string[] { "BAR_ID" }, _nestBarTable, new string[] { "BAR_ID" }, "NestBarTable_Master_BToolTable_Subject");
                                        }

                                        // Each material is moved to the Verification stage. Saving
                                        // happens only on success and only for a locally created
                                        // database, since a caller's database is left for the
                                        // caller to save; isOk keeps the last material's outcome.
                                        isOk = PlateNestingHelper.UpdateStage(mat, Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Verification, _nestBarTable.ToList(), _nestBarToolTable);

                                        if (isOk)
                                        {
                                            if (param.Args.SpDatabase == null)
                                            {
                                                _spDatabase.Save();
                                            }
                                        }
                                    }

                                    // The material's plate nestings are cleared once it has been
                                    // handled.
                                    mat.PlateNestings = null;
                                }
                            }
                        }

                        param.Result = new RecalcPlateNestingResult(isOk);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (agfFileCreator != null)
                        {
                            agfFileCreator.ProgressChanged -= OnProgressChanged;
                            agfFileCreator.MaterialDataProcessed -= new Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler(AgiFileCreator_MaterialDataProcessed);
                            agfFileCreator.Dispose();
                        }
                    }
                }

                // Completion is reported only when no exception reached the outer catch.
                OnLog(LogEventType.Info, Text + " terminé");
                OnCompleted(Traduction.TradWord("Terminé"));
            }
            catch (Exception exc)
            {
                OnLog(exc, "Le processus " + Text + " a été interrompu");
                OnAborted(exc);
            }
        }

        /// <summary>
        /// When the database was created here, it is disposed and the bar and tool table references
        /// are dropped; a caller's database and tables are left untouched, and the base class is
        /// always disposed.
        /// </summary>
        public override void Dispose()
        {
            if (_runParam.Args.SpDatabase == null)
            {
                SP_Database spDatabase = _spDatabase;
                if (spDatabase != null)
                {
                    spDatabase.Dispose();
                }
                _spDatabase = null;
                this._nestBarToolTable = null;
                this._nestBarTable = null;
            }
            base.Dispose();
        }
    }
}
