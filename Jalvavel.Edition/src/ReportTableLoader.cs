/*
 * Fills the temporary data tables a report document needs before it is displayed. The constructor
 * creates a fresh filter GUID and registers it with the document and context. Load clears stored
 * data for that GUID and saves it as the user filter parameter. It then checks, one known table
 * name after another, whether the document contains that table, and raises a static event whose
 * handlers build the rows keyed by the GUID. Table parameters come from named context params (part
 * id, company id, machine) or from the optional ReportFilter's project criteria. Dispose removes
 * the temporary data and the GUID entry, so Load must run between construction and Dispose.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Filter;
using NormeLin.Base.PreviewEntity;
using NormeLin.Base.ReportFilterUser;
using static NormeLin.Edition;
using Jalvavel.Forms;
using Jalvavel.Processes;
using Jalvavel.Processes.Base.Capture;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Traduction = ValvoNia.Base.Traduction;
using Core = ValvoNia;

namespace Jalvavel.Edition
{
    /// <summary>
    /// Class that manages data table population for reporting purpose
    /// </summary>
    public partial class ReportTableLoader : IDisposable
    {
        #region Public

        /// <summary>
        /// Constructor initializing with a document, an informations container, 
        /// a calling context and a multi threading object (optionnal)
        /// </summary>
        /// <param name="reportDocument">The document that contains the datatables</param>
        /// <param name="callingContext">The context object inherited from</param>
        /// <param name="threading">A MultiThreading object if it exists</param>
        public ReportTableLoader(SolveVanReportDocument reportDocument, ReportFilter reportFilter, ReportContext callingContext, MultiThreading threading = null, ReportCRFull_Row reportRow = null)
        {
            // Load dereferences both document and context with no further check, so they are
            // rejected here; reportFilter, threading and reportRow may be null and every place
            // that uses them tests for null first.
            if (reportDocument == null)
                throw new ArgumentNullException(nameof(reportDocument));
            if (callingContext == null)
                throw new ArgumentNullException(nameof(callingContext));

            // The optional filter and special row are stored as given; a null filter only means
            // the project and filter-user criteria steps add nothing beyond the company, card and
            // user entries.
            document = reportDocument;
            multiThreading = threading;
            context = callingContext;
            currentFilter = reportFilter;
            // Each loader gets its own GUID, and every table generation in Load receives it
            // (mostly as its string form), so all rows produced by this loader share one key that
            // CleanTempData and DeleteGuid later remove.
            filterGuid = Guid.NewGuid();
            specialRow = reportRow;
            // The session is registered at construction, before Load runs, so the document already
            // knows the GUID and context when the first table is generated.
            document.SetFilterSession(filterGuid, context);
        }

        /// <summary>
        /// Method that launch table data population
        /// </summary>
        public void Load()
        {
            // Clean stored table if exsisting
            document.CleanTempData(filterGuid);

            // Save guid
            document.SetReportUserFilterGuidParameter(filterGuid);

            // Calculate all records data
            if (document.ContainTable(PreviewEntityTableDes.TableName))
            {
                // The args carry the context to CaptureManagerRequired handlers, which are
                // expected to set CaptureManager and PreviewEntityType; OnCaptureManagerRequired
                // throws InvalidOperationException when nobody subscribed, and because this call
                // is outside any try the exception leaves Load before any other table is
                // processed.
                CaptureManagerRequiredEventArgs args = new CaptureManagerRequiredEventArgs(context);

                // Send capture command
                OnCaptureManagerRequired(args);

                // When no handler supplied a capture manager the preview step is skipped and Load
                // continues with the remaining tables.
                if (args.CaptureManager != null)
                {
                    // Attach event
                    args.CaptureManager.ByteResultAvailable += (sender, e) =>
                    {
                        // The handler reads args.CaptureManager through the closure; when the
                        // capture has been cancelled the produced bytes are not saved, otherwise
                        // they are stored under the filter GUID string with the preview type
                        // chosen by the handler, after a progress notice with -1 in place of a
                        // percentage.
                        if (args.CaptureManager.Cancel == false)
                        {
                            // Set some progress update
                            e.NotifyProgressChanged(-1, Traduction.TradWord(20836));

                            // Save previews
                            PreviewEntity_Factory.SavePreviews(args.CaptureManager.ByteResult, filterGuid.ToString(), args.PreviewEntityType);
                        }
                    };

                    // Create and launch forms progress (not in online purpose)
                    if (multiThreading == null)
                    {
                        // Without a MultiThreading object the capture runs through a FormProcess
                        // progress window; the using block disposes the form, while the finally
                        // block disposes the capture manager as soon as RunWorkerAsync returns or
                        // throws.
                        using (var frmProcess = new FormProcess(args.CaptureManager, false, true))
                        {
                            try
                            {
                                frmProcess.RunWorkerAsync();
                            }
                            catch (Exception ex)
                            {
                                // A failure is shown in a message box with the capture manager's
                                // Text as caption and the exception message as detail, and is not
                                // rethrown, so Load goes on with the other tables.
                                ElnoRa.MessageBox.Show(Traduction.TradWord(22390), args.CaptureManager.Text, SP_Message_Image.Error, ex.Message);
                            }
                            finally
                            {
                                // Destroying process object
                                args.CaptureManager.Dispose();
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // With a MultiThreading object no form is created; the manager's
                            // InvokeMethod requests are routed through CaptureManager_InvokeMethod
                            // to that object, so the handler must be attached before Run is
                            // called.
                            args.CaptureManager.InvokeMethod += CaptureManager_InvokeMethod;
                            args.CaptureManager.Run();
                        }
                        catch (Exception ex)
                        {
                            // Same reporting as the form branch: the error is displayed,
                            // swallowed, and the manager is still disposed in finally.
                            ElnoRa.MessageBox.Show(Traduction.TradWord(22390), args.CaptureManager.Text, SP_Message_Image.Error, ex.Message);
                        }
                        finally
                        {
                            // Destroying process object
                            args.CaptureManager.Dispose();
                        }
                    }
                }
            }

            // global (not by row)
            if (document.ContainTable(ProductionEntityNestdetTableDes.TableName))
            {
                // The part id comes from the ReportCRPartID context param and is converted with
                // Convert.ToInt32; without that param the table is left untouched, and since this
                // raise is not wrapped in try a missing subscriber stops Load here.
                var pID = context.GetParam(EditionConstant.ReportCRPartID);
                if (pID != null)
                {
                    OnGenerateProdEntityNestdet(new GenerateReportMefEventArgs(Convert.ToInt32(pID.Value), filterGuid));
                }
            }

            // Analysis Traceability
            if (document.ContainTable(ReportAnalysisTraceability.TableName))
            {
                // comId starts at -1 so that both an absent CompanyID param and a value of zero or
                // less fall back to CurrentCompany.ID; for example a param value of 0 fails the
                // positive test and the current company's id is used instead.
                int comId = -1;

                var companyID = context.GetParam(ReportCRFull_Table.CompanyID.Name);
                if (companyID != null)
                {
                    comId = companyID.Value.ToInt32();
                }
                if (comId <= 0)
                {
                    comId = CurrentCompany.ID;
                }

                // A part id in the context takes priority; only without it does the filter's
                // project criterion decide, and then solely when its Check flag is false and it
                // holds exactly one id, which is read through Values.Min. With two or more
                // projects, or no filter, no traceability rows are generated.
                var partID = context.GetParam(EditionConstant.ReportCRPartID);
                if (partID != null)
                {
                    OnGenerateReportAnalysisTraceability(new GenerateReportAnalysisTraceabilityEventArgs(comId, partID.Value.ToInt32(), filterGuid));
                }
                else
                {
                    if (currentFilter != null)
                    {
                        // PROJECT PART 
                        if (!currentFilter.ProjectCriteria.Check)
                        {
                            if (currentFilter.ProjectCriteria.Values.Count == 1)
                            {
                                OnGenerateReportAnalysisTraceability(new GenerateReportAnalysisTraceabilityEventArgs(comId, currentFilter.ProjectCriteria.Values.Min, filterGuid));
                            }
                        }
                    }
                }
            }


            // global (not by row)
            if (document.ContainTable(ReportFabdetWayDes.TableName))
            {
                // Uses the same ReportCRPartID param as the ProdEntityNestdet table but raises a
                // separate event, and is likewise not wrapped in try.
                var pID = context.GetParam(EditionConstant.ReportCRPartID);
                if (pID != null)
                {
                    OnGenerateReportFabdetWay(new GenerateReportMefEventArgs(Convert.ToInt32(pID.Value), filterGuid));
                }
            }

            // partmonitor
            if (document.ContainTable(ReportPartMonitorDes.TableName))
            {
                // The monitor source is chosen in order: a part id from the context gives a
                // single-part monitor; otherwise an active project criterion with at least one id
                // gives a project monitor over those ids, copied into a HashSet so duplicate ids
                // collapse. The same selection is repeated for the Doc and ProdProgress tables.
                DataMonitor partMonitor = null;
                var partID = context.GetParam(EditionConstant.ReportCRPartID);
                if (partID != null)
                {
                    // Put part id in part monitor object to generate target table sql
                    partMonitor = new SelectPartDataMonitor(Convert.ToInt32(partID.Value));
                }
                else if (currentFilter != null)
                {
                    // PROJECT PART 
                    if (!currentFilter.ProjectCriteria.Check)
                    {
                        if (currentFilter.ProjectCriteria.Values.Count > 0)
                        {
                            partMonitor = new ProjectFilterDataMonitor(new HashSet<int>(currentFilter.ProjectCriteria.Values));
                        }
                    }
                }
                // When neither the context nor the filter yields ids no monitor exists and the
                // table is not generated.
                if (partMonitor != null)
                {
                    // Launch process table generation
                    OnGenerateReportPartMonitor(new GenerateReportPartMonitorEventArgs(filterGuid.ToString(), partMonitor));
                }
            }

            // plateoffcut
            if (document.ContainTable(ReportPlateOffcutTableDes.TableName))
            {
                // From here on every table generation sits in its own try/catch, so a failing
                // handler, including the InvalidOperationException raised for a missing
                // subscriber, only shows a message box titled with the table name and the
                // remaining tables are still processed.
                try
                {
                    OnGenerateReportPlateOffcut(filterGuid.ToString());
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportPlateOffcutTableDes.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // Employe fiche operation
            if (document.ContainTable(ReportEmployeFbkOpe.TableName))
            {
                try
                {
                    // The whole current filter, possibly null, is handed to the handlers together
                    // with the GUID key.
                    OnGenerateReportEmployeFbkOpe(filterGuid.ToString(), currentFilter);
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportEmployeFbkOpe.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // Stock data table
            // labeldetail
            if (document.ContainTable(ReportNestdetLabelDetails.TableName))
            {
                try
                {
                    // This table reads the EditionConstant.PartID param rather than ReportCRPartID
                    // and passes -1 when it is absent.
                    var pID = context.GetParam(EditionConstant.PartID);
                    var e = new GetDataPartLabelEventArgs((pID != null) ? Convert.ToInt32(pID.Value) : -1);
                    // Subscribers of the instance event GetDataNesdetLabelDetails fill BarId,
                    // PcnId and Data on e; with no subscriber no exception is raised and
                    // generation below runs with whatever values e was constructed with.
                    OnGetDataNesdetLabelDetails(e);

                    OnGenerateReportNestdetLabelDetails(new GenerateReportPartLabelEventArgs(filterGuid.ToString(), e.BarId, e.PcnId, e.Data));
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportNestdetLabelDetails.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // preview plate
            if (document.ContainTable(ReportPreviewPlateTableDes.TableName))
            {
                try
                {
                    // Both the machine and the nest id (taken from the ReportCRPartID param) must
                    // be present; if either is missing nothing is generated and no error is shown.
                    var mach = context.GetParam(EditionConstant.Machine);
                    var nestID = context.GetParam(EditionConstant.ReportCRPartID);
                    if (mach != null && nestID != null)
                    {
                        OnGenerateReportPreviewPlate(filterGuid.ToString(), Convert.ToInt32(mach.Value), Convert.ToInt32(nestID.Value));
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportPreviewPlateTableDes.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // Barcode data
            if (document.ContainTable(ReportBarcodeTableDes.TableName) || document.ContainTable(ReportBarcodeTableDes.TableSQL))
            {
                // The barcode step runs when the document holds the barcode table under either its
                // table name or its SQL name.
                try
                {
                    // List of all params associate with barcode
                    ContextParam lastElt = null;

                    // Try to generate with no records (useful when save barcode beacons)
                    if (context.ReportModule != ReportModule.None)
                    {
                        // Each BarcodeModuleSource description doubles as a context param name;
                        // the Command source is skipped unless the ProductionManager module is
                        // available, so its param is never looked up in that case.
                        foreach (var name in EnumExtensions.GetDescriptions<BarcodeModuleSource>())
                        {
                            // If not production manager module permanential trouble with res
                            if (name.GetEnumValueFromDescription<BarcodeModuleSource>() == BarcodeModuleSource.Command)
                            {
                                if (Core.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager) == false)
                                {
                                    continue;
                                }
                            }

                            // Outside SchedulingBoard every source that has a matching context
                            // param raises its own barcode generation, so several params yield
                            // several calls.
                            var foundElt = context.GetParam(name);
                            if (foundElt != null)
                            {
                                lastElt = foundElt;
                                string barcodeModuleSource = null;
                                object param = null;

                                // Context param for auto user generation report
                                ReportCRFull_Row rowFilter = specialRow;
                                // The special row's REP_PAR value, when a row was given to the
                                // constructor, is forwarded as the parameters string; otherwise it
                                // is null.
                                string parCalc = (rowFilter == null) ? null : rowFilter.REP_PAR.ToStringValue();

                                // An IEnumerable<int> value is passed as the id collection with a
                                // null value string; any other value is converted to a string and
                                // passed with null ids. For example a list of ids 3 and 5 travels
                                // as ids, while the integer 12 becomes the value "12".
                                if (!(lastElt.Value is IEnumerable<int>))
                                {
                                    barcodeModuleSource = Convert.ToString(lastElt.Value);
                                }
                                else
                                {
                                    param = lastElt.Value;
                                }

                                // SchedulingBoard replaces the ids with
                                // context.SavedIdsForBarcode, also passes the param's table name,
                                // and stops after the first source found.
                                if (context.ReportModule == ReportModule.SchedulingBoard)
                                {
                                    param = context.SavedIdsForBarcode;
                                    OnGenerateReportBarcode(filterGuid.ToString(), name, barcodeModuleSource, param, parCalc, lastElt.TableName);
                                    break;
                                }
                                else
                                {
                                    OnGenerateReportBarcode(filterGuid.ToString(), name, barcodeModuleSource, param, parCalc);
                                }

                            }
                        }
                    }

                    // The fallbacks below run only when no source param was found, which is also
                    // the case when ReportModule is None because the loop is skipped; for None no
                    // branch matches and nothing is generated.
                    if (context.ReportModule == ReportModule.SchedulingBoard)
                    {
                        if (lastElt == null)
                        {
                            OnGenerateReportBarcode(filterGuid.ToString(), SourceInitializer.ScanDefaultAutoValue, SourceInitializer.ScanDefaultAutoDescription, null);
                        }
                    }
                    else if (context.ReportModule == ReportModule.PlanningPrincipal)
                    {
                        if (lastElt == null)
                        {
                            // PlanningPrincipal falls back to the first criteria table the
                            // document contains, checking the first initializer's table before the
                            // second, and raises a generation with all nulls when neither exists.
                            if (document.ContainTable(PlmEditionSourceInitializer1.CriteriaAssociatedTable))
                            {
                                OnGenerateReportBarcode(filterGuid.ToString(), SourceInitializer.ScanDefaultAutoValue, PlmEditionSourceInitializer1.CriteriaAssociatedTableDescription, null);
                            }
                            else if (document.ContainTable(PlmEditionSourceInitializer2.CriteriaAssociatedTable))
                            {
                                OnGenerateReportBarcode(filterGuid.ToString(), PlmEditionSourceInitializer2.CriteriaAssociatedTable, PlmEditionSourceInitializer1.CriteriaAssociatedTableDescription, null);
                            }
                            else
                            {
                                OnGenerateReportBarcode(filterGuid.ToString(), null, null, null, null);
                            }
                        }
                    }
                    else if (context.ReportModule == ReportModule.Follow_up_list)
                    {
                        // For the follow-up list a generation is always raised; the work order id
                        // is taken only when the default criteria hold a WorkOrder id list with
                        // exactly one entry, otherwise "0" is sent. For example a list holding
                        // only 42 sends "42", while a list of 1 and 2 sends "0".
                        int workOrderId = 0;

                        if (context.DefaultCriteria != null)
                        {
                            if (context.DefaultCriteria.ContainsKey(FilterDataType.WorkOrder))
                            {
                                if (context.DefaultCriteria[FilterDataType.WorkOrder] is ReportFilterIdListCriteria)
                                {
                                    if ((context.DefaultCriteria[FilterDataType.WorkOrder] as ReportFilterIdListCriteria).Values != null &&
                                        (context.DefaultCriteria[FilterDataType.WorkOrder] as ReportFilterIdListCriteria).Values.Count == 1)
                                    {
                                        workOrderId = (context.DefaultCriteria[FilterDataType.WorkOrder] as ReportFilterIdListCriteria).Values.Min;
                                    }
                                }

                            }
                        }

                        OnGenerateReportBarcode(filterGuid.ToString(), BarcodeModuleSource.WorkOrder.GetDescription(), workOrderId.ToString());
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportBarcodeTableDes.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // production tooling
            if (document.ContainTable(ReportProductionToolingDes.TableName))
            {
                try
                {
                    // Production tooling is generated with an empty parameter string and the
                    // option flag set to true.
                    OnGenerateReportProductionTooling(filterGuid.ToString(), String.Empty, true);
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportProductionToolingDes.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // stock labels
            bool event_ = false;
            if (document.ContainTable(ReportStockLabels.TableName) || document.ContainTable(ReportStockLabels.TableSQL) ||
                event_)
            {
                try
                {
                    // The warehouse part id is forwarded as the raw param value, without
                    // conversion, or as null when the param is absent.
                    var warehousePartId = context.GetParam(EditionConstant.ReportCRWarehousePartID);
                    OnGenerateReportStockLabels(filterGuid.ToString(), (warehousePartId != null) ? warehousePartId.Value : null);
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportStockLabels.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // Doc data table
            if (document.ContainTable(ReportDocTableDes.TableName))
            {
                try
                {
                    // Same part/project monitor selection as for the part monitor table, here
                    // feeding the document generation.
                    DataMonitor partMonitor = null;
                    var partID = context.GetParam(EditionConstant.ReportCRPartID);
                    if (partID != null)
                    {
                        // Put part id in part monitor object to generate target table sql
                        partMonitor = new SelectPartDataMonitor(Convert.ToInt32(partID.Value));
                    }
                    else if (currentFilter != null)
                    {
                        // PROJECT PART 
                        if (!currentFilter.ProjectCriteria.Check)
                        {
                            if (currentFilter.ProjectCriteria.Values.Count > 0)
                            {
                                partMonitor = new ProjectFilterDataMonitor(new HashSet<int>(currentFilter.ProjectCriteria.Values));
                            }
                        }
                    }
                    if (partMonitor != null)
                    {
                        // Launch process table generation
                        OnGenerateReportDoc(filterGuid.ToString(), partMonitor);
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportDocTableDes.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // ReportProdProgress
            if (document.ContainTable(ReportProdProgress.TableName))
            {
                try
                {
                    // Same part/project monitor selection again, feeding the production progress
                    // generation.
                    DataMonitor partMonitor = null;
                    var partID = context.GetParam(EditionConstant.ReportCRPartID);
                    if (partID != null)
                    {
                        // Put part id in part monitor object to generate target table sql
                        partMonitor = new SelectPartDataMonitor(Convert.ToInt32(partID.Value));
                    }
                    else if (currentFilter != null)
                    {
                        // PROJECT PART 
                        if (!currentFilter.ProjectCriteria.Check)
                        {
                            if (currentFilter.ProjectCriteria.Values.Count > 0)
                            {
                                partMonitor = new ProjectFilterDataMonitor(new HashSet<int>(currentFilter.ProjectCriteria.Values));
                            }
                        }
                    }
                    if (partMonitor != null)
                    {
                        // Launch process table generation
                        OnGenerateReportProdProgress(filterGuid.ToString(), partMonitor);
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportProdProgress.TableName, SP_Message_Image.Error, ex.Message);
                }
            }

            // Other datatables
            try
            {
                // The filter-user table is generated last and unconditionally, whatever tables the
                // document contains; with no subscriber OnGenerateReportFilterUser does nothing
                // rather than throwing.
                var criteria = GetReportFilterUserCriteria();
                OnGenerateReportFilterUser(filterGuid.ToString(), criteria);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(22390), ReportTableFilterUser.TableName, SP_Message_Image.Error, ex.Message);
            }
        }

        /// <summary>
        /// Methode de libération des objets de la classe.
        /// </summary>
        public void Dispose()
        {
            // Dropping the context reference means Load must not be called after Dispose.
            context = null;

            // Setting document to null after cleaning makes a repeated Dispose skip the cleanup
            // step.
            if (document != null)
            {
                // Cleaning not used data
                document.CleanTempData(filterGuid);
                document = null;
            }

            // Delete param for unique filter action
            ReportFilterUser_Factory.DeleteGuid(filterGuid.ToString());
            filterGuid = Guid.Empty;
        }

        #region Events

        /// <summary>
        /// Evenement de sauvegarde des variables lors de la génération du rapport.
        /// </summary>
        public static event CaptureManagerRequiredEventHandler CaptureManagerRequired;
        /// <summary>
        /// Launch capture manager process
        /// </summary>
        /// <param name="e"></param>
        private static void OnCaptureManagerRequired(CaptureManagerRequiredEventArgs e)
        {
            // The events are static, so every loader instance shares one set of subscribers, and
            // handlers registered once serve all loaders; the exception message is the event's
            // name.
            if (CaptureManagerRequired != null)
            {
                CaptureManagerRequired.Invoke(e);
            }
            else
                throw new InvalidOperationException(nameof(CaptureManagerRequired));
        }

        /// <summary>
        /// Evenement de remplissage de la table de données pour la fiche nomenclature.
        /// </summary>
        public static event GenerateReportMefEventHandler GenerateProdEntityNestdet;
        /// <summary>
        /// Launch report table genration for ProdEntityNestdet source
        /// </summary>
        /// <param name="e"></param>
        private static void OnGenerateProdEntityNestdet(GenerateReportMefEventArgs e)
        {
            // Same raise-or-throw pattern as the capture event, with a message constant from
            // EditionConstant; every static On... helper below follows it except the filter-user
            // one.
            if (GenerateProdEntityNestdet != null)
            {
                GenerateProdEntityNestdet.Invoke(e);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_018);
        }
        /// <summary>
        /// Evenement de remplissage de la table de données fabrication détaillée et classe ouvrage
        /// </summary>
        public static event GenerateReportMefEventHandler GenerateReportFabdetWay;
        /// <summary>
        /// Launch report table genration for nestdet source
        /// </summary>
        /// <param name="e"></param>
        private static void OnGenerateReportFabdetWay(GenerateReportMefEventArgs e)
        {
            // Raised only when the document contains the FabdetWay table and the context has a
            // part id.
            if (GenerateReportFabdetWay != null)
            {
                GenerateReportFabdetWay.Invoke(e);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_649);
        }
        /// <summary>
        /// Evenement de remplissage de la table de données état des pièces.
        /// </summary>
        public static event GenerateReportPartMonitorEventHandler GenerateReportProcessingMonitor;
        /// <summary>
        /// Launch report table genration for part source on part monitor
        /// </summary>
        /// <param name="e"></param>
        private static void OnGenerateReportPartMonitor(GenerateReportPartMonitorEventArgs e)
        {
            // The handler receives the GUID string and the chosen DataMonitor packed in one args
            // object.
            if (GenerateReportProcessingMonitor != null)
            {
                GenerateReportProcessingMonitor.Invoke(e);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_534);
        }
        /// <summary>
        /// Evenement de remplissage de la table des chutes de plaques.
        /// </summary>
        public static event GenerateReportPlateOffcutEventHandler GenerateReportPlateOffcut;
        /// <summary>
        /// Launch report table genration for plate offcut source
        /// </summary>
        /// <param name="key"></param>
        private static void OnGenerateReportPlateOffcut(String key)
        {
            // Only the GUID string is passed; the handler derives everything else itself.
            if (GenerateReportPlateOffcut != null)
            {
                GenerateReportPlateOffcut.Invoke(key);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_536);
        }
        #region Table data Operator Performance Rate (EmployeFbkOpe)

        /// <summary>
        /// Evenement de remplissage de la table de données operator performance rate
        /// </summary>
        public static event GenerateReportFilterEventHandler GenerateReportEmployeFbkOpe;
        /// <summary>
        /// Packs the key and the possibly null filter into one args object before raising the
        /// event.
        /// </summary>
        private static void OnGenerateReportEmployeFbkOpe(string key, ReportFilter filter)
        {
            if (GenerateReportEmployeFbkOpe != null)
            {
                GenerateReportEmployeFbkOpe.Invoke(new GenerateReportFilterEventArgs(key, filter));
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_748);
        }

        #endregion

        /// <summary>
        /// Evenement de remplissage de la table de données pièces non valident.
        /// </summary>
        public static event GenerateReportPartLabelEventHandler GenerateReportNestdetLabelDetails;
        /// <summary>
        /// Launch report table genration for headerpartlabel source
        /// </summary>
        /// <param name="e"></param>
        private static void OnGenerateReportNestdetLabelDetails(GenerateReportPartLabelEventArgs e)
        {
            // Raised after the label data event, so the args already hold the bar id, PCN id and
            // data gathered by the instance event.
            if (GenerateReportNestdetLabelDetails != null)
            {
                GenerateReportNestdetLabelDetails.Invoke(e);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_531);
        }
        /// <summary>
        /// Evenement de remplissage de la table de données AnalysisTraceability.
        /// </summary>
        public static event GenerateReportAnalysisTraceabilityEventHandler GenerateReportAnalysisTraceability;
        /// <summary>
        /// Launch report table genration
        /// </summary>
        private static void OnGenerateReportAnalysisTraceability(GenerateReportAnalysisTraceabilityEventArgs e)
        {
            // Raised with the resolved company id, a part or single project id, and the filter
            // GUID.
            if (GenerateReportAnalysisTraceability != null)
            {
                GenerateReportAnalysisTraceability.Invoke(e);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_022);
        }
        #region Table data nestdet label

        /// <summary>
        /// Evenement de recupération des données analyses.
        /// </summary>
        public event GetDataPartLabelEventHandler GetDataNesdetLabelDetails;
        /// <summary>
        /// Lunch data retrieving process on nestdet database
        /// </summary>
        /// <param name="e"></param>
        private void OnGetDataNesdetLabelDetails(GetDataPartLabelEventArgs e)
        {
            // This is an instance event raised with the loader as sender; when nobody subscribed
            // it does nothing, leaving the args as constructed.
            if (GetDataNesdetLabelDetails != null)
            {
                GetDataNesdetLabelDetails(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Evenement de remplissage de la table de données Aperçu plaque.
        /// </summary>
        public static event GenerateReportPreviewPlateEventHandler GenerateReportPreviewPlate;
        /// <summary>
        /// Launch report table genration for preview plate source
        /// </summary>
        /// <param name="key"></param>
        /// <param name="machine"></param>
        /// <param name="idNest"></param>
        private static void OnGenerateReportPreviewPlate(String key, int machine, int idNest)
        {
            // The machine and nest id arrive already converted to integers by Load.
            if (GenerateReportPreviewPlate != null)
            {
                GenerateReportPreviewPlate.Invoke(key, machine, idNest);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_022);
        }
        /// <summary>
        /// Evenement de remplissage de la table de Barcode.
        /// </summary>
        public static event GenerateReportBarcodeEventHandler GenerateReportBarcode;
        /// <summary>
        /// Launch report table genration for barcode source
        /// </summary>
        /// <param name="key"></param>
        private static void OnGenerateReportBarcode(String key, String source, String value, Object ids = null, String parameters = null, String tableName = null)
        {
            // Forwards the key, source, value, ids and parameters to the handlers.
            if (GenerateReportBarcode != null)
            {
                GenerateReportBarcode.Invoke(key, source, value, ids, parameters);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_011);
        }
        /// <summary>
        /// Evenement de remplissage de la table de données d'outillage de production
        /// </summary>
        public static event GenerateReportProductionToolingEventHandler GenerateReportProductionTooling;
        /// <summary>
        /// Launch report table generation for production tooling source
        /// </summary>
        /// <param name="key"></param>
        private static void OnGenerateReportProductionTooling(String key, String parameter, Boolean option)
        {
            // Load always calls this with an empty parameter string and the option set to true.
            if (GenerateReportProductionTooling != null)
            {
                GenerateReportProductionTooling.Invoke(key, parameter, option);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_011);
        }
        /// <summary>
        /// Evenement de remplissage de la table de données pour la redirection
        /// </summary>
        public static event GenerateReportStockLabelsEventHandler GenerateReportStockLabels;
        /// <summary>
        /// Launch table data population
        /// </summary>
        /// <param name="key"></param>
        /// <param name="warehousePartId"></param>
        private static void OnGenerateReportStockLabels(String key, Object warehousePartId)
        {
            // The warehouse part id stays an object so handlers receive the context value in its
            // original type.
            if (GenerateReportStockLabels != null)
            {
                GenerateReportStockLabels.Invoke(key, warehousePartId);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_014);
        }
        /// <summary>
        /// Evenement de remplissage de la table de données des documents
        /// </summary>
        public static event GenerateReportDocEventHandler GenerateReportDoc;
        /// <summary>
        /// Launch report table genration for "Document" source
        /// </summary>
        /// <param name="key"></param>
        private static void OnGenerateReportDoc(String key, DataMonitor dataMonitor)
        {
            // The monitor is either a single part or a set of project ids, as chosen in Load.
            if (GenerateReportDoc != null)
            {
                GenerateReportDoc.Invoke(key, dataMonitor);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_015);
        }
        /// <summary>
        /// Evenement de remplissage de la table de données des suivis de production
        /// </summary>
        public static event GenerateReportProdProgressEventHandler GenerateReportProdProgress;
        /// <summary>
        /// Launch report table genration for production progress source
        /// </summary>
        /// <param name="key"></param>
        private static void OnGenerateReportProdProgress(String key, DataMonitor dataMonitor)
        {
            // Same contract as the document event: a GUID key plus the selected monitor.
            if (GenerateReportProdProgress != null)
            {
                GenerateReportProdProgress.Invoke(key, dataMonitor);
            }
            else
                throw new InvalidOperationException(EditionConstant.TTT_016);
        }
        /// <summary>
        /// Evenement de remplissage de la table filtre utilisateur.
        /// </summary>
        public static event GenerateReportFilterUserEventHandler GenerateReportFilterUser;
        /// <summary>
        /// Launch report table genration for report filter user source
        /// </summary>
        /// <param name="key"></param>
        /// <param name="criteria"></param>
        private static void OnGenerateReportFilterUser(String key, List<KeyValuePair<String, String>> criteria)
        {
            // Unlike the other static helpers, a missing subscriber is tolerated and nothing is
            // generated.
            if (GenerateReportFilterUser != null)
            {
                GenerateReportFilterUser.Invoke(key, criteria);
            }
        }

        /// <summary>
        /// Method that generate report filter user data table
        /// </summary>
        /// <returns>List of user filter criteria</returns>
        private List<KeyValuePair<String, String>> GetReportFilterUserCriteria()
        {
            // Builds an ordered list of name/value string pairs; keys may repeat, because a list
            // criterion adds one pair per id.
            List<KeyValuePair<String, String>> reportFilter = new List<KeyValuePair<String, String>>();
            // Company resolution mirrors the traceability step: a missing or non-positive
            // CompanyID param falls back to CurrentCompany.ID, and the company entry is always the
            // first pair.
            int companyID = -1;

            // COMPANY
            var company = context.GetParam(ReportCRFull_Table.CompanyID.Name);
            if (company != null)
            {
                companyID = company.Value.ToInt32();
            }
            if (companyID <= 0)
            {
                companyID = CurrentCompany.ID;
            }
            reportFilter.Add(new KeyValuePair<String, String>(ReportCRFull_Table.CompanyID.Name, companyID.ToString()));

            // The card entry is added only when the param exists, with its value turned into a
            // string by ToString.
            var cardId = context.GetParam(nameof(ReportCRFull_Table.ActualCardID));
            if (cardId != null)
            {
                reportFilter.Add(new KeyValuePair<String, String>(ReportCRFull_Table.ActualCardID.Name, cardId.Value.ToString()));
            }

            // The user id is always included, so even a null or empty filter yields the company
            // and user pairs.
            reportFilter.Add(new KeyValuePair<String, String>(ReportCRFull_Table.UserID.Name, context.UserId.ToString()));

            if (currentFilter != null)
            {
                // An empty filter adds no period or criteria pairs beyond the ones above.
                if (!currentFilter.IsEmpty)
                {
                    //PERIOD
                    if (!currentFilter.PeriodCriteria.Check)
                    {
                        if (currentFilter.PeriodCriteria.UseStartDate)
                        {
                            // The start date is written in invariant culture with its time part
                            // replaced by the literal 00:00:00.000; when a period type is set, the
                            // actual time of day is stored separately as HH:mm:ss under the
                            // message start-date name.
                            reportFilter.Add(new KeyValuePair<String, String>(ReportCRFull_Table.StartDate.Name, currentFilter.PeriodCriteria.StartDate.ToString("yyyy-MM-dd 00:00:00.000", CultureInfo.InvariantCulture)));
                            if (currentFilter.PeriodCriteria.PeriodType != FilterPeriodType.None)
                            {
                                reportFilter.Add(new KeyValuePair<String, String>(ReportCRFull_Table.FilterMessageStartDate.Name, currentFilter.PeriodCriteria.StartDate.ToString("HH:mm:ss", CultureInfo.InvariantCulture)));
                            }
                        }
                        if (currentFilter.PeriodCriteria.UseEndDate)
                        {
                            // The end date follows the same rule: date only with a literal
                            // midnight time, plus its real time of day under the message end-date
                            // name when a period type is set.
                            reportFilter.Add(new KeyValuePair<String, String>(ReportCRFull_Table.EndDate.Name, currentFilter.PeriodCriteria.EndDate.ToString("yyyy-MM-dd 00:00:00.000", CultureInfo.InvariantCulture)));
                            if (currentFilter.PeriodCriteria.PeriodType != FilterPeriodType.None)
                            {
                                reportFilter.Add(new KeyValuePair<String, String>(ReportCRFull_Table.FilterMessageEndDate.Name, currentFilter.PeriodCriteria.EndDate.ToString("HH:mm:ss", CultureInfo.InvariantCulture)));
                            }
                        }
                    }

                    //THEN SPECIFIC METHOD CALL
                    foreach ((FilterCriteria filter, String dataName) item in currentFilter.GetAutoReportFilterCriteria())
                    {
                        // Each criterion comes with the data name used as the key of the pairs it
                        // produces; criteria whose Check flag is true contribute nothing.
                        var filter = item.filter;
                        var dataName = item.dataName;
                        if (!filter.Check)
                        {
                            //SORTED BY PROPERTY TYPE
                            //INTEGER LIST
                            var idCriteria = filter as ReportFilterIdListCriteria;
                            // An id list adds one pair per id under the same name; for example ids
                            // 4 and 7 give two pairs both keyed by that data name.
                            if (idCriteria != null)
                            {
                                foreach (Int32 id in (idCriteria?.Values))
                                {
                                    reportFilter.Add(new KeyValuePair<String, String>(dataName, id.ToString()));
                                }
                            }

                            //STRING
                            var stringCriteria = filter as ReportFilterStringCriteria;
                            if (stringCriteria != null)
                            {
                                // A null text becomes an empty string, so a string criterion
                                // always adds exactly one pair.
                                var shorterString = stringCriteria.Text?.ToString() ?? String.Empty;
                                // Text longer than MaximumReportFilterUserStringValueLength is cut
                                // to that length; a text one character over the limit loses only
                                // its last character.
                                shorterString = shorterString.Length <= EditionConstant.MaximumReportFilterUserStringValueLength ? shorterString : shorterString.Substring(0, EditionConstant.MaximumReportFilterUserStringValueLength);
                                reportFilter.Add(new KeyValuePair<String, String>(dataName, shorterString));
                            }
                        }
                    }
                }
            }

            // The returned list goes straight to the filter-user table generation in Load.
            return reportFilter;
        }


        /// <summary>
        /// Evenement de remplissage du document "preview capture"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CaptureManager_InvokeMethod(object sender, InvokeMethodEventArgs e)
        {
            // Requests are forwarded only when a MultiThreading object was supplied; the capture's
            // invoker is wrapped in a new MethodInvoker and handed to multiThreading.InvokeMethod
            // instead of being called here.
            if (multiThreading != null)
            {
                multiThreading.InvokeMethod(new MethodInvoker(() => e.MethodInvoker.Invoke()));
            }
        }

        #endregion
        #region Private

        /// <summary>
        /// The document contains report tables
        /// </summary>
        private SolveVanReportDocument document;
        /// <summary>
        /// Context information
        /// </summary>
        private ReportContext context;
        /// <summary>
        /// Every data tables created refer to the same filter guid
        /// </summary>
        private Guid filterGuid = Guid.Empty;
        /// <summary>
        /// Core Background worker process thread with methode call (UI Thread safe)
        /// </summary>
        private MultiThreading multiThreading = null;
        /// <summary>
        /// Filter citeria passed by callee.
        /// </summary>
        private ReportFilter currentFilter = null;
        /// <summary>
        /// Report Special row
        /// </summary>
        private ReportCRFull_Row specialRow;
        private string text = string.Empty;

        #endregion

        #endregion
    }
}
