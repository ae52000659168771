/*
 * Links the nesting module to the SollaVio service through SollavioAPIHelper, running on a
 * background worker. ImportData checks the license and then picks a flow from the runtime type of
 * the inherited parameters. Stock import can first confirm existing stock rows from nest status,
 * and then builds candidate stock from inventory and pricing for each profile. Export sends each
 * nest's bars in a SaveNest call and writes back remnant links and export flags, and delete sends
 * nest-level IDs for removal. The ImportOptions field carries the connection settings and
 * behaviour switches shared by every flow, and each flow logs in before making any other helper
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Equivalence;
using NormeLin.Base.ExportFlag;
using NormeLin.Base.Material;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.Profile_StrictView;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.SollaVio.API.Requ;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using Jalvavel.Interfaces.Plm.NestDorrevik_Import;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Base.Link;
using DevComponents.DotNetBar;
using static ValvoNia.Base.Param;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import
{
    /// <summary>
    /// Import/export link between the nesting module and SollaVio. One class serves three flows,
    /// selected in ImportData by the runtime type of the inherited parameters: stock import,
    /// sending finished nests, and deleting nests.
    /// </summary>
    public class Import : NestDorrevikImport, INestDorrevikImport, SOLVEVANReadOnly
    {
        /// <summary>
        /// Set only through SetReadOnly and passed to the options form when the dialog opens.
        /// Nothing else in this class reads it.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Filled only when the license manager is already initialized at construction time.
        /// CheckLicense treats null as unlicensed, so an instance built earlier stays unlicensed
        /// for its lifetime.
        /// </summary>
        private FeatureInfo _featureInfo;
        /// <summary>
        /// Shared by all three flows. It can be null until SetOptions or DeserializeOptions assigns
        /// it. The two stock-import methods create a default instance on first use, while the
        /// export and delete paths use the field as it stands.
        /// </summary>
        private ImportOptions ImportOptions;

        /// <summary>
        /// Returning true makes ShowDialogOptions reachable from the host, which is where the
        /// connection settings used by every Login call are edited.
        /// </summary>
        public override bool HasOptions
        {
            get { return true; }
        }

        /// <summary>
        /// Besides naming the link, this string is passed as the last argument of every
        /// helper.Login call in the three flows.
        /// </summary>
        public override string Name
        {
            get { return "Jalvavel.Interfaces.SollaVio.API.Stock.Import"; }
        }

        /// <summary>
        /// Together with LookInSubFolders and the null file filter, these file-related settings go
        /// to the base import class; no code here opens files, because every flow reads through
        /// SollavioAPIHelper.
        /// </summary>
        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        /// <summary>
        /// The error collections are created whether or not the license lookup ran, so they are
        /// never null after construction.
        /// </summary>
        public Import()
        {
            if (VelviLor.Manager.Initialized)
            {
                // Looks up this interface's license entry by its feature key. The entry is kept
                // for later validity checks rather than checked here.
                _featureInfo = VelviLor.Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.SOLLAVIOInterface];
            }

            impErrors = new SortableBindingList<ImportStockError>();
            impErrorsColumnInfos = new List<ErrorDetailsColumnInfo>();
        }

        /// <summary>
        /// No file filter is offered, because data comes from the SollaVio service and not from a
        /// chosen file.
        /// </summary>
        public override string GetFileFilter()
        {
            return null;
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // The BackgroundWorker path passes its own DoWorkEventArgs on, so setting e.Cancel
            // inside the flows is seen by that worker.
            ImportData(sender, e);
        }

        protected override void DoWork(object sender)
        {
            // Without a BackgroundWorker event, a fresh DoWorkEventArgs wrapping the sender is
            // created so ImportData keeps one signature for both entry points.
            ImportData(sender, new DoWorkEventArgs(sender));
        }

        /// <summary>
        /// Dispatch order matters. NestDorrevikImpImportParameters is tested first, then an export that
        /// is not a delete, then a delete. A delete is skipped entirely when WarningInsteadOfDelete
        /// is set, and parameters of any other type do nothing.
        /// </summary>
        private void ImportData(object workForm, DoWorkEventArgs e)
        {
            // The license is checked before the parameters are inspected, so an unlicensed call
            // throws ProtectException without contacting SollaVio.
            if (!CheckLicense()) throw new ProtectException();

            // Each `as` cast yields null for a non-matching type. At most one of the two branches
            // below can then run for a given parameters object.
            NestDorrevikImpImportParameters importParameters = parameters as NestDorrevikImpImportParameters;
            NestDorrevikExportImportParameters exportParameters = parameters as NestDorrevikExportImportParameters;

            // Stock import returns right after its work, so the export tests below are never
            // evaluated for import parameters.
            if (importParameters != null)
            {
                ImportStock(importParameters, workForm, e);
                return;
            }

            // A non-delete export sends nest results. The delete test below is reached only when
            // this branch was not taken.
            if (exportParameters != null && !exportParameters.ModeDelete)
            {
                ImportSollavioNestResult(exportParameters, workForm, e);
                return;
            }

            // In delete mode with WarningInsteadOfDelete set, nothing is sent at all. The send
            // path likewise withholds removals when that option is on.
            if (exportParameters != null && exportParameters.ModeDelete && !ImportOptions.WarningInsteadOfDelete)
            {
                ImportEpmNestResult(exportParameters, workForm, e);
            }
        }

        /// <summary>
        /// The order of the two steps matters. Inventory confirmation writes NST_CHK before profile
        /// import runs, and profile import then skips combined inventory records whose bar already
        /// has a confirmed stock row.
        /// </summary>
        private void ImportStock(NestDorrevikImpImportParameters parameters, object workForm, DoWorkEventArgs e)
        {
            // && binds tighter than ||. This reads as RefreshStock || (SavingNest && NestDorrevikTable
            // has rows).
            if (parameters.RefreshStock || parameters.SavingNest && parameters.NestDorrevikTable?.Count > 0)
            {
                // For example, RefreshStock false, SavingNest true and a stock table with two rows
                // still run the confirmation step.
                ImportSollavioInventory(parameters, workForm, e);
            }

            // Profile import runs on every stock import, whether or not confirmation ran or
            // failed, because failures inside confirmation are caught there.
            ImportSollavioProfiles(parameters, workForm, e);
        }

        /// <summary>
        /// Matches each nest bar to its SollaVio nest status and writes back the stock type,
        /// location, heat number and PO onto the matching NESTSTK row. NST_CHK stores the quantity
        /// that was confirmed. A row with a non-zero NST_CHK is never updated again.
        /// </summary>
        private void ImportSollavioInventory(NestDorrevikImpImportParameters parameters, object workForm,
            DoWorkEventArgs e)
        {
            // The default options are created lazily so later reads of OpMode and the display
            // flags do not fail on a link that was never configured.
            if (ImportOptions == null) ImportOptions = new ImportOptions();

            // localForm is null when workForm is not a BackGroundWorkerForm. The cancellation test
            // below tolerates either source being null.
            BackGroundWorkerForm localForm = workForm as BackGroundWorkerForm;

            if (bgwImport != null)
            {
                // Logging is turned on before any network call, so messages raised during the
                // import can be shown in the worker's log.
                bgwImport.LogEnabled = true;
                showErrorLog = true;
            }

            // A cancellation requested on either the inherited worker or the passed form stops the
            // flow before login, and it is reported through e.Cancel.
            if (bgwImport != null && bgwImport.CancellationPending ||
                localForm != null && localForm.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Bars are identified toward SollaVio either by a cut-list item ID carried in BAR_RMQ,
            // or by the nest number and bar ID combined through EncodeBonBar. Bars with neither
            // are dropped.
            int nesBon = parameters.NestingRow.NES_BON.ToInt32(0);

            // Example: a BAR_RMQ of "CutListItemID:42" yields "42". A bar with BAR_ID 7 and no
            // such prefix yields EncodeBonBar(nesBon, 7). The query is deferred, so it is
            // evaluated again by Count and by GetNestStatus.
            IEnumerable<string> barIDs = parameters.NestBarTable.Select(nbr =>
            {
                if (nbr.BAR_RMQ.ToString().StartsWith("CutListItemID:"))
                {
                    return nbr.BAR_RMQ.ToString().Substring("CutListItemID:".Length);
                }
                if (nbr.BAR_ID.ToInt32(0) > 0)
                {
                    return CommonTools.EncodeBonBar(nesBon, nbr.BAR_ID.ToInt32(0));
                }
                return null;
            }).Where(a => a != null);

            // When no bar can be identified, the method returns without logging in, so no SollaVio
            // session is opened.
            if (barIDs.Count() <= 0) return;

            try
            {
                // The helper is disposed at the end of the using block, also when an exception
                // leaves it for the catch below.
                using (SollavioAPIHelper helper = new SollavioAPIHelper())
                {
                    // Login is attempted only for a known operation mode. The exception thrown
                    // otherwise is caught by the outer catch, shown to the user, and profile
                    // import still runs afterwards.
                    if (ImportOptions.OpMode != OpMode.Unknown)
                    {
                        helper.Login(ImportOptions.OpMode,
                            ImportOptions.UserName,
                            ImportOptions.Password,
                            ImportOptions.URL,
                            ImportOptions.IPAddress,
                            ImportOptions.IPPort,
                            Name);
                    }
                    else
                    {
                        // The message key is translated through Traduction before it is shown.
                        throw new Exception(Traduction.TradWord("AMBIGUOUS CONFIGURATION"));
                    }

                    // The service is asked only about the identifiers built above, one per
                    // identifiable bar.
                    IEnumerable<fsresNestStatus> nestStatuses = helper.GetNestStatus(barIDs);

                    if (nestStatuses != null && nestStatuses.Count() > 0)
                    {
                        // The join key is computed as in barIDs, except that a bar with neither
                        // identifier gets EncodeBonBar(nesBon, BAR_ID read as 0) here instead of
                        // being dropped. Such a key only pairs if the service returns that exact
                        // ID.
                        var join =
                            from nestStatus in nestStatuses
                            join nestBarRow in parameters.NestBarTable on nestStatus.NestID equals
                                (nestBarRow.BAR_RMQ.ToString().StartsWith("CutListItemID:")
                                    ? nestBarRow.BAR_RMQ.ToString().Substring("CutListItemID:".Length)
                                    : CommonTools.EncodeBonBar(nesBon, nestBarRow.BAR_ID.ToInt32(0)))
                            select new {nestBarRow, nestStatus};

                        // Pairs a bar with its stock row through NST_ID. A bar whose NST_ID has no
                        // stock row drops out, and a status that matches several bars produces
                        // several pairs.
                        var join2 = from barStatus in @join
                            join nestDorrevikRow in parameters.NestDorrevikTable on barStatus.nestBarRow.NST_ID.ToInt32(0) equals
                                nestDorrevikRow.NST_ID.ToInt32(0)
                            select new {barStatus, nestDorrevikRow};

                        // Counts the pairs whose stock row ends up without a heat number. It feeds
                        // the optional warning after the loop.
                        int heatNoWarningCount = 0;

                        foreach (var nestBarsAndDorrevikRow in join2)
                        {
                            // A missing or unreadable TotalQuantity reads as -1, so the row is
                            // left untouched. The heat-number count below is still taken for that
                            // pair.
                            if (nestBarsAndDorrevikRow.barStatus.nestStatus.TotalQuantity.ToInt32(-1) > 0)
                            {
                                // Requisitions are considered only when NestedInventory is null.
                                // An empty inventory array enters this branch and is then skipped.
                                if (nestBarsAndDorrevikRow.barStatus.nestStatus.NestedInventory != null)
                                {
                                    // Only the first nested inventory entry is used.
                                    // An empty array yields null, and the row is then skipped.
                                    fsresNestedInventory nri =
                                        nestBarsAndDorrevikRow.barStatus.nestStatus.NestedInventory.FirstOrDefault();
                                    // Inventory that covers less than the stock row needs is not
                                    // applied. Rows already confirmed (NST_CHK ≠ 0) are kept as
                                    // they are. For example, SollaVio quantity 3 against NST_QTY 4
                                    // is skipped.
                                    if (nri == null || nri.Quantity.ToInt32(0) <
                                        nestBarsAndDorrevikRow.nestDorrevikRow.NST_QTY.ToInt32(0) ||
                                        nestBarsAndDorrevikRow.nestDorrevikRow.NST_CHK.ToInt32(0) != 0)
                                        continue;

                                    // Inventory on order is marked Commande_affaire and stock on
                                    // hand Stock_reserve_affaire, so the confirmed row stays tied
                                    // to a job in both cases.
                                    if (Convert.ToBoolean(nri.OnOrder))
                                        nestBarsAndDorrevikRow.nestDorrevikRow.NST_TYP = (int) StockType.Commande_affaire;
                                    else
                                        nestBarsAndDorrevikRow.nestDorrevikRow.NST_TYP = (int) StockType.Stock_reserve_affaire;

                                    // Here Location goes to NST_LOC and SecondaryLocation to
                                    // NST_STR. This is the reverse of the mapping used when new
                                    // candidate stock is built from inventory records.
                                    nestBarsAndDorrevikRow.nestDorrevikRow.NST_LOC = nri.Location;
                                    // A job is filled in only when the row has none and both
                                    // detail tables have rows. Details are joined to items on
                                    // NED_ID, and only the items placed on this bar are kept.
                                    if (nestBarsAndDorrevikRow.nestDorrevikRow.COM_ID.IsNullOrDbNull() &&
                                        parameters.NestDetTable?.Count > 0 &&
                                        parameters.NestItemTable?.Count > 0)
                                    {
                                        int tmpBarId = nestBarsAndDorrevikRow.barStatus.nestBarRow.BAR_ID.ToInt32(0);
                                        var match = parameters.NestDetTable.Join(parameters.NestItemTable,
                                                ndr => ndr.NED_ID.ToInt32(0),
                                                nir => nir.NED_ID.ToInt32(0),
                                                (ndr, nir) => new { barId = nir.BAR_ID.ToInt32(0), comId = ndr.COM_ID.ToInt32(0) })
                                            .Where(jnt => jnt.barId == tmpBarId);
                                        IEnumerable<int> comIds = match.Select(jnt => jnt.comId).Distinct();
                                        // Only a single distinct job is accepted. For example,
                                        // items on bar 12 from jobs 5 and 5 give COM_ID 5, while
                                        // jobs 5 and 8 leave COM_ID empty.
                                        if (comIds.Count() == 1)
                                            nestBarsAndDorrevikRow.nestDorrevikRow.COM_ID = comIds.First();
                                    }
                                    // NST_STR is overwritten even when the secondary location is
                                    // blank, unlike the heat number and PO below, which keep their
                                    // old values on a blank response.
                                    nestBarsAndDorrevikRow.nestDorrevikRow.NST_STR = nri.SecondaryLocation;
                                    if (!string.IsNullOrWhiteSpace(nri.HeatNumber)) nestBarsAndDorrevikRow.nestDorrevikRow.NST_CST = nri.HeatNumber;
                                    // The PO is cut to 31 characters so it fits NST_ORD. The full
                                    // value still goes into the bar metadata below.
                                    if (!string.IsNullOrWhiteSpace(nri.PONumber)) nestBarsAndDorrevikRow.nestDorrevikRow.NST_ORD = CommonTools.Truncate(nri.PONumber, 31);

                                    int barId = nestBarsAndDorrevikRow.barStatus.nestBarRow.BAR_ID.ToInt32(0);
                                    // Metadata is written only for bars with a positive ID,
                                    // because the metadata rows are keyed by BAR_ID.
                                    if (barId > 0)
                                    {
                                        // The SollaVio PO, location, secondary location and heat
                                        // number are also kept as NESTBAR metadata, so they stay
                                        // with the bar independently of the stock row.
                                        MetaData_Table nbMetaData = MetaData_Factory.GetForRow("NESTBAR", "BAR_ID", barId);
                                        // Each MergeMeta call adds or updates one key on the bar's
                                        // metadata. Nothing is stored until FactorySave runs after
                                        // the last merge.
                                        nbMetaData.MergeMeta("FSPONum", nri.PONumber, "NESTBAR", "BAR_ID", barId);
                                        nbMetaData.MergeMeta("FSLocation", nri.Location, "NESTBAR", "BAR_ID", barId);
                                        nbMetaData.MergeMeta("FSSecLoc", nri.SecondaryLocation, "NESTBAR", "BAR_ID", barId);
                                        if (!string.IsNullOrWhiteSpace(nri.HeatNumber))
                                            nbMetaData.MergeMeta("FSHeatNo", nri.HeatNumber, "NESTBAR", "BAR_ID", barId);
                                        nbMetaData.FactorySave();
                                    }

                                    // NST_CHK is written last, after every other field. Once it
                                    // holds a non-zero quantity, later runs skip this row, and
                                    // profile import skips combined inventory for its bar.
                                    nestBarsAndDorrevikRow.nestDorrevikRow.NST_CHK = nri.Quantity.ToInt32(0);
                                }
                                else
                                {
                                    if (nestBarsAndDorrevikRow.barStatus.nestStatus.NestedRequisition == null)
                                        continue;

                                    // Only the first requisition entry is used, with the same
                                    // quantity and NST_CHK test as the inventory branch above.
                                    fsresNestedRequisition nrr =
                                        nestBarsAndDorrevikRow.barStatus.nestStatus.NestedRequisition.FirstOrDefault();
                                    if (nrr.Quantity.ToInt32(0) <
                                        nestBarsAndDorrevikRow.nestDorrevikRow.NST_QTY.ToInt32(0) ||
                                        nestBarsAndDorrevikRow.nestDorrevikRow.NST_CHK.ToInt32(0) != 0)
                                        continue;

                                    // A requisition only changes the type and the confirmed
                                    // quantity. Location, heat number and PO stay as they were.
                                    nestBarsAndDorrevikRow.nestDorrevikRow.NST_TYP = (int) StockType.Approvisionnement;
                                    nestBarsAndDorrevikRow.nestDorrevikRow.NST_CHK = nrr.Quantity.ToInt32(0);
                                }
                            }
                            // Pairs that were skipped above, or confirmed in earlier runs, are
                            // counted too when their heat number is blank.
                            if (string.IsNullOrWhiteSpace(nestBarsAndDorrevikRow.nestDorrevikRow.NST_CST.ToString())) heatNoWarningCount++;
                        }

                        // The warning appears only when the option is enabled, and it is
                        // marshalled to the UI thread through the form.
                        if (ImportOptions.DisplayHeatNoWarning && heatNoWarningCount > 0)
                        {
                            localForm.InvokMethod(new MethodInvoker(() => MessageBox.Show("Could not get heat number for all stock items.",
                                "Heat Number warning", SP_Message_Image.Warning)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in login, the service calls or a conversion is shown and swallowed.
                // Rows updated before the failure keep their changes.
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Builds candidate stock (NestDorrevikImp) from SollaVio inventory for each profile, and
        /// optionally material, used by the nest. It can also load purchasable lengths from pricing
        /// information. Finally the results are passed through storage processing when storage is
        /// configured.
        /// </summary>
        private void ImportSollavioProfiles(NestDorrevikImpImportParameters parameters, object workForm,
            DoWorkEventArgs e)
        {
            // Default options are created here as well, because this method also runs when the
            // confirmation step was skipped.
            if (ImportOptions == null) ImportOptions = new ImportOptions();
            // Captured up front. It decides whether storage processing runs at the end, and that
            // happens even when the inventory part fails and is caught.
            bool hasStorage = parameters.StorageTable.Count > 0;

            // Set on every run, before any of the cancellation returns below.
            parameters.ExportObligatory = true;
            BackGroundWorkerForm localForm = workForm as BackGroundWorkerForm;

            Equivalence_Table pEquivalence = null;
            if (EquivNuance)
            {
                // Equivalent materials are loaded for the fab job (MEF_ID) of the inherited
                // nestingRow. They are used later to add alternate grade filters and to map those
                // grades back to local material IDs.
                pEquivalence = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32(0));
            }

            Material_Table matTable = null;
            // The material table is loaded only for distinct-material nests. Otherwise it stays
            // null, and the creators then drop any record whose spec has no material and whose
            // grade has no equivalence.
            if (DistinctMaterial(parameters.NesTyp))
                matTable = Material_Factory.GetAll();

            if (bgwImport != null)
            {
                bgwImport.LogEnabled = true;
                showErrorLog = true;
            }

            if (bgwImport != null && bgwImport.CancellationPending ||
                localForm != null && localForm.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Gives the distinct job name and ID pairs taken from the inherited detail table. The
            // query is deferred and is evaluated again for each spec in the filter loop.
            var selection = nestDetTable.Select(ndr =>
                    new {jobNam = ndr.COM_NAM.ToString(), jobId = ndr.COM_ID.ToInt32(0)})
                .GroupBy(ndr => new {ndr.jobNam, ndr.jobId})
                .Select(grp => new {Job = grp.Key.jobNam, Id = grp.Key.jobId});
            // Job names are matched ignoring case. One name that appears with two different IDs,
            // or two names that differ only in case, makes ToDictionary throw outside any try
            // block.
            Dictionary<string, int> jobToIdDico = selection.ToDictionary(ps => ps.Job, ps => ps.Id,
                StringComparer.OrdinalIgnoreCase);

            // Only bars with a positive ID are listed. Combined inventory records are accepted
            // only when they point at one of these bars.
            List<int> barIdList = nestBarTable.Where(nbr => nbr.BAR_ID.ToInt32(-1) > 0)
                .Select(nbr => nbr.BAR_ID.ToInt32(0)).ToList();

            if (bgwImport != null && bgwImport.CancellationPending ||
                localForm != null && localForm.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            IEnumerable<ProfileSpec> spec;
            if (DistinctMaterial(parameters.NesTyp))
            {
                // One spec is made per profile and material pair, holding the shortest piece
                // length. For example, pieces of 2500 and 3200 on the same profile and material
                // give MinLen 2500.
                spec = nestDetTable
                    .GroupBy(ndr => new {prfId = ndr.PRF_ID.ToInt32(0), matId = ndr.MAT_ID.ToInt32(-1)})
                    .Select(grp => new ProfileSpec(grp.Key.prfId,
                        grp.FirstOrDefault().PRF_NAM.ToString(),
                        grp.Key.matId,
                        grp.FirstOrDefault().MAT_NAM.ToString(),
                        grp.Min(r => r.PCE_LEN.ToDouble(10000000))));
            }
            else
            {
                // Without distinct materials, the material key is fixed at -1. This gives one spec
                // per profile with no material name, so no grade filter is added later.
                spec = nestDetTable
                    .GroupBy(ndr => new {prfId = ndr.PRF_ID.ToInt32(0), matId = -1})
                    .Select(grp => new ProfileSpec(grp.Key.prfId,
                        grp.FirstOrDefault().PRF_NAM.ToString(),
                        grp.Key.matId,
                        null,
                        grp.Min(r => r.PCE_LEN.ToDouble(10000000))));
            }

            if (bgwImport != null && bgwImport.CancellationPending ||
                localForm != null && localForm.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if (spec != null && spec.Count() > 0)
            {
                // Because spec projects new ProfileSpec objects on each enumeration, the array is
                // taken once. All later changes (MatEqu, FSShape, FSDimensions) must go through
                // these array elements.
                ProfileSpec[] profileSpecs = spec.ToArray();
                try
                {
                    using (SollavioAPIHelper helper = new SollavioAPIHelper())
                    {
                        if (ImportOptions.OpMode != OpMode.Unknown)
                        {
                            helper.Login(ImportOptions.OpMode,
                                ImportOptions.UserName,
                                ImportOptions.Password,
                                ImportOptions.URL,
                                ImportOptions.IPAddress,
                                ImportOptions.IPPort,
                                Name);
                        }
                        else
                        {
                            throw new Exception(Traduction.TradWord("AMBIGUOUS CONFIGURATION"));
                        }

                        for (int i = 0; i < profileSpecs.Length; i++)
                        {
                            // Progress is integer percent. For example, spec index 1 of 3 reports
                            // 33, and the final 100 is sent only at the end of the method.
                            if (bgwImport != null) bgwImport.ReportProgress(i * 100 / profileSpecs.Length, profileSpecs[i]);
                            else if (localForm != null) localForm.ReportProgress(i * 100 / profileSpecs.Length, profileSpecs[i]);

                            // Each spec gets its own filter group: its profile name as shape and
                            // dimensions, an empty job number, and each nest job added further
                            // down.
                            SollavioInventoryFilterGroup filter = new SollavioInventoryFilterGroup()
                                .AddFilter(SollavioInventoryFilterType.ShapeDimensions, profileSpecs[i].PrfName)
                                .AddFilter(SollavioInventoryFilterType.JobNumber, "");

                            // Only inventory whose remaining length is at least the spec's
                            // shortest piece is requested, both bounds given in millimetres.
                            filter = filter.AddRangeFilter(
                                SollavioInventoryRangeFilterType.RemainingLength,
                                profileSpecs[i].MinLen.ToString(),
                                "10000000",
                                Requ.fsUOM.mm,
                                Requ.fsUOM.mm);

                            // A grade filter is added only for distinct-material nests whose spec
                            // has a real material ID.
                            if (DistinctMaterial(parameters.NesTyp) && profileSpecs[i].MatId > 0)
                            {
                                filter = filter.AddFilter(SollavioInventoryFilterType.Grade, profileSpecs[i].MatName);

                                if (EquivNuance)
                                {
                                    // The equivalence rows are filtered by the spec's material ID.
                                    // Each equivalent grade becomes another grade filter and an
                                    // entry in MatEqu, so the creators can map it back to its own
                                    // MAT_ID.
                                    DataRow[] equData = pEquivalence.SelectDataRows(" MAT_ID = " + profileSpecs[i].MatId);
                                    foreach (DataRow dr in equData)
                                    {
                                        filter = filter.AddFilter(SollavioInventoryFilterType.Grade, dr["MAT_NAM_EQUIV"].ToString().Trim());

                                        if (profileSpecs[i].MatEqu == null) profileSpecs[i].MatEqu = new Dictionary<string, int>();
                                        // Dictionary.Add throws on a repeated equivalent name.
                                        // Inside the try, that aborts the rest of the import for
                                        // all specs.
                                        profileSpecs[i].MatEqu.Add(dr["MAT_NAM_EQUIV"].ToString().Trim(), dr["MAT_ID_EQUIV"].ToInt32(0));
                                    }
                                }
                            }

                            foreach (var jn in selection)
                            {
                                filter = filter.AddFilter(SollavioInventoryFilterType.JobNumber, jn.Job);
                            }

                            IEnumerable<fsresInventoryRecord> invItemList = helper.GetInventory(filter.ToArray());

                            if (invItemList != null)
                            {
                                // The result is materialized once, so the service enumeration is
                                // not repeated by Count and the loop below.
                                List<fsresInventoryRecord> invItemListee = invItemList.ToList();
                                if (invItemListee != null && invItemListee.Count > 0)
                                {
                                    foreach (fsresInventoryRecord record in invItemListee)
                                    {
                                        // A record that is partly combined is kept only when it
                                        // names a bar of this nest and that bar has no confirmed
                                        // stock row. Records with PercentCombined of zero or less
                                        // always go on to the creator.
                                        if (record.PercentCombined > 0)
                                        {
                                            if (string.IsNullOrWhiteSpace(record.BAR_ID)) continue;
                                            if (!barIdList.Contains(record.BAR_ID.ToInt32(0))) continue;

                                            if (parameters.NestDorrevikTable != null &&
                                                parameters.NestDorrevikTable.Count > 0)
                                            {
                                                // The test looks for a stock row with NST_CHK > 0
                                                // joined on NST_ID to the bar named by the record.
                                                // For example, a record for bar 15 is skipped once
                                                // bar 15's stock row was confirmed.
                                                if (parameters.NestDorrevikTable.Where(nestDorrevikRow =>
                                                            nestDorrevikRow.NST_CHK.ToInt32(0) > 0)
                                                        .Join(parameters.NestBarTable.Where(nbr =>
                                                                nbr.BAR_ID.ToInt32(0) == record.BAR_ID.ToInt32(0)),
                                                            nestDorrevikRow => nestDorrevikRow.NST_ID,
                                                            nestBarRow => nestBarRow.NST_ID,
                                                            (nestDorrevikRow, nestBarRow) =>
                                                                new {nestDorrevikRow, nestBarRow})
                                                        .Count() > 0) continue;
                                            }
                                        }

                                        // The helper also records the SollaVio shape and
                                        // dimensions on the spec. MatchAvailableMaterial depends
                                        // on these later.
                                        NestDorrevikImp nestDorrevikImp = _createNestDorrevikImpGetInventory(
                                            parameters, record, profileSpecs[i], jobToIdDico, matTable);
                                        // The creator returns null for records it cannot use
                                        // (unknown grade, a plate remnant without an ID, or
                                        // another nesting type), and those are dropped here.
                                        if (nestDorrevikImp != null) parameters.BradavanNestDorrevikImp.Add(nestDorrevikImp);
                                    }
                                }

                                // The cancellation check runs after each spec that got a non-null
                                // inventory list, so cancelling stops before the next spec's
                                // request.
                                if (bgwImport != null && bgwImport.CancellationPending ||
                                    localForm != null && localForm.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }

                        #region Long profiles request

                        // Deliverable lengths are read from SollaVio pricing. Any unsaved edits to
                        // the length table are discarded first.
                        if (ImportOptions.UseFSDeliverableLengths)
                        {
                            // Rejecting pending changes first means the rows added below are the
                            // only unsaved edits in the length table.
                            parameters.ProfileBizLengthTable.RejectChanges();

                            bool useGetInventory = false;
                            SollavioInventoryFilterGroup filter = new SollavioInventoryFilterGroup();
                            // A single filter covers all specs at once, so the pricing request
                            // below returns materials for every profile in one call.
                            foreach (ProfileSpec ps in profileSpecs)
                            {
                                filter.AddFilter(SollavioInventoryFilterType.ShapeDimensions, ps.PrfName);
                                if (!string.IsNullOrWhiteSpace(ps.MatName))
                                    filter.AddFilter(SollavioInventoryFilterType.Grade, ps.MatName);
                            }

                            IEnumerable<fsresAvailableMaterial> availableMatCol = null;
                            var standardResult = helper.GetPricingInformation(null, filter);
                            if (standardResult != null && standardResult.Count() > 0)
                            {
                                availableMatCol = standardResult.Where(gpi =>
                                        gpi.Successful && gpi.AvailableMaterial != null)
                                    .SelectMany(gpi => gpi.AvailableMaterial);
                                // SelectMany is deferred, so the Count call is the point where a
                                // failure while reading the result would appear. Any such failure,
                                // like an empty result, selects the fallback request.
                                try
                                {
                                    if (availableMatCol.Count() <= 0) useGetInventory = true;
                                }
                                catch
                                {
                                    useGetInventory = true;
                                }
                            }
                            else useGetInventory = true;

                            if (useGetInventory)
                            {
                                // The fallback repeats the same GetPricingInformation call with
                                // the same filter. Only successful entries that carry available
                                // material are kept.
                                availableMatCol = helper.GetPricingInformation(null, filter).Where(gpi =>
                                        gpi.Successful && gpi.AvailableMaterial != null)
                                    .SelectMany(gpi => gpi.AvailableMaterial);
                            }

                            // Clearing happens after RejectChanges and before any row is added, so
                            // only lengths from this response remain in the tables.
                            if (ImportOptions.UseFSDeliverableLengthsOnly)
                            {
                                // With UseFSDeliverableLengthsOnly, only lengths coming from
                                // SollaVio remain, and local bar and plate lengths are cleared.
                                parameters.ProfileBizLengthTable.Clear();
                                parameters.PlateBizLenTable?.Clear();
                            }

                            // Starts null and is filled by reference inside MatchProfile, so the
                            // lookup tables it builds are reused across specs and materials.
                            Profile_StrictView_Table prfEquTable = null;
                            Profile_Table prfTable = parameters.ProfileTable;
                            foreach (ProfileSpec ps in profileSpecs)
                            {
                                // Specs whose profile is missing from the profile table add
                                // neither lengths nor candidates.
                                Profile_Row foundProfile = prfTable.Where(r => r.PRF_ID.ToInt32(0) == ps.PrfId)
                                    .FirstOrDefault();
                                if (foundProfile != null)
                                {
                                    // This is evaluated once per spec. The ref tables may
                                    // be filled during matching and reused across specs.
                                    IEnumerable<fsresAvailableMaterial> matchingMaterials = availableMatCol.Where(m =>
                                        MatchAvailableMaterial(ref prfEquTable, ref prfTable, ps, m)).ToList();
                                    // A price without a width is treated as a deliverable bar
                                    // length and goes to the length table. A price with a width
                                    // becomes a purchasable plate candidate.
                                    foreach (fsresMaterialPrice fsi in matchingMaterials.SelectMany(m => m.MaterialPrice))
                                    {
                                        if (fsi.Width == null)
                                        {
                                            ProfileBizLength_Row profileBizLengthRow =
                                                new ProfileBizLength_Row(
                                                    parameters.ProfileBizLengthTable.GetTable());
                                            // The new length row copies the profile's category and
                                            // its A, B, E and H dimensions into the first slots,
                                            // sets the second slots to 0, and is stamped with the
                                            // current company.
                                            profileBizLengthRow.CPY_ID = CurrentCompany.ID;
                                            profileBizLengthRow.PRF_ID = ps.PrfId;
                                            // The price length is converted to millimetres to
                                            // match the lengths stored elsewhere in this import.
                                            profileBizLengthRow.PBL_LEN = fsi.Length.GetMM();
                                            profileBizLengthRow.PBL_PRF_CAT =
                                                foundProfile.PRF_CAT.ToString();
                                            profileBizLengthRow.PBL_PRF_A1 =
                                                foundProfile.PRF_A.ToDouble(0d);
                                            profileBizLengthRow.PBL_PRF_A2 = 0;
                                            profileBizLengthRow.PBL_PRF_B1 =
                                                foundProfile.PRF_B.ToDouble(0d);
                                            profileBizLengthRow.PBL_PRF_B2 = 0;
                                            profileBizLengthRow.PBL_PRF_E1 =
                                                foundProfile.PRF_E.ToDouble(0d);
                                            profileBizLengthRow.PBL_PRF_E2 = 0;
                                            profileBizLengthRow.PBL_PRF_H1 =
                                                foundProfile.PRF_H.ToDouble(0d);
                                            profileBizLengthRow.PBL_PRF_H2 = 0;
                                            // The row is appended to the length table only. It is
                                            // not saved here.
                                            parameters.ProfileBizLengthTable.NewRow(profileBizLengthRow, true);
                                            continue;
                                        }

                                        // Each price is passed on with the material it belongs to,
                                        // so its own grade and supplier are used.
                                        NestDorrevikImp nestDorrevikImp = _createNestDorrevikImpGetPricingInformation(parameters,
                                            matchingMaterials.First(m => m.MaterialPrice.Contains(fsi)), fsi, ps, jobToIdDico, matTable);
                                        if (nestDorrevikImp != null) parameters.BradavanNestDorrevikImp.Add(nestDorrevikImp);
                                    }
                                }
                            }
                        }

                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in login, the requests or matching is shown and swallowed.
                    // Candidates added before the failure are kept and still go through storage
                    // processing.
                    MessageBox.Show(ex);
                }
            }

            if (hasStorage)
            {
                // When storage processing does not return true, every candidate built in this run
                // is discarded.
                if (new GestStorage
                    {
                        StorageTable = parameters.StorageTable,
                        LocationTable = parameters.LocationTable,
                        BradavanNstDorrevikImp = parameters.BradavanNestDorrevikImp,
                        BackgroundworkerForm = workForm as BackGroundWorkerForm
                    }
                    .Process() !=
                    true)
                    parameters.BradavanNestDorrevikImp.Clear();
            }

            // Progress reaches 100 only when the method finishes, not on a cancellation return.
            if (bgwImport != null) bgwImport.ReportProgress(100);
            else if (localForm != null) localForm.ReportProgress(100);
        }

        /// <summary>
        /// When the spec already holds a SollaVio shape taken from inventory, the material must
        /// match exactly by shape, dimensions, and grade if a material is set. Otherwise the shape
        /// is resolved back to a local profile through MatchProfile.
        /// </summary>
        private bool MatchAvailableMaterial(ref Profile_StrictView_Table prfEquTable, ref Profile_Table prfTable,
            ProfileSpec spec, fsresAvailableMaterial material)
        {
            if (!string.IsNullOrWhiteSpace(spec.FSShape))
            {
                if (material.Shape == spec.FSShape)
                {
                    // With no material on the spec, the grade is compared with itself and always
                    // passes. For example, a spec with MatId 0 accepts any grade of that shape.
                    if (material.Grade == (spec.MatId > 0 ? spec.MatName : material.Grade))
                    {
                        // The spec's dimensions were cloned from a record and, for plates,
                        // possibly stripped of the width by the creators.
                        return material.Dimensions.Equals(spec.FSDimensions);
                    }
                }

                return false;
            }

            string msg;
            // Without a stored SollaVio shape, the material's shape, dimension value and metric
            // flag are resolved to a local profile. The message output is not used.
            Profile_Row r = CommonTools.MatchProfile(ref prfEquTable, ref prfTable, material.Shape, material.Dimensions.Value,
                material.Dimensions.Metric, out msg);
            // A material matches only when it resolves to exactly this spec's profile. A failed
            // resolution yields null and no match.
            if (r != null && r.PRF_ID.ToInt32(0) == spec.PrfId) return true;

            return false;
        }

        /// <summary>
        /// Turns one inventory record into candidate stock. The result is null when the grade
        /// cannot be resolved, when a plate remnant has no external ID, or when the nesting type is
        /// neither bar nor plate.
        /// </summary>
        private NestDorrevikImp _createNestDorrevikImpGetInventory(NestDorrevikImpImportParameters parameters,
            fsresInventoryRecord record,
            ProfileSpec prow, Dictionary<string, int> jobToIdDico, Material_Table matTable)
        {
            NestDorrevikImp nestDorrevikImp = new NestDorrevikImp();
            // The nest number comes from the record, unlike pricing candidates, which get an empty
            // one.
            nestDorrevikImp.NUM_BON = record.NUM_BON;
            nestDorrevikImp.TRT_ID = string.Empty;
            nestDorrevikImp.NST_LCK = 0;
            // The unit follows the record's length unit, while NST_LEN below is always converted
            // to millimetres.
            nestDorrevikImp.NST_UNI = SollavioAPIHelper.FsUom2SpUnite(record.Length.UOM);
            nestDorrevikImp.PRF_ID = prow.PrfId;

            // Grade resolution tries the equivalence map first, then the spec's own material, then
            // a case-sensitive name match in the material table. For example, " s355 " becomes
            // "S355" and must equal MAT_NAM exactly.
            string fsGrade = record.Grade.ToUpper().Trim();
            if (prow.MatEqu != null && prow.MatEqu.ContainsKey(fsGrade))
            {
                nestDorrevikImp.MAT_ID = prow.MatEqu[fsGrade];
            }
            else
            {
                if (prow.MatId > 0)
                {
                    nestDorrevikImp.MAT_ID = prow.MatId;
                }
                else
                {
                    Material_Row mr =
                        matTable?.Where(m => m.MAT_NAM.ToString() == fsGrade).FirstOrDefault();
                    if (mr != null)
                    {
                        nestDorrevikImp.MAT_NAM = fsGrade;
                        nestDorrevikImp.MAT_ID = mr.MAT_ID.ToInt32(0);
                    }
                    else return null;
                }
            }

            // Stock type comes from two things: whether the record is on order, and whether it
            // carries a job. On order without a job gives Commande, on order with a job
            // gives Commande_affaire, in stock without a job gives Stock, and in stock with a job
            // gives Stock_reserve_affaire.
            StockType nestDorrevikTyp = StockType.None;
            // A blank or unreadable OnOrder counts as not on order.
            if (!string.IsNullOrWhiteSpace(record.OnOrder) &&
                record.OnOrder.ToBoolean(false))
            {
                if (string.IsNullOrWhiteSpace(record.Job))
                    nestDorrevikTyp = StockType.Commande;
                else
                {
                    nestDorrevikTyp = StockType.Commande_affaire;
                    // The dictionary ignores case, so a job number that differs only in case still
                    // maps to the local job ID. Surrounding spaces are not trimmed before the
                    // lookup.
                    if (jobToIdDico.TryGetValue(record.Job, out int id))
                        nestDorrevikImp.COM_ID = jobToIdDico[record.Job];
                    else
                    {
                        // An unknown job is kept by name in COM_NAM and logged. If building the
                        // message with the full key list fails, a shorter message without the list
                        // is logged instead.
                        nestDorrevikImp.COM_NAM = record.Job.Trim();
                        try
                        {
                            Log.WriteLog(LogEventType.Error, "PLM job dictionary ($" +
                                                             string.Join(",", jobToIdDico.Keys.ToList()) +
                                                             ") doesn't contain job in EPM response $" +
                                                             record.Job.Trim(), "Tekla EPM Stock Import", "");
                        }
                        catch
                        {
                            Log.WriteLog(LogEventType.Error, "PLM job dictionary doesn't contain job in EPM response $" +
                                                             record.Job.Trim(), "Tekla EPM Stock Import", "");
                        }
                    }
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(record.Job))
                    nestDorrevikTyp = StockType.Stock;
                else
                {
                    nestDorrevikTyp = StockType.Stock_reserve_affaire;
                    // Same lookup as in the on-order branch: a known job sets COM_ID, and an
                    // unknown one keeps its name in COM_NAM and is logged.
                    if (jobToIdDico.TryGetValue(record.Job, out int id))
                        nestDorrevikImp.COM_ID = jobToIdDico[record.Job];
                    else
                    {
                        nestDorrevikImp.COM_NAM = record.Job.Trim();
                        try
                        {
                            Log.WriteLog(LogEventType.Error, "PLM job dictionary ($" +
                                                             string.Join(",", jobToIdDico.Keys.ToList()) +
                                                             ") doesn't contain job in EPM response $" +
                                                             record.Job.Trim(), "Tekla EPM Stock Import", "");
                        }
                        catch
                        {
                            Log.WriteLog(LogEventType.Error, "PLM job dictionary doesn't contain job in EPM response $" +
                                                             record.Job.Trim(), "Tekla EPM Stock Import", "");
                        }
                    }
                }
            }
            // Written after the branches so the remnant case below can still override it with
            // Irregular.
            nestDorrevikImp.NST_TYP = (int) nestDorrevikTyp;

            // A missing or unreadable quantity reads as 0, and the record is still kept.
            nestDorrevikImp.NST_QTY = record.Quantity.ToInt32(0);
            nestDorrevikImp.NST_LEN = record.Length.GetMM();
            // The external inventory link ID is carried in NST_REF and is the only field here that
            // takes it.
            nestDorrevikImp.NST_REF = record.ExternalInventoryLinkID;
            if (parameters.NesTyp == NestingType.Plate)
            {
                // For plates, a missing width is stored as 0 rather than null, so every plate
                // record reaches the width check at the end.
                nestDorrevikImp.NST_WDT = record.Width != null ? record.Width.GetMM() : 0d;
                // For double plate, a remnant becomes an Irregular stock linked to a
                // "<ExternalInventoryID>.dpr" file. Without an ID it cannot be linked and is
                // dropped.
                if (record.IsRemnant)
                {
                    if (string.IsNullOrWhiteSpace(record.ExternalInventoryID) == false)
                    {
                        nestDorrevikImp.NST_GUID = record.ExternalInventoryID;
                        nestDorrevikImp.NST_FILENAME = record.ExternalInventoryID + ".dpr";
                        nestDorrevikImp.NST_TYP = (int) StockType.Irregular;
                    }
                    else
                        return null;
                }
            }
            else
                nestDorrevikImp.NST_WDT = 0;

            // Location and storage are stored the other way round from the SollaVio names:
            // SecondaryLocation goes to NST_LOC and Location goes to NST_STR.
            if (string.IsNullOrWhiteSpace(record.SecondaryLocation) == false)
                nestDorrevikImp.NST_LOC = record.SecondaryLocation.Trim();
            else
                nestDorrevikImp.NST_LOC = DBNull.Value;
            if (string.IsNullOrWhiteSpace(record.Location) == false)
                nestDorrevikImp.NST_STR = record.Location.Trim();
            else
                nestDorrevikImp.NST_STR = DBNull.Value;
            if (string.IsNullOrWhiteSpace(record.HeatNo) == false)
                nestDorrevikImp.NST_CST = record.HeatNo;
            else
                nestDorrevikImp.NST_CST = DBNull.Value;
            // Remarks, part number and PO number are each cut to 31 characters, and blank values
            // are stored as DBNull rather than empty strings.
            if (string.IsNullOrWhiteSpace(record.Remarks) == false)
                nestDorrevikImp.NST_CMT1 = CommonTools.Truncate(record.Remarks, 31);
            else
                nestDorrevikImp.NST_CMT1 = DBNull.Value;

            // NST_CMT2 holds the SollaVio shape and dimensions joined by "°°", cut to 31
            // characters.
            nestDorrevikImp.NST_CMT2 = CommonTools.Truncate(String.Format("{0}°°{1}", record.Shape, record.Dimensions.Value), 31);
            // NST_CMT3 carries the part number and is set to DBNull when the record has none.
            if (string.IsNullOrWhiteSpace(record.PartNumber) == false)
                nestDorrevikImp.NST_CMT3 = CommonTools.Truncate(record.PartNumber, 31);
            else
                nestDorrevikImp.NST_CMT3 = DBNull.Value;
            if (string.IsNullOrWhiteSpace(record.PONumber) == false)
                nestDorrevikImp.NST_ORD = CommonTools.Truncate(record.PONumber, 31);
            else
                nestDorrevikImp.NST_ORD = DBNull.Value;

            // The record's own SollaVio ID is kept in NST_CLEIMP.
            if (string.IsNullOrWhiteSpace(record.ID) == false)
                nestDorrevikImp.NST_CLEIMP = record.ID;
            else
                nestDorrevikImp.NST_CLEIMP = DBNull.Value;

            // Side effect: the spec's SollaVio shape is overwritten by every record. For plates, a
            // trailing width is removed from the dimensions. For example, "PL 10 x 1500" with
            // width 1500 becomes "PL 10 x".
            prow.FSShape = record.Shape;
            // Cloning keeps the width removal below from changing the record's own dimensions.
            prow.FSDimensions = record.Dimensions.Clone();
            if (parameters.NesTyp == NestingType.Plate)
            {
                if (record.Width != null)
                {
                    decimal w = record.Width.Value;
                    string suffix = w.ToString();
                    string dims = prow.FSDimensions.Value.Trim();
                    // The width is removed only when the trimmed dimension text ends with the
                    // width exactly as the decimal prints it.
                    if (dims.EndsWith(suffix))
                    {
                        prow.FSDimensions.Value = dims.Remove(dims.Length - suffix.Length).Trim();
                    }
                }
            }

            // Bar nests always get the candidate once the grade is resolved.
            if (parameters.NesTyp == NestingType.Bar)
                return nestDorrevikImp;

            // For plates, NST_WDT was given a width or 0 above, so the candidate is returned. Any
            // other nesting type gets null.
            if (parameters.NesTyp == NestingType.Plate && nestDorrevikImp.NST_WDT != null) return nestDorrevikImp;

            return null;
        }

        /// <summary>
        /// Builds a purchasable candidate from one price entry of an available material. It is
        /// reached only for entries with a width, and only plate nests can get a non-null result.
        /// </summary>
        private NestDorrevikImp _createNestDorrevikImpGetPricingInformation(NestDorrevikImpImportParameters parameters,
            fsresAvailableMaterial am,
            fsresMaterialPrice mp, ProfileSpec prow, Dictionary<string, int> jobToIdDico, Material_Table matTable)
        {
            NestDorrevikImp nestDorrevikImp = new NestDorrevikImp();
            // Pricing candidates carry no nest number, so they are not tied to a nest like
            // inventory records.
            nestDorrevikImp.NUM_BON = string.Empty;
            nestDorrevikImp.TRT_ID = string.Empty;
            nestDorrevikImp.NST_LCK = 0;
            // The unit follows the price's length unit, and the length below is converted to
            // millimetres.
            nestDorrevikImp.NST_UNI = SollavioAPIHelper.FsUom2SpUnite(mp.Length.UOM);
            nestDorrevikImp.PRF_ID = prow.PrfId;

            // Grade resolution follows the same three steps as for inventory records, using the
            // available material's grade.
            string fsGrade = am.Grade.ToUpper().Trim();
            if (prow.MatEqu != null && prow.MatEqu.ContainsKey(fsGrade))
            {
                nestDorrevikImp.MAT_ID = prow.MatEqu[fsGrade];
            }
            else
            {
                if (prow.MatId > 0)
                {
                    nestDorrevikImp.MAT_ID = prow.MatId;
                }
                else
                {
                    Material_Row mr =
                        matTable?.Where(m => m.MAT_NAM.ToString() == fsGrade).FirstOrDefault();
                    if (mr != null)
                    {
                        nestDorrevikImp.MAT_NAM = fsGrade;
                        nestDorrevikImp.MAT_ID = mr.MAT_ID.ToInt32(0);
                    }
                    else return null;
                }
            }

            // Every pricing candidate is typed Approvisionnement and given the fixed quantity
            // 9999.
            nestDorrevikImp.NST_TYP = (int) StockType.Approvisionnement;
            nestDorrevikImp.NST_QTY = 9999;
            nestDorrevikImp.NST_LEN = mp.Length.GetMM();

            if (parameters.NesTyp == NestingType.Plate)
                nestDorrevikImp.NST_WDT = mp.Width != null ? mp.Width.GetMM() : (double?) null;
            if (string.IsNullOrWhiteSpace(am.SupplierName) == false)
                nestDorrevikImp.NST_STR = am.SupplierName.Trim();
            nestDorrevikImp.NST_CMT2 = CommonTools.Truncate(String.Format("{0}°°{1}", am.Shape, am.Dimensions.Value), 31);

            // As with inventory records, the spec's SollaVio shape and dimensions are overwritten,
            // and for plates the trailing width is removed.
            prow.FSShape = am.Shape;
            prow.FSDimensions = am.Dimensions.Clone();
            if (parameters.NesTyp == NestingType.Plate)
            {
                if (mp.Width != null)
                {
                    decimal w = mp.Width.Value;
                    string suffix = w.ToString();
                    string dims = prow.FSDimensions.Value.Trim();
                    if (dims.EndsWith(suffix))
                    {
                        prow.FSDimensions.Value = dims.Remove(dims.Length - suffix.Length).Trim();
                    }
                }
            }

            // Bar nests always get null here, because NST_WDT is set only for plates.
            if (parameters.NesTyp == NestingType.Plate && nestDorrevikImp.NST_WDT != null) return nestDorrevikImp;

            return null;
        }

        private NestDorrevikImp[] _createNestDorrevikImpGetNestStatus(NestDorrevikImpImportParameters parameters, fsresNestStatus stat,
            Neststk_Row nsr)
        {
            int prfId = nsr.PRF_ID.ToInt32(0);
            int matId = nsr.MAT_ID != null ? nsr.MAT_ID.ToInt32(0) : -1;
            int nesBon = parameters.NestingRow.NES_BON.ToInt32(0);

            double width;

            List<NestDorrevikImp> results = new List<NestDorrevikImp>();

            if (stat.NestedInventory != null)
            {
                if (stat.NestedInventory.Length > 0)
                {
                    foreach (fsresNestedInventory item in stat.NestedInventory)
                    {
                        Unite unite = SollavioAPIHelper.FsUom2SpUnite(item.Length.UOM);
                        StockType nestDorrevikTyp = Convert.ToBoolean(item.OnOrder) ? StockType.Commande_affaire : StockType.Stock_reserve_affaire;
                        int qty = item.Quantity.ToInt32(0);
                        double length = item.Length.GetMM();
                        if (parameters.NesTyp == NestingType.Plate)
                            width = item.Width.GetMM();
                        else
                            width = 0;
                        string location = string.IsNullOrWhiteSpace(item.SecondaryLocation) ? null : item.SecondaryLocation.Trim();
                        string wareHouse = string.IsNullOrWhiteSpace(item.Location) ? null : item.Location.Trim();
                        string heatNo = null;
                        string poNumber = null;
                        string cmt2 = CommonTools.Truncate(String.Format("{0}°°{1}", item.Shape, item.Dimensions.Value), 31);

                        if (qty >= 0) results.Add(_createNestDorrevikImp(unite, nestDorrevikTyp, prfId, matId, qty, nesBon, length, width, location, wareHouse, heatNo, poNumber, cmt2));
                    }
                }
            }
            if (stat.NestedRequisition != null)
            {
                if (stat.NestedRequisition.Length > 0)
                {
                    foreach (fsresNestedRequisition item in stat.NestedRequisition)
                    {
                        Unite unite = SollavioAPIHelper.FsUom2SpUnite(item.Length.UOM);
                        StockType nestDorrevikTyp = StockType.Approvisionnement;
                        int qty = item.Quantity.ToInt32(0);
                        double length = item.Length.GetMM();
                        if (parameters.NesTyp == NestingType.Plate)
                            width = item.Width.GetMM();
                        else
                            width = 0;
                        string location = null;
                        string wareHouse = null;
                        string heatNo = null;
                        string poNumber = null;
                        string cmt2 = CommonTools.Truncate(String.Format("{0}°°{1}", item.Shape, item.Dimensions.Value), 31);

                        if (qty >= 0) results.Add(_createNestDorrevikImp(unite, nestDorrevikTyp, prfId, matId, qty, nesBon, length, width, location, wareHouse, heatNo, poNumber, cmt2));
                    }
                }
            }
            return results.ToArray();
        }

        private NestDorrevikImp _createNestDorrevikImp(Unite unite, StockType nestDorrevikTyp, int prfId, int matId, int qty, int nesBon, double length, double width, string location, string wareHouse, string heatNo, string poNumber, string cmt2)
        {
            NestDorrevikImp nestDorrevikImp = new NestDorrevikImp();

            nestDorrevikImp.NUM_BON = nesBon;
            nestDorrevikImp.NST_UNI = unite;
            nestDorrevikImp.NST_TYP = (int) nestDorrevikTyp;
            nestDorrevikImp.PRF_ID = prfId;
            if (matId > 0)
                nestDorrevikImp.MAT_ID = matId;
            else
                nestDorrevikImp.MAT_ID = string.Empty;
            nestDorrevikImp.TRT_ID = string.Empty;
            nestDorrevikImp.NST_QTY = qty;
            nestDorrevikImp.NST_LEN = length;
            nestDorrevikImp.NST_WDT = width;
            nestDorrevikImp.NST_LCK = 0;
            if (string.IsNullOrWhiteSpace(location) == false)
                nestDorrevikImp.NST_LOC = location;
            if (string.IsNullOrWhiteSpace(wareHouse) == false)
                nestDorrevikImp.NST_STR = wareHouse;
            if (string.IsNullOrWhiteSpace(heatNo) == false)
                nestDorrevikImp.NST_CST = heatNo;
            if (string.IsNullOrWhiteSpace(poNumber) == false)
                nestDorrevikImp.NST_CMT1 = poNumber;
            if (string.IsNullOrWhiteSpace(cmt2) == false)
                nestDorrevikImp.NST_CMT2 = cmt2;

            return nestDorrevikImp;
        }

        /// <summary>
        /// Sends finished nests to SollaVio. Every non-preview nest (NES_TYP ≠ 0) is sent; if there
        /// are none, the current nest row is sent instead. Login must succeed first.
        /// </summary>
        private void ImportSollavioNestResult(NestDorrevikExportImportParameters parameters, object workForm,
            DoWorkEventArgs e)
        {
            // Progress and the window title go to the inherited bgwImport rather than to the
            // passed workForm.
            BackGroundWorkerForm localForm = bgwImport;
            localForm.Text = "Update SollaVio";

            if (parameters != null && parameters.OptimizeCuttingViewTable != null)
            {
                // A progress value of -1 passes only a status message, with no percentage.
                localForm.ReportProgress(-1, new BackgroundWorkerUserState("Connecting ...", true, eProgressBarItemColor.Normal));
                using (SollavioAPIHelper helper = new SollavioAPIHelper())
                {
                    // Unlike stock import, no try block surrounds this flow, so a configuration or
                    // login failure propagates to the worker.
                    if (ImportOptions.OpMode != OpMode.Unknown)
                    {
                        helper.Login(ImportOptions.OpMode,
                            ImportOptions.UserName,
                            ImportOptions.Password,
                            ImportOptions.URL,
                            ImportOptions.IPAddress,
                            ImportOptions.IPPort,
                            Name);
                    }
                    else
                    {
                        throw new Exception(Traduction.TradWord("AMBIGUOUS CONFIGURATION"));
                    }

                    // The company parameter is read once for all nests. When it is absent,
                    // numberOfDeliverables stays null and work-order export flags are neither
                    // checked nor set.
                    object deliverableSetting = Param_Factory.ValeurParam(CurrentCompany.ID, "MEF_LNK_EXPORT", null);
                    int? numberOfDeliverables = deliverableSetting == null ? default(int?) : deliverableSetting.ToInt32(0);
                    // NestingTable may be null, which leaves the list null and falls through to
                    // sending the single current nest row.
                    List<Nesting_Row> nonPreviewNestedRows = parameters.OptimizeCuttingViewTable.NestingTable
                        ?.Where(n => n.NES_TYP.ToInt32(0) != 0).ToList();

                    if (nonPreviewNestedRows != null && nonPreviewNestedRows.Count > 0)
                    {
                        foreach (var nonPreviewNestedRow in nonPreviewNestedRows)
                        {
                            _sendOneNestToSollavio_WithItems(nonPreviewNestedRow, numberOfDeliverables, parameters,
                                localForm, helper);
                        }

                        // After the non-preview nests are sent, the current nest row is not sent
                        // again.
                        return;
                    }

                    if (parameters.OptimizeCuttingViewTable.NestingRow != null)
                    {
                        _sendOneNestToSollavio_WithItems(parameters.OptimizeCuttingViewTable.NestingRow,
                            numberOfDeliverables, parameters, localForm, helper);
                    }
                }
            }
        }

        /// <summary>
        /// Sends one nest in a single SaveNest call. The call carries bars that have no monitor
        /// rows, bar IDs for this nest that SollaVio still holds but that no longer exist locally,
        /// and a requisition name.
        /// </summary>
        private void _sendOneNestToSollavio_WithItems(Nesting_Row nestingRow, int? numberOfDeliverables,
            NestDorrevikExportImportParameters parameters, BackGroundWorkerForm localForm, SollavioAPIHelper helper)
        {
            List<fsreqNestResult> nestResultList = new List<fsreqNestResult>();
            int mefId = nestingRow.MEF_ID.ToInt32(0);
            int nesId = nestingRow.NES_ID.ToInt32(0);
            int nesBon = nestingRow.NES_BON.ToInt32(0);

            // The work order comes from the nest's fab job through GetWorkOrderID. It is null when
            // no fab job row matches.
            string woID = Fabjob_Factory.GetById(mefId)
                .Where(mef => mef.MEF_ID.ToInt32(0) == mefId)
                .Select(fjr => CommonTools.GetWorkOrderID(fjr)).FirstOrDefault();
            int workOrderId = -1;
            // When an export flag already exists for this work order, woID is cleared. The nest is
            // then sent without a work order, and the flag is not written again at the end. For
            // example, a woID of "1234" that already has a flag becomes null.
            if (numberOfDeliverables.HasValue && !string.IsNullOrWhiteSpace(woID))
            {
                if (int.TryParse(woID, out workOrderId) && workOrderId > 0)
                {
                    ExportFlag_Table exportFlags = ExportFlag_Factory.GetExportFlag(numberOfDeliverables.Value, "FSWorkOrder", workOrderId);
                    if (exportFlags?.Count > 0) woID = null;
                }
            }

            // Only cutting items of this nest whose bar has no monitor rows are converted and
            // sent.
            List<OptimizeCutting> conversion =
                parameters.OptimizeCuttingViewTable.Select(ocvi => ocvi as OptimizeCutting).Where(oc =>
                {
                    if (oc != null)
                    {
                        var bar = oc.NestBarRow;
                        if (bar?.NES_ID.ToInt32(0) == nesId)
                        {
                            return (oc?.NestBarMonitorRows == null) || oc.NestBarMonitorRows.Count <= 0;
                        }
                    }

                    return false;
                }).ToList();

            // Progress is actual * 100 / total. With no items the loop never runs, so total 0 is
            // never divided by.
            int total = conversion.Count;
            int actual = 1;

            localForm.ReportProgress(0, new BackgroundWorkerUserState("Preparing nest items ...", true, eProgressBarItemColor.Normal));
            foreach (OptimizeCutting optimizeCutting in conversion)
            {
                // Finds the bar by BAR_IDT within this nest. If no bar matches, FirstOrDefault
                // gives 0, which encodes the nest itself.
                int barId = parameters.OptimizeCuttingViewTable.NestBarTable
                    .Where(nbr => nbr.BAR_IDT.ToInt32(0) == optimizeCutting.BAR_IDT.ToInt32(0) &&
                                  nbr.NES_ID.ToInt32(0) == nesId)
                    .Select(nbr => nbr.BAR_ID.ToInt32(0)).FirstOrDefault();
                string nestId = CommonTools.EncodeBonBar(nesBon, barId);

                // Each result is built through parameters.Invoker with the options for bar
                // previews and inventory IDs, and collected in nestResultList for the single
                // SaveNest call.
                parameters.Invoker.InvokeMethod(new MethodInvoker(() =>
                {
                    fsreqNestResult nestResult = helper.NestResultFromOptimizeCutting(optimizeCutting, nesBon, nestId,
                        ImportOptions.SendBarPreviews, ImportOptions.SendInventoryIdIfAvailable, mefId);
                    nestResultList.Add(nestResult);
                }));
                localForm.ReportProgress(actual * 100 / total);

                actual++;
            }

            localForm.ReportProgress(-1, new BackgroundWorkerUserState("Checking deleted nest items ...", true, eProgressBarItemColor.Normal));
            // Inventory is requested per job of the nest details, and the result is then narrowed
            // below to records of this nest.
            var jobSelection = parameters.OptimizeCuttingViewTable.NestDetTable
                .GroupBy(ndr => new { Job = ndr.COM_NAM.ToString(), Id = ndr.COM_ID.ToInt32(0) })
                .Select(grp => new { Job = grp.Key.Job, Id = grp.Key.Id });

            SollavioInventoryFilterGroup f = new SollavioInventoryFilterGroup();

            foreach (var job in jobSelection)
            {
                f = f.AddFilter(SollavioInventoryFilterType.JobNumber, job.Job);
            }

            IEnumerable<fsresInventoryRecord> iiList = helper.GetInventory(f.ToArray());

            string[] inventoryIdToRemove = null;
            if (iiList != null && iiList.Count() > 0)
            {
                // SollaVio inventory tagged with this nest number identifies the bars previously
                // sent for it. Any of those bar IDs that are missing from the local table are
                // removed.
                IEnumerable<int> invIdCol = iiList.Where(fsi =>
                    {
                        if (!string.IsNullOrWhiteSpace(fsi.BAR_ID))
                        {
                            if (!string.IsNullOrWhiteSpace(fsi.NUM_BON))
                            {
                                // A record belongs to this nest when its trimmed NUM_BON equals
                                // the nest number printed as an integer.
                                return fsi.NUM_BON.Trim() == nesBon.ToString();
                            }
                        }
                        return false;
                    }
                ).Select(fsi => fsi.BAR_ID.ToInt32(0));

                if (invIdCol != null && invIdCol.Count() > 0)
                {
                    // DefaultIfEmpty keeps the set non-empty. For example, service bars {3, 4, 7}
                    // against local bars {3, 4} remove only EncodeBonBar(nesBon, 7).
                    var mergeCollection = parameters.OptimizeCuttingViewTable.NestBarTable
                        .Select(b => b.BAR_ID.ToInt32(0)).DefaultIfEmpty();

                    inventoryIdToRemove = invIdCol.Except(mergeCollection).Select(b =>
                        CommonTools.EncodeBonBar(nesBon, b)).ToArray();
                }
            }

            // With no items to send and nothing to remove, SaveNest is not called, and no
            // requisition prompt or export flag follows.
            if (nestResultList.Count <= 0 && (inventoryIdToRemove == null || inventoryIdToRemove.Length == 0))
                return;

            string reqName = null;
            MetaData_Table table = MetaData_Factory.GetForRow("FABJOB", "MEF_ID", mefId);
            // The requisition name is read from the fab job's metadata, so a name given once is
            // reused for later sends of the same job.
            reqName = table.Where(mdr => mdr.MDT_CODE.ToString() == "FSRequisitionName")
                .Select(mdr => mdr.MDT_C.ToString()).FirstOrDefault();
            // Purchase rows are stock rows whose NST_TYP reads 0. Only then is a missing
            // requisition name asked for.
            bool hasPurchase = parameters.OptimizeCuttingViewTable.NestDorrevikTable
                .Where(nsr => nsr.NST_TYP.ToInt32(-1) == 0).Count() > 0;
            if (string.IsNullOrWhiteSpace(reqName) && hasPurchase)
            {
                // The dialog runs through parameters.Invoker. A name entered there is trimmed and
                // saved back to the fab job's metadata.
                parameters.Invoker.InvokeMethod(new MethodInvoker(() =>
                {
                    FormInputReqNameManager formInput = new FormInputReqNameManager();
                    try
                    {
                        formInput.Form.StartPosition = FormStartPosition.CenterParent;
                        formInput.Load();

                        if (formInput.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrWhiteSpace(formInput.Form.tbReqName.Text))
                                reqName = formInput.Form.tbReqName.Text.Trim();
                        }
                    }
                    finally
                    {
                        if (formInput != null)
                        {
                            // The manager is disposed whether the dialog was confirmed, cancelled
                            // or failed.
                            formInput.Dispose();
                        }
                    }
                }));

                if (!string.IsNullOrWhiteSpace(reqName))
                {
                    table.MergeMeta("FSRequisitionName", reqName, "FABJOB", "MEF_ID", mefId);
                    table.FactorySave();
                }
            }

            // The user is warned only when there are removals that this option withholds from the
            // request.
            if (ImportOptions.WarningInsteadOfDelete && (inventoryIdToRemove != null && inventoryIdToRemove.Length > 0))
            {
                parameters.Invoker.InvokeMethod(new MethodInvoker(() =>
                {
                    MessageBox.Show("Some change will not sent to SollaVio" + Environment.NewLine + "to prevent item invalidation.", "Warning", SP_Message_Image.Warning, MessageBoxButtons.OK);
                }));
            }

            localForm.ReportProgress(-1, new BackgroundWorkerUserState("Sending to SollaVio ...", true, eProgressBarItemColor.Normal));
            // One call carries the work order, the nest results, the removal IDs (null when
            // WarningInsteadOfDelete is set) and the requisition name.
            fsresSaveNest nr = helper.SaveNest(null, woID, nestResultList.ToArray(), (ImportOptions.WarningInsteadOfDelete ? null : inventoryIdToRemove), reqName);

            // Remnants that SollaVio saved are grouped by nest ID and mapped back to local bars.
            // Each bar's SollaVio remnant IDs are then stored in its extended ID.
            if (nr != null && nr.SavedRemnant?.Length > 0)
            {
                NestBarWithExtendedIDList nestBarWithExtendedID = new NestBarWithExtendedIDList();
                foreach (var remnantsForOneBar in nr.SavedRemnant.GroupBy(fsr => fsr.NestID, (k, c) => new { NestID = k, SavedRemnants = c }))
                {
                    // A bar is found by encoding each local bar with this nest number and
                    // comparing the result with the remnant group's nest ID.
                    NestBar_Row foundBar = parameters.OptimizeCuttingViewTable.NestBarTable
                        .Where(nbr => CommonTools.EncodeBonBar(nesBon, nbr.BAR_ID.ToInt32(0)) == remnantsForOneBar.NestID)
                        .FirstOrDefault();

                    if (foundBar != null)
                    {
                        // Only remnants with a SollaVio remnant ID are linked, each paired with
                        // its external remnant ID.
                        List<RemnantConnection> connections
                            = remnantsForOneBar.SavedRemnants
                                .Where(sr => !String.IsNullOrWhiteSpace(sr.SollaVioRemnantID))
                                .Select(sr => new RemnantConnection() { FsRemnantID = sr.SollaVioRemnantID, SpRemnantID = sr.ExternalRemnantID })
                                .ToList();

                        if (connections.Count > 0)
                        {
                            parameters.Invoker.InvokeMethod(new MethodInvoker(() =>
                            {
                                nestBarWithExtendedID.Add(new NestBarWithExtendedID()
                                {
                                    ColId = foundBar.BAR_ID.ToString(),
                                    Name = CommonTools.SetRemnantsConnections(foundBar, connections),
                                });
                            }));
                        }
                    }
                }

                // The extended IDs are written in one batch after all remnant groups are
                // processed.
                NestBar_Factory.SetBarsExtendedID(nestBarWithExtendedID);
            }

            // The flag is written only when a work order was found and sent, which keeps the next
            // export of the same work order from sending it again.
            if (numberOfDeliverables.HasValue && workOrderId > 0 && woID != null)
            {
                ExportFlag_Factory.SetExportFlag(numberOfDeliverables.Value, "FSWorkOrder", workOrderId, 2, string.Empty).ExecuteNonQuery();
            }

            // SollaVio errors are listed in the worker's log, which is kept open. This happens
            // only when bgwImport exists.
            if (nr != null && nr.NestError?.Length > 0)
            {
                if (bgwImport != null)
                {
                    bgwImport.LogModeAutoClose = false;
                    bgwImport.LogEnabled = true;
                    showErrorLog = true;
                    bgwImport.AddLogMessage("SollaVio generated errors when nest was transmitted:");
                    foreach (var nestError in nr.NestError)
                    {
                        bgwImport.AddLogMessage(nestError.ErrorMessage);
                    }

                    bgwImport.ReportProgress(100,
                        new BackgroundWorkerUserState("Erreurs", true, eProgressBarItemColor.Paused));
                }
            }
        }

        /// <summary>
        /// Removes deleted nests from SollaVio. Bar ID 0 encodes the whole nest.
        /// </summary>
        private void ImportEpmNestResult(NestDorrevikExportImportParameters parameters, object workForm, DoWorkEventArgs e)
        {
            if (parameters != null && parameters.ModeDelete)
            {
                using (SollavioAPIHelper helper = new SollavioAPIHelper())
                {
                    if (ImportOptions.OpMode != OpMode.Unknown)
                    {
                        helper.Login(ImportOptions.OpMode,
                            ImportOptions.UserName,
                            ImportOptions.Password,
                            ImportOptions.URL,
                            ImportOptions.IPAddress,
                            ImportOptions.IPPort,
                            Name);
                    }
                    else
                    {
                        throw new Exception(Traduction.TradWord("AMBIGUOUS CONFIGURATION"));
                    }

                    // nestIds is cleared for each nest, so each SaveNest call carries only the
                    // current nest under its own work order.
                    List<string> nestIds = new List<string>();
                    // For each nest, bar ID 0 is encoded with the nest number, and that single ID
                    // is sent for removal with the nest's work order.
                    int numBon = 0;
                    int barId = 0;
                    foreach (Nesting_Row nR in parameters.NestingTable)
                    {
                        numBon = nR.NES_BON.ToInt32(0);
                        int mefId = nR.MEF_ID.ToInt32(0);
                        barId = 0;

                        nestIds.Clear();
                        nestIds.Add(CommonTools.EncodeBonBar(numBon, barId));

                        // The work order is looked up per nest, because the nests being deleted
                        // may belong to different fab jobs.
                        string woID = Fabjob_Factory.GetById(mefId)
                            .Where(mef => mef.MEF_ID.ToInt32(0) == mefId)
                            .Select(fjr => CommonTools.GetWorkOrderID(fjr)).FirstOrDefault();

                        // No nest results or requisition name are sent. The call only lists IDs
                        // for removal.
                        helper.SaveNest(null, woID, null, nestIds.ToArray(), null);
                    }
                }
            }
        }

        public override DialogResult ShowDialogOptions()
        {
            // The options dialog is protected by the same license check as the import itself.
            if (!CheckLicense()) throw new ProtectException();

            DialogResult result = DialogResult.None;
            // The form receives the current options object and the read-only flag, and it is
            // disposed when the dialog closes.
            using (FormImportOptionsManager fIOptions = new FormImportOptionsManager(ImportOptions, _readOnly))
            {
                fIOptions.Load();
                result = fIOptions.ShowDialog();
            }

            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions nOpt = options as ImportOptions;
                // A null argument leaves the current options unchanged. An options object of
                // another type throws ArgumentOutOfRangeException.
                if (nOpt == null) throw new ArgumentOutOfRangeException();
                ImportOptions = nOpt;
            }
        }

        public override LinkOptions GetOptions()
        {
            // May return null when no options were ever set or deserialized.
            return ImportOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(ImportOptions);
        }

        public override void DeserializeOptions(string xml)
        {
            // If the XML does not yield an ImportOptions, defaults are used, so the field is never
            // null after this call.
            ImportOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (ImportOptions == null) ImportOptions = new ImportOptions();
        }

        public override bool CheckLicense()
        {
            // Licensed only when the feature entry was found at construction and reports itself
            // valid.
            return _featureInfo != null && _featureInfo.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }
    }
}
