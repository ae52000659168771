/*
 * Looks up stock bars in the database for nesting feedback pieces and checks them against what the
 * nesting expects, as an import link with serializable options. Run either opens a form when a
 * Metro context is given, or calls Initialize with the company id and connection and then takes
 * one of two paths: a tracking-id lookup checked by ValidateTrackingId, or a profile, material and
 * length query per feedback row gathered by GetStockInfoList. Both queries build a call to one
 * stored procedure from SelectStockInfo and turn its rows into StockInfo objects in
 * FillStockInfoList. ValidateStockInfo compares each bar with a feedback row, using profile and
 * material tables loaded once and cached, and writes ids and expected lengths back into the
 * StockInfo. Results and the check outcome go back to the caller by being written into the
 * parameters object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.NestBar;
using Jalvavel.Interfaces.Stock.BranoLia.Import;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Stock.BranoLia.Api
{
    /// <summary>
    /// Implements the <see cref="IStockInfoImport" /> and <see cref="SOLVEVANReadOnly" /> for stock information management.
    /// </summary>
    public class StockInfoManager : IStockInfoImport
    {
        /// <summary>
        /// Connection set by Initialize; while it is null, GetConnection falls back to
        /// ConnexionManager.Default.
        /// </summary>
        private IConnection connection;
        private ImportStockInfo.ImportStockInfoOptions options;
        /// <summary>
        /// Company id passed to the stored procedure; it stays -1 until Initialize is called, and
        /// GetStockInfoForNestingFeedbacks rejects any value of zero or below, so Initialize with a
        /// positive id must come first.
        /// </summary>
        private int cpyId = -1;
        /// <summary>
        /// Set only through SetReadOnly and passed on to the options dialog in ShowDialogOptions.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Backing fields for the lazily loaded lookup tables; both stay null until
        /// ValidateStockInfo first reads them.
        /// </summary>
        private Profile_Table profileTable;
        private Material_Table materialTable;

        private Profile_Table ProfileTable
        {
            get
            {
                // Loaded on first access and kept for the life of this instance, so profiles added
                // to the database later are not seen by it.
                if (profileTable == null)
                {
                    profileTable = Profile_Factory.GetAllIdAndName(null);
                }
                return profileTable;
            }
        }

        private Material_Table MaterialTable
        {
            get
            {
                // Same load-once caching as ProfileTable: the full material table is read a single
                // time per instance.
                if (materialTable == null)
                {
                    materialTable = Material_Factory.GetAll(null);
                }
                return materialTable;
            }
        }

        private string SelectStockInfo()
        {
            // Placeholder {1} takes cpyId and {0} the database name with every occurrence of the
            // given substring removed, so the argument order differs from the parameter order in
            // the text.
            return string.Format(@"exec [P_API_SC_SEL_STO_INF_LIST2]
                                                           @CPY_ID = '{1}',
                                                           @DB_NAM = '{0}'", Variables.DatabaseName.Replace("SPLM", ""), cpyId);
        }

        /// <summary>
        /// Returns null, not an empty list, when the input is null or empty or when no feedback row
        /// yields any stock, so callers must check for null. Each feedback row with at least one
        /// stock bar becomes one PcsStockInfo keyed by its PcsId; rows without stock are skipped.
        /// </summary>
        private PcsStockInfoList GetStockInfoList(IEnumerable<INestingFeedbackInfo> nestingFeedbackInfos)
        {
            PcsStockInfoList rtnedValue = null;
            if (nestingFeedbackInfos != null)
            {
                if (nestingFeedbackInfos.Any())
                {
                    foreach (INestingFeedbackInfo nestingFeedbackInfo in nestingFeedbackInfos)
                    {
                        List<StockInfo> stockInfo = GetStockInfo(nestingFeedbackInfo);
                        if (stockInfo != null && stockInfo.Count > 0)
                        {
                            if (rtnedValue == null)
                            {
                                rtnedValue = new PcsStockInfoList();
                            }
                            rtnedValue.Add(new PcsStockInfo
                                               {
                                                   PcsId = nestingFeedbackInfo.PcsId,
                                                   StockInfos = stockInfo
                                               });
                        }
                    }
                }
            }
            return rtnedValue;
        }

        /// <summary>
        /// Without a non-blank profile name and a non-blank material name no query is run and an
        /// empty list is returned.
        /// </summary>
        private List<StockInfo> GetStockInfo(INestingFeedbackInfo nestingFeedbackInfo)
        {
            List<StockInfo> pStockInfo = new List<StockInfo>();
            string pPrfName = nestingFeedbackInfo.NestingProfileName;
            string pMatName = nestingFeedbackInfo.NestingMaterialName;
            double pLength = nestingFeedbackInfo.NestingBarLength;
            if (!string.IsNullOrWhiteSpace(pPrfName))
            {
                if (!string.IsNullOrWhiteSpace(pMatName))
                {
                    // Each name goes through StringToRowFilter twice before being placed between
                    // the single quotes of the SQL literal.
                    pPrfName = pPrfName.StringToRowFilter().StringToRowFilter();
                    pMatName = pMatName.StringToRowFilter().StringToRowFilter();
                    // Query type 0 selects stock by profile name, material name and the nesting
                    // bar length.
                    string sql = string.Format(
                        @"{0},
                                                           @PRF_NAM = '{1}',
                                                           @MAT_NAM = '{2}',
                                                           @LEN = {3},
                                                           @TYPE = 0", SelectStockInfo(), pPrfName, pMatName, pLength);
                    using (var cmd = GetConnection().GetCommand(sql))
                    using (var reader = cmd.ExecuteReader())
                        FillStockInfoList(reader, pStockInfo);
                }
            }
            return pStockInfo;
        }

        /// <summary>
        /// Looks up stock by tracking id with query type 2; unlike the feedback overload it has no
        /// blank-value guard, so the trimmed id is sent even when empty.
        /// </summary>
        private List<StockInfo> GetStockInfo(string trackId)
        {
            List<StockInfo> pStockInfo = new List<StockInfo>();
            trackId = trackId.ToTrim().StringToRowFilter().StringToRowFilter();
            // The batch first drops a #dup temporary table if one already exists in the session,
            // then runs the procedure call built from SelectStockInfo.
            string sql = @"if object_id('tempdb..#dup') is not null drop table #dup;" +
                               SelectStockInfo() +
                                @", @TYPE = 2, @TRK_ID = '" + trackId + @"'";
            using (var cmd = GetConnection().GetCommand(sql))
            using (var reader = cmd.ExecuteReader())
                FillStockInfoList(reader, pStockInfo);
            return pStockInfo;
        }

        /// <summary>
        /// Appends one StockInfo per reader row to the given list, reading columns by name; lengths
        /// and widths are wrapped as millimetre measurements.
        /// </summary>
        private void FillStockInfoList(System.Data.IDataReader pReader, List<StockInfo> pStockInfo)
        {
            while (pReader.Read())
            {
                string pLength,
                        pPrfName,
                        pMatName,
                        pHeatNumber,
                        pQuantity,
                        pCertificate,
                        pWidth,
                        pJob;

                pPrfName = pReader["PRF_NAM"].ToString();
                pMatName = pReader["MAT_NAM"].ToString();
                // Heat number, certificate and job are trimmed, while profile and material names
                // keep any padding from the database.
                pHeatNumber = pReader["BarNumber"].ToTrim();
                pLength = pReader["STO_INI_LEN"].ToString();
                pQuantity = pReader["STO_QTE"].ToString();
                pCertificate = pReader["BarCertificate"].ToTrim();
                pWidth = pReader["STO_INI_WID"].ToString();
                pJob = pReader["JobName"].ToTrim();
                // A row whose quantity or length cannot be converted is left out of the list
                // without any error being raised.
                try
                {
                    int quantity = Convert.ToInt32(pQuantity);
                    double length = Convert.ToDouble(pLength);
                    double width = 0;
                    // Width is optional: if it cannot be converted, for example a DBNull value
                    // whose string is empty, the bar is still added with width 0.
                    try
                    {
                        width = Convert.ToDouble(pWidth);
                    }
                    catch
                    {
                    }
                    pStockInfo.Add(new StockInfo
                                       {
                                           Profile = pPrfName,
                                           Material = pMatName,
                                           HeatNumber = pHeatNumber,
                                           Length = new Measurement(UOM.mm, length, true),
                                           Width = new Measurement(UOM.mm, width, true),
                                           Quantity = quantity,
                                           Certificate = pCertificate,
                                           Job = pJob
                                       });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Uses the connection given to Initialize when there is one, otherwise the default
        /// connection manager.
        /// </summary>
        private IConnection GetConnection()
        {
            IConnection connectionToUse = connection;
            if (connectionToUse == null)
            {
                connectionToUse = ConnexionManager.Default;
            }
            return connectionToUse;
        }

        /// <summary>
        /// Set readonly flag
        /// </summary>
        /// <param name="value"></param>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        /// <summary>
        /// Gets the Name.
        /// </summary>
        public string Name
        {
            get { return @"Stock Information Import"; }
        }

        /// <summary>
        /// If true, then the interface has customized internal option data.
        /// </summary> 
        public bool HasOptions
        {
            get { return true; }
        }

        /// <summary>
        /// Runs the interface with specified parameters.
        /// </summary>
        /// <param name="linkImportParameters"></param>
        public void Run(ILinkImportParameters linkImportParameters)
        {

            // Parameters of any other type are ignored without error.
            if (!(linkImportParameters is StockInfoImportParameters parameters)) return;
            // With a Metro context the work is handed to a form built by the Helper factory, which
            // receives the current options and LinkData; no database lookup happens here on that
            // path.
            if (parameters.MetroContext != null)
            {
                using (ILinkObjectForm form = Helper.GetMetroStockImportInitializer()())
                {
                    if (form is ILinkDataImport import) import.SetOptions(options);
                    form.ShowFormImport(LinkData, linkImportParameters);
                }
            }
            else
            {
                // The company id and connection must be stored before either lookup below, because
                // both read them.
                Initialize(parameters.CpyId, parameters.Connection);
                // A tracking id takes priority: the feedback rows are then used only for
                // validating that tracking id, and the method returns afterwards.
                if (!string.IsNullOrWhiteSpace(parameters.TrackId))
                {
                    ValidateTrackingId(parameters);
                    return;
                }
                if (string.IsNullOrWhiteSpace(parameters.TrackId))
                {
                    if (parameters.ViewFbkRowList != null)
                    {
                        if (parameters.ViewFbkRowList.Any())
                        {
                            // The result, possibly null when nothing was found, replaces
                            // PcsStockInfoList on the parameters object.
                            parameters.PcsStockInfoList =
                                GetStockInfoForNestingFeedbacks(parameters.ViewFbkRowList.Select(vfmr => vfmr).ToArray());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets custom options using a typed object.
        /// </summary>
        /// <param name="options"></param>
        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and keeps the options already set; any other LinkOptions
            // type throws.
            if (options != null)
            {
                ImportStockInfo.ImportStockInfoOptions options1 = options as ImportStockInfo.ImportStockInfoOptions;
                if (options1 == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = options1;
            }
        }

        /// <summary>
        /// Gets the custom options as a typed object.
        /// </summary>
        /// <returns></returns>
        public LinkOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// Launches a user dialog and accepts the custom options as a XML document or serialized object string
        /// across the MarshalByRefObject when <see cref="HasOptions" /> is true.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialogOptions()
        {
            // The dialog gets the current options and the read-only flag; when the factory returns
            // no dialog the result is Cancel.
            var dialog = Helper.GetFormOptionsInitializer()(options, readOnly);
            if (dialog != null)
            {
                using (IFormManager displayDialog = dialog)
                {
                    // Load must run before ShowDialog; the dialog is disposed when the using block
                    // ends, after ShowDialog returns.
                    dialog.Load();
                    return dialog.ShowDialog();
                }
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Gets the variable options as a raw string.
        /// </summary>
        /// <returns></returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Sets custom option using a raw string.
        /// </summary>
        /// <param name="xml"></param>
        public void DeserializeOptions(string xml)
        {
            // If the text cannot be turned into ImportStockInfoOptions the field falls back to a
            // new default instance, so options is never null after this call.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportStockInfo.ImportStockInfoOptions)) as ImportStockInfo.ImportStockInfoOptions;
            if (options == null)
            {
                options = new ImportStockInfo.ImportStockInfoOptions();
            }
        }

        /// <summary>
        /// Checks if the current license is valid.
        /// </summary>
        /// <returns>True if license is valid otherwise false.</returns>
        public bool CheckLicense()
        {
            return true;
        }

        /// <summary>
        /// Get or set export data.
        /// </summary>
        public ILinkData LinkData { get; set; }

        /// <summary>
        /// Initializes the interpreter.
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="connection"></param>
        public void Initialize(int cpyId, IConnection connection)
        {
            this.cpyId = cpyId;
            this.connection = connection;
        }

        /// <summary>
        /// Validates stock information for a specified tracking id.
        /// </summary>
        /// <param name="parameters"></param>
        public void ValidateTrackingId(StockInfoImportParameters parameters)
        {
            List<StockInfo> pStockInfo = GetStockInfo(parameters.TrackId);
            if (parameters.ViewFbkRowList == null || parameters.ViewFbkRowList.Count() == 0)
            {
                parameters.CheckResult = ValidationError.NothingToCheck;
                parameters.PcsStockInfoList = new PcsStockInfoList{ new PcsStockInfo() { PcsId = -1, StockInfos = pStockInfo } };
            }
            else
            {
                if (parameters.ViewFbkRowList != null &&
                    parameters.ViewFbkRowList.Count() == 1)
                {
                    // Each bar is validated against the single feedback row and kept paired with
                    // its error flags; ValidateStockInfo also writes ids, quantity and lengths
                    // into the bar.
                    if (pStockInfo != null && pStockInfo.Count > 0)
                    {
                        List<Tuple<ValidationError, StockInfo>> valInfos = new List<Tuple<ValidationError, StockInfo>>();
                        foreach (StockInfo stockInfo in pStockInfo)
                        {
                            Tuple<ValidationError, StockInfo> validationResult =
                                new Tuple<ValidationError, StockInfo>(ValidateStockInfo(parameters.ViewFbkRowList.First(),
                                                                                        stockInfo), stockInfo);
                            valInfos.Add(validationResult);
                        }

                        // Only bars with no error flag at all are kept, shortest first; on this
                        // path CheckResult keeps whatever value it had before.
                        List<StockInfo> validatedInfos =
                            valInfos.Where(t => t.Item1 == ValidationError.None)
                                .OrderBy(t => t.Item2.Length)
                                .Select(t => t.Item2)
                                .ToList();
                        if (validatedInfos != null && validatedInfos.Count > 0)
                        {   
                            parameters.PcsStockInfoList = new PcsStockInfoList
                                                                  {
                                                                      new PcsStockInfo
                                                                          {
                                                                              PcsId =
                                                                                  parameters.ViewFbkRowList.First().
                                                                                  PcsId,
                                                                              StockInfos = validatedInfos
                                                                          }
                                                                  };
                        }
                        else
                        {
                            //If no valid barres are found == errors exist -> We use the first one for the output
                            var badValidblStockInfo = valInfos.Where(t => t.Item1 == ValidationError.WrongMaterial)
                                .Select(t => t.Item2);

                            var firstBadValidblStockInfo =
                                badValidblStockInfo.OrderBy(si => si.Length).FirstOrDefault();

                            ValidationError validationError = ValidationError.WrongMaterial;
                            if (firstBadValidblStockInfo == null)
                            {
                                validationError = valInfos.First().Item1;
                            }

                            parameters.CheckResult = validationError;
                            // On failure every bar found, valid or not, is returned under the
                            // piece id so the caller can still show them.
                            parameters.PcsStockInfoList = new PcsStockInfoList
                                {
                                    new PcsStockInfo
                                        {
                                            PcsId = parameters.ViewFbkRowList.First().PcsId,
                                            StockInfos =
                                                valInfos.Select(t => t.Item2).ToList()
                                        }
                                };
                        }
                    }
                    else
                    {
                        // No stock for the tracking id: the piece entry is returned with
                        // StockInfos set to null rather than an empty list.
                        parameters.CheckResult = ValidationError.StockNotFound;
                        parameters.PcsStockInfoList = new PcsStockInfoList
                            {
                                new PcsStockInfo
                                    {
                                        PcsId = parameters.ViewFbkRowList.First().PcsId,
                                        StockInfos = null
                                    }
                            };
                    }
                }
                else if (parameters.ViewFbkRowList.Count() > 1)
                {
                    parameters.CheckResult = ValidationError.InconsistentInput;
                }
            }
        }

        /// <summary>
        /// Validates a stock information against a nesting feedback.
        /// </summary>
        /// <param name="nestingFeedbackInfo"></param>
        /// <param name="stockInfo"></param>
        /// <returns></returns>
        public ValidationError ValidateStockInfo(INestingFeedbackInfo nestingFeedbackInfo, StockInfo stockInfo)
        {
            int pNestingQuantity = nestingFeedbackInfo.InputQuantity;
            double pNestingBarLength = nestingFeedbackInfo.NestingBarLength;
            ValidationError validationError = ValidationError.None;

            if (stockInfo.Quantity < pNestingQuantity)
            {
                validationError |= ValidationError.TooLittle;
            }
            stockInfo.Quantity = pNestingQuantity;

            // Stock length minus nesting bar length; e.g. a 6000 bar for a 4500 nesting bar gives
            // 1500, while a 4500 bar for a 6000 nesting bar gives -1500 and is flagged TooShort.
            double usedLength = stockInfo.Length.ToMetric() - pNestingBarLength;
            if (pNestingBarLength > stockInfo.Length.ToMetric())
            {
                validationError |= ValidationError.TooShort;
            }

            // The table name is trimmed before comparing, but the feedback profile name must equal
            // the stock profile text exactly, so both conditions have to hold for PrfId to be set.
            Profile_Row profileRow = ProfileTable.Where(pf => pf.PRF_NAM.ToTrim() == stockInfo.Profile).FirstOrDefault();
            if (nestingFeedbackInfo.NestingProfileName != stockInfo.Profile || profileRow == null)
            {
                validationError |= ValidationError.WrongProfile;
            }
            else
            {
                stockInfo.PrfId = profileRow.PRF_ID.ToInt32();
            }

            string stockInfoMaterial = stockInfo.Material;
            // Same rule as for the profile, applied to the material name and MatId.
            Material_Row materialRow = MaterialTable.Where(ma => ma.MAT_NAM.ToTrim() == stockInfoMaterial).FirstOrDefault();
            if (nestingFeedbackInfo.NestingMaterialName != stockInfoMaterial || materialRow == null)
            {
                validationError |= ValidationError.WrongMaterial;
            }
            else
            {
                stockInfo.MatId = materialRow.MAT_ID.ToInt32();
            }

            // The nesting bar row is fetched by id for its rib maximum length, using the current
            // connection cast to ConnectionFlavorBase.
            NestBar_Row barRow = NestBar_Factory.GetById(nestingFeedbackInfo.NestingBarId, false, GetConnection() as ConnectionFlavorBase).FirstOrDefault();
            // Expected remnant is the nesting remnant plus the used length, rounded up; e.g. a
            // remnant of 200.4 plus 1500 gives 1701.
            stockInfo.ExpectedRemnantLength = new Measurement(UOM.mm, System.Math.Ceiling(nestingFeedbackInfo.NestingBarRemnant + usedLength), true);
            stockInfo.RibMaxLength = new Measurement(UOM.mm, ((NestBar_Base_Row)barRow).BAR_RIB_MAX.ToDouble(), true);
            stockInfo.PcsId = nestingFeedbackInfo.PcsId;
            return validationError;
        }

        /// <summary>
        /// Gets the stock information for the specified nesting feedbacks.
        /// </summary>
        /// <param name="nestingFeedbackInfos"></param>
        /// <returns></returns>
        public PcsStockInfoList GetStockInfoForNestingFeedbacks(IEnumerable<INestingFeedbackInfo> nestingFeedbackInfos)
        {
            // Guards against use before Initialize, since cpyId starts at -1 and is sent to the
            // stored procedure.
            if (cpyId <= 0)
            {
                throw new ArgumentOutOfRangeException("cpyId");
            }
            return GetStockInfoList(nestingFeedbackInfos);
        }

        /// <summary>
        /// Factory shape returned by Helper for building the options dialog from the options and
        /// the read-only flag.
        /// </summary>
        internal delegate IFormManager FormOptionsInitializer(ImportStockInfo.ImportStockInfoOptions options, bool readOnly);

        /// <summary>
        /// Factory shape returned by Helper for building the form used on the Metro path of Run.
        /// </summary>
        internal delegate ILinkObjectForm MetroStockImportInitializer();
    }
}
