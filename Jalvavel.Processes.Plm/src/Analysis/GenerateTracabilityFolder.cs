/*
 * Builds a traceability export for a project or a contract. It creates a timestamped folder under
 * an export root, generates Crystal reports into it, copies casting documents, optionally exports
 * plate nesting shop drawing files, then zips the folder and deletes it. GenerateForContract
 * creates one contract folder and calls GenerateForProject for each of its projects with zipping
 * turned off, then zips the project subfolders into one archive. Casting documents come either
 * from a PLM link data interface loaded by GetPLMLink or from Document_Factory when electronic
 * document management is on. The shop drawing export builds MaterialData per nesting and updates
 * Agi files per workstation. Around a viewer run it moves result files between the result path and
 * material code subfolders, then copies the matching work files into the traceability folder.
 */
using Ionic.Zip;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Document;
using NormeLin.Base.Link;
using NormeLin.Base.Param;
using NormeLin.Base.Project;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Ws;
using Jalvavel.Edition;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Met;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Directory = System.IO.Directory;
using TradCombos = ValvoNia.Base.TradCombos;
using Jalvavel.Processes.Plm.Import.Objects;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
namespace Jalvavel.Processes.Plm.Analysis
{
    /// <summary>
    /// Has no fields and every method is static, so calls share state only through the file system
    /// and the factories they call.
    /// </summary>
    internal class GenerateTracabilityFolder
    {

        /// <summary>
        /// Does nothing unless comId is positive and the export root exists. With skipZipCreation
        /// true, the finished folder stays on disk and is not zipped, so a caller such as
        /// GenerateForContract can archive it. isStockPlm skips the PLM link and reads castings and
        /// documents through the stock queries instead.
        /// </summary>
        internal static void GenerateForProject(int cpyId, int comId, string traceabilityExportFolder, int rptTraceabilityId,string AnlNumPattern =null,bool isStockPlm=false,bool skipZipCreation=false)
        {
            if (comId > 0)
            {
                if (Directory.Exists(traceabilityExportFolder))
                {
                    var pro = Project_Factory.GetById(comId, null, Param.Contract, false);
                    // Only '/' and '\' are replaced; any other invalid file name char replaces
                    // the whole name with a fixed fallback.
                    var proName = pro.First().COM_NAM.ToString();

                    // remove illegal caracters from project name
                    proName = proName.Replace('/', '_').Replace('\\', '_');
                    // proName is later passed to the shop drawing export, where it prefixes every
                    // copied file name. The contract prefix added below is not part of that
                    // prefix.
                    if (proName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        proName = abc.lch(173995);
                    }

                    // if Param.Contract is true prepend contract name to folder path
                    var folderName = proName;

                    // With contracts enabled, the folder name becomes the cleaned contract name,
                    // the fixed separator and then the project name. For example, contract "C/1"
                    // and project "P\2" give "C_1", the separator, then "P_2".
                    if (Param.Contract)
                        {
                        // remove illegal caracters from folder name
                         var projectName = pro.First().CNT_NAM.ToString();
                         projectName = projectName.Replace('/', '_').Replace('\\', '_');
                         if (projectName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                             {
                             projectName = abc.lch(173912);
                             }

                         folderName = projectName + abc.lch(173948) + folderName;
                       }

                    // The reports receive folderName without the timestamp, while the folder on
                    // disk carries the timestamp after the same separator.
                    var traceabilityPath = Path.Combine(traceabilityExportFolder, folderName + abc.lch(173948) + DateTime.Now.ToString(abc.lch(173950)));

                    Directory.CreateDirectory(traceabilityPath);

                    // Generer le rapport
                    CrystalReportManager.GenerateAnalysisTraceabilityReport(cpyId, comId, traceabilityPath, rptTraceabilityId, folderName);

                    // Generer les documents
                    Casting_Table casts = null;

                    // There are three possible paths. Non-stock with a configured link gives
                    // per-cast folders filled from the link. Stock with document management gives
                    // per-cast folders filled through Document_Factory. Every other case falls to
                    // the else branch, which only acts when document management is on.
                    var plmLink = isStockPlm ? null : GetPLMLink();
                    if (plmLink != null || (isStockPlm && Param.ElectronicDocumentManagement))
                    {
                        // The pattern is resolved once and reused as the template for every cast
                        // folder name in the loop below.
                        var AnlNumPatternStr = GetAnlNumPattern(AnlNumPattern);


                        var castList = GetCastList(comId);
                        if (castList != null && castList.Count > 0)
                        {
                            // Each cast name is wrapped on both sides in the same fixed string.
                            // The wrapped names are then joined with a fixed separator into one
                            // stored procedure parameter.
                            var castingNamesArray = new List<string>();
                            foreach ( var cast in castList )
                                castingNamesArray.Add(abc.lch(173826) + cast + abc.lch(173826));
                            

                            if (isStockPlm)
                            {
                                casts = Casting_Factory.GetByCastListForStock(cpyId, castList);
                            }
                            else
                            {
                                // On the non-stock path, the link's stored procedure returns the
                                // casting rows, which are wrapped in a Casting_Table so both paths
                                // can be filtered the same way.
                                var rs = plmLink.GetSpTable(abc.lch(173829), new SpDbParameterCollection()
                                {
                                    new SpDbParameter(abc.lch(173844), DbType.String, string.Join(abc.lch(173856), castingNamesArray)),
                                    new SpDbParameter(abc.lch(173858), DbType.Int32, ProjectAnalysisFilter.ALL.ToInt32(0)),
                                    new SpDbParameter(abc.lch(173881), DbType.String, string.Empty)
                                });
                                casts = new Casting_Table(rs);
                            }

                            // Declared outside the loop, so the fallback folder index keeps
                            // counting across all casts of this project.
                            var cast_idx = 0;
                            foreach ( var cast in castList )
                            {
                                var castingFolder = AnlNumPatternStr;
                                // Single quotes in the cast are doubled so the name can sit inside
                                // a quoted literal of the row filter expression.
                                var castingRowNumber = casts.Select(abc.lch(173878) + cast.Replace("'", "''") + abc.lch(173760));
                                // If no casting row matches, or the column is empty, matNum gets a
                                // fixed fallback string. matQal below follows the same rule and
                                // also has one fixed substring replaced.
                                var matNum = (castingRowNumber != null && castingRowNumber.Count() > 0 && string.IsNullOrEmpty(castingRowNumber[0][abc.lch(173762)].ToString()) == false) ? castingRowNumber[0][abc.lch(173762)].ToString() : abc.lch(173789);

                                var matQal = (castingRowNumber != null && castingRowNumber.Count() > 0 && string.IsNullOrEmpty(castingRowNumber[0][abc.lch(173791)].ToString()) == false) ? castingRowNumber[0][abc.lch(173791)].ToString().Replace(abc.lch(173800), abc.lch(173856)) : abc.lch(173789);
                                // The three replacements run in sequence on the same string, so
                                // text inserted by an earlier replacement is also searched by the
                                // later ones.
                                castingFolder =  castingFolder.Replace(abc.lch(173806), matNum);
                                castingFolder =  castingFolder.Replace(abc.lch(173816), matQal);
                                castingFolder =  castingFolder.Replace(abc.lch(173808), cast);
                                // When the substituted pattern holds invalid path chars, an
                                // indexed name is used; cast_idx is incremented for each such
                                // cast, so each gets its own folder.
                                castingFolder =  castingFolder.IndexOfAny(Path.GetInvalidPathChars())>=0? string.Format(abc.lch(173739), cast_idx++): castingFolder;
                                // If two casts resolve to the same folder name, they share one
                                // folder and their documents are mixed in it.
                                castingFolder =  Path.Combine(traceabilityPath, castingFolder);
                                if (Directory.Exists(castingFolder) == false)
                                {
                                    Directory.CreateDirectory(castingFolder);
                                }

                                if (isStockPlm == false)
                                {
                                    // The link table lists the documents of one cast. Distinct
                                    // file paths keep a file that is referenced by several rows
                                    // from being copied more than once.
                                    var rows = plmLink.GetTable(abc.lch(173677), new SpDbParameterCollection { new SpDbParameter(abc.lch(173693), DbType.String, cast) }).Select();

                                    var filenames = rows.Select(r => r[abc.lch(179847)].ToString()).Distinct();

                                    foreach (var filename in filenames)
                                    {
                                        // Blank paths and files that no longer exist are skipped
                                        // without notice. The copy overwrites, so two source files
                                        // with the same file name end as the one copied last.
                                        if (string.IsNullOrWhiteSpace(filename) == false)
                                        {
                                            FileInfo castingDoc = new FileInfo(filename);
                                            if (castingDoc.Exists)
                                            {
                                                var destFile = System.IO.Path.Combine(castingFolder, System.IO.Path.GetFileName(filename));
                                                File.Copy(filename, destFile, true);
                                            }
                                        }

                                    }

                                }
                                else
                                {
                                    // On the stock path, each document of this cast lands in a
                                    // tracking-code subfolder inside the cast folder.
                                    CopyCastingFilesToDestFolder(castingFolder, new List<string> { cast }, isStockPlm);
                                }

                            }

                        }
                    }
                    else
                    {
                        // Without per-cast folders, the documents of all casts go straight into
                        // tracking-code subfolders of the traceability folder.
                        if (Param.ElectronicDocumentManagement)
                        {
                            var castList = GetCastList(comId);
                            if (castList != null && castList.Count > 0)
                            {
                                CopyCastingFilesToDestFolder(traceabilityPath, castList, isStockPlm);
                            }
                        }                        
                    }

                    // A nesting report is generated only when its report id parameter is positive.
                    if (Param.AnalyseRptSectionNestingId > 0)
                    {
                        // Generation du rapport de nesting
                        CrystalReportManager.GenerateAnalysisTraceabilityNestingReport(TradCombos.ReportModule.NestingBar, cpyId, comId, traceabilityPath, Param.AnalyseRptSectionNestingId,folderName);
                    }

                    if (Param.AnalyseRptPlateNestingId > 0)
                    {
                        // Generation du rapport de nesting fabrication
                        CrystalReportManager.GenerateAnalysisTraceabilityNestingReport(TradCombos.ReportModule.NestingPlateFab, cpyId, comId, traceabilityPath, Param.AnalyseRptPlateNestingId,folderName);
                    }

                    // Gerenration du plan atelier
                    if (Param.AnalyseExportRptShopDrawing)
                    {
                        // The fab jobs of this project feed a chain of lookups: their distinct
                        // MEF_ID values select the nestings, those select the nest bars, and the
                        // bars' NES_ID values select the stock rows. Any empty step ends the
                        // export.
                        var fabJobTable = Fabjob_Factory.GetFabJobWithInfoNesting(CurrentCompany.ID, null, -1, comId, -1, -1, false, false, false, NormeLin.Base.Enums.MefArchiveStatusFilter.All, null);

                        fabJobTable.Filter = abc.lch(173576);

                        if (fabJobTable.Count > 0)
                        {
                            var bradavanMefId = fabJobTable.Select(fab => fab.MEF_ID.ToInt32(0)).Distinct().ToList();

                            var filteredNesting = Nesting_Factory.GetByMefIdsSansProvisoire(bradavanMefId.ToArray(), true);
                            if (filteredNesting.Count > 0)
                            {
                                // Get by mef id
                                var filteredNestBar = NestBar_Factory.GetByMefId(bradavanMefId);
                                filteredNestBar.Filter = abc.lch(173593);
                                if (filteredNestBar.Count > 0)
                                {
                                    var neststkTable = Neststk_Factory.GetByNesIds(filteredNestBar.Select(bar => bar.NES_ID.ToInt32(0)).Distinct().ToList());
                                    if (neststkTable.Count > 0)
                                    {
                                        // Shop drawing files are written to a fixed subfolder of
                                        // the traceability folder, which is created there if
                                        // missing.
                                        UpdateAndExportPlateNestingShopDrawing(cpyId, Path.Combine(traceabilityPath, abc.lch(173591)), filteredNesting, filteredNestBar, neststkTable, proName);
                                    }
                                }
                            }
                        }
                    }

                    // AddDirectory with an empty archive path puts the folder's contents at the
                    // root of the archive. The archive is saved beside the folder under the folder
                    // path plus a fixed suffix.
                    if (skipZipCreation == false)
                    {
                        //create a zip file and rename it with file name
                        ZipFile zip = new ZipFile();
                        try
                        {
                            zip.Comment = Traduction.TradWord(abc.lch(173603));
                            zip.AddDirectory(traceabilityPath, string.Empty);
                            zip.Save(traceabilityPath + abc.lch(173623));
                        }
                        finally
                        {
                            if (zip != null)
                            {
                                zip.Dispose();
                            }
                        }

                        // This runs only if Save returned normally. If Save throws, the finally
                        // block disposes the zip and the exception propagates, so the folder stays
                        // on disk.
                        Directory.Delete(traceabilityPath, true);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless cntId is positive and the export root exists. It produces one
        /// archive for the contract instead of one per project.
        /// </summary>
        internal static void GenerateForContract(int cpyId, int cntId, string traceabilityExportFolder, int rptTraceabilityId,string AnlNumPattern =null,bool isStockPlm = false)
        {
            if (cntId > 0)
            {
                if (Directory.Exists(traceabilityExportFolder))
                {
                    // manage folder path
                    var traceabilityFolderPathMerged = GeAnlFolderPath(cntId, traceabilityExportFolder);


                    // Every project of the contract writes its own timestamped folder inside the
                    // contract folder. Zipping is skipped because the third boolean is true.
                    var projects = Project_Factory.GetByCntId(cntId);
                    foreach (Project_Row project in projects)
                    {
                        GenerateForProject(cpyId, project.COM_ID.ToInt32(0), traceabilityFolderPathMerged, rptTraceabilityId, AnlNumPattern, isStockPlm, true);
                    }

                    // Generer un fichier zip 
                    ZipFile zip = new ZipFile();
                    try
                    {
                        zip.Comment = Traduction.TradWord (abc.lch(173233));

                        //Create zip from content of a folder
                        DirectoryInfo di = new DirectoryInfo(traceabilityFolderPathMerged);
                        // Only the first-level subdirectories that match the fixed search pattern
                        // are added, each under its own name. Files lying directly in the contract
                        // folder are not included in the archive.
                        DirectoryInfo[] diArr = di.GetDirectories(abc.lch(173136));
                        string Dir;
                        for (int cnt = 0; cnt < diArr.Length; cnt++)
                        { 
                            var diTop = diArr[cnt];
                            Dir = diTop.Name;
                            zip.AddDirectory(diTop.FullName, Dir);
                        }

                        // The archive is a sibling of the contract folder: the folder path plus a
                        // fixed suffix.
                        var zipFileOuptPath = traceabilityFolderPathMerged + abc.lch(173138);

                        zip.Save(zipFileOuptPath);
                    }
                    finally
                    {
                        if (zip != null)
                            zip.Dispose();

                    }

                    // Runs only after a successful Save, in the same way as the per-project
                    // cleanup.
                    Directory.Delete(traceabilityFolderPathMerged, true);
                }
            }
        }


        //returns the folder for ANL
        private static string GeAnlFolderPath(int cntId, string traceabilityExportFolder)
        {
            #region contract path
            // Creates and returns a new folder under the export root, named from the contract and
            // the current time.
            var contract = Contract_Factory.GetById(cntId);
            // TrimEnd with an empty char array trims trailing white space.
            var contractName = contract.First().CNT_NAM.ToString().TrimEnd(new char[] { });
            //first mange contract name
            //update infamous chars
            contractName = contractName.Replace('/', '_').Replace('\\', '_');
            // Only '/' and '\' are mapped to '_'. Any other invalid file name character replaces
            // the whole name with a fixed fallback.
            if (contractName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                contractName = abc.lch(173064);
            }
            //then create contract folder
            var traceabilityFolderPath = Path.Combine(traceabilityExportFolder, contractName + abc.lch(173100) + DateTime.Now.ToString(abc.lch(173102)));
            Directory.CreateDirectory(traceabilityFolderPath);
            #endregion


            return traceabilityFolderPath;
        }


        /// <summary>
        /// Saves every document found for the given tracking ids into a subfolder of destFolder
        /// named by the document's trimmed tracking code. Documents with the same valid code share
        /// one subfolder.
        /// </summary>
        private static void CopyCastingFilesToDestFolder(string destFolder, List<string> castList, bool stockManager = false)
        {
            var docs = Document_Factory.GetByTrackingIds(castList,stockManager);
            if (docs != null)
            {
                if (docs.Count > 0)
                {
                    var index = 0;
                    foreach (Document_Row docRow in docs)
                    {
                        string directortoPath = string.Empty;

                        var trackingCode = docRow.TRI_CL.ToTrim();
                        // index counts only invalid codes: the first such row gets folder index 1,
                        // the second gets 2. Two rows with the same invalid code therefore land in
                        // different folders.
                        if (trackingCode.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                        {
                            index++;
                            directortoPath = Path.Combine(destFolder, string.Format(abc.lch(179145), index));
                        }
                        else
                        {
                            directortoPath = Path.Combine(destFolder, trackingCode);
                        }

                        Directory.CreateDirectory(directortoPath);
                        Document_Factory.SaveFile(docRow, directortoPath);
                    };
                }
            }
        }

        /// <summary>
        /// Returns false at once when the nesting or nest bar table is empty. Otherwise it gathers
        /// one MaterialData per nesting number and index, holding the stock plates whose bars have
        /// a feedback cast, and then hands the list to ExportCutFileAtCorrectEmplacement.
        /// </summary>
        internal static bool UpdateAndExportPlateNestingShopDrawing(int cpyId, string mainDirectory,
    Nesting_Table nestingTable, NestBar_Table nestBarTable, Neststk_Table neststkTable, string projectName)
        {
            var res = false;
            if (nestingTable.Count == 0 || nestBarTable.Count == 0)
                return res;

            // Workstations are loaded once and looked up by each bar's WS_ID to name the Agi and
            // viewer instances.
            var wss = Ws_Factory.GetByCompany(cpyId, false);

            List<MaterialData> bradavanMatData = new List<MaterialData>();
            int nesId = 0;
            int nesIntNumber = 0;
            List<NestBar_Row> nestBarRow = null;

            UnitConverter unitConverter = new UnitConverter();
            // Ordering by the NES_BON string keeps rows with the same value adjacent, so each
            // value is handled once, using the NES_ID of its first row. As strings, "10" sorts
            // before "9". A NES_BON that converts to 0 equals the initial nesIntNumber and is
            // skipped.
            foreach (Nesting_Row nesting in nestingTable.OrderBy(nest => nest.NES_BON.ToString()))
            {
                if (nesting.NES_BON.ToInt32(0) != nesIntNumber)
                {
                    nesIntNumber = nesting.NES_BON.ToInt32(0);
                    nesId = nesting.NES_ID.ToInt32(0);
                    // Get the bar linked to the nesting
                    var filteredNestBar = nestBarTable.Where(bar => bar.NES_ID.ToInt32(0) == nesId && bar.BAR_GUID != DBNull.Value);
                    // Bars without a BAR_GUID are dropped, and the rest are ordered by the GUID
                    // text rather than by NST_ID.
                    nestBarRow = filteredNestBar.OrderBy(bar => bar.BAR_GUID.ToString()).ToList();
                    if (nestBarRow.Count > 0)
                    {
                        var idx = 0;
                        MaterialData md = null;
                        var wsName = "";
                        // Built per nesting from its bars: it maps each bar id to the cast name
                        // that its plate is labelled with.
                        var stockNamesForMultiCastings = setStockDicForMultiCastings(nestBarRow);
                        foreach (var bar in nestBarRow)
                        {
                            // A new MaterialData starts whenever NST_ID differs from the previous
                            // bar's. Because the bars are ordered by GUID, a NST_ID that comes
                            // back after other values starts another entry. Because idx starts at
                            // 0, a NST_ID of 0 never starts one.
                            if (idx != bar.NST_ID.ToInt32(0))
                            {
                                idx = bar.NST_ID.ToInt32(0);
                                //search ws name
                                wsName = wss.FindPrimaryKey(bar.WS_ID.ToInt32(0))?.WS_NAM.ToString();

                                md = new MaterialData(unitConverter);
                                md.NestingNumber = nesIntNumber;
                                // le guid est comme 1_2 en fait c'est l'index
                                if (int.TryParse(Path.GetFileNameWithoutExtension(bar.BAR_GUID.ToString()).Replace(nesIntNumber.ToString() + abc.lch(179075), ""), out int index))
                                {
                                    // The index comes from the GUID's base name with every
                                    // occurrence of the nesting number followed by a fixed
                                    // separator removed. For nesting 12, a base name made of "12",
                                    // the separator and "3" yields index 3. When the remainder is
                                    // not an integer, BAR_IDT is used instead.
                                    md.Index = index;
                                }
                                else
                                {
                                    md.Index = bar.BAR_IDT.ToInt32(0);
                                }

                                md.WsId = bar.WS_ID.ToInt32(0);
                                md.WsName = wsName;
                                md.MaterialCodeId = nesting.MEF_ID.ToInt32(0);
                                md.StockPlates = new List<StockPlate>();

                                // Entries are unique per nesting number and index. When a match
                                // already exists, md is rebound to it, so the following stock
                                // plates join the existing entry and the new one is dropped.
                                if (bradavanMatData.Any(m => m.NestingNumber == md.NestingNumber && m.Index == md.Index) == false)
                                    bradavanMatData.Add(md);
                                else
                                    md = bradavanMatData.FirstOrDefault(m => m.NestingNumber == md.NestingNumber && m.Index == md.Index);
                            }

                            // Only bars present in the cast dictionary add a plate. The plate is
                            // looked up by the current NST_ID, and a missing stock row adds
                            // nothing.
                            if (stockNamesForMultiCastings.ContainsKey(bar.BAR_ID.ToInt32(0)))
                            {
                                //ajouter la description de la tole qui a servi à faire la pièce actuelle
                                var stock = neststkTable.FindPrimaryKey(idx);
                                if (stock != null)
                                {
                                    // FileName holds the bar GUID. It is matched later against Agi
                                    // pass keys and against the names of the work files to copy.
                                    StockPlate sp = new StockPlate()
                                    {
                                        Id = stock.NST_ID.ToInt32(0),
                                        FormatReference = ConversionFunctions.EmptySiNull(stock.NST_FORMAT),
                                        CastingProduction = stockNamesForMultiCastings[bar.BAR_ID.ToInt32(0)],
                                        FileName = bar.BAR_GUID.ToString()
                                    };

                                    md.StockPlates.Add(sp);
                                }
                            }
                        }
                    }


                }
            }

            // Called even when nothing was gathered. The callee returns at once on an empty list.
            ExportCutFileAtCorrectEmplacement(bradavanMatData, mainDirectory, projectName);

            return res;
        }

        /// <summary>
        /// Works in phases. It updates the Agi files per workstation, then for the updated entries
        /// it moves their results to the root result path, runs the viewer and moves the results
        /// back. Finally it copies the matching work files for all entries into mainDirectory.
        /// </summary>
        private static void ExportCutFileAtCorrectEmplacement(List<MaterialData> bradavanMatData, string mainDirectory, string projectName)
        {
            if (bradavanMatData.Count > 0)
            {
                var exportPath = mainDirectory;
                if (Directory.Exists(exportPath) == false)
                {
                    Directory.CreateDirectory(exportPath);
                }

                //build an object per wsName
                var parrWs = bradavanMatData.GroupBy(md => md.WsName);
                // parrWs is a deferred GroupBy, so it is grouped again when the final copy loop
                // enumerates it. A null workstation name forms its own group.
                var updatedMatData = new List<MaterialData>();

                foreach (var parrOfWs in parrWs)
                {
                    // One application proxy is opened per workstation name and disposed after that
                    // group is processed.
                    using (var AgiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(parrOfWs.Key)))
                    {
                        if (AgiProxy != null)
                        {
                            foreach (var md in parrOfWs)
                            {
                                // Skips entries without stock plates, since there is nothing to
                                // update or label. A null list makes the comparison false, so such
                                // an entry is not skipped here.
                                if (md.StockPlates?.Any() == false)
                                {
                                    continue;
                                }

                                bool updateYet = false;
                                // With the latest version, an entry is updated when any of its
                                // plate file names equals a key read from its Agi versions. With
                                // older versions, it needs a result file at the root result path
                                // or, for a nonzero MaterialCodeId, in that code's subfolder.
                                if (ActcutManager.DetectedVersion == ActcutVersion.Latest)
                                {
                                    var dicPassesByWs = AgiProxy.Obj.ReadAgiVersions(md.GetFileBaseName());
                                    foreach (var key in dicPassesByWs.Keys)
                                    {
                                        // update as soon as a stock plate matches a pass of the nesting
                                        if (md.StockPlates.Any(sp => sp.FileName == key))
                                        {
                                            updateYet = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (File.Exists(Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName())) == false)
                                    {
                                        if (md.MaterialCodeId != 0)
                                        {
                                            if (File.Exists(Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.MaterialCodeId.ToString(), md.GetFileName())) == false)
                                            {
                                                continue;
                                            }
                                        }
                                    }

                                    // Also reached when the file is missing at the root and
                                    // MaterialCodeId is 0, because no subfolder is checked in that
                                    // case.
                                    updateYet = true;
                                }

                                if (updateYet)
                                {
                                    // The Agi update runs only when at least one plate has a
                                    // non-empty cast name. Only those entries go through the move
                                    // and viewer steps below.
                                    if (md.StockPlates.Any(st => !string.IsNullOrEmpty(st.CastingProduction)))
                                    {
                                        AgiProxy.Obj.UpdateAgiFormatCasting(md);
                                        updatedMatData.Add(md);
                                    }
                                }
                            }
                        }
                    }
                }

                if (updatedMatData.Count > 0)
                {
                    // bring back the results stored in the material code folder
                    foreach (var matdata in updatedMatData)
                    {
                        // Result files that sit only in the material code subfolder are moved to
                        // the root result path so the viewer can find them. The pattern is the
                        // file base name plus a fixed suffix.
                        if (File.Exists(Path.Combine(SolrozoPathHelper.GetMetResulPath(), matdata.GetFileName())) == false)
                        {
                            if (matdata.MaterialCodeId != 0)
                            {
                                MoveReplaceFiles(Path.Combine(SolrozoPathHelper.GetMetResulPath(), matdata.MaterialCodeId.ToString()), SolrozoPathHelper.GetMetResulPath(), matdata.GetFileBaseName() + abc.lch(178873));
                            }
                        }
                    }

                    // Then launch the viewer to export the files
                    foreach (var updatedOfWs in updatedMatData.GroupBy(md => md.WsName))
                    {
                        // The viewer runs once per workstation. The latest version receives all
                        // base names in one quoted argument, and a 32-bit process runs it
                        // directly. Older versions receive the MaterialData list instead.
                        if (ActcutManager.DetectedVersion == ActcutVersion.Latest)
                        {
                            var docViewerProxy = new DocViewerApplicationProxy(ActcutManager.GetDocViewerApplicationInstance(updatedOfWs.Key));
                            string args = "";
                            foreach (var matdata in updatedOfWs)
                            {
                                if (matdata.StockPlates != null && matdata.StockPlates.Count > 0)
                                {
                                    // The separator goes only between names: entries a and b give
                                    // "a", the separator, then "b".
                                    if (args.Length > 0)
                                    {
                                        args += abc.lch(178876);
                                    }
                                    args += matdata.GetFileBaseName();
                                }
                            }

                            if (Environment.Is64BitProcess == false)
                            {
                                (docViewerProxy.Obj as IActcutBaseApplication).Run(StringExtensions.DoubleQuotes(args), -1, true, false);
                            }
                            else
                            {
                                ActcutManager.WaitRunSolrozoProcess<IDocViewerApplication>(StringExtensions.DoubleQuotes(args), true, docViewerProxy);
                            }
                        }
                        else
                        {
                            var docViewerParams = new DocViewerArgs(updatedOfWs.ToList(), false);
                            using (var docViewerProcess = new DocViewerProcess())
                            {
                                docViewerProcess.Run(docViewerParams);
                            }
                        }
                    }

                    // store the results in the material code folder again
                    foreach (var matdata in updatedMatData)
                    {
                        // This moves the results of every updated entry with a nonzero
                        // MaterialCodeId into its subfolder, including entries whose file was at
                        // the root before the first move.
                        if (matdata.MaterialCodeId != 0)
                        {
                            MoveReplaceFiles(SolrozoPathHelper.GetMetResulPath(), Path.Combine(SolrozoPathHelper.GetMetResulPath(), matdata.MaterialCodeId.ToString()), matdata.GetFileBaseName() + abc.lch(178873));
                        }
                    }
                }

                // Then get the asc files and export them in the trac folder
                foreach (var parrOfWs in parrWs)
                {
                    // The copy covers all gathered entries, not only the updated ones. For older
                    // versions, an entry is skipped when its result file is found neither at the
                    // root nor in its material code subfolder.
                    foreach (var matData in parrOfWs)
                    {
                        if (ActcutManager.DetectedVersion != ActcutVersion.Latest)
                        {
                            var resultFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), matData.GetFileName());
                            if (File.Exists(resultFile) == false)
                            {
                                if (matData.MaterialCodeId != 0)
                                {
                                    resultFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), matData.MaterialCodeId.ToString(), matData.GetFileName());
                                }
                            }

                            if (File.Exists(resultFile) == false)
                                continue;
                        }

                        // Only the top level of the work document path is searched, using the base
                        // name plus a fixed pattern. Files whose path contains a fixed substring
                        // are left out.
                        string[] files = Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), matData.GetFileBaseName() + abc.lch(178878));
                        for (int idx = 0; idx < files.Length; idx++)
                        {
                            var ascFile = files[idx];
                            if (ascFile.Contains(abc.lch(178865)) == false)
                            {
                                FileInfo ascInfo = new FileInfo(ascFile);
                                // The first plate whose FileName, after one fixed substring is
                                // replaced, starts the work file's base name decides the cast
                                // label. A file that matches no plate is not copied.
                                var stckP = matData.StockPlates.FirstOrDefault(sp => Path.GetFileNameWithoutExtension(ascInfo.Name).StartsWith(sp.FileName.Replace(abc.lch(179723), abc.lch(179718))));
                                if (stckP != null)
                                {
                                    // The destination name is the project name, the cast name and
                                    // the original file name joined with a fixed separator. The
                                    // whole name is cleaned, so it stays a single file inside
                                    // mainDirectory, and an existing file is overwritten.
                                    string newAscFile = Path.Combine(mainDirectory, GetCleanString(projectName + abc.lch(178870) + (stckP != null ? stckP.CastingProduction : null) + abc.lch(178870) + ascInfo.Name));

                                    File.Copy(ascFile, newAscFile, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every invalid file name character with '_'. Path separators are among them, so
        /// "P/1" becomes "P_1".
        /// </summary>
        private static string GetCleanString(string str)
        {
            char[] removeChars = Path.GetInvalidFileNameChars();

            int i = 0;
            while (i < removeChars.Length)
            {
                str = str.Replace(removeChars[i], '_');
                i += 1;
            }
            return str;
        }

        private static void MoveReplaceFiles(string sourceFolder, string destFolder, string searchPattern)
        {
            // Only the top level of sourceFolder is listed. The listing is outside the try, so a
            // missing source folder throws to the caller.
            var files = Directory.GetFiles(sourceFolder, searchPattern).ToList();
            if (files.Count > 0)
            {
                foreach (var file in files)
                {
                    var fileInfo = new FileInfo(file);
                    var destFile = Path.Combine(destFolder, fileInfo.Name);
                    // An existing destination is deleted first because File.Move does not
                    // overwrite.
                    try
                    {
                        if (File.Exists(destFile))
                        {
                            File.Delete(destFile);
                        }
                        // A failure on delete or move is logged, so the file stays where it was
                        // and the loop continues.
                        File.Move(file, destFile);
                    }
                    catch (Exception ex)
                    {
                        ValvoNia.Base.Log.WriteLog(ex, file, "", false);
                    }
                }
            }
        }


        /// <summary>
        /// Maps a bar id to the first feedback cast name found for that bar. Only bars with BAR_EXP
        /// equal to 1 and BAR_STAGE equal to 3 are considered. Null or empty input gives an empty
        /// map.
        /// </summary>
        private static Dictionary<int, string> setStockDicForMultiCastings(List<NestBar_Row> nestBarRow)
        {
            Dictionary<int, string> res = new Dictionary<int, string>();
            if (nestBarRow == null || (nestBarRow.Count > 0 == false))
                return res;

            foreach (var bar in nestBarRow)
            {
                // A bar id that was skipped is checked again when it reappears, and a bar id
                // already mapped keeps its first cast name.
                if (res.ContainsKey(bar.BAR_ID.ToInt32(0)) == false)
                {
                    if (bar.BAR_EXP.ToInt32(0) != 1)
                        continue;

                    else if (bar.BAR_STAGE.ToInt32(0) != 3)
                        continue;

                    // Bars without feedback rows stay out of the map, so their plates are not
                    // added to a MaterialData.
                    var nesCasts = FeedbackFbkCsl_Factory.GetByBarId(bar.BAR_ID.ToInt32(0));
                    if (nesCasts.Count > 0)
                    {
                        res.Add(bar.BAR_ID.ToInt32(0), nesCasts[0].FFC_CL.ToString());
                    }
                }
            }
            return res;
        }


        /// <summary>
        /// Turns a brace pattern into the folder name template used for each cast. A null or empty
        /// pattern gives a fixed default.
        /// </summary>
        private static string GetAnlNumPattern(string pAnlNumPattern)
        {
            System.Text.StringBuilder res = new System.Text.StringBuilder();
            if (string.IsNullOrEmpty(pAnlNumPattern))
            {
                res.Append(abc.lch(178404));
                return res.ToString();
            }

            // Splitting on '}' and dropping empty parts turns "pre{name}tail" into "pre{name" and
            // "tail".
            var patternParams = pAnlNumPattern.Split('}').Where(m => m.Length != 0).ToArray();
            if (patternParams.Length > 0)
            {
                for (int idx = 0; idx < patternParams.Length; idx++)
                {
                    var paramName = patternParams[idx];
                    // In a part with '{', the text before '{' is copied as a prefix, with a fixed
                    // string used when the prefix is empty. It is followed by the fixed substring
                    // of the first of three names that the part contains. Parts without '{' are
                    // appended as literal text.
                    if (paramName.Contains('{'))
                    {
                        //extract value
                        var paramValue = paramName.Substring(0, paramName.IndexOf('{'));
                        paramValue = (string.IsNullOrEmpty(paramValue) == true) ? abc.lch(178309) : paramValue;

                        if (paramName.Contains(abc.lch(178311)))
                        {
                            res.Append(paramValue);
                            res.Append(abc.lch(178327));
                        }
                        else if (paramName.Contains(abc.lch(178337)))
                        {
                            res.Append(paramValue);
                            res.Append(abc.lch(178352));
                        }
                        else if (paramName.Contains(abc.lch(178359)))
                        {
                            res.Append(paramValue);
                            res.Append(abc.lch(178243));
                        }
                        else
                        {
                            // An unknown name discards everything built so far and returns a fixed
                            // string for the whole pattern.
                            return abc.lch(178267);
                        }
                    }
                    else
                    {
                        res.Append(paramName);
                    }

                    // The replace is limited to the range of length 1 at index 0, so only the
                    // default prefix string at the very start of the builder can be removed.
                    res = res.Replace(abc.lch(178309), "", 0, 1);
                }
            }

            return res.ToString();
        }

        /// <summary>
        /// Returns the distinct cast names of one project, without one fixed value. It returns
        /// null, not an empty list, when the factory finds no rows, so callers check both.
        /// </summary>
        private static List<string> GetCastList(int comId)
        {
            List<string> res = null;
            // default(ProjectAnalysisFilter) is the enum's zero value, and the project id is
            // passed as a one-element array.
            var casts = Casting_Factory.GetByAnalysisItemId(default(ProjectAnalysisFilter), new int[] { comId }, abc.lch(180100));
            if (casts != null && casts.Count > 0)
            {
                res = casts.Select(c => c[abc.lch(179789)].ToString()).Distinct().Where(s => s != abc.lch(179781)).ToList();
            }
            return res;
        }

        /// <summary>
        /// Lists the existing files that the PLM link reports for one cast. It returns an empty
        /// list when no link is configured.
        /// </summary>
        internal static IEnumerable<DocumentFileDescription> GetTraceabilityFiles(string castName)
        {
            string fileName = null;
            long fileSize = 0L;
            string fileType = null;
            string fileFullName = null;
            DateTime fileDateC = DateTime.MinValue;
            DateTime fileDateM = DateTime.MinValue;
            Bitmap fileIcon = null;
            byte[] fileIconArray = null;
            List<DocumentFileDescription> docFiles = new List<DocumentFileDescription>();

            var link = GetPLMLink();
            if (link != null)
            {
                var trac_folder = link.GetTable(abc.lch(180139), new SpDbParameterCollection { new SpDbParameter(abc.lch(180093), DbType.String, castName) });
                // Number counts only files that exist, starting at 1, so numbers stay contiguous
                // when listed paths are missing.
                int fileNumber = 0;
                foreach (var file in trac_folder.Select().Select(r => r[abc.lch(179803)].ToString()).Distinct())
                {
                    var fileInfo = new FileInfo(file);

                    if (fileInfo.Exists)
                    {
                        fileNumber++;
                        fileFullName = Path.GetFileNameWithoutExtension(file);
                        fileSize = fileInfo.Length;
                        // Type is the upper-case extension without its dot, cut to three
                        // characters: ".jpeg" gives "JPE".
                        fileType = fileInfo.Extension.ToUpperInvariant().TrimStart(new char[]
                                {
                                        '.'
                                });
                        if (fileType.Length > 3)
                        {
                            fileType = fileType.Substring(0, 3);
                        }
                        fileName = fileInfo.Name;
                        fileDateC = File.GetCreationTime(fileInfo.FullName);
                        fileDateM = File.GetLastWriteTime(fileInfo.FullName);

                        fileIcon = DocumentIcon.GetIcon(fileInfo.FullName);
                        // The icon bitmap is turned into a byte array through its type converter,
                        // so the description carries image bytes rather than a Bitmap.
                        fileIconArray = (byte[])TypeDescriptor.GetConverter(fileIcon).ConvertTo(fileIcon, typeof(byte[]));
                        docFiles.Add(new DocumentFileDescription()
                        {
                            Number = fileNumber,
                            Name = fileFullName,
                            Length = fileSize,
                            Type = fileType,
                            FileName = fileName,
                            DateC = fileDateC,
                            DateM = fileDateM,
                            Icon = fileIconArray,
                            FullPath = fileInfo.FullName
                        });
                    }
                }
            }

            return docFiles;
        }

        /// <summary>
        /// Reads a company parameter holding a link id and resolves it to the first matching object
        /// of that link's DLL. It returns null when the id is not positive, the link row or DLL is
        /// not found, there are no objects, or the instance is not an ILinkImport.
        /// </summary>
        private static IGetDataInterface GetPLMLink()
        {
            var plmLink = Param_Factory.ValeurParam(CurrentCompany.ID, abc.lch(179907), 0, null, null).ToInt32(0);
            IGetDataInterface res = null;

            if ((plmLink > 0) == true)
            {
                var l = Link_Factory.GetById(plmLink).GetFirst();
                if (((l != null) == true))
                {
                    // The DLL path is the interface folder, with a trailing slash ensured,
                    // followed by the link row's DLL file name.
                    var dllLink = LinkDllLoader.GetDllLoader(StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder) + l.LNK_DLL.ToString());
                    if (dllLink != null)
                    {
                        // An unreadable LNK_TYP falls back to PRODUCTION. The DLL order from the
                        // row then selects which objects are returned.
                        var plmType = (LinkType)l.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.PRODUCTION);
                        var objs = dllLink.LinkObjectCollection.GetItems(plmType, l.LNK_DLL_ORD.ToInt32(-1));
                        if ((objs != null) && (objs.Length > 0))
                        {
                            // The instance must be an ILinkImport. It is then cast to
                            // IGetDataInterface, which gives null if that interface is missing.
                            var res1 = objs[0].GetInstance() as ILinkImport;
                            if (res1 != null)
                            {
                                res = res1 as IGetDataInterface;
                            }
                        }
                    }
                }
            }
            return res;
        }
    }
}
