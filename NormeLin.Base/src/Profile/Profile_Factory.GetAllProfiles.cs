/*
 * Loads profile rows from the database into a Profile_Table, with one static query method per
 * lookup: by id list, by exact name, by name prefix, by company and status of their Mef rows, by
 * category, by structure children of a parent profile, and by table-valued part list. Each method
 * builds its SQL text, binds parameters through the connection object, fills an SP_DataTable
 * through GetSPTableEtDataAdapter and wraps it. Every call that reaches the fill step overwrites
 * the shared static mDataAdapter, so it only holds the adapter of the latest query. Most methods
 * return null when the query throws; GetFromParts rethrows, and GetMefProfile has no handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using NormeLin.Base.Enums;

namespace NormeLin.Base.Profile
{
    public static partial class Profile_Factory
    {

        /// <summary>
        /// Uses ConnexionManager.PlmMain when no connection is given, unlike most other methods
        /// here, which default to ConnexionManager.Default. Returns null if any step throws.
        /// </summary>
        public static Profile_Table GetAllProfiles(IEnumerable<int> prfIds, ConnectionMsSql cnxObject = null)
        {
            Profile_Table retour;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable Dt = null;
            try
            {
                DbCommand cmd = null;
                // Nested derived tables add columns from the inside out: first the CORTYP name and
                // id, then the alias, then the group, and last the mold and material. Because
                // CORTYP is an INNER JOIN, a listed profile with no matching CORTYP row is not
                // returned. A profile with several alias rows or several active group rows appears
                // once per match.
                string sql = "SELECT tab.*, prfmo.PRF_MOLD_NAM as PRF_MOLD_NAM, prfmo.PRF_MOLD_NUM as PRF_MOLD_NUM" + Environment.NewLine;
                sql += ",prfma.PRF_MAT_NAM as PRF_MAT_NAM,prfma.PRF_MAT_ID as PRF_MAT_ID FROM" + Environment.NewLine;
                sql += "(SELECT prf.*,prfg.PRF_GRP_NAM as PRF_GRP_NAM ,prfg.PRF_GRP_ID as PRF_GRP_ID FROM" + Environment.NewLine;
                sql += "(SELECT prf.*,als.PRF_ALS_NAM, als.PRF_ALS_ID FROM" + Environment.NewLine;
                sql += "(SELECT prf.*, Cor.name as CORTYP_NAM , Cor.cortyp_id as CORTYP_ID from PRF prf" + Environment.NewLine;
                sql += "INNER JOIN CORTYP Cor on prf.cortyp_id=Cor.cortyp_id" + Environment.NewLine;
                sql += "WHERE PRF_ID IN (SELECT * FROM @ids)" + Environment.NewLine;
                sql += ") prf" + Environment.NewLine;
                sql += "LEFT JOIN PRF_ALS  als ON als.PRF_ID=prf.PRF_ID" + Environment.NewLine;
                sql += ") prf" + Environment.NewLine;
                sql += "LEFT Join PRF_GRP_BRADAVAN as prfg  ON prfg.PRF_ID =  prf.PRF_ID and prfg.PRF_GRP_BRADAVAN_ACTIF = 1" + Environment.NewLine;
                sql += ") tab" + Environment.NewLine;
                sql += "LEFT JOIN PRF_MOLD prfmo ON tab.PRF_MOLD_ID = prfmo.PRF_MOLD_ID" + Environment.NewLine;
                sql += "LEFT JOIN PRF_FG prfFG ON  tab.PRF_FG_ID = prfFG.PRF_FG_ID" + Environment.NewLine;
                // Material is reached through the profile's PRF_FG row, not directly from PRF, so
                // a profile without PRF_FG gets null material columns.
                sql += "LEFT JOIN PRF_MAT prfma ON  prfFG.PRF_MAT_ID = prfma.PRF_MAT_ID" + Environment.NewLine;
                sql += "LEFT JOIN PRF_ETP prfEtp ON  prfEtp.PRF_ETP_ID = tab.PRF_ETP_ID" + Environment.NewLine;
                cmd = cnxObject.GetCommand(sql);
                // @ids is read as a table (SELECT * FROM @ids), so the ids are bound as one list
                // parameter, not spliced into the SQL text.
                cnxObject.AddIntListParameter(cmd, "@ids", prfIds);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref Dt);
                retour = new Profile_Table(Dt);
            }
            catch (Exception ex)
            {
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Exact-name lookup on the Default connection. The INNER JOINs to CORTYP and PRF_DEF_GES
        /// drop any profile missing either row, while mold columns stay null when there is no mold.
        /// Returns null if the query throws.
        /// </summary>
        public static Profile_Table GetByNam(string sPRF_NAM, ConnectionFlavorBase cnxObject = null)
        {
            Profile_Table retour;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable Dt = null;
            try
            {
                DbCommand cmd = null;
                string sql = "SELECT tab.*, defGes.PRF_DEF_GES_NAM as PRF_DEF_GES_NAM ,Mold.PRF_MOLD_NUM as PRF_MOLD_NUM,Mold.PRF_MOLD_NAM as PRF_MOLD_NAM" + Environment.NewLine;
                sql += "FROM(SELECT prf.*, Cor.name as CORTYP_NAM ,Cor.cortyp_id as CORTYP_ID from PRF prf" + Environment.NewLine;
                sql += "INNER JOIN CORTYP Cor on prf.cortyp_id = Cor.cortyp_id" + Environment.NewLine;
                sql += "WHERE PRF_NAM = @PRF_NAM" + Environment.NewLine;
                sql += ") tab" + Environment.NewLine;
                sql += "INNER JOIN PRF_DEF_GES defGes ON tab.PRF_DEF_GES_ID = defGes.PRF_DEF_GES_ID" + Environment.NewLine;
                sql += "LEFT JOIN PRF_MOLD Mold ON tab.PRF_MOLD_ID = Mold.PRF_MOLD_ID" + Environment.NewLine;
                cmd = cnxObject.GetCommand(sql);
                cnxObject.AddParameter(cmd, "@PRF_NAM", DbType.String, sPRF_NAM);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref Dt);
                retour = new Profile_Table(Dt);
            }
            catch (Exception ex)
            {
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Finds profiles by name prefix. With sPrefix "ABC", the patterns become "ABC_%", "ABC(%"
        /// and the exact "ABC". In LIKE, '_' matches any single character, so "ABC_%" needs at
        /// least one character after ABC. The first pattern is tested against both PRF_NAM and
        /// PRF_NAM_ALS. Only PRF columns are returned, with no joins.
        /// </summary>
        public static Profile_Table GetProfileAuto(string sPrefix, ConnectionFlavorBase cnxObject = null)
        {
            Profile_Table retour;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable Dt = null;
            try
            {
                DbCommand cmd = null;
                string sql = "SELECT * from PRF" + Environment.NewLine;
                sql += "WHERE (PRF_NAM LIKE @PRF_NAM_1)" + Environment.NewLine;
                sql += "AND (PRF_NAM LIKE @PRF_NAM_2)" + Environment.NewLine;
                sql += "AND (PRF_NAM NOT LIKE @PRF_NAM_3)" + Environment.NewLine;
                sql += "OR PRF_NAM_ALS LIKE @PRF_NAM_1" + Environment.NewLine;
                cmd = cnxObject.GetCommand(sql);
                cnxObject.AddParameter(cmd, "@PRF_NAM_1", DbType.String, sPrefix + "_%");
                cnxObject.AddParameter(cmd, "@PRF_NAM_2", DbType.String, sPrefix + "(%");
                cnxObject.AddParameter(cmd, "@PRF_NAM_3", DbType.String, sPrefix);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref Dt);
                retour = new Profile_Table(Dt);
            }
            catch (Exception ex)
            {
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Always runs on ConnexionManager.Default and has no try/catch, so database errors reach
        /// the caller. A null statusFilter throws when Count is read. cpyId is an int, so it is
        /// concatenated straight into the condition text.
        /// </summary>
        public static Profile_Table GetMefProfile(int cpyId, MefArchiveStatusFilter archiveStatusFilter, List<MefStatusFilter> statusFilter, bool onlyStockError = false)
        {
            string sql = "";
            // This one WHERE fragment is reused in the three correlated subqueries and in the
            // final EXISTS. All of them therefore count, rank and require the same Mef rows for
            // each profile.
            string mefStateCondition = "WHERE (PRF.PRF_ID= MEF.PRF_ID) AND COP_ID=" + cpyId.ToString();
            // The archive filter applies only when the list is exactly one Null entry and the
            // archive filter is not Null. An empty list, or a first entry of Null in any other
            // case, adds no state condition.
            if (statusFilter.Count == 1 && statusFilter[0] == MefStatusFilter.Null && archiveStatusFilter != MefArchiveStatusFilter.Null)
            {
                mefStateCondition += " AND " + Enums.EnumHelper.NewMefStateConditionFromArchiveStatus(archiveStatusFilter);
            }
            else if (statusFilter.Count >= 1 && statusFilter[0] != MefStatusFilter.Null)
            {
                // Each status enters the IN list as its integer enum value. For example, two
                // statuses with values 2 and 5 give "AND (MEF.MEF_STATE IN (2,5))".
                var bradavanStatus = new List<int>();
                statusFilter.ForEach(a => bradavanStatus.Add((int)a));

                mefStateCondition += " AND (MEF.MEF_STATE IN (" + String.Join(",", bradavanStatus) + "))";
            }
            // Placeholders {0}, {2} and {4} all take mefStateCondition. {1} and {3} take the
            // stock-error clause through If(onlyStockError), so MEF_NB and MEF_STATE follow that
            // switch, but MEF_ID always takes the highest matching Mef id.
            sql += string.Format(@"SELECT
DISTINCT PRF.PRF_ID AS PRF_ID
,(SELECT COUNT(1) FROM Mef as MEF {0}{1}) AS MEF_NB
,(SELECT MIN(MEF.MEF_STATE) FROM Mef as MEF {2}{3}) AS MEF_STATE
,(SELECT MAX(MEF.MEF_ID) FROM Mef as MEF {4}) AS MEF_ID
,ISNULL(PRF.PRF_NAM, '') AS PRF_NAM
,ISNULL(PRF.PRF_NAM_SRT, '') AS PRF_NAM_SRT
,ISNULL(PRF.PRF_DAT_BRADAVAN_MAJ, '') AS PRF_DAT_BRADAVAN_MAJ
,ISNULL(PRF.PRF_TYP_OBJ_GED, 0) AS PRF_TYP_OBJ_GED
,desG.PRF_DEF_GES_NAM AS PRF_DEF_GES_NAM
,COR.name as CORTYP_NAM
,DEP.DEP_NUM as DEP_NUM
,SEC.SEC_NUM as SEC_NUM
,gEx.LibEtatDesignation as LibEtatDesignation
,prfEx.PRF_DOS_PTF as PRF_DOS_PTF
,prfEx.PRF_EX_DESC as PRF_EX_DESC
", mefStateCondition, " AND MEF.MEF_STOCK_ERR = 1".If(onlyStockError), mefStateCondition, " AND MEF.MEF_STOCK_ERR = 1".If(onlyStockError), mefStateCondition);
            sql += "FROM (SELECT * FROM Prf) AS PRF" + Environment.NewLine;
            sql += "LEFT JOIN PRF_DEF_GES desG ON PRF.PRF_DEF_GES_ID=desG.PRF_DEF_GES_ID" + Environment.NewLine;
            sql += "LEFT JOIN COR ON PRF.COR_ID=COR.COR_ID" + Environment.NewLine;
            sql += "LEFT JOIN DEP ON COR.DEP_ID=DEP.DEP_ID" + Environment.NewLine;
            sql += "LEFT JOIN SEC ON DEP.SEC_ID=SEC.SEC_ID" + Environment.NewLine;
            sql += "LEFT JOIN PRF_MOLD Mold ON PRF.PRF_MOLD_ID = Mold.PRF_MOLD_ID" + Environment.NewLine;
            // Param.bPreAssemblage selects which project type's PRF_PRJ_EX row supplies
            // PRF_DOS_PTF and PRF_EX_DESC. PRF_DOS_PTF then keys the GCO_Etat label join below.
            if (ValvoNia.Base.Param.bPreAssemblage)
                sql += "LEFT JOIN PRF_PRJ_EX AS prfEx ON prfEx.PRJ_ID = (SELECT PRJ_ID FROM PRJ_TYP WHERE PRJ_TYP_NAM = 'Pre-assemblage')" + Environment.NewLine;
            else
                sql += "LEFT JOIN PRF_PRJ_EX AS prfEx ON prfEx.PRJ_ID = (SELECT PRJ_ID FROM PRJ_TYP WHERE PRJ_TYP_NAM = 'PF Future')" + Environment.NewLine;
            sql += "LEFT JOIN GCO_Etat AS gEx ON gEx.TypeObjet = prf.PRF_TYP_OBJ_GED AND gEx.Etat = prfEx.PRF_DOS_PTF" + Environment.NewLine;
            // Profiles with an empty or null name are excluded, matching the ISNULL defaults in
            // the select list.
            sql += "WHERE ISNULL(PRF.PRF_NAM, '') <> ''" + Environment.NewLine;
            // Drops any profile that has a Mef row with a null state, counting only stock-error
            // rows when onlyStockError is set. This check ignores cpyId and the status filters.
            sql += string.Format("AND NOT EXISTS (SELECT 1 FROM Mef as MEF WHERE (PRF.PRF_ID= MEF.PRF_ID) AND MEF.MEF_STATE IS NULL{0})", " AND MEF.MEF_STOCK_ERR = 1".If(onlyStockError)) + Environment.NewLine;
            // Keeps only profiles with at least one Mef row that meets the shared condition. In
            // pre-assembly mode, that Mef's profile must also have a PRF_PRJ_EX row.
            sql += "AND EXISTS (SELECT 1" + Environment.NewLine;
            sql += "FROM Mef as MEF" + Environment.NewLine;
            if (ValvoNia.Base.Param.bPreAssemblage)
                sql += "INNER JOIN PRF_PRJ_EX AS prfExMef ON prfExMef.PRF_ID = MEF.PRF_ID" + Environment.NewLine;
            sql += mefStateCondition + Environment.NewLine;
            sql += ")" + Environment.NewLine;
            sql += "ORDER BY prf.PRF_ID";

            DbCommand cmd = ConnexionManager.Default.GetCommand(sql);
            SP_DataTable dt = null;
            Profile_Factory.mDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Profile_Table(dt);
        }

        /// <summary>
        /// Shortcut that passes a null connection, so the main overload falls back to
        /// ConnexionManager.Default.
        /// </summary>
        public static Profile_Table GetByCategories(params Profile_Category[] categories) => GetByCategories(null, categories);

        public static Profile_Table GetByCategories(ConnectionFlavorBase cnxObject, params Profile_Category[] categories)
        {
            Profile_Table retour;
            // A null array returns null before any connection is touched. An empty array still
            // goes to RequestGetByCategories.
            if (categories == null) return null;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable Dt = null;
            try
            {
                DbCommand cmd = null;
                // The SQL text comes entirely from RequestGetByCategories, so this method only
                // runs it and wraps the result. Returns null if anything throws.
                string sql = RequestGetByCategories(categories, true);
                cmd = cnxObject.GetCommand(sql);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref Dt);
                retour = new Profile_Table(Dt);
            }
            catch (Exception ex)
            {
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// A non-positive prfIdT throws ArgumentOutOfRangeException before the try block, so that
        /// error reaches the caller, while query errors return null. All statements go in one
        /// command batch, so the temp tables exist within the same session and the steps run in the
        /// order written.
        /// </summary>
        public static Profile_Table GetForBuildTwithI(int prfIdT, ConnectionFlavorBase cnxObject = null)
        {
            Profile_Table retour = default;
            double boundaryCorrectionForFloatingPointArithmeticErrorsAndRoundingErrors = .01;
            if (prfIdT <= 0) throw new ArgumentOutOfRangeException();
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable Dt = null;
            try
            {
                string sql = "";
                DbCommand cmd = default;
                // #PrfIdC first holds the direct children (PRF_ID2) of @prfIdT in PRF_STR, each
                // with its PRF_PHY_QTI quantity.
                sql += "CREATE Table #PrfIdC (PRF_ID1 Int, PRF_PHY_QTI Decimal(18,5));" + Environment.NewLine;
                sql += "INSERT INTO #PrfIdC(PRF_ID1, PRF_PHY_QTI)" + Environment.NewLine;
                sql += "select PRF_ID2 as PRF_ID1,PRF_PHY_QTI from  PLMWEB_MAIN_DB.dbo.PRF_STR" + Environment.NewLine;
                sql += "WHERE PRF_ID1 = @prfIdT" + Environment.NewLine;
                // #PrfStr expands each child to every PRF row sharing that child's name, and
                // carries the child's quantity along. It must be filled before the TOP 1 insert
                // below reads it.
                sql += "CREATE Table #PrfStr (PRF_ID1 Int, PRF_PHY_QTI Decimal(18,5),PRF_ID Int);" + Environment.NewLine;
                sql += "Insert into #PrfStr(PRF_ID1, PRF_PHY_QTI, PRF_ID )" + Environment.NewLine;
                sql += "Select c.PRF_ID1,c.PRF_PHY_QTI,prf1.PRF_ID  from #PrfIdC c" + Environment.NewLine;
                sql += "inner join  PLMWEB_MAIN_DB.dbo.PRF prf1" + Environment.NewLine;
                sql += "on prf1.PRF_NAM = (select prf.PRF_NAM from   PLMWEB_MAIN_DB.dbo.PRF prf  where prf.PRF_ID= c.PRF_ID1)" + Environment.NewLine;
                // Adds a single extra row to #PrfIdC: one same-named profile whose PRF_TYP_OBJ_GED
                // equals 5, with its quantity. TOP 1 has no ORDER BY, so which match is taken is
                // not fixed when several qualify.
                sql += "insert into  #PrfIdC" + Environment.NewLine;
                sql += "(PRF_ID1,PRF_PHY_QTI)" + Environment.NewLine;
                sql += "select TOP 1 #PrfStr.PRF_ID,#PrfStr.PRF_PHY_QTI  from   #PrfStr" + Environment.NewLine;
                sql += "inner join   PLMWEB_MAIN_DB.dbo.PRF p on p.PRF_TYP_OBJ_GED = 5" + Environment.NewLine;
                sql += "and p.PRF_ID = #PrfStr.PRF_ID" + Environment.NewLine;
                sql += "drop table #PrfStr" + Environment.NewLine;
                sql += "select distinct prf0.PRF_ID , prf0.PRF_NAM,  prf0.PRF_NAM_SRT ," + Environment.NewLine;
                sql += "prf0.PRF_INDICE,prf0.PRF_PDS,prf0.PRF_DEF_GES_ID,prf0.PRF_DAT_BRADAVAN_MAJ ,     prf0.PSE_ID ,prf0.PRF_MOLD_ID ," + Environment.NewLine;
                sql += "des.PRF_DEF_GES_NAM as PRF_DEF_GES_NAM," + Environment.NewLine;
                // Profiles that have no row in #PrfIdC get quantity 0 instead of null.
                sql += "ISNULL(prfst.PRF_PHY_QTI,0) as PRF_PHY_QTI_NUM ," + Environment.NewLine;
                sql += "mol.PRF_MOLD_NUM as PRF_MOLD_NUM," + Environment.NewLine;
                sql += "mol.PRF_MOLD_NAM as PRF_MOLD_NAM" + Environment.NewLine;
                sql += "from  PLMWEB_MAIN_DB.dbo.PRF prf0" + Environment.NewLine;
                sql += "left join  #PrfIdC prfst on prf0.PRF_ID = prfst.PRF_ID1" + Environment.NewLine;
                sql += "left join PLMWEB_MAIN_DB.dbo.PRF_DEF_GES des on prf0.PRF_DEF_GES_ID = des.PRF_DEF_GES_ID" + Environment.NewLine;
                sql += "left join  PLMWEB_MAIN_DB.dbo.PRF_MOLD mol on mol.PRF_MOLD_ID = prf0.PRF_MOLD_ID" + Environment.NewLine;
                sql += "where prf0.PRF_ID >1 or prf0.PRF_ID = @prfIdT" + Environment.NewLine;
                sql += "drop table #PrfIdC" + Environment.NewLine;
                cmd = cnxObject.GetCommand(sql);

                cnxObject.AddParameter(cmd, "@prfIdT", DbType.Int32, prfIdT);
                cnxObject.AddParameter(cmd, "@floatingPointErrorCorrectionBoundary", DbType.Double, boundaryCorrectionForFloatingPointArithmeticErrorsAndRoundingErrors);

                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref Dt);
                retour = new Profile_Table(Dt);
            }
            catch (Exception ex)
            {
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Runs the SQL built by sRequeteProfilNotAuto on the given or Default connection, and
        /// returns null if anything throws.
        /// </summary>
        public static Profile_Table GetNotAuto(ConnectionFlavorBase cnxObject = null)
        {
            Profile_Table retour;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable Dt = null;
            try
            {
                DbCommand cmd = null;
                string sql = sRequeteProfilNotAuto();
                cmd = cnxObject.GetCommand(sql);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref Dt);
                retour = new Profile_Table(Dt);
            }
            catch (Exception ex)
            {
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Always uses ConnexionManager.PlmMain, and rethrows any exception instead of returning
        /// null. partList is bound as a table-valued parameter of SQL type int_table_type, so each
        /// record must fit that type's shape.
        /// </summary>
        public static Profile_Table GetFromParts(List<SqlDataRecord> partList)
        {
            Profile_Table retour;
            SP_DataTable Dt = null;
            try
            {
                string sql = string.Empty;
                DbCommand cmd = null;
                // The id filter sits inside the joined subquery. As a result, PrfID and the mold
                // name (taken through PRF_FG, not PRF.PRF_MOLD_ID) are filled only for listed
                // profiles, while the outer FROM PRF applies no WHERE of its own.
                sql = "SELECT prf.*, mold.PRF_MOLD_NAM, setG.PRF_SET_GEN_NAM,typ.PRF_TYP_NAM,tab.PrfID from PRF prf" + Environment.NewLine;
                sql += "LEFT JOIN(SELECT prf.PRF_ID as PrfID,prfmo.PRF_MOLD_ID AS PRF_MOLD_ID from PRF prf" + Environment.NewLine;
                sql += "LEFT JOIN PRF_FG prf2 ON prf.PRF_FG_ID = prf2.PRF_FG_ID" + Environment.NewLine;
                sql += "LEFT JOIN PRF_MOLD prfmo ON prf2.PRF_MOLD_ID = prfmo.PRF_MOLD_ID" + Environment.NewLine;
                sql += "WHERE prf.PRF_ID IN (SELECT * FROM @ids)" + Environment.NewLine;
                sql += ") tab ON tab.PrfID = prf.PRF_ID" + Environment.NewLine;
                sql += "LEFT JOIN PRF_MOLD mold ON tab.PRF_MOLD_ID = mold.PRF_MOLD_ID" + Environment.NewLine;
                sql += "LEFT JOIN PRF_SET_GEN setG ON prf.PRF_SET_GEN_ID = setG.PRF_SET_GEN_ID" + Environment.NewLine;
                sql += "LEFT JOIN PRF_TYP typ ON prf.PRF_TYP_ID = typ.PRF_TYP_ID" + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@ids", partList, "int_table_type");
                mDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref Dt);
                retour = new Profile_Table(Dt);
            }
            catch (Exception ex)
            {
                throw;
            }
            return retour;
        }


    }
}
