/*
 * Reads workstation rows from the PLM database through ConnexionManager.PlmMain and wraps each
 * result set in a Ws_Table. Most methods build T-SQL text one line at a time, bind typed
 * parameters with AddParameter, fill an SP_DataTable through the ref argument of
 * GetSPTableEtDataAdapter and return new Ws_Table(dtSp). The try-wrapped methods log any exception
 * and return null. GetAll and GetWsByCpyIDForType have no such guard, so their exceptions reach
 * the caller. Every method stores a call's return value in the shared aav field, which therefore
 * holds the value from whichever method ran last. Param.GestionSiteDept decides whether some
 * queries join P_USEROFFICE to limit rows to the user's workstations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Ws
{
    public static partial class Ws_Factory
    {

        /// <summary>
        /// gestion des postes de travail editable
        /// </summary>
        /// <param name="cpyId">identifiant de la compagnie</param>
        /// <returns></returns>
        public static Ws_Table GetWsManagedAssembly(int cpyId)
        {
            // Any failure while building or running the query is caught below, logged, and turned
            // into a null return, so callers must null-check the result.
            try
            {
                // The leading SQL comment carries the method name inside the statement text, so
                // the batch can be recognised in server-side query text.
                string requete = @"";
                requete += @"--GetWsManagedAssembly" + Environment.NewLine;
                requete += @"select " + Environment.NewLine;
                requete += @"WS_TBL_NO" + Environment.NewLine;
                requete += @",WS_TBL_COD" + Environment.NewLine;
                requete += @",WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @",WS_DES" + Environment.NewLine;
                requete += @",WS_NAM" + Environment.NewLine;
                requete += @",WS_GRF_NAM" + Environment.NewLine;
                // WS_POSITION is the constant 1 for every row here, not the stored position; row
                // order comes from WS_DES instead.
                requete += @",1 as WS_POSITION" + Environment.NewLine;
                requete += @",WS_TBL_F_USE" + Environment.NewLine;
                requete += @",WS_TBL_F_STD" + Environment.NewLine;
                requete += @",WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"from T_WorkStation " + Environment.NewLine;
                // Only in-use rows of the given company whose WS_CLS matches 'Poste Montage' are
                // kept; with no wildcard in the pattern, like acts as a plain comparison.
                requete += @"where WS_TBL_CPY_ID = @copyId " + Environment.NewLine;
                requete += @"and WS_TBL_F_USE = 1" + Environment.NewLine;
                requete += @"and WS_CLS like 'Poste Montage' order by WS_DES" + Environment.NewLine;

                // The company id is bound as a typed parameter rather than concatenated into the
                // text.
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(requete);

                ConnexionManager.PlmMain.AddParameter(cmd, "@copyId", DbType.Int32, cpyId);
                // dtSp starts null and is filled through the ref argument of the next call.
                SP_DataTable dtSp = null;
                // The call's return value overwrites the shared aav field, so aav reflects
                // whichever factory method ran last.
                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtSp);
                // Ws_Table wraps whatever table the previous call placed in dtSp.
                return new Ws_Table(dtSp);
            }
            catch (Exception ex)
            {
                // The exception is only logged; the null returned next is the sole failure signal
                // the caller receives.
                Log.WriteLog(ex, "Ws_Factorry.GetWsAssembly");
                return null;
            }
        }

        /// <summary>
        /// Recupération des postes de montage utilisés, excepté les postes de montage de début et de fin
        /// </summary>
        /// <param name="cpyId">Identifiant de la compagnie</param>
        /// <returns></returns>
        public static Ws_Table GetOnlyUsedAndWithoutEndPoints(int cpyId)
        {
            // The batch runs in stages: it copies the parameter row into #Parameters, collects
            // eligible workshops into @Workshops, collects candidate workstations into
            // #WsWithoutEndPoints, then returns a union of five row sources ordered by RV_PU
            // descending.
            try
            {
                // The three values are joined below into the comma-separated @opTypes text
                // "9,99,-1", which STRING_SPLIT expands back into rows inside the SQL.
                List<int> group = new List<int> { 9, 99, -1 };
                string requete = @"";
                requete += @"--GetOnlyUsedAndWithoutEndPoints" + Environment.NewLine;
                requete += @"--v19.4.0.16: cela sert à charger les bancs de montage dans l'assistant de preparation ordre de fabrication" + Environment.NewLine;
                // @Workshops holds pairs of workshop id and unit count. It feeds only the EXISTS
                // filter that builds #WsWithoutEndPoints.
                requete += @"DECLARE @Workshops TABLE (WAustId INT, WRutYUn SMALLINT)" + Environment.NewLine;
                requete += @"SELECT *" + Environment.NewLine;
                // The scalar subqueries below, such as (SELECT rc_robot FROM #Parameters), expect
                // #Parameters to hold one row, because a scalar subquery that returns several rows
                // raises an error.
                requete += @"INTO #Parameters" + Environment.NewLine;
                requete += @"FROM dbo.F_RV_PARAMETERS(@copyId) AS rc" + Environment.NewLine;
                requete += @"CREATE CLUSTERED INDEX IC ON #Parameters(rc_robot, rc_has_kit_robot)" + Environment.NewLine;
                // #Groups receives @groupId only when it is not null. With no group and
                // @onlySpecialTasks set to 1, the EXISTS test on #Groups fails for every
                // workstation, so no candidate passes.
                requete += @"CREATE TABLE #Groups (GroupId INT)" + Environment.NewLine;
                requete += @"IF @groupId IS NOT NULL" + Environment.NewLine;
                requete += @"   INSERT INTO #Groups (GroupId) VALUES (@groupId)" + Environment.NewLine;


                // This branch only adds SQL comments stating that @surPerNumero must identify the
                // user. The actual restriction is the P_USEROFFICE join emitted in the next
                // GestionSiteDept branch.
                if (Param.GestionSiteDept)
                {
                    requete += @"--Seuls les bancs de montage qui concernente les sites autorisés de l'utilisateur  sont pris en compte" + Environment.NewLine;
                    requete += @"--La provenance de droit est en lien avec la compagnie de l'utilisateur." + Environment.NewLine;
                    requete += @"--Le paramètre @UserId doit donc toujours correspondre à l'unsurPerNumero de l'utilisateur." + Environment.NewLine;
                }

                // Both branches select the same two columns in the same order, so the INSERT into
                // @Workshops stays matched whichever branch runs.
                requete += @"INSERT INTO @Workshops" + Environment.NewLine;
                if (Param.GestionSiteDept)
                {
                    requete += @"	SELECT w.WAUST_ID, w.WRUT_Y_UNITS FROM T_WorkStation w" + Environment.NewLine;
                    requete += @"	JOIN P_USEROFFICE uo ON w.WS_TBL_NO = uo.WS_ID  AND uo.UID = @surPerNumero" + Environment.NewLine;
                }
                else
                {
                    requete += @"	SELECT WAUST_ID, WRUT_Y_UNITS FROM T_WorkStation" + Environment.NewLine;
                }
                // The inner join to T_RobotType drops any workstation that has no robot type
                // matching both its manufacturer code and its site.
                requete += @"	JOIN T_RobotType rt ON rt.CODE_MANUF = WS_RBT_COD AND rt.SITE = WS_SITE_COD" + Environment.NewLine;
                requete += @"	WHERE WS_TBL_CPY_ID = @copyId" + Environment.NewLine;
                requete += @"	AND WS_TBL_F_USE = 1" + Environment.NewLine;
                requete += @"	--Engrenage Inductif ZHD; Trop compliqué à traiter automatiquement" + Environment.NewLine;
                requete += @"	AND WAUST_ID <> 1854" + Environment.NewLine;
                // This excludes the single workshop with the lowest summed RuY in
                // V_SOD_OPERATION_SHIPMENT; when several workshops tie, SQL Server picks which one
                // TOP 1 returns.
                requete += @"	AND WAUST_ID not in (SELECT TOP 1 WAUST_ID FROM V_SOD_OPERATION_SHIPMENT GROUP BY WAUST_ID ORDER BY SUM(RuY) ASC)" + Environment.NewLine;
                // If rc_robot is 1, every robot type qualifies. Otherwise both the manufacturer
                // code and the delta units must match the parameter row; for example, rc_robot 0,
                // rc_manuf_cod 'A' and rc_delta 2 keep only types with CODE_MANUF 'A' and
                // WRUT_DELTA_UNITS 2.
                requete += @"	AND ((SELECT rc_robot FROM #Parameters) = 1 OR (rt.CODE_MANUF = (SELECT rc_manuf_cod FROM #Parameters) AND WRUT_DELTA_UNITS = (SELECT rc_delta FROM #Parameters)))" + Environment.NewLine;
                // Kit robots are kept only when rc_has_kit_robot is 1. A null KIT_ROBOT counts as
                // 0, so such types are always kept.
                requete += @"	AND ((SELECT rc_has_kit_robot FROM #Parameters) = 1 OR ISNULL(rt.KIT_ROBOT, 0) <>  1)" + Environment.NewLine;
                // #Parameters is dropped once @Workshops is filled, since no later statement reads
                // it.
                requete += @"DROP TABLE #Parameters" + Environment.NewLine;

                // #WsWithoutEndPoints materialises the filtered view-and-table join once, so the
                // union branches below scan it instead of repeating the joins and filters.
                requete += @"SELECT * INTO #WsWithoutEndPoints" + Environment.NewLine;
                requete += @"FROM V_RV_RUN_WORKSTATION r" + Environment.NewLine;
                requete += @"JOIN T_WorkStation w on r.WS_TBL_NO = w.WS_TBL_NO" + Environment.NewLine;
                // A workshop entry with a null WAUST_ID matches any workstation. Its unit count
                // must still equal @rutYUn, and a null @rutYUn is treated as 0.
                requete += @"WHERE EXISTS (SELECT 1 FROM @Workshops AS s WHERE (WAUST_ID = r.WAUST_ID OR WAUST_ID IS NULL) AND s.WRutYUn = ISNULL(@rutYUn, 0))" + Environment.NewLine;
                // Rows are kept when PRODUCTION_COPY_ID equals either @copyId or @parentWsId.
                requete += @"AND (PRODUCTION_COPY_ID = @copyId OR @parentWsId = PRODUCTION_COPY_ID)" + Environment.NewLine;
                requete += @"AND WS_TBL_END_POINT = 0" + Environment.NewLine;
                // ISNULL(@param, ISNULL(col, 0)) compares the column with itself when the
                // parameter is null, which disables the filter. For example, a null @contrade
                // keeps all rows, while @contrade 1 keeps only rows whose CONTRA_SW is 1, with a
                // null CONTRA_SW counted as 0.
                requete += @"AND ISNULL(CONTRA_SW, 0) = ISNULL(@contrade, ISNULL(CONTRA_SW, 0))" + Environment.NewLine;
                requete += @"AND ISNULL(CONTRA_40_SW, 0) = ISNULL(@contrade40, ISNULL(CONTRA_40_SW, 0))" + Environment.NewLine;
                requete += @"AND ISNULL(CONTRA_24_SW, 0) = ISNULL(@contrade24, ISNULL(CONTRA_24_SW, 0))" + Environment.NewLine;
                // With @onlySpecialTasks set to 0, no group filter applies. With 1, the
                // workstation number must be present in #Groups.
                requete += @"AND (@onlySpecialTasks = 0 OR EXISTS (SELECT 1 FROM #Groups g WHERE r.WS_TBL_NO = g.GroupId))" + Environment.NewLine;
                // Workstations with a null or empty operation code always pass. Otherwise the
                // operation type must be outside the @opTypes list in normal mode and inside it
                // when @onlySpecialTasks is 1.
                requete += @"AND (NULLIF(WS_OP_COD, '') IS NULL OR EXISTS (" + Environment.NewLine;
                requete += @"	SELECT 1 FROM T_OPERATION WHERE OP_COD = WS_OP_COD" + Environment.NewLine;
                requete += @"	AND ((@onlySpecialTasks = 0 AND OP_TYP NOT IN (SELECT value FROM STRING_SPLIT(@opTypes, ','))) OR (@onlySpecialTasks = 1 AND OP_TYP IN (SELECT value FROM STRING_SPLIT(@opTypes, ','))))))" + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                requete += @"SELECT" + Environment.NewLine;
                requete += @"	WS_TBL_NO" + Environment.NewLine;
                requete += @"	,WS_END_POINT" + Environment.NewLine;
                requete += @"    ,CAST(1 AS BIT) AS WS_TBL_F_USE" + Environment.NewLine;
                requete += @"	,WS_TBL_F_STD" + Environment.NewLine;
                requete += @"    ,WS_TBL_COD" + Environment.NewLine;
                requete += @"	,WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @"	,WS_DES" + Environment.NewLine;
                requete += @"	,WS_NAM" + Environment.NewLine;
                requete += @"	,WS_YEAR_STATS" + Environment.NewLine;
                requete += @"	,WS_GRF_NAM" + Environment.NewLine;
                requete += @"	,WS_POSITION" + Environment.NewLine;
                requete += @"	,WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"	,RV_PU" + Environment.NewLine;
                requete += @"	--Pour les débuts/fin on met un bane de contrade ou sans contrade en fonction du paramètre du card. Sinon on met le banc tel qu'il est écrit dans la base." + Environment.NewLine;
                // End-point rows, which only the T_WAUST branch produces with a non-zero
                // WS_END_POINT, take their contra flags from the parameters, defaulting to 0. All
                // other rows keep their stored flags, cast to int.
                requete += @"	,CASE WHEN WS_END_POINT != 0 THEN ISNULL(@contrade,0) ELSE CAST(CONTRA_SW AS INT) END AS CONTRA_SW" + Environment.NewLine;
                requete += @"	,CASE WHEN WS_END_POINT != 0 THEN ISNULL(@contrade40,0) ELSE CAST(CONTRA_40_SW AS INT) END AS CONTRA_40_SW" + Environment.NewLine;
                requete += @"	,CASE WHEN WS_END_POINT != 0 THEN ISNULL(@contrade24,0) ELSE CAST(CONTRA_24_SW AS INT) END AS CONTRA_24_SW" + Environment.NewLine;
                requete += @"FROM" + Environment.NewLine;
                // The derived table unions five row sources. UNION rather than UNION ALL folds
                // together rows that are identical in every column.
                requete += @"	(SELECT" + Environment.NewLine;
                requete += @"		WS_TBL_NO" + Environment.NewLine;
                // WS_END_POINT is forced to 0 for workstation rows, so the outer CASE keeps their
                // stored contra flags. WS_DEPT_ID is a typed null so the layout matches the
                // T_WAUST branch.
                requete += @"		,0 AS WS_END_POINT" + Environment.NewLine;
                requete += @"		,WAUST_ID" + Environment.NewLine;
                requete += @"		,MachineName" + Environment.NewLine;
                requete += @"		,cast(NULL as INT) WS_DEPT_ID" + Environment.NewLine;
                requete += @"	    ,CAST(1 AS BIT) AS WS_TBL_F_USE" + Environment.NewLine;
                requete += @"		,WS_TBL_F_STD" + Environment.NewLine;
                requete += @"	    ,WS_TBL_COD" + Environment.NewLine;
                requete += @"		,WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @"		,WS_DES" + Environment.NewLine;
                requete += @"		,WS_NAM" + Environment.NewLine;
                requete += @"		,WS_YEAR_STATS" + Environment.NewLine;
                requete += @"		,WS_GRF_NAM" + Environment.NewLine;
                requete += @"		,WS_POSITION" + Environment.NewLine;
                requete += @"		,WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"		,RV_PU" + Environment.NewLine;
                requete += @"		,CONTRA_SW" + Environment.NewLine;
                // In every branch, null 40 and 24 flags become 0, while CONTRA_SW is passed
                // through raw and cast to int in the outer select.
                requete += @"		,ISNULL(CONTRA_40_SW, 0) AS CONTRA_40_SW" + Environment.NewLine;
                requete += @"		,ISNULL(CONTRA_24_SW, 0) AS CONTRA_24_SW" + Environment.NewLine;
                requete += @"	FROM #WsWithoutEndPoints" + Environment.NewLine;
                // This first branch passes every workstation that has no offset unchanged.
                requete += @"	WHERE RuOffset IS NULL" + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                requete += @"	UNION" + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                // Rows of this branch also satisfy the first branch and carry the same columns, so
                // UNION keeps a single copy of each.
                requete += @"	SELECT" + Environment.NewLine;
                requete += @"		WS_TBL_NO" + Environment.NewLine;
                requete += @"		,0 AS WS_END_POINT" + Environment.NewLine;
                requete += @"		,WAUST_ID" + Environment.NewLine;
                requete += @"		,MachineName" + Environment.NewLine;
                requete += @"		,cast(NULL as INT) WS_DEPT_ID" + Environment.NewLine;
                requete += @"	    ,CAST(1 AS BIT) AS WS_TBL_F_USE" + Environment.NewLine;
                requete += @"		,WS_TBL_F_STD" + Environment.NewLine;
                requete += @"	    ,WS_TBL_COD" + Environment.NewLine;
                requete += @"		,WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @"		,WS_DES" + Environment.NewLine;
                requete += @"		,WS_NAM" + Environment.NewLine;
                requete += @"		,WS_YEAR_STATS" + Environment.NewLine;
                requete += @"		,WS_GRF_NAM" + Environment.NewLine;
                requete += @"		,WS_POSITION" + Environment.NewLine;
                requete += @"		,WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"		,RV_PU" + Environment.NewLine;
                requete += @"		,CONTRA_SW" + Environment.NewLine;
                requete += @"		,ISNULL(CONTRA_40_SW, 0) AS CONTRA_40_SW" + Environment.NewLine;
                requete += @"		,ISNULL(CONTRA_24_SW, 0) AS CONTRA_24_SW" + Environment.NewLine;
                requete += @"	FROM #WsWithoutEndPoints" + Environment.NewLine;
                requete += @"	WHERE RuOffset IS NULL" + Environment.NewLine;
                requete += @"	AND WS_TBL_F_STD = 1" + Environment.NewLine;
                // This NOT EXISTS is not correlated with the outer row. It asks whether any offset
                // workstation exists for @copyId at all, so the branch yields either all matching
                // standard rows or none.
                requete += @"	AND NOT EXISTS" + Environment.NewLine;
                requete += @"		(SELECT 1" + Environment.NewLine;
                requete += @"			from V_RV_RUN_WORKSTATION" + Environment.NewLine;
                requete += @"			where RuOffset is not null" + Environment.NewLine;
                requete += @"			AND PRODUCTION_COPY_ID = @copyId" + Environment.NewLine;
                requete += @"			)" + Environment.NewLine;
                // This branch alone also requires WS_TBL_CPY_ID to equal @cpyId, the parameter
                // bound from the method argument below.
                requete += @"	AND WS_TBL_CPY_ID = @cpyId" + Environment.NewLine;
                requete += @"	UNION" + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                requete += @"	SELECT" + Environment.NewLine;
                requete += @"		WS_TBL_NO" + Environment.NewLine;
                requete += @"		,0 AS WS_END_POINT" + Environment.NewLine;
                requete += @"		,WAUST_ID" + Environment.NewLine;
                requete += @"		,MachineName" + Environment.NewLine;
                requete += @"		,cast(NULL as INT) WS_DEPT_ID" + Environment.NewLine;
                requete += @"	    ,CAST(1 AS BIT) AS WS_TBL_F_USE" + Environment.NewLine;
                requete += @"		,WS_TBL_F_STD" + Environment.NewLine;
                requete += @"	    ,WS_TBL_COD" + Environment.NewLine;
                requete += @"		,WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @"		,WS_DES" + Environment.NewLine;
                requete += @"		,WS_NAM" + Environment.NewLine;
                requete += @"		,WS_YEAR_STATS" + Environment.NewLine;
                requete += @"		,WS_GRF_NAM" + Environment.NewLine;
                requete += @"		,WS_POSITION" + Environment.NewLine;
                requete += @"		,WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                // RV_PU is shifted by a tenth of the offset. For example, RV_PU 12 with RuOffset 5
                // gives 12.5, which sorts between the rows valued 13 and 12 under the descending
                // order.
                requete += @"		,RV_PU + convert(float, RuOffset) / 10.0 as RV_PU" + Environment.NewLine;
                requete += @"		,CONTRA_SW" + Environment.NewLine;
                requete += @"		,ISNULL(CONTRA_40_SW, 0) AS CONTRA_40_SW" + Environment.NewLine;
                requete += @"		,ISNULL(CONTRA_24_SW, 0) AS CONTRA_24_SW" + Environment.NewLine;
                requete += @"	FROM #WsWithoutEndPoints" + Environment.NewLine;
                requete += @"	WHERE RuOffset is not null" + Environment.NewLine;
				// P54 workstations are excluded only in special-task mode. With a null WS_OP_COD
				// the <> test is unknown, so such rows pass only when @onlySpecialTasks is 0.
				requete += @"	AND (WS_OP_COD <> 'P54' OR @onlySpecialTasks = 0)" + Environment.NewLine;
                // BETWEEN includes both limits, so an offset equal to @minRuOffsetLimit or
                // @maxRuOffsetLimit is kept.
                requete += @"	AND CONVERT(FLOAT, RuOffset) BETWEEN @minRuOffsetLimit AND @maxRuOffsetLimit" + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                requete += @"	UNION " + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                requete += @"	SELECT" + Environment.NewLine;
                requete += @"		WS_TBL_NO" + Environment.NewLine;
                requete += @"		,0 AS WS_END_POINT" + Environment.NewLine;
                requete += @"		,WAUST_ID" + Environment.NewLine;
                requete += @"		,MachineName" + Environment.NewLine;
                requete += @"		,cast(NULL as INT) WS_DEPT_ID" + Environment.NewLine;
                requete += @"	    ,CAST(1 AS BIT) AS WS_TBL_F_USE" + Environment.NewLine;
                requete += @"		,WS_TBL_F_STD" + Environment.NewLine;
                requete += @"	    ,WS_TBL_COD" + Environment.NewLine;
                requete += @"		,WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @"		,WS_DES" + Environment.NewLine;
                requete += @"		,WS_NAM" + Environment.NewLine;
                requete += @"		,WS_YEAR_STATS" + Environment.NewLine;
                requete += @"		,WS_GRF_NAM" + Environment.NewLine;
                requete += @"		,WS_POSITION" + Environment.NewLine;
                requete += @"		,WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"		,RV_PU" + Environment.NewLine;
                requete += @"		,CONTRA_SW" + Environment.NewLine;
                requete += @"		,ISNULL(CONTRA_40_SW, 0) AS CONTRA_40_SW" + Environment.NewLine;
                requete += @"		,ISNULL(CONTRA_24_SW, 0) AS CONTRA_24_SW" + Environment.NewLine;
                requete += @"	FROM #WsWithoutEndPoints" + Environment.NewLine;
                requete += @"	WHERE RuOffset is not null" + Environment.NewLine;
                requete += @"	AND (WS_OP_COD <> 'P54' OR @onlySpecialTasks = 0)" + Environment.NewLine;
                // When @LimitedTo1000 is 1, rows whose offset equals the upper limit are selected
                // again without the RV_PU shift. Such a workstation therefore appears twice with
                // different RV_PU values, unless its offset is 0.
                requete += @"	AND CONVERT(FLOAT, RuOffset) = @maxRuOffsetLimit" + Environment.NewLine;
                requete += @"	AND @LimitedTo1000 = 1" + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                requete += @"	UNION" + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                requete += @"	SELECT" + Environment.NewLine;
                // The last branch adds start and end points from T_WAUST, mapping its columns onto
                // the workstation layout. WS_NAM and WS_POSITION are set only for end point
                // numbers 1 and 2; the CASE yields null for any other number.
                requete += @"		WAUST_TBL_NO AS WS_TBL_NO" + Environment.NewLine;
                requete += @"		,WAUST_END_POINT_NO AS WS_END_POINT" + Environment.NewLine;
                requete += @"		,WAUST_ID" + Environment.NewLine;
                requete += @"		,WAUST_COD AS MachineName" + Environment.NewLine;
                // Only these end-point rows carry a department id, and their WS_TBL_CPY_ID is
                // null, because T_WAUST supplies no company column here.
                requete += @"		,cast(WAUST_DEPT_ID as INT) WS_DEPT_ID" + Environment.NewLine;
                requete += @"	    ,CAST(1 AS BIT) AS WS_TBL_F_USE" + Environment.NewLine;
                requete += @"		,WAUST_F_STD AS WS_TBL_F_STD" + Environment.NewLine;
                requete += @"	    ,WAUST_COD AS WS_TBL_COD" + Environment.NewLine;
                requete += @"		,cast(NULL as INT) AS WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @"		,WAUST_DES AS WS_DES" + Environment.NewLine;
                requete += @"		,CASE WAUST_END_POINT_NO" + Environment.NewLine;
                requete += @"			WHEN 1 THEN '-6' WHEN 2 THEN '-7'" + Environment.NewLine;
                requete += @"		END AS WS_NAM" + Environment.NewLine;
                requete += @"		,0 AS WS_YEAR_STATS" + Environment.NewLine;
                requete += @"		,WAUST_COD AS WS_GRF_NAM" + Environment.NewLine;
                requete += @"		,CASE WAUST_END_POINT_NO" + Environment.NewLine;
                requete += @"			WHEN 1 THEN 100 WHEN 2 THEN 200" + Environment.NewLine;
                requete += @"		END AS WS_POSITION" + Environment.NewLine;
                requete += @"		,WAUST_NBR_BRADAVAN AS WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"		,WAUST_PR AS RV_PU" + Environment.NewLine;
                requete += @"	    ,WAUST_CONTRADE AS CONTRA_SW" + Environment.NewLine;
                requete += @"	    ,ISNULL(WAUST_CONTRADE_40, 0) as CONTRA_40_SW" + Environment.NewLine;
                requete += @"	    ,ISNULL(WAUST_CONTRADE_24, 0) as CONTRA_24_SW" + Environment.NewLine;
                requete += @"	FROM T_WAUST" + Environment.NewLine;
                requete += @"	WHERE WAUST_END_POINT_NO IS NOT NULL" + Environment.NewLine;
                requete += @"	AND PRODUCTION_COPY_ID = @copyId" + Environment.NewLine;
                requete += @"	) r" + Environment.NewLine;
                // ORDER BY applies to the whole union, so rows with the highest RV_PU come first,
                // with shifted offset rows interleaved by value.
                requete += @"ORDER BY RV_PU DESC" + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(requete);
                // The timeout is raised to 300 seconds because the batch builds several temporary
                // tables before returning rows.
                cmd.CommandTimeout = 300;

                // The integer list becomes the text "9,99,-1" that STRING_SPLIT matches against
                // OP_TYP. @cpyId carries the method argument into the standard-workstation branch.
                ConnexionManager.PlmMain.AddParameter(cmd, "@opTypes", DbType.String, string.Join(",", group.ToArray()));
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);


                SP_DataTable dtSp = null;
                // As in the other methods, aav receives the return value and dtSp receives the
                // table.
                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtSp);
                return new Ws_Table(dtSp);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Ws_Factorry.GetOnlyUsedAndWithoutEndPoints");
                return null;
            }


        }

        /// <summary>
        /// Cela recupère les équipements de montages : le tableau doit avoir une colonne de feedback
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Ws_Table GetWsWithFeedback(int cpyId)
        {
            // The batch stores GetStatsVariant output in #StatsVariant and F_Stats output in
            // #Stats. It then unions two selects over T_WorkStation and orders the result by
            // WS_POSITION descending.
            try
            {
                // This is the same type list as in GetOnlyUsedAndWithoutEndPoints, later joined
                // into the @opTypes text.
                List<int> group = new List<int> { 9, 99, -1 };
                string requete = @"";
                requete += @"--GetWsWithFeedback" + Environment.NewLine;
                requete += @"SELECT * INTO #StatsVariant" + Environment.NewLine;
                requete += @"FROM dbo.GetStatsVariant(" + Environment.NewLine;
                // Both branches pass the same first five arguments and differ only in the sixth: 1
                // when Param.GestionSiteDept is on, 0 otherwise, as the embedded SQL comments
                // describe.
                if (Param.GestionSiteDept)
                {
                    requete += @"	--Récupère les postes de montages affectés au département du gammiste." + Environment.NewLine;
                    requete += @"	--NB : Toutes les conditions ne sont pas forcement remplies et cela ne veut pas dire que le gammiste a forcément les droits dessus." + Environment.NewLine;
                    requete += @"	@unsurPerNumero" + Environment.NewLine;
                    requete += @"	,@extId" + Environment.NewLine;
                    requete += @"	,@startValueDate" + Environment.NewLine;
                    requete += @"	,@endValueDate" + Environment.NewLine;
                    requete += @"	,1 /*Seul les ordres utilisé en production sont pris en compte.*/" + Environment.NewLine;
                    requete += @"	,1 /*Il prend en compte les postes de montages concernant les compagnies associées à l'identifiant de démarrage. " + Environment.NewLine;
                    requete += @"		Mais restrint le calcul sur les postes associés au département de l'utilisateur*/" + Environment.NewLine;
                }
                else
                {
                    requete += @"	--Récupère toutes les postes de montages affectés à tous les départements de tous les sites." + Environment.NewLine;
                    requete += @"	--Laissez comme ceci pour monter les postes du service assemblage mi porte à mi hauteur : Bien que le temps de montage ne soit pas donné dans le gammes pour ce service." + Environment.NewLine;
                    requete += @"	@unsurPerNumero" + Environment.NewLine;
                    requete += @"	,@extId" + Environment.NewLine;
                    requete += @"	,@startValueDate" + Environment.NewLine;
                    requete += @"	,@endValueDate" + Environment.NewLine;
                    requete += @"	,1 /*Seul les ordres utilisé en production sont pris en compte.*/" + Environment.NewLine;
                    requete += @"	,0 /*Il prend en compte les postes de montages concernant les compagnies associées à l'identifiant de démarrage. " + Environment.NewLine;
                    requete += @"		Il ne restrint pas le calcul sur les postes associés au département de l'utilisateur*/" + Environment.NewLine;
                }
                requete += @")" + Environment.NewLine;
                // Only four F_Stats columns are kept: the workstation id, the two Ru totals, and
                // the completed-product count used by the @onlyStats filter.
                requete += @"SELECT Workstation_Id, Total_Ru, Total_Ru_Exception, NbCompletedProductInSample" + Environment.NewLine;
                requete += @"INTO #Stats" + Environment.NewLine;
                requete += @"FROM dbo.F_Stats(" + Environment.NewLine;
                // The same argument switch is used as for GetStatsVariant, so both temporary
                // tables are computed over the same scope.
                if (Param.GestionSiteDept)
                {
                    requete += @"	--Récupère les postes de montages affectés au département du gammiste." + Environment.NewLine;
                    requete += @"	--NB : Toutes les conditions ne sont pas forcement remplies et cela ne veut pas dire que le gammiste a forcément les droits dessus." + Environment.NewLine;
                    requete += @"	@unsurPerNumero" + Environment.NewLine;
                    requete += @"	,@extId" + Environment.NewLine;
                    requete += @"	,@startValueDate" + Environment.NewLine;
                    requete += @"	,@endValueDate" + Environment.NewLine;
                    requete += @"	,1 /*Seul les ordres utilisé en production sont pris en compte.*/" + Environment.NewLine;
                    requete += @"	,1 /*Il prend en compte les postes de montages concernant les compagnies associées à l'identifiant de démarrage. " + Environment.NewLine;
                    requete += @"		Mais restrint le calcul sur les postes associés au département de l'utilisateur*/" + Environment.NewLine;
                }
                else
                {
                    requete += @"	--Récupère toutes les postes de montages affectés à tous les départements de tous les sites." + Environment.NewLine;
                    requete += @"	--Laissez comme ceci pour monter les postes du service assemblage mi porte à mi hauteur : Bien que le temps de montage ne soit pas donné dans le gammes pour ce service." + Environment.NewLine;
                    requete += @"	@unsurPerNumero" + Environment.NewLine;
                    requete += @"	,@extId" + Environment.NewLine;
                    requete += @"	,@startValueDate" + Environment.NewLine;
                    requete += @"	,@endValueDate" + Environment.NewLine;
                    requete += @"	,1 /*Seul les ordres utilisé en production sont pris en compte.*/" + Environment.NewLine;
                    requete += @"	,0 /*Il prend en compte les postes de montages concernant les compagnies associées à l'identifiant de démarrage. " + Environment.NewLine;
                    requete += @"		Il ne restrint pas le calcul sur les postes associés au département de l'utilisateur*/" + Environment.NewLine;
                }
                requete += @")" + Environment.NewLine;
                requete += @"" + Environment.NewLine;
                requete += @"SELECT" + Environment.NewLine;
                requete += @"	w.WS_TBL_NO" + Environment.NewLine;
                // Casting Workstation_Id to BIT gives 1 for any non-zero id and null when the left
                // join found no stats row, so WS_HAS_STAT is null rather than 0 for workstations
                // without stats.
                requete += @"	,cast(s.Workstation_Id as BIT) AS WS_HAS_STAT" + Environment.NewLine;
                requete += @"    ,CAST(1 AS BIT) AS WS_TBL_F_USE" + Environment.NewLine;
                requete += @"	,WS_TBL_F_STD" + Environment.NewLine;
                requete += @"    ,WS_TBL_COD" + Environment.NewLine;
                requete += @"	,WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @"	,WAUST_ID" + Environment.NewLine;
                requete += @"	,WAUST_COD" + Environment.NewLine;
                requete += @"	,WS_DES" + Environment.NewLine;
                requete += @"	,WS_NAM" + Environment.NewLine;
                requete += @"	,WS_GRF_NAM" + Environment.NewLine;
                // Positions are offset by link type; for example, WAUST_POSITION 15 with
                // WS_TBL_BRG_LNK 2 gives 2015. This select admits only link types null, 0 or 3, so
                // here the else branch always applies.
                requete += @"	,case" + Environment.NewLine;
                requete += @"		when w.WS_TBL_BRG_LNK=1 then w.WAUST_POSITION + 1000" + Environment.NewLine;
                requete += @"		when w.WS_TBL_BRG_LNK=2 then w.WAUST_POSITION + 2000" + Environment.NewLine;
                requete += @"		else w.WAUST_POSITION " + Environment.NewLine;
                requete += @"	 end WS_POSITION" + Environment.NewLine;
                // WS_POSITION_MAECH is fixed at 1 here but is the stored WS_POSITION in the second
                // select. A workstation passing both selects therefore appears twice, unless its
                // stored WS_POSITION is 1.
                requete += @"	,1 as WS_POSITION_MAECH" + Environment.NewLine;
                requete += @"	,WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"	,w.WAUST_PR AS RV_PU" + Environment.NewLine;
                requete += @"FROM T_WorkStation w" + Environment.NewLine;
                // The LEFT JOIN keeps workstations that have no stats row; their s columns are
                // null and are tested explicitly below.
                requete += @"LEFT JOIN #Stats s on w.WS_TBL_NO = s.Workstation_Id" + Environment.NewLine;
                if (Param.GestionSiteDept)
                {
                    // With site/department management on, this inner join keeps only workstations
                    // linked to @surPerNumero in P_USEROFFICE.
                    requete += @"JOIN P_USEROFFICE uo on w.WS_TBL_NO = uo.WS_ID and uo.UID = @surPerNumero" + Environment.NewLine;
                }
                requete += @"WHERE WS_TBL_F_USE = 1" + Environment.NewLine;
                requete += @"AND WS_TBL_CPY_ID = @cpyId" + Environment.NewLine;
                // Link types 1 and 2 are excluded from this select, so such workstations can enter
                // the result only through the second select.
                requete += @"AND (WS_TBL_BRG_LNK IS NULL OR WS_TBL_BRG_LNK = 0 OR WS_TBL_BRG_LNK = 3)" + Environment.NewLine;
                requete += @"AND WAUST_END_POINT_NO IS NULL" + Environment.NewLine;
                // Only this first select requires the workstation to appear in #StatsVariant.
                requete += @"AND EXISTS (SELECT 1 FROM #StatsVariant v WHERE w.WS_TBL_NO = v.WS_TBL_NO)" + Environment.NewLine;
                requete += @"--Autorise l'affichage des postes si :  the workstation is not concerned by stats or the workstation get stats item." + Environment.NewLine;
                // The exception total is scaled by 1000.0, which also forces decimal arithmetic.
                // For example, Total_Ru 10 with Total_Ru_Exception 4000 gives 6 and passes, while
                // an exception total of 10000 gives 0 and the row is dropped.
                requete += @"AND (s.Workstation_Id is null OR s.Total_Ru - (s.Total_Ru_Exception/1000.0) > 0)" + Environment.NewLine;
                requete += @"AND (NULLIF(WS_OP_COD, '') IS NULL OR EXISTS (" + Environment.NewLine;
                requete += @"	SELECT 1 FROM T_OPERATION WHERE OP_COD = WS_OP_COD" + Environment.NewLine;
                // A non-empty operation code must resolve to an operation whose type is outside
                // the @opTypes list.
                requete += @"	AND OP_TYP NOT IN (SELECT value FROM STRING_SPLIT(@opTypes, ','))))" + Environment.NewLine;
                //Affiche soit les postes sans stats, soit ceux avec stats
                requete += @"AND (" + Environment.NewLine;
                // With @onlyStats 0, workstations with no stats or with fewer than 5 completed
                // products are shown; with 1, only those with at least 5. A workstation without a
                // stats row can show only in mode 0, since a null count fails the >= 5 test.
                requete += @"	(" + Environment.NewLine;
                requete += @"		@onlyStats = 0" + Environment.NewLine;
                requete += @"		AND (s.Workstation_Id IS NULL OR s.NbCompletedProductInSample < 5)" + Environment.NewLine;
                requete += @"	)" + Environment.NewLine;
                requete += @"	OR" + Environment.NewLine;
                requete += @"	(" + Environment.NewLine;
                requete += @"		@onlyStats = 1" + Environment.NewLine;
                requete += @"		AND s.NbCompletedProductInSample >= 5" + Environment.NewLine;
                requete += @"	)" + Environment.NewLine;
                requete += @")" + Environment.NewLine;

                // UNION merges the two selects and drops rows that are identical in every column.
                requete += @"UNION" + Environment.NewLine;

                // The second select repeats the in-use, company, end-point, stats-count and Ru
                // filters. It skips the link-type, #StatsVariant and operation-type checks, so
                // linked workstations enter only here.
                requete += @"SELECT" + Environment.NewLine;
                requete += @"	w.WS_TBL_NO" + Environment.NewLine;
                requete += @"	,cast(s.Workstation_Id as BIT) AS WS_HAS_STAT" + Environment.NewLine;
                requete += @"    ,CAST(1 AS BIT) AS WS_TBL_F_USE" + Environment.NewLine;
                requete += @"	,WS_TBL_F_STD" + Environment.NewLine;
                requete += @"    ,WS_TBL_COD" + Environment.NewLine;
                requete += @"	,WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @"	,WAUST_ID" + Environment.NewLine;
                requete += @"	,WAUST_COD" + Environment.NewLine;
                requete += @"	,WS_DES" + Environment.NewLine;
                requete += @"	,WS_NAM" + Environment.NewLine;
                requete += @"	,WS_GRF_NAM" + Environment.NewLine;
                requete += @"	,case" + Environment.NewLine;
                requete += @"		when w.WS_TBL_BRG_LNK=1 then w.WAUST_POSITION + 1000" + Environment.NewLine;
                requete += @"		when w.WS_TBL_BRG_LNK=2 then w.WAUST_POSITION + 2000" + Environment.NewLine;
                requete += @"		else w.WAUST_POSITION " + Environment.NewLine;
                requete += @"	 end WS_POSITION" + Environment.NewLine;
                requete += @"	,w.WS_POSITION AS WS_POSITION_MAECH" + Environment.NewLine;
                requete += @"	,WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"	,w.WAUST_PR AS RV_PU" + Environment.NewLine;
                requete += @"FROM T_WorkStation w" + Environment.NewLine;
                requete += @"LEFT JOIN #Stats s on w.WS_TBL_NO = s.Workstation_Id" + Environment.NewLine;
                if (Param.GestionSiteDept)
                {
                    requete += @"JOIN P_USEROFFICE uo on w.WS_TBL_NO = uo.WS_ID and uo.UID = @surPerNumero" + Environment.NewLine;
                }
                requete += @"WHERE WS_TBL_F_USE = 1" + Environment.NewLine;
                requete += @"AND WS_TBL_CPY_ID = @cpyId" + Environment.NewLine;
                requete += @"AND WAUST_END_POINT_NO IS NULL" + Environment.NewLine;
                //Affiche soit les postes sans stats, soit ceux avec stats
                requete += @"AND (" + Environment.NewLine;
                requete += @"	(" + Environment.NewLine;
                requete += @"		@onlyStats = 0" + Environment.NewLine;
                requete += @"		AND (s.Workstation_Id IS NULL OR s.NbCompletedProductInSample < 5)" + Environment.NewLine;
                requete += @"	)" + Environment.NewLine;
                requete += @"	OR" + Environment.NewLine;
                requete += @"	(" + Environment.NewLine;
                requete += @"		@onlyStats = 1" + Environment.NewLine;
                requete += @"		AND s.NbCompletedProductInSample >= 5" + Environment.NewLine;
                requete += @"	)" + Environment.NewLine;
                requete += @")" + Environment.NewLine;
                requete += @"--Autorise l'affichage des postes si :  the workstation is not concerned by stats or the workstation get stats item." + Environment.NewLine;
                // This is the same Ru test as in the first select, applied after the @onlyStats
                // condition.
                requete += @"AND (s.Workstation_Id is null OR s.Total_Ru - (s.Total_Ru_Exception/1000.0) > 0)" + Environment.NewLine;
                // ORDER BY applies to the whole union, so link type 2 rows sort before link type 1
                // rows, which sort before unlinked ones; for example 2015, then 1015, then 15, as
                // long as WAUST_POSITION stays below 1000.
                requete += @"order by WS_POSITION DESC";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(requete);
                // The timeout is 300 seconds because the batch first computes two statistics
                // tables.
                cmd.CommandTimeout = 300;

                ConnexionManager.PlmMain.AddParameter(cmd, "@opTypes", DbType.String, string.Join(",", group.ToArray()));
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);


                SP_DataTable dtSp = null;
                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtSp);
                return new Ws_Table(dtSp);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Ws_Factorry.GetOnlyUsedAndWithoutEndPoints");
                return null;
            }


        }


        /// <summary>
        /// Returns workstations whose WS_NAM equals the given name, with no company or in-use
        /// filter, so several rows can come back if WS_NAM repeats. WS_POSITION is the constant 1.
        /// </summary>
        public static Ws_Table GetByNam(string WS_NAM)
        {
            try
            {
                string requete = @"";
                requete += @"--GetByNam" + Environment.NewLine;
                requete += @"select " + Environment.NewLine;
                requete += @"WS_TBL_NO" + Environment.NewLine;
                requete += @",WS_TBL_COD" + Environment.NewLine;
                requete += @",WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @",WS_DES" + Environment.NewLine;
                requete += @",WS_NAM" + Environment.NewLine;
                requete += @",WS_GRF_NAM" + Environment.NewLine;
                requete += @",1 as WS_POSITION" + Environment.NewLine;
                requete += @",WS_TBL_F_USE" + Environment.NewLine;
                requete += @",WS_TBL_F_STD" + Environment.NewLine;
                requete += @",WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"from T_WorkStation " + Environment.NewLine;
                requete += @"where WS_NAM = @ws_nam " + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(requete);

                // The name is bound as a string parameter, so characters such as quotes in it
                // cannot alter the SQL text.
                ConnexionManager.PlmMain.AddParameter(cmd, "@ws_nam", DbType.String, WS_NAM);
                SP_DataTable dtSp = null;
                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtSp);
                return new Ws_Table(dtSp);
            }
            catch (Exception ex)
            {
                // Failures are logged and reported to the caller only as a null return.
                Log.WriteLog(ex, "Ws_Factorry.GetByNam");
                return null;
            }
        }

        /// <summary>
        /// Delegates to GetSPAll on the given connection with "--GetAll" as its text argument.
        /// There is no try/catch, so exceptions reach the caller instead of becoming null.
        /// </summary>
        public static Ws_Table GetAll(ConnectionFlavorBase connection = null)
        {
            // A null argument selects the default PlmMain connection.
            if (connection == null) connection = ConnexionManager.PlmMain;
            // aav is passed by ref, so GetSPAll can replace the shared field's value.
            return new Ws_Table(connection.GetSPAll("--GetAll", ref aav));
        }

        /// <summary>
        /// Cella associe tout les poste de UP en fonction d'une copI et d'un nestingType
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Ws_Table GetWsByCpyIDForType(int cpyId, NestingType type)
        {
            // The command comes from RequeteWorkstationForType(cpyId, type). Without a try/catch,
            // any failure propagates instead of returning null as the query methods above do.
            SP_DataTable dt = null;
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(RequeteWorkstationForType(cpyId, type), ref dt);
            return new Ws_Table(dt);
        }


        /// <summary>
        /// récupère les postes de coupe pouvant être utilisée par un InfBarOF
        /// Le critère principal : il a un poste de type coupe 
        /// </summary>
        /// <returns></returns>
        public static Ws_Table GetAnyBarCuttingMachine()
        {
            // Any failure in building or running the query is logged and turned into a null
            // return.
            try
            {

                string requete = @"";
                requete += @"--GetAnyBarCuttingMachine" + Environment.NewLine;
                requete += @"select" + Environment.NewLine;
                requete += @"WS_TBL_NO" + Environment.NewLine;
                requete += @",WS_TBL_COD" + Environment.NewLine;
                requete += @",WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @",WS_DES" + Environment.NewLine;
                requete += @",WS_NAM" + Environment.NewLine;
                requete += @",WS_GRF_NAM" + Environment.NewLine;
                requete += @",WS_POSITION" + Environment.NewLine;
                requete += @",WS_TBL_F_USE" + Environment.NewLine;
                requete += @",WS_TBL_F_STD" + Environment.NewLine;
                requete += @",WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"from T_WorkStation" + Environment.NewLine;
                // The constant 1=1 lets every real condition begin with and, so conditions can be
                // added or removed without special-casing the first one.
                requete += @"where 1=1" + Environment.NewLine;
                requete += @"and WS_TBL_F_USE = 1" + Environment.NewLine;
                // Only in-use workstations with WS_TYP_ID 1, 13 or 14 are returned. No company
                // filter applies, so rows of all companies come back sorted by WS_NAM.
                requete += @"and WS_TYP_ID in (1,13,14)" + Environment.NewLine;
                requete += @"order by WS_NAM" + Environment.NewLine;

                SP_DataTable dtSp = null;
                // The query has no parameters, so the text goes straight to
                // GetSPTableEtDataAdapter instead of through a DbCommand.
                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(requete, ref dtSp);
                return new Ws_Table(dtSp);
            }
            catch (Exception ex)
            {
                // The exception is logged and the method returns null.
                Log.WriteLog(ex, "Ws_Factorry.GetAnyBarCuttingMachine");
                return null;
            }
        }

        /// <summary>
        /// récupère les postes de sous ensemble utilisables par l'InfBarOF
        /// Le critère principal : il a un poste de type sous ensemble uniquement. 
        /// </summary>
        /// <returns></returns>
        public static Ws_Table GetSubAssemblyMachine()
        {
            try
            {

                string requete = @"";
                requete += @"--GetSubAssemblyMachine" + Environment.NewLine;
                requete += @"select" + Environment.NewLine;
                requete += @"WS_TBL_NO" + Environment.NewLine;
                requete += @",WS_TBL_COD" + Environment.NewLine;
                requete += @",WS_TBL_CPY_ID" + Environment.NewLine;
                requete += @",WS_DES" + Environment.NewLine;
                requete += @",WS_NAM" + Environment.NewLine;
                requete += @",WS_GRF_NAM" + Environment.NewLine;
                requete += @",WS_POSITION" + Environment.NewLine;
                requete += @",WS_TBL_F_USE" + Environment.NewLine;
                requete += @",WS_TBL_F_STD" + Environment.NewLine;
                requete += @",WS_TBL_NBR_BRADAVAN" + Environment.NewLine;
                requete += @"from T_WorkStation" + Environment.NewLine;
                requete += @"where 1=1" + Environment.NewLine;
                requete += @"and WS_TBL_F_USE = 1" + Environment.NewLine;
                // This has the same shape as GetAnyBarCuttingMachine but keeps only WS_TYP_ID 2 or
                // 12, again across all companies and sorted by WS_NAM.
                requete += @"and WS_TYP_ID in (2,12) " + Environment.NewLine;
                requete += @"order by WS_NAM" + Environment.NewLine;

                SP_DataTable dtSp = null;
                // The query text is passed directly, since no parameters need binding.
                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(requete, ref dtSp);
                return new Ws_Table(dtSp);
            }
            catch (Exception ex)
            {
                // The exception is logged and null is returned to the caller.
                Log.WriteLog(ex, "Ws_Factorry.GetSubAssemblyMachine");
                return null;
            }
        }
    }
}
