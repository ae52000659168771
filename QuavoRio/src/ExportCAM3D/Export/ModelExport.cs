/*
 * Runs a staged export of the connected CAD model into Cam3D data held on the shared ExportCAM3D
 * context. ExportModel checks the API and the model connection, then runs these stages in order:
 * InitializeExport, customer and address, project structure, optional folds and welds, part
 * geometries and optional DSTV export, and last a summary of exported counts. Each stage reads and
 * fills state on this.ExportCAM3D, either the single Cam3D object or one Cam3D per phase depending
 * on the FileExportType user option. A pending cancellation, checked between stages, ends the run
 * and skips the summary. The lotting helpers build jobs whose compositions count linked assemblies
 * per drawing.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Forms;
using QuavoRio.Api.Model;
using QuavoRio.ExportCAM3D.Export.PartGeometry;
using QuavoRio.ExportCAM3D.Export.ProjectStructure;
using QuavoRio.ExportCAM3D.Export.Toolings;
using System;

using System.ComponentModel;
using System.Linq;

namespace QuavoRio.ExportCAM3D.Export
{
    public partial class ModelExport : ExportCAM3DBase
    {
        #region Constructors

        /// <summary>
        /// All state the methods below read or fill is reached through this.ExportCAM3D, the
        /// context passed on to the base class here.
        /// </summary>
        internal ModelExport(ExportCAM3D exportCAM3D) : base(exportCAM3D)
        {

        }

        #endregion

        #region Public Method

        /// <summary>
        /// Entry point of the model export. It throws ArgumentNullException when the API is
        /// missing, and InvalidOperationException when no connected model can be reached or the
        /// ModelExport option is neither WholeModel nor OnlySelection. Exceptions from the stage
        /// methods it calls pass through unchanged.
        /// </summary>
        public void ExportModel()
        {
            // When cancellation is already pending, nothing runs, not even the API check, so the
            // method returns quietly without throwing.
            if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
                Log.WriteLog(LogEventType.Information, Meth, File, String.Empty);
                this.ExportCAM3D.BgwfApplication.ReportProgress(-1, Traduction.TradWord(TradConstExpCAM3D.ExportModel));
                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Part + Traduction.TradWord(TradConstExpCAM3D.ExportModel) + TradConstMess.EndPart);

                // The header messages above are already logged before this check, so a failed run
                // still shows its section title.
                if (this.ExportCAM3D.Api == null)
                {
                    Log.WriteLog(LogEventType.Error, TradConstExpCAM3D.ApiNull, File, String.Empty);
                    throw new ArgumentNullException(TradConstExpCAM3D.ApiNull);
                }
                else
                {
                    if (this.ExportCAM3D.Api.CurrentModel == null)
                    {
                        // Any failure to connect is swallowed on purpose. The outcome is judged by
                        // reading CurrentModel again below, so a failed connection ends in the
                        // ProjInfoNull InvalidOperationException instead of the connection error.
                        try
                        {
                            this.ExportCAM3D.Api.ConnectToCurrentModel();
                        }
                        catch
                        {

                        }
                    }

                    IModel model = this.ExportCAM3D.Api.CurrentModel;

                    if (model != null)
                    {
                        // Only an explicit true status lets the export go on. Any other result is
                        // reported as ProjInfoNull in the else branch.
                        if (model.GetConnectionStatus() == true)
                        {
                            // Both accepted export types follow the same path here. The difference
                            // between them lives in how AssIds and PartIds were filled before this
                            // call.
                            if (this.ExportCAM3D.Options.ModelExport == ModelExportType.WholeModel || this.ExportCAM3D.Options.ModelExport == ModelExportType.OnlySelection)
                            {
                                //--------------------------------------------------------------------------
                                //Assemblies
                                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Number + Traduction.TradWord(TradConstMess.Assemblies) + TradConstMess.IsoColon + this.ExportCAM3D.AssIds.Count);
                                // These counts are the ids collected for export. The summary
                                // further down reports the AssIdsExported and PartIdsExported
                                // counts instead, so the two can be compared in the log.
                                Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.AssCount, File, this.ExportCAM3D.AssIds.Count.ToString());

                                //--------------------------------------------------------------------------
                                //Parts
                                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Number + Traduction.TradWord(TradConstMess.Parts) + TradConstMess.IsoColon + this.ExportCAM3D.PartIds.Count);
                                Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.ParCount, File, this.ExportCAM3D.PartIds.Count.ToString());
                                //--------------------------------------------------------------------------

                                if (this.ExportCAM3D.BgwfApplication.CancellationPending)
                                {
                                    // Returning here, and at each later cancellation check, also
                                    // skips the summary block, so a cancelled run logs no exported
                                    // counts.
                                    return;
                                }
                                else
                                {
                                    //--------------------------------------------------------------------------
                                    InitializeExport();

                                    //--------------------------------------------------------------------------
                                    //Customers
                                    Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.GetCustomer, File, string.Empty);
                                    // Reads the project info from the current model and can throw
                                    // ExportCAM3DException when that info is null. Nothing in this
                                    // method catches it.
                                    GetCustomer();

                                    //--------------------------------------------------------------------------
                                    //Projects Addresses
                                    Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.GetProjAddress, File, string.Empty);
                                    // Runs after GetCustomer, which reads the same project info.
                                    // When that info was null, GetCustomer has already thrown and
                                    // this call is never reached.
                                    GetProjectAddress();

                                    if (this.ExportCAM3D.BgwfApplication.CancellationPending)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        //--------------------------------------------------------------------------
                                        Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.GetProjectStructure, File, string.Empty);
                                        this.ExportCAM3D.BgwfApplication.ReportProgress(-1, Traduction.TradWord(TradConstExpCAM3D.GetProjectStructure));

                                        //Get Assemblies and Parts
                                        ProjectStructure.ProjectStructure projectStructure = new ProjectStructure.ProjectStructure(this.ExportCAM3D);
                                        // Runs before the folds, geometry and DSTV stages.
                                        // Assembly lookups such as the FindByName call in
                                        // AddJobComposition search Cam3D.ProjectStructure, so
                                        // whatever fills that structure has to run before any
                                        // lookup.
                                        projectStructure.GetProjectStructure();

                                        if (this.ExportCAM3D.BgwfApplication.CancellationPending)
                                        {
                                            return;
                                        }
                                        else
                                        {
                                            //--------------------------------------------------------------------------
                                            if (this.ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == null || this.ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                                            {
                                                // This branch runs when ExportDSTVParts is unset or
                                                // equal to 1. Any other value skips both folds and
                                                // welds.
                                                Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.GetPartsFolds, File, String.Empty);
                                                this.ExportCAM3D.BgwfApplication.ReportProgress(-1, Traduction.TradWord(TradConstExpCAM3D.PartsFolds));
                                                this.ExportCAM3D.BgwfApplication.AddLogMessage(String.Empty);
                                                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Begin + Traduction.TradWord(TradConstExpCAM3D.PartsFolds) + TradConstMess.EndPart);

                                                //Get Folds    
                                                Toolings.PartFolds partFolds = new Toolings.PartFolds(this.ExportCAM3D);
                                                partFolds.GetParFolds();

                                                //--------------------------------------------------------------------------
                                                if (this.ExportCAM3D.Application.Settings.UserOptions.ExportWelds == true)
                                                {
                                                    // Welds are nested inside the folds branch.
                                                    // ExportWelds therefore has no effect when
                                                    // ExportDSTVParts excludes this branch.
                                                    Toolings.PartWelds partWelds = new Toolings.PartWelds(this.ExportCAM3D);
                                                    partWelds.GetPartsWelds();
                                                }
                                            }

                                            if (this.ExportCAM3D.BgwfApplication.CancellationPending)
                                            {
                                                return;
                                            }
                                            else
                                            {
                                                //--------------------------------------------------------------------------
                                                Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.GetGeometry, File, String.Empty);
                                                this.ExportCAM3D.BgwfApplication.ReportProgress(-1, Traduction.TradWord(TradConstExpCAM3D.GetGeometry));
                                                this.ExportCAM3D.BgwfApplication.AddLogMessage(String.Empty);
                                                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Begin + Traduction.TradWord(TradConstExpCAM3D.GetGeometry) + TradConstMess.EndPart);

                                                //Get Geometries
                                                PartsGeometries partsGeometries = new PartsGeometries(this.ExportCAM3D);
                                                // In OneFilePerProject mode, geometries go into the
                                                // single Cam3D. Otherwise the same PartsGeometries
                                                // instance runs once for each phase's Cam3D, in the
                                                // key order of PhasesCam3D.
                                                if (this.ExportCAM3D.Application.Settings.UserOptions.FileExportType == (int)FileExportType.OneFilePerProject)
                                                {
                                                    partsGeometries.GetPartsGeometries(this.ExportCAM3D.Cam3D);
                                                }
                                                else
                                                {
                                                    foreach (Int32 phaseNumber in this.ExportCAM3D.PhasesCam3D.Keys)
                                                    {
                                                        partsGeometries.GetPartsGeometries(this.ExportCAM3D.PhasesCam3D[phaseNumber]);
                                                    }
                                                }

                                                if (this.ExportCAM3D.BgwfApplication.CancellationPending)
                                                {
                                                    return;
                                                }
                                                else
                                                {
                                                    //--------------------------------------------------------------------------
                                                    if (this.ExportCAM3D.Application.Settings.UserOptions.ExportDstv)
                                                    {
                                                        // Relies on InitializeDstvExport, which
                                                        // InitializeExport called earlier in this run. A
                                                        // cancellation after the geometry stage returns
                                                        // before this call, so no partial DSTV output is
                                                        // started.
                                                        this.ExportCAM3D.DstvExport.ExportDstv();
                                                    }
                                                    this.ExportCAM3D.BgwfApplication.AddLogMessage(String.Empty);
                                                }
                                            }
                                        }
                                    }
                                }

                                //--------------------------------------------------------------------------
                                //Summary
                                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Part + Traduction.TradWord(TradConstExpCAM3D.Summary) + TradConstMess.EndPart);

                                //--------------------------------------------------------------------------
                                //Assemblies locked
                                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Number + Traduction.TradWord(TradConstMess.Assemblies) + Traduction.TradWord(TradConstMess.Exported) + TradConstMess.IsoColon + this.ExportCAM3D.AssIdsExported.Count);
                                // AssIdsExported and PartIdsExported are filled by the earlier
                                // stages. These log lines only report their final counts.
                                Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.AssLocked, File, this.ExportCAM3D.AssIdsExported.Count.ToString());

                                //--------------------------------------------------------------------------
                                //Parts locked
                                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Number + Traduction.TradWord(TradConstMess.Parts) + Traduction.TradWord(TradConstMess.Exported) + TradConstMess.IsoColon + this.ExportCAM3D.PartIdsExported.Count);
                                Log.WriteLog(LogEventType.Information, TradConstExpCAM3D.ParLocked, File, this.ExportCAM3D.PartIdsExported.Count.ToString());

                                //--------------------------------------------------------------------------
                                this.ExportCAM3D.BgwfApplication.AddLogMessage(String.Empty);
                            }
                            else
                            {
                                // Reached for any ModelExport value other than WholeModel or
                                // OnlySelection. It is logged first and then thrown.
                                Log.WriteLog(LogEventType.Error, TradConstExpCAM3D.ModelError, File, String.Empty);
                                throw new InvalidOperationException(TradConstExpCAM3D.ModelError);
                            }
                        }
                        else
                        {
                            // The model object exists but its connection status is not true. This
                            // reuses the same message as a missing model.
                            Log.WriteLog(LogEventType.Error, TradConstExpCAM3D.ProjInfoNull, File, String.Empty);
                            throw new InvalidOperationException(TradConstExpCAM3D.ProjInfoNull);
                        }
                    }
                    else
                    {
                        // Reached when CurrentModel is still null even after the attempt to
                        // connect above.
                        Log.WriteLog(LogEventType.Error, TradConstExpCAM3D.ProjInfoNull, File, String.Empty);
                        throw new InvalidOperationException(TradConstExpCAM3D.ProjInfoNull);
                    }
                }
            }
        }

        #endregion

        #region Customers

        /// <summary>
        /// Adds a customer named after the project builder. It goes into the single Cam3D or into
        /// every phase's Cam3D, matching the FileExportType setting. It reads the project info
        /// again on its own, so it can run independently of GetProjectAddress.
        /// </summary>
        private void GetCustomer()
        {
            if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
                this.ExportCAM3D.BgwfApplication.AddLogMessage(String.Empty);
                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Part + Traduction.TradWord(TradConstExpCAM3D.GetCustomer) + TradConstMess.EndPart);
                var projInfo = this.ExportCAM3D.Api.CurrentModel.GetProjectInfo();

                if (projInfo != null)
                {
                    // A builder that is empty or only whitespace adds no customer and raises no
                    // error.
                    if (!String.IsNullOrEmpty(projInfo.Builder.Trim()))
                    {
                        ValvoNia.Cad.Cam3D.BaseData.Customer customer = new Core.Cad.Cam3D.BaseData.Customer();
                        customer.Name = projInfo.Builder.Trim();
                        // Description gets a new GUID on every call, so two runs never produce the
                        // same description.
                        customer.Description = Guid.NewGuid().ToString();

                        if (this.ExportCAM3D.Application.Settings.UserOptions.FileExportType == (int)FileExportType.OneFilePerProject)
                        {
                            this.ExportCAM3D.Cam3D.BaseData.Customers.Add(customer);
                        }
                        else
                        {
                            foreach (Int32 phaseNumber in this.ExportCAM3D.PhasesCam3D.Keys)
                            {
                                // The same customer instance is added to every phase's Customers
                                // collection. No separate object is created per phase.
                                this.ExportCAM3D.PhasesCam3D[phaseNumber].BaseData.Customers.Add(customer);
                            }
                        }
                    }
                }
                else
                {
                    // This throws ExportCAM3DException, not the InvalidOperationException that
                    // ExportModel uses for model problems, so callers that catch by type see two
                    // different exceptions for the same message.
                    throw new ExportCAM3DException(TradConstExpCAM3D.ProjInfoNull);
                }
            }
        }

        #endregion
        #region Addresses

        /// <summary>
        /// Works like GetCustomer, but for the project address. It adds one address, with a fixed
        /// label, to the Cam3D target or targets chosen by FileExportType.
        /// </summary>
        private void GetProjectAddress()
        {
            if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
                this.ExportCAM3D.BgwfApplication.AddLogMessage(String.Empty);
                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Part + Traduction.TradWord(TradConstExpCAM3D.GetAddress) + TradConstMess.EndPart);
                var projInfo = this.ExportCAM3D.Api.CurrentModel.GetProjectInfo();
                if (projInfo != null)
                {
                    // An address that is empty or only whitespace adds nothing and raises no
                    // error.
                    if (!String.IsNullOrEmpty(projInfo.Address.Trim()))
                    {
                        ValvoNia.Cad.Cam3D.BaseData.Address address = new Core.Cad.Cam3D.BaseData.Address();
                        // The label is a fixed constant, and Address1 receives the trimmed address
                        // text. No other address fields are set.
                        address.Label = "PROJECT_ADDRESS";
                        address.Description = Guid.NewGuid().ToString();
                        address.Address1 = projInfo.Address.Trim();

                        if (this.ExportCAM3D.Application.Settings.UserOptions.FileExportType == (int)FileExportType.OneFilePerProject)
                        {
                            this.ExportCAM3D.Cam3D.BaseData.Addresses.Add(address);
                        }
                        else
                        {
                            foreach (Int32 phaseNumber in this.ExportCAM3D.PhasesCam3D.Keys)
                            {
                                // As with customers, one address instance is shared by all phase
                                // collections.
                                this.ExportCAM3D.PhasesCam3D[phaseNumber].BaseData.Addresses.Add(address);
                            }
                        }
                    }
                }
                else
                {
                    throw new ExportCAM3DException(TradConstExpCAM3D.ProjInfoNull);
                }
            }
        }

        #endregion
        #region Jobs

        /// <summary>
        /// GetLotting
        /// </summary>
        private void GetLotting()
        {
            if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
                this.ExportCAM3D.BgwfApplication.AddLogMessage(String.Empty);
                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.Part + Traduction.TradWord(TradConstExpCAM3D.Lotting) + TradConstMess.EndPart);
                // Starting at -1 makes the first pass compute 0%, because the counter is
                // incremented before progress is calculated.
                Int32 iteration = -1;
                Int32 progress = 0;

                if (this.ExportCAM3D.Lots.Count > 0)
                {
                    foreach (var lot in this.ExportCAM3D.Lots.Keys)
                    {
                        iteration++;

                        // Math.Round rounds halves to even by default. With 8 lots, iteration 1
                        // gives 12.5, which becomes 12, and iteration 3 gives 37.5, which becomes
                        // 38. The loop never reaches 100 by itself; the final report after the
                        // loop does that.
                        var calculatedProgess = (Int32)Math.Round((Double)iteration / (Double)this.ExportCAM3D.Lots.Count * 100d);
                        // Progress is reported only when the rounded percentage changes, which
                        // limits calls when there are many lots.
                        if (calculatedProgess != progress)
                        {
                            progress = calculatedProgess;
                            this.ExportCAM3D.BgwfApplication.ReportProgress(progress);
                        }

                        // A cancellation skips the work for each remaining lot, but the loop still
                        // runs to the end, and 100% is still reported afterwards.
                        if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
                        {
                            var job = this.ExportCAM3D.Lots[lot];
                            this.ExportCAM3D.BgwfApplication.ReportProgress(progress, Traduction.TradWord(TradConstExpCAM3D.Lot) + TradConstMess.Colon + lot + TradConstMess.Dash + job.Name);

                            // A lot with an empty key is only logged as having no package code. No
                            // job is added for it.
                            if (String.IsNullOrEmpty(lot))
                            {
                                this.ExportCAM3D.BgwfApplication.AddLogMessage(TradConstMess.PartDot + Traduction.TradWord(TradConstExpCAM3D.Lot) + TradConstMess.Space + lot + TradConstMess.TwoPoints + Traduction.TradWord(TradConstExpCAM3D.NoPackageCode));
                            }
                            else
                            {
                                AddJobComposition(ref job);
                                // Jobs always go into the single Cam3D's Lotting, whatever the
                                // FileExportType setting is. This differs from the customer and
                                // address stages.
                                this.ExportCAM3D.Cam3D.Lotting.Jobs.Add(job);
                            }
                        }
                    }

                    // Reported only when at least one lot exists. An empty Lots collection
                    // produces no progress report at all.
                    this.ExportCAM3D.BgwfApplication.ReportProgress(100, Traduction.TradWord(TradConstExpCAM3D.GetLotting));
                }
            }
        }

        #endregion
        #region Compositions

        /// <summary>
        /// Rebuilds job.Compositions from the assemblies linked to the job's name. It finds each
        /// assembly in the Cam3D project structure by name and groups the matches by drawing id and
        /// assembly id. Each repeat of the same pair raises its quantity by one.
        /// </summary>
        private void AddJobComposition(ref ValvoNia.Cad.Cam3D.Lotting.Job job)
        {
            if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
                if (job != null)
                {
                    if (!String.IsNullOrEmpty(job.Name))
                    {
                        // Any compositions the job already had are replaced, so calling this twice
                        // does not double the quantities.
                        job.Compositions = new Core.Cad.Cam3D.Lotting.JobCompositions();

                        // Links are keyed by job.Name, while GetLotting walks Lots by lot code. A
                        // job whose name has no entry gets an empty composition set.
                        if (this.ExportCAM3D.LotAssemblyIdsLinks.ContainsKey(job.Name) && this.ExportCAM3D.LotAssemblyIdsLinks[job.Name].Count > 0)
                        {
                            foreach (var assId in this.ExportCAM3D.LotAssemblyIdsLinks[job.Name])
                            {
                                if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
                                {
                                    if (this.ExportCAM3D.AssemblyIdNames.ContainsKey(assId))
                                    {
                                        var name = this.ExportCAM3D.AssemblyIdNames[assId];
                                        // An assembly id with no known name, or a name that is not
                                        // in the project structure, is skipped without a message.
                                        var assembly = this.ExportCAM3D.Cam3D.ProjectStructure.Assemblies.FindByName(name);

                                        if (assembly != null)
                                        {
                                            if (this.ExportCAM3D.DrawingAssemblyIdsLinks.ContainsKey(assId))
                                            {
                                                var drawingId = this.ExportCAM3D.DrawingAssemblyIdsLinks[assId];
                                                // A drawing id of -1 or lower is treated as no
                                                // drawing, and that assembly is skipped.
                                                if (drawingId > -1)
                                                {
                                                    // Example: the linked ids [7, 7, 9], where ids 7 and
                                                    // 9 share drawing 4 but name different assemblies A
                                                    // and B, give two compositions: (4, A) with quantity
                                                    // 2 and (4, B) with quantity 1.
                                                    var composition = job.Compositions.FindByIds(drawingId, assembly.Id);
                                                    if (composition == null)
                                                    {
                                                        composition = new Core.Cad.Cam3D.Lotting.JobComposition();
                                                        composition.Commentary = "Ajouté automatiquement";
                                                        composition.DrawingId = drawingId;
                                                        composition.AssemblyId = assembly.Id;
                                                        composition.Quantity = 1;
                                                        job.Compositions.Add(composition);
                                                    }
                                                    else
                                                    {
                                                        composition.Quantity++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// InitializeExport
        /// </summary>
        public void InitializeExport()
        {
            // ExportModel calls this before the customer stage. The DSTV initialization must
            // happen before ExportDstv runs at the end of ExportModel.
            this.ExportCAM3D.SetupGlobalCS();
            this.ExportCAM3D.DstvExport.InitializeDstvExport();
        }

        #endregion
    }
}
