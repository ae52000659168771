/*
 * Reads feedback figures and writes alert feedback rows for a production database. All SQL is
 * built as text and run through ConnexionManager: the read methods use PlmMain to get one scalar
 * each, and the write methods use Default to run one batch with no result kept. The four methods
 * that return a double give 0.0 on any exception, so a failure looks the same as a real zero to
 * callers. The write side first builds T-SQL that checks one consolidated order value against a
 * chain of rules and collects the messages in @SCOM. It then appends an INSERT into TASK_FFC that
 * reads @SCOM, so the checks must come before the INSERT in the same command text.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.WsActivity;
using ZalneBex.Enums;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using static ValvoNia.Base.Literal;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        /// <summary>
        /// Returns the smallest FFC_ACT on or after the given date among FBK-class workstation
        /// activities whose FFC_RMT1 is null or zero; unlike the other readers, database errors are
        /// not caught here and reach the caller.
        /// </summary>
        public static int GetMinFeedBackFbkCslCompanyCourante(DateTime date)
        {
            DbCommand cmd;
            // The shared fragments appended below are added after the FFC_RMT1 filter, so each one
            // must start with its own AND to keep the WHERE clause valid.
            string req = "SELECT Min(FFC_ACT) FROM TASK_FFC INNER JOIN WKSACT_WSA ON WSA_ID = FFC_WSA AND WSA_CLASS = 'FBK' INNER JOIN WORKSTATION_WKS ON (WSA_WMC = WKS_ID) WHERE ISNULL(FFC_RMT1,0) = 0";
            req += _and_TASK_FFC_HISTORIC_PROCESS;
            req += @" AND FFC_ACT>=@FFC_ACT ";
            req += _and_WORKSTATION_WKS_COMPANY;

            cmd = ConnexionManager.PlmMain.GetCommand(req);
            // CPYID is bound from the current company even though the text built in this method
            // only names @FFC_ACT directly.
            ConnexionManager.PlmMain.AddParameter(cmd, "CPYID", DbType.Int32, CurrentCompany.ID);
            ConnexionManager.PlmMain.AddParameter(cmd, "FFC_ACT", DbType.DateTime, date);

            return cmd.ExecuteScalar().ToInt32();
        }

        /// <summary>
        /// Gets the remnant rate of one workstation activity over a start and end date from the
        /// GET_WS_FBK_REMNANTRATE scalar function.
        /// </summary>
        public static double GetRemnantRate(int wsId, DateTime startDate, DateTime endDate)
        {
            DbCommand cmd;
            try
            {
                var req = "";
                req += "SELECT dbo.GET_WS_FBK_REMNANTRATE(@FFC_WSA,@FFC_ACT,@FFC_ACTEND)" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(req);
                ConnexionManager.PlmMain.AddParameter(cmd, "FFC_WSA", DbType.Int32, wsId);

                ConnexionManager.PlmMain.AddParameter(cmd, "FFC_ACT", DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(cmd, "FFC_ACTEND", DbType.DateTime, endDate);

                return cmd.ExecuteScalar().ToDouble();
            }
            catch
            {
                // Any failure, such as a connection error or a value that does not convert,
                // becomes 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Gets a remnant penalty from one of two scalar functions, chosen by which id is positive;
        /// it returns 0.0 when neither id is positive and when any call fails.
        /// </summary>
        public static double GetRemnantRate(int comId, int mefId)
        {
            DbCommand cmd;
            string req;
            double ret;
            try
            {
                req = null;
                cmd = null;
                // mefId takes precedence: with mefId = 5 and comId = 3 only the MEF function runs,
                // with 5; comId is used only when mefId is zero or negative.
                if (mefId > 0)
                {
                    req = " Select dbo.GET_WorkPocessGEDOExtPMS_RemnantPenaltyFct(@MEF_ID) ";
                    cmd = ConnexionManager.PlmMain.GetCommand(req);
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "MEF_ID", mefId);
                }
                else if (comId > 0)
                {
                    req = " Select dbo.GET_WorkPocessGEDOExtPMS_RemnantPenaltyFctForCompany(@CPY_ID) ";
                    cmd = ConnexionManager.PlmMain.GetCommand(req);
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "CPY_ID", comId);
                }

                if (cmd != null)
                {
                    ret = cmd.ExecuteScalar().ToDouble();                
                    return ret;
                }
                else
                {
                    // Reached when both ids are zero or negative, so no command was built and the
                    // database is not called.
                    return 0.0;
                }
            }
            catch
            {

            }
            return 0.0;
        }

        /// <summary>
        /// Gets the weight per hour of one workstation activity over a date range, reading from the
        /// column named by timeField, and converts it to the configured weight unit with two
        /// decimals.
        /// </summary>
        public static double GetWeightPerHour(int wsId, DateTime startDate, DateTime endDate, string timeField = @"FFC_RMT1")
        {

            try
            {
                // timeField goes into the SQL text rather than into a parameter, so only names
                // made of letters, digits and underscores pass; for example "FFC_RMT1" passes,
                // while "FFC RMT1" or "x;y" returns 0.0 without touching the database.
                if (string.IsNullOrEmpty(timeField) || !timeField.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                {
                    return 0.0;
                }

                var uc = new UnitConverter
                {
                    SP_Unite = Param.Unite,
                    SP_Nb_Decimale = 2,
                    SP_Type = MeasurementType.Weight
                };

                var req = "";
                // string.Format places the checked column name as the function's fourth argument;
                // the three dates and the workstation id stay bound parameters.
                req += string.Format(@"Select dbo.GET_WS_FBK_WEIGHTPERHOUR_WITHUNIT(@FFC_WSA,@FFC_ACT,@FFC_ACTEND, {0}, @UNIT)" + Environment.NewLine, timeField);
                req += @", @UNIT int" + Environment.NewLine;
                req += @" as select @UNIT=" + Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(req);
                ConnexionManager.PlmMain.AddParameter(cmd, "FFC_WSA", DbType.Int32, wsId);

                ConnexionManager.PlmMain.AddParameter(cmd, "FFC_ACT", DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(cmd, "FFC_ACTEND", DbType.DateTime, endDate);

                // The raw scalar goes through UnitConverter.SetVal before the kilo step; with
                // Param.Unite set to Kilo, a converted value of 2500 becomes 2.5.
                var val = uc.SetVal(cmd.ExecuteScalar().ToDouble()).ToDouble();
                if (uc.SP_Unite == Unite.Kilo)
                {
                    val /= 1000.0;
                }

                return val;
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Maps a KPI name to the matching reader for one workstation activity and date range;
        /// names matching neither handled enum value, and any failure, give 0.0.
        /// </summary>
        public static double GetWorkstationFeedbackKpiValue(string kpiName, int wsId, DateTime startDate, DateTime endDate)
        {
            var ret = 0.0;
            try
            {
                // Enum.Parse ignores case here, so "remnant" and "REMNANT" both match; a null or
                // unknown name throws, and the empty catch below turns that into 0.0.
                WorkstationFeedbackKpiType kpiType = (WorkstationFeedbackKpiType)Enum.Parse(typeof(WorkstationFeedbackKpiType), kpiName, true);
                if (kpiType == WorkstationFeedbackKpiType.REMNANT)
                {
                    ret = GetRemnantRate(wsId, startDate, endDate);                    
                }
                else if (kpiType == WorkstationFeedbackKpiType.KPI_WEIGHT_PER_HOUR)
                {                    
                    // FFC_RMT1 here is an identifier in scope, not a string literal; it must still
                    // pass the name check in GetWeightPerHour or the result is 0.0.
                    ret = GetWeightPerHour(wsId, startDate, endDate, FFC_RMT1);
                }
            }
            catch 
            {

            }

            return ret;
        }

            
        public static string GetConsolidBarIdErrorQuery(int cpyId)
        {
           string req = "";
            req += "DECLARE @ID int, @SCOM NVARCHAR(Max), @IDTMP int" + Environment.NewLine;
            req += "DECLARE @CYMEREL_COINV NVARCHAR(200)" + Environment.NewLine;
            // Only one value is checked per batch: the smallest CYMEREL_COINV whose COIN_CCI rows
            // have CCI_RMT1 null or zero; other pending values are left for later runs.
            req += "SELECT @CYMEREL_COINV = MIN(CYMEREL_COINV) FROM CONSOLIDSTK_CYMEREL WHERE CYMEREL_COINV IN ( SELECT CCI_COINV FROM COIN_CCI WITH (READPAST) WHERE ISNULL(CCI_RMT1,0)= 0)" + Environment.NewLine;

            /*-- LA COMMANDE EST TECHNIQUE OU DE L'UNE DES SOUS COMMANDE EST TECHNIQUE OU MOTIF DE REPRISE-- */
            req += "SET @ID = 64"+ Environment.NewLine;
            // The first check opens a BEGIN block in its ELSE branch that is closed after the last
            // check, so every later check runs only when the order is not technical. Keep the
            // opening and the closing of this block together when adding or moving checks.
            req += @" IF(SELECT COUNT(CCI_ID) FROM COIN_CCI WITH (READPAST)         
                        INNER JOIN ORDERITEM_ORI WITH (READPAST) ON ORI_ORD = CCI_ORD AND CCI_COINV = @CYMEREL_COINV
                        LEFT JOIN MOTIF_REPRISE_MOR WITH (READPAST) ON MOR_ID = CCI_MOR       
                        WHERE CCI_COINV = @CYMEREL_COINV AND
                        (CCI_TECH = 1 OR (ORI_TECH = CCI_TECH AND ORI_TECH IS NOT NULL) OR(MOR_ALERT = 1 AND MOR_ID IS NOT NULL) OR(ORI_MOR = MOR_ID AND MOR_ALERT = 1))) > 0
                        SET @SCOM = N'TRP-PMS_' + cast(@ID as nvarchar) + N' (Commande Technique [' + @CYMEREL_COINV + N'])'
                        ELSE
                        BEGIN
                        SET @SCOM = @SCOM"+ Environment.NewLine;

            /*-- COMMANDE NI OU IL Y A UN PROBLEME MATIERE Ni ECARTE LONGUEUR -- */
            req += "SET @ID = 17"+ Environment.NewLine;
            // Rule 17 fires when any optimisation record linked by path to this order value has a
            // null or zero status or a null or zero length count.
            req += "IF (SELECT COUNT(MCV3D_ID) FROM MULTIINFO_CV3D WITH (READPAST) INNER JOIN COIN_CCI WITH (READPAST) ON CCI_PATH = MCV3D_DATAPATH WHERE CCI_COINV = @CYMEREL_COINV AND( ISNULL(MCV3D_STATUS, 0) = 0 OR ISNULL(MCV3D_LGCPT, 0) = 0)) > 0 " +Environment.NewLine;
            req += "BEGIN" + Environment.NewLine;
            req += "SELECT @SCOM = @SCOM+ N',TRP-PMS_' + cast(@ID as nvarchar) + N' (Données d optimisation NI ou Commande NC  [' + @CYMEREL_COINV + N'])'" + Environment.NewLine;
            req += "END"+ Environment.NewLine;

            /*-- COMMANDE AVEC DES ELEMENTS NON EXPLOITABLES -- */
            req += "SET @ID = 18" + Environment.NewLine;
            // Because of the LEFT JOIN, an element whose ELE_ERR has no ERROR_ERR row compares
            // ELE_ERR = NULL as unknown, NOT keeps it unknown, and that element is not counted;
            // only known, non-zero errors other than ERR_EXPL trigger rule 18.
            req += @"IF (Select COUNT(ELE_ID) FROM ELEMENT_ELE WITH (READPAST) 
                        LEFT JOIN ERROR_ERR on ELE_ERR = ERR_ID
                        WHERE ELE_DORREVIK = @CYMEREL_COINV AND NOT(ELE_ERR = 0 or ELE_ERR is null or ELE_ERR = ERR_EXPL) ) > 0 " + Environment.NewLine;
            req += "BEGIN" + Environment.NewLine;
            req += "SELECT @SCOM = @SCOM+ N',TRP-PMS_' + cast(@ID as nvarchar) + N' (Elements non exploitables  [' + @CYMEREL_COINV + N'])'" + Environment.NewLine;
            req += "END" + Environment.NewLine;

            /*-- COMMANDE POINCONNABLE CONTENANT DES ELEMENTS FROUDUS -- */
            req += "SET @ID = 19" + Environment.NewLine;
            // Rule 19 counts elements of this order value that belong to a job with JPE_STAMP = 1
            // and that have an analysis with ANA_BILAN = 1.
            req += @"IF (SELECT COUNT(ELE_ID) FROM ANALYSE_ANA WITH (READPAST)
                        INNER JOIN JOB_PERSO_JPE WITH (READPAST) ON JPE_ID = ANA_JPE
                        INNER JOIN ELEMENT_ELE WITH (READPAST) ON ANA_PIECE = ELE_ID
                        INNER JOIN COIN_CCI WITH (READPAST) ON CCI_COINV = ELE_DORREVIK
                        WHERE CCI_COINV = @CYMEREL_COINV AND JPE_STAMP = 1 AND ANA_BILAN = 1) > 0" + Environment.NewLine;
            req += "BEGIN" + Environment.NewLine;
            req += "SELECT @SCOM = @SCOM+ N',TRP-PMS_' + cast(@ID as nvarchar) + N' (Commande POINCONNABLE CONTENANT DES ELEMENTS FROUDUS [' + @CYMEREL_COINV + N'])'" + Environment.NewLine;
            req += "END" + Environment.NewLine;

            /*-- COMMANDE WDC -- */
            req += "SET @ID = 20" + Environment.NewLine;
            // Although COINPLUS_COI is LEFT JOINed, the WHERE test on COI_IS3DA = 1 drops items
            // without a COINPLUS row, so only items flagged in COINPLUS and on orders whose
            // ORD_BGTYP is not 1 are counted.
            req += "IF (Select COUNT(COI_ID) FROM COIN_CCI WITH (READPAST) INNER JOIN ORDERITEM_ORI WITH (READPAST) ON ORI_ORD = CCI_ORD INNER JOIN ORDERS_ORD WITH (READPAST) ON ORI_ORD = ORD_ID LEFT JOIN COINPLUS_COI WITH (READPAST) ON COI_SCI = CCI_ID WHERE COI_IS3DA = 1 AND ORD_BGTYP <> 1 AND CCI_COINV = @CYMEREL_COINV) > 0" + Environment.NewLine;
            req += "BEGIN" + Environment.NewLine;
            req += "SELECT @SCOM = @SCOM+ N',TRP-PMS_' + cast(@ID as nvarchar) + N'  (Commande contenant des WDC  [' + @CYMEREL_COINV + N'])'" + Environment.NewLine;
            req += "END" + Environment.NewLine;

            /*-- COMMANDE AVEC FORMES AVEC ALERTE -- */
            req += "SET @ID = 21" + Environment.NewLine;
            // Rule 21 fires when any CAD activity linked by path to this order value has CAD_ALT =
            // 1.
            req += @"IF (Select COUNT(COCA_ID) FROM COINCAD_COCA WITH (READPAST)
                        INNER JOIN COIN_CCI WITH (READPAST) ON CCI_PATH = COCA_COINPATH
                        INNER JOIN CADACT_CAD WITH (READPAST) ON COCA_CADACT = CAD_ID
                        WHERE CCI_COINV = @CYMEREL_COINV AND CAD_ALT=1) > 0" + Environment.NewLine;
            req += "BEGIN" + Environment.NewLine;
            req += "SELECT @SCOM = @SCOM+ N',TRP-PMS_' + cast(@ID as nvarchar) + N'  (Commande contenant des FORMES AVEC ALERTES  [' + @CYMEREL_COINV + N'])'" + Environment.NewLine;
            req += "END" + Environment.NewLine;

            /*-- COMMANDE AVEC FORMES VIDE ( FORMES NON EXPLOITEES OU NON EXISTANTE) -- */
            req += "SET @ID = 22" + Environment.NewLine;
            // @DYNFORME, like @DYNSTOCK in rule 23, is not declared in this batch, so it must
            // exist when the text runs; the rule fires when the order value has no @DYNFORME row,
            // or when its rows with CCI_RMT1 other than 0 and 10 have no exploited shape (MAX of
            // COCA_EXPL is 0).
            req += @"IF EXISTS (SELECT CYMEREL_ID FROM CONSOLIDSTK_CYMEREL WITH (READPAST)
                        LEFT JOIN COIN_CCI WITH (READPAST) ON CCI_COINV = CYMEREL_COINV
                        LEFT JOIN COINCAD_COCA WITH (READPAST) ON COCA_COINPATH = CCI_PATH
                        WHERE (ISNULL(CCI_RMT1,0) <> 10 AND ISNULL(CCI_RMT1,0) <> 0) AND CYMEREL_COINV = @CYMEREL_COINV AND CYMEREL_CSTYP = @DYNFORME
                        GROUP BY CCI_COINV HAVING MAX(ISNULL(COCA_EXPL,0))=0) OR NOT EXISTS (SELECT CYMEREL_ID FROM CONSOLIDSTK_CYMEREL
                        WHERE  CYMEREL_COINV = @CYMEREL_COINV AND CYMEREL_CSTYP = @DYNFORME) " + Environment.NewLine;
            req += "BEGIN" + Environment.NewLine;
            req += "SELECT @SCOM = @SCOM+ N',TRP-PMS_' + cast(@ID as nvarchar) + N'  (Commande contenant des FORMES VIDE  [' + @CYMEREL_COINV + N'])'" + Environment.NewLine;
            req += "END" + Environment.NewLine;

            /*-- COMMANDE AVEC CONSOPATH VIDE OU NON EXISTENT -- */
            req += "SET @ID = 23" + Environment.NewLine;
            // The first branch applies the same no-exploited-shape test as rule 22, but to
            // @DYNSTOCK rows of this order value.
            req += @"IF EXISTS (SELECT CYMEREL_ID FROM CONSOLIDSTK_CYMEREL WITH (READPAST)
                        LEFT JOIN COIN_CCI WITH (READPAST) ON CCI_COINV = CYMEREL_COINV
                        LEFT JOIN COINCAD_COCA WITH (READPAST) ON COCA_COINPATH = CCI_PATH
                        WHERE (ISNULL(CCI_RMT1,0)<> 10 AND ISNULL(CCI_RMT1,0)<> 0) AND CYMEREL_COINV = @CYMEREL_COINV  AND CYMEREL_CSTYP = @DYNSTOCK
                        GROUP BY CCI_COINV HAVING MAX(ISNULL(COCA_EXPL,0))=0) OR NOT EXISTS (SELECT CYMEREL_ID FROM CONSOLIDSTK_CYMEREL WITH (READPAST)
                        WHERE CYMEREL_COINV = @CYMEREL_COINV AND CYMEREL_CSTYP = @DYNFORME)" + Environment.NewLine;
            req += "BEGIN" + Environment.NewLine;
            req += "SELECT @SCOM = @SCOM+ N',TRP-PMS_' + cast(@ID as nvarchar) + N'  (Commande contenant des CONSOPATH VIDE [' + @CYMEREL_COINV + N'])'" + Environment.NewLine;
            req += "END" + Environment.NewLine;

            req += "END" + Environment.NewLine;

            /*-- Fin test -- */
            req += "SELECT @SCOM" + Environment.NewLine;

            // The declaration is appended after SELECT @SCOM, so it only serves statements that
            // callers add after this text.
            if (cpyId > 0)
            {
                req += "DECLARE @CPYID int" + Environment.NewLine;
                // cpyId is an int, so its ToString output can only hold digits and a sign, and it
                // is placed straight into the text.
                req += "SET @CPYID = " + cpyId.ToString() + Environment.NewLine;
            }

            return req;
        }

        public static void InitNestBarFeedbackWithError(int companyId = -1)
        {
            DbCommand cmd;
            string req = "";           
            // With the default companyId of -1, the rule text adds no @CPYID declaration.
            req += GetConsolidBarIdErrorQuery(companyId);
            req += "INSERT INTO TASK_FFC(FFC_WSA,FFC_CPY,FFC_ACT,FFC_ACTEND,FFC_TIME,FFC_TYP,FFC_AUTO,FFC_AFFAIRE_ID,FFC_PRODGRP,FFC_MEF,FFC_STT,FFC_ANO," +
                                        "FFC_IS_HISTORIC,FFC_RMT1,FFC_RMT2,FFC_RMT3,FFC_RMT4,FFC_RMT5,FFC_PRIRMT1,FFC_PRIRMT2,FFC_PRIRMT3,FFC_PRIRMT4,FFC_PRIRMT5,FFC_PRIRMT,FFC_TYPSCND,FFC_WOR,FFC_MEEID,FFC_EMS,FFC_IS3DA) " + Environment.NewLine;
            // The feedback type is chosen per row: @STOCK rows become @DYNSTOCK, @CONSOPATH rows
            // become @DYNSTOCK1, and every other type becomes @DYNFORME.
            req += "SELECT CYMEREL_WSA,CPWSA_CPY,@CalculDate,@Date,@Date,CASE WHEN CYMEREL_CSTYP = @STOCK THEN @DYNSTOCK WHEN CYMEREL_CSTYP = @CONSOPATH THEN @DYNSTOCK1 ELSE @DYNFORME END,1,ORD_AFFAIRE_CODE,-1,CCI_MEF,CCI_OF, 0, @SCOM + N' (ALERTE)'," + Environment.NewLine;
            req += "0,CASE WHEN @SCOM + N'' like N'%>17<%' THEN 1 WHEN @SCOM + N'' like N'%>62<%' THEN 10 ELSE NULL END,NULL,0,NULL,NULL,NULL,NULL,NULL,NULL,1,wks.WKS_ID,CCI.CCI_ID,ORD_EMS,CYMEREL_IS3DA FROM CONSOLIDSTK_CYMEREL WITH (READPAST) " + Environment.NewLine;
            req += "LEFT JOIN COIN_CCI CCI ON CYMEREL_COINV = CCI_COINV " + Environment.NewLine;
            req += "LEFT JOIN ORDERS_ORD ORD ON CCI_ORD = ORD_ID " + Environment.NewLine;
            // The workstation is the default, non-stock one of type 10 owned by the order's EMS
            // company; as this and the other joins are LEFT joins, a row with no match is still
            // inserted with nulls in those columns.
            req += "LEFT JOIN WORKSTATION_WKS wks ON (wks.WKS_CPY = ORD_EMS AND wks.WKS_TYP = 10 and WKS.WKS_IS_STOCK=0 and WKS.WKS_DEF=1)" + Environment.NewLine;
            req += "LEFT JOIN COMPANYPLUS_CPWSA ON CPWSA_WKS = wks.WKS_ID" + Environment.NewLine;
            // env_whereCompany is appended after all joins, so it is the only row filter on the
            // INSERT's SELECT.
            req += env_whereCompany + Environment.NewLine;

           
            cmd = ConnexionManager.Default.GetCommand(req);
            // CommandTimeout is in seconds, so the batch may run for up to 500 seconds before the
            // provider gives up.
            cmd.CommandTimeout = 500;
            try
            {
                ConnexionManager.Default.ExecDbCommandNonQuery(cmd, true);
            }
            catch (Exception innerException)
            {
                // The original exception is passed into SP_SQLDatabaseException, so callers catch
                // that one type for any failure of this batch.
                throw new SP_SQLDatabaseException(innerException);
            }
        }

        /// <summary>
        /// Same INSERT as InitNestBarFeedbackWithError, apart from spacing and letter case, but it
        /// is preceded by the text from GetFeedbackPlateWithNestingErrorQuery instead of the
        /// consolidated-order rule checks.
        /// </summary>
        public static void UpdateFeedbackPlateWithNestingError(int companyId = -1)
        {
            DbCommand cmd;
            // The INSERT below reads @SCOM and the type variables, so the leading query text must
            // stay first in the command.
            string req = GetFeedbackPlateWithNestingErrorQuery(companyId);
            req += "INSERT INTO TASK_FFC(FFC_WSA,FFC_CPY,FFC_ACT,FFC_ACTEND,FFC_TIME,FFC_TYP,FFC_AUTO,FFC_AFFAIRE_ID,FFC_PRODGRP,FFC_MEF,FFC_STT,FFC_ANO," +
                                        "FFC_IS_HISTORIC,FFC_RMT1,FFC_RMT2,FFC_RMT3,FFC_RMT4,FFC_RMT5,FFC_PRIRMT1,FFC_PRIRMT2,FFC_PRIRMT3,FFC_PRIRMT4,FFC_PRIRMT5,FFC_PRIRMT,FFC_TYPSCND,FFC_WOR,FFC_MEEID,FFC_EMS,FFC_IS3DA) " + Environment.NewLine;
            req += "SELECT CYMEREL_WSA,CPWSA_CPY,@CalculDate,@Date,@Date,CASE WHEN CYMEREL_CSTYP = @STOCK THEN @DYNSTOCK WHEN CYMEREL_CSTYP = @CONSOPATH THEN @DYNSTOCK1 ELSE @DYNFORME END,1,ORD_AFFAIRE_CODE,-1,CCI_MEF,CCI_OF, 0, @SCOM + N' (ALERTE)'," + Environment.NewLine;
            req += "0,CASE WHEN @SCOM + N'' like N'%>17<%' THEN 1 WHEN @SCOM + N'' like N'%>62<%' THEN 10 ELSE NULL END,NULL,0,NULL,NULL,NULL,NULL,NULL,NULL,1,wks.WKS_ID,CCI.CCI_ID,ORD_EMS,CYMEREL_IS3DA FROM CONSOLIDSTK_CYMEREL WITH(READPAST) " + Environment.NewLine;
            req += "LEFT JOIN COIN_CCI CCI ON CYMEREL_COINV = CCI_COINV " + Environment.NewLine;
            req += "LEFT JOIN ORDERS_ORD ORD ON CCI_ORD = ORD_ID " + Environment.NewLine;
            req += "LEFT JOIN WORKSTATION_WKS wks ON (wks.WKS_CPY = ORD_EMS AND wks.WKS_TYP = 10 AND wks.WKS_IS_STOCK = 0 AND wks.WKS_DEF = 1) " + Environment.NewLine;
            req += "LEFT JOIN COMPANYPLUS_CPWSA ON CPWSA_WKS = wks.WKS_ID" + Environment.NewLine;
            req += env_whereCompany + Environment.NewLine;

            cmd = ConnexionManager.Default.GetCommand(req);
            cmd.CommandTimeout = 500;
            try
            {
                ConnexionManager.Default.ExecDbCommandNonQuery(cmd, true);
            }
            catch (Exception innerException)
            {
                throw new SP_SQLDatabaseException(innerException);
            }
        }
    }
}
