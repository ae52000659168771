/*
 * Runs up to three post-import steps for one import, in order. First it can refresh the 3D
 * toolings through Refresh3D. Then, when a link id is set and the import is not a restitution, it
 * runs the configured automatic processing against an ImportPartActionContext. Last it assigns
 * toolings through AffectToolingsProcess and, for standard machining, runs a profile-group check.
 * Progress from each child process is forwarded to this process, and Cancel is rechecked between
 * steps. Only the Refresh3D child is held in _inprogress, so it is the only step OnCancel can stop
 * while it is running.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.AutoProcessing;
using Jalvavel.Processes.Plm.Import;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.PostImport
{
    public class PostImportProcess : ApplicationProcess<Jalvavel.Processes.ProgramManager.Params.PostImportProcessArgs, object>
    {
        /// <summary>
        /// Child process that OnCancel forwards cancellation to; it is set only while Refresh3D
        /// runs and is cleared in a finally block, so a later cancel never reaches that disposed
        /// child.
        /// </summary>
        private IApplicationProcess _inprogress;

        public override string Name => "Post-import";


        /// <summary>
        /// CanCancel is enabled so that cancellation requests reach OnCancel, which relays them to
        /// the running child.
        /// </summary>
        public PostImportProcess() : base()
        {
            TradStatus = false; CanCancel = true;
        }

        /// <summary>
        /// A NoImport of -1 or less skips both the 3D refresh and the tooling assignment, but
        /// automatic processing is gated only by LnkId and Restitution, so it can still run without
        /// an import number.
        /// </summary>
        protected override void OnRun(RunParam<Jalvavel.Processes.ProgramManager.Params.PostImportProcessArgs, object> param)
        {
            // Rafraichissement du 3D
            if (param.Args.NoImport > -1)
            {
                if (param.Args.NeedRefresh3D)
                {
                    OnLog(LogEventType.DEBUG, Environment.NewLine);
                    OnLog(LogEventType.DEBUG, $"POST IMPORT - {Traduction.TradWord("Rafraichissement des outillages")} {Environment.NewLine}");
                    // The refresh works at import level on the ids {NoImport, CpyId}; the using
                    // block disposes the child once it finishes or throws.
                    using (var process = new Refresh3D(Refresh3DPartLevel.Import, new[] { param.Args.NoImport, param.Args.CpyId }, Data.Cam3DUpdateToolingsSource.REFRESH_PART, false))
                    {
                        try
                        {
                            // Assigned before Run so that a cancel arriving during the refresh is
                            // relayed by OnCancel.
                            _inprogress = process;

                            process.ProgressChanged += (a, b) =>
                            {
                                OnProgressChanged(b.Percent, b.StatusText);
                            };

                            process.Run();

                            OnLog(LogEventType.DEBUG, $"{Traduction.TradWord("Nombre total d'opérations")}" + $" : {process.NbTotal}{Environment.NewLine}");
                            // Successes are counted as processed minus errors; for example, 10
                            // processed with 2 errors logs 8.
                            OnLog(LogEventType.DEBUG, $"{Traduction.TradWord("Nombre d'opérations réussies")}" + $" : {process.NbProcessed - process.NbError}{Environment.NewLine}");
                        }
                        finally
                        {
                            _inprogress = null;
                        }
                    }
                }
            }

            // Checked after the refresh, so a cancel during the refresh skips both remaining
            // steps.
            if (!Cancel)
            {
                // Traitements automatiques
                if (param.Args.LnkId > 0)
                {
                    // Restitution imports skip automatic processing entirely.
                    if (!param.Args.Restitution)
                    {
                        var config = AutoProcessingConfiguration.Deserialize(param.Args.AutoProcessingConfiguration);
                        // A configuration that deserializes to null skips automatic processing
                        // without logging anything.
                        if (config != null)
                        {
                            AutoProcessingProcessArgs args = new AutoProcessingProcessArgs();
                            ImportPartActionContext actionContext = new ImportPartActionContext(param.Args.NoImport);
                            args.PartActionContext = actionContext;
                            args.Config = config;
                            // Preparation must happen before Run, because Run receives this same
                            // config object through args.
                            config.PrepareBeforeExecution(true);
                            using (var autoProcessingProcess = new AutoProcessingProcess(false))
                            {
                                autoProcessingProcess.BeforeProcessStarted += (a, b) =>
                                {
                                    OnLog(LogEventType.DEBUG, $"POST IMPORT - {b.Processing.AutoProcessing.GetTrad()} {Environment.NewLine}", string.Empty);
                                };
                                autoProcessingProcess.ProgressChanged += (a, b) =>
                                {
                                    OnProgressChanged(b.Percent, b.StatusText);
                                };
                                autoProcessingProcess.Log += (a, b) =>
                                {
                                    OnLog(LogEventType.DEBUG, b.Message);
                                };
                                // A child error is rethrown from inside the handler instead of
                                // being logged here.
                                autoProcessingProcess.ChildProcessExceptionThrown += (obj, eventArgs) =>
                                {
                                    throw eventArgs.Error;
                                };
                                autoProcessingProcess.ChildProcessCompleted += (a, b) =>
                                {
                                    // The `as` cast yields null when the event args are of another
                                    // type, and the next line would then throw.
                                    AutoProcessing.ProcessCompletedEventArgs result = b as AutoProcessing.ProcessCompletedEventArgs;
                                    int nbProcessed = result.Result.NbProcessed;
                                    int nbTotal = result.Result.NbTotal;
                                    OnLog(LogEventType.DEBUG, Traduction.TradWord("Nombre de pièces traitées") + " : " + nbTotal.ToString() + Environment.NewLine);
                                    OnLog(LogEventType.DEBUG, Traduction.TradWord("Nombre de pièces traitées") + " : " + nbProcessed.ToString() + Environment.NewLine);
                                };
                                autoProcessingProcess.Run(args);
                            }
                        }
                    }
                }

                // Cancel is rechecked so that a cancel requested during automatic processing skips
                // tooling assignment, even though that child itself is not told to stop.
                if (!Cancel && param.Args.NoImport > -1)
                {
                    OnLog(LogEventType.DEBUG, Environment.NewLine);
                    OnLog(LogEventType.DEBUG, $"POST IMPORT - {Traduction.TradWord("Affectation des outillages")} {Environment.NewLine}");
                    using (var process = new AffectToolingsProcess())
                    {
                        // abonné aux progressions
                        process.ProgressChanged += (a, b) =>
                        {
                            OnProgressChanged(b.Percent, b.StatusText);
                        };
                        // Each of these two flags is true when the current company has at least
                        // one row of that tooling kind.
                        process.UsinageTraitement = NormeLin.Base.Treatment_Tooling.Treatment_Tooling_Factory.HasRow(CurrentCompany.ID);
                        process.UsinageFinition = NormeLin.Base.Painting_Tooling.Painting_Tooling_Factory.HasRow(CurrentCompany.ID);
                        process.UsinageStandard = param.Args.UsiStandard;
                        // The import number is passed both as text and as the single-element id
                        // array, with an empty import path and a fixed legend.
                        string noImport = $"{param.Args.NoImport}";
                        string importPath = "";
                        string legende = "Affectation outillages - Action de masse sur l'import";

                        process.UsinageAssemblage = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Assemblage);

                        // Traitement dans le nouveau process.
                        process.Run(new AffectToolingsArgs(noImport, legende, new[] { param.Args.NoImport }, importPath));

                        // The profile-group check runs only for standard machining, on the parts
                        // queried by import number and company.
                        if (process.UsinageStandard)
                        {
                            using (CheckProfileGroup guard = new CheckProfileGroup(Data.Plm.Import.Bridador_Part.Bridador_Part_Factory.GetQueryOnName(param.Args.NoImport, CurrentCompany.ID), true))
                            {
                                guard.Run();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The base cancel runs first; the child is reached only while Refresh3D is running,
        /// because _inprogress is null at all other times.
        /// </summary>
        protected override void OnCancel()
        {
            base.OnCancel();
            if(_inprogress != null)
            {
                _inprogress.CancelProcess();
            }
        }
    }

    /// <summary>
    /// Part-action context for an import with no UI: it supplies the import number and the
    /// sub-assembly setting, and gives empty answers for selection and display.
    /// </summary>
    public class ImportPartActionContext : IPartActionContext
    {
        private int _noImport;
        private Data.Plm.Import.Bridador_Part.Bridador_Part_Table _bridadorPartTable;

        public ImportPartActionContext(int noImport)
        {
            _noImport = noImport;
            // The part table for this import is loaded once, at construction.
            _bridadorPartTable = Data.Plm.Import.Bridador_Part.Bridador_Part_Factory.GetByImportId(_noImport);
        }

        /// <summary>
        /// Both Function properties throw NotImplementedException, so any part action that reads
        /// them fails in this context.
        /// </summary>
        public Function FunctionProjectComposer => throw new NotImplementedException();

        public Function FunctionPart => throw new NotImplementedException();

        /// <summary>
        /// No level, no part view table and no selected items are available; GetSelectedItem
        /// returns null for every mode.
        /// </summary>
        public Level? SelectedLevel => null;

        public NormeLin.Plm.PartView.PartView_Table PartViewTable => null;

        /// <summary>
        /// This follows the global Param.bPreAssemblage setting at the moment it is read.
        /// </summary>
        public bool SubAssemblyManagement => Param.bPreAssemblage;

        public int? NoImport => _noImport;

        public System.Collections.Generic.List<object> GetSelectedItem(PartActionMode mode)
        {
            return null;
        }

        /// <summary>
        /// Refresh and suspend do nothing because there is no display to update.
        /// </summary>
        public void RefreshDisplay()
        {
        }

        public void SuspendDisplay(bool lockSuspend)
        {
        }
    }
}
