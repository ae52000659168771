/*
 * Builds T-SQL batches as strings for workstation, feedback and shot-blasting lookups; two of the
 * methods also run their batch and return a DataTable. Most methods join fixed SQL text with
 * integer ids and comma-joined id lists and return the text for the caller to execute, sometimes
 * with several result sets in one batch. The workstation and parts query creates temporary tables,
 * fills them, selects from one and drops both in the same text, so it has to run as a single batch
 * on one session. The two shot-blasting methods build their query, run it through GetCommand and
 * GetSPTableEtDataAdapter, log any exception and rethrow it. Global settings such as
 * Param.WsToolingForGrpFab and CurrentCompany.ID are read at build time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Ws
{
    public static partial class Ws_Factory
    {
        /// <summary>
        /// Request for Workstation And Parts For Type And PartList
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="nestingType"></param>
        /// <param name="bradavanPart"></param>
        /// <param name="bradavanWS"></param>
        /// <returns></returns>
        public static string RequeteWorkstationAndPartsForTypeAndPartList(int cpyId, NestingType nestingType, List<int> bradavanPart, List<int> bradavanWS)
        {
            // Each fragment ends with Environment.NewLine so keywords from consecutive fragments
            // stay separated in the final text.
            var res = string.Empty;

            // When bradavanPart is empty, no SQL is built and the empty string is returned. Callers
            // must check for that before executing.
            if (bradavanPart.Count > 0)
            {
                #region feedback selected for the Company

                //Creacion de tablas temporales
                res += @"CREATE TABLE #PLM_FEEDBACK(FKID_TYPE_PART INT, FKID_PRODUCTION_PART INT);";
                res += Environment.NewLine;
                // The INSERT at the region below gives no column list, so the column order here
                // must match the order of its select list.
                res += @"CREATE TABLE #PLM_WS_PART_LIST(count_part_Type INT, QTY_PRODUCED_FICHE INT, FKID_TYPE_PART INT, FKID_TYPEDEFAULT_WORKSTATION INT, FKID_PROCESS_STEP INT, FKID_PRODUCTION_PART INT, FKID_PRODUCTION_FILE INT, POS INT, DESIGNATION NVARCHAR(200), FKID_WORKSTATION INT);";
                res += Environment.NewLine;
                res += @"INSERT INTO #PLM_FEEDBACK" + Environment.NewLine;
                res += @"SELECT DISTINCT pp.FKID_TYPE_PARTS, pp.PKID" + Environment.NewLine;
                res += @"FROM [T_PRODUCTION_PART] pp" + Environment.NewLine;

                // With this flag set, the inner join keeps only production parts whose type has at
                // least one T_TYPEPART_WORKSTATION row; the same flag adds the NOT NULL filter
                // further down.
                if (Param.WsToolingForGrpFab)
                {
                    res += @"INNER JOIN T_TYPEPART_WORKSTATION ts ON ts.FKID_TYPEPART = pp.FKID_TYPE_PARTS" + Environment.NewLine;
                }

                res += @"WHERE pp.FKID_COMPANY = " + cpyId + Environment.NewLine;

                #endregion feedback selected for the Company

                #region Swith NestingType

                // count_part_Type is always 1 and POS always 0 here. The ts columns come from a
                // left join, so they are NULL when no link matches type, workstation and step
                // operation. Every later fragment begins with AND, so it extends this WHERE.
                res += @"INSERT INTO #PLM_WS_PART_LIST
		SELECT 1 count_part_Type,pp.QTY_PRODUCED_FICHE,pp.fkid_type_parts, -- Part Type
		-- num de orden
        ts.FKID_TYPEPART_WORKSTATION,
		pso.FKID_PROCESS_STEP,
        pso.FKID_PRODUCTION_PARTS ,pp.FKID_PRODUCTION_FILE,0 POS,ts.designation, ws.PKID
		FROM [T_PRODUCTION_PART_OPERATION] PPO 
		INNER JOIN PlmDefWorkstation PWS ON PWS.PKID=PPO.FKID_WORKSTATION
		INNER JOIN [T_PRODUCTION_PART] PP ON PP.[PKID]=PPO.[FKID_PRODUCTION_PARTS] 
        INNER JOIN T_TYPE_PARTS T ON T.PKID = PP.FKID_TYPE_PARTS
        LEFT JOIN [dbo].[T_PROCESS_STEP_OPERATION] pso ON pso.PKID = ppo.FKID_WS_STEP_OP
        LEFT JOIN T_TYPEPART_WORKSTATION ts ON ts.FKID_TYPEPART = t.PKID AND ts.FKID_WORKSTATION = ppo.FKID_WORKSTATION and ts.fkid_step_operation = ppo.FKID_WS_STEP_OP
        LEFT JOIN WORKSTATION ws ON ws.PKID = pws.FKID_WS 
		WHERE ppo.FKID_WORKSTATION>0" + Environment.NewLine;

                // Only Nesting and Production add a nesting-type filter; any other value matches
                // no case and leaves every nesting type in.
                switch (nestingType)
                {
                    case NestingType.Nesting:
                        res += @"AND pp.FKID_TYPE_NESTING IN(1,131073,65537,262145)" + Environment.NewLine;
                        break;

                    case NestingType.Production:
                        res += @"AND pp.FKID_TYPE_NESTING IN(7,196615,65543,262151,131079)" + Environment.NewLine;
                        break;
                }

                #endregion Swith NestingType

                // The outer check guarantees a non-empty list, so IN() is never empty; for example
                // [12, 40] produces "IN(12,40)".
                res += @"AND pp.FKID_TYPE_PARTS IN(" + string.Join(",", bradavanPart.ToArray()) + ")" + Environment.NewLine;
                // An empty workstation list means no workstation filter rather than an empty IN
                // list, which SQL Server would reject.
                if (bradavanWS.Count > 0)
                {
                    res += @"AND pws.FKID_WS in(" + string.Join(",", bradavanWS.ToArray()) + ")" + Environment.NewLine;
                }

                // Requiring a matched ts row makes the left join on T_TYPEPART_WORKSTATION behave
                // like an inner join for this insert.
                if (Param.WsToolingForGrpFab)
                {
                    res += @"AND ts.FKID_TYPEPART_WORKSTATION IS NOT NULL" + Environment.NewLine;
                }

                // Resultado y borrar tablas temporales
                res += @"SELECT DISTINCT FKID_TYPEDEFAULT_WORKSTATION AS FKID_TYPEPART_WORKSTATION,designation FROM #PLM_WS_PART_LIST; DROP TABLE #PLM_WS_PART_LIST; drop table #PLM_FEEDBACK;" + Environment.NewLine;
            }
            // When SQL was built, the batch yields one result set of distinct workstation-link ids
            // (aliased FKID_TYPEPART_WORKSTATION) with designation, then drops both temp tables.
            // Those drops must run before the same session can build the batch again, because
            // CREATE TABLE on an existing #table fails.
            return res;
        }

        /// <summary>
        /// Request for Workstation with feedback
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static string QueryForWsWithFeedback(int cpyId)
        {
            // Two result sets are returned. {0} is filled with the literal 1 for the installation
            // and {1} with cpyId, so every {1} placeholder receives the company id.
            return string.Format(@"
SELECT * FROM [PLM_WORKSTATION_WITH_FEEDBACK] WHERE FKID_INSTALLATION = {0} and (FKID_COMPANY IS NULL or FKID_COMPANY = {1});

SELECT * FROM [T_ASSOC_WORSTATION_TO_FEEDBACK] WHERE FKID_WORSTATION = {1};

", 1, cpyId, cpyId);
        }

        /// <summary>
        /// With mainFields true, SELECT * returns the columns of all four joined tables, so names
        /// such as PKID repeat; with false, only the workstation PKID and NAME come back.
        /// </summary>
        public static string QueryForWorstationsWithFeedback(int cpyId, bool mainFields = false)
        {
            var res = new StringBuilder();

            // This DECLARE line is an SQL comment and has no effect on the query.
            res.Append(@"
--DECLARE @mainFields INT = 0;");

            res.Append(mainFields
                ? @"
SELECT *"
                : @"
SELECT w.PKID, w.NAME");

            res.Append(@"
FROM PlmDefWorkstation pws");
            res.Append(@"
INNER JOIN T_ASSOC_WORSTATION_TO_FEEDBACK twf ON twf.FKID_PlmDefWorkstation = pws.PKID");
            res.Append(@"
LEFT JOIN Sp_Feedback f ON twf.FKID_FEEDBACK = f.PKID");
            res.Append(@"
LEFT JOIN WORKSTATION w ON pws.FKID_WS = w.PKID");
            // Rows where the left join to Sp_Feedback found nothing are dropped, because NULL IN
            // (...) is never true, so this join acts like an inner join. The subquery keeps
            // feedback belonging to cpyId or to no company.
            res.Append(@"
WHERE f.PKID in (SELECT PKID");
            res.AppendFormat(@"
									FROM [Sp_Feedback] WHERE (FKID_COMPANY = {0} OR FKID_COMPANY IS NULL))
	", cpyId);

            return res.ToString();
        }


        /// <summary>
        /// Request for Workstation with any feedback
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static string QueryForWorstationsWithAnyFeedback(int cpyId)
        {
            var res = new StringBuilder();
            // The text added here and in the next Append is SQL comments only; the executed
            // statement starts with the SELECT after them.
            res.Append(@"
-- nullif(requete pour savoir si un poste de travail possede au moin un feedback (pour la company ?)-- - 
            ");
            res.Append(@"
--DECLARE @cpyId INT;
--DECLARE @mainFields INT = 0;

--SET @cpyId = 3;
");

            // A workstation only passes the filter below if some PlmDefWorkstation row points to
            // it, so the outer left join always finds at least one match. The result has one row
            // per such PlmDefWorkstation, including rows that have no feedback of their own.
            res.Append(@"
SELECT DISTINCT w.PKID as WORKSTATION_PKID, PWS.PKID");

            res.Append(@"
FROM WORKSTATION W 
--INNER JOIN T_TYPEPART_WORKSTATION TPW ON TPW.FKID_WORKSTATION = W.PKID
--INNER JOIN T_PRODUCTION_PART_OPERATION PPO ON PPO.FKID_Workstation = W.PKID
--INNER JOIN T_PROCESS_STEP_OPERATION PSO ON PSO.PKID = PPO.FKID_Process_Step_Operation
LEFT JOIN PlmDefWorkstation pws ON pws.FKID_WS = W.PKID
");

            // Inside the subquery, pws names its own PlmDefWorkstation source and hides the outer
            // alias. A workstation qualifies when any of its PlmDefWorkstation rows is linked to a
            // feedback owned by cpyId or shared.
            res.AppendFormat(@"
WHERE w.PKID in (select pws.FKID_WS
									from T_ASSOC_WORSTATION_TO_FEEDBACK twf, PlmDefWorkstation pws
									where twf.FKID_FEEDBACK in (SELECT DISTINCT PKID
									FROM Sp_Feedback WHERE (FKID_COMPANY = {0} OR FKID_COMPANY IS NULL))
									and pws.PKID = twf.FKID_PlmDefWorkstation)
	", cpyId);

            return res.ToString();
        }

        public static string QueryGetSiteForWs()
        {
            var res = "";
            res += @"DECLARE @TMP TABLE(ID INT NOT NULL );" + Environment.NewLine;
            res += @"DECLARE @ID_TMP INT" + Environment.NewLine;
            res += @"DECLARE @WorkshopId int = 1;" + Environment.NewLine;
            res += @"DECLARE @cpyId INT;
--DECLARE @FKID_PlmDefWorkstation INT;

--SET @cpyId = 3;
--SET @FKID_PlmDefWorkstation = 1;
-- ICI QUAND PTIT WS MAIS AVEC SITE DEFINI
INSERT INTO WORKSTATION(FKID_WORKSHOP) OUTPUT INSERTED.PKID INTO @TMP VALUES(@WorkshopId)" + Environment.NewLine;
            // OUTPUT captured the generated PKID into @TMP; for example, an inserted PKID of 57
            // gives @ID_TMP = 58 on the next line, and 1 only if nothing was captured.
            res += @"SET @ID_TMP = (SELECT TOP 1 ID FROM @TMP)" + Environment.NewLine;
            res += @"SET @ID_TMP = CASE WHEN (@ID_TMP IS NULL) THEN 1 ELSE @ID_TMP + 1 END" + Environment.NewLine;
            // Clearing @TMP means a later insert in the same batch leaves exactly one row, so TOP
            // 1, which has no ORDER BY, reads the newest id.
            res += @"DELETE FROM @TMP" + Environment.NewLine;

            return res;
        }

        /// <summary>
        /// Get all workstation with feedback
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="wsFilterList"></param>
        /// <returns></returns>
        public static string QueryGetWorkstationFeedback(int cpyId, List<int> wsFilterList = null)
        {
            // A company id of zero or below throws before any SQL is built.
            if (cpyId <= 0)
            {
                throw new ArgumentOutOfRangeException("company");
            }
            // Get pkids of workstation for limit feedback search
            string wsFilter = null;

            // A null or empty list adds no filter, one id gives an equality and several give an IN
            // list; for example [3] produces "AND pws.FKID_WS = 3 " and [3,8] produces "AND
            // pws.FKID_WS IN (3,8) ". Concatenating onto the null starting value treats it as an
            // empty string.
            if (wsFilterList != null) // si passé en parametre != null
            {
                if (wsFilterList.Count > 1)
                { // condition pour wf where and valeur:
                    wsFilter += string.Format("AND pws.FKID_WS IN ({0}) ", string.Join(",", wsFilterList.ToArray()));
                }
                else if (wsFilterList.Count == 1)
                {
                    wsFilter += string.Format("AND pws.FKID_WS = {0} ", wsFilterList[0]);
                }
            }

            var res = string.Empty;

            // The first result set is every T_WORKSTATION_TYPE row with no company filter. The
            // three-part name reads the SP3_SERVER database whatever the connection's default
            // database is.
            res += @"SELECT [PKID]
      ,[DESIGNATION]
      ,[FKID_COMPANY]
      ,[FKID_INSTALLATION]
      ,[BARCODE]
      ,[BARCODE_WS_TYPE]
  FROM [SP3_SERVER].[dbo].[T_WORKSTATION_TYPE]" + Environment.NewLine;


            // In this second result set, pws is an alias for T_WORKSTATION_TYPE, not
            // PlmDefWorkstation as elsewhere in this class. Two output columns are both named PKID
            // (pws and F).
            res += @"
SELECT distinct f.FKID_WORKSHOP as FKID_SITE,
 pws.PKID,
 F.PKID, 
 F.DESIGNATION, 

 pws.FKID_COMPANY, 
 pws.FKID_INSTALLATION, pws.FKID_WS,assoc.FKID_FEEDBACK, assoc.FKID_WORKSTATION_PKID as FKID_PlmDefWorkstation

 FROM T_WORKSHOP_WORKSTATION_TYPE f
LEFT JOIN T_ASSOC_WORSTATION_TO_FEEDBACK assoc ON f.PKID = assoc.FKID_WORKSHOP_WORKSTATION_TYPE
LEFT JOIN [T_WORKSTATION_TYPE] pws ON pws.PKID = assoc.FKID_WORKSTATION_PKID" + Environment.NewLine;

            // ISNULL lets rows with no installation pass the NOT IN check, but the company
            // equality that follows drops rows where the left joins found nothing, because NULL =
            // cpyId is not true.
            res += @"WHERE ISNULL(pws.FKID_INSTALLATION, 0) NOT IN (9, 99)" + Environment.NewLine;
            res += Environment.NewLine;
            res += @"AND pws.FKID_COMPANY = " + cpyId + Environment.NewLine;

            // Gestion du wsfilter
            if (!string.IsNullOrWhiteSpace(wsFilter))
            {
                // The workstation filter is placed after the company condition and begins with
                // AND, so it narrows the same WHERE; here FKID_WS belongs to T_WORKSTATION_TYPE.
                res += Environment.NewLine;
                res += wsFilter + Environment.NewLine;
            }

            return res;
        }

        /// <summary>
        /// Retreive data for the shotblasting before cutting page, concerned with 
        /// </summary>
        /// <returns></returns>
        public static DataTable GetShotBlastingBeforeCutting(ConnectionFlavorBase connection = null)
        {
            // A null connection falls back to ConnexionManager.PlmMain.
            if (connection == null)
            {
                connection = ConnexionManager.PlmMain;
            }

            SP_DataTable dt = null; // Data sera le SP_DATATABLE ici, car c'est toujours lui en capacité de ressort le DataTable.
            var requete = "";
            // The company id and search type are written into the batch as literals, so the query
            // uses their values at the time of the call.
            requete = "DECLARE @CompanyId INT = "+ValvoNia.Base.CurrentCompany.ID+Environment.NewLine;
            requete += @"DECLARE @SearchType INT = " + ValvoNia.Base.Param.TypeRecherchePartFiltreSUPPPS + Environment.NewLine;
            requete += @"DECLARE @devis TABLE (PRODUCTION_FILE_PKID INT);" + Environment.NewLine;
            // Nom du fichier, PKID du Devis
            requete += @"INSERT INTO @devis " + Environment.NewLine;
            // @devis gets ids of undeleted, unvalidated production files that have validated
            // step-operation params and undeleted parts. Each file's prefix must be of type 0 for
            // installation 1 and for this company or no company, and the file's ID must equal its
            // FKID_DEVIS. When @SearchType is 1, both company checks are skipped.
            requete += @"(
select distinct(PROD_FILE.PKID) FKID_DEVIS
                from T_PROCESS_STEP_OPERATION_PARAM ppar
                    left join T_PRODUCTION_PART_OPERATION ppo on ppo.FKID_WS_STEP_OP = ppar.FKID_PROCESS_STEP_OPERATION
                    left join T_PRODUCTION_PART part on part.PKID = ppo.FKID_PRODUCTION_PARTS
                    left join T_PRODUCTION_FILES PROD_FILE on PROD_FILE.PKID = part.FKID_PRODUCTION_FILE
where PROD_FILE.DELETED = 0
and PROD_FILE.ISVALIDATE = 0
and case @SearchType
		when 1 then 1 else  (case least(PROD_FILE.FKID_COMPANY_DEVIS, PROD_FILE.FKID_COMPANY_ORDER_ACKNOW, ppar.FKID_SITE) when @CompanyId then 1 else 0 end) end = 1
and PROD_FILE.prefix in ( SELECT PREFIX from T_MANAGE_PREFIX where PREFIX_TYPE in (0)
		and FKID_INSTALLATION = 1
		and isnull(FKID_COMPANY, @CompanyId) = @CompanyId
)
AND ppar.ISVALIDATE=1
and case @SearchType when 1 then 1 else (case ppar.FKID_COMPANY when @CompanyId then 1 else 0 end) end = 1
AND part.DELETED = 0
AND PROD_FILE.ID = PROD_FILE.FKID_DEVIS"+Environment.NewLine;

            // This closes the parenthesised SELECT that feeds the INSERT INTO @devis.
            requete += ")" + Environment.NewLine;

            // ordre opé principale
            requete += @"
SELECT ROW_NUMBER() OVER (ORDER BY p.PKID) ID
	,p.pkid AS PARTS_PKID
	,p.[POS]
	,p.DESIGNATION
	,ws_step.FKID_PROCESS_STEP
	,[FKID_WORK_ORDER_RESULT]
	,cast(p.[LABEL] AS VARCHAR(max)) LABEL
	,p.[FKID_PROD_PART_TYPE]
	,[QTY]
	,[OPEN_QTY]
	,[QTY_PRODUCED_FICHE]
	,cast(p.[COMMENT] AS VARCHAR(max)) COMMENT
	,p.[LENGTH]
	,p.[WIDTH]
	,p.[HEIGHT]
	,p.[PERIMETER]
	,Convert(NVARCHAR(50), CONVERT(decimal(17, 3), p.[SURFACE])) [SURFACE]
	,p.[WEIGHT]
	,p.[THICKNESS]
	,[RATE]
	,[FKID_MATERIAL]
	,[FKID_MATERIAL_STATE]
	,[FKID_QUALITY]
	,[FKID_SURFACE_CATEGORY]
	,[FKID_SURFACE_FINISH]
	,[FINISH_ENDED]
	,p.[FKID_PB_PROD_PART_LIST]
	,[FKID_PLMTYPEPART]
	,[FKID_STBL]
	,[FKID_FNPS]
	,[DEVISRECUPERE]
	,[POSREELLE]
	,[POSITEM]
	,p.[FKID_PLANETYPE]
	,[FKID_TYPE_SCANNER]
	,[FKID_TYPE_PANNE]
	,[REF_TYPE_PANNE]
	,[REF_TYPE_PLAN]
	,[REF_MATIERE]
	,p.[FKID_TYPE_NESTING]
	,p.[FKID_EXTERNE]
	,p.[FKID_BASE]
	,[D1]
	,[D2]
	,[D3]
	,[D4]
	,[PREBEND_ANGLE]
	,[PREBEND_RADIUS]
	,[POSTBEND_ANGLE]
	,[POSTBEND_RADIUS]
	,[CUTTING_LENGTH]
	,[CUTTING_WIDTH]
	,[FKID_CHEF]
	,[TMP_DATE]
	,[TMP_EXECUTOR]
	,[TMP_PREPARATOR]
	,[CHEFVALIDATION]
	,[FKID_WORKSTATION]
	,p.[FKID_PLM_DEF_WORKSTATION]
	,[PLM_WORKSTATION_DESIGNATION]
	,[PLM_WORKSTATION_STATUS]
	,ws_step.FKID_PROCESS_STEP_OPERATION
	,[ELE_WORKSTATION_STATUS]
	,[METEO_FOR_PROD]
	-- ,[HR_SO_PARAM]
	,[FK_WS_STEP_OP_PPO]
	,p.[FKID_COMPANY]
	,(SELECT isNull(sum(qty_produced), 0)
		FROM T_PROD_STEP_RECAP prod_step
		WHERE prod_step.FKID_PRODUCTION_FICHE = p.PKID
			AND PROD_STEP.FKID_WORKSTATION = ws_step.FKID_WORKSTATION) PROD_QTY
	--,p.[PROWORK_RESULT]";

            // This completes the select list begun above, where ROW_NUMBER over part PKID numbers
            // rows from 1 and PROD_QTY sums recap quantities for the part at the step's
            // workstation, or 0 when there are none. The WHERE below tests p columns, which
            // removes rows where the parts view had no match.
            requete += @"
				,[FK_SHOT_BLAST_MACHINE]
				FROM T_PROCESS_STEP_OPERATION_PARAM ws_step
				LEFT JOIN [dbo].[T_PRODUCTION_PARTS_REFLECTION_V2] p ON p.FK_WS_STEP_OP_PPO = ws_step.FKID_PROCESS_STEP_OPERATION
				";

            // WHERE is appended on its own; the next fragment starts with a space so the first
            // condition stays separated.
            requete += @"
				WHERE";

            // Parts must belong to a file collected in @devis, and both COMPANYORDERACKNOW and
            // COMPANYDEVIS must equal the current company. Unlike the @devis fill, these company
            // checks are not bypassed by @SearchType.
            requete += @" p.FKID_PRODUCTION_FILE IN (SELECT PRODUCTION_FILE_PKID FROM @devis)
				AND p.FK_SHOT_BLAST_MACHINE IN (1372, 401)
				AND p.DELETED = 0
				AND p.COMPANYORDERACKNOW =  @CompanyId
				AND p.ISVALIDATE = 0
				AND ws_step.FKID_WORKSTATION = 16
				AND ws_step.ISVALIDATE = 1
				AND p.COMPANYDEVIS = @CompanyId";

            // Only part types whose series has family_type 1, 2 or 3 are kept.
            requete += @"
				AND p.FKID_TYPE_PARTS IN (
				    SELECT pkid
				    FROM T_TYPE_PARTS
				    WHERE FKID_SERIES IN (
				            SELECT pkid
				            FROM T_TYPE_SERIES
				            WHERE family_type IN (
				                    1
				                    ,2
				                    ,3
				                    )
				        )
				    )
                ";

            try
            {
                var cd = connection.GetCommand(requete);
                // dt is passed by ref, so the call can replace the null with the filled table that
                // is then returned.
                aav = connection.GetSPTableEtDataAdapter(cd, ref dt);
                return dt;
            }
            catch (Exception ex)
            {
                // A bare throw rethrows after logging and keeps the original stack trace.
                Log.WriteLog(ex, "ActionExcute.DataQueueCheckDataToProcess");

                throw;
            }
        }

        /// <summary>
        /// Retreive data for the shotblasting after cutting page, 
        /// </summary>
        /// <returns></returns>
        public static DataTable GetShotBlastingAfterCutting()
        {
            // Unlike the before-cutting query, this method takes no connection or company and
            // always uses PlmMain.
            var requete = string.Empty;

            SP_DataTable dt = null; // Data sera le SP_DATATABLE ici, car c'est toujours lui en capacité de ressort le DataTabl

            // QUANTITY is 0 when QTY_DONE is NULL or 0, which avoids a division by zero. Otherwise
            // it is (QTY_OF_OK_PARTS / NESTING_QTY_NEST) * ceiling(PROD_QTY_OF_PARTS / QTY_DONE);
            // for example, 10 OK parts, 5 per nest, 7 produced and 3 done give 2 * ceiling(2.333)
            // = 6. CONVERT style 105 formats START_NESTING as dd-mm-yyyy.
            requete = @"
            SELECT 
            RN.PKID
            ,RN.NAME AS NestID
            --,RN.FKID_WORK_ORDER_PROCESS_STEP AS FKID_WORK_ORDER_PROCESS_STEP
            --,RN.[FKID_PROCESS_STEP] AS NestPlmType
            ,RN.[COMMENT]
            ,RN.[FKID_SHOT_BLAST_MACHINE] AS FKID_SPECIAL_MACHINE
            -- ,RSBM.FKID_MACHINE AS FKID_SPECIAL_MACHINE -- 1372 as one (7?+9)
            ,RN.[FKID_EXTERNE]
            ,RSBM.[GLOBAL_QTY_DONE] AS GLOBAL_QTY_DONE
            ,RSBM.[PROD_IS_OVER] AS PROD_IS_OVER
            ,RSBM.[IS_VALIDATE]
            --,IS_VALIDATE
            --,RSBM.PKID AS FK_SHOT_BLAST_RECAP
            ,RN.GLOBAL_QTY_DONE_NEST
            ,RN.GROUP_NEST_DESIGN
            --,CASE WHEN LEN(CONVERT(VARCHAR(max), RN.[XML_IMAGE])) > 2 THEN ISNULL(CONVERT(VARCHAR(max), RN.XML_IMAGE), '') ELSE CONVERT(VARCHAR(max), RN.IMAGE) END AS IMAGE
			,CONVERT(nvarchar(max), RN.XML_IMAGE) AS IMAGE-- CASE WHEN LEN(CONVERT(VARCHAR(max), RN.[XML_IMAGE])) > 2 THEN ISNULL(CONVERT(VARCHAR(max), RN.XML_IMAGE), '') ELSE CONVERT(VARCHAR(max), RN.IMAGE) END AS IMAGE
            ,RN.[FKID_TIMELIVE_TABLE]
            ,RN.[QTY_OF_OK_PARTS]
            ,RN.[NESTING_QTY_NEST]
            ,RN.[QTY_DONE]
            ,RN.[PROD_QTY_OF_PARTS]
            ,CASE WHEN isnull(RN.QTY_DONE, 0) = 0 THEN 0 ELSE ((cast(RN.QTY_OF_OK_PARTS AS DECIMAL) / RN.NESTING_QTY_NEST) * ceiling(PROD_QTY_OF_PARTS / cast(RN.QTY_DONE AS DECIMAL))) END AS QUANTITY
            ,CONVERT(VARCHAR, RN.START_NESTING, 105) AS START_NESTING

            ,(SELECT isNull(sum(qty_produced), 0)
						FROM T_PROD_STEP_RECAP prod_step
						WHERE prod_step.FKID_NEST = RN.PKID
							AND PROD_STEP.FKID_WORKSTATION = RN.FKID_PROCESS_STEP) PROD_QTY
            --,rec.PROWORK_RESULT
            FROM T_NEST RN
            LEFT JOIN T_SHOT_BLAST_RECAP RSBM ON RSBM.FK_NEST = RN.PKID
            WHERE RN.DELETED = 0
            AND RN.NEST_TYPE IN (
            SELECT PKID FROM T_TYPE_NESTING WHERE DESIGNATION IN (
            ";
            // The quoted designations added here form the IN list; every one except the last ends
            // with a comma.
            requete += Environment.NewLine;
            requete += @"'/BEND/',  ";
            requete += Environment.NewLine;
            requete += @" '/ELECTRO/',    ";
            requete += Environment.NewLine;
            requete += @" '/GUILL/',  ";
            requete += Environment.NewLine;
            requete += @" '/LASER/',  ";
            requete += Environment.NewLine;
            requete += @" '/OTHER/',  ";
            requete += Environment.NewLine;
            requete += @" '/PLASMA/', ";
            requete += Environment.NewLine;
            requete += @" '/SCIES/'   ";
            requete += Environment.NewLine;
            // LIKE with % on both sides removes any comment that contains DXF, DEL, SAV or OLD
            // anywhere. Nests with a NULL COMMENT are removed as well, because NOT LIKE on NULL is
            // not true.
            requete += @")
) AND RN.ISVALIDATE = 0
            AND RN.[COMMENT] NOT LIKE '%DXF%'
            AND RN.[COMMENT] NOT LIKE '%DEL%'
            AND RN.[COMMENT] NOT LIKE '%SAV%'
            AND RN.[COMMENT] NOT LIKE '%OLD%'
            --AND RSBM.FKID_MACHINE IN (1372, 401)
            AND RN.FKID_SHOT_BLAST_MACHINE IN (1372, 401)
            -- And RN.FKID_PROCESS_STEP > 0" + Environment.NewLine;

            try
            {
                var connexion = ConnexionManager.PlmMain;

                // The batch runs on the PlmMain connection and fills dt by ref, as in the
                // before-cutting query.
                var cd = connexion.GetCommand(requete);
                aav = connexion.GetSPTableEtDataAdapter(cd, ref dt);

                return dt;
            }
            catch (Exception ex)
            {
                // The error is logged under this method's name and then rethrown with its original
                // stack trace.
                Log.WriteLog(ex, @"GetShotBlastingAfterCutting:");

                throw;
            }
        }
    }
}
