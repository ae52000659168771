/*
 * Imports one cut list, fetched through the API helper, into a local fabrication job on a
 * background worker, reporting progress and log lines as it goes. It first keeps only successful
 * cut list results that contain items. When the GetGeometriesFromFS option is on, it builds one
 * geometry per grouped part from converted DSTV data, from stored part CAM data or from a matched
 * profile, appends each to a temporary CAM file and runs the part import; otherwise it only lists
 * the cut list parts. It then builds one bar per cut list item whose parts share a workstation and
 * runs FabjobCreator inside a database transaction. On success it records metadata, sends nest IDs
 * back through the helper and commits. SafeCheckCancellation is checked between stages, and an
 * abort returns early without committing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.ComponentModel;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Base.Profile;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Grp_Ws_Way;
using Jalvavel.Interfaces.Plm.PartImport;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Job.SollaVio;
using Jalvavel.Interfaces.SollaVio.API.Requ;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Nesting;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    #region Import

    public partial class Import : Jalvavel.Forms.Data.Link.BackgroundImportNoFile, IFabricationJobImport
    {
        #region Job

        /// <summary>
        /// Runs the whole import for one cut list and exits by returning at every stop point, so
        /// nothing is returned to the caller. Trans.Commit appears only on the success path near
        /// the end; each other exit either returns before the transaction is opened or leaves its
        /// using block without calling Commit. The profileView and profileTable fields,
        /// importOptions, LinkRow and bgwImport come from the enclosing class and must be set
        /// before this runs.
        /// </summary>
        private void Job(BackGroundWorkerForm worker, SollavioAPIHelper fsh, string fsProjectID, string fsProjectName, string fsProjectLocation, string fsCutListID, DoWorkEventArgs e)
        {
            bool forceProgress = false;

            // interval and curInterval drive the per-cut-list-item progress in the bar building
            // pass, while progress is used for the later pass over created nest bars.
            int
                interval = 0,
                curInterval = 0,
                progress = 0;

            // Switches to Error once a cut list item is rejected, and later bars keep reporting in
            // that colour until the import stage resets it to Normal.
            eProgressBarItemColor
                progressColor = eProgressBarItemColor.Normal;

            // Receives the result of sending nest IDs back, so its mapping errors can be logged.
            fsresSetCutListItemNestID
                nestRes = null;

            string tmpDir = Variables.TempDirectory;
            // Every geometry produced in this run is written to this single path, one part after
            // another.
            string camImportFilePath = System.IO.Path.Combine(tmpDir, Variables.TempImportCamFileName);

            // Removes the previous run's file so that only this run's geometries are in it;
            // File.Delete does not throw when the file is absent.
            File.Delete(camImportFilePath);

            #region Cut List

            // cut list data
            worker.AddLogMessage($"Retrieving details for {fsProjectID}, {fsProjectName}, {fsCutListID} ...");
            worker.ReportProgress(-1, new BackgroundWorkerUserState("Querying Tekla EPM", false, eProgressBarItemColor.Normal));

            // Asks for a single cut list by its ID. The second argument is passed as null.
            // clReturn is reused later for the length unit, the job description, the name and the
            // metadata lookup.
            var clReturn = fsh.GetCutList(new List<String>() { fsCutListID }, null);

            // quick checks on returned data
            worker.ReportProgress(0, new BackgroundWorkerUserState("Analyzing", false, eProgressBarItemColor.Normal));

            // Keeps only results that succeeded and carry at least one cut list item; a failed or
            // empty result is dropped here without a log line.
            var clList = clReturn.Where(
                cl =>
                {
                    return
                        cl.Successful &&
                        cl.CutListItem != null &&
                        cl.CutListItem.Count() > 0;
                });

            // This query is lazy, and the SafeCheckCancellation(e) filter runs again on every enumeration. Each
            // Count(), foreach and SelectMany below re-reads the cut list items. Once the user
            // cancels, every later pass yields nothing.
            var cliList = clList
                .SelectMany(cl => { return cl.CutListItem; })
                .Where(cli => !SafeCheckCancellation(e));

            // Count() enumerates the lazy query, and the next line enumerates it again.
            worker.AddLogMessage($"{cliList.Count()} valid cut list items were found.");

            // This also catches a cancellation made before this point, because the cancellation
            // filter then yields no items and the count is zero.
            if (cliList.Count() <= 0)
            {
                worker.AddLogMessage($"Aborting.");
                worker.ReportProgress(100, new BackgroundWorkerUserState("No valid cut list item found for import", false, eProgressBarItemColor.Paused));
                return;
            }

            if (SafeCheckCancellation(e))
                return;

            #region GetGeometriesFromFS

            // Collects one entity per imported part; these become the job's Entities list further
            // down.
            var projAssCol = new List<ProjectEntity>();

            // Pairs each part's project, drawing, assembly and part names with its work package
            // number; the list is handed to MatchArrivalCertificate after the job has been
            // created.
            List<PartWorkPackageNumber>
                partWpnPairs = new List<PartWorkPackageNumber>(); // partName ~ wpnName

            // Manually try generating geometries from Cut Lists part data
            if (importOptions.GetGeometriesFromFS)
            {
                worker.AddLogMessage($"Starting geometries import ...");

                // Flattens the parts of every valid cut list item and keeps only those that
                // reference a CNC file.
                var parts = cliList.SelectMany(cli => { return cli.CutListItemPart; });
                var partsFiltered = parts.Where(clip => { return clip.CNCFileID != null; });

                // Preparing DSTVs
                var partsFilteredByCNCID = partsFiltered.GroupBy(clip => { return clip.CNCFileID; });
                var joinDStVQty =
                    partsFilteredByCNCID.Select(
                        clipCNCs =>
                        {
                            return new {
                                CNCFileID = clipCNCs.Key,
                                Qty = clipCNCs.Sum(clipCNC => clipCNC.Quantity.ToInt32(0))
                            };
                        });

                // With no CNC file referenced, the import stops unless the options allow parts to
                // be generated without DSTV data; when allowed, it goes on with an empty dicDstvs
                // and every part falls through to stored data or profile generation.
                if (joinDStVQty.Count() <= 0)
                {
                    if (!importOptions.GeneratePartsWithoutDSTV)
                    {
                        worker.AddLogMessage(Traduction.TradWord("No DSTV and creation forbidden"));
                        worker.ReportProgress(100, new BackgroundWorkerUserState("Abandon", true, eProgressBarItemColor.Paused));
                        return;
                    }
                }

                // Maps an upper-cased CNC file ID to its converted geometry; profile-generated
                // geometries are also added under the part name.
                var dicDstvs = new Dictionary<String, CCam>();

                if (joinDStVQty.Count() > 0)
                {
                    worker.AddLogMessage(String.Format(Traduction.TradWord("Found {0} DSTV ..."), joinDStVQty.Count()));

                    // Each CNC file ID is requested once, whatever the number of parts that share
                    // it.
                    var dstvDataReturn = MyGetDSTVs(fsh, joinDStVQty.Select(dq => { return dq.CNCFileID; }).Distinct());

                    if (SafeCheckCancellation(e))
                        return;

                    // Skips null responses and responses without CNC text, then joins each
                    // remaining file back to its summed quantity by CNC file ID.
                    foreach (var dstv in
                        dstvDataReturn
                            .Where(pcd => pcd != null && !String.IsNullOrWhiteSpace(pcd.CNCData))
                            .Select(pcd => new { pcd.CNCFileID, pcd.CNCData })
                            .Join(
                                joinDStVQty,
                                pcd => pcd.CNCFileID,
                                dq => dq.CNCFileID,
                                (pcd, dq) => new DstvDictionary() { CNCFileID = pcd.CNCFileID, CNCData = pcd.CNCData, Qty = dq.Qty })
                            .Distinct())
                    {
                        if (SafeCheckCancellation(e))
                            return;

                        // Converts the DSTV text into CAM geometries with the scribing and top
                        // flange radius options; the converter returns a collection that is
                        // iterated below.
                        var ccams
                            = ValvoNia.Cad.Dstv.DstvConverter.ToCam(
                                dstv.CNCData,     // CNC Data
                                new ValvoNia.Cad.Dstv.DstvOptions( // options
                                    importOptions.ScribingKo, importOptions.TopFlangeCWRadius
                                )
                            );

                        // Takes the length unit from the first cut list response: Imperial gives
                        // Unite.Imperial and any other value keeps Unite.Metric.
                        var lengthUom = clReturn.Select(cl => { return cl.InputDisplayUnits.LengthUOM; }).FirstOrDefault();
                        var initialValue = Unite.Metric;
                        if (lengthUom == fsresInputDisplayUnitsLengthUOM.Imperial)
                            initialValue = Unite.Imperial;

                        foreach (var cam in ccams)
                        {
                            // When the default-unit parameter is set, the configured unit replaces
                            // the unit reported by the cut list.
                            if (Param.UniteDefaut)
                                cam.Shape.Unit = Param.Unite;
                            else
                                cam.Shape.Unit = initialValue;

                            // Keys are upper-cased so the part lookup below finds them without
                            // regard to case. Only the first geometry kept per key survives, so
                            // when the converter returns several geometries for one file, the
                            // later ones are not stored.
                            var key = dstv.CNCFileID.ToUpper();
                            if (!dicDstvs.ContainsKey(key))
                                dicDstvs.Add(key, cam);
                        }
                    }
                }

                // Flattens every part together with its item's Shape, Dimensions and Grade, sorts
                // by Sequence, DrawingNumber, MainMark and PieceMark, then groups on every field
                // but Quantity. Because the group key is an anonymous type, it compares by value,
                // so the same piece appearing in two items with identical fields and quantities 1
                // and 2 becomes one entry with Qty 3. GroupBy keeps the order of first occurrence,
                // so the sort carries through.
                var partDetails = cliList
                    .SelectMany(
                        cli => cli.CutListItemPart.Select(
                            clip => new
                            {
                                clip.Sequence,
                                clip.DrawingNumber,
                                clip.MainMark,
                                clip.PieceMark,
                                clip.Category,
                                clip.LotNumber,
                                clip.Remark,
                                clip.Length,
                                clip.Width,
                                cli.Shape,
                                clip.Quantity,
                                cli.Dimensions,
                                cli.Grade,
                                clip.CNCFileID,
                                clip.WorkPackageNumber
                            }))
                    .OrderBy(flatClip => flatClip.Sequence)
                    .ThenBy(flatClip => flatClip.DrawingNumber)
                    .ThenBy(flatClip => flatClip.MainMark)
                    .ThenBy(flatClip => flatClip.PieceMark)
                    .GroupBy(ip => new
                    {
                        ip.Sequence,
                        ip.DrawingNumber,
                        ip.MainMark,
                        ip.PieceMark,
                        ip.Category,
                        ip.LotNumber,
                        ip.Remark,
                        ip.Length,
                        ip.Width,
                        ip.Shape,
                        ip.Dimensions,
                        ip.Grade,
                        ip.CNCFileID,
                        ip.WorkPackageNumber
                    })
                    .Select(grp => new
                    {
                        Part = grp.Key,
                        Qty = grp.Sum(clip => clip.Quantity.ToInt32(0))
                    });

                foreach (var pde in partDetails)
                {
                    // The project name comes from the fsProjectID argument here, not from each
                    // part's job number.
                    var iProjId = fsProjectID.ToUpper();
                    #region iDrawName
                    // The drawing name defaults to the sequence; the mapping option can replace it
                    // with the drawing number or the lot number.
                    var iDrawName = pde.Part.Sequence;
                    switch (importOptions.DrawingMapping)
                    {
                        case DrawingsMappedWith.PowerFabDrawing:
                            iDrawName = pde.Part.DrawingNumber;
                            break;
                        case DrawingsMappedWith.PowerFabLotNumber:
                            iDrawName = pde.Part.LotNumber;
                            break;
                        default:
                            break;
                    }
                    iDrawName = iDrawName.ToUpper();
                    #endregion
                    var iAssName = pde.Part.MainMark.ToUpper();
                    var iPartName = pde.Part.PieceMark.ToUpper();

                    // HDR Comments
                    string
                        hRemark = pde.Part.Category != null ? pde.Part.Category.ToUpper() : null,
                        hPayCategory = pde.Part.LotNumber != null ? pde.Part.LotNumber.ToUpper() : null,
                        hSequence = pde.Part.Remark != null ? pde.Part.Remark.ToUpper() : null;

                    var iPartQty = pde.Qty;

                    // A pair is added for every grouped part before its geometry is resolved,
                    // including parts whose geometry fails and stops the import.
                    partWpnPairs.Add(
                        new PartWorkPackageNumber()
                        {
                            Project = iProjId,
                            Drawing = iDrawName,
                            Assembly = iAssName,
                            Part = iPartName,
                            Wpn = pde.Part.WorkPackageNumber != null ? pde.Part.WorkPackageNumber.ToUpper() : null
                        }
                    );

                    CCam
                        c = null;
                    // The geometry source is picked in order: converted DSTV by CNC file ID, then
                    // the CAM data already stored for the part, then a geometry generated from the
                    // matched profile.
                    if (pde.Part.CNCFileID != null)
                    {
                        // The lookup uses the upper-cased CNC file ID, matching how the keys
                        // were added.
                        if (dicDstvs.ContainsKey(pde.Part.CNCFileID.ToUpper()))
                        {
                            c = dicDstvs[pde.Part.CNCFileID.ToUpper()];
                        }
                    }

                    // When several grouped parts share one CNC file, the same geometry object is
                    // reused; its headers are overwritten with the current part's names and
                    // quantity just before it is written.
                    if (c != null)
                    {
                        c.WriteHead("COM_NAM", iProjId);//COM_NAM
                        c.WriteHead("DWG_NAM", iDrawName);//DWG_NAM
                        c.WriteHead("ASS_NAM", iAssName);//ASS_NAM
                        c.WriteHead("PCE_NAM", iPartName);//PCE_NAM
                        // PCE_QTY is the summed quantity of the grouped part, while ASS_QTY is
                        // written as 1 for every part.
                        c.WriteHead("PCE_QTY", iPartQty.ToString());//PCE_QTY
                        c.WriteHead("ASS_QTY", "1");//ASS_QTY
                        c.WriteHead("PCE_CMT1", hRemark);//PCE_CMT1
                        c.WriteHead("PCE_CMT2", hPayCategory);//PCE_CMT2
                        c.WriteHead("PCE_CMT3", hSequence);//PCE_CMT3

                        c.Ecrire_Entite_In_File(camImportFilePath, true);
                    }
                    else
                    {
                        // Looks up parts with this piece name in the project named by iProjId;
                        // only the first match's stored CAM data is used.
                        var existingParts = Part_Factory.GetByPceNamAndComNam(iProjId, iPartName);
                        if (existingParts.Count > 0 && existingParts[0].PCE_CAM != null)
                        {
                            CCam cOld = new CCam();

                            // The encoder is set before FromByteZip restores the stored geometry.
                            cOld.Encoder = new ValvoNia.Base.Tools.ExportEncoder();

                            cOld.FromByteZip((byte[])existingParts[0].PCE_CAM);

                            cOld.WriteHead("COM_NAM", iProjId);//COM_NAM
                            cOld.WriteHead("DWG_NAM", iDrawName);//DWG_NAM
                            cOld.WriteHead("ASS_NAM", iAssName);//ASS_NAM
                            cOld.WriteHead("PCE_NAM", iPartName);//PCE_NAM
                            cOld.WriteHead("PCE_QTY", iPartQty.ToString());//PCE_QTY
                            cOld.WriteHead("ASS_QTY", "1");//ASS_QTY
                            cOld.WriteHead("PCE_CMT1", hRemark);//PCE_CMT1
                            cOld.WriteHead("PCE_CMT2", hPayCategory);//PCE_CMT2
                            cOld.WriteHead("PCE_CMT3", hSequence);//PCE_CMT3

                            cOld.Ecrire_Entite_In_File(camImportFilePath, true);
                        }
                        else
                        {
                            #region generate from fab job, as DSTV could not be found

                            // A single part without DSTV or stored data stops the whole import
                            // when generation is not allowed, even after earlier parts were
                            // written to the temporary file.
                            if (!importOptions.GeneratePartsWithoutDSTV)
                            {
                                worker.AddLogMessage(String.Format(Traduction.TradWord("No DSTV nor existing data for part {0} and stub"), iPartName));
                                worker.ReportProgress(100, new BackgroundWorkerUserState("Abandon", true, eProgressBarItemColor.Paused));
                                return;
                            }
                            else
                            {
                                // Expecting profile of part to generate geometries
                                double
                                    pceLen = pde.Part.Length.Value.ToDouble(0),
                                    pceWth = pde.Part.Width != null ? pde.Part.Width.Value.ToDouble(0) : 0;

                                string
                                    matchedProfileName_;

                                // Matches the item's shape and dimensions against the profile
                                // tables held in class fields; matchedProfileName_ is used in the
                                // log message even when no profile is found.
                                var
                                    profile =
                                    CommonTools.MatchProfile(
                                        prfEquTable: ref profileView,
                                        prfTable: ref profileTable,
                                        shape: pde.Part.Shape,
                                        dim: pde.Part.Dimensions.Value,
                                        metric: pde.Part.Dimensions.Metric,
                                        profileName: out matchedProfileName_);

                                // Without a matching profile the part has no geometry source at
                                // all, so the whole import is abandoned.
                                if (profile == null)
                                {
                                    worker.AddLogMessage(String.Format("No matching profile for {0}, part {1} not imported !", matchedProfileName_, pde.Part.PieceMark));
                                    worker.ReportProgress(100, new BackgroundWorkerUserState("Abandon", true, eProgressBarItemColor.Paused));
                                    return;
                                }

                                CCam
                                    ccFallback = new CCam()
                                    {
                                        nom = ValvoNia.Base.Variables.TempImportCamFileName,
                                        type = CamEntitee.Profile
                                    };

                                // PRF_UNI 0 selects Metric and any other value Imperial; PCE_UNI
                                // below writes the same choice back as "0" or "1".
                                ccFallback.Shape.Unit = profile.PRF_UNI.ToInt32(0) == 0 ? Unite.Metric : Unite.Imperial;
                                ccFallback.WriteHead("COM_NAM", iProjId);
                                ccFallback.WriteHead("DWG_NAM", iDrawName);
                                ccFallback.WriteHead("ASS_NAM", iAssName);
                                ccFallback.WriteHead("PCE_NAM", iPartName);
                                ccFallback.WriteHead("PCE_PRF", matchedProfileName_);
                                ccFallback.WriteHead("PCE_MAT", pde.Part.Grade);
                                ccFallback.WriteHead("PCE_UNI", (ccFallback.Shape.Unit == Unite.Imperial) ? "1" : "0");
                                ccFallback.WriteHead("PCE_LEN", pceLen.ToString());
                                if (pceWth > 0)
                                    ccFallback.WriteHead("PCE_WDT", pceWth.ToString());//PCE_WDT
                                ccFallback.WriteHead("PCE_QTY", iPartQty.ToString());
                                ccFallback.WriteHead("ASS_QTY", "1");

                                ccFallback.WriteHead("PCE_CMT1", hRemark);//PCE_CMT1
                                ccFallback.WriteHead("PCE_CMT2", hPayCategory);//PCE_CMT2
                                ccFallback.WriteHead("PCE_CMT3", hSequence);//PCE_CMT3

                                // The profile's section geometry seeds the generated part, which
                                // InitCam sizes from the length and width, with the unit derived
                                // from the length's unit of measure.
                                var all = profile.ToProfileCam();

                                ccFallback.InitCam(
                                    all,
                                    pceLen,
                                    pceWth,
                                    SollavioAPIHelper.FsUom2SpUnite(pde.Part.Length.UOM),
                                    true);

                                // The category header is the profile category cast to a single
                                // character.
                                ccFallback.WriteHead("PCE_CAT", ((char)all.Category).ToString());

                                if (!dicDstvs.ContainsKey(iPartName))
                                    dicDstvs.Add(iPartName, ccFallback);

                                ccFallback.Ecrire_Entite_In_File(camImportFilePath, true);
                            }
                            #endregion
                        }
                    }

                    // Reached by every geometry path that did not abort, so each grouped part adds
                    // one entity carrying its summed quantity.
                    projAssCol.Add(
                        new ProjectEntity()
                        {
                            ProjectName = iProjId,
                            DrawingName = iDrawName,
                            AssemblyName = iAssName,
                            PartName = iPartName,
                            Quantity = iPartQty,
                        });
                }

                // An empty list here means no grouped part came out of the cut list, and the user
                // is told through a message box instead of the log.
                if (projAssCol.Count <= 0)
                {
                    ElnoRa.MessageBox
                        .Show(Traduction.TradWord("No part imported."),
                        Traduction.TradWord("Aborting"),
                        SP_Message_Image.Error);
                    return;
                }

                // Runs after every grouped part has been written to the temporary CAM file. The
                // link ID comes from LinkRow, and the returned ID is the one whose geometries are
                // refreshed next.
                int mefImportLinkId = Jalvavel.Interfaces.Plm.PartImport.PartImportHelper.PartImport(
                    bgwImport,
                    LinkRow.LNK_ID.ToInt32(0),
                    out forceProgress);

                if (SafeCheckCancellation(e))
                    return;

                // True part import goes here
                PartImportHelper.RefreshPartGeometries(bgwImport, mefImportLinkId);
            }
            else
            {
                // Just collect the part list from cut list
                projAssCol.AddRange(
                    cliList.SelectMany(cli => { return cli.CutListItemPart; })
                        .Select(clip => {
                                return new ProjectEntity() {
                                    ProjectName = clip.JobNumber.ToUpper(),
                                    PartName = clip.PieceMark.ToUpper(),
                                    Quantity = clip.Quantity.ToInt32(0),
                                    NestedQuantity = clip.Quantity.ToInt32(0),
                                    DrawingName = !importOptions.SeqDescInSeq ? null : clip.Sequence,
                                    AssemblyName = clip.MainMark.ToUpper()
                                };
                        })
                    );

                worker.AddLogMessage($"Cut list contains {projAssCol.Count} parts that have to exist.");

                // Moves each entity's Comment4 into its work package pair and then clears Comment4
                // on the entity.
                foreach (var p in projAssCol)
                {
                    // part Workpackage name
                    PartWorkPackageNumber ppw = new PartWorkPackageNumber();
                    ppw.Project = p.ProjectName;
                    ppw.Drawing = p.DrawingName;
                    ppw.Assembly = p.AssemblyName;
                    ppw.Part = p.PartName;
                    ppw.Wpn = p.Comment4;
                    p.Comment4 = String.Empty;

                    // add couple to list
                    partWpnPairs.Add(ppw);
                }
            }

            #endregion

            worker.AddLogMessage("Proceeding to Fabrication Job analysis ...");
            worker.ReportProgress(0, new BackgroundWorkerUserState("Gathering Fabrication Job data", false, eProgressBarItemColor.Normal));

            // Gather the Fabrication Job details
            var mefList = new MefEntity();

            // remark field should be the CutListID
            mefList.Description = clReturn.First().CutListID;
            // mef list may require a different naming then the original BP had
            var clName1 = clReturn.First().CutListName;
            // The job name is "<project>-<cut list name>", cut to 31 characters and then
            // upper-cased; for example, project "P100" with a 40-character name keeps the first 31
            // characters of "P100-…".
            var clName = String.Format("{0}-{1}", fsProjectID, clName1);
            if (clName.Length > 31)
                clName = clName.Substring(0, 31);
            mefList.Name = clName.ToUpper();
            // The job's external ID is derived from the cut list ID as an integer.
            mefList.ExternalID = CommonTools.FabJobExtIdFromCutListId(clReturn.First().CutListID.ToInt32(0));
            mefList.Entities.AddRange(projAssCol);

            var
                dtGroupsetting = NormeLin.Plm.GrpFab.GrpFab_Factory.GetAll()
                    .ToDictionary(
                            w => {
                                return w.GRP_ID.ToString();
                            },
                            w => {
                                return w.WS_ID.ToString();
                            }
                    );

            // Lists the company's workstation rows per profile group for NestingType.None, marking
            // a row as default when its workstation equals the group's default one; Distinct
            // removes identical rows because the anonymous type compares by value.
            var dtGroupSettingLine =
                NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Factory.GetWsCutForGrp(CurrentCompany.ID, NestingType.None).Select().Select(
                        gcw => new
                        {
                            grpId = gcw["GRP_ID"].ToInt32(0),
                            wsid = gcw["WS_ID"].ToInt32(0),
                            isDefaultWs = gcw["WS_ID"].ToInt32(0) == gcw["WS_ID_DEFAULT"].ToInt32(0)
                        })
                    .Distinct();

            progressColor = eProgressBarItemColor.Normal;

            #region Bars

            if (cliList != null && cliList.Count() > 0)
            {
                IEnumerable<fsresInventoryRecord>
                    inventory = null;

                // Gathers planned inventory IDs, and the inventory is fetched only when at least
                // one item has such an ID.
                var inventoryIds = cliList
                    .Where(cli => !String.IsNullOrWhiteSpace(cli.PlannedInventoryItemID))
                    .Select(cli => cli.PlannedInventoryItemID);

                if (inventoryIds.Count() > 0)
                    inventory = fsh.GetInventory(inventoryIds);

                // An absent MEF_LNK_EXPORT parameter leaves ImportLinkId null on every bar.
                var linkExport = NormeLin.Base.Param.Param_Factory.ValeurParam(CurrentCompany.ID, "MEF_LNK_EXPORT");
                int? importLinkId = linkExport == null ? (int?)null : linkExport.ToInt32(0);

                int count = cliList.Count();
                curInterval = 0;

                // Collect stock material names from cut list items
                foreach (var fsBar in cliList)
                {
                    var barDetail = fsBar;

                    curInterval++;
                    // Computes the percentage in decimal and floors it; with 4 items, item 1
                    // reports 25 and item 3 reports 75.
                    interval = (int)Math.Floor(new decimal(100) * curInterval / count);
                    worker.ReportProgress(interval,
                        new BackgroundWorkerUserState(String.Format("Bar [{0}/{1}]", curInterval, count), false, progressColor));

                    // One bar per cut list item, with quantity 1 and the item's grade as material.
                    var bar = new BarEntity();
                    bar.MaterialName = barDetail.Grade;
                    bar.Quantity = 1;

                    // Stock type stays 0 unless the planned inventory record is found: a found
                    // record gives Bar, and a record on order gives Commande.
                    var StockTypeStandValue = 0;

                    // Check imported for matching stock (PO or HN ?)
                    // The goal is to guess the type of stock material
                    fsresInventoryRecord
                        invRec = null;

                    if (!String.IsNullOrWhiteSpace(barDetail.PlannedInventoryItemID))
                    {
                        if (inventory != null && inventory.Count() > 0)
                        {
                            invRec = inventory.FirstOrDefault(
                                    inv =>
                                    {
                                        return inv.ID == barDetail.PlannedInventoryItemID;
                                    });

                            if (invRec != null)
                            {
                                StockTypeStandValue = (int)StockType.Bar;

                                if (CommonTools.FSToBoolean(invRec.OnOrder))
                                    StockTypeStandValue = (int)StockType.Commande;
                            }
                        }
                    }

                    bar.StockType = (StockType)StockTypeStandValue;
                    bar.ImportLinkId = importLinkId;
                    // Both letter cases of the inch and millimetre units are matched; any other
                    // unit falls back to the configured default unit.
                    bar.Length = barDetail.Length.GetMM();
                    switch (barDetail.Length.UOM)
                    {
                        case Resp.fsUOM.@in:
                        case Resp.fsUOM.IN:
                            bar.Unit = Unite.Imperial;
                            break;
                        case Resp.fsUOM.mm:
                        case Resp.fsUOM.MM:
                            bar.Unit = Unite.Metric;
                            break;
                        default:
                            bar.Unit = Param.Unite;
                            break;
                    }
                    // A missing or zero width leaves the bar width null.
                    if (barDetail.Width != null && barDetail.Width.Value != 0)
                        bar.Width = barDetail.Width.GetMM();
                    else
                        bar.Width = null;
                    // When the item has no profile name of its own, the name matched from shape
                    // and dimensions is used, whether or not a profile was found.
                    bar.ProfileName = barDetail.SpProfileName;
                    if (string.IsNullOrWhiteSpace(bar.ProfileName))
                    {
                        string
                            matchedProfileName;
                        CommonTools.MatchProfile(
                            prfEquTable: ref profileView,
                            prfTable: ref profileTable,
                            shape: barDetail.Shape,
                            dim: barDetail.Dimensions.Value,
                            metric: barDetail.Dimensions.Metric,
                            profileName: out matchedProfileName);

                        bar.ProfileName = matchedProfileName;
                    }
                    // Remark holds the cut list item ID, which identifies the bar in every log
                    // message below.
                    bar.ExternalID = CommonTools.BarExtIdFromCutListItem(barDetail);
                    bar.Remark = barDetail.CutListItemID;
                    // The PO number prefers the item's actual PO number over the inventory one and
                    // is cut to 31 characters; the heat number follows the same order without a
                    // length limit.
                    bar.PONumber = CommonTools.Truncate(CommonTools.FirtsNonEmpty(new string[] { barDetail.ActualPONumber, invRec != null ? invRec.PONumber : null }), 31);
                    bar.HeatNumber = CommonTools.FirtsNonEmpty(new string[] { barDetail.ActualHeatNumber, invRec != null ? invRec.HeatNo : null });
                    bar.WorkstationId = null;
                    bar.NeedRecalc = 2;

                    if (invRec != null)
                    {
                        bar.Location = invRec.Location;
                        bar.Warehouse = invRec.SecondaryLocation;

                        bar.ItemCode = invRec.ID;
                        // Location, warehouse and item code come from the inventory record, and
                        // OrigineStock is set to 3 only when imported stock is to be kept.
                        if (importOptions.KeepImportedStock)
                            bar.OrigineStock = 3;
                    }

                    #region wsRank

                    // Workstation rank per used ProfileGroup
                    Dictionary<int, int>
                        wsRank = null;

                    // Check if bar is conform each piece (ProfileGroup and profile)
                    foreach (var clip in barDetail.CutListItemPart)
                    {
                        // The part is added to the bar before its project and part are checked, so
                        // a part that makes the bar fail is still in the bar's entities.
                        var projAssItem = new ProjectEntity();
                        projAssItem.ProjectName = clip.JobNumber.ToUpper();
                        projAssItem.PartName = clip.PieceMark.ToUpper();
                        projAssItem.Quantity = clip.Quantity.ToInt32(0);
                        projAssItem.NestedQuantity = clip.Quantity.ToInt32(0);
                        // The sequence goes to the drawing name only when SeqDescInSeq is off, and
                        // to the drawing description when it is on; the mapping option below can
                        // still replace the drawing name.
                        projAssItem.DrawingName = importOptions.SeqDescInSeq ? null : clip.Sequence;
                        switch (importOptions.DrawingMapping)
                        {
                            case DrawingsMappedWith.PowerFabDrawing:
                                projAssItem.DrawingName = clip.DrawingNumber;
                                break;
                            case DrawingsMappedWith.PowerFabLotNumber:
                                projAssItem.DrawingName = clip.LotNumber;
                                break;
                        }
                        projAssItem.DrawingDescription = importOptions.SeqDescInSeq ? clip.Sequence : null;
                        projAssItem.AssemblyName = clip.MainMark.ToUpper();
                        bar.Entities.Add(projAssItem);

                        string clipProjectId = null;
                        // A failing project lookup is only logged; the part is then skipped by the
                        // check below without narrowing or clearing the workstation set.
                        try
                        {
                            clipProjectId = Project_Factory.GetProjectId(CurrentCompany.ID, clip.JobNumber.Trim()).ToString();
                        }
                        catch
                        {
                            bgwImport.AddLogMessage(String.Format("Couldn't resolve project name of part {0} found in cut list item {1}. Does the project exist ?", clip.PieceMark.ToUpper().Trim(), bar.Remark));
                        }

                        if (String.IsNullOrWhiteSpace(clipProjectId))
                            continue;

                        // Looks the part up by trimmed, upper-cased piece mark inside the resolved
                        // project; a missing part clears the set and ends the loop, so the bar is
                        // rejected.
                        var PartsReturnRow = Part_Factory.GetByPceNamAndComId(clip.PieceMark.ToUpper().Trim(), clipProjectId.ToInt32(0)).FirstOrDefault();

                        if (PartsReturnRow == null)
                        {
                            bgwImport.AddLogMessage(String.Format("Could not find part {0} in project {1}.", clip.PieceMark.ToUpper().Trim(), clip.JobNumber.ToUpper().Trim()));
                            bar.WorkstationId = null;
                            if (wsRank != null)
                                wsRank.Clear();
                            break;
                        }

                        try
                        {
                            int grpFabId = PartsReturnRow.GRP_ID.ToInt32(0);

                            // Selects the workstation rows configured for this part's profile
                            // group.
                            var moveToNextWS =
                                dtGroupSettingLine.Where(gws => gws.grpId == grpFabId).ToList();

                            // The first part checked seeds the set with its group's workstations.
                            if (wsRank == null)
                            {
                                wsRank = new Dictionary<int, int>();

                                moveToNextWS.ForEach(gws => wsRank.Add(gws.wsid, gws.isDefaultWs ? 1 : 0));
                            }
                            else
                            {
                                // Later parts refresh the default flag on the workstations they
                                // share and remove the ones their group lacks, so the set becomes
                                // the intersection.
                                moveToNextWS.ForEach(gws => { if (wsRank.ContainsKey(gws.wsid)) wsRank[gws.wsid] = gws.isDefaultWs ? 1 : 0; });

                                var toRemove = new List<int>(wsRank.Keys.Except(moveToNextWS.Select(gws => { return gws.wsid; })));
                                if (toRemove != null && toRemove.Count() > 0)
                                    foreach (int wws in toRemove)
                                        wsRank.Remove(wws);
                            }

                            // An empty set stays empty for the remaining parts because neither
                            // update can add keys, so the bar ends up rejected even though the
                            // loop goes on.
                            if (wsRank == null || wsRank.Count() <= 0)
                            {
                                bgwImport.AddLogMessage(String.Format("Part {0} profile group is incomptable with profile groups of other parts already found in cut list item {1}.", clip.PieceMark.ToUpper().Trim(), bar.Remark));
                                if (wsRank != null)
                                    wsRank.Clear();
                            }
                            else
                            {
                                // Check profile
                                if (string.IsNullOrWhiteSpace(bar.ProfileName))
                                {
                                    var clipProfiles
                                        = Profile_Factory.GetById(PartsReturnRow.PRF_ID.ToInt32(0)).FirstOrDefault();

                                    // Profile does not exist, removing possible workstations
                                    if (clipProfiles == null)
                                    {
                                        bgwImport.AddLogMessage(String.Format("Couldn't resolve profile name of part {0} found in cut list item {1}.", clip.PieceMark.ToUpper().Trim(), bar.Remark));
                                        if (wsRank != null)
                                            wsRank.Clear();
                                        break;
                                    }

                                    bar.ProfileName = clipProfiles.PRF_NAM.ToString();
                                }

                                bgwImport.AddLogMessage(String.Format("Part {0} fits correctly cut list item {1}.", clip.PieceMark.ToUpper().Trim(), bar.Remark));
                            }
                        }
                        catch
                        {
                            bgwImport.AddLogMessage(String.Format("Getting default workstation for cut list item whose ID is {0} wasn't possible using part {1} due to missing profile group.", bar.Remark, clip.PieceMark.ToUpper().Trim()));
                            if (wsRank != null)
                                wsRank.Clear();
                            break;
                        }
                    }

                    // A bar is kept only if at least one workstation fits all its checked parts.
                    if (wsRank != null && wsRank.Count > 0)
                    {
                        // The highest rank wins, so a default workstation is chosen over the
                        // others; among equal ranks the first in the dictionary's enumeration
                        // order is taken.
                        var wsId =
                            wsRank.OrderByDescending(kvp => kvp.Value).Select(kvp => kvp.Key).First();
                        bar.WorkstationId = wsId.ToString();

                        // Add default profilename if existing
                        if (bar.ProfileNames == null || bar.ProfileNames.Count <= 0)
                            bar.ProfileNames = new System.Collections.Generic.List<string>() { bar.ProfileName };

                        mefList.Bars.Add(bar);
                    }
                    else
                    {
                        // A rejected bar is left out of the job while the remaining items are
                        // still processed.
                        bgwImport.AddLogMessage(String.Format("Aborting cut list item import (ID = {0}), see above for reason(s)", bar.Remark));
                        progressColor = eProgressBarItemColor.Error;
                        bgwImport.ReportProgress(interval,
                            new BackgroundWorkerUserState("Fabrication Job import", false, progressColor));
                    }

                    #endregion
                }
            }

            #endregion

            // The job is created only when at least one bar was accepted.
            if (mefList.Bars.Count > 0)
            {
                progressColor = eProgressBarItemColor.Normal;
                worker.ReportProgress(0, new BackgroundWorkerUserState("Fabrication Job import", false, progressColor));

                worker.AddLogMessage("Proceeding to Fabrication Job import ...");

                #region Import

                // Both the job creator and the transaction on the main connection are disposed
                // when the block exits, whichever path leaves it.
                using (var fabJobCreator = new Jalvavel.Processes.Plm.Nesting.FabjobCreator())
                {
                    using (var trans = new DbTransactionManager(new ConnectionFlavorBase[] { ConnexionManager.PlmMain }))
                    {
                        // SaveWithException is off and bars are created; plate and section nesting
                        // are allowed only when the matching modules are licensed.
                        var args = new FabjobCreatorArgs()
                        {
                            SaveWithException = false,
                            CreateBars = true,
                            CanCreatePlateNesting = ModuleManager.Manager.HaveModule(Features.PlateNesting),
                            CanCreateBeamNesting = ModuleManager.Manager.HaveModule(Features.SectionNesting),
                            MefList = new List<MefEntity>() { mefList }
                        };

                        fabJobCreator.TransactionManager = trans;
                        // Forwards the creator's progress to the import worker, skipping events
                        // whose percentage is -1.
                        fabJobCreator.ProgressChanged += (execSender, evntArgs) =>
                        {
                            if (evntArgs.Percent != -1)
                                bgwImport.ReportProgress(
                                    evntArgs.Percent,
                                    new BackgroundWorkerUserState("Fabrication Job import", false, eProgressBarItemColor.Normal));
                        };

                        // Every exception returned by the run is logged, and any one of them
                        // blocks the metadata step and the commit.
                        var jobResult = fabJobCreator.Run(args);
                        var hasError = false;
                        if (jobResult.Exceptions != null && jobResult.Exceptions.Count > 0)
                        {
                            bgwImport.AddLogMessage(string.Empty); // to gain an extra line
                            foreach (Exception dummy in jobResult.Exceptions)
                            {
                                bgwImport.AddLogMessage(string.Format("    {0}", dummy.Message));
                                hasError = true;
                            }
                        }

                        // Success needs at least one created job row and no reported exception;
                        // any other outcome falls through to the Aborted exit without committing.
                        if (fabJobCreator.FabjobTable.Count > 0)
                        {
                            if (!hasError)
                            {
                                // Receives clName as it was before upper-casing, together with the
                                // work package pairs.
                                MatchArrivalCertificate(clName, partWpnPairs);

                                // Extra data import
                                progressColor = eProgressBarItemColor.Normal;
                                worker.ReportProgress(0, new BackgroundWorkerUserState("Importing additional data", false, progressColor));

                                worker.AddLogMessage("Now importing additional data ...");

                                // Metadata entries are collected in dth, each tied to a table, key
                                // column and key value, and are saved only by FactorySave just
                                // before the commit.
                                var dth = NormeLin.Plm.MetaData.MetaData_Factory.GetEmpty();

                                // Only the first created job row is used for the job-level
                                // metadata.
                                int mefId = fabJobCreator.FabjobTable[0].MEF_ID.ToInt32(0);

                                // Takes the NES_BON of the first nesting row whose NES_TYP is
                                // above 0, with -1 passed as the fallback value; it is combined
                                // into every nest ID below.
                                var bonIdxs = fabJobCreator.NestingTable.Where(nr => { return nr.NES_TYP.ToInt32(0) > 0; }).Select(nr => { return (object)nr.NES_BON; });
                                var bonIdx = bonIdxs.FirstOrDefault().ToInt32(-1);

                                // Cut list global header data
                                dth.NewMeta<string>("FSJobNum", fsProjectID, "FABJOB", "MEF_ID", mefId);
                                dth.NewMeta<string>("FSJobDesc", fsProjectName, "FABJOB", "MEF_ID", mefId);
                                dth.NewMeta<string>("FSJobLocation", fsProjectLocation, "FABJOB", "MEF_ID", mefId);
                                dth.NewMeta<string>("FSCutListName", clName1, "FABJOB", "MEF_ID", mefId);

                                // Maps each cut list item ID to its planned inventory ID and
                                // expected drop, for the nest bar loop below.
                                var barExpectedDropCutListItemIDLookup = cliList
                                        .Select(
                                            cli =>
                                                new
                                                {
                                                    cli.CutListItemID,
                                                    cli.PlannedInventoryItemID,
                                                    cli.ExpectedDrop,
                                                });

                                // The inventory is fetched again for every cut list item's planned
                                // ID, because the query above only covered the items that had one.
                                var lsInventory = fsh.GetInventory(barExpectedDropCutListItemIDLookup.Select(a => { return a.PlannedInventoryItemID; }));

                                var cutListItemNests = new List<fsreqCutListItem>();

                                // Bars
                                int
                                    m = fabJobCreator.NestBarTable.Count,
                                    n = 0;
                                // Walks every nest bar produced by the job creator, reporting
                                // progress as n of m.
                                foreach (NestBar_Row nbr in fabJobCreator.NestBarTable)
                                {
                                    n++;
                                    progress = (int)Math.Floor(new decimal(100) * n / m);
                                    worker.ReportProgress(progress, new BackgroundWorkerUserState(
                                        String.Format("Bar [{0}/{1}]", n, m), false, progressColor));

                                    int barId = nbr.BAR_ID.ToInt32(0);

                                    int barIdt = nbr.BAR_IDT.ToInt32(0);

                                    // Recovers which cut list item the nest bar came from, and
                                    // encodes its nest ID from the nesting number and the bar ID.
                                    var cliId = CommonTools.GetCutListItemID(nbr);

                                    var nestId = CommonTools.EncodeBonBar(bonIdx, barId);

                                    // The match compares the cut list item ID as text.
                                    var dropInfo = barExpectedDropCutListItemIDLookup
                                        .Where(a => { return a.CutListItemID == cliId.ToString(); })
                                        .Select(a => new { a.PlannedInventoryItemID, a.ExpectedDrop })
                                        .FirstOrDefault();

                                    var invID = dropInfo.PlannedInventoryItemID;
                                    string
                                        exptDrp = dropInfo.ExpectedDrop.ToString();

                                    // Inventory fields default to empty strings, so each nest bar
                                    // gets all six metadata entries even without an inventory
                                    // record.
                                    string
                                        millMark = String.Empty,
                                        itemNum = String.Empty,
                                        poNum = String.Empty,
                                        location = String.Empty,
                                        secLoc = String.Empty,
                                        heatNo = String.Empty;
                                    if (lsInventory != null && lsInventory.Count() > 0)
                                    {
                                        if (!String.IsNullOrWhiteSpace(invID))
                                        {
                                            fsresInventoryRecord
                                                invRec = lsInventory.Where(inv => { return inv.ID == invID; })
                                                    .FirstOrDefault();
                                            if (invRec != null)
                                            {
                                                {
                                                    var v = invRec.MillMark;
                                                    if (v == null)
                                                        v = String.Empty;
                                                    millMark = v;
                                                }
                                                {
                                                    var v = invRec.POItemNumber;
                                                    if (v == null)
                                                        v = String.Empty;
                                                    itemNum = v;
                                                }
                                                {
                                                    var v = invRec.PONumber;
                                                    if (v == null)
                                                        v = String.Empty;
                                                    poNum = v;
                                                }
                                                {
                                                    var v = invRec.Location;
                                                    if (v == null)
                                                        v = String.Empty;
                                                    location = v;
                                                }
                                                {
                                                    var v = invRec.SecondaryLocation;
                                                    if (v == null)
                                                        v = String.Empty;
                                                    secLoc = v;
                                                }
                                                {
                                                    var v = invRec.HeatNo;
                                                    if (v == null)
                                                        v = String.Empty;
                                                    heatNo = v;
                                                }
                                            }
                                        }
                                    }

                                    dth.NewMeta<string>("FSXpctDrop", exptDrp, "NESTBAR", "BAR_ID", barId);

                                    dth.NewMeta<string>("FSMillMark", millMark, "NESTBAR", "BAR_ID", barId);
                                    dth.NewMeta<string>("FSItemNum", itemNum, "NESTBAR", "BAR_ID", barId);
                                    dth.NewMeta<string>("FSPONum", poNum, "NESTBAR", "BAR_ID", barId);
                                    dth.NewMeta<string>("FSLocation", location, "NESTBAR", "BAR_ID", barId);
                                    dth.NewMeta<string>("FSSecLoc", secLoc, "NESTBAR", "BAR_ID", barId);
                                    dth.NewMeta<string>("FSHeatNo", heatNo, "NESTBAR", "BAR_ID", barId);

                                    // For each nest item on this bar, takes its nest detail row
                                    // through NED_ID; Distinct removes a detail row reached by
                                    // several items.
                                    foreach (var tup in fabJobCreator.NestItemTable
                                        .Where(nir => nir.BAR_ID.ToInt32(0) == barId)
                                        .Join(
                                            fabJobCreator.NestdetTable,
                                            nir => nir.NED_ID.ToInt32(0),
                                            ndr => ndr.NED_ID.ToInt32(0),
                                            (nir, ndr) => ndr)
                                        .Distinct())
                                    {
                                        // Using the relation between nesting and barid
                                        int
                                            nedId = tup.NED_ID.ToInt32(0),
                                            pceId = tup.PCE_ID.ToInt32(0),
                                            dwgId = tup.DWG_ID.ToInt32(-1),
                                            assId = tup.ASS_ID.ToInt32(-1);

                                        // Searches every part list held by the creator for the
                                        // part with this PCE_ID.
                                        var prtRow =
                                            fabJobCreator.DicParts.Values.SelectMany(pt => pt)
                                                .Where(
                                                    pr =>
                                                        {
                                                            return pr.PCE_ID.ToInt32(0) == pceId;
                                                        })
                                                .FirstOrDefault();

                                        if (prtRow != null)
                                        {
                                            var pieceMark = prtRow.PCE_NAM.ToString();
                                            var comId = prtRow.COM_ID.ToInt32(0);

                                            // Override project name
                                            string
                                                jobNum,
                                                dwgNum,
                                                mainMark;

                                            // Resolves the part's project row to give the job
                                            // number used in the match below.
                                            NormeLin.Base.Project.Project_Row
                                                prjRow =
                                                fabJobCreator.ProjectTable.Where(
                                                    pr =>
                                                        {
                                                            return pr.COM_ID.ToInt32(0) == comId;
                                                        })
                                                    .FirstOrDefault();

                                            if (prjRow != null)
                                            {
                                                jobNum = prjRow.COM_NAM.ToString();

                                                // Override drawing name
                                                dwgNum = null;
                                                // The drawing name is DWG_NAM when geometries were
                                                // imported or SeqDescInSeq is off, and otherwise the
                                                // drawing description, where the non-geometry import
                                                // put the sequence.
                                                if (dwgId > 0)
                                                {
                                                    NormeLin.Plm.Drawing.Drawing_Row dwgRow =
                                                        fabJobCreator.DicDwg == null
                                                            ? null
                                                            : fabJobCreator.DicDwg[comId].Where(
                                                                dr =>
                                                                    {
                                                                        return dr.DWG_ID.ToInt32(0) == dwgId;
                                                                    })
                                                                .FirstOrDefault();
                                                    if (dwgRow != null)
                                                    {
                                                        dwgNum = importOptions.GetGeometriesFromFS || !importOptions.SeqDescInSeq
                                                            ? dwgRow.DWG_NAM.ToString()
                                                            : dwgRow.DWG_DES.ToString();
                                                    }
                                                }

                                                // Override main mark name
                                                mainMark = null;
                                                // The assembly name is looked up only when the
                                                // detail row carries a positive assembly ID, and
                                                // stays null otherwise.
                                                if (assId > 0)
                                                {
                                                    NormeLin.Plm.Assembly.Assembly_Row assRow =
                                                        fabJobCreator.DicAss[comId].Where(
                                                            ar =>
                                                                {
                                                                    return ar.ASS_ID.ToInt32(0) == assId;
                                                                })
                                                            .FirstOrDefault();
                                                    if (assRow != null)
                                                    {
                                                        mainMark = assRow.ASS_NAM.ToString();
                                                    }
                                                }

                                                // Finds the original cut list part within this bar's
                                                // item by job number, piece mark, sequence against
                                                // the drawing name, and main mark; C# string
                                                // equality is ordinal and case-sensitive, so all
                                                // four must match exactly.
                                                fsresGetCutList_CutListItemPart
                                                    clipa = clReturn.Where(
                                                        cl =>
                                                        {
                                                            return cl.Successful &&
                                                                   cl.CutListItem != null &&
                                                                   cl.CutListItem.Count() > 0;
                                                        })
                                                        .SelectMany(cl => { return cl.CutListItem; })
                                                        .Where(
                                                            cli =>
                                                            {
                                                                return cli.CutListItemID == cliId.ToString();
                                                            })
                                                        .SelectMany(cli => { return cli.CutListItemPart; })
                                                        .Where(
                                                            dt =>
                                                            {
                                                                return jobNum == dt.JobNumber &&
                                                                       pieceMark == dt.PieceMark &&
                                                                       dwgNum == dt.Sequence &&
                                                                       mainMark == dt.MainMark;
                                                            })
                                                        .FirstOrDefault();

                                                // Null source fields are written as empty strings in
                                                // the detail metadata.
                                                if (clipa != null)
                                                {
                                                    dth.NewMeta<string>("FSCategory", clipa.Category != null ? clipa.Category : String.Empty, "NESTDET", "NED_ID", nedId);
                                                    dth.NewMeta<string>("FSSubCategory", clipa.SubCategory != null ? clipa.SubCategory : String.Empty, "NESTDET", "NED_ID", nedId);
                                                    dth.NewMeta<string>("FSPayCategory", clipa.PayCategory != null ? clipa.PayCategory : String.Empty, "NESTDET", "NED_ID", nedId);
                                                    dth.NewMeta<string>("FSSequence", clipa.Sequence != null ? clipa.Sequence : String.Empty, "NESTDET", "NED_ID", nedId);
                                                    dth.NewMeta<string>("FSRemark", clipa.Remark != null ? clipa.Remark : String.Empty, "NESTDET", "NED_ID", nedId);
                                                }
                                            }
                                        }
                                    }

                                    // Each nest bar produces one request entry giving its cut list
                                    // item ID, encoded nest ID, nesting number and BAR_IDT.
                                    cutListItemNests.Add(
                                        new fsreqCutListItem()
                                        {
                                            CutListItemID = cliId.ToString(),
                                            NestID = nestId,
                                            NestExtra1 = bonIdx.ToString(),
                                            NestExtra2 = barIdt.ToString()
                                        });
                                }

                                if (cutListItemNests.Count > 0)
                                {
                                    nestRes = fsh.SetCutListItemNestID(cutListItemNests);

                                    // Mapping failures are reported and logged but do not stop the
                                    // save and commit that follow.
                                    if (nestRes.TotalUnSuccessful.ToInt32(-1) > 0)
                                    {
                                        worker.ReportProgress(100,
                                            new BackgroundWorkerUserState("Error", false, eProgressBarItemColor.Error));

                                        worker.AddLogMessage("Tekla EPM reported some errors when mapping back imported nest items :");

                                        for (int err = 0; err < nestRes.MappingError.Length; err++)
                                        {
                                            worker.AddLogMessage(string.Format("Error with nest ID {0} : {1}",
                                                nestRes.MappingError[err].NestID,
                                                nestRes.MappingError[err].ErrorMessage));
                                        }
                                    }
                                }

                                worker.ReportProgress(-1, new BackgroundWorkerUserState("Saving", false, eProgressBarItemColor.Normal));
                                worker.AddLogMessage("Saving ...");

                                // Stores the log text as it stands at this moment, so the lines
                                // written after it are not in the saved log.
                                dth.NewMeta<XElement>("FSCutListImportLog", new XElement("ImportLog", worker.GetLogText()), "FABJOB", "MEF_ID", mefId);
                                dth.FactorySave();
                                // Metadata is saved before the commit, inside the same
                                // transaction.
                                trans.Commit();

                                worker.ReportProgress(100, new BackgroundWorkerUserState("Completed", false, eProgressBarItemColor.Normal));

                                worker.AddLogMessage("Done!");
                                return;
                            }
                        }

                        // Reached when no job row was created or the run returned exceptions, and
                        // the transaction is left without being committed.
                        worker.AddLogMessage("Aborted!");
                        worker.ReportProgress(100, new BackgroundWorkerUserState("Aborted", false, eProgressBarItemColor.Paused));

                        return;
                    }
                }
                #endregion
            }
            else
            {
                // No accepted bar means no job is created; the earlier rejection messages give the
                // reasons.
                worker.ReportProgress(100,
                    new BackgroundWorkerUserState("Canceled", false, eProgressBarItemColor.Paused));
                bgwImport.AddLogMessage(String.Format("{0}", "No cut list item imported."));
            }

            #endregion
        }

        #endregion
    }
    #endregion
}
