/*
 * Looks up stock trackings and checks tracking numbers for nesting feedback rows and manual bar
 * rows. It chooses between the built-in PLM stock module and an external stock link. When
 * HasPlmStock is true, the methods copy row fields into filter or validation DTOs, call
 * BackendApiCallerStockMgr, and reshape the returned tracking DTOs into a PcsStockInfoList.
 * Otherwise they hand the row to the backend caller's PcsStockInfo calls or to a stock link
 * manager from Link_Factory. The last two methods build DbCommands from SQL text: one matches heat
 * numbers against TRACKING, the other matches StockInfo data against TRACKING or PMACH_STOCK.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;
using Processing_Monitor_Man_Bar = NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Forms.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Stock {
    /// <summary>
    /// Holds no state of its own: every method works only from its arguments and the global Param,
    /// CurrentCompany and ModuleManager settings.
    /// </summary>
    internal static class StockInterfaceHelper {

        #region Available trackings

        /// <summary>
        /// Returns stock candidates for one feedback row. In PLM stock mode the result is null when
        /// the API returns null or an empty list. Otherwise it holds exactly one PcsStockInfo,
        /// tagged with vfmr.PcsId, with one StockInfo per tracking in the order the API returned
        /// them. In external mode the result is whatever GetPcsStockInfoList returns.
        /// </summary>
        internal static PcsStockInfoList GetAvailableTrackings(BackendApiCallerStockMgr apiCaller, IContext context, View_Feedback_Man.View_Feedback_Man_Row vfmr) {
            List<ITrackingDto> trackings = null;
            PcsStockInfoList bradavan = null;
            if (HasPlmStock()) {
                var filter = new TrackingListFilterDto();
                filter.DateTime = DateTime.Now;
                filter.ProfileId = vfmr.NESTING_PRF_ID.ToInt32();
                filter.Length = vfmr.NESTING_BAR_LEN.ToDouble();
                filter.Width = vfmr.NESTING_BAR_WDT.ToDouble();
                filter.MaterialId = vfmr.NESTING_MAT_ID.ToInt32();
                filter.TreatmentId = vfmr.NESTING_TRT_ID.ToInt32();
                filter.CompanyId = context.CpyId;
                filter.PlateOffcutId = vfmr.NESTING_BAR_PLO_ID.ToInt32();
                filter.WithPlateOffcutDetail = false;
                filter.LocationId = vfmr.INPUT_LOC_ID.ToInt32();
                // Asks for trackings whose dimensions are at least the nesting bar's length and
                // width, unlike the manual bar overload, which asks for strict equality.
                filter.DimensionComparison = DimensionComparison.GreaterOrEqual;
                filter.ExpandMode = TrackingExpandMode.All;
                trackings = apiCaller.GetAvailableTrackings(filter);
                if (trackings != null && trackings.Count > 0) {
                    List<StockInfo> stockInfos = null;
                    PcsStockInfo psi = null;
                    bradavan = new PcsStockInfoList();
                    stockInfos = new List<StockInfo>();
                    psi = new PcsStockInfo();
                    psi.PcsId = vfmr.PcsId;
                    trackings.ForEach(trk =>
                    {
                        var si = new StockInfo();
                        si.HeatNumber = trk.Number;
                        // A tracking without a stock article or location yields -1 for the ids and
                        // null for the names, so consumers must read -1 as "unknown".
                        si.PrfId = trk.StockArticle?.ProfileId ?? -1;
                        si.MatId = trk.StockArticle?.MaterialId ?? -1;
                        si.Profile = trk.StockArticle?.Profile?.Name;
                        si.Material = trk.StockArticle?.Material?.Name;
                        si.Treatment = trk.StockArticle?.Treatment?.Name;
                        si.Storage = trk.Location?.Storage?.Name;
                        si.StorageId = trk.Location?.Storage?.Id ?? -1;
                        si.Location = trk.Location?.Name;
                        // Prefers the tracking's own LocationId, then the nested Location.Id:
                        // LocationId null with Location.Id 12 gives 12, and both absent gives -1.
                        si.LocationId = trk.LocationId ?? trk.Location?.Id ?? -1;
                        si.Length = trk.Length;
                        si.Width = trk.Width;
                        si.PlateOffcutId = trk.PlateOffcutId;
                        si.PlateOffcut = trk.PlateOffcutName;
                        stockInfos.Add(si);
                    });
                    psi.StockInfos = stockInfos;
                    bradavan.Add(psi);
                }
            }
            else {
                // External stock mode: the row is converted with ToNestingFeedbackInfo and the
                // backend builds the whole list itself.
                bradavan = apiCaller.GetPcsStockInfoList(context.CpyId, vfmr.ToNestingFeedbackInfo());
            }

            return bradavan;
        }

        /// <summary>
        /// Manual bar variant: it filters by storage instead of plate offcut, demands strictly
        /// equal dimensions and calls GetAvailableTrackingsForManualBar. It also fills TrtId on
        /// each StockInfo. There is no external branch, so it returns null whenever PLM stock mode
        /// is off, as well as when no tracking comes back.
        /// </summary>
        internal static PcsStockInfoList GetAvailableTrackings(BackendApiCallerStockMgr apiCaller, IContext context, Processing_Monitor_Man_Bar.Processing_Monitor_Man_Bar_Row barRow) {
            List<ITrackingDto> trackings = null;
            PcsStockInfoList bradavan = null;
            if (HasPlmStock()) {
                var filter = new TrackingListFilterDto();
                filter.ProfileId = barRow.PRF_ID.ToInt32();
                filter.StorageId = barRow.STR_ID.ToInt32();
                filter.MaterialId = barRow.MAT_ID.ToInt32();
                filter.LocationId = barRow.LOC_ID.ToInt32();
                filter.Width = barRow.PMB_WDT.ToDouble();
                filter.Length = barRow.PMB_LEN.ToDouble();
                filter.DimensionComparison = DimensionComparison.StrictlyEqual;
                filter.CompanyId = context.CpyId;
                filter.DateTime = DateTime.Now;
                filter.ExpandMode = TrackingExpandMode.All;
                filter.TreatmentId = barRow.TRT_ID.ToInt32();
                trackings = apiCaller.GetAvailableTrackingsForManualBar(filter);
                if (trackings != null && trackings.Count > 0) {
                    List<StockInfo> stockInfos = null;
                    PcsStockInfo psi = null;
                    bradavan = new PcsStockInfoList();
                    stockInfos = new List<StockInfo>();
                    // No PcsId is assigned to this PcsStockInfo, so it keeps whatever value the
                    // type's constructor gives it.
                    psi = new PcsStockInfo();
                    trackings.ForEach(trk =>
                    {
                        var si = new StockInfo();
                        si.HeatNumber = trk.Number;
                        si.PrfId = trk.StockArticle?.ProfileId ?? -1;
                        si.MatId = trk.StockArticle?.MaterialId ?? -1;
                        // Unlike the feedback overload, the treatment id is copied here, again
                        // with -1 when there is no stock article.
                        si.TrtId = trk.StockArticle?.TreatmentId ?? -1;
                        si.Profile = trk.StockArticle?.Profile?.Name;
                        si.Material = trk.StockArticle?.Material?.Name;
                        si.Treatment = trk.StockArticle?.Treatment?.Name;
                        si.Storage = trk.Location?.Storage?.Name;
                        si.StorageId = trk.Location?.Storage?.Id ?? -1;
                        si.Location = trk.Location?.Name;
                        si.LocationId = trk.LocationId ?? trk.Location?.Id ?? -1;
                        si.Length = trk.Length;
                        si.Width = trk.Width;
                        si.PlateOffcutId = trk.PlateOffcutId;
                        si.PlateOffcut = trk.PlateOffcutName;
                        stockInfos.Add(si);
                    });
                    psi.StockInfos = stockInfos;
                    bradavan.Add(psi);
                }
            }
            return bradavan;
        }

        #endregion

        #region Validate TrackId

        /// <summary>
        /// Validates a tracking number entered for a feedback row and returns a result whose
        /// ValidationError the caller acts on. A null apiCaller is replaced by one created with
        /// ContributorRole.None. If the PLM call returns null, the result keeps its default state.
        /// In interactive mode the user may override an error other than NotFound. Any exception is
        /// shown in a message box, and the result is returned as it stood at that point.
        /// </summary>
        internal static TrackingIdValidationResult ValidateTrackingId(BackendApiCallerStockMgr apiCaller, IContext context, string trackingId, View_Feedback_Man.View_Feedback_Man_Row vfmr, bool interactive) {
            TrackingIdValidationResult result = new TrackingIdValidationResult();
            try {
                ITrackingValidationResultDto stockLinkResult;

                if (apiCaller == null) {
                    apiCaller = new BackendApiCallerStockMgr(context, ContributorRole.None);
                }

                if (HasPlmStock()) {
                    var trkValidationInfo = new TrackingValidationInfoDto();
                    trkValidationInfo.CompanyId = context.CpyId;
                    trkValidationInfo.TrackingNumber = trackingId;
                    // The validation DTO carries the cutting sheet, quantity and nesting bar
                    // identity, profile, material, treatment, remnant and scrap limit, so the
                    // backend can compare the found tracking with what the nesting expects.
                    trkValidationInfo.CuttingSheetNumber = vfmr.NestingCuttingSheet;
                    trkValidationInfo.InputQuantity = vfmr.InputQuantity;
                    trkValidationInfo.NestbarLength = vfmr.NestingBarLength;
                    trkValidationInfo.NestbarProfileId = vfmr.NESTING_PRF_ID.ToInt32();
                    trkValidationInfo.NestbarProfileName = vfmr.NestingProfileName;
                    trkValidationInfo.NestbarMaterialId = vfmr.NESTING_MAT_ID.ToInt32();
                    trkValidationInfo.NestbarMaterialName = vfmr.NestingMaterialName;
                    trkValidationInfo.NestbarTreatmentId = vfmr.NESTING_TRT_ID.ToInt32();
                    trkValidationInfo.NestbarTreatmentName = vfmr.NESTING_TRT_NAM.ToTrimNullable();
                    trkValidationInfo.NestbarId = vfmr.NestingBarId;
                    trkValidationInfo.NestbarRemnant = vfmr.NestingBarRemnant;
                    trkValidationInfo.NestbarIdt = vfmr.NestingBarIdt;
                    trkValidationInfo.FabjobName = vfmr.FabjobName;
                    trkValidationInfo.ScrapMaxLength = vfmr.NESTING_BAR_RIB_MAX.ToDouble();

                    stockLinkResult = apiCaller.ValidateTracking(trkValidationInfo);

                    if (stockLinkResult != null) {
                        result.ValidationError = stockLinkResult.ValidationError;
                        result.RelativeStockInfo = new StockInfo();
                        result.RelativeStockInfo.Profile = stockLinkResult.TrackingFound?.StockArticle?.Profile?.Name;
                        result.RelativeStockInfo.Material = stockLinkResult.TrackingFound?.StockArticle?.Material?.Name;
                        result.RelativeStockInfo.Treatment = stockLinkResult.TrackingFound?.StockArticle?.Treatment?.Name;
                        // Length falls back to 0 when no tracking was found, while the names stay
                        // null.
                        result.RelativeStockInfo.Length = stockLinkResult.TrackingFound?.Length ?? 0;
                        result.RelativeStockInfo.ExpectedRemnantLength = stockLinkResult.ExpectedRemnantLength;
                    }
                }
                else {
                    // In external stock mode the backend's result replaces the default one
                    // entirely.
                    result = apiCaller.ValidateTrackingId(context.CpyId, trackingId, vfmr.ToNestingFeedbackInfo());
                }

                if (interactive) {
                    // NotFound only shows a warning, and the error stays NotFound.
                    if (result.ValidationError == ValidationError.NotFound) {
                        WaHelper.ShowNotFoundWarning(context, trackingId, vfmr);
                    }
                    else if (result.ValidationError != ValidationError.None) {
                        var stockInfoLink = result.RelativeStockInfo;
                        var dialogResult = WaHelper.ShowValidationError(context, trackingId, vfmr, stockInfoLink, result.ValidationError);
                        // Any answer other than Cancel clears the error to None, so the caller
                        // treats the tracking as accepted despite the mismatch shown in the
                        // dialog.
                        if (dialogResult != DialogResult.Cancel) {
                            result.ValidationError = ValidationError.None;
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Errors are shown and not rethrown.
                ElnoRa.MessageBox.Show(ex);
            }
            return result;
        }

        /// <summary>
        /// Runs the company's stock link import for the given bar rows. It returns null when
        /// Link_Factory has no manager for the company. MetroContext is the context only when
        /// forceTrackIdInput is true, and null otherwise. The list is read back from the parameter
        /// object after RunImport returns.
        /// </summary>
        internal static PcsStockInfoList GetFromStockInterface(IContext context, View_Feedback_Man.View_Feedback_Man_Row[] barProcessList, bool forceTrackIdInput = true) {
            var ftrManager = Link_Factory.GetStockLinkManager(context.CpyId);
            if (ftrManager != null) {
                object ctx = null;
                if (forceTrackIdInput)
                    ctx = context;
                var parameter = new StockInfoImportParameters(barProcessList) { CpyId = context.CpyId, MetroContext = ctx, ForceTrackIdInput = forceTrackIdInput };

                ftrManager.RunImport(parameter); //should not run in ShowDialog mode but only in Thread.Start mode for synchronous usage
                return parameter.PcsStockInfoList;
            }
            return null;
        }

        /// <summary>
        /// Validates a track id through the stock link import. A null or whitespace trackId returns
        /// None at once with result null, and no import runs. A missing manager returns
        /// NoStockInterface with result null. Otherwise the import receives the track id and both
        /// initializers, and the method returns the parameter's CheckResult and its
        /// PcsStockInfoList.
        /// </summary>
        internal static ValidationError ValidateFromStockInterface(IContext context, string trackId, View_Feedback_Man.View_Feedback_Man_Row[] barProcessList, out PcsStockInfoList result) {
            result = null;
            if (String.IsNullOrWhiteSpace(trackId)) {
                return ValidationError.None;
            }
            var ftrManager = Link_Factory.GetStockLinkManager(context.CpyId);
            if (ftrManager != null) {
                var parameter = new StockInfoImportParameters(barProcessList) { CpyId = context.CpyId, MetroContext = context, TrackId = trackId };
                if (ftrManager != null)
                    ftrManager.RunImport(parameter, null, LinkHelper.GetFormImportInitializer(), ElnoRa.Link.DllFile.GetDllFileInitializer()); //should not run in ShowDialog mode but only in Thread.Start mode for synchronous usage
                result = parameter.PcsStockInfoList;
                return parameter.CheckResult;
            }
            return ValidationError.NoStockInterface;
        }

        #endregion

        #region Lib

        /// <summary>
        /// True only when an external stock link id is configured (greater than 0) and the factory
        /// supplies a manager for the company.
        /// </summary>
        internal static bool HasStockInfoInterface(int cpyId) {
            return Param.StockLinkId > 0 && Link_Factory.GetStockLinkManager(cpyId) != null;
        }

        /// <summary>
        /// Needs the SuppliesManagement module, stock management on the current company and no
        /// external stock link. Because StockLinkId must be &lt;= 0 here but &gt; 0 in
        /// HasStockInfoInterface, the two checks are never both true at the same time.
        /// </summary>
        internal static bool HasPlmStock() {
            return ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement && Param.StockLinkId<=0;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal built by
        /// concatenation. A null input returns null, which string concatenation then writes as
        /// nothing, giving ''.
        /// </summary>
        private static string EscapeSql(string value) {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Builds the stock lookup command for one piece in one of two ways. If StockInfo entries
        /// keyed by id are given and the list is non-empty, it builds a script of literal inserts
        /// into #tabStockInfo followed by a join on TRACKING. Otherwise it builds a PMACH_STOCK
        /// query fed by a list parameter of (heat number, material, formatted length) triples.
        /// </summary>
        internal static DbCommand GetDbstbTrackingIdCommand(PcsStockInfoList bradavanPcsStockInfoList, int pcsId, Unite unit, Dictionary<string, StockInfo> bradavanStockInfoWithIds = null) {
            string sql = null;
            IEnumerable<TabGenericStringStringString> queryParam = null;
            if (bradavanPcsStockInfoList != null && bradavanPcsStockInfoList.Count > 0) {
                int decFormat = Param.PieceFormat;
                var dec = Param.LibDec;
                var decType = Param.DecimalType;
                // Lengths and widths are shown in the given unit, with Param's piece format and
                // decimals.
                var convertUnit = new UnitConverter(decFormat, dec, unit, MeasurementType.Volume);
                if (bradavanStockInfoWithIds != null && bradavanStockInfoWithIds.Count > 0) {
                    //If stocks have been retrieved from Tracking ids, the links has to be recreated the same way
                    sql = "DECLARE @iDateTime datetime ;" + Environment.NewLine;
                    // The script does not create #tabStockInfo, so that table must already exist
                    // on the connection when the command runs.
                    foreach (var si in bradavanStockInfoWithIds) {
                        // Each dimension becomes the converted value, a space and the translated
                        // unit label, trimmed, as in "<value> <unit>". A StockInfo with a null
                        // Length or Width throws InvalidOperationException here.
                        string strLength = (StringFunctions.StringToRowFilter(convertUnit.SetVal(si.Value.Length.Value)) + " " + Traduction.TradWord(convertUnit.sLibUnit())).ToTrim();
                        string strWidth = (StringFunctions.StringToRowFilter(convertUnit.SetVal(si.Value.Width.Value)) + " " + Traduction.TradWord(convertUnit.sLibUnit())).ToTrim();

                        sql += "INSERT INTO #tabStockInfo SELECT '" + EscapeSql(si.Key) + "','" + EscapeSql(si.Value.HeatNumber)
                            + "','" + EscapeSql(si.Value.Profile) + "','" + EscapeSql(si.Value.Material) + "','" + EscapeSql(si.Value.Treatment) + "','"
                            + EscapeSql(si.Value.Storage) + "','" + EscapeSql(si.Value.Location) + "','" + EscapeSql(strLength) + "','" + EscapeSql(strWidth) + "','" + EscapeSql(si.Value.PlateOffcut) + "', @iDateTime);"
                            + Environment.NewLine;
                    }
                    // Strips the trailing line break so that exactly one newline separates the
                    // inserts from the SELECT.
                    sql = sql.TrimEnd(',', '\r', '\n');
                    // The SELECT returns rows ordered by Match_Level, then tracking date, then
                    // delivery date, all ascending. Dimension comparisons allow a 0.01 margin.
                    sql = sql + Environment.NewLine + " SELECT DISTINCT ID_PROC,#tabStockInfo.Match_Level,#tabStockInfo.HEAT_NUMBER as HEAT_NUMBER,#tabStockInfo.MAT_NAME as MAT_NAME, #tabStockInfo.Length as MAXLENGTH, #tabStockInfo.Width as MAXWIDTH,#tabStockInfo.PRF_NAME as PRF_NAME,format(Trk.DateTime, 'yyyy-MM-dd HH:mm:ss', 'fr-FR') as TrkDateTime,Trk.Quantity,Trk.Used as TrkUsed,#tabStockInfo.DATETIME_DELIVERY_LOCAL as DLDateTime, #tabStockInfo.QTY as DLQty, #tabStockInfo.USED as DLUsed,TRT_NAME,Str.STR_NAM as STR_NAME,#tabStockInfo.TRT_NAME AS SI_TRT_NAM,#tabStockInfo.STR_NAM AS SI_STR_NAM,  #tabStockInfo.TRK_ID, #tabStockInfo.LOC_NAM AS SI_LOC_NAM,TrkLoc.LOC_NAM, #tabStockInfo.PLO_NAME as PLO_NAME, #tabStockInfo.PLO_ID as PLO_ID FROM TRACKING as Trk INNER JOIN#tabStockInfo ON(Trk.Heat_Number = #tabStockInfo.HEAT_NUMBER OR Trk.ID_TRK = #tabStockInfo.TRK_ID) INNER JOINSTRUCTURE_MAT on STRUCTURE_MAT.ID_MAT = Trk.ID_MAT INNER JOIN STRUCTURE_PRF ON STRUCTURE_PRF.ID_PRF = Trk.ID_PRF LEFT JOINSTRUCTURE_LOC as TrkLoc ON(TRK.ID_LOC = TrkLoc.ID_LOC) LEFT JOIN STRUCTURE_STR as Str ON(CASE  WHEN #tabStockInfo.LOC_ID <= 0 THEN(select impT.ID_STR from dbo.IMPORT_LOCATION_TABLE impT where impT.EX_ID_STR = #tabStockInfo.STR_ID and impT.CPY_ID = ) ELSE CASE WHEN #tabStockInfo.LOC_ID <= 1 THEN(select impT.ID_STR from dbo.IMPORT_LOCATION_TABLE impT where impT.EX_ID_STR = #tabStockInfo.STR_ID and impT.CPY_ID = )ELSE TrkLoc.ID_STR END END = Str.ID_STR)LEFT JOIN STRUCTURE_TRT as TRT ON(Trk.ID_TRT = TRT.ID_TRT) WHERE Trk.TRK_NAM<> 'Outputvirt' AND STRUCTURE_PRF.PRF_NAM = #tabStockInfo.PRF_NAME AND#tabStockInfo.MAX_LENGTH >= (case when STRUCTURE_MAT.ID_MAT = '1' then Float_Min() else cast(#tabStockInfo.LENGTH as float) END) and #tabStockInfo.MAX_WIDTH >= (case when STRUCTURE_MAT.ID_MAT = '1' then Float_Min() else cast(#tabStockInfo.WIDTH as float) END) AND[#tabStockInfo].TRT_ID = coalesce(Trk.ID_TRT, -1) and[#tabStockInfo].STR_ID = (case when Str.ID_STR is not null then case when (select COUNT(*) from STRUCTURE_TRT where ID_TRT = coalesce(Trk.ID_TRT, -1)) = 1 then Str.ID_STR else '0' END else 0 END)  AND (#tabStockInfo.TRK_ID IS NOT NULL OR(([ID_PCS] is null) and (Trk.ID_TRK IS NULL OR (TRK.ID_TQU IS NULL AND TRK.ID_TDT is NULL) ) ) ) and  not( case when STRUCTURE_MAT.ID_MAT = '1' then Float_Min() else cast(#tabStockInfo.LENGTH as float)  END<=(case when STRUCTURE_MAT.ID_MAT = '1' then Float_Min() else Trk.TRK_LEN end)+0.01 and  case when STRUCTURE_MAT.ID_MAT = '1' then Float_Min() else cast(#tabStockInfo.WIDTH as float) END <= (case when STRUCTURE_MAT.ID_MAT = '1' then Float_Min() else Trk.TRK_WDT end)+0.01 and ([#tabStockInfo].MAT_NAME<> 'CUIVRE' AND STRUCTURE_PRF.PRF_NAM <> '1RD' AND STRUCTURE_PRF.PRF_FAMILLE <> 'I'))    ORDER BY #tabStockInfo.Match_Level ASC,TrkDateTime ASC,DLDateTime ASC;";
                }
                else {
                    // Only stock entries belonging to pcsId are used. If none match, the list
                    // parameter is empty.
                    var psis = bradavanPcsStockInfoList.Where(psi => psi.PcsId == pcsId);
                    // Duplicate StockInfo entries are dropped before they are turned into triples,
                    // so each distinct entry is sent once.
                    queryParam = psis.SelectMany(psi => psi.StockInfos).Distinct().Select(sis =>
                    {
                        var length = (StringFunctions.StringToRowFilter(convertUnit.SetVal(sis.Length.Value)) + " " + Traduction.TradWord(convertUnit.sLibUnit())).ToTrim();
                        return new TabGenericStringStringString(sis.HeatNumber, sis.Material, length);
                    });
                }
            }
            else {
                // A null or empty stock list leads to an empty parameter list. The ids dictionary
                // is then ignored, because sql is never built.
                queryParam = new List<TabGenericStringStringString>();
            }
            // The literal script is returned only when the dictionary path actually produced SQL.
            // In every other case the list-parameter query below is used.
            if (bradavanStockInfoWithIds != null && bradavanStockInfoWithIds.Count > 0 && !String.IsNullOrWhiteSpace(sql))
                return ConnexionManager.PlmMain.GetCommand(sql);
            // Selects PMACH_STOCK rows whose concatenated tracking heat number and material appear
            // in the function's output for @PsiTrkIdNameLength. Only rows with no piece and no TQU
            // or TDT link on the tracking qualify. Rows are ordered by tracking date, then
            // delivery date. Delivery data comes from the TQU_TDT rows with ID_TQT = 1, joined
            // optionally.
            DbCommand cmdStock = ConnexionManager.PlmMain.GetCommand("SELECT DISTINCT t.TRK_ID, t.HEAT_NUMBER as HEAT_NUMBER,MAT_NAME, Trk.TRK_LEN as MAXLENGTH, Trk.TRK_WDT as MAXWIDTH, PRF_NAM , format(t.DateTime, 'yyyy-MM-dd HH:mm:ss', 'fr-FR') as TrkDateTime, t.Quantity, t.Used as TrkUsed, format(DL.DateTime, 'yyyy-MM-dd HH:mm:ss', 'fr-FR') as DLDateTime, DL.Quantity as DLQty, DL.Used as DLUsed, TRT_NAME, LOC_NAM, PLO_NAM FROM PMACH_STOCK t LEFT JOIN STRUCTURE_TRT ON t.ID_TRT = STRUCTURE_TRT.ID_TRT INNER JOIN STRUCTURE_MAT ON STRUCTURE_MAT.ID_MAT = t.ID_MAT INNER JOIN STRUCTURE_PRF on STRUCTURE_PRF.ID_PRF = t.ID_PRF INNER JOIN STRUCTURE_LOC ON t.ID_LOC = STRUCTURE_LOC.ID_LOC INNER JOIN PMACH_STOCK Trk ON t.ID_TRK = Trk.ID_TRK LEFT JOIN PMACH_STOCK PLO ON t.ID_PLO = PLO.ID_TRK LEFT JOIN (SELECT * FROM TQU_TDT WHERE TQU_TDT.ID_TQT = 1) DL ON DL.ID_TRK = t.ID_TRK WHERE CONCAT(Trk.HEAT_NUMBER, MAT_NAME) IN (SELECT * FROM [dbo].[fn_GenericListToTabStringStringString](@PsiTrkIdNameLength)) AND ((t.ID_PCS IS NULL) AND (TRK.ID_TQU IS NULL AND TRK.ID_TDT IS NULL)) and not(Trk.TRK_LEN <= Trk.TRK_LEN+0.01 and Trk.TRK_WDT <= Trk.TRK_WDT+0.01 AND([MAT_NAME] <> 'CUIVRE' AND PRF_NAM <> '1RD' AND PRF_FAMILLE <> 'I')) ORDER BY TrkDateTime ASC, DLDateTime ASC;");
            // The placeholder name must match the one used in the query text above.
            ConnexionManager.PlmMain.AddGenericListParameter(cmdStock, "@PsiTrkIdNameLength", queryParam);
            return cmdStock;
        }

        /// <summary>
        /// Builds a script that creates #tabNumbers, fills only its Track_Id column with each
        /// distinct heat number in the dictionary, and returns every TRACKING row whose HEAT_NUMBER
        /// matches one of them. The dictionary keys are not used here, and repeated heat numbers
        /// are sent once.
        /// </summary>
        internal static DbCommand GetTrackingCommand(Dictionary<string, StockInfo> bradavanStockInfoWithIds) {
            string sql = null;
            var listIds = bradavanStockInfoWithIds.Values.Select(si => si.HeatNumber).Distinct().ToList();

            sql = "CREATE TABLE #tabNumbers (Track_Id VARCHAR(50), PRF_NAME VARCHAR(50), MAT_NAME VARCHAR(50), Length VARCHAR(15), Width VARCHAR(15), PLO_NAME VARCHAR(50), STR_NAM VARCHAR(50), TRT_NAME VARCHAR(50), LOC_NAM VARCHAR(50), PLO_ID INT, STR_ID INT, PRF_ID INT, MAT_ID INT, LOC_ID INT)" + Environment.NewLine;
            sql += "INSERT INTO #tabNumbers (Track_Id) VALUES ";
            if (listIds.Any()) {
                foreach (var hn in listIds) {
                    sql = sql + "('" + EscapeSql(hn) + "'),";
                }
                // Drops the comma after the last tuple: ids A and B give "VALUES ('A'),('B')".
                sql = sql.TrimEnd(',');
            }
            // The SELECT follows in the same script, so the temp table and the query run within
            // one command.
            sql = sql + Environment.NewLine + "SELECT Trk.* FROM TRACKING Trk INNER JOIN #tabNumbers ON Trk.HEAT_NUMBER = #tabNumbers.Track_Id;";
            return ConnexionManager.PlmMain.GetCommand(sql);
        }

        #endregion
    }
}
