/*
 * Reads, counts, deletes and saves Processing_Monitor data by building SQL text in code, binding
 * parameters through ConnexionManager helpers, and wrapping the filled SP_DataTable in a
 * Processing_Monitor_Table or returning it as a DataTable. Several loaders send one
 * multi-statement batch. That batch fills session temp tables such as #TABLE and #GROUP_BY before
 * its last SELECT returns the rows. The static adapter daProcessing_Monitor is set by some loaders
 * and read by Save, so Save writes through the adapter left by the most recent loader that set it.
 * Column lists repeated per mode are generated by loops from 1 to c.ModeNumbers, so result shapes
 * depend on that value.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using ZalneBex.Enums;

namespace NormeLin.Plm.Feedback.Processing_Monitor
{
    /// <summary>
    /// All members are static. The only state kept between calls is the adapter field below, so the
    /// order of loads and saves matters.
    /// </summary>
    public static class Processing_Monitor_Factory
    {
        /// <summary>
        /// GetEmpty, GetAll and GetByFfcId hand this field by ref to the connection helper.
        /// GetByMefId, GetByObjIds, GetByPcsIds and GetBarsDeltaQty overwrite it with the adapter
        /// their load returns. Save passes it to SaveTable. A table should therefore be saved
        /// before another of these loads replaces the adapter.
        /// </summary>
        static DbDataAdapter daProcessing_Monitor;

        /// <summary>
        /// Gives a table with the Processing_Monitor columns and no rows. Passing the adapter by
        /// ref lets the helper set or reuse the shared field, so a later Save can write rows added
        /// to this table.
        /// </summary>
        public static Processing_Monitor_Table GetEmpty()
        {
            return new Processing_Monitor_Table(ConnexionManager.PlmMain.GetEmptyDataTable(c.Processing_Monitor, ref daProcessing_Monitor));
        }

        /// <summary>
        /// Loads through the helper's GetSPAll for c.Processing_Monitor, again handing over the
        /// shared adapter by ref so Save can reuse it.
        /// </summary>
        public static Processing_Monitor_Table GetAll()
        {
            return new Processing_Monitor_Table(ConnexionManager.PlmMain.GetSPAll(c.Processing_Monitor, ref daProcessing_Monitor));
        }

        /// <summary>
        /// Returns one row per FfcId, LdgId and PcsId for bars whose WorkNestBar FfcStatus is 3,
        /// each with a begin and end time chosen per row. Both arguments are optional narrowing
        /// filters, and their defaults leave the query unfiltered.
        /// </summary>
        public static Processing_Monitor_Table GetAllProcessingMonitorForGapComputation(DateTime? endOfProduction = default, int workstationId = -1)
        {
            var welcomeToTheNexus = string.Empty;
            welcomeToTheNexus += @"SELECT pmo.FfcId" + Environment.NewLine;
            welcomeToTheNexus += @"		, pmo.LdgId" + Environment.NewLine;
            welcomeToTheNexus += @"		, pmo.PcsId" + Environment.NewLine;
            // When FfcUnits is below Qty, the aggregated piece times from the derived table are
            // kept; otherwise the bar's WorkNestBar BeginDate and EndDate replace them. For
            // example, FfcUnits 3 with Qty 5 keeps the monitor times, while FfcUnits 5 with Qty 5
            // uses the WorkNestBar dates.
            welcomeToTheNexus += @"		,NestbarBegin=CASE WHEN FfcUnits<Qty THEN pmo.NestbarBegin ELSE wkn.BeginDate END "  + Environment.NewLine;
            welcomeToTheNexus += @"		, NestbarEnd=CASE WHEN FfcUnits<Qty THEN pmo.NestbarEnd ELSE wkn.EndDate END "  + Environment.NewLine;
            // The derived table collapses monitor rows per bar, load and piece. It takes the
            // earliest DateBeginProcessing and the latest DateEndProcessing among the
            // Misc_FeOperation rows joined to them.
            welcomeToTheNexus += @"FROM(SELECT FfcId, LdgId, PcsId, NestbarBegin=Min(mef.DateBeginProcessing), NestbarEnd=Max(mef.DateEndProcessing)" + Environment.NewLine;
            welcomeToTheNexus += @"    FROM Processing_Monitor PMO" + Environment.NewLine;
            welcomeToTheNexus += @"    INNER JOIN Misc_FeOperation mef ON mef.MefId = pmo.MefId" + Environment.NewLine;
            welcomeToTheNexus += @"    GROUP BY FfcId, LdgId, PcsId" + Environment.NewLine;
            welcomeToTheNexus += @"        ) PMO" + Environment.NewLine;
            welcomeToTheNexus += @"    INNER JOIN WorkNestBar WKN ON WKN.FfcId = pmo.FfcId" + Environment.NewLine;
            welcomeToTheNexus += @"    -- inner join FabricationFantomBar AS FFC ON FFC.FfcId = PMO.FfcId" + Environment.NewLine;
            // MVT is a LEFT JOIN limited to MvpTypId 1, so bars without such a movement still
            // appear. Once the workstation filter below is added, MVT.MvpMacId must match, and
            // those bars drop out.
            welcomeToTheNexus += @"    LEFT  JOIN Fabrication_MouvementProd AS MVT ON MVT.FfcId = PMO.FfcId AND MVT.MvpTypId = 1" + Environment.NewLine;
            welcomeToTheNexus += @"WHERE wkn.FfcStatus=3" + Environment.NewLine;
            // A null date, or one not later than DateTime.MinValue, leaves the day filter out
            // entirely.
            if (endOfProduction != null && endOfProduction > DateTime.MinValue)
            {
                // Adding 0.9999 to a datetime in SQL Server adds that fraction of a day. With
                // @ENDDATE at midnight, the window therefore runs to about 23:59:51 of the same
                // day. A value with a time part shifts the whole window to start at that time.
                welcomeToTheNexus += @" AND wkn.ENDDATE BETWEEN @ENDDATE AND @ENDDATE + 0.9999" + Environment.NewLine;
            }
            // Only a positive id filters. The default -1, or zero, means any workstation.
            if (workstationId > 0)
            {
                welcomeToTheNexus += @" AND MVT.MvpMacId = @MvpMacId" + Environment.NewLine;
            }

            var commandStringPcsNum = ConnexionManager.PlmMain.GetCommand(welcomeToTheNexus);

            // These parameter conditions must stay identical to the text conditions above. A
            // variable used in the text but not bound makes SQL Server reject the batch.
            if (endOfProduction != null && endOfProduction > DateTime.MinValue)
            {
                ConnexionManager.PlmMain.AddDateTimeParameter(commandStringPcsNum, "ENDDATE", endOfProduction);
            }

            if (workstationId > 0)
            {
                ConnexionManager.PlmMain.AddIntParameter(commandStringPcsNum, "MvpMacId", workstationId);
            }

            SP_DataTable dtPcsNum = null;
            // The adapter built here is not stored in daProcessing_Monitor, so a Save after this
            // load writes through whatever adapter was stored earlier.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(commandStringPcsNum, ref dtPcsNum);
            return new Processing_Monitor_Table(dtPcsNum);
        }

        /// <summary>
        /// Cette methode permet l'accès au processing monitor
        /// depuis l'ffcId.
        /// </summary>
        /// <param name="nesId"> Est l'identifiant du debit </param>
        /// <returns></returns>
        public static Processing_Monitor_Table GetByNesId(int nesId)
        {
            // Selects monitor rows whose PieceCalculation FfcId equals the argument and whose
            // PcsOptSntId is not 2. The joins to Misc_FeOperation, PieceCalculation and
            // Lot_Inventory_List are all inner, so a monitor row missing any of them is dropped.
            // The adapter is not kept for Save.
            var welcomeToTheNexus = string.Empty;
            welcomeToTheNexus += @"SELECT" + Environment.NewLine;
            welcomeToTheNexus += @"PMO.PcsId," + Environment.NewLine;

            // Each mode column ends with a comma because fixed columns follow; only the last
            // column, MvmProcessDone, has none. With c.ModeNumbers equal to 2, this emits
            // MejOpeStatus1 and MejOpeStatus2, each followed by a comma.
            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += @"    MejOpeStatus" + i + "," + Environment.NewLine;
            }

            // Apart from NBP, returned as PcsBillQty, the columns are unqualified. Each name must
            // therefore exist in only one of the joined tables, or SQL Server reports an ambiguous
            // column.
            welcomeToTheNexus += @"NBP AS PcsBillQty" + "," + Environment.NewLine;
            welcomeToTheNexus += @"DbSFx" + "," + Environment.NewLine;
            welcomeToTheNexus += @"DbSFy" + "," + Environment.NewLine;
            welcomeToTheNexus += @"FxL" + "," + Environment.NewLine;
            welcomeToTheNexus += @"FxW" + "," + Environment.NewLine;
            welcomeToTheNexus += @"CmpMatSyCode" + "," + Environment.NewLine;
            welcomeToTheNexus += @"CptRaw" + "," + Environment.NewLine;
            welcomeToTheNexus += @"CptRawUnit" + "," + Environment.NewLine;
            welcomeToTheNexus += @"Long" + "," + Environment.NewLine;
            welcomeToTheNexus += @"Width" + "," + Environment.NewLine;
            welcomeToTheNexus += @"DateCreated" + "," + Environment.NewLine;
            welcomeToTheNexus += @"DateBeginProcessing" + "," + Environment.NewLine;
            welcomeToTheNexus += @"DateEndProcessing" + "," + Environment.NewLine;
            welcomeToTheNexus += @"MecMacNumMode" + "," + Environment.NewLine;
            welcomeToTheNexus += @"FfcCounter" + "," + Environment.NewLine;
            welcomeToTheNexus += @"MvpStatus" + "," + Environment.NewLine;
            welcomeToTheNexus += @"DbSqty" + "," + Environment.NewLine;
            welcomeToTheNexus += @"WspZpId" + "," + Environment.NewLine;
            welcomeToTheNexus += @"MefImpRefEpl" + "," + Environment.NewLine;
            welcomeToTheNexus += @"MefStatus" + "," + Environment.NewLine;
            welcomeToTheNexus += @"MvmProcessDone " + "  " + Environment.NewLine;
            welcomeToTheNexus += @"FROM Processing_Monitor PMO " + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN Misc_FeOperation MEF " + Environment.NewLine;
            welcomeToTheNexus += @"ON MEF.MefId=PMO.MefId " + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN PieceCalculation PCS " + Environment.NewLine;
            welcomeToTheNexus += @"ON PCS.PcsId = PMO.PcsId" + "  " + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN Lot_Inventory_List LNV " + Environment.NewLine;
            welcomeToTheNexus += @"ON LNV.LilId=MEF.MefLilNum " + Environment.NewLine;
            welcomeToTheNexus += @"WHERE PCS.PcsOptSntId <>2" + Environment.NewLine;
            welcomeToTheNexus += @" AND PCS.FfcId = @NesId" + Environment.NewLine;

            var commandStringPcsNum = ConnexionManager.PlmMain.GetCommand(welcomeToTheNexus);
            ConnexionManager.PlmMain.AddIntParameter(commandStringPcsNum, "@NesId", nesId);
            SP_DataTable dtPcsNum = null;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(commandStringPcsNum, ref dtPcsNum);
            return new Processing_Monitor_Table(dtPcsNum);

        }

        /// <summary>
        /// Cette methode permet l'accès au processing monitor
        /// depuis l'ffcId.
        /// </summary>
        /// <param name="bradavanFfcId"> Sont les identifiants des debits dans la table FABRICATIONFANTOMBAR </param>
        /// <returns></returns>
        public static Processing_Monitor_Table GetByFfcId(List<int> bradavanFfcId)
        {
            // Calls Sp_PlmFfc_GetByFfcId with a flat name/value array: the parameter name first,
            // then the whole list as its value. The shared adapter goes by ref so the helper can
            // set or reuse it.
            return new Processing_Monitor_Table(ConnexionManager.PlmMain.GetSP(ref daProcessing_Monitor, "Sp_PlmFfc_GetByFfcId", new object[] { "@BradavanFfcId", bradavanFfcId }));
        }

        public static Processing_Monitor_Table GetBarProcessingByMefId(int mefId)
        {
            // Sends a two-statement batch. The first SELECT INTO creates the session temp table
            // #TABLE from the monitor rows of one Misc_FeOperation; the second reads it back with
            // some columns renamed. Both run in one command, so #TABLE still exists when the
            // second statement reads it. The adapter is not stored for Save.
            string welcomeToTheNexus = string.Empty;
            welcomeToTheNexus += @"DECLARE @CurrentPieceUniqueID INT = 0" + Environment.NewLine;
            welcomeToTheNexus += @"DECLARE @CurrentFilePath NVARCHAR(MAX) = '' " + Environment.NewLine;
            welcomeToTheNexus += @"DECLARE @Passes INT = 0" + Environment.NewLine;
            // Columns cast from '' or 0 get a fixed type, for example DECIMAL(18,3) for
            // ProcessedRaw, even though the query puts no data in them. MefPfcDone is 1 exactly
            // when PcsOptSntId is 0, and NBP is returned twice, as PcsQty and NeededRaw.
            welcomeToTheNexus += @"SELECT FfcId
										, LdgId
										, PcsId
                                        , PcsInd
										, MefStatus
                                        , FfcCounter
										, MefImpRefEpl
                                        , WspZpId
										,IIF(PieceCalculation.PcsOptSntId=0,1,0)AS MefPfcDone
                                        ,CmpMatSyCode=CAST('' as NVARCHAR(500))
										,CmpMatSyName=CAST('' as NVARCHAR(500))
										,DbSFx AS FfcFxL
										,DbSFy AS FfcFxW
										,CptRaw AS PcsRaw
										,CptRawUnit AS PcsRawUnit
										,[Long]
										,[Width]
										, OpeName
										, MefTmsSpeed
										,DbSqty as DbSqty
										,NBP as PcsQty
										,NBP as NeededRaw
										,MefCode
                                        ,OperatorNames=CAST('' AS NVARCHAR(50))
                                        ,MefTmsComputed=CAST(0 AS DECIMAL(18,3))
                                        ,ProcessedRaw=CAST(0 AS DECIMAL(18,3))
                                        ,ProcessQty=CAST(0 AS DECIMAL(18,3)) 
                                        ,DbSqty AS MefSqty
                                        ,MecMacNumMode
                                        ,CST.Sct_LongName AS CstName
                                        ,PcsOptSntId=CAST(0 AS INT)
                                        ,FaFile=CAST('' AS NVARCHAR(max))
										, ModeQty=CAST(0 AS INT)

										, MvpStatus" + Environment.NewLine;
            // Adds one status column per mode, for i from 1 to c.ModeNumbers. Each starts with a
            // comma because MvpStatus comes just before them.
            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += @"    , MejOpeStatus" + i + Environment.NewLine;
            }

            // The joins to ATS_CMPMAT, the operation range, stickers, the operation and the lot
            // list are inner, so a monitor row missing any of them is not copied. The station and
            // FabricationFantomBar joins are LEFT and keep the row.
            welcomeToTheNexus += @"                                INTO #TABLE"  + Environment.NewLine;
            welcomeToTheNexus += @"										FROM Processing_Monitor PMO" + Environment.NewLine;
            welcomeToTheNexus += @"                                        INNER JOIN  PieceCalculation ON PieceCalculation.PcsId = PMO.PcsId" + Environment.NewLine;
            welcomeToTheNexus += @"                                        INNER JOIN  Misc_FeOperation MEF ON MEF.MefId = PMO.MefId" + Environment.NewLine;
            welcomeToTheNexus += @"										INNER JOIN  ATS_CMPMAT AS CMP ON CMP.CmpMatId = MEF.MefCmpId" + Environment.NewLine;
            welcomeToTheNexus += @"										INNER JOIN  FE_OPERATION_RANGE AS OPERATION_RANGE ON MEF.MefOpeRank = OPERATION_RANGE.OpeRank" + Environment.NewLine;
            welcomeToTheNexus += @"										INNER JOIN  ATS_Stickers AS st ON st.sct_id = mef.MefSctId" + Environment.NewLine;
            welcomeToTheNexus += @"										INNER JOIN  FE_OPERATION AS OPE ON OPERATION_RANGE.OpeId = OPE.OpeId" + Environment.NewLine;
            welcomeToTheNexus += @"                                        INNER JOIN Lot_Inventory_List LNV ON LNV.LilId = MEF.MefLilNum" + Environment.NewLine;
            welcomeToTheNexus += @"                                        LEFT  JOIN  ATS_STATIONS CST ON CST.Sct_Id = Mef.MefPfcNum" + Environment.NewLine;
            welcomeToTheNexus += @"											LEFT JOIN FabricationFantomBar AS FFC ON FFC.FfcId = PMO.FfcId" + Environment.NewLine;
            welcomeToTheNexus += @"										WHERE  MEF.MefId = @MefId" + Environment.NewLine;
            // This IIF is 1 only when PcsOptSntId is 0, so the filter keeps exactly the pieces
            // whose MefPfcDone column above is 1.
            welcomeToTheNexus += @"										AND  IIF(PieceCalculation.PcsOptSntId=0, 1,0)=1	" + Environment.NewLine;


            // The semicolon ends the SELECT INTO before the read-back statement begins.
            welcomeToTheNexus += @" ;  " + Environment.NewLine;

            welcomeToTheNexus += @"SELECT " + Environment.NewLine;
            welcomeToTheNexus += @"PMO.MefPfcDone " + Environment.NewLine;
            welcomeToTheNexus += @",PMO.FfcId" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.LdgId" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.PcsId" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.PcsInd" + Environment.NewLine;
            welcomeToTheNexus += @" ,PMO.MefStatus" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.FfcCounter" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.MefImpRefEpl" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.WspZpId" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.CmpMatSyCode" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.CmpMatSyName" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.FfcFxL" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.FfcFxW" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.PcsRaw" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.PcsRawUnit" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.Long" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.Width" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.OpeName" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.MefTmsSpeed" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.DbSqty" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.PcsQty" + Environment.NewLine;
            // The read-back renames four columns: NeededRaw to PcsNeeded, MefTmsComputed to
            // MefTmsToCompute, ProcessedRaw to PcsProcessed and ProcessQty to PcsDone. Code
            // reading the returned table must use the new names.
            welcomeToTheNexus += @",PMO.NeededRaw AS PcsNeeded" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.MefCode" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.OperatorNames" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.MefTmsComputed AS MefTmsToCompute" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.ProcessedRaw AS PcsProcessed" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.ProcessQty AS PcsDone" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.MefSqty" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.CstName" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.PcsOptSntId" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.FaFile" + Environment.NewLine;
            welcomeToTheNexus += @",PMO.ModeQty " + Environment.NewLine;

            // Appends the per-mode columns read back from #TABLE, one pass for each i from 1 to
            // c.ModeNumbers.
            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += @",PMO.MvpStatus" + Environment.NewLine;
                welcomeToTheNexus += @",PMO.MejOpeStatus" + i + "" + Environment.NewLine;
            }
            welcomeToTheNexus += @"FROM #TABLE PMO	" + Environment.NewLine;

            var commandStringPcsNum = ConnexionManager.PlmMain.GetCommand(welcomeToTheNexus);
            ConnexionManager.PlmMain.AddIntParameter(commandStringPcsNum, "@MefId", mefId);
            SP_DataTable dtPcsNum = null;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(commandStringPcsNum, ref dtPcsNum);
            return new Processing_Monitor_Table(dtPcsNum);

        }

        /// <summary>
        /// Cette methode retourne les informations requises
        /// a l'affichage du taux de completion de la Machine et CNC dans le processing time
        /// </summary>
        /// <param name="mefId"> L'identifiant de la passe de pièces a afficher  </param> 
        /// <returns></returns>
        public static Processing_Monitor_Table GetByMefId(int mefId)
        {
            // Builds a batch in steps. #TABLE collects monitor rows for one operation, or for the
            // current company when mefId is not positive. #TABLE1 adds station, sticker and
            // operation labels. #GROUP_BY holds summary rows. The final SELECT joins detail rows
            // to their summary.
            string welcomeToTheNexus = string.Empty;

            // @cncModeEnabled is declared in the SQL text only when there is no mef id, because
            // it is read only by the company-wide WHERE branch below.
            if (mefId <= 0)
            {
                // The flag from LocalSettings is written into the SQL text as the literal 1 or 0,
                // so it needs no bound parameter.
                welcomeToTheNexus = string.Empty;
                welcomeToTheNexus += $"DECLARE @cncModeEnabled BIT = {(Core.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0)}" + Environment.NewLine;
            }

            welcomeToTheNexus += @"SELECT" + Environment.NewLine;
            welcomeToTheNexus += @"  PMO.MefImpRefEpl " + Environment.NewLine;
            welcomeToTheNexus += @" , PMO.WspZpId" + Environment.NewLine;
            welcomeToTheNexus += @" , FfcId" + Environment.NewLine;
            welcomeToTheNexus += @" , LdgId" + Environment.NewLine;
            welcomeToTheNexus += @" , PMO.MefId" + Environment.NewLine;
            welcomeToTheNexus += @" , PcsId" + Environment.NewLine;
            welcomeToTheNexus += @" , MefCode" + Environment.NewLine;
            welcomeToTheNexus += @" , LNV.LilRefUse" + Environment.NewLine;
            welcomeToTheNexus += @" , CmpMatSyCode" + Environment.NewLine;
            welcomeToTheNexus += @" , CmpMatSyName" + Environment.NewLine;
            welcomeToTheNexus += @" , OpeName" + Environment.NewLine;
            welcomeToTheNexus += @" , MefCptNum AS MchNum" + Environment.NewLine;
            welcomeToTheNexus += @" , NBP AS PcsQty" + Environment.NewLine;
            welcomeToTheNexus += @" , MefSqty As NeededRaw" + Environment.NewLine;
            // MefTmsSpeed takes computed time plus belt time, minus half the belt time weighted by
            // MefPfaRatio. It passes that through Func_DateMinToDays and rounds up. For example,
            // MefTmsComputed 30, MefTmsBelts 10 and MefPfaRatio 1 give 30 + 10 − 5 = 35 before the
            // function is applied.
            welcomeToTheNexus += @" , Ceiling(dbo.Func_DateMinToDays(MefTmsComputed+MefTmsBelts - MefTmsBelts*MefPfaRatio/2.0)) AS MefTmsSpeed" + Environment.NewLine;
            welcomeToTheNexus += @" , MEF.OpeId" + Environment.NewLine;
            welcomeToTheNexus += @" , DORREVIK.RawMaterialName" + Environment.NewLine;
            welcomeToTheNexus += @" , THICKNESS" + Environment.NewLine;
            welcomeToTheNexus += @" , PMO.PcsInd" + Environment.NewLine;

            // Adds one MejOpeStatus column per mode, for i from 1 to c.ModeNumbers, each led by a
            // comma because PcsInd precedes them.
            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += @"    , MejOpeStatus" + i + "  " + Environment.NewLine;
            }

            welcomeToTheNexus += @" , MefModBegin" + Environment.NewLine;
            welcomeToTheNexus += @" , MefStatus" + Environment.NewLine;
            welcomeToTheNexus += @" , MefResult" + Environment.NewLine;
            // SELECT INTO creates #TABLE for this session. The later statements of the same batch
            // read it, so the statement order cannot change.
            welcomeToTheNexus += @"  INTO #TABLE" + Environment.NewLine;
            welcomeToTheNexus += @"    FROM Processing_Monitor as PMO" + Environment.NewLine;
            welcomeToTheNexus += @"    INNER JOIN MISC_FEOPERATION AS MEF ON PMO.MefId = MEF.MefId" + Environment.NewLine;
            welcomeToTheNexus += @"    INNER JOIN ATS_CMPMAT AS CMP ON CMP.CmpMatId = MEF.MefCmpId" + Environment.NewLine;
            welcomeToTheNexus += @"    INNER JOIN FE_OPERATION_RANGE AS OPERATION_RANGE ON MEF.MefOpeRank = OPERATION_RANGE.OpeRank" + Environment.NewLine;
            welcomeToTheNexus += @"    INNER JOIN FE_OPERATION AS OPE ON OPERATION_RANGE.OpeId = OPE.OpeId" + Environment.NewLine;
            welcomeToTheNexus += @"    INNER JOIN PieceCalculation PCS ON PMO.PcsId = PCS.PcsId" + Environment.NewLine;
            welcomeToTheNexus += @"    INNER JOIN Lot_Inventory_List LNV ON MEF.MefLilNum = lnv.LilId" + Environment.NewLine;
            // Stickers and raw material are LEFT joins, so rows without them stay in with NULL
            // names. The other joins are inner and drop a row that lacks a match.
            welcomeToTheNexus += @"    LEFT JOIN Ats_Stickers ST ON MefSctId=ST.sct_Id" + Environment.NewLine;
            welcomeToTheNexus += @"    LEFT JOIN  SP_RAWMATERIAL DORREVIK ON DORREVIK.RawID = PMO.PcsRawId" + Environment.NewLine;


            // A positive mefId selects exactly that operation. Otherwise rows are kept only when
            // both flags are 1 and the lot's CMP_ENTID equals the current company, so with either
            // flag off the query returns no rows.
            if (mefId > 0)
            {
                welcomeToTheNexus += @"  WHERE MEF.MefId = @ID_REF-MEF" + Environment.NewLine;
            }
            else
            {
                welcomeToTheNexus += @" WHERE @moduleCncEnabled = 1 AND @cncModeEnabled = 1" + Environment.NewLine;
                welcomeToTheNexus += @"AND LNV.CMP_ENTID = @companyId" + Environment.NewLine;
            }

			// #TABLE1 adds labels per operation. SetPgm joins up to three station names and adds a
			// name only when it differs from the one before, so A, A, B gives "A, B". CstName and
			// AssName use the long name unless it is null or empty. OpeCode is the sticker short
			// name, unless the sticker long name (or OPE.OpeCode when that is null) is empty; then
			// it is OpeName, or OpeName2 when OpeName is empty. OpeColor puts the sticker short
			// name and a dash before that value.
			welcomeToTheNexus += @"
		SELECT MvpStatus=dbo.FUNC_PROCESSING_MonitorStatus(MEF.MefId)
            , MEF.MefId
            , MEF.OpeName
            ,SetPgm=SM1.MecMacName + 
                    IIF(SM1.MecMacName=SM2.MecMacName,'',', '+SM2.MecMacName)+
                    IIF(SM2.MecMacName=SM3.MecMacName,'',', '+SM3.MecMacName)
            , CstName = IIF(ISNULL(CST.Sct_LongName, '') = '', CST.Sct_Name, CST.Sct_LongName) 
            , RawMaterialName
            , ThicknessName
            , AssName = IIF(ISNULL(aSS.Sct_LongName, '') = '', aSS.Sct_Name, aSS.Sct_LongName) 
            , OpeCode = IIF(ISNULL(st.sct_LongName, OPE.OpeCode)='', IIF(ISNULL(ope.OpeName, '')='', Ope.OpeName2, ope.OpeName), IIF(ISNULL(st.sct_LongName, OPE.OpeCode)='', IIF(ISNULL(ope.OpeName, '')='', Ope.OpeName2, ope.OpeName), ST.sct_ShortName))
            , OpeColor = st.Sct_ShortName + '-' + IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '', IIF(ISNULL(ope.OpeName, '')='', Ope.OpeName2, ope.OpeName), IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',  IIF(ISNULL(ope.OpeName, '')='', Ope.OpeName2, ope.OpeName), ST.sct_ShortName))
			, DORREVIK.* 
			INTO #TABLE1
			FROM #TABLE
			INNER JOIN MISC_FEOPERATION AS MEF ON MEF.MefId = #TABLE.MefId
			LEFT JOIN ats_stations as SM1 ON MefSM1=SM1.Sct_Id
			LEFT JOIN ats_stations AS SM2 ON MefSM2=SM2.Sct_Id
			LEFT JOIN ats_stations as SM3 ON MefSM3=SM3.Sct_Id
			LEFT JOIN Ats_Stickers ST ON MefSctId=ST.sct_Id
			LEFT JOIN ATS_STATIONS CST ON MefPfcNum = CST.Sct_Id 
			LEFT JOIN ATS_STATIONS Ass ON MefAsmNum = ASS.Sct_Id 
			WHERE MEF.MefId=#TABLE.MefId
			--WHERE PCSPRESENCE=1 
		;WITH CTE(LilRefUse) AS(
			SELECT LilRefUse
			FROM #TABLE
			GROUP BY LilRefUse)
		SELECT LilRefUse = CAST('FEEDBACK UTILISE '+CTE.LilRefUse +'[' +CAST(LNV.LilRefUse AS NVARCHAR(20))+']' AS NVARCHAR(100)) 
			, MefId = CAST(-1 AS INT)
			, OpeId=CAST(-1 AS INT)
			, LilWspWsaNum =CAST(-1 AS INT)
			, OpeCode=CAST('' AS NVARCHAR(100)) 
			, OpeColor=CAST('' AS NVARCHAR(200)) 
			, TC_ToSpeedSum=SUM(#TABLE.MefTmsComputed) 
			, TC_SpeedSum=SUM(#TABLE.MefTmsSpeed) 
			, ComputedSum=ROUND(SUM(TC_ToSpeedSum)*1.35,0)
			, ProgramedSum=SUM(TC_SpeedSum)
			, MchNum = 1
			, MachineTypRank
			INTO #GROUP_BY
			FROM #TABLE1 #TABLE
			LEFT JOIN MISC_FEOPERATION MEF ON #TABLE.MefId = MEF.MefId
			LEFT JOIN Lot_Inventory_List LNV ON MEF.MefLilNum = lnv.LilId
			LEFT JOIN CTE ON CTE.LilRefUse = #TABLE.LilRefUse
			GROUP BY MachineTypRank, CTE.LilRefUse, lnv.LilRefUse, MechineTypName, MachineTypCode
			INSERT INTO #GROUP_BY(LilRefUse,		MefId,	OpeId,	LilWspWsaNum,	OpeCode,	OpeColor,	TC_ToSpeedSum,	TC_SpeedSum,	ComputedSum,	ProgramedSum, MachineTypRank, MchNum)
			SELECT 	LilRefUse=CAST('TOTAL '+ MechineTypName + '(' + #TABLE.MachineTypCode+')' AS NVARCHAR(100))
					,MefId = CAST(-1 AS INT)
					,OpeId=CAST(-1 AS INT)
					,LilWspWsaNum =CAST(-1 AS INT)
					,OpeCode=CAST('' AS NVARCHAR(100))
					,OpeColor=CAST('' AS NVARCHAR(200))
					,TC_ToSpeedSum=SUM(MefTmsComputed)
					,TC_SpeedSum=SUM(MefTmsSpeed)
					,ComputedSum=ROUND(SUM(TC_ToSpeedSum)*1.35,0)
					,ProgramedSum=SUM(TC_SpeedSum)
					,MchNum = 2
					, MachineTypRank
			FROM #TABLE
			LEFT JOIN MISC_FEOPERATION MEF ON #TABLE.MefId = MEF.MefId
			LEFT JOIN Lot_Inventory_List LNV ON MEF.MefLilNum = lnv.LilId
			GROUP BY MachineTypRank, lnv.LilRefUse, MechineTypName, MachineTypCode

			INSERT INTO #GROUP_BY(LilRefUse,		MefId,	OpeId,	LilWspWsaNum,	OpeCode,	OpeColor,	TC_ToSpeedSum,	TC_SpeedSum,	ComputedSum,	ProgramedSum, MachineTypRank, MchNum)
			SELECT 		LilRefUse=CAST('TOTAL FEEDBACK' AS NVARCHAR(100))
						,MefId = CAST(-1 AS INT)
						,OpeId=CAST(-1 AS INT)
						,LilWspWsaNum =CAST(-1 AS INT)
						,OpeCode=CAST('' AS NVARCHAR(100))
						,OpeColor=CAST('' AS NVARCHAR(200))
						,TC_ToSpeedSum=SUM(MefTmsComputed)
						,TC_SpeedSum=SUM(MefTmsSpeed)
						,ComputedSum=ROUND(SUM(TC_ToSpeedSum)*1.35,0)
						,ProgramedSum=SUM(TC_SpeedSum)
						,MchNum = MachineTypRank
						, MachineTypRank
			FROM #TABLE #TABLE
			GROUP BY MachineTypRank, lnv.LilRefUse
		SELECT #TABLE.OpeId, #TABLE.AssName, #TABLE.RawMaterialName, ThicknessName, #TABLE.CstName, #TABLE.SetPgm, OpeCode, OpeColor, MefModBegin
		, Status=(SELECT (SELECT TOP 1 FcdStatus FROM FabricationFantomBarDetail WHERE #TABLE.MefId = FabricationFantomBarDetail.MefId ORDER BY FcdUpdated DESC) AS st FOR XML PATH(''))+ #TABLE.MefResult
        , #TABLE.MvpStatus
        , #TABLE.LilRefUse
        , #TABLE.MefId
        , lnv.LilRefUse
        , lnv.LilQuantity
        , lnv.LilQuantity / #TABLE.PcsQty * #TABLE.MefSqty AS MefSqty
        , #TABLE.MechineTypRank
        , Mth.MechineTypName
        , #TABLE.MachineTypName
        , Mth.MechineTypCode
        , #TABLE.MachineTypCode
        , #TABLE.MefCptNum
        , Libelle = CASE
						WHEN LilRefUse NOT LIKE 'USE%'
							THEN 'TOTAL ' + MechineTypName + '(' + GBY.MachineTypCode + ')'
						ELSE CAST('FEEDBACK UTILISE ' + #TABLE.LilRefUse + '[' + CAST(lnv.LilRefUse AS NVARCHAR(20)) + ']' AS NVARCHAR(100))
						END
				, GBY.TC_ToSpeedSum
				, GBY.TC_SpeedSum
				, GBY.ComputedSum
				, GBY.ProgramedSum
				, GBY.MchNum
				, GBY.MachineTypeName
				, #TABLE.NBP AS LilNbPcs
				, MefResult

	FROM #TABLE1 #TABLE
	LEFT  JOIN Lot_Inventory_List LNV ON #TABLE.LilRefUse = LNV.LilRefUse
	LEFT JOIN MISC_FEOPERATION MEF ON #TABLE.LilRefUse = MEF.MefLilNum
	LEFT JOIN MISC_FEOPERATION MEF ON MEF.MefOpeRank=OpeRank1
	INNER JOIN #GROUP_BY GBY ON GBY.LilRefUse= IIF(#TABLE.LilRefUse NOT LIKE 'USE%', MachineTypName + '(' + #TABLE.MachineTypCode + ')', #TABLE.LilRefUse)
						AND GBY.MchNum = ISNULL(MchNum , 1)
	WHERE MefModBegin  =(SELECT MAX(MefModBegin) FROM #TABLE)
	ORDER BY MACHINETYPRANK, LilRefUse,  MEF.MefTmsComputed DESC;";

            // The batch fills #GROUP_BY with three kinds of rows. There is one per lot use
            // labelled "FEEDBACK UTILISE <use>[<ref>]" with MchNum 1, and one per machine type
            // labelled "TOTAL <name>(<code>)" with MchNum 2. There are also "TOTAL FEEDBACK" rows
            // whose MchNum is the MachineTypRank. ComputedSum is the rounded sum multiplied by
            // 1.35, so a sum of 100 gives 135.
            var commandStringPcsNum = ConnexionManager.Default.GetCommand(welcomeToTheNexus);

            // Parameters follow the WHERE branch chosen above. @ID_REF-MEF is bound only for a
            // positive mefId. Otherwise @moduleCncEnabled reflects whether the
            // ProductionScheduling feature module is present, and @companyId comes from
            // CurrentCompany.ID.
            if (mefId > 0)
            {
                ConnexionManager.Default.AddParameter(commandStringPcsNum, "@ID_REF-MEF", DbType.Int32, mefId);
            }
            else
            {
                ConnexionManager.PlmMain.AddBooleanParameter(commandStringPcsNum, "@moduleCncEnabled", Core.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionScheduling));
                ConnexionManager.PlmMain.AddParameter(commandStringPcsNum, "@companyId", DbType.Int32, CurrentCompany.ID);
            }

            SP_DataTable dtPcsNum = null;
            // The result keeps only detail rows whose MefModBegin equals the latest in #TABLE,
            // ordered by machine rank, lot use and computed time descending. MefSqty is rescaled
            // as LilQuantity / PcsQty * MefSqty, so 100, 50 and 4 give 8. The returned adapter
            // replaces daProcessing_Monitor for Save.
            daProcessing_Monitor = ConnexionManager.Default.GetSPTableEtDataAdapter(commandStringPcsNum, ref dtPcsNum);
            return new Processing_Monitor_Table(dtPcsNum);
        }

        /// <summary>
        /// Cette methode retourne les informations requises
        /// a l'affichage du taux de completion de la Machine et CNC dans le processing time
        /// </summary>
        /// <param name="objIds"> Les identifiants des objets a afficher  </param>
        /// <param name="objTyp"> 1 lot /2 unified batch /3 sticker/4 OBJECT LIST/5 task proc</param>
        /// <returns></returns>
        public static Processing_Monitor_Table GetByObjIds(int[] objIds, int objTyp)
        {

            //objtyp=0 on pars d'une selection uppqdf en cours (task host)
            //objtyp=1 on pars d'une liste de selection sur l'object list (task host)
            //et object listes
            string welcomeToTheNexus = string.Empty;
            // Fills #TABLE with monitor rows of pieces whose PcsOptSntId is 0, reached through the
            // bar, plan, lot and plan-object tables; objTyp picks an extra join or filter below.
            // PcsQty is MefQty divided by DbSfx times DbSfy, so 24 with 2 and 3 gives 4.
            welcomeToTheNexus += @"   SELECT MvpStatus=dbo.FUNC_PROCESSING_MonitorStatus(MEF.MefId)
		, PMO.CmpMatSyCode
        , PMO.FfcId
        , PMO.LdgId
        , PMO.MefId
        , PMO.PcsId
        , MefCode
        , LNV.LilRefUse
        , CmpMatSyCode
        , CmpMatSyName
        , OpeName
        , MefCptNum
        , MefQty/(DbSfx*DbSfy)AS PcsQty
        , MefSqty AS NeededRaw
        , Ceiling(dbo.Func_DateMinToDays(MefTmsComputed+MefTmsBelts - MefTmsBelts*MefPfaRatio/2.0)) AS MefTmsSpeed
        , OPE.OpeId
        , RawMaterialName
        , THICKNESS
        , PMO.PcsInd" + Environment.NewLine;

            // Adds one MejOpeStatus column per mode, for i from 1 to c.ModeNumbers, each led by a
            // comma.
            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += @"    , MejOpeStatus" + i + "  " + Environment.NewLine;
            }

            welcomeToTheNexus += @" , MefModBegin" + Environment.NewLine;
            welcomeToTheNexus += @" , MefStatus" + Environment.NewLine;
            welcomeToTheNexus += @" , MefResult" + Environment.NewLine;
            welcomeToTheNexus += @"INTO #TABLE" + Environment.NewLine;
            welcomeToTheNexus += @"FROM Processing_Monitor as PMO" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN MISC_FEOPERATION AS MEF ON PMO.MefId = MEF.MefId" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN ATS_CMPMAT AS CMP ON CMP.CmpMatId = MEF.MefCmpId" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN FE_OPERATION_RANGE AS OPERATION_RANGE ON MEF.MefOpeRank = OPERATION_RANGE.OpeRank" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN FE_OPERATION AS OPE ON OPERATION_RANGE.OpeId = OPE.OpeId" + Environment.NewLine;
            // FabricationFantomBar, PLAN_DP, the lot list and both plan-object tables are inner
            // joins, so only monitor rows linked to a planned object lot come through. The
            // stations and raw material joins are LEFT.
            welcomeToTheNexus += @"INNER JOIN FabricationFantomBar AS FFC ON FFC.FfcId = PMO.FfcId" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN PLAN_DP AS DP on FFC.LdgId = DP.LDG_ID" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN  ATS_STATIONS AS CST ON CST.Sct_Id = Mef.MefPfcNum" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN SP_RAWMATERIAL AS RAW ON DP.PcsRawId = RAW.RawID" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN Lot_Inventory_List AS LNV ON MEF.MefLilNum = LNV.LilId" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN plan_pd_object_lot AS POL ON LNV.LilId = POL.LilId" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN plan_pd_object_children AS PDO ON POL.POL_ParentModuleIdentifier = PDO.POC_ID" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN PieceCalculation AS PCS ON PCS.PcsId = PMO.PcsId" + Environment.NewLine;

            // objTyp 0 keeps only lots present in UpventProdQty. objTyp 1 keeps only plan-object
            // children whose POC_ID appears in @OBJECT_LISTS. Other values add no join here.
            if (objTyp == 0)
            {
                welcomeToTheNexus += @" inner join UpventProdQty as UPQ ON mef.MefLilNum=UPQ.LilId" + Environment.NewLine;
            }

            if (objTyp == 1)
            {
                welcomeToTheNexus += @" INNER JOIN dbo.FUNC_STRING_TO_TABLE(@OBJECT_LISTS) as SEL ON PDO.POC_ID=SEL.Id" + Environment.NewLine;
            }

            welcomeToTheNexus += @"WHERE PCS.PcsOptSntId = 0" + Environment.NewLine;

            // Cases 0 and 1 add nothing beyond their joins, and cases 2 and 3 compare a
            // plan-object order rank with @ID_REF-OBJ. Any other value, including 4, 5 and
            // negatives, keeps only lots whose LilModId is 6.
            switch (objTyp)
            {
                case 0: // task host             
                case 1: // task host a partir d'une liste d'objets peut contenir un ou plusieurs lots
                    break;
                case 2: // unified batch
                    welcomeToTheNexus += @"AND PDO.POL_ModuleOrderRank=@ID_REF-OBJ" + Environment.NewLine;
                    break;
                case 3: // Sticker  
                    welcomeToTheNexus += @"AND PDO.POC_OperationModuleOrderRank=@ID_REF-OBJ" + Environment.NewLine;
                    break;
                default:
                    welcomeToTheNexus += @"AND LNV.LilModId=6" + Environment.NewLine;
                    break;
            }

            welcomeToTheNexus += @"--AND PMO.MefStatus PAS ""TROU""  " + Environment.NewLine;
            // #FE_MEF pairs each DP_CMPMATNUM with a machine name, taken from FE_MAC_RANGE by
            // MefMacNum when MefStatus is 0 and by MefMacPgm otherwise. Rows whose LilRefUse
            // starts with USE go in first. Other rows are added only when their pair is absent,
            // via the LEFT JOIN … IS NULL test, so a pair from a USE row wins. #GROUP_BY then
            // receives per-use rows with MchNum 1 and per-machine-type totals with MchNum 2.
            welcomeToTheNexus += $@";WITH CTE(MecMacName, DP_CMPMATNUM,LilRefUse, WspZpId) AS(
SELECT IIF(MEF.MefStatus = 0, MR1.FeName, MR2.FeName) AS MecMacName , DP.DpMatCmpNum, ffc.LdgId, LNV.LilRefUse AS WspZpId
FROM #table t
INNER JOIN Misc_FeOperation MEF ON t.MefId=MEF.MefId
LEFT JOIN  FE_MAC_RANGE AS MR1 ON MR1.MecRank = MEF.MefMacNum
LEFT JOIN  FE_MAC_RANGE AS MR2 ON MR2.MecRank = MEF.MefMacPgm
LEFT JOIN FabricationFantomBar FFC ON MEF.MefLilNum=FFC.LdgId
LEFT JOIN Plan_DP DP ON FFC.LdgId=DP.Ldg_Id
LEFT JOIN Lot_Inventory_List as LNV ON t.MefId = LNV.LilId
WHERE MEF.MefCptNum = t.MefCptNum)
SELECT
	MecMacName,
	DP_CMPMATNUM
	INTO #FE_MEF
FROM CTE
WHERE LilRefUse LIKE 'USE%'
INSERT INTO  #FE_MEF(MecMacName, DP_CMPMATNUM)
	SELECT CTE.MecMacName, CTE.DP_CMPMATNUM
	FROM CTE
	LEFT JOIN #FE_MEF ON CTE.DP_CMPMATNUM=#FE_MEF.DP_CMPMATNUM AND CTE.MecMacName=#FE_MEF.MecMacName
	WHERE LilRefUse NOT LIKE 'USE%' AND #FE_MEF.DP_CMPMATNUM IS NULL;
;WITH CTE(LilRefUse) AS(
	SELECT LilRefUse
	FROM #TABLE
	GROUP BY LilRefUse)
SELECT LilRefUse = CAST('FEEDBACK UTILISE '+CTE.LilRefUse +'[' +CAST(LNV.LilRefUse AS NVARCHAR(20))+']' AS NVARCHAR(100)) 
	, FM.DP_CMPMATNUM
	, FM.MecMacName
	, MefId = CAST(-1 AS INT)
	, OpeId=CAST(-1 AS INT)
	, LilWspWsaNum =CAST(-1 AS INT)
	, OpeCode=CAST('' AS NVARCHAR(100))
	, OpeColor=CAST('' AS NVARCHAR(200))
	, TC_ToSpeedSum=SUM(#TABLE.MefTmsComputed)
	, TC_SpeedSum=SUM(#TABLE.MefTmsSpeed)
	, ComputedSum=ROUND(SUM(TC_ToSpeedSum)*1.35,0)
	, ProgramedSum=SUM(TC_SpeedSum)
	, MchNum = 1
	, MachineTypRank
	INTO #GROUP_BY
	FROM #TABLE
	LEFT JOIN MISC_FEOPERATION MEF ON #TABLE.MefId = MEF.MefId
	LEFT JOIN Lot_Inventory_List LNV ON MEF.MefLilNum = lnv.LilId
	LEFT JOIN #FE_MEF AS FM ON FM.DP_CMPMATNUM=MEF.MefCmpId AND (IIF(MefStatus=0,1,0)*FM.MecMacName = MefMacNum OR IIF(MefStatus!=0,1,0)*FM.MecMacName=MefMacPgm)
	LEFT JOIN CTE ON CTE.LilRefUse = #TABLE.LilRefUse
	GROUP BY MachineTypRank, CTE.LilRefUse, lnv.LilRefUse, MechineTypName,MachineTypCode, FM.DP_CMPMATNUM, FM.MecMacName
	INSERT INTO #GROUP_BY(LilRefUse,		MefId,	OpeId,	LilWspWsaNum,	OpeCode,	OpeColor,	TC_ToSpeedSum,	TC_SpeedSum,	ComputedSum,	ProgramedSum, MachineTypRank, MchNum)
	SELECT 		LilRefUse=CAST('TOTAL '+ MechineTypName + '(' + #TABLE.MachineTypCode+')' AS NVARCHAR(100))
				,MefId = CAST(-1 AS INT)
				,OpeId=CAST(-1 AS INT)
				,LilWspWsaNum =CAST(-1 AS INT)
				,OpeCode=CAST('' AS NVARCHAR(100))
				,OpeColor=CAST('' AS NVARCHAR(200))
				,TC_ToSpeedSum=SUM(MefTmsComputed)
				,TC_SpeedSum=SUM(MefTmsSpeed)
				,ComputedSum=ROUND(SUM(TC_ToSpeedSum)*1.35,0)
				,ProgramedSum=SUM(TC_SpeedSum)
				,MchNum = 2
				,MachineTypRank
		FROM #TABLE
		LEFT JOIN MISC_FEOPERATION MEF ON #TABLE.MefId = MEF.MefId
		LEFT JOIN Lot_Inventory_List LNV ON MEF.MefLilNum = lnv.LilId
		GROUP BY MachineTypRank, lnv.LilRefUse, MechineTypName, MachineTypCode;
WITH CTE(OpeCode, OpeRank, sticker) AS (
    SELECT 
        IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',
            IIF(ISNULL(ope.OpeName, '') = '', Ope.OpeName2, ope.OpeName),
            IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',
                IIF(ISNULL(ope.OpeName, '') = '', Ope.OpeName2, ope.OpeName),
                ST.sct_ShortName)),
        IIF([PlanObjectLot].POL_ModuleOrderRank = 1, 
        Ope.OpeRank, Mef.MefOpeRank),
        st.Sct_ShortName + '-' + IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',
            IIF(ISNULL(ope.OpeName, '') = '', Ope.OpeName2, ope.OpeName),
            IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',
                IIF(ISNULL(ope.OpeName, '') = '', Ope.OpeName2, ope.OpeName),
                ST.sct_ShortName)
        )
    FROM #table #TABLE
    INNER JOIN MISC_FEOPERATION MEF ON #TABLE.MefId = MEF.MefId
    LEFT JOIN ats_stations SM1 ON MEF.MefSM1 = SM1.Sct_Id
    INNER JOIN [PLAN_PD_OBJECT_CHILDREN] ON #TABLE.LilRefUse = [PLAN_PD_OBJECT_CHILDREN].POC_WspZpid COLLATE Latin1_General_BIN
    INNER JOIN [PLAN_PD_OBJECT_LOT] AS [PlanObjectLot] ON [PLAN_PD_OBJECT_CHILDREN].POC_ID = [PlanObjectLot].POL_ParentModuleIdentifier
    INNER JOIN (
        SELECT LnvChildId, MIN(ObjectRank) AS ObjectRank 
        FROM LOT_INVENTORY_LIST_CHILDREN 
        GROUP BY LnvChildId
    ) A_ChildMinObjectRank ON [PlanObjectLot].POL_ID = A_ChildMinObjectRank.LnvChildId
    INNER JOIN [LOT_INVENTORY_LIST_CHILDREN] ON A_ChildMinObjectRank.LnvChildId = [LOT_INVENTORY_LIST_CHILDREN].LnvChildId 
        AND A_ChildMinObjectRank.ObjectRank = [LOT_INVENTORY_LIST_CHILDREN].ObjectRank
    INNER JOIN [PLAN_PD_OBJECT_LOT] AS [UnifiedObjectLot] ON [LOT_INVENTORY_LIST_CHILDREN].LnvId = [UnifiedObjectLot].POL_ModuleIdentifier 
        AND [UnifiedObjectLot].POL_ModuleCategoryId = 6
    INNER JOIN [PLAN_PD_OBJECT_CHILDREN] AS [PLAN_PD_OBJECT_CHILDRENUP] ON [PLAN_PD_OBJECT_CHILDRENUP].POC_ParentObjectId = [PLAN_PD_OBJECT_CHILDREN].POC_ParentObjectId 
        AND [PLAN_PD_OBJECT_CHILDRENUP].POC_ToBeProduced = 0 
        AND [PLAN_PD_OBJECT_CHILDRENUP].POC_ObjectLotId = [UnifiedObjectLot].POL_ObjectId
    LEFT JOIN Ats_Stickers ST ON MefSctId = ST.sct_Id
WHERE MachineTypRank IN (SELECT MachineTypRank FROM #table GROUP BY MachineTypRank HAVING COUNT(DISTINCT MefStatus) > 1) and POC_NbPcsToBeProduced>0
)

SELECT
	MecMacName,
	DP_CMPMATNUM,
	OpeRank,
    OpeColor = COALESCE((
        SELECT STUFF((
            SELECT ', ' + CTE1.sticker
            FROM CTE AS CTE1
            WHERE CTE1.OpeCode = CTE2.OpeCode
            FOR XML PATH(''), TYPE
        ).value('.', 'NVARCHAR(MAX)'), 1, 2, '')
    ), '')
	INTO #OPE_COLOR
FROM CTE AS CTE2
GROUP BY OpeCode,OpeRank,MecMacName, DP_CMPMATNUM
INSERT INTO #GROUP_BY(LilRefUse,		MefId,	OpeId,	LilWspWsaNum,	OpeCode,	OpeColor,	TC_ToSpeedSum,	TC_SpeedSum,	ComputedSum,	ProgramedSum, MachineTypRank, MchNum)
SELECT 		LilRefUse=CAST('TOTAL FEEDBACK' AS NVARCHAR(100))
				,MefId = CAST(-1 AS INT)
				,OpeId=CAST(-1 AS INT)
				,LilWspWsaNum =CAST(-1 AS INT)
				,OpeCode=CAST('' AS NVARCHAR(100))
				,OpeColor=CAST('' AS NVARCHAR(200))
				,TC_ToSpeedSum=SUM(MefTmsComputed)
				,TC_SpeedSum=SUM(MefTmsSpeed)
				,ComputedSum=ROUND(SUM(TC_ToSpeedSum)*1.35,0)
				,ProgramedSum=SUM(TC_SpeedSum)
				,MchNum = MachineTypRank
				, MachineTypRank
		FROM #TABLE
		GROUP BY MachineTypRank, lnv.LilRefUse;


SELECT OpeName, AssName, RawMaterialName, ThicknessName, SetPgm, OpeCode, OpeColor, MefModBegin
, Status=(SELECT (SELECT TOP 1 FcdStatus FROM FabricationFantomBarDetail INNER JOIN Fabrication_FT_FICHE_TOLE ON FcdUpdated = FtCompletion WHERE #TABLE.MefId = FabricationFantomBarDetail.MefId ORDER BY FcdUpdated DESC) AS st FOR XML PATH(''))+ #TABLE.MefResult
, #TABLE.MvpStatus
, #TABLE.LilRefUse
, MefId
, lnv.LilRefUse
, lnv.LilQuantity
, lnv.LilQuantity / #TABLE.MefQty * #TABLE.MefSqty AS MefSqty
, MechineTypRank
, Mth.MechineTypName
, MachineTypName
, Mth.MechineTypCode
, MachineTypCode
, MefCptNum
, Libelle = CASE
				WHEN LilRefUse NOT LIKE 'USE%'
					THEN 'TOTAL ' + MechineTypName + '(' + GBY.MachineTypCode + ')'
				ELSE CAST('FEEDBACK UTILISE ' + #TABLE.LilRefUse + '[' + CAST(lnv.LilRefUse AS NVARCHAR(20)) + ']' AS NVARCHAR(100))
				END
		, GBY.TC_ToSpeedSum
		, GBY.TC_SpeedSum
		, GBY.ComputedSum
		, GBY.ProgramedSum
		, GBY.MchNum
		, GBY.MachineTypeName
		, MefQty AS LilNbPcs
		, MefResult
		, #TABLE.CmpMatSyCode AS PieceCode
FROM #table #TABLE
LEFT JOIN Lot_Inventory_List LNV ON #TABLE.LilRefUse = LNV.LilRefUse
LEFT JOIN MISC_FEOPERATION MEF ON MEF.MefOpeRank=OpeRank1
INNER JOIN #GROUP_BY GBY ON GBY.LilRefUse= IIF(#TABLE.LilRefUse NOT LIKE 'USE%', MachineTypName + '(' + #TABLE.MachineTypCode + ')', #TABLE.LilRefUse)
					AND GBY.MchNum = ISNULL(MchNum, 1)
INNER JOIN #OPE_COLOR AS CTE2 ON CTE2.OpeRank=IIF(#TABLE.MefStatus=0,MEF.MefOpeRank,1)
									AND CTE2.DP_CMPMATNUM = #TABLE.CmpMatSyCode
									AND ((#TABLE.MefStatus = 0 AND CTE2.MecMacName=MachineTypCode) OR
						(#TABLE.MefStatus!=0 AND CTE2.MecMacName=MachineTypName))
WHERE MefModBegin  =(SELECT MAX(MefModBegin) FROM #TABLE)
ORDER BY MACHINETYPRANK, LilRefUse, MEF.MefTmsComputed DESC;";

            // #OPE_COLOR joins the sticker labels for each operation code, rank, machine and
            // material with ", ". It uses FOR XML PATH, and STUFF removes the leading two
            // characters, so labels X-A and Y-A give "X-A, Y-A" and an empty result becomes ''.
            // Only machine type ranks with more than one distinct MefStatus, and children with
            // POC_NbPcsToBeProduced above 0, take part.
            var commandStringPcsNum = ConnexionManager.Default.GetCommand(welcomeToTheNexus);

            // Both parameters are added whatever objTyp is. @OBJECT_LISTS carries objIds, which
            // the batch reads only through the objTyp 1 join.
            ConnexionManager.PlmMain.AddIntParameter(commandStringPcsNum, "@ID_REF-OBJ", objTyp);

            ConnexionManager.PlmMain.AddIntListParameter(commandStringPcsNum, $"@OBJECT_LISTS", objIds);

            SP_DataTable dtPcsNum = null;
            // The final SELECT inner-joins #GROUP_BY and #OPE_COLOR, so a detail row appears only
            // with a matching summary row and colour row. Only rows with the latest MefModBegin
            // are kept. The returned adapter replaces daProcessing_Monitor for Save.
            daProcessing_Monitor = ConnexionManager.Default.GetSPTableEtDataAdapter(commandStringPcsNum, ref dtPcsNum);
            return new Processing_Monitor_Table(dtPcsNum);
        }

        /// <summary>
        /// Cette methode retourne les informations requises
        /// a l'affichage du taux de completion de la Machine et CNC dans le processing time
        /// </summary>
        /// <param name="pcsIds"> Les identifiants des pièces </param>
        /// <returns></returns>
        public static Processing_Monitor_Table GetByPcsIds(IEnumerable<int> pcsIds)
        {
            // Selects, for each requested piece, its monitor row with lot status, station names,
            // machine names per mode, operation, raw material and two variation columns. Nothing
            // is aggregated, so each matching monitor row gives one result row.
            string welcomeToTheNexus = string.Empty;
            welcomeToTheNexus += @"SELECT L.LmtStatus AS WspStatus
                                        , ASM.InterfaceProcessing As AssName
                                        , PFC.InterfaceProcessing As PfcName
                                        , MS1.InterfaceProcessing AS SetPgm" + Environment.NewLine;
            // With c.ModeNumbers equal to 3, this emits MacNum1 to MacNum3 and MvpStatus1 to
            // MvpStatus3. Each reads from an alias numbered the same way.
            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += $@"    , MS{i}.MecMacShortName AS MacNum{i}" + Environment.NewLine;
                welcomeToTheNexus += $@"    , MF{i}.MvpStatus AS MvpStatus{i}" + Environment.NewLine;
            }

            welcomeToTheNexus += @"       , L.MefModBegin" + Environment.NewLine;
            welcomeToTheNexus += @"    , PieceCalculation.PcsId" + Environment.NewLine;
            welcomeToTheNexus += @"    , Mef.MefId" + Environment.NewLine;
            welcomeToTheNexus += @"    , MefCode" + Environment.NewLine;
            welcomeToTheNexus += @"    , CmpMatSyCode" + Environment.NewLine;
            welcomeToTheNexus += @"    , CmpMatSyName" + Environment.NewLine;
            welcomeToTheNexus += @"    , OpeName" + Environment.NewLine;
            welcomeToTheNexus += @"    , MefCptNum" + Environment.NewLine;
            welcomeToTheNexus += @"    , CST.InterfaceProcessing AS CstName" + Environment.NewLine;
            welcomeToTheNexus += @"    , MefQty/(DbSFx*DbSFy) AS PcsQty" + Environment.NewLine;
            welcomeToTheNexus += @"    , MefSqty AS NeededRaw" + Environment.NewLine;

            welcomeToTheNexus += @"    , Ceiling(dbo.Func_DateMinToDays(MefTmsComputed+MefTmsBelts - MefTmsBelts*MefPfaRatio/2.0)) AS MefTmsSpeed" + Environment.NewLine;
            welcomeToTheNexus += @"    , OPE.OpeId" + Environment.NewLine;
            welcomeToTheNexus += @"    , RawMaterialName" + Environment.NewLine;
            welcomeToTheNexus += @"    , THICKNESS" + Environment.NewLine;
            welcomeToTheNexus += @"    , PMO.PcsInd" + Environment.NewLine;
            // PieceSpeedVariation is 15% of the rounded-up speed, or 1 when that product is zero.
            // For example, a speed of 40 gives 6.0, and a speed of 0 gives 1.
            welcomeToTheNexus += @"    , IIF(Ceiling(dbo.Func_DateMinToDays(MefTmsComputed+MefTmsBelts - MefTmsBelts*MefPfaRatio/2.0))*0.15=0,1,Ceiling(dbo.Func_DateMinToDays(MefTmsComputed+MefTmsBelts - MefTmsBelts*MefPfaRatio/2.0))*0.15) AS PieceSpeedVariation" + Environment.NewLine;
            // The same rule applies to computed time: MefTmsComputed 20 gives 3.0, and 0 gives 1.
            welcomeToTheNexus += @"    , IIF(MefTmsComputed*0.15=0,1,MefTmsComputed*0.15) AS PieceComputedVariation" + Environment.NewLine;
            welcomeToTheNexus += @"    , PMO.FfcId" + Environment.NewLine;
            welcomeToTheNexus += @"    , PMO.LdgId" + Environment.NewLine;
            welcomeToTheNexus += @"    , ST.sct_ShortName as Color" + Environment.NewLine;
            welcomeToTheNexus += @"    , Mef.MefLilNum" + Environment.NewLine;
            welcomeToTheNexus += @"    , MechineTypName" + Environment.NewLine;
            welcomeToTheNexus += @"    , MefPfcDone" + Environment.NewLine;

            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += @"    , PMO.MejOpeStatus" + i + Environment.NewLine;
            }

            welcomeToTheNexus += @"FROM Processing_Monitor as PMO" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN PieceCalculation ON PieceCalculation.PcsId = PMO.PcsId" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN MISC_FEOPERATION AS MEF ON PMO.MefId = MEF.MefId" + Environment.NewLine;

            // One MS alias per mode, joined on Mef.MefMac_<i>Num. The alias numbers must match
            // those the select loop above references.
            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += @"LEFT JOIN ATS_STATIONS AS MS" + i + " ON MS" + i + ".Sct_Id = Mef.MefMac_" + i + "Num" + Environment.NewLine;
            }

            welcomeToTheNexus += @"INNER JOIN ATS_CMPMAT AS CMP ON CMP.CmpMatId = MEF.MefCmpId" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN FE_OPERATION_RANGE AS OPERATION_RANGE ON MEF.MefOpeRank = OPERATION_RANGE.OpeRank" + Environment.NewLine;
            welcomeToTheNexus += @"INNER JOIN FE_OPERATION AS OPE ON OPERATION_RANGE.OpeId = OPE.OpeId" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN Lot_Inventory_List AS LIL ON MEF.MefLilNum = Lil.LilId" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN V_LIL_OBJECT_TO_PROD AS VLO ON VLO.LilId=LIL.LilId" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN Lot_Manager AS LMR ON LIL.LilRefLMR = LMR.LmrRef" + Environment.NewLine;
            // The next appended line, AND L.LmtStatus IS NOT NULL, ends up in this join's ON
            // clause. Lot_Manager rows with a null status are then simply not matched, and the
            // monitor row stays with a NULL WspStatus instead of being removed.
            welcomeToTheNexus += @"LEFT JOIN Lot_Manager AS L ON LIL.LilRefLMR = L.LmtRefLMR AND LIL.LilEntId = L.LmtEntId" + Environment.NewLine;

            //pas mettre le modbegin dans la mef car c'est dans la jointure que c'est null
            welcomeToTheNexus += @"AND L.LmtStatus IS NOT NULL" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN QA_LIL_STATUS_BY_MEF AS QAS ON MEF.MefId=QAS.MefId" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN  ATS_STATIONS AS CST ON CST.Sct_Id = Mef.MefPfcNum" + Environment.NewLine;

            for (int i = 1; i <= c.ModeNumbers; i++)
            {
                welcomeToTheNexus += @"LEFT JOIN  ATS_STATIONS AS SM" + i + " ON SM" + i + ".Sct_Id = Mef.MefSM" + i + Environment.NewLine;
            }

            welcomeToTheNexus += @"LEFT JOIN  ATS_STATIONS AS PFC ON PFC.Sct_Id = MEF.MefPfcNum" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN  ATS_STATIONS AS ASM ON ASM.Sct_Id = MEF.MefAsmNum" + Environment.NewLine;
            welcomeToTheNexus += @"LEFT JOIN  ATS_Stickers AS ST ON ST.sct_Id = mef.MefSctId" + Environment.NewLine;
            // SP_RAWMATERIAL is an inner join on the monitor's PcsRawId, so pieces without a raw
            // material row are left out.
            welcomeToTheNexus += @"INNER JOIN  SP_RAWMATERIAL AS DORREVIK ON DORREVIK.RawID = PMO.PcsRawId" + Environment.NewLine;
            // The requested ids arrive as one list parameter expanded by FUNC_STRING_TO_TABLE. Ids
            // with no monitor row produce no output row.
            welcomeToTheNexus += @"WHERE PMO.PcsId IN (SELECT nbr from dbo.FUNC_STRING_TO_TABLE(@PcsId )  )" + Environment.NewLine;

            var commandStringPcsNum = ConnexionManager.Default.GetCommand(welcomeToTheNexus);

            ConnexionManager.PlmMain.AddIntListParameter(commandStringPcsNum, "@PcsId", pcsIds);
            SP_DataTable dtPcsNum = null;
            daProcessing_Monitor = ConnexionManager.Default.GetSPTableEtDataAdapter(commandStringPcsNum, ref dtPcsNum);
            // Setting ReadOnly to false on PcsId lets callers write that column of the returned
            // table.
            dtPcsNum.Columns["PcsId"].ReadOnly = false;
            return new Processing_Monitor_Table(dtPcsNum);

        }

        /// <summary>
        /// Returns a plain DataTable, not a Processing_Monitor_Table, with one row per grouped
        /// operation of the given bars. It is read from Misc_FeOperation and related tables, and
        /// the adapter is not stored for Save.
        /// </summary>
        public static DataTable GetProcessingForFfcIdList(int[] idList)
        {



            string welcomeToTheNexus = string.Empty;


            // CTE pairs each operation's MefCptNum with a machine rank chosen by MefStatus. It
            // uses MefMacNum for 0, 196608 and 131072, and MefMacPgm for 1; other statuses are
            // left out, and UNION removes duplicate triples. CTE2 adds MecCoorX where MecCptNum
            // equals MchNum, and its inner join drops unmatched numbers.
            welcomeToTheNexus += @";WITH CTE AS (
	SELECT
		MefCptNum AS MchNum,
		MefMacNum AS MecMacRank,
		FfcId
	FROM Misc_FeOperation
	WHERE FfcId in (SELECT * FROM  dbo.FUNC_STRING_TO_TABLE(@FFC_LIST)) AND MefStatus IN (0, 196608)
	UNION
	SELECT
		MefCptNum,
		MefMacPgm,
		FfcId
	FROM Misc_FeOperation
	WHERE FfcId in (SELECT * FROM  dbo.FUNC_STRING_TO_TABLE(@FFC_LIST)) AND MefStatus=1
	UNION SELECT
		MefCptNum,
		MefMacNum,
		FfcId
	FROM Misc_FeOperation
	WHERE FfcId in (SELECT * FROM  dbo.FUNC_STRING_TO_TABLE(@FFC_LIST)) AND MefStatus=131072),
	CTE2 AS(
		SELECT
			MecCoorX
			,MchNum
			, CTE.MecMacRank
			, FfcId
		FROM CTE
		INNER JOIN FE_MEC_COORDINATES ON CTE.MchNum = MecCptNum
	)
    SELECT
		CTE2.MchNum
		, Misc_FeOperation.OpeName, SP_RAWMATERIAL.RawMaterialName, THICKNESS,
        IIF(FE_MEC_COORDINATES.MecCoorX = 0, Misc_FeOperation.MefStatus, CTE2.MecCoorX) AS MefSequence,
        StatusUpdated = (SELECT TOP 1 FtCompletion FROM FabricationFantomBar INNER JOIN Fabrication_FT_FICHE_TOLE ON FtCompletion = FfcUpdated WHERE FabricationFantomBar.FfcId = CTE2.FfcId),
        Status = (SELECT (SELECT TOP 1 FcdStatus FROM FabricationFantomBarDetail INNER JOIN Fabrication_FT_FICHE_TOLE ON FcdUpdated = FtCompletion WHERE Misc_FeOperation.MefId = FabricationFantomBarDetail.MefId ORDER BY FcdUpdated DESC) AS st FOR XML PATH(''))+ Misc_FeOperation.MefResult,
        CstId = IIF(ISNULL(CST.Sct_LongName, '') = '', CST.Sct_Name, CST.Sct_LongName),
        ProgMachine = ISNULL(SM1.InterfaceProcessing,'') +IIF(ISNULL(SM1.InterfaceProcessing,'') = ISNULL(SM2.InterfaceProcessing,''),'',' , '+ISNULL(SM2.InterfaceProcessing,''))+IIF(ISNULL(SM1.InterfaceProcessing,'') = ISNULL(SM2.InterfaceProcessing,'') OR ISNULL(SM2.InterfaceProcessing,'') = ISNULL(SM3.InterfaceProcessing,'') ,'',' , '+ISNULL(SM3.InterfaceProcessing,'')),
        AssName = IIF(ISNULL(aSS.Sct_LongName, '') = '', aSS.Sct_Name, aSS.Sct_LongName),
        OpeCode = IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',
            IIF(ISNULL(ope.OpeName, '') = '', Ope.OpeName2, ope.OpeName),
            IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',  IIF(ISNULL(ope.OpeName, '') = '', Ope.OpeName2, ope.OpeName), ST.sct_ShortName)),
        OpeColor = st.Sct_ShortName+'-' + IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',
            IIF(ISNULL(ope.OpeName, '') = '', Ope.OpeName2, ope.OpeName),
            IIF(ISNULL(st.sct_LongName, OPE.OpeCode) = '',  IIF(ISNULL(ope.OpeName, '') = '', Ope.OpeName2, ope.OpeName), ST.sct_ShortName)),
        [MefModBegin],
        FabricationFantomBar.FfcId,
        Misc_FeOperation.MefId,
		Plan_DP.DpMatCmpNum CmpMatSyCode,
		Misc_FeOperation.MefCode OpeCode,
		Misc_FeOperation.MefTmsComputed AS MefTmsToCompute,
        FabricationFantomBar.LdgId AS WspZpId, FabricationFantomBar.FfcFxL, FabricationFantomBar.FfcFxW, FRA.FnkCode AS Nst, DpFntSetNumber, FtSetDescription
    FROM CTE2
	INNER JOIN MISC_FEOPERATION ON CTE2.MchNum=MISC_FEOPERATION.MefCptNum AND CTE2.FfcId=MISC_FEOPERATION.FfcId
	LEFT JOIN FE_MEC_COORDINATES ON FE_MEC_COORDINATES.MecCoorX = CTE2.MecMacRank
    LEFT JOIN FabricationFantomBar ON FabricationFantomBar.FfcId=MISC_FEOPERATION.FfcId
    LEFT JOIN Plan_DP ON FabricationFantomBar.LdgId = Plan_DP.Ldg_Id
    JOIN SP_RAWMATERIAL ON SP_RAWMATERIAL.RawID = Plan_DP.PcsRawId
    LEFT JOIN FabricationNestedSheet AS FRA ON FRA.FnkId = FabricationFantomBar.FfcFnkId
    LEFT JOIN ats_stations as SM1 ON MefSM1=SM1.Sct_Id
    LEFT JOIN ats_stations AS SM2 ON MefSM2=SM2.Sct_Id
    LEFT JOIN ats_stations as SM3 ON MefSM3=SM3.Sct_Id
    LEFT JOIN ATS_STATIONS CST ON MefPfcNum = CST.Sct_Id
    LEFT JOIN ATS_STATIONS Ass ON MefAsmNum = ASS.Sct_Id
    LEFT JOIN Ats_Stickers ST ON MefSctId=ST.sct_Id
    LEFT JOIN FE_OPERATION_RANGE AS OPERATION_RANGE ON Misc_FeOperation.MefOpeRank = OPERATION_RANGE.OpeRank
    LEFT JOIN FE_OPERATION AS OPE ON OPERATION_RANGE.OpeId = OPE.OpeId
    LEFT JOIN FabricationFantomBarDetail ON FabricationFantomBarDetail.MefId = MISC_FEOPERATION.MefId
    GROUP BY FabricationFantomBar.FfcId
		, Misc_FeOperation.MefId
		, CTE2.MchNum
		, CmpMatSyCode
		, OpeName
		, RawMaterialName
		, THICKNESS
		, IIF(FE_MEC_COORDINATES.MecCoorX = 0, Misc_FeOperation.MefStatus, CTE2.MecCoorX)
		, Misc_FeOperation.MefResult
		, Misc_FeOperation.MefStatus
		, ISNULL(CST.Sct_LongName, '')
		, CST.Sct_Name
		, SM1.InterfaceProcessing
		, SM2.InterfaceProcessing
		, SM3.InterfaceProcessing
		, aSS.Sct_LongName
		, Ass.Sct_Name
		, st.sct_LongName
		, OPE.OpeCode
		, OPE.OpeName
		, OPE.OpeName2
		, ST.sct_ShortName
		, Misc_FeOperation.MefCode
		, [MefModBegin]
		, Misc_FeOperation.MefTmsComputed
		, FabricationFantomBar.LdgId
		, FabricationFantomBar.FfcFxL
		, FabricationFantomBar.FfcFxW
		, FabricationFantomBar.FfcUpdated
		,FabricationFantomBar.FfcUpdated
		, FRA.FnkCode
		, DpFntSetNumber
		, FtSetDescription
		, Plan_DP.DpMatCmpNum
		, CTE2.FfcId;";
            // MefSequence is MefStatus when the coordinate row found by rank has MecCoorX 0, and
            // CTE2's MecCoorX otherwise. ProgMachine adds the second station only when it differs
            // from the first. It adds the third only when the first two differ and the third
            // differs from the second, so A, B, C gives "A , B , C" and A, A, C gives "A". The
            // closing GROUP BY collapses repeats from the detail join.
            var commandStringPcsNum = ConnexionManager.PlmMain.GetCommand(welcomeToTheNexus);
            ConnexionManager.PlmMain.AddIntListParameter(commandStringPcsNum, "@FFC_LIST", idList);
            SP_DataTable dtPcsNum = null;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(commandStringPcsNum, ref dtPcsNum);
            // Setting ReadOnly to false on FfcFxL lets callers write that column of the returned
            // table.
            dtPcsNum.Columns["FfcFxL"].ReadOnly = false;
            return dtPcsNum;
        }

        public static DataTable GetBarsDeltaQty(int[] mefIds)
        {
            // Returns, per requested operation id, the lot quantity, the piece count MefQty /
            // (DbSFx*DbSFy), and the monitor's ProcessQty and PcsRaw under new names. MefQty 24
            // with 2 and 3 gives 4. A zero DbSFx or DbSFy makes SQL Server raise a divide-by-zero
            // error under its default settings.
            var sql = @"
SELECT
    Qty = LilQuantity,
	NbPcs = MefQty / (DbSFx*DbSFy),
    AlreadyDoneNestedQty = [Processing_Monitor].ProcessQty,
    AlreadyStartedNestedQty = [Processing_Monitor].PcsRaw,
	[Processing_Monitor].MefId
FROM
    [Processing_Monitor]
	INNER JOIN Misc_FeOperation ON Misc_FeOperation.MefId = [Processing_Monitor].MefId
    INNER JOIN Lot_Inventory_List ON [Misc_FeOperation].MefLilNum = Lot_Inventory_List.LilId
	WHERE [Processing_Monitor].MefId IN (SELECT * FROM  dbo.FUNC_STRING_TO_TABLE(@ID_LIST));";
            var commandStringPcsNum = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddIntListParameter(commandStringPcsNum, "@ID_LIST", mefIds);

            SP_DataTable val = null;
            // The returned adapter replaces daProcessing_Monitor, so a Save after this call writes
            // through this query's adapter.
            daProcessing_Monitor = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(commandStringPcsNum, ref val, false, false);

            return val;
        }
        #region DML Ops

        /// <summary>
        /// Removes Processing_Monitor rows through the given connection, or through
        /// ConnexionManager.Default when none is passed.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("Processing_Monitor");
        }

        /// <summary>
        /// Counts through the given connection, falling back to ConnexionManager.Default when it is
        /// null.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount("Processing_Monitor");
        }

        /// <summary>
        /// Persists a table either through the shared adapter or, for large batches of pure
        /// deletions, by sending DELETE statements directly on the saving connection.
        /// </summary>
        public static void Save(Processing_Monitor_Table tblProcessing_Monitor, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // The direct-delete path is considered only when the table opts in through FastSvg.
            bool tryFast = tblProcessing_Monitor.FastSvg;

            if (tryFast)
            {
                var containsOnlyUpdates = tblProcessing_Monitor.SelectDataRows("", "", DataViewRowState.Unchanged | DataViewRowState.Deleted);
                // Direct deletes need every row to be Unchanged or Deleted, so no insert or update
                // would be skipped, and more than 2000 deletions. For example, 2500 deleted and
                // 500 unchanged rows qualify, while one modified row, or only 1500 deletions,
                // sends the table to SaveTable.
                tryFast = tblProcessing_Monitor.GetTable().Rows.Count == containsOnlyUpdates.Length && tblProcessing_Monitor.SelectDataRows("", "", DataViewRowState.Deleted).Length > 2000;
            }

            if (tryFast == false)
            {
                // SaveTable uses daProcessing_Monitor, so the table must come from the load that
                // last set that field.
                cnxObject.SaveTable(daProcessing_Monitor, tblProcessing_Monitor);
            }
            else
            {
                System.Text.StringBuilder cmdText = new System.Text.StringBuilder();

                var commandsI = 0;
                var currentIndex = 0;
                // Deleted rows are read through their Original version, the only version a deleted
                // DataRow keeps. Each row is matched on its PcsId and MefId pair.
                var rows = tblProcessing_Monitor.Select("", "", DataViewRowState.Deleted);
                while (rows != null && currentIndex < rows.Length)
                {
                    Processing_Monitor_Row currentRow = rows[currentIndex];

                    cmdText.AppendLine($"DELETE FROM Processing_Monitor WHERE PcsId={currentRow.DataRow["PcsId", DataRowVersion.Original]} AND MefId={currentRow.DataRow["MefId", DataRowVersion.Original]}");

                    commandsI++;

                    // Every 20000 statements the batch is sent and the builder cleared, which
                    // keeps each command bounded. For example, 45000 deletions run as 20000, then
                    // 20000, then 5000 after the loop.
                    if (commandsI == 20000)
                    {
                        commandsI = 0;

                        var saveCommand = ConnexionManager.PlmMain.GetCommandOnSavingConnection(cmdText.ToString());

                        // CommandTimeout is in seconds, so each batch may run for up to 500
                        // seconds.
                        saveCommand.CommandTimeout = 500;

                        saveCommand.ExecuteNonQuery();

                        cmdText.Clear();
                    }

                    currentIndex++;
                }

                // Sends whatever remains. It is skipped when the deletion count was an exact
                // multiple of 20000, because the builder was just cleared.
                if (cmdText.Length > 0)
                {
                    var saveCommand = ConnexionManager.PlmMain.GetCommandOnSavingConnection(cmdText.ToString());

                    saveCommand.CommandTimeout = 500;

                    saveCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Verify if there are programmed pieces for a mef
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns>
        /// true if <paramref name="mefId"/> is not 0 and there is pieces planned with this mef
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="mefId"/> is not a positive integer</exception>
        public static bool HasProcessingMonitorForMef(int mefId)
        {
            // Zero and negative ids are rejected before any database call.
            if (mefId <= 0)
            {
                throw new ArgumentOutOfRangeException("Every mef id should be greater than 0");
            }

            string commandStringPcsNum = null;
            commandStringPcsNum += @"SELECT PcsId" + Environment.NewLine;
            commandStringPcsNum += @"FROM Processing_Monitor" + Environment.NewLine;
            commandStringPcsNum += @"WHERE MefId = @ID_REF-MEF" + Environment.NewLine;

            var commandStringPcsNumC = ConnexionManager.PlmMain.GetCommand(commandStringPcsNum);
            ConnexionManager.PlmMain.AddIntParameter(commandStringPcsNumC, "@ID_REF-MEF", mefId);

            // Any scalar that is neither null nor DBNull counts as found, so one monitor row
            // carrying this MefId is enough for true. No matching row yields no value and false.
            return !ConnexionManager.PlmMain.ExecDbCommandScalar(commandStringPcsNumC, false).IsNullOrDbNull();
        }

        /// <summary>
        /// Retrieves mefs id by ffc id
        /// </summary>
        /// <param name="ffcIdList">A list of ffc id</param>
        /// <returns>All mef id linked to <paramref name="ffcIdList"/></returns>
        public static HashSet<int> GetMefIdsByFfcId(HashSet<int> ffcIdList)
        {
            // Collects the distinct MefId values of monitor rows whose FfcId is in the given set,
            // which is passed as one list parameter.
            var commandString = "";
            commandString +=
                @"SELECT DISTINCT MefId
FROM Processing_Monitor
WHERE FfcId IN (SELECT * FROM  dbo.FUNC_STRING_TO_TABLE(@FFC_LIST))" + Environment.NewLine;

            var command = ConnexionManager.Default.GetCommand(commandString);
            ConnexionManager.PlmMain.AddIntListParameter(command, "@FFC_LIST", ffcIdList);

            HashSet<int> mefIdList;
            using (var reader = ConnexionManager.PlmMain.GetReader(command))
            {
                // The set starts empty, so bars without monitor rows give an empty set rather than
                // null.
                mefIdList = new HashSet<int>();

                while (reader.Read())
                {
                    mefIdList.Add(reader["MefId"].ToInt32(0));
                }

                // Close ends the read before the using block disposes the reader.
                reader.Close();
            }

            return mefIdList;
        }

        #endregion
    }
}
