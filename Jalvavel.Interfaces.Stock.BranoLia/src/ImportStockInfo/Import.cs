/*
 * Imports stock records for nesting feedback rows from a BranoLia stock table as a link plug-in
 * derived from NestDorrevikImport. The import options come from XML through DeserializeOptions or
 * from SetOptions. ShowFormImport then reads the link's own options from its link row and sends
 * the call to DoImport when there is no Metro context, or to DoImportMetro when there is one. The
 * Metro path looks up stock by track id, checks each record against the single feedback row, and
 * writes CheckResult and PcsStockInfoList back into the shared parameters object, opening operator
 * forms when no record fits. The profile and material tables are loaded there on first use and are
 * then read by ValidateStockInfo.
 */
namespace Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using System.Linq;

    using System.Collections.Generic;

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.Link;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using NormeLin.Plm;
    using NormeLin.Plm.Feedback.View_Feedback_Man;
    using NormeLin.Plm.NestBar;
    using Jalvavel.Forms.Base.WA;
    using Jalvavel.Forms.Plm.Import.Objects;
    using Jalvavel.Interfaces.Stock.BranoLia.Api;
    using VelviLor;
    using Jalvavel.Processes.Api;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.Processes.Api.Model.Link;
    using ZalneBex.Enums.Stock;

    #endregion

    public class Import : NestDorrevikImport, ILinkObjectForm, IDisposable, SOLVEVANReadOnly
    {
        #region Fields

        /// <summary>
        /// Set through SetReadOnly and handed to the options form, which decides what read-only
        /// means there.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Import options; ShowFormImport reads IdImport from them, so they must be set by
        /// DeserializeOptions or SetOptions before an import runs.
        /// </summary>
        private ImportStockInfoOptions optionsImport;
        /// <summary>
        /// Link options read from the link row in ShowFormImport and passed to both import paths.
        /// </summary>
        private Options optionsLink;
        /// <summary>
        /// Parameters of the latest ShowFormImport call; the import paths write their results
        /// (CheckResult, PcsStockInfoList, CpyId) into this same object.
        /// </summary>
        private StockInfoImportParameters parameters;
        #endregion

        #region Properties

        public override Boolean HasOptions
        {
            get { return true; }
        }

        public override String Name
        {
            get { return "BranoLia"; }
        }

        public override Boolean SingleFile
        {
            get { return false; }
        }

        public override Boolean LookInSubFolders
        {
            get { return false; }
        }

        internal ImportStockInfoOptions Options
        {
            get { return this.optionsImport; }
        }

        internal StockInfoImportParameters Parameters
        {
            get { return this.parameters; }
        }

        #endregion

        #region Methods

        public override Boolean CheckLicense()
        {
            return true;
        }

        /// <summary>
        /// When the XML does not deserialize to ImportStockInfoOptions, the "as" cast yields null
        /// and default options replace it, so optionsImport is never left null here.
        /// </summary>
        public override void DeserializeOptions(String xml)
        {
            this.optionsImport = LinkDllLoader.Deserialize(xml, typeof(ImportStockInfoOptions)) as ImportStockInfoOptions;
            if (this.optionsImport == null)
            {
                this.optionsImport = new ImportStockInfoOptions();
            }
        }

        public override String GetFileFilter()
        {
            return null;
        }

        public override LinkOptions GetOptions()
        {
            return this.optionsImport;
        }

        public override String SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.optionsImport);
        }

        /// <summary>
        /// A null argument is ignored and keeps the current options; an options object of any other
        /// type throws ArgumentOutOfRangeException instead of being stored.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var parameters = options as ImportStockInfoOptions;
                if (parameters == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                else
                {
                    this.optionsImport = parameters;
                }
            }
        }

        /// <summary>
        /// Opens the options form on the current optionsImport with the read-only flag from
        /// SetReadOnly, and returns whatever the form's ShowDialog returns; the form manager is
        /// disposed afterwards.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            var ret = DialogResult.None;

            using (var formManager = new FormImportStockInfoOptionsManager(optionsImport, isReadOnly))
            {
                // Initialize the form
                formManager.Load();

                ret = formManager.ShowDialog();
            }

            return ret;
        }

        public void SetReadOnly(Boolean value)
        {
            this.isReadOnly = value;
        }

        /// <summary>
        /// Does nothing unless inParams is a StockInfoImportParameters and a link row exists for
        /// the configured IdImport; results reach the caller only through the parameters object,
        /// not through a return value.
        /// </summary>
        public void ShowFormImport(ILinkData linkData, ILinkImportParameters inParams)
        {
            this.parameters = inParams as StockInfoImportParameters;

            if (this.parameters != null)
            {
                // Looks up the link row by the id stored in the import options; GetFirst gives
                // null when there is none, and the import is then skipped silently.
                var linkRow = Link_Factory.GetById(this.optionsImport.IdImport, null).GetFirst();

                if (linkRow!=null)
                { 
                    // The link row's LNK_OPT text is deserialized into Options; a failed cast
                    // leaves optionsLink null and it is still passed on.
                    this.optionsLink = LinkDllLoader.Deserialize(linkRow.LNK_OPT.ToString(),typeof(Options)) as Options;
                
                    var metroContext = this.parameters.MetroContext;

                    // Without a Metro context no forms are shown and the stock manager fills the
                    // result directly.
                    if (metroContext == null)
                    {
                        DoImport(this.parameters, this.optionsLink);
                    }
                    else
                    {
                        this.DoImportMetro(this.parameters, this.optionsLink);
                    }
                }
            }
        }
        

        public void ShowFormExport(ILinkData linkData, ILinkExportParameters exParams)
        {
            throw new NotImplementedException();
        }
 


        #region background

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException();

        }

        protected override void DoWork(object sender)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Private

        /// <summary>
        /// Handles the interactive path. With a track id and exactly one feedback row, every stock
        /// record found is validated and either the valid ones are returned, or the operator is
        /// shown a summary form. With a track id and several rows, InconsistentInput is set. With
        /// no track id, the operator either enters one or the import is forced through DoImport.
        /// </summary>
        private void DoImportMetro(StockInfoImportParameters parameters, Options options)
        {
            // Because this is always true, the else-if branch below runs whenever the track id
            // query returns no records.
            var forceInput = true;
            
            // The profile and material tables are loaded once and kept for later calls;
            // ValidateStockInfo relies on both being loaded here first.
            if (profileTable == null)
            {
                profileTable = Profile_Factory.GetAllIdAndName();
            }

            if (materialTable == null)
            {
                materialTable = Material_Factory.GetAll();
            }

            if (!string.IsNullOrWhiteSpace(parameters.TrackId))
            {
                // Returns an empty list, never null, when nothing matches the track id.
                var stockInfos = QueryBranoLiaFromTraceabilityId(parameters.TrackId);

                // With a null ViewFbkRowList the null-conditional comparison is false here and
                // also in the "> 1" test below, so nothing is written to the parameters.
                if (parameters.ViewFbkRowList?.Count() == 1)
                {
                    if (stockInfos != null && stockInfos.Count > 0)
                    {
                        // Each record is paired with its validation flags; ValidateStockInfo also
                        // fills ids, remnant and rib lengths into the record itself.
                        var resultValidation = new List<Tuple<ValidationError, StockInfo>>();
                        foreach (var si in stockInfos)
                        {
                            resultValidation.Add(
                                new Tuple<ValidationError, StockInfo>(
                                    ValidateStockInfo(
                                        parameters.ViewFbkRowList.First() as View_Feedback_Man_Row,
                                        si),
                                    si));
                        }

                        // Keeps only records without any flag and sorts them by ascending length,
                        // so the shortest sufficient bar comes first; for example, bars of 6000
                        // and 4000 are listed as 4000, 6000.
                        var validStockInfos = resultValidation
                            .Where(t => t.Item1 == ValidationError.None)
                            .OrderBy(t => t.Item2.Length)
                            .Select(t => t.Item2)
                            .ToList();

                        if (validStockInfos != null && validStockInfos.Count > 0)
                        {
                            parameters.CheckResult = ValidationError.None;
                            // Success case: a single entry for the feedback row's PcsId that holds
                            // only the valid records.
                            parameters.PcsStockInfoList = new PcsStockInfoList()
                            {
                                new PcsStockInfo()
                                {
                                    PcsId = parameters.ViewFbkRowList.First().PcsId,
                                    StockInfos = validStockInfos
                                }
                            };
                        }
                        else
                        {
                            // The error stays OtherError when a TooLittle-only candidate exists,
                            // and is replaced by the first record's own flags otherwise.
                            StockInfo candidateStockInfo = null;
                            ValidationError error = ValidationError.OtherError;

                            var invalidStockInfoParameters = resultValidation
                                .Where(t => t.Item1 == ValidationError.TooLittle)
                                .Select(t => t.Item2);
                            // Only records whose sole fault is TooLittle (not enough quantity) qualify here,
                            // because the filter uses equality, not a flag test; the shortest such
                            // bar is offered to the operator.
                            var candidate = invalidStockInfoParameters.OrderBy(si => si.Length).FirstOrDefault();

                            if (candidate != null)
                            {
                                candidateStockInfo = candidate;
                            }
                            else
                            {
                                // With no TooLittle-only record, the first record in query order
                                // is shown together with its combined flags.
                                candidateStockInfo = resultValidation.First().Item2;
                                error = resultValidation.First().Item1;
                            }

                            // The summary form receives the feedback row, the track id, the chosen
                            // record and its error so the operator can decide whether to accept
                            // it.
                            var formSREnt = new FormStockRefSummManager(parameters.MetroContext as IWAContext)
                            {
                                ViewFbkRow = parameters.ViewFbkRowList.First() as View_Feedback_Man_Row,
                                TrackId = parameters.TrackId,
                                BadStockInfo = candidateStockInfo,
                                BadCheckResult = error
                            };
                            formSREnt.Load();
                            // Cancel keeps the error as the result; any other dialog result is
                            // treated as the operator accepting the record, giving None.
                            if (formSREnt.ShowModal() == DialogResult.Cancel)
                            {
                                parameters.CheckResult = error;
                            }
                            else
                            {
                                parameters.CheckResult = ValidationError.None;
                            }

                            // Unlike the success case, the list holds every record found, valid or
                            // not, in query order.
                            parameters.PcsStockInfoList = new PcsStockInfoList()
                            {
                                new PcsStockInfo()
                                {
                                    PcsId = parameters.ViewFbkRowList.First().PcsId,
                                    StockInfos = resultValidation.Select(t => t.Item2).ToList()
                                }
                            };
                        }
                    }
                    else if (forceInput)
                    {
                        // No record exists for the track id: the summary form is opened with no
                        // record, and its result is ignored.
                        var formNBLF = new FormStockRefSummManager(parameters.MetroContext as IWAContext)
                        {
                            ViewFbkRow = parameters.ViewFbkRowList.First() as View_Feedback_Man_Row,
                            TrackId = parameters.TrackId,
                            BadStockInfo = null,
                            BadCheckResult = (ValidationError)int.MinValue
                        };
                        formNBLF.Load();
                        formNBLF.ShowModal();

                        // The same value given to the form as BadCheckResult is returned as
                        // CheckResult, and StockInfos is null.
                        parameters.CheckResult = (ValidationError)int.MinValue;
                        parameters.PcsStockInfoList = new PcsStockInfoList()
                                {
                                    new PcsStockInfo()
                                    {
                                        PcsId = parameters.ViewFbkRowList.First().PcsId,
                                        StockInfos = null
                                    }
                                };
                        /** 
                         * No usable stock found for the track ID
                         * --> Display a dialog to choose to force the input or to not and correct the sketch
                         */
                        
                    }
                }
                else if (parameters.ViewFbkRowList?.Count() > 1)
                {
                    /**
                        * Multi PCS, multi piece and feedback only for one of them
                        * --> mandatory, no choice for the operator because the other PCS are necessary to be sure to have enough raw material
                        */
                    parameters.CheckResult = ValidationError.InconsistentInput;
                    // The records are passed unvalidated and unsorted under a single entry.
                    parameters.PcsStockInfoList = new PcsStockInfoList()
                                            {
                                                new PcsStockInfo()
                                                {
                                                    PcsId = -1, //There is NOT only one PcsId to specify
                                                    StockInfos = stockInfos
                                                }
                                            };
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(parameters.TrackId))
                {
                    if (parameters.ViewFbkRowList?.Count() > 0)
                    {
                        // When ForceTrackIdInput is false only the track id entry form is shown;
                        // CheckResult and PcsStockInfoList are not written on this path.
                        if (parameters.ForceTrackIdInput == false)
                        {
                            // No track Id
                            // Display the form to enter Track ID
                            var formSTEnt = new FormStockRefInputManager(parameters.MetroContext as IWAContext)
                            {
                                ViewFbkRowList = parameters.ViewFbkRowList
                            };
                            formSTEnt.Load();
                            formSTEnt.ShowModal();
                        }
                        else
                        {
                            // Set CpyId for import
                            if (parameters != null)
                            {   
                                // CpyId is resolved only when not already positive: first from an
                                // IWAContext Metro context, then from the current company, so
                                // DoImport always gets a company from one of these.
                                if (parameters.CpyId <= 0)
                                {
                                    if (parameters.MetroContext != null)
                                    { 
                                        if (parameters.MetroContext is IWAContext)
                                        { 
                                            parameters.CpyId = ((IWAContext)parameters.MetroContext).CpyId;
                                        }
                                    }

                                    // Covers a Metro context that is not an IWAContext, or one
                                    // whose CpyId is itself zero or negative.
                                    if(parameters.CpyId <=0 )
                                    {
                                        parameters.CpyId = ValvoNia.Base.CurrentCompany.ID;
                                    }
                                }                             
                            }

                            // Parameters forceTrackId
                            DoImport(parameters, options);
                        }
                    }
                } 
                else
                {
                    throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Non-interactive path: the stock manager is bound to the company and connection from the
        /// parameters, then asked for stock for all feedback rows at once; ViewFbkRowList must not
        /// be null, as Select would throw.
        /// </summary>
        private void DoImport(StockInfoImportParameters parameters, Options options)
        {
            var stockInfoManager = new StockInfoManager();
            stockInfoManager.Initialize(parameters.CpyId, parameters.Connection);

            // The identity Select only converts the rows to an array; the returned list replaces
            // any earlier PcsStockInfoList.
            parameters.PcsStockInfoList = stockInfoManager.GetStockInfoForNestingFeedbacks(
                parameters.ViewFbkRowList.Select(vfmr => vfmr).ToArray());
        }

        /// <summary>
        /// Finds every stock row whose SK_TRANSFO_BUY_PLAN equals the trimmed track id; for example
        /// " AB'1 " becomes the literal 'AB''1'.
        /// </summary>
        internal List<StockInfo> QueryBranoLiaFromTraceabilityId(String stockTrcId)
        {
            var stockInfos = new List<StockInfo>();

            // The column aliases must match the names read by the reader overload below.
            var command = "SELECT PCS_PRODUCT_FILE AS PCSID, SK_TRANSFO_PROFIL_NAME AS PROFILE, SK_MATERIAL_NAME AS MATERIAL,"
                + "SK_TRANSFO_HEAT_NUMBER AS HEATNUMERO, SK_TRANSFO_BUY_DEBIT AS LENGTH, SK_TRANSFO_WIDTH AS WIDTH,SK_TRANSFO_QT AS QTY," +
                "SK_TRANSFO_BAR_CERTIFICAT AS CERTIFICAT,SK_TRANSFO_PIECE_NAME AS JOB FROM " + BranoLiaConstante.ServerBranoLiaName +
                " WHERE SK_TRANSFO_BUY_PLAN='" + stockTrcId.Trim().Replace("'", "''") + "'";

            // Runs on the main PLM connection; the reader is disposed once all rows are read.
            using (var rd = ConnexionManager.PlmMain.GetCommand(command).ExecuteReader())
            {
                QueryBranoLiaFromTraceabilityId(rd, stockInfos);
            }
            return stockInfos;
        }

        /// <summary>
        /// Returns combined flags, with None only when quantity, length, profile and material all
        /// match. It also writes into stockInfo: Quantity, PrfId, MatId, ExpectedRemnantLength,
        /// RibMaxLength and PcsId, so every record passed here is changed even when it fails.
        /// </summary>
        internal ValidationError ValidateStockInfo(View_Feedback_Man_Row vfmr, StockInfo stockInfo)
        {
            int si_qty;
            double viewfmr_si_qty, si_length;
            NestBar_Row nb_row=null;
            ValidationError returnCheckResult = ValidationError.None;
 
            // Demanded quantity from the feedback row; a stock quantity of 3 against an input of 5
            // sets TooLittle.
            si_qty = vfmr.INPUT_QTY.ToInt32();
            if (stockInfo.Quantity < si_qty)
            {
                returnCheckResult |= ValidationError.TooLittle;
            }

            // After the check, the record carries the demanded quantity rather than the stock
            // quantity.
            stockInfo.Quantity = si_qty;
            si_length = stockInfo.Length.ToMetric();

            // Despite its name, this holds the nesting bar length from the feedback row and is
            // compared with the stock length; for example, 6200 against a 6000 bar sets TooShort.
            viewfmr_si_qty = vfmr.NESTING_BAR_LEN.ToDouble();
            if (viewfmr_si_qty > si_length)
            {
                returnCheckResult |= ValidationError.TooShort;
            }
            /** Control profile 
             * */
            var profileRow = profileTable.Where(pf => pf.PRF_NAM.ToString() == stockInfo.Profile).FirstOrDefault();

            // Both are needed: the name must equal the feedback row's profile by exact string
            // comparison, and it must exist in the profile table; PrfId is filled only when both
            // hold.
            if ((vfmr.NESTING_PRF_NAM.ToString() != stockInfo.Profile) || profileRow == null)
            {
                returnCheckResult |= ValidationError.WrongProfile;
            }
            else
            {
                stockInfo.PrfId = profileRow.PRF_ID.ToInt32();
            }

            /** Control material
             * */
            string stockInfoMaterial = stockInfo.Material;
            // Material is checked the same way: exact name equality with the feedback row and
            // presence in the material table, with MatId filled only when both hold.
            var materialRow = materialTable.Where(ma => ma.MAT_NAM.ToString() == stockInfoMaterial).FirstOrDefault();

            if (vfmr.NESTING_MAT_NAM.ToString() != stockInfoMaterial || materialRow == null)
            {
                returnCheckResult |= ValidationError.WrongMaterial;
            }
             else
            {
                stockInfo.MatId = materialRow.MAT_ID.ToInt32();
            }

            // Extra stock length beyond the nesting bar; it is negative when the stock bar is
            // shorter.
            var lengthDiff = stockInfo.Length.ToMetric() - viewfmr_si_qty;
            nb_row = NestBar_Factory.GetById(vfmr.NESTING_BAR_ID.ToInt32(), false).FirstOrDefault();
            // The expected remnant is the nesting chute plus the extra length, rounded up; for
            // example, a 6000 bar nested as 5800 with a chute of 150.4 gives ceil(350.4) = 351 mm.
            stockInfo.ExpectedRemnantLength = new Measurement(UOM.mm, System.Math.Ceiling(vfmr.NESTING_BAR_CHU.ToDouble() + lengthDiff), true);
            // The rib maximum comes from the nest bar row named by NESTING_BAR_ID in the feedback
            // row.
            stockInfo.RibMaxLength = new Measurement(UOM.mm, nb_row.BAR_RIB_MAX.ToDouble(), true);
            /** Ajout PCS ID à stock info pour la gestion des tubes dans Planext
             * */
            stockInfo.PcsId = vfmr.PCS_ID.ToInt32();

            return returnCheckResult;
        }

        /// <summary>
        /// Searches by the feedback row's profile and material, keeping only rows whose IN_LENGTH
        /// is at least the nesting bar length, shortest first; the quotes in both names are doubled
        /// inside the literals.
        /// </summary>
        [Obsolete("Do not use, please prefer Jalvavel.Interfaces.Stock.BranoLia.Api.StockManager instead.")]
        internal List<StockInfo> QueryBranoLiaFromFbkViewRow(View_Feedback_Man_Row vfmr)
        {
            var profile = string.Empty;
            var material = string.Empty;
            var length = 0.0;
            var command = string.Empty;
            var stockInfos = new List<StockInfo>();

            profile = vfmr.NESTING_PRF_NAM.ToString();
            material = vfmr.NESTING_MAT_NAM.ToString();
            length = vfmr.NESTING_BAR_LEN.ToDouble();
            // The length is formatted with the invariant culture, so the decimal separator in the
            // generated SQL is always a dot.
            command = string.Format("SELECT PCS_PRODUCT_FILE AS PCSID, SK_TRANSFO_PROFIL_NAME AS PROFILE, SK_MATERIAL_NAME AS MATERIAL," +
                                        "SK_TRANSFO_HEAT_NUMBER AS HEATNUMERO, SK_TRANSFO_BUY_DEBIT AS LENGTH, SK_TRANSFO_WIDTH AS WIDTH,SK_TRANSFO_QT AS QTY," +
                                        "SK_TRANSFO_BAR_CERTIFICAT AS CERTIFICAT,SK_TRANSFO_PIECE_NAME AS JOB FROM {0} WHERE SK_TRANSFO_PROFIL_NAME='{1}' " +
                                        "AND SK_MATERIAL_NAME='{2}' AND IN_LENGTH >={3} ORDER BY IN_LENGTH ASC",
                                                BranoLiaConstante.ServerBranoLiaName, profile.Replace("'", "''"), material.Replace("'", "''"), length.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Call PLM encoding
            using (var rd = ConnexionManager.PlmMain.GetCommand(command).ExecuteReader())
            {
                QueryBranoLiaFromTraceabilityId(rd, stockInfos);
            }

            return stockInfos;
        }

        /// <summary>
        /// Reads rows by column alias; the query used by QueryBranoLiaFromFbkViewRow must
        /// provide the same aliases.
        /// </summary>
        private void QueryBranoLiaFromTraceabilityId(System.Data.Common.DbDataReader rd, List<StockInfo> stockInfos)
        {
            // Reads every row and appends it in reader order; heat number, certificate and job are
            // trimmed, while profile and material are kept exactly as read.
            while (rd.Read())
            {
                var profileName = rd["PROFILE"].ToString();
                var heatNumber = rd["HEATNUMERO"].ToString().Trim();
                var certificate = rd["CERTIFICAT"].ToString().Trim();
                var lengthText = rd["LENGTH"].ToString();
                var widthText = rd["WIDTH"].ToString();
                var qtyText = rd["QTY"].ToString();
                var material = rd["MATERIAL"].ToString();
                var job = rd["JOB"].ToString().Trim();
                // A row whose quantity or length does not convert is skipped without notice, so
                // the list can be shorter than the result set.
                try
                {
                    var qty = Convert.ToInt32(qtyText);
                    var length = Convert.ToDouble(lengthText);
                    var width = 0.0;
                    // An unreadable width does not drop the row; it is stored as 0 mm.
                    try
                    {
                        width = Convert.ToDouble(widthText);
                    }
                    catch { }

                    // Length and width are recorded in millimetres; ids and remnant data are
                    // filled later by ValidateStockInfo.
                    stockInfos.Add(new StockInfo
                    {
                        Profile = profileName,
                        Material = material,
                        HeatNumber = heatNumber,
                        Length = new Measurement(UOM.mm, length, true),
                        Width = new Measurement(UOM.mm, width, true),
                        Quantity = qty,
                        Certificate = certificate,
                        Job = job
                    });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Explicit interface implementation that only forwards to the base Dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
        }

        #endregion Private

        #endregion Methods
    }
}
