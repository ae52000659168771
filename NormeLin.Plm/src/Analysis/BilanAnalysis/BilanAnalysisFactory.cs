/*
 * Builds SQL text for balance analyses over the project tree (time, mass and cost, nesting,
 * operations, production monitor and time production) and wraps it in DbCommand objects taken from
 * ConnexionManager.PlmMain. The command builders assemble query text, often choosing pieces by the
 * selection level, the identifiers or the global Param flags, and most of them bind parameters
 * before returning the command. Only GetTimeBilanInSelection runs its query and reads the rows
 * itself. GetInMefBilan and GetInMefBilanMefList delegate to private sel_ builders, which call
 * BuildClause and the shared sel_MefListSelect. GetProductionMonitor maps a level to slot values
 * through GetProductionMonitorParameters and then hands them to Project_Factory.
 */
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Base.Nesting;
using NormeLin.Base.Project;
using NormeLin.Base.Tools;
using NormeLin.Plm.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Analysis.BilanAnalysis
{
    /// <summary>
    /// The methods keep no state between calls. Each time they run, they read the global Param
    /// settings and ConnexionManager.PlmMain, so a change to either affects the next query that is
    /// built, and no method has to be called before another.
    /// </summary>
    public static class BilanAnalysisFactory
    {

        /// <summary>
        /// Public and static, so one dictionary is shared by every caller in the process. Its shape
        /// matches the result of GetTimeBilanInSelection, which maps each aplgen_id to a single
        /// timeBilanData.
        /// </summary>
        public static Dictionary<int, timeBilanData> dctBilanTimData;
        /// <summary>
        /// Builds and runs a time balance query, grouped by element and feedback type, for one
        /// company. With idList null, the single identifiers filter the rows (values of 0 or less
        /// are ignored). Otherwise the identifiers in idList filter rows at multiSelLevel. Returns
        /// null when there are no rows or when reading fails.
        /// </summary>
        public static Dictionary<int, timeBilanData> GetTimeBilanInSelection(int cpyId, int cntId = -1, int comId = -1, int dwgId = -1, int assId = -1, int pceId = -1, int mefId = -1, int fasId = -1, int jobId = -1, ProgressBarLevel multiSelLevel = ProgressBarLevel.Undefined, List<int> idList = null)
        {
            // The mefcost CTE counts nesting details and machining records for each element. The
            // poissontaille values are cast to FLOAT before SUM so the total is not limited to the
            // column type.
            string query = "WITH mefcost as (select mef_reference, aplgen_id,mef_id , count(nstdet_id) nstdet_count,SUM(CAST(nstdet_poissontaille AS FLOAT)) poiTaille  , count(afpdat_id) nstafpdat_count,trp_id  from view_plm_afpdatnstdet  ";
            // Phase and job filters refer to jobcy columns, so the fab job and fab detail views
            // are joined in only when one of those identifiers is set.
            if (fasId > 0 || jobId > 0)
            {
                // Appended right after the FROM view_plm_afpdatnstdet text and before any WHERE,
                // because SQL needs joins ahead of the filter. As an INNER JOIN it drops rows of
                // view_plm_afpdatnstdet that have no fab job with a matching phase and company. So
                // when a phase or job identifier is set, the counts and sums in mefcost narrow as
                // well.
                query += "INNER JOIN view_plm_fabjob ON FasId = jobcy_fas_id AND FasCpyId =jobcy_cpy_id" + System.Environment.NewLine;
                // Kept after the fab job join. Like that join, it ends with a line break, so the
                // filter text appended later starts on a new line of SQL. As an INNER JOIN it also
                // removes the rows that have no fab detail for the job and company.
                query += "INNER JOIN view_plm_fabdet ON JobId = fabdet_jobcy_id AND FDetCpyId = JobCpyId" + System.Environment.NewLine;
            }
            // Collects the WHERE text. It stays empty when idList is set and the level matches no
            // case, and the mefcost CTE then groups every row of its source view.
            string strClause = "";
            // A null idList means the single identifiers are used. An empty list is not null, and
            // produces an empty IN list.
            if (idList == null)
            {
                // BuildClause returns only fragments that begin with AND, or null, so "WHERE 1 =
                // 1" gives them a head. With pceId 12 and every other identifier at -1, the text
                // is "WHERE 1 = 1 AND mef_pceid = 12". When BuildClause returns null, appending
                // null adds nothing, and the condition keeps every row.
                strClause += "WHERE 1 = 1 " + BilanAnalysisFactory.BuildClause(cntId, comId, dwgId, assId, pceId, mefId, fasId, jobId);
                strClause += System.Environment.NewLine;

            }
            else
            {
                // Joins the identifiers into a literal IN list. For example, [4, 7, 9] becomes
                // "(4,7,9)". The values are ints, so only digits and commas appear in the text.
                string strIn = string.Format("({0})", string.Join(",", idList.ToArray()));

                // Every case appends the same IN list and differs only in the column it compares.
                // Each case ends with break, so exactly one column is written. For example,
                // Assembly with the list [3, 8] gives "WHERE mef_assid in (3,8)".
                switch (multiSelLevel)
                {
                    // Any unlisted level adds no WHERE clause, so the query is not
                    // filtered by idList at those levels.
                    default:
                        break;
                    case ProgressBarLevel.Drawing:
                        strClause += "WHERE mef_dwgid in " + strIn + System.Environment.NewLine;
                        break;
                    // ProgressBarLevel.None filters on mef_cptid.
                    case ProgressBarLevel.None:
                        strClause += "WHERE mef_cptid in " + strIn + System.Environment.NewLine;
                        break;
                    // The Part level matches mef_mefid, while the PartId case below matches
                    // mef_pceid. Picking the wrong one of the two compares the list against
                    // another kind of identifier, and no error is raised.
                    case ProgressBarLevel.Part:
                        strClause += "WHERE mef_mefid in " + strIn + System.Environment.NewLine;
                        break;
                    case ProgressBarLevel.PartId:
                        strClause += "WHERE mef_pceid in " + strIn + System.Environment.NewLine;
                        break;
                    case ProgressBarLevel.Assembly:
                        strClause += "WHERE mef_assid in " + strIn + System.Environment.NewLine;
                        break;
                    case ProgressBarLevel.Company:
                        strClause += "WHERE mef_comid in " + strIn + System.Environment.NewLine;
                        break;
                    // Here Contract compares mef_cntid and Company compares mef_comid. The
                    // list-based BuildClause overload works on ProjectAnalysisFilter instead of
                    // ProgressBarLevel, and there Project maps to mef_cntid and Contract maps to
                    // mef_comid. Values from one enum cannot be reused with the other mapping.
                    case ProgressBarLevel.Contract:
                        strClause += "WHERE mef_cntid in " + strIn + System.Environment.NewLine;
                        break;
                    case ProgressBarLevel.Phase:
                        // This test always holds inside this case, because the case label already
                        // matches Phase.
                        if (multiSelLevel == ProgressBarLevel.Phase)
                        {
                            strClause += "WHERE jobcy_fas_id in " + strIn + System.Environment.NewLine;
                        }
                        break;
                    case ProgressBarLevel.Job:
                        // The Job level compares jobcy_id, the same column that BuildClause writes
                        // for a single jobId. A multi-selection at job level and a single job
                        // filter therefore match the same rows.
                        strClause += "WHERE jobcy_id in " + strIn + System.Environment.NewLine;
                        break;
                }

            }

            // The filter text must sit between the FROM list of mefcost and its GROUP BY clause,
            // which is appended next.
            query += strClause;

            // timeval_cte keeps only the latest study detail (the largest cptetudet_id) for each
            // element reference and application, and sums only the values whose time type key is
            // 'TOT'.
            query += @"
group by mef_id, mef_reference, aplgen_id,trp_id
),timedet_cte as(
	Select mef_id, fdbtyp_id,SUM(fdbdet_estimated_time) as estimatedTime
	From mefcost INNER JOIN view_plm_timdet ON trp_id=timdet_trp_id
	INNER JOIN view_plm_fabdbtdet ON timdet_id=fdbdet_timdet_id
	GROUP BY mef_id, fdbtyp_id
),timeval_cte as(
	SELECT mef_id, SUM(cpyscdcpt_val) as productionTime
	From mefcost
	INNER JOIN view_plm_cptetudet ON cptetudet_mef_ref=mef_reference AND aplgen_id=cptetudet_aplgen_id
	INNER  JOIN view_plm_cptscd_det ON cptscd_cptetudet_id=cptetudet_id
	INNER JOIN view_plm_cptscd_cell u ON cptscdcpt_cptscd_id=cptscd_id
	INNER JOIN param_time_typ ON ptyp_key='TOT'
	WHERE ptyp_id=cptscdcpt_ptyp_id and cptetudet_mef_ref = mef_reference 
	 and cptetudet_id = (select max(cptetudet_id) from view_plm_cptetudet where cptetudet_mef_ref = mef_reference and cptetudet_aplgen_id = aplgen_id)
	Group BY mef_id
)
select mefcost.mef_id, mefcost.aplgen_id, fdbtyp_id,CAST(SUM(estimatedTime) AS FLOAT) as estimatedProductionTime, CAST(SUM(productionTime) AS FLOAT)  as productionTime
    ,ISNULL(CAST(SUM(productionTime) AS FLOAT) * 100 / NULLIF(SUM(estimatedTime), 0), 0) as estimatedProductionTimePercent
    ,CAST(SUM(estimatedTime) - SUM(productionTime) AS FLOAT) as remainingEstimatedProductionTime
 from mefcost
    INNER JOIN timedet_cte td ON td.mef_id=mefcost.mef_id
    INNER JOIN timeval_cte tc ON tc.mef_id=mefcost.mef_id
    GROUP BY  mefcost.mef_id, mefcost.aplgen_id, fdbtyp_id";
            // Only @cpyid is bound as a parameter. Every other filter value is written directly
            // into the query text.
            DbCommand cmd = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(query);
            (ConnexionManager.PlmMain as ConnectionFlavorBase).AddParameter(cmd, "@cpyid", DbType.Int32, cpyId);
            // ExecuteReader runs the whole CTE query here, outside the try. A failure while
            // executing, such as a timeout or an SQL error, therefore reaches the caller as an
            // exception instead of becoming null. The using block closes the reader on every path,
            // including the early returns inside it.
            using (DbDataReader rd = cmd.ExecuteReader())
            {
                // The bare catch covers everything raised while rows are read. A DBNull in any
                // column, or a column whose runtime type does not unbox to the target (for
                // instance an int column read as double), throws InvalidCastException. The whole
                // result then becomes null, even if earlier rows were already read.
                try
                {
                    // An empty result returns null rather than an empty dictionary, so callers
                    // must test for null.
                    if (rd.HasRows == false)
                        return null;
                    // Created only after HasRows has shown at least one row. A returned dictionary
                    // is therefore never empty: either the first row is stored, or one of its
                    // casts fails and null is returned.
                    Dictionary<int, timeBilanData> dictTimBilan = new Dictionary<int, timeBilanData>();

                    // Declared once but given a new instance on every row, so each stored entry is
                    // a separate object. Reusing one instance would leave every key pointing at
                    // the values of the last row read.
                    timeBilanData tmbDat;
                    // Reads the rows in the order the server returns them. The final select has
                    // GROUP BY but no ORDER BY, so which row comes first for a given aplgen_id,
                    // and so which feedback type is kept, depends on that order.
                    while (rd.Read())
                    {
                        // The dictionary key is aplgen_id read from the row, only one part of the
                        // query's grouping key.
                        int aplgenId = (int)rd["aplgen_id"];
                        // Every value is read and cast before the ContainsKey test. A duplicate
                        // row is still converted, and a bad value in a row that would have been
                        // dropped still turns the whole result into null.
                        tmbDat = new timeBilanData();
                        // The (int) unboxing needs fdbtyp_id to come back as a 32-bit integer. A
                        // bigint or decimal column would throw InvalidCastException, and the catch
                        // would return null.
                        tmbDat.FdbTypId = (int)rd["fdbtyp_id"];
                        // The query casts productionTime and the other three measures to FLOAT,
                        // which ADO.NET returns as double, so these (double) unboxing casts match.
                        // productionTime is the 'TOT' total from timeval_cte, summed again over
                        // the joined rows of each group.
                        tmbDat.productionTime = (double)rd["productionTime"];
                        // estimatedProductionTime is the SUM of fdbdet_estimated_time that
                        // timedet_cte computes for the element and feedback type, summed again in
                        // the final grouping.
                        tmbDat.estimatedProductionTime = (double)rd["estimatedProductionTime"];
                        // Computed in SQL as production * 100 / estimated. NULLIF turns a zero
                        // estimate into NULL and ISNULL turns the NULL result into 0, so this
                        // column is never DBNull and never raises a division error.
                        tmbDat.estimatedProductionTimePercent = (double)rd["estimatedProductionTimePercent"];
                        // Computed in SQL with no ISNULL around it. If either sum is NULL, the
                        // column is DBNull, the cast throws, and the method returns null.
                        tmbDat.remainingEstimatedProductionTime = (double)rd["remainingEstimatedProductionTime"];

                        // Only the first row for each key is kept. Later rows with the same key,
                        // such as other feedback types, are dropped.
                        if (!dictTimBilan.ContainsKey(aplgenId))
                        {
                            // Add throws ArgumentException on an existing key, and the catch would
                            // turn that into null. The ContainsKey guard keeps one duplicate key
                            // from discarding the whole result.
                            dictTimBilan.Add(aplgenId, tmbDat);
                        }

                    }
                    // Returned only after the reader is exhausted. The caller owns the dictionary,
                    // and this method keeps no other reference to it.
                    return dictTimBilan;
                }
                catch
                {
                    // Any reading error yields null, the same value as an empty result, so the
                    // return value alone does not tell a caller which of the two happened.
                    return null;
                }

            }
        }

		/// <summary>
		/// Obtiens un DbCommand avec la requête bilan des masses qui se génère en fonction - ou non -
		/// d'une liste d'identifiants et d'un niveau d'arborescence prédéterminé.
		/// </summary>
		/// <param name="analysisFilterObject">
		/// L'objet AnalysisFilterObject qui servira à générer la requête SQL. Peut contenir une ou plusieurs memberIds.
		/// </param>
		/// <returns>Une DbCommand valide</returns>
		public static DbCommand GetInMefBilan(AnalysisFilterObject analysisFilterObject)
		{
			// Builds the mass and cost balance command. At fab-job level the fab-list query is
			// used; at every other level the query is built from the filter. The selected
			// identifiers are bound as the list parameter @dexpce_id.
			String sqlStr = null;

			// The fab-job variant is built without the filter object. At that level, only the
			// identifier list bound below and the Param flags change the query.
			if (analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
			{
				// Reads Param.DrawingStatus and Param.bPreAssemblage while the text is built, so
				// changing those flags between two calls gives two different queries.
				sqlStr = BilanAnalysisFactory.sel_MasseByFabList();
			}
			else
			{
				// Every other level, including Phase and Job, passes the whole filter object,
				// which supplies the level, IsMultiple and the single identifiers.
				sqlStr = BilanAnalysisFactory.sel_masseCout_list(analysisFilterObject);
			}

			// GetCommand goes through ConnectionFlavorBase, and the list parameter below goes
			// through ConnectionMsSqlBase. Each as cast yields null when PlmMain is not of that
			// type, and a call through null throws NullReferenceException. This path therefore
			// needs a PlmMain that is usable as both types.
			DbCommand command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sqlStr);

			(ConnexionManager.PlmMain as ConnectionMsSqlBase).AddIntListParameter(command, "@dexpce_id", analysisFilterObject.MultipleIds);

			// The balance query joins many views, so its timeout is raised to 300 seconds.
			command.CommandTimeout = 300;

			// The command is returned without being executed. The caller runs it and is
			// responsible for disposing it.
			return command;
		}

		/// <summary>
		/// Obtiens un DbCommand avec la requête bilan des masses qui se génère en fonction - ou non -
		/// d'une liste d'identifiants et d'un niveau d'arborescence prédéterminé.
		/// </summary>
		/// <param name="analysisFilterObject">
		/// L'objet AnalysisFilterObject qui servira à générer la requête SQL.
		/// </param>
		/// <returns>Une DbCommand valide</returns>
		public static DbCommand GetInMefBilanMefList(AnalysisFilterObject analysisFilterObject)	
		{
			String sqlStr = null;

			// Same choice as GetInMefBilan, but for the part-list queries. Here the identifiers
			// are bound as @sql_listId.
			if (analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
			{
				// Like its mass counterpart, the fab-job part-list text takes no arguments. Only
				// the Param flags shape it, and the identifiers reach the query only through
				// @sql_listId.
				sqlStr = BilanAnalysisFactory.sel_MasseByFabMefList();
			}
			else
			{
				// sel_masseCout_MefList reads the level, IsMultiple and the single identifiers
				// from the filter object, and its text ends with sel_MefListSelect.
				sqlStr = BilanAnalysisFactory.sel_masseCout_MefList(analysisFilterObject);
			}	

			// Uses the same cast pattern as GetInMefBilan: GetCommand through
			// ConnectionFlavorBase, and the list parameter through ConnectionMsSqlBase.
			DbCommand command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sqlStr);

			(ConnexionManager.PlmMain as ConnectionMsSqlBase).AddIntListParameter(command, "@sql_listId", analysisFilterObject.MultipleIds);
			
			// Uses the same 300 seconds as GetInMefBilan, so both balance commands share one time
			// limit.
			command.CommandTimeout = 300;

			return command;
		}

		/// <summary>
		/// Obtiens la requête bilan des masses pour la liste de fabrication.
		/// </summary>
		/// <returns></returns>
		private static String sel_MasseByFabList()
		{
			// The fab-list query is made of CTEs: cte_fab_weight (the rows of each fabrication
			// detail), perimeter CTEs split by process (096 and 092), optimisation indicators, and
			// billing CTEs. The final SELECT combines them.
			String sql = @"WITH cte_fab_weight AS 
(
    SELECT
        dcpt_id
        ,jcpt_id
        ,fasabs_id
        ,fabdet_id
        ,fasabs_tag
        ,nest_name
        ,mef_reference
        ,mefbrut_weight
        ,dcpt_weight
        ,mef_id
        ,jcpt_weight
        ,mefbrut_width
        ,mefbrut_profilwidth
        ,mefbrut_profilheight
        ,mefbrut_thickness
        ,DENSITY
        ,nest_indcount
        ,chldt_chlimp_id
        ,assco_number
        ,assnc_number
        ,nstdet_id
        ,chldt_perimeter
        ,chldt_nest_count
        ,jobcy_fseg_id
        ,CASE WHEN nest_indcount <1 THEN 1 ELSE nest_indcount END AS nest_indcountt
        ,mefbrut_shape_id
        ,mefbrut_blanket_id
    FROM view_plm_fasabs_cut
    INNER JOIN view_plm_dcpt ON FasabsDetailDetailComponentIdentifier = DcpId
    INNER JOIN view_plm_jcpt ON jcptId = DcpJcptId
    INNER JOIN view_plm_mefbrut ON dcptMefbrutId = mefbrutId
    INNER JOIN view_plm_mef ON mefId = jcptMef2Id AND mefbrutid = mefbrut_id 
    INNER JOIN view_plm_nestdet ON nstdetid = fasabsNestingDetailPositionIdentifier
    INNER JOIN view_plm_nest ON nstId = nstdetNstId
    INNER JOIN view_plm_chldt ON chldtNstId = nstId
    INNER JOIN Param_Density ON mefmatDensity Between lower and upper
    INNER JOIN view_plm_assco ON nstAsscoId = assco_id
    INNER JOIN view_plm_assnc ON nstAssncId = assnc_id
    INNER JOIN view_plm_jobcy on jobcy_id = jcptJobcyId
    INNER JOIN view_plm_fabdet ON fabdet_jobcy_id = jobcy_id
    INNER JOIN view_plm_fabsabs ON fasabs_id = fabdetFasabsId
";

			// The format argument has no placeholder, so the value 100 has no effect on the text.
			sql += string.Format(@"    WHERE FabDetId = fabsId", 100) + System.Environment.NewLine;

			// Everything appended from here up to the closing parenthesis lands inside
			// cte_fab_weight, after its line "WHERE FabDetId = fabsId". Any text added here must
			// therefore read as extra conditions of that WHERE.
			if (Param.DrawingStatus)
			{
				sql += string.Format("", 30);
			}

			// dbDecIndCount becomes 1 when pre-assembly is enabled. It is passed as a format
			// argument to the closing text.
			int dbDecIndCount = 0;

			if (Param.bPreAssemblage)
			{
				dbDecIndCount = 1;
				sql += "" + System.Environment.NewLine;
			}

			// Closes the cte_fab_weight body. Every CTE added after this starts with a leading
			// comma to continue the WITH list. C# evaluates every argument before the Format call,
			// so PartWeight.DbField and PartWeight.GroupByFields are called here.
			sql += string.Format(@")", PartWeight.DbField("", false), dbDecIndCount, PartWeight.GroupByFields()) + System.Environment.NewLine;

			// Starts as null. Concatenating null into the CTE text below adds nothing, so without
			// DrawingStatus the 096 and 092 CTEs get no extra condition after chlim_huid=0.
			string nestIndClause = null;

			// nestIndClause is inserted right after "WHERE chlim_huid=0" in both the 096 and the
			// 092 CTE. Any text it holds therefore has to continue that WHERE, for example by
			// starting with AND.
			if (Param.DrawingStatus)
			{
				nestIndClause = string.Format("", 30);
			}

			// cte_bd_chl_096 gives each jcpt a row number ordered by bd_cpt_id descending. Later
			// steps keep row_number = 1, which is the latest cut record for each part.
			sql += @",cte_bd_chl_096 AS (
	SELECT
		COALESCE(bd_cod,bdlhil_gde_perimeter, bd_xmm+bd_ymm) AS cte_bd_chl_perimeter
		,bd_stt_id
		,bdlhil_bdl_id
		,bd_clefabid
		,jcptId
		,chp_perimeter
		,fasabs_nestcount
		,ROW_NUMBER() OVER (PARTITION BY jcptId ORDER BY bd_cpt_id DESC) AS row_number

	FROM view_plm_fasabs_nest_cut
	INNER JOIN view_plm_nstdet ON view_plm_fasabs_nest_cut.nstdet_id=view_plm_nstdet.nstdet_id
	INNER JOIN view_plm_nest  ON view_plm_nstdet.nstdet_nst_id=view_plm_nest.estnst_ken_id
	INNER JOIN view_plm_bdplm  ON view_plm_bdplm.bdplm_id = view_plm_fasabs_nest_cut.fasabs_bdplmid
	INNER JOIN view_plm_chl  ON view_plm_chl.chl_clefabid=view_plm_bdplm.bd_clefabid 
	INNER JOIN view_plm_jcpt  ON view_plm_bdplm.jcptId=view_plm_jcpt.jcpt_id
	INNER JOIN Param_TechProc96_Matiere ON Param96MatId=bd_cpcmatref
	LEFT JOIN view_plm_chlim  ON view_plm_chlim.chlim_chl_id=view_plm_chl.chl_id
	LEFT JOIN view_plm_bdlhil  ON view_plm_bdlhil.bdlhil_chl_id=view_plm_chl.chl_id 
		    AND bdlhil_chl_id IS NOT NULL AND (Param96MatId=4 OR Param96MatId=8)
	WHERE chlim_huid=0
" + nestIndClause + @"
)
,cte_bd_chl_092 AS 
(
	SELECT
		COALESCE(PieceCut_Perimeter, chlim_perimeter) AS cte_bd_chl_perimeter
		,view_plm_chlim.chlim_bd_id
		,view_plm_bdlhil.bdlhil_bdl_id
		,view_plm_bdplm.clefab_id
		,jcptId
		,chlim_perimeter
		,fasabs_nestcount
		,ROW_NUMBER() OVER (PARTITION BY jcptId ORDER BY bd_cpt_id DESC) AS row_number

    FROM view_plm_fasabs_nest_cut 
    INNER JOIN view_plm_nstdet ON view_plm_fasabs_nest_cut.nstdet_id=view_plm_nstdet.nstdet_id
    INNER JOIN view_plm_nest  ON view_plm_nstdet.nstdet_nst_id=view_plm_nest.estnst_ken_id
    INNER JOIN view_plm_bdplm  ON view_plm_bdplm.bdplm_id = view_plm_fasabs_nest_cut.fasabs_bdplmid
    INNER JOIN view_plm_chl  ON view_plm_chl.chl_clefabid=view_plm_bdplm.clefab_id 
    INNER JOIN view_plm_jcpt  ON view_plm_bdplm.jcptId=view_plm_jcpt.jcpt_id
    LEFT JOIN view_plm_bdlhil  ON view_plm_bdlhil.bdlhil_chl_id=view_plm_chl.chl_id
    LEFT JOIN view_plm_chlim  ON view_plm_chlim.chlim_chl_id=view_plm_chl.chl_id 
    INNER JOIN Param_TechProc96_Matiere ON Param96MatId=chl_mat_cod
    WHERE chlim_huid=0
" + nestIndClause + @")
,cte_bd_chl AS 
(
	SELECT * FROM cte_bd_chl_096
	WHERE cte_bd_chl_perimeter IS NOT NULL AND cte_bd_chl_perimeter<>0

	UNION 

	SELECT * FROM cte_bd_chl_092
	WHERE cte_bd_chl_perimeter IS NOT NULL AND cte_bd_chl_perimeter<>0
)
,cte_optimisation_092 AS
(
    SELECT
          view_plm_sys_param.sprm_val AS 'SccId'
          ,view_plm_opt.opt_module AS 'OptModule'
          ,sum(coalesce(view_plm_optprt_val.optprtval_number_value_int, view_plm_optprt_val.optprtval_number_value_double)) AS 'OptIndPart' 
    FROM view_plm_opt 
    INNER JOIN view_plm_optprt ON view_plm_opt.opt_id = view_plm_optprt.optprt_opt_id
    INNER JOIN view_plm_optprt_val ON view_plm_optprt.optprt_id = view_plm_optprt_val.optprtval_optprt_id
    INNER JOIN view_plm_sys_param ON  view_plm_optprt.optprt_optint_id = view_plm_sys_param.sprm_id
    WHERE view_plm_sys_param.sprm_cod IN ('OptimizationIndicatorPartsLastSheet', 'OptimizationIndicatorPartsAll', 'OptimizationIndicatorPiecesAll')
    GROUP BY view_plm_sys_param.sprm_val, view_plm_opt.opt_module
)
,cte_optimisation_096 AS
(
    SELECT
          view_plm_sys_param.sprm_val AS 'SccId'
          ,view_plm_opt.opt_module AS 'OptModule'
          ,sum(coalesce(view_plm_optprt_val.optprtval_number_value_int, view_plm_optprt_val.optprtval_number_value_double)) AS 'OptIndPart' 
    FROM view_plm_opt 
    INNER JOIN view_plm_optprt ON view_plm_opt.opt_id = view_plm_optprt.optprt_opt_id
    INNER JOIN view_plm_optprt_val ON view_plm_optprt.optprt_id = view_plm_optprt_val.optprtval_optprt_id
    INNER JOIN view_plm_sys_param ON  view_plm_optprt.optprt_optint_id = view_plm_sys_param.sprm_id
    WHERE view_plm_sys_param.sprm_cod IN ('OptimizationIndicatorPartsCutting', 'OptimizationIndicatorPiecesCutting')
    GROUP BY view_plm_sys_param.sprm_val, view_plm_opt.opt_module
)
,cte_facturation_chl_perimeter AS 
(
 SELECT mef_id AS mef_id,
   mefbrut_thickness,
        cte_bd_chl_perimeter,
        fasabs_nestcount,
 SUM(cte_bd_chl_perimeter)/fasabs_nestcount AS chl_perimeter_bill_sep,
 ROW_NUMBER() OVER( PARTITION BY mef_id, jcptid ORDER BY jcptid, cte_bd_chl_perimeter DESC ) as cte_bd_chl_perimeter_row_number 
  FROM cte_bd_chl 
 INNER JOIN view_plm_jcpt ON view_plm_jcpt.jcpt_id = cte_bd_chl.jcptid 
 INNER JOIN view_plm_mefbrut ON view_plm_mefbrut.mefbrutid = view_plm_jcpt.jcptMefbrutId 
 WHERE (mefbrut_thickness BETWEEN 15.2 AND 16.4 OR mefbrut_thickness BETWEEN 0.8 AND 1.2)
  AND row_number=1 
  GROUP BY mef_id,jcptid,mefbrut_thickness,cte_bd_chl_perimeter,bd_stt_id,fasabs_nestcount
)

,cte_facturation_chl AS
(
 SELECT mef_id AS mef_id, 
	SUM(cte_bd_chl_perimeter)/fasabs_nestcount as chl_perimeter_bill,
	ROW_NUMBER() OVER( PARTITION BY mef_id ORDER BY mef_id, cte_bd_chl_perimeter DESC ) as cte_bd_chl_perimeter_row_number 
  FROM cte_facturation_chl_perimeter
  WHERE (mefbrut_thickness BETWEEN 15.2 AND 16.4 OR mefbrut_thickness BETWEEN 0.8 AND 1.2)
 AND cte_bd_chl_perimeter_row_number = 1
 GROUP BY mef_id, fasabs_nestcount

)
,cte_facturation_chl_men_poin AS 
(
 SELECT DISTINCT mef_id AS mef_id, bdmen_id, bdl_value96, bd_value96, bd_stt_id,
	ROW_NUMBER() OVER( PARTITION BY mef_id ORDER BY mef_id, bdmen_id DESC ) as cte_bdmen_row_num
  FROM cte_bd_chl 
 INNER JOIN view_plm_jcpt ON view_plm_jcpt.jcpt_id = cte_bd_chl.jcptid 
 INNER JOIN view_plm_mefbrut ON view_plm_mefbrut.mefbrutid = view_plm_jcpt.jcptMefbrutId 
 LEFT JOIN view_plm_bdl  ON view_plm_bdl.bdl_id=cte_bd_chl.bdlhil_bdl_id
   AND bdlhil_bdl_id IS NOT NULL
 LEFT JOIN view_plm_bdmen  ON view_plm_bdmen.bdmen_id=view_plm_bdl.bdl_bdmen_id
 LEFT JOIN view_plm_bd  ON  chlim_bd_id=view_plm_bd.bd_id
   AND bdlhil_bdl_id IS NULL
  WHERE (mefbrut_thickness BETWEEN 15.2 AND 16.4 OR mefbrut_thickness BETWEEN 0.8 AND 1.2)
 AND row_number=1 
 GROUP BY mef_id,jcptid,mefbrut_thickness,cte_bd_chl_perimeter,bd_stt_id,bd_value96,bdl_value96,bdmen_id
)

,cte_facturation_chl_men_poin_2 AS
(
 SELECT mef_id
  ,SUM(bdl_value96) / (SELECT COUNT(t1.bdmen_id) from cte_facturation_chl_men_poin t1 where cte_facturation_chl_men_poin.mef_id = t1.mef_id) AS bdl_total
  ,SUM(bd_value96) / (SELECT COUNT(t1.bdmen_id) from cte_facturation_chl_men_poin t1 where cte_facturation_chl_men_poin.mef_id = t1.mef_id) AS bd_total
  ,ROW_NUMBER() OVER( PARTITION BY mef_id ORDER BY mef_id, bdmen_id DESC ) as men_poin_row_number 
  FROM cte_facturation_chl_men_poin
  WHERE (bdmen_id <> 11 AND bdmen_id <> 12)
  OR bdmen_id IS NULL
  GROUP BY mef_id, bdmen_id
)

,cte_facturation_chl_men_poin_3 AS
(
 SELECT *
  ,(bdl_total + bd_total) AS mpc_total
  FROM cte_facturation_chl_men_poin_2
  WHERE men_poin_row_number = 1
)
" + System.Environment.NewLine;

			// At this point the WITH list holds cte_fab_weight, the two chain CTEs, their union,
			// the optimisation indicators and the billing chain. cte_facturation_chl keeps the
			// largest perimeter of each part, sums those per element and divides by the nest
			// count. For example, largest perimeters of 1200 and 800 with a nest count of 2 give
			// 1000.
			if (Param.bPreAssemblage)
			{
				sql += "" + System.Environment.NewLine;
			}

			// cte_facturation totals the nesting cutting time for each element, limited to
			// elements listed in cte_member.
			sql += @",cte_facturation AS
(
SELECT
	view_plm_mef.mef_id
	,view_plm_mef.mef_reference
	,SUM(view_plm_nstdet.nstdet_cutting_time) AS nstdet_cutting_time

 FROM cte_fab_weight
 INNER JOIN view_plm_mef ON view_plm_mef.mef_id = cte_fab_weight.mef_id
 INNER JOIN view_plm_nstdet ON view_plm_nstdet.nstdet_id = cte_fab_weight.nstdet_id
 LEFT JOIN view_plm_jcpt ON jcpt_id = dcptjcptid
 WHERE mef_id in (select mef_id from cte_member)
 GROUP BY view_plm_mef.mef_id,
	view_plm_mef.mef_reference
)
,cte_opt1_cpoin AS
(
    SELECT
        view_plm_sys_param.sprm_val AS 'SccId'
        ,view_plm_opt.opt_module AS 'OptModule'
		 ,view_plm_optprt_val.optprtval_number_value_int AS 'CpoInt' 
    FROM view_plm_opt 
    INNER JOIN view_plm_optprt ON view_plm_opt.opt_id = view_plm_optprt.optprt_opt_id
    INNER JOIN view_plm_optprt_val ON view_plm_optprt.optprt_id = view_plm_optprt_val.optprtval_optprt_id
    INNER JOIN view_plm_sys_param ON view_plm_optprt.optprt_optint_id = view_plm_sys_param.sprm_id
    WHERE view_plm_sys_param.sprm_cod = 'OptimizationIndicatorWaterJetCut'

)
,cte_opt2_cpoin AS
(
    SELECT
        view_plm_sys_param.sprm_val AS 'SccId'
        ,view_plm_opt.opt_module AS 'OptModule'
		,view_plm_optprt_val.optprtval_number_value_int AS 'CpoInt' 
    FROM view_plm_opt 
    INNER JOIN view_plm_optprt ON view_plm_opt.opt_id = view_plm_optprt.optprt_opt_id
    INNER JOIN view_plm_optprt_val ON view_plm_optprt.optprt_id = view_plm_optprt_val.optprtval_optprt_id
    INNER JOIN view_plm_sys_param ON  view_plm_optprt.optprt_optint_id = view_plm_sys_param.sprm_id
    WHERE view_plm_sys_param.sprm_cod = '" + Param.CutModeOption + @"'
)

,cte_opt_091_003_cpoin AS  
(
    SELECT 
		cte_opt1_cpoin.SccId
		,cte_opt1_cpoin.OptModule
		,cte_opt2_cpoin.CpoInt AS CpoInt
	FROM cte_opt1_cpoin
	INNER JOIN cte_opt2_cpoin ON cte_opt1_cpoin.CpoInt  = cte_opt2_cpoin.CpoInt
		AND cte_opt1_cpoin.SccId = cte_opt2_cpoin.SccId
		AND cte_opt1_cpoin.OptModule = 3
)
, tk_density_all AS
(
    SELECT Thickness, Density, Modifier1, Modifier2
    FROM
	(
 	    SELECT TOP 100 PERCENT ROUND((ConvTable.Conv*24)/1000, 0)/10 AS 'Thickness', Max(MatDensity) AS 'Density'
			, ConvTable.Conv AS Modifier1, 1 AS Modifier2
		FROM (Param_Density LEFT JOIN (Param_Matiere LEFT JOIN (SELECT DISTINCT MatID AS MatID1 FROM Chaude)  Chaude1
				ON Param_Matiere.MatId = Chaude1.MatId1) ON Param_Density.DdenId = Param_Matiere.DdenId)  
			INNER JOIN (SELECT DISTINCT 1/mefbrutweight AS Conv FROM Param_Matiere, Param_Chaude, DCpt, Mef, MefBrut
				WHERE Param_Matiere.MatId = Param_Chaude.MatId							AND  chaude= 1
		        AND Param_Matiere.matid IN (SELECT DISTINCT matid FROM jcpt, dcpt, mefbrut, mef
											WHERE jcptid = DcpJcptId
		                                    AND dcptMefbrutId = mefbrutid
		                                    AND  Mef2Id = jcptMef2Id
											AND mefBrutId = mefBrutId
											AND mefid IN  (select mef_id from cte_member)
											)
		) AS ConvTable ON  1 = 1
			GROUP BY ROUND((ConvTable.Conv*24)/1000, 0)/10, ConvTable.Conv
			ORDER BY ROUND((ConvTable.Conv*24)/1000, 0)/10, Max(MatDensity)
	) ALTABLE   
	
	UNION ALL 

	SELECT Thickness, Density, Modifier1, Modifier2
    FROM
	(
	    SELECT TOP 100 PERCENT ROUND(Newtable.Thickness, 0) AS 'Thickness', Max(MatDensity) AS 'Density'
			, 100 AS Modifier1, 2 AS Modifier2
		FROM (Param_Density INNER JOIN Param_Matiere ON Param_Density.DdenId = Param_Matiere.DdenId)
			INNER JOIN
			(
				Select db.MatID, max(db.thickness) as Thickness
					from (select distinct MatID from Chaude) ch 
					inner join (
						select MatID, mef_id, mefbrutwidth as thickness 
							from view_plm_mefbrut
							inner join view_plm_mef on mefbrutid = mef_mefbrut_id
                                                        where mef_id in (select mef_id from cte_member) 
								UNION
							select MatID, mef_id, mefbrutthickness as thickness 
							from view_plm_mefbrut 
							inner join view_plm_mef on mefbrutid = mef_mefbrut_id
                            where mef_id in (select mef_id from cte_member) 


					) as db
						on ch.MatId = db.MatId
						where db.Thickness > 1
						group by db.MatID 
			)	NewTable ON  1 = 1
		Where Param_Matiere.MatId = NewTable.MatId
		GROUP BY ROUND(Newtable.Thickness, 0)
		ORDER BY NewTable.Thickness
	) ALTABLE2
)
" + System.Environment.NewLine;

			// The final select derives row measures from cte_fab_weight. chlChfromNestInd is
			// chldt_perimeter when nest_indcountt is 1, 0 when chldt_nest_count is 1, and
			// otherwise 0.5*(3.14*(n-1)+3.14*(c-1)+1); n = 3 and c = 2 give 0.5*10.42 = 5.21.
			// chlChfromNestSeg gives the same values except 0 in place of chldt_perimeter.
			// nest_indcountt raises a nest_indcount below 1 to 1, so 0 behaves like 1.
			sql += @"	


SELECT 
    CAST(pceRef as varchar(max)) as Part_id,
    fasabs_tag as SO,
    Case When fasabs_tag is null or fasabs_tag= 0 Then nest_name Else nest_name End as Nest,
    fasabs_tag as OF_ID
	,ROUND(mefbrutWeight,2) as PieceWeight_Selected_Project
	,ROUND(mef_reference_MassPart_Brut,2) as PieceWeight_Brut
	,ROUND(dcptweight,2) as PieceWeight
	,ROUND(jcptWeight,2) as PieceWeight_Cut
	,mef_id as Part_cle
	,POWER(10,3) as Density_const
	,mefbrutwidth as Format_Length_mm
	,mefbrutprofilwidth as Format_Width_mm
	,mefbrutprofilheight as ProfileHeight
	,ROUND(mefbrutthickness,2) as Format_Thickness_mm
	,ROUND(Density,2) as Mat_Density
	,nstdet_pointcount	as Cut_Count
	,nstdet_lin as Cut_Length
	,nstdet_poissontaille as Cut_Width
	,ROUND(nstdet_poissontaille*mefbrutwidth, 2) as Cut_Area_mm2
	,ROUND(nstdet_SqrPoissontaille,2) as Cut_Area_m2
	,assco_number as ASSCOUNT
	,ROUND(assnc_weight,2) as ASSCLONECNTWEIGHT
	,ROUND(DCPTWEIGHT-jcptWeight,2) as REMAINMENTWEIGHT
	,nestDet_nbpercut as Cut_numBeforeMerge
	,nest_segcount as Cut_numAfterMerge

	,chldtperimeter as ChfromSeg
	,chlChfromNestInd = CAST((
							Case 
                                When ( nest_indcountt = 1 ) Then 
                                chldt_perimeter
                                Else
                                CASE 
                                When (chldt_nest_count=1) Then 0 
                                Else 0.5*( 3.14 * ( nest_indcountt - 1 ) + 3.14 * ( chldt_nest_count - 1) + 1 )
                                END  
                                END
						) AS Decimal (23,3))
	,chlChfromNestSeg = CAST( ( CASE
							WHEN ( nest_indcountt = 1 ) THEN 
								0
							ELSE
								(CASE
								WHEN (chldt_nest_count=1) THEN 
								0
								ELSE
								0.5*( 3.14 * ( nest_indcountt - 1 ) + 3.14 * ( chldt_nest_count - 1) + 1)
							END)
							END ) AS Decimal (23,3))
    ,ROUND(chp_perimeter,5) AS ChfromChplan

	,ROUND( (Case When (fasabs_tag is null or fasabs_tag=0) Then nest_name Else
				TD.nstdetpoissontaille End) * ((Case
							WHEN (fasabs_tag is null or fasabs_tag=0) THEN chldt_perimeter *1000 * ( Param_Chaude.ChalId )
							ELSE chldtperimeter * 1000 * ( Param_Chaude.ChalId )
				END))*10,2) as spcconsumption
	,ROUND(dcptWeight *ISNULL(Modifier.Modifier1, jcptWeight *1000),2) as massBD
	,ROUND ((Case When (fabsTag is null or fabsTag = 0) Then nestname Else TD.nstdetpoissontaille End)
			* ((Case
				WHEN (fabsTag is null or fabsTag=0) THEN chldtperimeter * 1000 * ( Param_Chaude.ChalId )
				ELSE chldtperimeter * 1000 * ( Param_Chaude.ChalId )
					END)) * ( 19.6 / (( nestIndCount -1 + nestDet_nbPerCut + IsNull(AbsLamp, 0))*AssNb))  ,2) as costOXY

	,ROUND((((Case
				When (nestind = 1) THEN chldtperimeter * 1000
				ELSE 0.5*((cte_optimisation_092.OptIndPart -1)* 3.14+(nestdetnbpercut-1)* 3.14+1)
				END) *0.0196 
			/ ((nestindcount -1 + nestdet_nbpercut + IsNull(AbsLamp, 0))*assnbtot))*10,2) as OXY5

	,ROUND(( Case
				WHEN (nestind = 1) THEN
					chldtperimeter*1000
					ELSE 0.5*((cte_optimisation_092.OptIndPart -1)*3.14+(nestdetnbpercut-1)*3.14+1 )
				END)* 0.0196
				* cte_facturation_chl.chl_perimeter_bill
			/ ((nestindcount -1 + nestdet_nbpercut + IsNull(AbsLamp, 0))*assnbtot),2) as OXY2

	,CASE 
		WHEN cte_bd_chl_perimeter < 3000
		THEN ROUND(((cte_bd_chl_perimeter * 0.0196)/(fasabs_nestcount)),2)
		ELSE
		CASE 
			WHEN mefbrut_thickness BETWEEN 15.2 AND 16.4
			THEN ROUND(cte_facturation_chl.chl_perimeter_bill*0.0196,2)
			WHEN mefbrut_thickness BETWEEN 0.8 AND 1.2
			THEN ROUND(((0.0389) * cte_bd_chl_perimeter),2)
			WHEN mefbrut_thickness BETWEEN 1.3 AND 2.9
			THEN ROUND((((-0.08/3000)* cte_bd_chl_perimeter) + (0.28)),2)
			WHEN mefbrut_thickness BETWEEN 3 AND 5.9
			THEN ROUND((((1.36/(2000 )) * cte_bd_chl_perimeter) + (-2.08)),2)
			WHEN mefbrut_thickness BETWEEN 6 AND 9.9
			THEN ROUND((((1.75/(3000)) * cte_bd_chl_perimeter) + (-2.13)),2)
			WHEN mefbrut_thickness BETWEEN 10 AND 14.9
			THEN ROUND((((5/(3000)) * cte_bd_chl_perimeter) + (-6.38)),2)
			WHEN mefbrut_thickness BETWEEN 20 AND 24.9
			THEN ROUND((((5/(3000)) * cte_bd_chl_perimeter) + (-6.38)),2)
			ELSE 0
		END
	END AS OXYNEW

	,ROUND( CASE 
				WHEN  mefbrut_thickness <=1.2 
				THEN cte_facturation_chl.chl_perimeter_bill*0.00389 
				ELSE 
				CASE 
                    WHEN  mefbrut_thickness <=2.9 
					THEN cte_facturation_chl.chl_perimeter_bill*0.00708 
					ELSE 
					CASE 
                        WHEN  mefbrut_thickness <=5.9 
						THEN cte_facturation_chl.chl_perimeter_bill*0.01408
						ELSE
						CASE 
                            WHEN  mefbrut_thickness <=9.9 
							THEN cte_facturation_chl.chl_perimeter_bill*0.01451 
							ELSE  
							CASE 
                                WHEN  mefbrut_thickness <=14.9 
								THEN cte_facturation_chl.chl_perimeter_bill*0.02900 
								ELSE
								CASE 
                                    WHEN mefbrut_thickness  <=19.9 
									THEN cte_facturation_chl.chl_perimeter_bill*0.02900 
									ELSE 
									CASE 
                                        WHEN mefbrut_thickness  <=24.9 
										THEN cte_facturation_chl.chl_perimeter_bill*0.05472
										ELSE 
										CASE 
                                            WHEN mefbrut_thickness <26  
											THEN cte_facturation_chl.chl_perimeter_bill*0.05472 
											ELSE 
											CASE 
                                                WHEN  mefbrut_thickness < 36.9 
												THEN cte_facturation_chl.chl_perimeter_bill*0.11 
												ELSE 
												CASE 
                                                    WHEN  mefbrut_thickness < 98.0 
													THEN cte_facturation_chl.chl_perimeter_bill*0.23 
													ELSE CASE 
                                                        WHEN  mefbrut_thickness = 100.0 
														THEN cte_facturation_chl.chl_perimeter_bill*0.351 
														ELSE cte_facturation_chl.chl_perimeter_bill*0.1
														END
												END
											END
											END
									END
								END
							END
						END
					END
				END ,2) AS OXY3_FACBOC

	,ROUND( ISNULL(Modifier.Modifier1, jcptweight )* jcptweight
			* Modifier.Modifier2*0.00001
			* (ISNULL(Modifier.Modifier1,  jcptweight)
			* Modifier.Modifier2 - mefbrutweight
			* Modifier.Modifier2 ) * 15 / (jcptweight
				* Modifier.Modifier1 - dcptweight
				* Modifier.Modifier1),2) as JetWater

	,ROUND( ( (nstdet_lin*2/assnbtot) + nstdet_lin/(nest_indcount-1+nstdetnbpercut + isnull(absLamp,0))) * 0.693,2) as OXYTIME
	,ROUND( ( nstdet_lin * 2/assnbtot )* 0.171,2)as OxyMeltdown
	,ROUND((( (nstdet_lin*2/assnbtot) + nstdet_lin/(nest_indcount-1+nstdetnbpercut + isnull(absLamp,0))) * 0.693 + ( nstdet_lin*2/assnbtot ) * 0.171),2) as NestTime
	,Round((nstdet_lin/(nest_indcount-1+nstdetnbpercut + isnull(absLamp,0)))/60, 3) as NestTimeMin
	,Round(nestTime / 60, 3) as NestTimeMinWithMeltDown

	,ISNULL( (CASE 
                WHEN  mefbrut_thickness IS NULL 
				THEN '-'
				 ELSE CAST(mefbrut_thickness AS VARCHAR (10))
			END),'0') AS Param026

	,ISNULL( (CASE 
                    WHEN  ( 1.0E0 * nstdet_lin * nest_indcount - nstdet_lin ) IS NULL 
					THEN 0
					ELSE CAST(OffCutTime AS decimal (23,3))
				END),'0') AS OffCutTime

	,ISNULL( (CASE 
                WHEN chlChfromNestInd IS NOT NULL
				THEN 
					ROUND(chlChfromNestInd / ( nestIndCount - 1 + nstdetnbpercut + isnull(absLamp, 0) ),2)
				ELSE 
					NULL
				END
			), '0'
	) AS TipTime1

	,ISNULL( (CASE 
                WHEN chlChfromNestSeg IS NOT NULL
				THEN
					ROUND(chlChfromNestSeg/( nestIndCount -1+ nstdetnbpercut + isnull(absLamp,0) ),2)
				ELSE 
					NULL
				END
			), '0'
	) AS TipTime2

	,ISNULL( (CASE 
                WHEN mefQuality= opt_cpoin.CpoInt 
				THEN 'WJ' 
				ELSE NULL
				END
			), 'OxyPart'
	) AS QualityPart

	,ROUND((CASE 
                WHEN mefbrutthickness < 0.5
				THEN (19.6/60)/(CASE 
                                    WHEN nestDet_pointcount =0
									THEN nstdet_lin/60/5
									ELSE nstdet_lin/60/(case when nest_indcountt=1 then
																CASE 
                                                                    WHEN chldtperimeter = 0 THEN 1 
																	ELSE chldt_perimeter
                                                                END 
															Else
																CASE 
                                                                    WHEN  (chldt_nest_count=1) THEN 0 
                                                                    ELSE 0.5*( 3.14*( nest_indcountt - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                END
														End )
                                END)
				WHEN mefbrutthickness < 1
				THEN (19.6/60)/(CASE 
                                    WHEN nestDet_pointcount =0
									THEN nstdet_lin/60/8
									ELSE nstdet_lin/60/(case when nestind=1 then
																CASE 
                                                                    WHEN chldtperimeter = 0 THEN 1 
																	ELSE chldtperimeter
																END 
															Else
																CASE 
                                                                    WHEN  (chldtnestcount=1) THEN 0 
                                                                    ELSE 0.5*( 3.14*( nestind - 1 ) + 3.14*(chldtnestcount - 1 ) + 1 )
                                                                END
														End )
                                END)
				WHEN mefbrutthickness < 1.5
				THEN (19.6/60)/(CASE 
                                    WHEN nestDet_pointcount =0
									THEN nstdet_lin/60/8
									ELSE nstdet_lin/60/(case when nest_indcount=1 then
																CASE 
                                                                    WHEN chldt_perimeter = 0 THEN 1 
																	ELSE chldt_perimeter
																END 
															Else
																CASE 
                                                                    WHEN  (chldt_nest_count=1) THEN 0 
                                                                    ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                END
														End )
                                END)
				WHEN mefbrutthickness < 2
				THEN (ISNULL(miolo, ((1.25*mefbrutthickness + 6.5)/60)))/(case when nestDet_pointcount =0 thenM
																			Else nstdet_lin/60/(case when nest_indcount=1 then
																										CASE 
                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
																										ELSE chldt_perimeter
																										END 
																									Else
																										CASE 
                                                                                                        WHEN (chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                                                        END
																								End) 
																		end)
				WHEN mefbrutthickness < 5
				THEN (ISNULL(miolo, ((1.25*mefbrutthickness + 6.5)/60)))/(case when nestDet_pointcount =0
																			Else nstdet_lin/60/(case when nest_indcount=1 then
																										CASE 
                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
																										ELSE chldt_perimeter
																										END 
																									Else
																										CASE 
                                                                                                        WHEN (chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                                                        END
																								End)
																		End)
				WHEN mefbrutthickness < 10
				THEN (ISNULL(miolo, ((3.25*mefbrutthickness + 10)/60)))/(case when nestDet_pointcount =0
																			Else nstdet_lin/60/(case when nest_indcount=1 then
																										CASE 
                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
																										ELSE chldt_perimeter
																										END 
																								Else
																									CASE 
                                                                                                        WHEN (chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                                                        END
																								End)
																		End)
				WHEN mefbrutthickness < 15
				THEN (ISNULL(miolo, ((3.25*mefbrutthickness + 10)/60)))/(case when nestDet_pointcount =0
																			Else nstdet_lin/60/(case when nest_indcount=1 then
																										CASE 
                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
																										ELSE chldt_perimeter
																										END 
																									Else
																										CASE 
                                                                                                        WHEN(chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                                                        END
																								End)
																		End)
				WHEN mefbrutthickness < 20
				THEN (ISNULL(miolo, ((3.25*mefbrutthickness + 10)/60)))/(case when nestDet_pointcount =0
																			Else nstdet_lin/60/(case when nest_indcount=1 then
																										CASE 
                                                                                                        WHEN chldtperimeter = 0 THEN 1 
																										ELSE chldtperimeter
																										END 
																									Else
																										CASE 
                                                                                                        WHEN (chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                                                        END
																								End)
																		End)
				WHEN mefbrutthickness < 26
				THEN (ISNULL(miolo, ((5.75*mefbrutthickness - 32)/60)))/(case when nestDet_pointcount =0
																		Else nstdet_lin/60/(case when nest_indcount=1 then
																										CASE 
                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
																										ELSE chldt_perimeter
																										END 
																										Else
																										CASE 
                                                                                                        WHEN (chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                                                        END
																									End)
																		End)
				WHEN mefbrutthickness < 37
				THEN (ISNULL(miolo, ((8*mefbrutthickness - 100)/60)))/(case when nestDet_pointcount =0
																		 Else nstdet_lin/60/(case when nest_indcount=1 then
																										CASE 
                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
																										ELSE chldt_perimeter
																										END 
																									Else
																										CASE 
                                                                                                        WHEN (chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                                                        END
																								End)
																			End)
				WHEN mefbrutthickness < 100
				THEN (ISNULL(miolo, ((25*mefbrutthickness - 130)/60)))/(case when nestDet_pointcount =0
																			Else nstdet_lin/60/( case when nest_indcount=1 then
																										CASE 
                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
																										ELSE chldt_perimeter
																										END 
																									Else
																										CASE 
                                                                                                        WHEN (chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count-1 ) + 1 )
                                                                                                        END
																								End ) 
																		End)
				ELSE ISNULL(miolo, ((25*mefbrutthickness-130)/60))/(case when nestDet_pointcount = 0 
																	 Else nstdet_lin/60/(case when nest_indcount=1 then
																									CASE 
                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
																									ELSE chldt_perimeter
																									END 
																								Else
																									CASE 
                                                                                                        WHEN (chldt_nest_count=1) THEN 0 
                                                                                                        ELSE 0.5*( 3.14*( nest_indcount - 1 ) + 3.14*(chldt_nest_count - 1 ) + 1 )
                                                                                                        END
																								End)
																	End )
			END),2) AS PLMESTTIMEGAIN

	,(CASE 
        WHEN mefBrutThickness <= 3 
		THEN (60/60/25) 
		Else (60/60/50) 
	END) *calculatedPreheatPart AS PreHeat

	,ROUND(Cast((CASE 
					 WHEN sprm_val = 1 
					 THEN TD.nstdetpoissontaille / ( case when nstdetpercut=0 then nstdetnbpercut Else nstdetpercut End )  
					 ELSE ( SELECT ( SUM( TD1.nstdetpoissontaille ) / TD1.nstdetcount ) SumPointsDivCount
					From (Select distinct nstdetpoissontaille, nstdetcount where mef_id = TD.mef_id) td1)
					End) as decimal (18, 3)), 3)  as averageCuttingSpeed

	,'Time_List' AS Time_List
	,perimeterunoptimized = CASE 
                                WHEN nest_indcount = 1 
								THEN chldt_perimeter
								ELSE ( 3.14 * ( nest_indcount - 1 ) * chldt_nest_count + 3.14 * ( chldt_nest_count - 1 ) + 1 ) * 0.5 
							END
	,calculatedPreheatPart
	,chp_perimeter
	,RnkMatch
	,mef_reference as PlmReference
	,ProjectCode
	,Folder
	,OF

	,ROUND(nstdet_cutting_time/Cast(
                                        ( CASE 
                                             WHEN ( sprm_val = 1 ) THEN ( 1+(chldt_nest_count-1)*nestindcount ) 
                                             ELSE (
                                                        SELECT ( SUM( TD1.nstdetpoissontaille ) / TD1.nstdetcount ) SumPointsDivCount
                                                        From (Select distinct nstdetpoissontaille, nstdetcount where mef_id = TD.mef_id)
                                                  ) 
                                             END
                                        ) 
                                    as decimal (18, 3)) * nstdet_lin, 4
                            ) as testestimatedtimecutting

	, dcptWeight - jcptWeight as TestIdlessMass
	,nest_indcount
	,modifier1Thk
	,modifier1
	,modifier2
	,matDensity
	,assnbtot
	,jcptid
	,clefab_id
	,BDSTTId

	,CASE 
        WHEN nest_segcount IS NULL 
		THEN 0
		ELSE cast(nestDet_pointcount as decimal(19,14))/(cast(2*((nest_segcount - 1) %100000+1) as decimal(19,14)))
	END  AS OXY_FACTURE

	,ISNULL(bdmen_id,11) as bdmen_id
	,mpc.mpc_total
	,mpc.bdl_total
	,mpc.bd_total
	,chl_perimeter_bill

	,Round((CASE 
                WHEN mefbrut_thickness BETWEEN 15.2 AND 16.4
				THEN(0.0196)*1000*(chl_perimeter_bill)
					*assnbtot/(2*((nest_segcount -1)%100000+1)*(nest_indcount-1+nstdetnbpercut)*assnbtot)
				Else(0.0196)*1000*(chl_perimeter_bill)
					*assnbtot/(2*((nest_segcount -1)%100000+1)*(nest_indcount-1+nstdetnbpercut)*assnbtot)
			END ), 4) as testestimatedtimecutting1
	,ta.nstdetcount/ta.poiTaille/1000 as stdetPoiTaille
	,(CASE 
        WHEN nestDet_pointcount = 0
		THEN nstdet_lin*2/assnbtot/ta.nstdetcount/ta.poiTaille/1000/1000
		ELSE nstdet_lin/(nest_indcount-1+nstdetnbpercut+isnull(absLamp,0))/ta.nstdetcount/ta.poiTaille/1000/1000
	END) as travTime
FROM cte_fab_weight as fab
    inner join calculate ON dcpt_id = calculate.DpcId 
    INNER JOIN view_plm_mefbrut ON mefbrut_id = mefbrut_id
    INNER JOIN view_plm_mef mef ON mef.mef_id = fab.mef_id
    LEFT JOIN view_plm_cptetudet ON cptetudetid = cteId AND cptetudet_mef_ref = mef_reference 
    INNER JOIN view_plm_nstdet ON nstdet_id = fasabs_nestingdetailpositionidentifier
    INNER JOIN view_plm_jcpt on jcptId = dcpjcptid
	left join cte_optimisation_092 ON cte_optimisation_092.SccId = dcpt_proprietecpoid

	left join cte_optimisation_096 ON cte_optimisation_096.SccId = dcpt_proprietecpoid
    LEFT JOIN cte_facturation_chl ON cte_facturation_chl.mef_id = mef.mef_id
	LEFT JOIN cte_facturation ON cte_facturation.mef_id = BDSupPerimeter.mef_id
	LEFT JOIN cte_facturation_chl_perimeter ON cte_facturation_chl_perimeter.mef_id = mef.mef_id
	LEFT JOIN cte_facturation_chl_men_poin_3 as mpc ON mpc.mef_id = mef.mef_id
            AND mpc.bdmen_id <> 11 And mpc.bdmen_id <>12 
	Left JOIN cte_opt_091_003_cpoin ON view_plm_sys_param.sprm_id = cpoint_int_id
	INNER JOIN cte_bd_chl ON cte_bd_chl.jcptid = view_plm_jcpt.jcpt_id
    INNER JOIN view_plm_bdplm ON view_plm_bdplm.bdplm_id = fasabs_bdplmid
    INNER JOIN view_plm_chl ON view_plm_chl.chl_id = cteId
    INNER JOIN Param_Chaude ON chaude = 1 
    INNER JOIN tk_density_all ON thickness = mefbrutthickness AND density = matdensity 
    INNER JOIN (
				SELECT sum(nstdetcount) as nstdetcount, sum(nstdetpoissontaille) as poiTaille, chldt_nst_id
                FROM view_plm_nst inner join view_plm_nstdet ON nst_id = nstdetnstid 
                INNER JOIN view_plm_chldt  ON chldtNstId = nstId
                group BY chldtNstId
	)  as ta ON chldt_nst_id = nstId
	where view_plm_mef.mef_id + Cast(list.member as decimal(20,10)) / 10000 in (select mef_id + Cast(member as decimal(20,10)) / 10000 AS mef_id from cte_member) 


";

			// Returns the complete fab-list text for GetInMefBilan. In its select, OXYNEW uses
			// perimeter * 0.0196 / nest count for a perimeter below 3000; 2000 with a nest count
			// of 4 gives 9.8. From 3000 upward it picks a formula by thickness band: thickness 4
			// with perimeter 5000 gives 1.36/2000*5000 - 2.08 = 1.32. A thickness between bands,
			// such as 2.95 or 17, reaches ELSE and gives 0.
			return sql;
		}

		/// <summary>
		/// Obtiens la requête bilan des masses à partir d'un AnalysisFilterObject.
		/// </summary>
		/// <param name="analysisFilterObject">
		/// Le filtre de l'analyse en ce moment : project, drawing, etc.
		/// </param>
		/// <returns></returns>
		private static String sel_masseCout_list(AnalysisFilterObject analysisFilterObject)
		{
			// The member list enumerates the integer table. At phase or job level it collapses to
			// one row with member 1.
			string member = @"     SELECT  casenum AS member
                            FROM    integertable ";

			// Phase and job selections use one member row, so every element is encoded once, as
			// mef_id + 0.0001; element 42 becomes 42.0001.
			if (analysisFilterObject.LevelIsPhaseOrJob())
			{
				member = @"		SELECT  1 AS member ";
			}

			// cte_member encodes the element and the member as a single decimal value, mef_id +
			// member/10000. For example, element 42 with member 3 gives 42.0003. Later filters
			// compare values built the same way, so a member of 10000 or more would overlap the
			// next element.
			string sql = @"WITH cte_member AS 
(
      Select mef_id + cast (list.member as decimal(20,10)) / 10000 AS mef_id, list.member
      from  mef   
      inner join (" + System.Environment.NewLine;

			// Extra conditions for the member subquery. It stays empty unless product management
			// adds the indicator condition, which starts with AND and ends with a line break.
			string strClause = string.Empty;

			// With product management enabled, only the last reference parts indicator is kept.
			if (Param.GestionProduit)
			{
				strClause += "         AND   opt_cod = 'OptimizationIndicatorRefPartsLast'" + System.Environment.NewLine;
			}

			// The SQL comment "--AND mefbrut_Width ..." runs to the end of its line. The
			// Environment.NewLine after it ends that comment, so strClause and the closing
			// parenthesis still count as SQL. Removing that line break would comment them out.
			sql += member + "         Where 1 = 1 " + System.Environment.NewLine +
			"          AND   " + PartWeight.DbField("mef_cost", false) + " is not NULL" +
			" --AND   mefbrut_Width between BRUTWIDTH.mefbrut_minwidth AND BRUTWIDTH.mefbrut_maxwidth" + System.Environment.NewLine +
			strClause +
			"   )" + System.Environment.NewLine;

			// Uses the same test as the member choice above, so phase and job selections get both
			// the single member row and this extra text.
			if (analysisFilterObject.LevelIsPhaseOrJob())
			{
				sql += "LEFT" + System.Environment.NewLine;

				// Inside phase or job selections, this branch is taken at Phase level or whenever
				// FasId is above 0. A job selection that also carries a phase identifier therefore
				// takes it too.
				if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase || analysisFilterObject.FasId > 0)
				{
					sql += "" + System.Environment.NewLine;
				}
			}

			// The version cross join doubles each single-selection row into versions 1 and 2, one
			// with each code. Multiple selections skip it.
			if (analysisFilterObject.IsMultiple() == false)
			{
				sql += @"               INNER JOIN (SELECT 1 AS 'Version','OXYAUTOUNOPTLINE' AS 'Cod', 1 AS 'Problem'";
				// Uses union rather than union all, but the two rows differ in every column, so
				// both survive and each joined row appears twice. Problem is 1 for version 1 and 0
				// for version 2.
				sql += @" union SELECT 2 AS 'Version','OXYNEWUNOPTLINE' AS 'Cod', 0 AS 'Problem' ) Version ON 1=1" + System.Environment.NewLine;
			}

			// Single selections get AND fragments from the integer overload, or null, which adds
			// nothing. Multiple selections get one WHERE that compares the level's column with
			// @dexpce_id, which GetInMefBilan binds. Either text lands after the version join, or
			// directly after the member subquery when IsMultiple skips that join.
			sql += BuildClause(analysisFilterObject) + System.Environment.NewLine;

			sql += "" + PartWeight.GroupByFields() + "" + System.Environment.NewLine;

			// string.Format returns this text unchanged because it contains no braces. A brace
			// added here later would have to be doubled, or Format throws FormatException.
			// "nest_indcount >= 1" keeps only rows whose nest_indcount is at least 1, so rows with
			// 0 or NULL are excluded.
			sql += string.Format(@"         INNER JOIN cte_fab_weight as fab ON view_plm_mef.mef_id = fab.mef_id  
        INNER JOIN mefbrut ON mefbrut_id = fab.mefbrut_id
        WHERE   nest_indcount >= 1 
        ", 100) + System.Environment.NewLine;

			if (Param.DrawingStatus)
			{
				// With drawing status enabled, only nests with fewer than 30 nest indicators are
				// kept.
				sql += string.Format("\r\n        AND   NestInd <   {0}", 30) + System.Environment.NewLine;
			}

			int dbDecIndCount = 0;

			// The pre-assembly conditions wrap each count in IsNull(...,0), so a NULL count counts
			// as 0 and the row is kept. Only counts of 2 or more remove a row.
			if (Param.bPreAssemblage)
			{
				dbDecIndCount = 1;
				// With pre-assembly enabled, rows with more than one decision, upper cut or small
				// slope indicator are excluded.
				sql += "\r\n        AND IsNull(DbtDecIndCount,0)<= 1 and IsNull(AbsCouperhautindcount, 0) <= 1 and  IsNull(PentePetiteIndcount, 0) <= 1" + System.Environment.NewLine;
			}

			// Closes the fab list with a GROUP BY over the reference, nest, weight and chain
			// columns, so rows that agree on all of them collapse into one. The SQL comment after
			// the closing parenthesis ends at the line break that follows it.
			sql += string.Format(@"
        GROUP BY  mef_reference, mef_id, fasabs_tag, nest_name, JobReference, cutMode, dcptMefbrutId
            , mefbrutWeight, DCPTWEIGHT, jcptWeight, mefbrut_id, mef_reference
            , mefbrut_id, fasabs_tag, nest_name, assco_number, assnc_weight, chldt_perimeter, chldt_nest_count, 
            jobcy_FSEG_ID, fabs_nest_count, mefbrut_shape_id 
            , mefbrut_blanket_id
        ) --liste de fab
", dbDecIndCount) + System.Environment.NewLine;

			// Null adds nothing when concatenated, so both chain CTEs below get no condition after
			// chlim_huid=0 unless DrawingStatus sets this value.
			string nestIndClause = null;

			if (Param.DrawingStatus)
			{
				nestIndClause = string.Format("", 30);
			}

			// Both chain CTEs inline the text of JoinCondition.GetJoinFabdetNestdet(true) at the
			// same place, so a change to that join affects both. Each numbers its rows per jcptId
			// by bd_cpt_id descending, and the billing CTEs keep only row_number = 1. cte_bd_chl
			// discards NULL and 0 perimeters, then merges the two with UNION, which drops exact
			// duplicates. The two SELECT lists must keep the same column count and order.
			sql += @"        , cte_bd_chl_096 AS (
            SELECT    coalesce(bd_cod,bdlhil_gde_perimeter, bd_xmm+bd_ymm) as cte_bd_chl_perimeter
                    , bd_stt_id
                    , bdlhil_bdl_id
                    , bd_clefabid
                    , jcptId
                    , chp_perimeter
                    , fabs_nest_count
                    , ROW_NUMBER() OVER ( PARTITION BY jcptId ORDER BY bd_cpt_id DESC ) as row_number

            FROM view_plm_fasabs_nest_cut 
            --JOIN 
            " + JoinCondition.GetJoinFabdetNestdet(true) + @"
            INNER JOIN view_plm_nest  ON view_plm_nst_det.nstdet_nst_id= view_plm_nst.estnst_ken_id
            --JOIN
            INNER JOIN view_plm_bdplm  ON view_plm_bdplm.bdplm_id = view_plm_fasabs_nest_cut.fasabs_bdplmid
            INNER JOIN view_plm_chl  ON view_plm_chl.chl_clefabid=view_plm_bdplm.bd_clefabid 
            INNER JOIN view_plm_jcpt  ON view_plm_bdplm.jcptId=view_plm_jcpt.jcpt_id
            INNER JOIN Param_TechProc096_Matiere ON Param096MatId=bd_cpcmatref

            LEFT JOIN view_plm_chlim  ON  view_plm_chlim.chlim_chl_id=view_plm_chl.chl_id
            LEFT JOIN view_plm_bdlhil  ON  view_plm_bdlhil.bdlhil_chl_id=view_plm_chl.chl_id 
            AND bdlhil_chl_id IS NOT NULL AND (Param096MatId=4 OR Param096MatId=8)

            WHERE     chlim_huid=0
            " + nestIndClause + @")--<>0

        , cte_bd_chl_092 AS (
            SELECT    coalesce(PieceCut_Perimeter, chlim_perimeter) as cte_bd_chl_perimeter
                    , view_plm_chlim.chlim_bd_id
                    , view_plm_bdlhil.bdlhil_bdl_id
                    , view_plm_bdplm.clefab_id
                    , jcptId
                    , chlim_perimeter
                    , fabs_nest_count
                    , ROW_NUMBER() OVER ( PARTITION BY jcptId ORDER BY bd_cpt_id DESC ) as row_number

            FROM view_plm_fasabs_nest_cut 
            --JOIN 
            " + JoinCondition.GetJoinFabdetNestdet(true) + @"
            INNER JOIN view_plm_nest  ON view_plm_nst_det.nstdet_nst_id= view_plm_nst.estnst_ken_id
            --JOIN
            INNER JOIN view_plm_bdplm  ON view_plm_bdplm.bdplm_id = view_plm_fasabs_nest_cut.fasabs_bdplmid
            INNER JOIN view_plm_chl  ON view_plm_chl.chl_clefabid=view_plm_bdplm.clefab_id 
            INNER JOIN view_plm_jcpt  ON view_plm_bdplm.jcptId=view_plm_jcpt.jcpt_id

            LEFT JOIN view_plm_bdlhil  ON  view_plm_bdlhil.bdlhil_chl_id=view_plm_chl.chl_id
            LEFT JOIN view_plm_chlim  ON  view_plm_chlim.chlim_chl_id=view_plm_chl.chl_id 
            INNER JOIN Param_TechProc096_Matiere ON Param096MatId=chl_mat_cod

            WHERE     chlim_huid=0
        " + nestIndClause + @")

        , cte_bd_chl AS (
            SELECT    * FROM  cte_bd_chl_096
            WHERE     cte_bd_chl_perimeter IS NOT NULL AND cte_bd_chl_perimeter<>0

            UNION 

            SELECT    * FROM  cte_bd_chl_092
            WHERE     cte_bd_chl_perimeter IS NOT NULL AND cte_bd_chl_perimeter<>0
        )
        , cte_optimisation_092 AS (
            SELECT    view_plm_sys_param.sprm_val as 'SccId'
                    , view_plm_opt.opt_module AS 'OptModule'
                    , sum(coalesce(view_plm_optprt_val.optprtval_number_value_int, view_plm_optprt_val.optprtval_number_value_double)) AS 'OptIndPart' 
            FROM view_plm_opt 
            INNER JOIN view_plm_optprt ON view_plm_opt.opt_id = view_plm_optprt.optprt_opt_id
            INNER JOIN view_plm_optprt_val ON view_plm_optprt.optprt_id = view_plm_optprt_val.optprtval_optprt_id
            INNER JOIN view_plm_sys_param ON view_plm_optprt.optprt_optint_id = view_plm_sys_param.sprm_id
            WHERE view_plm_sys_param.sprm_cod = 'OptimizationIndicatorPartsLastSheet' OR
                view_plm_sys_param.sprm_cod = 'OptimizationIndicatorPartsAll' OR
                view_plm_sys_param.sprm_cod = 'OptimizationIndicatorPiecesAll'
            GROUP BY view_plm_sys_param.sprm_val, view_plm_opt.opt_module

        )
        , cte_optimisation_096 AS (
            SELECT    view_plm_sys_param.sprm_val as 'SccId'
                    , view_plm_opt.opt_module as 'OptModule'
                    , sum(coalesce(view_plm_optprt_val.optprtval_number_value_int, view_plm_optprt_val.optprtval_number_value_double)) AS 'OptIndPart'
            FROM view_plm_opt 
            INNER JOIN view_plm_optprt ON view_plm_opt.opt_id = view_plm_optprt.optprt_opt_id
            INNER JOIN view_plm_optprt_val ON view_plm_optprt.optprt_id = view_plm_optprt_val.optprtval_optprt_id
            INNER JOIN view_plm_sys_param ON  view_plm_optprt.optprt_optint_id = view_plm_sys_param.sprm_id
            WHERE view_plm_sys_param.sprm_cod ='OptimizationIndicatorPartsCutting' OR view_plm_sys_param.sprm_cod='OptimizationIndicatorPiecesCutting'
            GROUP BY view_plm_sys_param.sprm_val, view_plm_opt.opt_module
        )

        , cte_facturation_chl_perimeter AS (
            SELECT    mef_id
            ,mefbrut_thickness
                    ,cte_bd_chl_perimeter
                    ,fabs_nest_count
                    , sum(cte_bd_chl_perimeter)/fabs_nest_count as chl_perimeter_bill_sep
                    , ROW_NUMBER() OVER ( PARTITION BY mef_id,jcptid ORDER BY jcptId, cte_bd_chl_perimeter DESC ) as cte_bd_chl_perimeter_row_number 
            FROM cte_bd_chl 
            INNER JOIN view_plm_jcpt ON jcpt_id = jcptid 
            INNER JOIN view_plm_mefbrut ON mefbrutId = dcptMefbrutId 
            WHERE (mefbrut_thickness BETWEEN 15.2 AND 16.4 OR mefbrut_thickness BETWEEN 0.8 AND 1.2) AND row_number=1 
            GROUP BY mef_id,jcptid,mefbrut_thickness,cte_bd_chl_perimeter,bd_stt_id,fabs_nest_count
            )
    
            ,cte_facturation_chl AS (
                SELECT    mef_id as mef_id
                , sum(cte_bd_chl_perimeter)/fabs_nest_count as chl_perimeter_bill
                , ROW_NUMBER() OVER ( PARTITION BY mef_id ORDER BY mef_id, cte_bd_chl_perimeter DESC ) as cte_bd_chl_perimeter_row_number 
            FROM  cte_facturation_chl_perimeter
            WHERE  (mefbrut_thickness BETWEEN 15.2 AND 16.4 OR mefbrut_thickness BETWEEN 0.8 AND 1.2) AND cte_bd_chl_perimeter_row_number = 1
            GROUP BY mef_id, fabs_nest_count

            )

            ,cte_facturation_chl_men_poin AS (
                SELECT DISTINCT  mef_id as mef_id
                , bdmen_id
                , bdl_value96
                , bd_value96
                , bd_stt_id
                , ROW_NUMBER() OVER ( PARTITION BY mef_id ORDER BY mef_id, bdmen_id DESC ) as cte_bdmen_row_num

            FROM    cte_bd_chl 
                    INNER JOIN (view_plm_jcpt LEFT JOIN ((view_plm_bd INNER JOIN view_plm_chlim ON bd_id= chlim_bd_id) 
                    LEFT JOIN (view_plm_bdl INNER JOIN (view_plm_bdmen INNER JOIN view_plm_bdlhil ON bdmen_id=bdl_bdmen_id) 
                    ON bdl_id=bdlhil_bdl_id) ON chlim_bd_id=bd_id) ON jcpt_id=jcptid) 
                    ON jcptId=jcpt_id INNER JOIN view_plm_mefbrut ON jcptMefbrutId= mefbrutId
            WHERE    (mefbrut_thickness BETWEEN 15.2 AND 16.4 OR mefbrut_thickness BETWEEN 0.8 AND 1.2) AND row_number=1 
            GROUP BY mef_id,jcptid,mefbrut_thickness,cte_bd_chl_perimeter,bd_stt_id,bd_value96,bdl_value96,bdmen_id
            )

            ,cte_facturation_chl_men_poin_2 AS (
    
                SELECT TOP 100 PERCENT cte_facturation_chl_men_poin.mef_id,
                CASE WHEN bdmen_id <> 11 And bdmen_id <>12 THEN sum(bdl_value96)/(select count(t1.bdmen_id) from cte_facturation_chl_men_poin t1 where cte_facturation_chl_men_poin.mef_id=t1.mef_id) ELSE 0 END As bdl_total, 
                CASE WHEN bdmen_id <> 11 And bdmen_id <>12 THEN sum(bd_value96)/(select count(t1.bdmen_id) from cte_facturation_chl_men_poin t1 where cte_facturation_chl_men_poin.mef_id=t1.mef_id) ELSE 0 END As bd_total,
                ROW_NUMBER() OVER (PARTITION BY mef_id ORDER BY mef_id, bdmen_id DESC) AS men_poin_row_number
                FROM cte_facturation_chl_men_poin
                GROUP BY mef_id,bdmen_id
                ORDER BY bdmen_id DESC
            )

            , cte_facturation_chl_men_poin_3 AS (
                SELECT *, (bdl_total+bd_total) AS mpc_total FROM cte_facturation_chl_men_poin_2 WHERE men_poin_row_number=1
            )
" + System.Environment.NewLine;

			// cte_facturation sums nstdet_cutting_time for each element through
			// GetJoinFabdetNestdet(false), the other form of the join used above. In
			// cte_opt1_cpoin and cte_opt2_cpoin an empty int value becomes NULL, and NULL never
			// equals anything in the join of cte_opt_091_003_cpoin, so such rows never pair. In
			// this text, tk_density_all sets Density to ROUND(Thickness,0), while the fab-list
			// version uses Max(MatDensity).
			sql += @"            , cte_facturation AS (
                SELECT    mef_id
                        , SUM(nstdet_cutting_time) AS nstdet_cutting_time
                    FROM cte_fab_weight
                    INNER JOIN Mef ON Mef_id = fab.mef_id
                    " + JoinCondition.GetJoinFabdetNestdet(false) + @"
                    LEFT JOIN view_plm_jcpt ON jcpt_id = dcptjcptid
                    WHERE CAST(Mef_id AS FLOAT) + CAST(list.member AS FLOAT)/10000  in  (select mef_id from cte_member)
                    GROUP By mef_id, mef_reference
            )

            , cte_opt1_cpoin AS (
                SELECT  DISTINCT view_plm_sys_param.sprm_val as 'SccId'
                    ,    view_plm_opt.opt_module AS 'OptModule'
                    ,    (CASE WHEN view_plm_optprt_val.optprtval_int_value = '' THEN NULL 
                    ELSE view_plm_optprt_val.optprtval_int_value END) AS 'CpoInt' 
                FROM view_plm_opt 
                INNER JOIN view_plm_optprt ON view_plm_opt.opt_id = view_plm_optprt.optprt_opt_id
                INNER JOIN view_plm_optprt_val ON view_plm_optprt.optprt_id = view_plm_optprt_val.optprtval_optprt_id
                INNER JOIN view_plm_sys_param ON view_plm_optprt.optprt_optint_id = view_plm_sys_param.sprm_id
                WHERE  view_plm_sys_param.sprm_cod = 'OptimizationIndicatorWaterJetCut' 
            )

            , cte_opt2_cpoin AS (
                SELECT  DISTINCT view_plm_sys_param.sprm_val as 'SccId'
                    ,    view_plm_opt.opt_module AS 'OptModule'
                    ,    (CASE WHEN view_plm_optprt_val.optprtval_int_value = '' THEN NULL 
                    ELSE view_plm_optprt_val.optprtval_int_value END) AS 'CpoInt' 
                FROM view_plm_opt 
                INNER JOIN view_plm_optprt ON view_plm_opt.opt_id = view_plm_optprt.optprt_opt_id
                INNER JOIN view_plm_optprt_val ON view_plm_optprt.optprt_id = view_plm_optprt_val.optprtval_optprt_id
                INNER JOIN view_plm_sys_param ON  view_plm_optprt.optprt_optint_id = view_plm_sys_param.sprm_id
                WHERE view_plm_sys_param.sprm_cod = '" + Param.CutModeOption + @"'
            )

            ,cte_opt_091_003_cpoin AS  (
            SELECT DISTINCT cte_opt1_cpoin.SccId, cte_opt1_cpoin.OptModule, cte_opt2_cpoin.CpoInt AS CpoInt
                FROM   cte_opt1_cpoin  INNER JOIN cte_opt2_cpoin 
                ON cte_opt1_cpoin.CpoInt  = cte_opt2_cpoin.CpoInt
                AND cte_opt1_cpoin.SccId = cte_opt2_cpoin.SccId
                AND cte_opt1_cpoin.OptModule = 3
            )
    
            ,tk_density_all AS (
                SELECT Thickness, ROUND(Thickness,0) AS Density, Modifier1, Modifier2
                FROM
                (SELECT TOP 100 PERCENT ROUND((ConvTable.Conv*24)/1000,0)/10 AS 'Thickness', Max(MatDensity) AS 'Density'
                    ,ConvTable.Conv AS Modifier1,1 AS Modifier2
                FROM (Param_Density LEFT JOIN (Param_Matiere LEFT JOIN (SELECT DISTINCT MatID AS MatID1 FROM Chaude) 
                Chaude1  ON Param_Matiere.MatId = Chaude1.MatId1) ON Param_Density.DdenId = Param_Matiere.DdenId)
                INNER JOIN (SELECT DISTINCT 1/mefbrut_weight AS Conv FROM Param_Matiere, Param_Chaude,
                            dcpt, mef, mefbrut WHERE Param_Matiere.MatId = Param_Chaude.MatId 
                    AND  chaude= 1 AND Param_Matiere.matid IN 
                    (SELECT DISTINCT matid FROM jcpt,dcpt,mefbrut,mef WHERE jcptid = DcpJcptId
                    AND dcptMefbrutId = mefbrutid AND  Mef2Id = jcptMef2Id AND mefBrutId = mefBrutId
                    AND CAST(mefid AS FLOAT) + CAST (list.member AS FLOAT) / 10000 in (select mef_id from cte_member))
                ) AS ConvTable ON  1 = 1
                GROUP BY CAST(ConvTable.Conv*24 AS INT), ConvTable.Conv
                ORDER BY CAST(ConvTable.Conv*24 AS INT), Max(MatDensity)) ALTABLE   

                UNION ALL 

                SELECT Thickness, ROUND(Thickness,0) AS Density, Modifier1, Modifier2
                FROM
                (SELECT TOP 100 PERCENT ROUND(Newtable.Thickness,0) AS 'Thickness', Max(MatDensity) AS 'Density'
                    ,100 AS Modifier1,2 AS Modifier2
                FROM (Param_Density INNER JOIN Param_Matiere ON Param_Density.DdenId = Param_Matiere.DdenId) 
                inner join 
                (
                Select db.MatID, max(db.thickness) as Thickness
                from (select distinct MatID from Chaude) ch 
                inner join (
                    select MatID, mef_id, mefbrut_width as thickness 
                    from mefbrut 
                    inner join mef on mefbrut_id = mef_mefbrutid
                   inner join jcpt on jcpt_mef2_id = IsNull(mef_mef2_id, mef_id)
                    where mefidwgid > 0 

                    UNION

                    select MatID, mef_id, mefbrut_thickness as thickness 
                    from mefbrut 
                    inner join mef on mefbrut_id = mef_mefbrutid
                   inner join jcpt on jcpt_mef2_id = IsNull(mef_mef2_id, mef_id)
                    where mefdwgid > 0
                    
                ) as db
                on ch.MatId = db.MatId
                where db.Thickness > 1
                group by db.MatID 
                ) NewTable ON 1 = 1
                Where Param_Matiere.MatId = NewTable.MatId
                GROUP BY ROUND(Newtable.Thickness,0)
                ORDER BY NewTable.Thickness) ALTABLE2
        )
" + System.Environment.NewLine;

			// The column aliases in this select are display labels, and callers read the columns
			// by these names.
			sql += @"
    SELECT    CAST(jcpt_reference AS varchar(max)) as 'Part Reference'
            , cast(mef_reference as Varchar(max)) as Assembly
            , fabs_tag as SO
            , nest_name as 'Nest'
            , jobReference as Of
            , mefbrutWeight as 'Available workpart weight'
            ,  mef_reference_MassPart_Brut AMD 
            , dcptWeight as 'workpiece net weight'
            , jcptWeight as 'Part net weight'
            , mef_id as AMF 
            , 1e0 * power(10,3) AS 'DENSITYCONST'
            , mefbrutwidth AS 'FormatLengthmm'
            , mefbrutprofilwidth AS 'FormatWidthmm'
            , mefbrutprofilheight AS 'Profile height'
            , ROUND(mefbrutthickness, 2) AS 'FormatThicknessmm'
            , ROUND(Density, 2) AS 'MatDensity'
            , nstdet_pointcount as 'CutCount'
            , nstdet_lin as 'CutLength'
            , nstdet_poissontaille as 'CutWidth'
            , nstdet_poissontaille * mefbrutwidth as 'Cut area mm2'
            , nstdet_SqrPoissontaille as 'Cut area m2'
            , assco_number as 'ASSCOUNT'
            , assnc_weight AS 'ASSCLONECNTWEIGHT'
            , dcptweight - jcptWeight as 'Remainement weight'
            , nstdet_nbpercut AS 'CutNumBeforeMerge'
            , nest_segcount AS 'CutNumAfterMerge'
            , chldt_perimeter as 'ChfromSeg(perimeterBeforeMerge)'
            , chlChfromNestInd = CAST(
                                        ( CASE 
                                            WHEN(nest_indcount=1) THEN perimeter
                                            ELSE 
                                                ( CASE 
                                                    WHEN chldt_nest_count=1 THEN 0
                                                    ELSE 0.5*( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                    END
                                                ) 
                                            END
                                        ) as Decimal (23,3))
            , chlChfromNestSeg = CAST(
                                        ( CASE 
                                            WHEN( nest_indcount = 1 ) THEN 0
                                            ELSE 
                                                ( CASE 
                                                    WHEN chldt_nest_count = 1 THEN 0
                                                    ELSE 0.5*( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1)
                                                    END
                                                ) 
                                            END
                                        )as Decimal (23,3))
            , ROUND(chlim_kpo_perimeter,5) AS 'ChfromChplan'
           , (Case When (fabs_tag is null or fabs_tag=0) Then nest_name Else nstdet_poissontaille End) *  
                        ((Case
                                WHEN (fabs_tag is null or fabs_tag=0) THEN perimeter * 1000 * ( ChalId )
                                ELSE 
                [chldt_perimeter ]* 1000 * ( ChalId )
                        End)) * 10
                    AS 'spc - CONSUMPTION'
            , dcptWeight * ISNULL(Modifier1, jcptWeight * 1000) AS 'massBD---SET'
            , (Case When (fabs_tag is null or fabs_tag=0) Then nest_nname Else nstdet_poissontaille End) * ((Case
                                WHEN (fabs_tag is null or fabs_tag=0) THEN chldt_perimeter * 1000 * ( ChalId )
                                ELSE 
                [chldt_perimeter ]* 1000 * ( ChalId )
                        End)) * ( 19.6 / (( nest_indcount -1 + nstdet_nbpercut + IsNull(AbsLamp, 0))*assnb))
                    AS costOXY
            , ((Case
                    When (nest_indcount = 1) THEN chldt_perimeter * 1000
                    ELSE 0.5*((cte_optimisation_092.OptIndPart -1)* Pi()+(nstdet_nbpercut-1)* Pi()+1)
                    END) *0.0196 / ((nest_indcount -1 + nstdet_nbpercut + IsNull(AbsLamp, 0))*assnbtot))*10
                    AS [OXY5]
            , (( Case
                                WHEN (nest_indcount = 1) THEN
                                    chldt_perimeter*1000
                                    ELSE 0.5*((cte_optimisation_092.OptIndPart -1)* Pi()+(nstdet_nbpercut-1)* Pi()+1 )
                                    END)
                                    * 0.0196
                                    * cte_facturation_chl.chl_perimeter_bill
                                    / ((nest_indcount -1 + nstdet_nbpercut + IsNull(AbsLamp, 0))*assnbtot))
                    AS [OXY2]

            , (CASE WHEN chlim_kpo_perimeter < 3000 THEN ((chlim_kpo_perimeter * 0.0196)/(fabs_nest_count))
                    ELSE 
                        CASE WHEN mefbrut_thickness BETWEEN 15.2 AND 16.4 THEN 
                            (cte_facturation_chl.chl_perimeter_bill*0.0196)
                        WHEN mefbrut_thickness BETWEEN 0.8 AND 1.2 THEN 
                            ((0.0389) * chlim_kpo_perimeter)
                        WHEN mefbrut_thickness BETWEEN 1.3 AND 2.9 THEN 
                            ((-0.08/3000)*chlim_kpo_perimeter) + (0.28)
                        WHEN mefbrut_thickness BETWEEN 3 AND 5.9 THEN 
                            ((1.36/(2000 ))*chlim_kpo_perimeter) + (-2.08)
                        WHEN mefbrut_thickness BETWEEN 6 AND 9.9 THEN 
                            ((1.75/(3000))*chlim_kpo_perimeter) + (-2.13)
                        WHEN mefbrut_thickness BETWEEN 10 AND 14.9 THEN 
                            ((5/(3000))*chlim_kpo_perimeter) + (-6.38)
                        WHEN mefbrut_thickness BETWEEN 20 AND 24.9 THEN 
                            ((5/(3000))*chlim_kpo_perimeter) + (-6.38)
                        ELSE 0
                        END
            END) AS OXYNEW

            , CASE WHEN  mefbrut_thickness <=1.2 THEN cte_facturation_chl.chl_perimeter_bill*0.00389 ELSE CASE 
                                                                                                                WHEN  mefbrut_thickness <=2.9 THEN cte_facturation_chl.chl_perimeter_bill*0.00708 ELSE CASE 
                                                                                                                                                                                                            WHEN  mefbrut_thickness <=5.9 THEN cte_facturation_chl.chl_perimeter_bill*0.01408
                                                                                                                                                                                                            ELSE CASE WHEN  mefbrut_thickness <=9.9 THEN cte_facturation_chl.chl_perimeter_bill*0.01451 ELSE CASE 
                                                                                                                                                                                                                                                                                                                WHEN  mefbrut_thickness <=14.9 THEN cte_facturation_chl.chl_perimeter_bill*0.02900 
                                                                                                                                                                                                                                                                                                                ELSE CASE 
                                                                                                                                                                                                                                                                                                                                WHEN mefbrut_thickness <=19.9 THEN cte_facturation_chl.chl_perimeter_bill*0.02900 ELSE CASE 
                                                                                                                                                                                                                                                                                                                                                                                                WHEN mefbrut_thickness <=24.9 THEN cte_facturation_chl.chl_perimeter_bill*0.05472
                                                                                                                                                                                                                                                                                                                                                                                                ELSE 
                                                                            CASE WHEN mefbrut_thickness <26 THEN cte_facturation_chl.chl_perimeter_bill*0.05472 ELSE CASE 
                                                                                                                                                                                                                                WHEN  mefbrut_thickness < 36.9 THEN cte_facturation_chl.chl_perimeter_bill*0.11 
                                                                                                                                                                                                                                ELSE CASE 
                                                                                                                                        WHEN  mefbrut_thickness < 98.0 THEN cte_facturation_chl.chl_perimeter_bill*0.23 
                                                                                                                                        ELSE CASE WHEN  mefbrut_thickness = 100.0 THEN cte_facturation_chl.chl_perimeter_bill*0.351 ELSE cte_facturation_chl.chl_perimeter_bill*0.1
                                                                                                                                        END
                                                                    END
                                                                    END
                                                                            END
                                                                END
                                    END
                            END
                    END
                    END AS OXY3_FACBOC

            , (ISNULL(Modifier1, jcptWeight)* jcptWeight
                    * Modifier2*0.00001
                    * (ISNULL(Modifier1, jcptWeight)
                    * Modifier2 - mefbrutweight
                    * Modifier2 ) * 15 / (jcptWeight
                        * Modifier1 - dcptweight
                        * Modifier1))
                    AS JetWater

        , ( (nstdet_lin*2/assnbtot) +  nstdet_lin/(nest_indcount-1+nstdet_nbpercut + IsNull(AbsLamp, 0))) * 0.693 AS 'OXY-TIME'
            , ( nstdet_lin * 2/assnbtot )* 0.171 AS 'OxyMeltdown'
            , (( (nstdet_lin*2/assnbtot) +  nstdet_lin/(nest_indcount-1+nstdet_nbpercut + IsNull(AbsLamp, 0))) * 0.693 + ( nstdet_lin*2/assnbtot ) * 0.171) AS 'NESTTIME'
            , (nstdet_lin/(nest_indcount-1+nstdet_nbpercut + IsNull(AbsLamp, 0)))/60 AS 'NESTTIME-MIN'
            , nestTime / 60 AS 'NESTTIME-MIN-WITH-MeltDown'

            , IsNull((CASE WHEN  mefbrut_thickness IS NULL THEN '-'
                           ELSE CAST(mefbrut_thickness AS VARCHAR (10))
                       END),'0') AS [Param026]

            , IsNull((CASE WHEN  ( 1.0E0 * nstdet_lin * nest_indcount - nstdet_lin ) IS NULL THEN '0'
                           ELSE CAST(OffCutTime AS decimal (23,3))
                       END),'0') AS [OffCutTime]

            , IsNull((CASE WHEN chlChfromNestInd IS NOT NULL THEN ROUND(chlChfromNestInd / ( nest_indcount -1 + nstdet_nbpercut + IsNull(AbsLamp, 0) ),2)
                           ELSE NULL
                       END),'0') AS TipTime1

            , IsNull((CASE WHEN chlChfromNestSeg IS NOT NULL THEN ROUND(chlChfromNestSeg/( nest_indcount -1+ nstdet_nbpercut + isnull(AbsLamp,0)),2)
                           ELSE NULL
                       END),'0') AS TipTime2

            , IsNull((CASE WHEN mefQuality= opt_cpoin.CpoInt THEN 'WJ' ELSE NULL
                      END),'OxyPart') AS QualityPart

        , ROUND( (CASE 
                        WHEN mefbrut_thickness < 0.5 THEN ( 19.6 / 60 )/(  CASE 
                                                                                    WHEN nstdet_pointcount =0 THEN nstdet_lin/60/5
                                                                                    ELSE  nstdet_lin/60/(CASE 
                                                                                                                WHEN nest_indcount=1 THEN 
                                                                                                                        CASE 
                                                                                                                            WHEN perimeter = 0 THEN 1 
                                                                                                                            ELSE perimeter
                                                                                                                        END 
                                                                                                                ELSE
                                                                                                                        CASE 
                                                                                                                            WHEN chldt_nest_count=1 THEN 0 
                                                                                                                            ELSE 0.5*( Pi()*( nest_indcount-1 ) + Pi()*(chldt_nest_count-1 ) + 1 )
                                                                                                                        END
                                                                                                            End )
                                                                                END)
                        
                        WHEN mefbrut_thickness < 1 THEN ( 19.6 / 60 )/(  CASE 
                                                                                    WHEN nstdet_pointcount = 0 THEN nstdet_lin/60/8
                                                                                    ELSE nstdet_lin/60/(
                                                                                                                CASE 
                                                                                                                    WHEN nest_indcount = 1 THEN 
                                                                                                                            CASE 
                                                                                                                                WHEN perimeter = 0 THEN 1 
                                                                                                                                ELSE perimeter
                                                                                                                            END 
                                                                                                                    ELSE
                                                                                                                            CASE 
                                                                                                                                When (chldt_nest_count = 1) THEN 0 
                                                                                                                                ELSE 0.5*( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                            END
                                                                                                                END )
                                                                                END) 

                        WHEN mefbrut_thickness <1.5 THEN ( 19.6 / 60 )/ (  CASE 
                                                                                    WHEN nstdet_pointcount = 0 THEN nstdet_lin / 60 / 8
                                                                                    ELSE nstdet_lin / 60 / (
                                                                                                            CASE 
                                                                                                                WHEN nest_indcount = 1 THEN 
                                                                                                                    CASE 
                                                                                                                        WHEN perimeter = 0 THEN 1 
                                                                                                                        ELSE perimeter
                                                                                                                    END 
                                                                                                            ELSE
                                                                                                                CASE 
                                                                                                                    WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                    ELSE 0.5*( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                END
                                                                                                            End )
                                                                    END) 

                        WHEN mefbrut_thickness < 2 THEN (ISNULL(miolo, ((1.25 * mefbrut_thickness + 6.5) / 60))) / (case when nstdet_pointcount = 0 then M
                                                                                                                else nstdet_lin / 60 / (case when nest_indcount = 1 then 
                                                                                                                                                    CASE 
                                                                                                                                                        WHEN perimeter = 0 THEN 1 
                                                                                                                                                        ELSE perimeter
                                                                                                                                                    END 
                                                                                                                                                else 
                                                                                                                                                    CASE
                                                                                                                                                        WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                                                        ELSE 0.5 * ( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                                                    END
                                                                                                                                            End) 
                                                                                                                                End)

                        when mefbrut_thickness < 5 then (ISNULL(miolo, ((1.25 * mefbrut_thickness + 6.5) / 60))) / (case when nstdet_pointcount = 0 then M
                                                                                                                    else nstdet_lin / 60 / (case when nest_indcount = 1 then 
                                                                                                                                                    CASE 
                                                                                                                                                        WHEN perimeter = 0 THEN 1 
                                                                                                                                                        ELSE perimeter
                                                                                                                                                    END 
                                                                                                                                                else 
                                                                                                                                                    CASE 
                                                                                                                                                        WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                                                        ELSE 0.5 * ( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                                                    END
                                                                                                                                                End)
                                                                                                                    End)

                        when mefbrut_thickness < 10 then (ISNULL(miolo, ((3.25 * mefbrut_thickness + 10) / 60))) / (case when nstdet_pointcount = 0 
                                                                                                                            else nstdet_lin / 60 / (case when nest_indcount = 1 then 
                                                                                                                                                            CASE 
                                                                                                                                                                WHEN perimeter = 0 THEN 1 
                                                                                                                                                                ELSE perimeter
                                                                                                                                                            END 
                                                                                                                                                    else 
                                                                                                                                                            CASE 
                                                                                                                                                                WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                                                                ELSE 0.5 * ( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                                                            END
                                                                                                                                            End)
                                                                                end)

                        when mefbrut_thickness < 15 then (ISNULL(miolo, ((3.25*mefbrut_thickness + 10)/60)))/(case when nstdet_pointcount =0 then M
                                                                                                                else nstdet_lin/60/(case when nest_indcount=1 then 
                                                                                                                                                CASE 
                                                                                                                                                    WHEN perimeter = 0 THEN 1 
                                                                                                                                                    ELSE perimeter
                                                                                                                                                END 
                                                                                                                                        else perimeter
                                                                                                                                            End)
                                                                                                            End)

                        when mefbrut_thickness < 20 then (ISNULL(miolo, ((3.25 * mefbrut_thickness + 10) / 60))) / (case when nstdet_pointcount = 0 
                                                                                                                        then M
                                                                                                                        else nstdet_lin / 60 / (case when nest_indcount = 1 then 
                                                                                                                                                        CASE 
                                                                                                                                                            WHEN perimeter = 0 THEN 1 
                                                                                                                                                            ELSE perimeter
                                                                                                                                                        END 
                                                                                                                                                else 
                                                                                                                                                        CASE 
                                                                                                                                                            WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                                                            ELSE 0.5 * ( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                                                        END
                                                                                                                                                End)
                                                                                                                        end)

                        WHEN mefbrut_thickness < 26 THEN (ISNULL(miolo, ((5.75 * mefbrut_thickness - 32) / 60))) / (CASE WHEN nstdet_pointcount = 0 
                                                                                                                            THEN M
                                                                                                                            ELSE nstdet_lin / 60 / (CASE WHEN nest_indcount = 1 THEN 
                                                                                                                                                            CASE
                                                                                                                                                                WHEN perimeter = 0 THEN 1 
                                                                                                                                                                ELSE perimeter
                                                                                                                                                            END 
                                                                                                                                                    ELSE 
                                                                                                                                                            CASE 
                                                                                                                                                                WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                                                                ELSE 0.5 * ( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                                                            END
                                                                                                                                                END)
                                                                                                                    END)

                        WHEN mefbrut_thickness < 37 THEN (ISNULL(miolo, ((8 * mefbrut_thickness - 100) / 60))) / (CASE WHEN nstdet_pointcount = 0 
                                                                                                                        THEN 0
                                                                                                                        ELSE nstdet_lin / 60 / (CASE WHEN nest_indcount = 1 THEN
                                                                                                                                                            CASE 
                                                                                                                                                                WHEN perimeter = 0 THEN 1 
                                                                                                                                                                ELSE perimeter
                                                                                                                                                             END 
                                                                                                                                                ELSE 
                                                                                                                                                            CASE 
                                                                                                                                                                WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                                                                ELSE 0.5 * ( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                                                            END
                                                                                                                                                End)
                                                                                                                    END)

                        WHEN mefbrut_thickness < 100 THEN (ISNULL(miolo, ((25*mefbrut_thickness - 130) / 60))) / (case when nstdet_pointcount = 0 then M
                                                                                                                    else nstdet_lin / 60 / (case when nest_indcount = 1 then 
                                                                                                                                                    CASE 
                                                                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
                                                                                                                                                        ELSE chldt_perimeter
                                                                                                                                                    END 
                                                                                                                                            else 
                                                                                                                                                    CASE 
                                                                                                                                                        WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                                                        ELSE 0.5*( Pi()*( chldt_nest_count - 1 ) + Pi()*( nest_indcount - 1 ) + 1 )
                                                                                                                                                    END
                                                                                                                                            End )
                                                                                                                        End)

                        ELSE ISNULL(miolo, ((25 * mefbrut_thickness - 130) / 60)) / (case when nstdet_pointcount = 0 then M
                                                                                    else nstdet_lin / 60 / (case when nest_indcount = 1 then 
                                                                                                                    CASE 
                                                                                                                        WHEN chldt_perimeter = 0 THEN 1 
                                                                                                                        ELSE chldt_perimeter
                                                                                                                    END 
                                                                                                            else 
                                                                                                                    CASE 
                                                                                                                        WHEN chldt_nest_count = 1 THEN 0 
                                                                                                                        ELSE 0.5*( Pi() * ( nest_indcount - 1 ) + Pi() * ( chldt_nest_count - 1 ) + 1 )
                                                                                                                    END
                
                                            End)
                    End)
    END
 ) as 'PLM-EST-TIME-GAIN'
            , (CASE WHEN mefBrutT <= 3 THEN (60 / 60 / 25) ELSE (60 / 60 / 50) END) * calculatedPreheatPart AS PreHeat
            , ROUND(Cast((CASE WHEN sprm_val = 1 THEN nstdet_poissontaille / ( case when nstDetPerCut=0 then nstdet_nbpercut Else CASE WHEN nstDetPerCut=0 THEN nstdet_nbpercut ELSE nstDetPerCut END End )  
                                        ELSE ( SELECT ( sum(td1.nstdet_poissontaille) / td1.nstdetcount ) SumPointsDivCount From (Select  DISTINCT nstdetpoissontaille,nstdetcount 
                                                                                                                                        where mef_id = TD.mef_id)  td1) End) AS DECIMAL(18,3)),3) AS averageCuttingSpeed
            , 'Time_List' AS Time_List
            , CASE WHEN nest_indcount = 1 THEN chldt_perimeter ELSE (3.14*(nest_indcount-1)*chldt_nest_count+3.14*(chldt_nest_count-1)+1 )*0.5 END AS 'PerimeterUnoptimized'
            , calculatedPreheatPart
            , chlim_kpo_perimeter
            , CASE WHEN mefqualitycnt = 0 THEN NULL ELSE ROW_NUMBER() OVER( PARTITION BY mef_id ORDER BY mef_id DESC ) END AS RnkMatch 
            , Mef.mef_reference as PlmReference
            , ProjectCode
            , Folder
            , OF	
            , Round( nstdet_cutting_time / Cast( 
                                    CASE WHEN sprm_val = 1 THEN (1+(chldt_nest_count-1)*nest_indcount) ELSE 
                                                                                                                (SELECT (SUM(td1.nstdet_poissontaille)/td1.nstdetcount) SumPointsDivCount 
                                                                                                                 FROM (SELECT DISTINCT nstdet_poissontaille, nstdetcount WHERE mef_id = TD.mef_id) td1)
                                    END as decimal (18,3))* nstdet_lin, 4) as TestEstimatedTimeCutting
            , dcptweight - jcptWeight AS 'TestIdlessMass'
            , nest_indcount 
            , modifier1Thk
            , modifier1 , modifier2, matDensity, assnbtot , jcptid , clefab_id , BDSTTId
            , CASE WHEN nest_segcount IS NULL THEN 0 
                ELSE cast(nstdet_pointcount as decimal(19,14))
                /(cast(2*((nest_segcount - 1) % 100000 + 1) as decimal(19,14)))
                END AS OXY_FACTURE 
            , IsNull(bdmen_id,11) AS bdmen_id
            , mpc_total, bdl_total, bd_total
            ,chl_perimeter_bill 
            ,Round((CASE WHEN mefbrut_thickness BETWEEN 15.2 AND 16.4 THEN(ChalId)*1000*(chl_perimeter_bill)*assnbtot/(2*((nest_segcount-1)%100000+1)*(nest_indcount-1+nstdet_nbpercut)*assnbtot)
                ELSE(ChalId)*1000*(chl_perimeter_bill)*assnbtot/(2*((nest_segcount-1)%100000+1)*(nest_indcount-1+nstdet_nbpercut)*assnbtot)
                END),4) AS TestEstimatedTimeCutting1

            ,nstdet.nstdetcount/TA.poiTaille/1000 as stdetPiotaille

            ,(CASE WHEN nstdet_pointcount = 0 THEN nstdet_lin*2/assnbtot/nstdet.nstdetcount/TA.poiTaille/1000/1000 
                    ELSE nstdet_lin/(nest_indcount-1+nstdet_nbpercut+isnull(AbsLamp,0))/nstdet.nstdetcount/TA.poiTaille/1000/1000
                    END) AS travTime
    FROM   cte_fab_weight as fab
            LEFT JOIN cte_optimisation_096 ON CAST(cte_optimisation_096.SccId AS FLOAT) = CAST(dcpt_proprietecpoid AS FLOAT)
            LEFT JOIN cte_optimisation_092 ON CAST(cte_optimisation_092.SccId AS FLOAT) = CAST(dcpt_proprietecpoid AS FLOAT)
            LEFT JOIN cte_facturation_chl ON cte_facturation_chl.mef_id = mef.mef_id
            LEFT JOIN cte_facturation ON cte_facturation.mef_id = mef.mef_id
            LEFT JOIN cte_facturation_chl_perimeter ON cte_facturation_chl_perimeter.mef_id = mef.mef_id
            LEFT JOIN cte_facturation_chl_men_poin_3 as mpc ON mpc.mef_id = mef.mef_id AND CAST(mpc.bdmen_id AS INT) <> 11 And CAST(mpc.bdmen_id AS INT) <>12 
            LEFT JOIN cte_opt_091_003_cpoin ON CAST(view_plm_sys_param.sprm_id AS FLOAT) = CAST(cpoint_int_id AS FLOAT)
            INNER JOIN cte_bd_chl ON cte_bd_chl.jcptid = view_plm_jcpt.jcpt_id

            INNER JOIN view_plm_bdplm  ON view_plm_bdplm.bdplm_id = fasabs_bdplmid
            INNER JOIN view_plm_chl  ON view_plm_chl.chl_id = CteId
            INNER JOIN Param_Chaude ON CAST(chaude AS FLOAT) = 1 
            INNER JOIN tk_density_all ON tk_density_all.thickness = mefbrutthickness AND tk_density_all.density = matdensity 
            INNER JOIN (select sum(nstdetcount) as nstdetcount, sum(nstdetpoissontaille) as poiTaille, chldt_nstid
                            from calculate inner join view_plm_nst on view_plm_nst.nstid = calculate.nstid
                            INNER JOIN view_plm_nstdet ON nstdet_nstid = nstid 
                            INNER JOIN view_plm_chldt ON chldt_nstid = nstid
                            group by chldt_nstid
                ) as TA ON chldt_nstid = view_plm_nst.nstid
            INNER JOIN calculate ON dcpt_id = calculate.dpcid 
            INNER JOIN view_plm_mefbrut ON mefbrut_id = mefbrut_id
            INNER JOIN view_plm_mef AS mef ON CAST(mef.mef_id AS FLOAT) = CAST(fab.mef_id AS FLOAT)
            LEFT JOIN cteetudet ON cteetudet.cteetudetid = cteId AND cteetudet.mefref = mef.reference AND CAST(cteetudet.aplgenid  AS FLOAT) = CAST(fab.aplgenid AS FLOAT)

            
            INNER JOIN view_plm_nstdet ON CAST(nstdet.id AS FLOAT)= CAST(fabs_nestingdetailpositionidentifier AS FLOAT)
            INNER JOIN jcpt on jcptId = dcpjcptid
    WHERE CAST(mef.mef_id AS FLOAT) + cast (list.member as FLOAT) / 10000 in (select mef_id from cte_member) 
    GROUP BY cast(jcpt.reference as varchar(max)), cast(mef.reference as varchar(max)), fabs_tag, nest_nname, jobReference, mefbrutWeight, dcptweight, jcptWeight, mef_id, chldt_perimeter
            , chlim_kpo_perimeter, ProjectCode, Folder, OF, ChalId, mefbrutwidth, mefbrutprofilwidth, mefbrutprofilheight, mefbrutthickness, Density, nstdet.nstdetpercut, nstdet.nstdetnbpercut
            , nstdet_pointcount, nestDet.nstdet_lin, nstdet_poissontaille, nstdet.nstdetcount, assco_number, assnc_weight, nstdet_nbpercut, nest_segcount, chldt_perimeter, nest_indcount, chldt_nest_count
            , chlim_kpo_perimeter, nstdet.nstdetnbpercut, cte_optimisation_092.OPtIndPart, AbsLamp, cte_optimisation_096.OptIndPart, mefbrut_thickness, Modifier1, Modifier2, 
            nstdet.nstdetnbpercut, mefQuality, sprm_val, mef.nbMefQualityCnt, IsNull(miolo, nestDet.nstdetcalculatedtimepercut), nstdet_cutting_time, Density, assnbtot, view_plm_sys_param.sprm_val, CteId, mefqualitycnt, cte_facturation.nstdet_cutting_time, cts.mef_reference
            ,   chldt_perimeter,nstdet_lin,
            cte_bd_chl_perimeter,
            cte_facturation_chl.chl_perimeter_bill,
            cte_bd_chl.mefbrut_thickness,
            jcpt_id,
            clefab_id,
            bdmen_id,
            mpc_total,bdl_total,bd_total,fabId,bdl_total,bd_total,mpc_total,fabs_nest_count,assnbtot,ChalId,
    nstdet.nstdetpoissontaille,nstdet.nstdetcount,jcpt.reference,

    ChalId,
    cte_optimisation_096.OptIndPart,
    cte_bd_chl.fabs_nest_count,
    BDSTTId,TA.poiTaille";

			// Returns the text without binding anything; GetInMefBilan binds @dexpce_id. In the
			// select, OXY3_FACBOC multiplies chl_perimeter_bill by a factor chosen by thickness
			// tier. Thickness 1.0 gets 0.00389. Thickness 16 falls in the "<= 19.9" tier and gets
			// 0.029, so a bill of 2000 gives 58. Exactly 100.0 gets 0.351, and any thickness from
			// 98 upward other than 100.0 gets 0.1.
			return sql;
		}

		/// <summary>
		/// Obtiens la requête bilan des masses par liste de pièces à partir d'un AnalysisFilterObject.
		/// </summary>
		/// <param name="analysisFilterObject">
		/// Le filtre de l'analyse en ce moment : project, drawing, etc.
		/// </param>
		/// <returns></returns>
		private static String sel_masseCout_MefList(AnalysisFilterObject analysisFilterObject)
		{
			// The part-list text is built in two branches, one for phase or job and one for every
			// other level. Both branches end with sel_MefListSelect.
			string sql = "" + System.Environment.NewLine;

			// Phase and job selections take this branch. Every other level builds an identifier
			// clause in the else branch instead.
			if (analysisFilterObject.LevelIsPhaseOrJob())
			{
				sql += "" + System.Environment.NewLine;

				// Multiple selections at Phase and at Job get separate additions here. A single
				// selection skips both and gets its identifier appended further down.
				if (analysisFilterObject.IsMultiple() && analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
				{
					sql += "" + System.Environment.NewLine;
				}
				else if (analysisFilterObject.IsMultiple() && analysisFilterObject.Level == ProjectAnalysisFilter.Job)
				{
					sql += "" + System.Environment.NewLine;
				}

				sql += string.Format("", 100) + System.Environment.NewLine;

				if (Param.DrawingStatus)
				{
					sql += string.Format("", 30) + System.Environment.NewLine;
				}

				// A single Phase selection appends FasId, and a single Job selection appends
				// JobId. For multiple selections, the identifiers reach the query only through the
				// @sql_listId list that GetInMefBilanMefList binds.
				if (analysisFilterObject.IsMultiple() == false && analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
				{
					// ToString writes the integer as decimal digits; a FasId of 57 becomes "57".
					sql += "" + analysisFilterObject.FasId.ToString() + System.Environment.NewLine;
				}
				else if (analysisFilterObject.IsMultiple() == false && analysisFilterObject.Level == ProjectAnalysisFilter.Job)
				{
					sql += "" + analysisFilterObject.JobId.ToString() + System.Environment.NewLine;
				}
			}
			else
			{
				string strClause = string.Empty;

				// For multiple selections, each level yields an empty clause here. The identifiers
				// are then filtered only through the list parameter bound by the caller.
				if (analysisFilterObject.IsMultiple())
				{
					switch (analysisFilterObject.Level)
					{
						case ProjectAnalysisFilter.Project:
							strClause = "";
							break;
						case ProjectAnalysisFilter.Contract:
							strClause = "";
							break;
						case ProjectAnalysisFilter.Drawing:
							strClause = "";
							break;
						case ProjectAnalysisFilter.Assembly:
							strClause = "";
							break;
						case ProjectAnalysisFilter.Part:
							strClause = "";
							break;
						case ProjectAnalysisFilter.Fabjob:
							strClause = "";
							break;
					}
				}
				else
				{
					// Each identifier is added only when it is above 0, in the order part,
					// assembly, drawing, company, contract, element. An identifier of 0 or less
					// adds nothing.
					if (analysisFilterObject.PceId > 0)
					{
						strClause += "" + analysisFilterObject.PceId.ToString();
					}

					if (analysisFilterObject.AssId > 0)
					{
						strClause += "" + analysisFilterObject.AssId.ToString();
					}

					if (analysisFilterObject.DwgId > 0)
					{
						strClause += "" + analysisFilterObject.DwgId.ToString();
					}

					if (analysisFilterObject.ComId > 0)
					{
						strClause += "" + analysisFilterObject.ComId.ToString();
					}

					if (analysisFilterObject.CntId > 0)
					{
						strClause += "" + analysisFilterObject.CntId.ToString();
					}

					if (analysisFilterObject.MefId > 0)
					{
						strClause += "" + analysisFilterObject.MefId.ToString();
					}
				}

				sql += string.Format("", 100) + System.Environment.NewLine;

				if (Param.DrawingStatus)
				{
					sql += string.Format("", 30);
				}

				// The identifier text goes last in this branch, after the DrawingStatus addition,
				// and is followed by a line break.
				sql += strClause + System.Environment.NewLine;
			}

			// Both part-list builders finish with the same shared select, so a change to
			// sel_MefListSelect also changes the fab-job variant.
			sql += sel_MefListSelect();

			return sql;
		}

		/// <summary>
		/// Obtiens la requête bilan des masses par liste de pièces pour la liste de fabrication.
		/// </summary>
		/// <returns></returns>
		private static String sel_MasseByFabMefList()
		{
			// Follows the same steps as the non-phase branch of sel_masseCout_MefList, but without
			// an identifier clause. The identifiers therefore reach this query only through the
			// @sql_listId parameter.
			string sql = "";

			sql += string.Format("", 100) + System.Environment.NewLine;

			if (Param.DrawingStatus)
			{
				sql += string.Format("", 30);
			}

			sql += sel_MefListSelect();

			return sql;
		}

		/// <summary>
		/// Obtiens la partie commune de sélection des requêtes par liste de pièces.
		/// </summary>
		/// <returns></returns>
		private static String sel_MefListSelect()
		{
			// Both ternaries choose between literals chosen by Param.bPreAssemblage, so the shared
			// part-list select text depends only on that flag and never on the filter object. Both
			// part-list builders end with this text.
			return string.Concat("" + (Param.bPreAssemblage ? "" : "") + "" + (Param.bPreAssemblage ? "" : string.Empty) + "", System.Environment.NewLine, "");
		}

		/// <summary>
		/// Obtiens un DbCommand avec la requête bilan des imbrications.
		/// </summary>
		/// <param name="cpyId">L'identifiant de la compagnie.</param>
		/// <param name="objIds">Les identifiants sélectionnés.</param>
		/// <param name="filter">Le niveau d'arborescence des identifiants.</param>
		/// <returns>Une DbCommand valide</returns>
		public static DbCommand GetNestingsBilan(int cpyId, IEnumerable<int> objIds, ProjectAnalysisFilter filter)
		{
			// Binds the company, the list of identifiers and the filter as an integer, in that
			// order, on a command with a 300-second timeout.
			string sql = "";

			// The command is created before any parameter is added, because the Add helpers attach
			// parameters to an existing command.
			DbCommand command = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(sql);

			// The timeout and the bindings are independent, so their order does not matter. The
			// filter is bound as (int)filter, its underlying integer, so renumbering the
			// ProjectAnalysisFilter members changes the value the query receives.
			command.CommandTimeout = 300;

			(ConnexionManager.PlmMain as ConnectionFlavorBase).AddIntParameter(command, "", cpyId);
			(ConnexionManager.PlmMain as ConnectionMsSqlBase).AddIntListParameter(command, "", objIds);
			(ConnexionManager.PlmMain as ConnectionFlavorBase).AddIntParameter(command, "", (int)filter);

			return command;
		}

		/// <summary>
		///     Builds the clause.
		/// </summary>
		/// <returns></returns>
		public static String BuildClause(int cntId, int comId, int dwgId, int assId, int pceId, int mefId, int fasId, int jobId)
		{
			// Starts as null, not as an empty string. += on a null string treats it as empty, so
			// the first fragment stands alone, and a call in which no identifier is positive
			// returns null rather than "".
			String strClause = null;

			// A phase or job identifier overrides every part-level identifier. With fasId 3 and
			// pceId 12, the result is " AND jobcy_fas_id = 3" and the part filter is dropped.
			if (fasId <= 0 && jobId <= 0)
			{
				if (pceId > 0)
				{
					// The first condition has no leading space, while the later ones do. This only
					// changes the spacing of the text.
					strClause += "AND mef_pceid = " + pceId;
				}

				if (assId > 0)
				{
					strClause += " AND mef_assid = " + assId;
				}

				if (dwgId > 0)
				{
					strClause += " AND mef_dwgid = " + dwgId;
				}

				if (comId > 0)
				{
					strClause += " AND mef_comid = " + comId;
				}

				if (cntId > 0)
				{
					strClause += " AND mef_cntid = " + cntId;
				}

				// mefId compares mef_mefid. Like every identifier here it is tested with > 0, so 0
				// and negative values mean unset.
				if (mefId > 0)
				{
					strClause += " AND mef_mefid = " + mefId;
				}

				// With neither phase nor job set, the conditions for every part level add up. For
				// example, assId 5 and dwgId 9 give " AND mef_assid = 5 AND mef_dwgid = 9".
				return strClause;
			}
			else if (jobId > 0)
			{
				// A job takes precedence over a phase. With jobId 8 and fasId 3, only " AND
				// jobcy_id = 8" is written.
				strClause += " AND jobcy_id = " + jobId;
			}
			else if (fasId > 0)
			{
				// Reached only when jobId is 0 or less, so the phase condition never appears
				// together with the job condition.
				strClause += " AND jobcy_fas_id = " + fasId;
			}

			// Reached only when fasId or jobId is positive, so the result here always holds
			// exactly one condition, with a leading space.
			return strClause;
		}

		/// <summary>
		/// Builds the clause from an AnalysisFilterObject.
		/// </summary>
		public static String BuildClause(AnalysisFilterObject analysisFilterObject)
		{
			// For multiple selections, one WHERE clause compares the column for the level against
			// @dexpce_id. For an unlisted level, null is returned.
			String strClause = null;
			// Single selections reuse the integer overload and get AND fragments. Multiple
			// selections get a complete WHERE clause that refers to the list parameter instead of
			// literal values.
			if (analysisFilterObject.IsMultiple() == false)
			{
				// The arguments follow the integer overload's parameter order: contract, company,
				// drawing, assembly, part, element, phase, job. Swapping two of them moves a value
				// to another column without any error.
				return BuildClause(analysisFilterObject.CntId, analysisFilterObject.ComId, analysisFilterObject.DwgId, analysisFilterObject.AssId, analysisFilterObject.PceId, analysisFilterObject.MefId, analysisFilterObject.FasId, analysisFilterObject.JobId);
			} else
			{
				switch (analysisFilterObject.Level)
				{
					default:
						break;
					// Here Project compares mef_cntid, Contract compares mef_comid and Fabjob
					// compares mef_mefid. GetTimeBilanInSelection maps its own levels differently,
					// so a column choice cannot be copied between the two methods.
					case ProjectAnalysisFilter.Project:
						strClause = "WHERE mef_cntid = @dexpce_id";
						break;
					case ProjectAnalysisFilter.Contract:
						strClause = "WHERE mef_comid = @dexpce_id";
						break;
					case ProjectAnalysisFilter.Drawing:
						strClause = "WHERE mef_dwgid = @dexpce_id";
						break;
					case ProjectAnalysisFilter.Assembly:
						strClause = "WHERE mef_assid = @dexpce_id";
						break;
					case ProjectAnalysisFilter.Part:
						strClause = "WHERE mef_pceid = @dexpce_id";
						break;
					case ProjectAnalysisFilter.Fabjob:
						strClause = "WHERE mef_mefid = @dexpce_id";
						break;
					case ProjectAnalysisFilter.Phase:
						// Phase level filters on jcmef_fas_id, not jobcy_fas_id as the
						// single-identifier path does.
						strClause = "WHERE jcmef_fas_id = @dexpce_id";
						break;
					case ProjectAnalysisFilter.Job:
						strClause = "WHERE jobcy_id = @dexpce_id";
						break;
				}

				// Either a WHERE clause for a listed level or null. Appending null to the query
				// text adds nothing.
				return strClause;
			}
		}

        /// <summary>
		///     Obtiens une DataTable d'opérations.
		/// </summary>
		/// <path>Plm/BilanAnalyzed</path>
		/// <param name="level">Objet Project_Factory.Level avec des données d'arborescences</param>
		/// <returns>Une DataTable d'opérations</returns>
		public static DbCommand GetOperationsBilan(ProjectAnalysisFilter level,List<int> bradavanIds)
        {
            // Returns null when the list is null or empty, so callers must test the result before
            // using it.
            DbCommand cmd = null;
            if (bradavanIds != null && bradavanIds.Count > 0)
            {
                // The filter column defaults to the company column. Only Contract switches it to
                // the contract column.
                string strNomElement = "jobcy_cpy_id";
                if (level == ProjectAnalysisFilter.Item)
                {
                    strNomElement = "jobcy_cpy_id";
                }
                else if (level == ProjectAnalysisFilter.Contract)
                {
                    strNomElement = "jobcy_cnt_id";

                }

                // The query exposes one CTE row per joined element and job, then returns all of
                // them. GrossMass is poissontaille * width. With a fab quantity of 3,
                // poissontaille 2 and width 1500, GrossMass is 3000 and GlobalMass 9000; with a
                // net mass of 2500, LostMass is 500 and TotalLostMass 1500. A quantity of 0 or
                // less sets those three to 0. NetMass turns values of 0 or less into 0, and
                // TotalMefQty turns 0 or NULL into 1.
                string strSql = @"  WITH CTE as
                                        (SELECT	pro_reference AS 'ProjectReference'
                                                , IsNull(cnt_name, '') AS 'ContractReference'
                                                , com_name AS 'CommandReference'
                                                , dwg_reference AS 'DrawingReference'
                                                , FaPSQlcoalesce( (SELECT TOP 1 mefBrut_reference FROM view_plm_mefbrut WHERE mefBrut_id = mef_mefbrutid) 
                                                , (SELECT TOP 1 mefbrutguid FROM view_plm_mefbrut WHERE mefbrutid = mef_mefbrutid), '') AS 'RawMaterial'
                                                , ass_reference AS 'Sex'
                                                , mef_reference AS 'PartReference'
                                                , mef_id AS 'MefId'
                                                , jobcy_fseg_id AS 'ProfileRuleDetId'
                                                , mef_note + ' ' + mef_additional_note as 'CommentPart'
                                                , nestTime.nesttimeHours as nesttimeHours,nestTime.nesttime as nesttime,nestTime.nesttimeMinutes as nesttimeMinutes
                                                , currencyTime.devi_unit_value * estimatedtime AS 'estimatedtime1'
                                                , ISNULL(currencyTime1.devi_unit_value, 1 ) AS 'currencyTime_unit'
                                                , currencyCTP.devi_unit_value * estimatedtime1 AS 'TotalTimeGlobalAmount'
                                                --, convert(decimal(24,10),IsNull((SELECT max(ChfFormule) FROM Cheffab WHERE ChfJobCyId = JobCyId), ''),0) AS 'FV'
                                                -- le total du cout Shipping est realisé dans la thread dans l'onglet logistique 
                                                ,logistiqueTotalCoHt.Cost AS 'logistiqueTotalCoHt'
                                                -- change with Total cost and total masse for other report price contract
                                                , mef_cost AS 'CostPrice'
                                                , dwg_cost_without_royalty AS 'BuyerPrice' -- Sera calculé dans la boucle sinon jette une exception
                                                , mef_cost AS 'DetailedPrice'

                                                , mef_cost_without_royalty AS 'WithoutPurchaseRoyalty' --mef_cost_without_royalty_ex  invalide column


                                                , mef_cost_without_royalty + cbside1.LomSideValue + cbside2.LomSideValue AS 'MachinePart'
                                                -- Masse Nette 
                                                , CASE WHEN jobcy_fac_mass_net >0 THEN jobcy_fac_mass_net ELSE 0 END AS 'NetMass'
                                                
                                                -- mass_Brute
                                                , nestdet_poissontaille*mefbrut_width AS 'GrossMass'

                                                -- la masse globale dans la diff
                                                
                                                -- QD FabQty = 0 alors masse total = masse brute - masse net
                                                , CASE WHEN jobcy_fab_quantity > 0 THEN
                                                (jobcy_fab_quantity *(nestdet_poissontaille*mefbrut_width))
                                                    ELSE 0 END As 'GlobalMass'

                                                , CASE WHEN jobcy_fab_quantity > 0 THEN
                                                (nestdet_poissontaille*mefbrut_width) - jobcy_fac_mass_net
                                                    ELSE 0 END As 'LostMass'

                                                , CASE WHEN jobcy_fab_quantity > 0 THEN
                                                (jobcy_fab_quantity *(((nestdet_poissontaille*mefbrut_width) - jobcy_fac_mass_net)))
                                                    ELSE 0 END AS 'TotalLostMass' 
                                        
                                                , CASE WHEN jobcy_fac_quantity != 0 THEN jobcy_fac_quantity ELSE 1 END AS 'TotalMefQty'

                                                , CASE WHEN nstdet_nstdetrefadd IS NOT NULL THEN 1 ELSE 0 END AS 'AlternanceMaterial'
                                                , CASE WHEN chp_is_added_interactive = 1 THEN 1 ELSE 0 END AS 'ChpUpdate'
                                                , nst_grain_orientation AS 'Grain'
                                                , CASE WHEN  chl_template_flag = 1 THEN 1 ELSE 0 END AS 'Model'
                                                , ROUND(cutLength.ChlNeededForSum,2) AS 'PartCutLength'
                                                --, FaPSQlcoalesce((SELECT max(MshMaxOptLength) FROM MaxSh WHERE MatId = JobMatId AND TPrcId =  JobTPrcId AND IsNull(MshW96,0) <> 69), 0) AS 'ApogeeMaxOptLength'
                                                , CASE WHEN component_type_cod = 0 THEN 1 ELSE 0 END AS 'WorkInProgress'
                                                --, CASE WHEN ( jobcy_tpsgen_udefini > 0 ) THEN '-' ELSE IsNull(apl_cod, chp_cod_applgen) END AS 'ApogeeCode'
                                                -- WARNING TODO [Maxsh REMOVED]
                                                ,'-' AS 'maxOptLength'
                                                --, CASE WHEN  jobcy_tpsgen_udefini > 0 THEN '-' ELSE FaPSQlcoalesce((SELECT max(MshMaxOptLength) FROM MaxSh WHERE MatId = JobMatId AND TPrcId =  JobTPrcId AND IsNull(MshW96,0) <> 69), 0) END AS 'maxOptLength'
                                                --, IsNull(CAST((apl2_poids_net_piece) * 1000 AS DECIMAL(9,0)), '-') AS 'PoidsNet'
                                                -- colonne en trop sell_gross_lenght
                                                --, convert(decimal(24,10),IsNull((SELECT max(JobForResultInterencheSSJobQty) FROM FabJob WHERE jobcfg.JobMefId = FabJob.JobMefId AND FabJob.JobCy2Id = JobCy2.JobCy2Id), 0),0) AS 'SellInterEnchssJobQty'
                                                -- TEST ATTENTION DIVISION PAR 0
                                                ,IsNull(((nestdet_cutting_time + (nestDet_comp_test_time * IsNull(jobcy_fab_quantity, jobcy_fac_quantity) *
                                                        CASE WHEN nstq.nstqty > 0 AND nstq.nstqty <> '' THEN nstq.nstqty ELSE 1 END * CASE WHEN nst.nstqty > 0 THEN nst.nstqty ELSE 1 END))
                                                        * (CASE WHEN cast(ISNULL(chpi.chpqtyDbl, 0) as decimal(19, 10)) / NULLIF(chl2.chlqty, 0) = 0 THEN NULL ELSE cast(ISNULL(chpi.chpqtyDbl, 0) as decimal(19, 10)) / NULLIF(chl2.chlqty, 0)END)))/60, '-') AS 'CutTimePiece'

                                                ,jobcy_id,mef_id

                                        FROM mef as mef
                                         INNER JOIN tested_mefbrut ON mef_id=jobcy2_mef_id
                                         INNER JOIN cpoint ON 'OptimizationIndicatorWaterJetCut' = cpoint_cod AND iif(mefbrut_blanket_id is NULL OR mefbrut_blanket_id = 0, 2,1) = cpoint_int_id
                                         INNER JOIN nestdet on nstdet_id =credtedet_nstdet_id
                                         INNER JOIN jobcfg ON jobcfg_jobcy2_id=jobcy2_id AND jobcfg_creprm_uid = 'S'
                                         INNER JOIN jobcy ON jobcy_id = credtedet_jobcy_id  AND jobcy_prg_num IS NOT NULL AND rule_net!=0 and rule_net!=1
                                         INNER JOIN project ON jobcy_pro_id = pro_id
                                         INNER JOIN fabjob ON jobcfg_job_id = job_id
                                         INNER JOIN process_principal ON jobcy_prcgenid =prcgen_id
                                         INNER JOIN t_jobcy_res01 ON t_jobcy_res01.jobcy_id = jobcy.jobcy_id
                                         INNER JOIN nest on nst_id = nstdet_nst_id
                                         INNER JOIN dcpt as b ON mef_dcpt_id = dcpt_id
                                         INNER JOIN mefbrut ON dcpt_mefbrut_id = mefbrutid
                                         INNER JOIN jcpt as c ON mefjcptid = jcptid
                                         INNER JOIN tested_fabdet ON tested_fabdet.jobcy2_id = jobcfg.jobcy2_id
                                         INNER JOIN fabscut ON fasabs_id = cutfabsid
                                         INNER JOIN prof ON prf_id = mefbrut_prfid
                                         INNER JOIN chl ON chlid = cutchlid
                                         INNER JOIN chp ON chlchpid = chpid
                                         INNER JOIN lom ON lomId = jobcy_lom_id
                                         INNER JOIN fseg as fseg1 ON fseg1.fseg_id = fseg.fseg_id
                                         INNER JOIN sommaire_jobcy_bda on sommaire_jobcy_bda.jobcy_id = jobcy.jobcy_id
                                         INNER JOIN sommaire_prmgen_bda on sommaire_prmgen_bda.jobcy_id = jobcy.jobcy_id
                                         INNER JOIN sommaire_cpt_bda on sommaire_cpt_bda.mef_id = mef.mef_id
                                         INNER JOIN locstd ON mef_locstd_from_id = locstd_id
                                         INNER JOIN LocStdDst ON mef_locstd_to_id = locstddst.locstddst_id
                                         INNER JOIN dwg ON mef_dwg_id = dwg_id
                                         INNER JOIN com ON mef_com_id = com_id
                                         LEFT JOIN cnt ON mef_cnt_id = cnt_id
                                         INNER JOIN ass ON mef_ass_id = ass_id
                                         INNER JOIN cstf ON cstfid = jobcy_cstf_id
                                         LEFT JOIN chpi ON chpi.chpnum = chl.chpnum
                                         LEFT JOIN t_qtycalc_nst ON jobcy.jobcy_id = t_qtycalc_nst.jobcy_id
                                         LEFT JOIN t_jobcy_nstqty nstq ON nstq.jobcy_id = jobcy.jobcy_id
                                         LEFT JOIN t_jobcy_nstqty nst ON nst.jobcy_id = jobcy.jobcy_id 
                                         LEFT JOIN chl as chl2 ON chlchpid = chpid and chl2.chlcalctoujours =1
                                         LEFT JOIN mefqualitycnt ON mefqualitytype = jobcy.jobcy_typope_id
                                         LEFT JOIN mefquality  ON mefqualitymefid = mef.mef_id
                                         LEFT JOIN bd ON bd_id = mefdecbdid
                                         LEFT JOIN bdl  ON bd_bdl_id = bdl_id
                                         LEFT JOIN cpt ON cptid = dcpt_cpt_id
                                         LEFT JOIN (
                                                SELECT CASE WHEN SUM(chpdbl) > 0 THEN SUM(chpdbl / chpqty) ELSE SUM(chpdbl) END AS ChlNeededForSum, cutmefid
                                                , CAST(.5*COALESCE(cutexpwherecm,.2)+COALESCE(cutexpequipcm,0)+
                                                CASE WHEN COALESCE(frty_id,0) = 69 OR COALESCE(frty_id,0) = 422 OR COALESCE(frty_id,0) = 871 THEN .5*COALESCE(cutexpwherecm,.2)
                                                    ELSE COALESCE(cutexpotherscm,0) END AS DECIMAL(26,8)) AS ComputMinimumChuteInCm
                                                FROM ChL
                                                --GROUP BY cutmefid
                                         ) cutLength ON cutLength.cutmefid = mef.mef_id

                                         LEFT JOIN dbotyp ON jobcy_dbotyp_id = dbo_typ_id
                                         -- TODO [Problem. View fseg not exist]
                                         --LEFT JOIN view_plm_fseg ON jobcy_fseg_id = fseg_id
                                         --INNER JOIN view_plm_fseg as fseg1 ON fseg1.fsegid = fseg.fsegid
                                        -- INNER JOIN view_plm_fseg as fseg2 ON fseg2.fsegid = fseg3FabSegId

                                            LEFT JOIN (SELECT CutMefId,ChlId,Chpnum,Chpdbl,Chpqty,Chlqty,Chlcalctoujours FROM ChL GROUP BY cutmefid,chlid,chpnum,chpdbl,chplchpid,chlposidrefutil,chlidrefutil,chldimensionutil,chpnbrevchpdecmodifie,chpquest,chpposimprref,ChlTagCal,chlsens_traitement,chlengagesysblocage,chplqualifutil,chpcodprochainchp,chpcaddetut,chpcaddet,chpcaddeftimismaj,chpcaddefmaj,chplcc96,chp03calcvib,chplcm96,chpqtydbl
                                                        ,IsNull(chpeisseurbrutenv,0),IsNull(chplargeurbrutenv,0), chplongueurbrutenv,chplargeurcontre,chpeisseurcontre,chplongueurcontre,chpdimcontreetat,chplcccpl,chlstkref,chpqty,Chlcalctoujours
                                                ) AS chl ON chl.cutmefid = mef.mef_id
                                                LEFT JOIN (SELECT SUM((jobcy_quantity - jobcy_chiffre_quantity) * (LotQty - LotChiTot)) As ScrapNumber,LotMefId FROM Lot
                                                            INNER JOIN FabJob ON lot.LotJobId = Fabjob.JobId
                                                            INNER JOIN jobcy ON Fabjob.JobCy2Id = jobcy.jobcy_id
                                                                AND (((jobcy_quantity - jobcy_chiffre_quantity) * (LotQty - LotChiTot)) > 0)
                                                                AND jobcy_cpy_id = @CpyId
                                                           GROUP BY LotMefId
                                                         )  scrap ON scrap.LotMefId = mef.mef_id
                                         LEFT JOIN apl ON jobcy_apl_id = apl.apl_id
                                         LEFT JOIN chfab ON jobcy_id = ChfJobCyId AND jobcy.jobcy_chf_id = chfab.ChfId
                                         LEFT JOIN chpinter ON chpi.cpyid = chpinter.JobCpyId AND chpi.chpnum = chpinter.Chpnum


                                         LEFT JOIN (select DISTINCT mef_id ,max(lomsd_value)  as LomSideValue  from LOMSd ,  mef m1 
                                                        JOIN sommaire_prmgen_bda on mef_id = sommaire_prmgen_bda.lom_id 2
                                            
                                                        where lomsd_cod = sommaire_prmgen_bda.prmgen4  and mef_lomid = lomId
                                                        and lomsd_value >0
                                                        group by mef_id
                                            ) as cbside1 on cbside1.mef_id = mef.mef_id
                                        LEFT JOIN (select DISTINCT mef_id ,max(lomsd_value)  as LomSideValue  from LOMSd ,  mef m1 
                                                        JOIN sommaire_prmgen_bda on mef_id = sommaire_prmgen_bda.lom_id 5
                                            
                                                        where lomsd_cod = sommaire_prmgen_bda.prmgen7  and mef_lomid = lomId
                                                        and lomsd_value >0
                                                        group by mef_id  ) as cbside2 on cbside2.mef_id = mef.mef_id
                                         LEFT JOIN (SELECT
                                                (
                                                    Select  IsNull(sum(TotalCost),0) + IsNull(sum(Km*2*jobforqty),0) AS Cost  from (
                                                    SELECT (
                                                            (Select TOP 1 log_cost FROM Logistic WHERE coalesce(fitqua_description,'PCE')= logrtqId) +
                                                            (SElect Top 1  CAST(ROUND(stt_ratio * iif(stt_type_cod = 2, (log_exwork_cost * 14)
                                                            , cast(log_exwork_mcost as decimal(16,8)))  , 2) AS float) as Cost
                                                             from param_state inner join Logistic on stt_id = log_stt_id where Logistic.LogrtqId=frtj_fitqua_id 
                                                             --order by stt_deft_cod desc,stt_id DESC
                                                              ))*credtedet_fab_qty AS TotalCost
                                                        ,credtedet_fab_qty as jobforqty
                                                        ,frtj.frtj_kilometer as Km   
                                                        FROM FabRegroupMethodJob as frtj
                                                        WHERE frtj.frtj_job_id = fabjob.job_id
                                                            )  

                                                ) as tbl) AS Cost
                                        ) AS logistiqueTotalCoHt ON 1=1
                                         LEFT JOIN param_devise currencyCTP ON currencyCTP.devi_id = @Curren_devId
                                         INNER JOIN param_devise currencyTime ON currencyTime.devi_cod = 'HRH'
                                         INNER JOIN param_devise currencyTime1 ON currencyTime1.devi_cod = 'HRE'
                                              
                                      INNER JOIN (SELECT  SUM(CASE WHEN IsNull(nstetkqty,0) = 0 THEN 0 ELSE (1.0 * nstd2.nstdet_time / nstetkqty) END) 
                                                    + 
                                                    IsNull(SUM(CASE WHEN nstd3.nstdet_time IS NULL OR IsNull(nst_fract.nstetkqty,0) = 0 OR IsNull(nst_entier.nstetkqty,0) = 0 
                                                            THEN 0 ELSE (1.0 * nst.nstqty * (nst_fract.nstetkqty * nstd3.nstdet_time / IsNull(nst_entier.nstetkqty,0) - (nst.nstqty * nst_fract.nstetkqty) / IsNull(nst_entier.nstetkqty,0))) END), 0) AS nesttime
                                                   , FLOOR(SUM(   CASE 
                                                                    WHEN IsNull(nstetkqty,0) = 0 THEN 0
                                                                    ELSE (1.0 * nstd2.nstdet_time / (convert(decimal(26,8),convert(decimal(26,8), nstetkqty)))) 
                                                                  END
                                                                ) + 
                                                                IsNull(SUM(CASE WHEN nstd3.nstdet_time IS NULL OR IsNull(nst_fract.nstetkqty,0) = 0 OR IsNull(nst_entier.nstetkqty,0) = 0 
                                                                    THEN 0 
                                                                    ELSE (1.0 * nst.nstqty * (1.0 * nst_fract.nstetkqty * nstd3.nstdet_time / (convert(decimal(26,8),nst_entier.nstetkqty)) - (1.0 * nst.nstqty * nst_fract.nstetkqty) / (convert(decimal(26,8),nst_entier.nstetkqty)))) 
                                                                    END
                                                                ), 0)

                                                                / 3600) as nesttimeHours
                                                    , cast(FLOOR((SUM(   CASE WHEN IsNull(nstetkqty,0) = 0 THEN 0 
                                                    ELSE (1.0 * nstd2.nstdet_time / (convert(decimal(26,8),nstetkqty))) END) + 
                                                    IsNull(SUM(CASE WHEN nstd3.nstdet_time IS NULL OR IsNull(nst_fract.nstetkqty,0) = 0 OR IsNull(nst_entier.nstetkqty,0) = 0 
                                                    THEN 0 
                                                    ELSE (1.0 * nst.nstqty * (1.0 * nst_fract.nstetkqty * nstd3.nstdet_time / (convert(decimal(26,8),nst_entier.nstetkqty)) - (1.0 * nst.nstqty * nst_fract.nstetkqty) / (convert(decimal(26,8),nst_entier.nstetkqty)) )) END), 0))
                                                    % 3600 / 60 as bigint) as nesttimeMinutes
                                                 FROM nest
                                                 INNER JOIN nstdet
                                                 ON nst_id = nstdetnst_id
                                                 LEFT JOIN (SELECT IsNull(SUM(nstdetdec_det.nstdet_time), 0) AS nstdet_time, nest.nstetkqty FROM nstdet nstdetdec_det
                                                    INNER JOIN nest ON nstdetdec_det.nstdet_nst_id = nest.nst_id
                                                    -- Desactivation dans le cas contraire to find nesttimeminute nesttimeHours and nesttime
                                                    --AND nest.est900 = 1
                                                     AND (nstdetdec_det.IsDeleted = 0)
                                                    
                                                    GROUP BY nstetkqty) nstd2
                                                 ON nest.nstetkqty = nstd2.nstetkqty
                                                 LEFT JOIN (SELECT IsNull(SUM(nstd4.nstdet_time), 0) AS nstdet_time, nest.nstetkqty FROM nest
                                                    INNER JOIN nstdet nstd4 ON nstd4.nstdet_nst_id = nest.nst_id
                                                    -- Desactivation dans le cas contraire to find nesttimeminute nesttimeHours and nesttime
                                                    AND (nstd4.IsDeleted = 0 OR nstd4.IsDeleted IS NULL)
                                                    GROUP BY nstetkqty
                                                 ) nstd3 ON nest.nstetkqty - FLOOR(nest.nstetkqty) = nstd3.nstetkqty
                                                 LEFT JOIN nest as nst_fract ON (nstd3.nstetkqty = nst_fract.nstetkqty AND nest.nst_id != nst_fract.nst_id)
                                                 LEFT JOIN nest as nst_entier ON (FLOOR(nest.nstetkqty) = nst_entier.nstetkqty AND nest.nst_id != nst_entier.nst_id)

                                                    INNER JOIN t_jobcy_nstqty nst ON nst.jobcy_id = jobcy.jobcy_id AND nst.jobcy_id = nest.jobcy_id AND (nest.nst_id = nst.nst_id OR nest.nst_id < 0) AND nest.IsDeleted = 0)  nestTime on 1=1
                                         inner JOIN prdtmef on mef.mef_id=prdtmef_mef_id and prdt_id= @productId
                                         inner JOIN kit on prdt_knt_id= knt_id and @cpyId=knt_cpy_id
                                         inner JOIN knt_atl on knt_id=knatl_knt_id and knatl_azt_id= plmgenid
                                         inner JOIN atl on knatl_atl_id=atl_id and atl_cpy_id= @cpyId
                                         inner JOIN ptyp on atl_ptyp_id=ptyp_id and ptyp.ptyp_key=@filterKey
                                         -- subquery
                                         LEFT JOIN view_plm_forecastTime on ( jobcy_pro_id = view_plm_forecastTime.pro_id and jobcy_sitpmeactivity_id = view_plm_forecastTime.siteId )
                                         where jobcy_couout_amount + jobcy_couin_amount>0
                                             AND jobcy.IsDeleted = 0 AND dcpt.IsDeleted = 0 AND mef.IsDeleted = 0 AND prf.IsDeleted = 0 AND mefbrut.IsDeleted = 0 AND jcpt.IsDeleted = 0 AND FabScut.IsDeleted = 0 AND chl.IsDeleted = 0 AND chp.IsDeleted = 0
                                             AND apl.IsDeleted = 0 AND process_principal.IsDeleted = 0 AND chfab.IsDeleted = 0 AND (locstd.IsDeleted = 0 OR locstd.IsDeleted IS NULL) AND (locstddst.IsDeleted = 0 OR locstddst.IsDeleted IS NULL)
                                             AND bdl.IsDeleted = 0 AND bd.IsDeleted = 0 AND FabSegDet.IsDeleted = 0 AND FabDet.IsDeleted = 0 AND cpt.IsDeleted = 0 AND lom.IsDeleted = 0 AND fab3.IsDeleted = 0 AND chi.IsDeleted = 0 AND  fseg1.IsDeleted = 0 AND fseg2.IsDeleted = 0 
                                           		  AND  " + strNomElement + @" in (SELECT * FROM [dbo].fnSplit(@refPro, ','))
                                            AND isnull(dcpt_proprietecpoid,0) = cpoint_int_id 
                                            AND pro_reference is not null
                                            ) SELECT * FROM CTE
                                            ";

                // The ConnectionMsSqlBase cast is done once and kept in a local, so one cast
                // serves both GetCommand and the list binding. A PlmMain of another type leaves
                // cnn null, and the next line throws NullReferenceException.
                ConnectionMsSqlBase cnn = ConnexionManager.PlmMain as ConnectionMsSqlBase;
                cmd = cnn.GetCommand(strSql);
                cmd.CommandTimeout = 300;
                // The parameter name is given without "@", unlike the other calls in this file.
                cnn.AddIntListParameter(cmd, "refPro", bradavanIds);
            }
            return cmd;
        }
        /// <summary>
		/// Create a DbCmd to get PRODUCTION MONITOR 
		/// </summary>
		/// <param name="filter">Level for the ProdMon</param>
		/// <param name="regroup">Regroup for the ProdMon</param>
		/// <param name="process">For the rapports</param>
		/// <param name="excluseShipping">For the rapports</param>
		/// <param name="bradavanId">For the bilan analysis report</param>
		/// <returns></returns>
        public static DbCommand GetProductionMonitor(int cpyId, int cntId, int comId, int dwgId, int assId, int pceId, int mefId, int fasId, int jobId, ProjectAnalysisFilter filter,
            Project_Factory.ProdMonitorRegroup regroup = 0 , bool process = false, List<int> bradavanId = null, bool excluseShipping = false)
        {
			// Level mapping is separated from command creation so the same slot values can be read
			// without building a command.
			var parameters = GetProductionMonitorParameters(cpyId, cntId, comId, dwgId, assId, pceId, mefId, fasId, jobId, filter, regroup);
			// Deconstructs the named tuple into locals by element name, so each local receives the
			// slot of the same name.
			int level = parameters.level;
            int reg1 = parameters.reg1, reg2 = parameters.reg2, reg3 = parameters.reg3, reg4 = parameters.reg4;
            int filt1 = parameters.filt1, filt2 = parameters.filt2, typeFil = parameters.typeFil;
            int levelLast = parameters.levelLast;
			try
			{
				// The level and slot values are passed in the order returned by
				// GetProductionMonitorParameters. Reordering either side moves values into the
				// wrong slots.
				return Project_Factory.GetProductionMonitorCommand(level, reg1, reg2, reg3, reg4, filt1, filt2, typeFil, "", regroup, process, bradavanId, levelLast, excluseShipping);
			}
			catch (Exception exceptionMessage)
			{
				// Writes only to the console and does not rethrow, so the caller gets null and
				// must test for it. Only exceptions from GetProductionMonitorCommand are caught,
				// because the parameter mapping runs before the try.
				Console.WriteLine("P_PROD_MONITOR don't found or an SQL exception was raised:" + exceptionMessage.Message + ".\nEverything was switched back to normal but you should warn a technician.");
                return null;
			}
		}
		/// <summary>
		/// Maps one tree level, plus the identifiers that belong to it, onto the fixed slots of the
		/// production monitor command: a level code, four grouping slots (reg1 to reg4), two filter
		/// slots (filt1, filt2), a type filter and the level that held before a regroup. Any slot
		/// left at -1 is unused for that level. A filter value outside the listed cases returns
		/// level -1 with every slot at -1.
		/// </summary>
		public static (int level, int reg1, int reg2, int reg3, int reg4, int filt1, int filt2, int typeFil, int levelLast) GetProductionMonitorParameters(int cpyId, int cntId, int comId, int dwgId, int assId, int pceId, int mefId, int fasId, int jobId, ProjectAnalysisFilter filter,Project_Factory.ProdMonitorRegroup regroup = 0)
		{
			// Stays -1 unless BetweenAll is set. When it is set, it keeps the level code that held
			// before the code was switched to the regrouped level.
			int levelLast = -1;
			int level = -1;
			#region setup values into vars
			int reg1 = -1;
			int reg2 = -1;
			int reg3 = -1;
			int reg4 = -1;
			int filt1 = -1;
			int filt2 = -1;
			int typeFil = -1;
			// Each case fills only the slots its level uses. For example, Drawing with comId 5,
			// dwgId 9 and BetweenAll returns (4, 5, 9, -1, -1, -1, -1, -1, 2).
			switch (filter)
			{
				// The Project level puts comId in reg3 rather than reg1, leaving reg1 and reg2 at
				// -1 until a regroup moves it.
				case ProjectAnalysisFilter.Project:
					level = 1;
					reg3 = comId;
					// HasFlag checks for the BetweenAll bit, so it still matches when other
					// regroup flags are combined with it. With the default regroup of 0, this
					// branch is never taken.
					if (regroup.HasFlag(Project_Factory.ProdMonitorRegroup.BetweenAll) == true)
					{
						// levelLast must be captured before level is overwritten, or the original
						// level code is lost.
						levelLast = level;
						level = 4;
						// When regrouping at project level, the company identifier moves from slot
						// reg3 to slot reg1, and reg3 is cleared.
						reg1 = comId;
						reg3 = -1;
					}
					break;
				// The Contract level uses level code 0 with the contract in reg1. Without a
				// regroup, nothing else is set.
				case ProjectAnalysisFilter.Contract:
					level = 0;
					reg1 = cntId;
					if (regroup.HasFlag(Project_Factory.ProdMonitorRegroup.BetweenAll) == true)
					{
						levelLast = level;
						level = 4;
						// When regrouping at contract level, the contract moves from a grouping
						// slot (reg1) to a filter slot (filt1).
						filt1 = cntId;
						reg1 = -1;
					}
					break;
				case ProjectAnalysisFilter.Drawing:
					level = 2;
					reg1 = comId;
					reg2 = dwgId;
					// Drawing and Assembly keep their grouping slots when regrouped. Only the
					// level code changes, and levelLast keeps 2 or 3.
					if (regroup.HasFlag(Project_Factory.ProdMonitorRegroup.BetweenAll) == true)
					{
						levelLast = level;
						level = 4;
					}
					break;
				case ProjectAnalysisFilter.Assembly:
					level = 3;
					reg1 = comId;
					reg2 = dwgId;
					reg3 = assId;
					if (regroup.HasFlag(Project_Factory.ProdMonitorRegroup.BetweenAll) == true)
					{
						levelLast = level;
						level = 4;
					}
					break;
				case ProjectAnalysisFilter.Part:
					// The part level already uses level code 4, so a BetweenAll regroup here only
					// sets levelLast to 4 and leaves level unchanged.
					level = 4;
					// The Part level fills all four grouping slots, from company down to part. It
					// is the only level that sets filt1 without a regroup.
					reg1 = comId;
					reg2 = dwgId;
					reg3 = assId;
					reg4 = pceId;
					filt1 = cntId;
					if (regroup.HasFlag(Project_Factory.ProdMonitorRegroup.BetweenAll) == true)
					{
						levelLast = level;
						level = 4;
					}
					break;
				case ProjectAnalysisFilter.Fabjob:
					level = 6;
					// The Fabjob level groups by company and element instead of the tree
					// identifiers, so cntId, comId, dwgId, assId and pceId are ignored here.
					reg1 = cpyId;
					reg2 = mefId;
					if (regroup.HasFlag(Project_Factory.ProdMonitorRegroup.BetweenAll) == true)
					{
						levelLast = level;
						// The fabrication job level is the only one whose regrouped level code is
						// 10 instead of 4.
						level = 10;
					}
					break;
				case ProjectAnalysisFilter.Phase:
					// Phase and Job use level codes 31 and 32, above the codes 0 to 6 that the
					// other levels use.
					level = 31;
					reg1 = comId;
					// Phase and job levels put the company identifier in reg2, and the phase
					// identifier in both reg3 and filt2.
					reg2 = cpyId;
					reg3 = fasId;
					filt2 = fasId;
					if (regroup.HasFlag(Project_Factory.ProdMonitorRegroup.BetweenAll) == true)
					{
						levelLast = level;
						level = 4;
					}
					break;
				case ProjectAnalysisFilter.Job:
					level = 32;
					reg1 = comId;
					reg2 = cpyId;
					reg3 = fasId;
					reg4 = jobId;
					filt2 = fasId;
					// The job identifier goes both into grouping slot reg4 and into the type
					// filter slot.
					typeFil = jobId;
					if (regroup.HasFlag(Project_Factory.ProdMonitorRegroup.BetweenAll) == true)
					{
						levelLast = level;
						level = 4;
					}
					break;
			}
			#endregion
			// The tuple order is level, reg1 to reg4, filt1, filt2, typeFil, levelLast.
			// GetProductionMonitor reads the elements by name, so the names must stay as they are.
			return (level, reg1, reg2, reg3, reg4, filt1, filt2, typeFil, levelLast);
		}
		public static DbCommand GetTimeProductionBilan(ProjectAnalysisFilter filter, int cntId, int comId, int dwgId, int assId, int pceId, int mefId,List<int> bradavanId = null)
        {
            DbCommand cmd = null;

            // The element column for the selection filter depends on the level. It defaults to the
            // project reference, which Project also uses.
            string strNomElement = "pro_reference";
            // The column choice matters only when the list has entries. With a null or empty list,
            // strNomElement keeps pro_reference and is never written into the query.
            if (bradavanId != null && bradavanId.Count > 0)
            {
                // Levels that are not listed, such as Item, keep pro_reference.
                switch (filter)
                {
                    case ProjectAnalysisFilter.Contract:
                        strNomElement = "cnt_name";
                        break;
                    case ProjectAnalysisFilter.Project:
                        strNomElement = "pro_reference";
                        break;
                    case ProjectAnalysisFilter.Drawing:
                        strNomElement = "dwg_reference";
                        break;
                    case ProjectAnalysisFilter.Assembly:
                        strNomElement = "ass_reference";
                        break;
                    case ProjectAnalysisFilter.Part:
                        strNomElement = "mef_reference_without_fabref";
                        break;
                    case ProjectAnalysisFilter.Fabjob:
                        strNomElement = "jobcy_prg_num";
                        break;
                    case ProjectAnalysisFilter.Phase:
                        strNomElement = "jobcy_fas_id";
                        break;
                    case ProjectAnalysisFilter.Job:
                        strNomElement = "jobcy_id";
                        break;
                }
            }

            // The query sums estimated, real and workshop estimated time for each feedback type.
            // Negative values count as 0, and time type 14 is excluded. Q25 to Q27 repeat Q13 to
            // Q15 as decimal(28,10).
            string strSql = @"WITH dataBase AS (
							SELECT 
									fdbTyp.fdbTyp_id
									, ROUND(SUM(CASE WHEN fdb2.fdbDet_atl_estimated_time >= 0 THEN fdb2.fdbDet_atl_estimated_time ELSE 0 END),0) AS 'Q13'
									, ROUND(SUM(CASE WHEN fdb2.fdbDet_real_time >= 0 THEN fdb2.fdbDet_real_time ELSE 0 END),0) AS 'Q14'
									, ROUND(SUM(CASE WHEN fdb2.fdbDet_estimated_time >= 0 THEN fdb2.fdbDet_estimated_time ELSE 0 END),0) AS 'Q15'
									FROM
									(
									SELECT
									fdb3.fdbDet_tFabId
									, fdb3.fdbDet_tJobId
									,MAX(fdb3.fdbDet_atl_estimated_time) AS [fdbDet_atl_estimated_time]
									,MAX(fdb3.fdbDet_real_time) AS [fdbDet_real_time]
									,MAX(fdb3.fdbDet_estimated_time) AS [fdbDet_estimated_time]
									FROM
									(
									SELECT
									jobcy_fas_id AS fdbDet_tFabId
									, t_gantt_tljm.tljm_id AS fdbDet_tJobId
										, 0 AS fdbDet_atl_estimated_time
									, SUM(timingDetail.fdbDet_real_time) fdbDet_real_time
									, SUM(timingDetail.fdbDet_estimated_time) fdbDet_estimated_time
									FROM
									view_plm_jobcy
									INNER JOIN t_gantt_tljm ON jobcy_id=t_gantt_tljm.tljm_jobCy_id
									LEFT JOIN (
									SELECT
									jcptnstnestindcount
									, SUM(atlDet_estimated_time) AS [fdbDet_atl_estimated_time]
									, SUM(fdbDet_real_time) AS [fdbDet_real_time]
									, SUM(fdbDet_estimated_time) AS [fdbDet_estimated_time]
									FROM
									--INNER JOIN TRACKING ON 1=1
								    INNER JOIN tracking ON 1=1
									(
									SELECT MAX(jobcy_id) OVER (PARTITION BY jobcy_mef_id) AS maxJobCyId, jobcy_mef_id, jcptdcptjcptsjobcy_id, jcptjcptmef2id, dcptdcptdcptid, dcptdcpttjcptdcpttjcptid
									, jcpt_nest_count * jcpt2_jcpt_nest_count * fasabs_nestingcount * item_nestingcount AS [jcptnstnestindcount]
									FROM
									view_plm_jobcy
									INNER JOIN view_plm_jcpt ON jobcy_id=jcpt_jobcy_id
									LEFT JOIN cte_dcpt ON cte_dcpt.dcpt_jcpt_jobcy_id= Jcpt_Jobcy_Id
											AND cte_dcpt.jcpt2_id = Jcpt_Req_Id AND cte_dcpt.dcpt_id=Jcpt_Dcpt_Id AND cte_dcpt.dcptAs_jcpt_id = Dcpt_Jcpt_Id
											--WHERE dcptAs IS NULL  OR dcptAs <> 1

									LEFT JOIN view_plm_fasabs_cut ON FasabsDetailDetailComponentIdentifier = dcptId
									LEFT JOIN view_plm_item ON Item_DetCptId = dcptid
									LEFT JOIN view_plm_jcpt jcpt2 ON jcpt2.jcpt_id = Item_LinkJcptId
									LEFT JOIN view_plm_dcpt ON jcpt2.jcpt_id = DcpJcptId WHERE dcptAs = 1
							                        ) jcptNstNestInd
                                                                LEFT JOIN (SELECT SUM(Fdb.fdbDet_estimated_time) AS [fdbDet_estimated_time], SUM(Fdb.fdbDet_real_time) AS [fdbDet_real_time], SUM(Fdb.fdbDet_atl_estimated_time) AS [atlDet_estimated_time], FdbDet_FasId
                                                                                        FROM fdbDet Fdb
                                                                                                 INNER JOIN fasAbsDetailFdb ON FasAbsDetailFdb.fasAbsDetailId=Fdb.fdbDet_Faid 
                                                                                                 INNER JOIN fdbtyp ON fdbdet_fdbtyp_id=fdbtyp_id   
                                                                                                WHERE fasAbsDetailFdb.IsDeleted = 0 AND fdbdet.IsDeleted = 0 GROUP BY fdbDet_FasId) timingDetail ON FdbDet_FasId = jobcy_fas_id
                                                                WHERE (jobcy_mef_id = jcptNstNestInd.jobcy_mef_id AND maxJobCyId = jobcy_id)
                                                                OR (jobcy_mef_id = jcptNstNestInd.jcptdcptjcptsjobcy_id AND maxJobCyId = jobcy_id)
                                                                OR (jobcy_mef_id = jcptNstNestInd.jcptjcptmef2id AND maxJobCyId = jobcy_id)
                                                                OR (jobcy_mef_id = jcptNstNestInd.dcptdcptdcptid AND maxJobCyId = jobcy_id)
                                                                OR (jobcy_mef_id = jcptNstNestInd.dcptdcpttjcptdcpttjcptid	 AND maxJobCyId = jobcy_id)
                                                                AND jcptnstnestindcount > 0 
                                                                                                GROUP BY jcptnstnestindcount, jobcy_id
                                                                 ) atlestimateTime ON jobcy_id = atlestimateTime.jobcy_id
                                                                                        LEFT JOIN (
                                                                                                                SELECT fdbDet_fasId, tljm_id AS tljmId,
                                                parlmgn_relativedelta AS [relativeDelta],
                                                                                                        SUM(Fdb.fdbDet_estimated_time) AS [fdbDet_estimated_time],  
                                                                                                        SUM(Fdb.fdbDet_real_time) AS [fdbDet_real_time], 
                                                                                                        SUM(Fdb.fdbDet_atl_estimated_time) AS [fdbDet_atl_estimated_time],
                                                                                                        FdbDetFasId
                                                relativedelta2.parlmgn_id AS relativedelta2Id
                                                                                                FROM fdbDet Fdb
                                                                                                INNER JOIN fasAbsDetailFdb ON FasAbsDetailFdb.fasAbsDetailId=Fdb.fdbDet_Faid 
                                                                                                INNER JOIN fdbtyp ON fdbdet_fdbtyp_id=fdbtyp_id  
                                                 WHERE fasAbsDetailFdb.IsDeleted = 0 AND fdbdet.IsDeleted = 0
                                                                                                GROUP BY fdbDet_fasId,tljmId,
                                                                                                    relativeDelta,relativedelta2Id	    
                                                                        ) timingDetail ON FdbDet_FasId = jobcy_fas_id
                                                                                WHERE (jobcy_mef_id = jcptNstNestInd.jobcy_mef_id AND maxJobCyId = jobcy_id)
                                                                                        OR (jobcy_mef_id = jcptNstNestInd.jcptdcptjcptsjobcy_id AND maxJobCyId = jobcy_id)
                                                                                        OR (jobcy_mef_id = jcptNstNestInd.jcptjcptmef2id AND maxJobCyId = jobcy_id)
                                                                                        OR (jobcy_mef_id = jcptNstNestInd.dcptdcptdcptid AND maxJobCyId = jobcy_id)
                                                                                        OR (jobcy_mef_id = jcptNstNestInd.dcptdcpttjcptdcpttjcptid	 AND maxJobCyId = jobcy_id)
                                                                                        AND jcptnstnestindcount > 0 
                                                                                                GROUP BY jobcy_fas_id,tljm_id
									) timingDetail ON 1=1 
									GROUP BY jobcy_fas_id, t_gantt_tljm.tljm_id                                     
									) AS fdb3 
									GROUP BY fdbDet_tFabId, fdbDet_tJobId
									)fdb2 
                                                                LEFT JOIN view_plm_fdb ON view_plm_fdb.fdb_fas_id=fdb2.fdbDet_tFabId 
                                                                RIGHT OUTER JOIN view_plm_fdbtyp AS fdbTyp ON fdbTyp.fdbTyp_id=fdb2.fdbDet_tJobId 
                                                                WHERE time_typ_id<>14
                                                                GROUP BY fdbTyp.fdbTyp_id
                                                                HAVING (ISNULL(SUM(CASE WHEN fdb2.fdbDet_atl_estimated_time >= 0 THEN fdb2.fdbDet_atl_estimated_time ELSE 0 END),0)>0 
                                                                                OR ISNULL(SUM(CASE WHEN fdb2.fdbDet_real_time >= 0 THEN fdb2.fdbDet_real_time ELSE 0 END),0)>0 OR ISNULL(SUM(CASE WHEN fdb2.fdbDet_estimated_time >= 0 THEN fdb2.fdbDet_estimated_time ELSE 0 END),0)>0
                                                                )
                                                                   )
            , CTE_Values AS ( 
                                SELECT 
                                'TIM_MONTH' AS Key_Res
                                ,fdbTyp.fdbTyp_id 

                                , ISNULL(MAX(CASE WHEN dataBase.Q13 >= 0 THEN dataBase.Q13 ELSE 0 END),0) AS [Q13],
                                ISNULL(MAX(CASE WHEN dataBase.Q14 >= 0 THEN dataBase.Q14 ELSE 0 END),0) AS [Q14],
                                ISNULL(MAX(CASE WHEN dataBase.Q15 >= 0 THEN dataBase.Q15 ELSE 0 END),0) AS [Q15]

                                , ISNULL(convert(decimal(28,10),MAX(CASE WHEN dataBase.Q13 >= 0 THEN dataBase.Q13 ELSE 0 END),0),0) AS [Q25],
                                ISNULL(convert(decimal(28,10),MAX(CASE WHEN dataBase.Q14 >= 0 THEN dataBase.Q14 ELSE 0 END),0),0) AS [Q26],
                                ISNULL(convert(decimal(28,10),MAX(CASE WHEN dataBase.Q15 >= 0 THEN dataBase.Q15 ELSE 0 END),0),0) AS [Q27]
                                , fdbTyp_code AS [fdbTyp_code]

                                From view_plm_fdbtyp fdbTyp 
                                LEFT JOIN  dataBase      ON dataBase.fdbtyp_id = fdbTyp.fdbtyp_id 

                                WHERE time_typ_id<>14
                                    AND (dataBase.Q13>0 OR dataBase.Q14>0 OR dataBase.Q15>0)  
                                GROUP BY fdbTyp.fdbtyp_id  ,
                                fdbTyp.fdbtyp_code   
                )  

                SELECT * FROM CTE_Values
                        GROUP BY 
                                Key_Res, fdbtyp_id, fdbtyp_code, 
                                Q13, Q14, Q15 ,
                                Q25, Q26, Q27

                ORDER BY Key_Res, fdbTyp_code";

            // The query sums three feedback times per feedback type and rounds each sum to whole
            // units; 12.4 and 0.3 give 13. HAVING keeps only types where at least one of the three
            // sums is above 0. CTE_Values labels every row 'TIM_MONTH', and the result is ordered
            // by fdbTyp_code.
            string strClause = "";
            // Uses the same test as the column choice above, so the column chosen there is used
            // only in this branch.
            if (bradavanId != null && bradavanId.Count > 0)
            {
                // DISTINCT mef_id makes each element join once, however many times its reference
                // matches. The chosen column is compared with the reference column of IntString.
                strClause += " INNER JOIN (SELECT DISTINCT mef_id FROM view_plm_mef WHERE " + strNomElement + " IN  (SELECT reference FROM IntString) ) MEF ON mef_id = mef_id ";
                // The join text is inserted by replacing the marker "--BLC_JOIN_FAB". If the query
                // text holds no such marker, the text is unchanged.
                cmd = (ConnexionManager.PlmMain as ConnectionMsSqlBase).GetCommand(strSql.Replace("--BLC_JOIN_FAB", strClause));
                (ConnexionManager.PlmMain as ConnectionMsSqlBase).AddIntListParameter(cmd, "@IntString", bradavanId);
            }
            else
            {
                // Without a list, the join goes through jobcy_mef_id, and the conditions below
                // narrow it by the identifiers.
                strClause += "  INNER JOIN view_plm_mef  ON jobcy_mef_id = mef.mef_id";

                // "WHERE 1 = 1" lets every condition that follows start with AND. With cntId 4 and
                // the rest at 0, the only condition added is "AND mef_cpt = @cntid".
                strClause += "  WHERE 1 = 1" + System.Environment.NewLine;

                // Each condition is added only for identifiers greater than 0, but all six
                // parameters are always bound, so unused parameters are harmless.
                if (cntId > 0)
                    strClause += "AND mef_cpt = @cntid" + System.Environment.NewLine;

                if (comId > 0)
                    strClause += "AND mef_com = @comid" + System.Environment.NewLine;

                if (dwgId > 0)
                    strClause += "AND mef_dwg = @dwgid" + System.Environment.NewLine;

                if (assId > 0)
                    strClause += "AND mef_ass = @assid" + System.Environment.NewLine;

                if (pceId > 0)
                    strClause += "AND mef_pce = @pceid" + System.Environment.NewLine;

                // mefId compares mef_mef_id. Like the other five conditions, it refers to a bound
                // parameter, so the value does not enter the query text.
                if (mefId > 0)
                    strClause += "AND mef_mef_id = @mefid" + System.Environment.NewLine;


                // The marker replacement runs before GetCommand, so the command holds the final
                // text. This branch goes through ConnectionFlavorBase, while the list branch needs
                // ConnectionMsSqlBase.
                cmd = (ConnexionManager.PlmMain as ConnectionFlavorBase).GetCommand(strSql.Replace("--BLC_JOIN_FAB", strClause));

                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddIntParameter(cmd, "@cntid", cntId);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddIntParameter(cmd, "@comid", comId);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddIntParameter(cmd, "@dwgid", dwgId);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddIntParameter(cmd, "@assid", assId);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddIntParameter(cmd, "@pceid", pceId);
                (ConnexionManager.PlmMain as ConnectionFlavorBase).AddIntParameter(cmd, "@mefid", mefId);

            }

            // The command is non-null here, because both branches create it.
            cmd.CommandTimeout = 300;

            // Returned unexecuted; the caller runs the command and disposes it.
            return cmd;
        }

        /// <summary>
        /// Holds one time balance row: its feedback type, the production time, the estimated time,
        /// the estimated percentage and the remaining estimated time.
        /// </summary>
        public class timeBilanData
        {
            /// <summary>
            /// Only one feedback type is stored per aplgen_id key, so this field tells which type's
            /// times the other four fields hold.
            /// </summary>
            public int FdbTypId;
            /// <summary>
            /// The 'TOT' study total for the element, read as double because the query casts it to
            /// FLOAT.
            /// </summary>
            public double productionTime;
            /// <summary>
            /// The sum of feedback estimated times for the element and this feedback type.
            /// </summary>
            public double estimatedProductionTime;
            /// <summary>
            /// production * 100 / estimated. For example, 30 over 120 gives 25, and a zero estimate
            /// gives 0.
            /// </summary>
            public double estimatedProductionTimePercent;
            /// <summary>
            /// Estimated minus production, with no lower bound: 120 and 30 give 90, and 100 and 130
            /// give -30.
            /// </summary>
            public double remainingEstimatedProductionTime;
        }
    }
}
