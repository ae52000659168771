/*
 * Reads and saves rows of the material code table and builds SQL for related lookups. The read
 * methods either call stored procedures or build parameterized commands through a ConnexionManager
 * connection, then wrap the filled result in a Material_Cod_Table. Each read that reaches the
 * database stores its data adapter in the shared static field, and Save writes through that same
 * adapter, so a save should follow the load whose table it returns. The string builders return SQL
 * text for other callers. The command builders add a WHERE or AND condition to that text and
 * attach a list parameter, without executing anything.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Nesting;

namespace NormeLin.Base.Material_Cod
{
    /// <summary>
    /// This Class is responsible of all the Factory Methods of the Table Material_Cod
    /// </summary>
    public static class Material_Cod_Factory
    {
        /// <summary>
        /// Adapter shared by every caller and replaced by each completed read. Save uses whichever
        /// adapter was stored last, and before any read it is still null.
        /// </summary>
        static DbDataAdapter wa;
        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <returns>Material_Cod_Table.</returns>
        public static Material_Cod_Table GetAll()
        {
            // Passing wa by ref lets the connection replace the shared adapter with the one that
            // filled this table.
            return new Material_Cod_Table(ConnexionManager.PlmMain.GetSPAll("sp_Material_Cod_wGetAll", ref wa));

        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <param name="iIdMaterial_Cod">The i identifier material_ cod.</param>
        /// <returns>Material_Cod_Table.</returns>
        public static Material_Cod_Table GetById(int iIdMaterial_Cod)
        {
            // The single id is bound to @MAT_COD_ID, so the stored procedure can return zero or
            // one row.
            return new Material_Cod_Table(ConnexionManager.PlmMain.GetSPById("sp_Material_Cod_wGetById", "@MAT_COD_ID", iIdMaterial_Cod, ref wa));
        }
        
        /// <summary>
        /// Returns a list of material codes given a list of material code ids.
        /// </summary>
        /// <param name="materialCodeIds">The material code IDs.</param>
        /// <param name="cnxObject">The cnx object.</param>
        /// <returns>Material_Cod_Table.</returns>
        public static Material_Cod_Table GetByIds(HashSet<int> materialCodeIds, ConnectionFlavorBase cnxObject = null)
        {
            // When no connection is given, the default one is used rather than PlmMain, which the
            // stored-procedure reads above use.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Only MS SQL connections can pass an id list. Any other flavor throws
            // ArgumentOutOfRangeException, which is not caught here, unlike in the methods below.
            if(cnxObject is ConnectionMsSqlBase mssqlConnector)
                return new Material_Cod_Table(mssqlConnector.GetSPByIds("sp_Material_Cod_wGetByIds", "@IdList", materialCodeIds, ref wa));
            else
                throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Returns a list of material codes given a company id.
        /// </summary>
        public static Material_Cod_Table GetByCpyId(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            
            SP_DataTable normeLin = null;
            
            try
            {
                 // WHERE 1 = 1 in the query lets this optional AND clause be appended without a
                 // separate case. The clause is meant to apply only for a positive cpyId, matching
                 // the parameter added below.
                 var companyFilter = "AND MAT_COD.CPY_ID = @cpyId".If(cpyId > 0);
                 var command = cnxObject.GetCommand(
                    $@"SELECT MAT_COD.MAT_COD_ID, MAT_COD.MAT_COD_NAM, MAT_COD.MAT_COD_DES
                        FROM MAT_COD 
                        WHERE 1 = 1 {companyFilter}");

                // Add company id param (if the cpyId is valid => positive integer)
                if (cpyId > 0) cnxObject.AddIntParameter(command, "@cpyId", cpyId);
                
                // Retrieve Material codes
                wa = cnxObject.GetSPTableEtDataAdapter(command, ref normeLin);
                // The result has only id, name and description columns, so Material_Cod_Row.CPY_ID
                // is not filled from this query.
                return new Material_Cod_Table(normeLin);
            }
            catch (Exception ex)
            {
                // Any failure is logged and turned into null, so callers must check for null.
                Log.WriteLog(ex, "", "", false);
                return null;
            }
        }

        /// <summary>
        /// Returns the material codes used by the given materials.
        /// </summary>
        /// <param name="materialIds">The material IDs.</param>
        /// <param name="companyId">The company id (only used when positive).</param>
        /// <param name="cnxObject">The cnx object.</param>
        /// <returns>Material_Cod_Table, or null when no material id is given.</returns>
        public static Material_Cod_Table GetByMaterialIds(HashSet<int> materialIds, int companyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            SP_DataTable normeLin = null;

            try
            {
                // An empty or null set returns null before any query runs, and wa keeps its
                // previous adapter. Callers therefore cannot tell this case from a logged failure.
                if (materialIds == null || !materialIds.Any()) return null;

                // One id is bound as a plain int, which works on any connection flavor. A list
                // needs the MS SQL id-list parameter. For example, {7} gives "WHERE MAT.MAT_ID =
                // @matId" and {7, 9} gives "WHERE MAT.MAT_ID IN (SELECT ID FROM @matIds)".
                int? singleMaterialId = materialIds.Count == 1 ? materialIds.First() : (int?)null;

                var query = @"SELECT MAT_COD.MAT_COD_ID, MAT_COD.CPY_ID, MAT_COD.MAT_COD_NAM, MAT_COD.MAT_COD_DES, MAT_COD.MAT_COD_TYP, MAT.MAT_ID
                        FROM MAT_COD
                        JOIN MAT ON MAT.MAT_COD_ID = MAT_COD.MAT_COD_ID";
                // A company id of 0 or below leaves the results unfiltered by company.
                bool filterCompany = companyId > 0;

                if (singleMaterialId.HasValue)
                    query += string.Format(" WHERE MAT.MAT_ID = @matId {0}", "AND MAT_COD.CPY_ID = @cpyId".If(filterCompany));
                else
                    query += string.Format(" WHERE MAT.MAT_ID IN (SELECT ID FROM @matIds) {0}", "AND MAT_COD.CPY_ID = @cpyId".If(filterCompany));

                var command = cnxObject.GetCommand(query);

                if (filterCompany) cnxObject.AddIntParameter(command, "@cpyId", companyId);

                // A list on a non-MS SQL connection throws here. The exception is caught below,
                // logged, and the method returns null.
                if (singleMaterialId.HasValue)
                    cnxObject.AddIntParameter(command, "@matId", singleMaterialId.Value);
                else if (cnxObject is ConnectionMsSqlBase mssqlConnector)
                    mssqlConnector.AddIdListParameter(command, materialIds, "@matIds");
                else
                    throw new ArgumentOutOfRangeException(nameof(cnxObject));

                // The join yields one row per material. A code shared by two requested materials
                // therefore appears twice, once with each MAT_ID, which Material_Cod_Row.MAT_ID
                // exposes.
                wa = cnxObject.GetSPTableEtDataAdapter(command, ref normeLin);
                return new Material_Cod_Table(normeLin);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
                return null;
            }
        }

        /// <summary>
        /// Returns the material codes used by the materials of the given material types.
        /// </summary>
        /// <param name="materialTypeIds">The material type IDs.</param>
        /// <param name="companyId">The company id (only used when positive).</param>
        /// <param name="cnxObject">The cnx object.</param>
        /// <returns>Material_Cod_Table, or null when no material type id is given.</returns>
        public static Material_Cod_Table GetByMaterialTypeIds(HashSet<int> materialTypeIds, int companyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            SP_DataTable normeLin = null;

            try
            {
                if (materialTypeIds == null || !materialTypeIds.Any()) return null;

                // Same single-versus-list choice as for material ids, but it binds @matTypId or
                // @matTypIds against MAT.MAT_TYP_ID.
                int? singleMaterialTypeId = materialTypeIds.Count == 1 ? materialTypeIds.First() : (int?)null;

                var query = @"SELECT MAT_COD.MAT_COD_ID, MAT_COD.CPY_ID, MAT_COD.MAT_COD_NAM, MAT_COD.MAT_COD_DES, MAT_COD.MAT_COD_TYP, MAT.MAT_TYP_ID
                        FROM MAT_COD
                        JOIN MAT ON MAT.MAT_COD_ID = MAT_COD.MAT_COD_ID";
                bool filterCompany = companyId > 0;

                if (singleMaterialTypeId.HasValue)
                    query += string.Format(" WHERE MAT.MAT_TYP_ID = @matTypId {0}", "AND MAT_COD.CPY_ID = @cpyId".If(filterCompany));
                else
                    query += string.Format(" WHERE MAT.MAT_TYP_ID IN (SELECT ID FROM @matTypIds) {0}", "AND MAT_COD.CPY_ID = @cpyId".If(filterCompany));

                var command = cnxObject.GetCommand(query);

                if (filterCompany) cnxObject.AddIntParameter(command, "@cpyId", companyId);

                if (singleMaterialTypeId.HasValue)
                    cnxObject.AddIntParameter(command, "@matTypId", singleMaterialTypeId.Value);
                else if (cnxObject is ConnectionMsSqlBase mssqlConnector)
                    mssqlConnector.AddIdListParameter(command, materialTypeIds, "@matTypIds");
                else
                    throw new ArgumentOutOfRangeException(nameof(cnxObject));

                // Rows carry MAT_TYP_ID, so one code can repeat once per matching material, each
                // row showing that material's type.
                wa = cnxObject.GetSPTableEtDataAdapter(command, ref normeLin);
                return new Material_Cod_Table(normeLin);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
                return null;
            }
        }

        public static void DeleteAll()
        {
            // Runs against PlmMain, not the default connection used by the list reads.
            ConnexionManager.PlmMain.DeleteAll("sp_Material_Cod_wDeleteAll");
        }

        public static int NbEnregistrement()
        {
            // Counts rows of MAT_COD on PlmMain.
            return ConnexionManager.PlmMain.GetRowCount("MAT_COD");
        }

        /// <summary>
        /// Saves MaterialCod table for standard load and save functionality.
        /// </summary>
        /// <param name="tblMaterial_Cod"></param>
        public static void Save(Material_Cod_Table tblMaterial_Cod)
        {
            // Writes changes through the adapter from the last read. Pass the table produced by
            // that same read, or the adapter's commands may not fit its rows.
            ConnexionManager.PlmMain.SaveTable(wa, tblMaterial_Cod);
        }

        public static string sRequeteIdNamMaterialCodForCompany(int iIdCompany)
        {
            string s = "";
            s += " select mc.MAT_COD_ID,mc.MAT_COD_NAM"+Environment.NewLine;
            s += "       ,mt.MAT_TYP_ID,mt.MAT_TYP_NAM"+Environment.NewLine;
            s += " from vi_material_code_item_all mc" + Environment.NewLine;
            s += " left join MAT_TYP mt on mc.MAT_TYP_ID=mt.MAT_TYP_ID" + Environment.NewLine;
            // The company id is written into the text, and isnull maps a null CPY_ID to -1. For
            // example, iIdCompany = -1 matches rows whose CPY_ID is null or -1.
            s += " where isnull(mc.CPY_ID,-1)=" + iIdCompany.ToString();

            return s;
        }

        public static string GetQueryByMatId(int cpyId, int matId)
        {
            string s = "";
            s += " select" + Environment.NewLine;
            s += " mc.MAT_COD_ID,mc.MAT_COD_NAM, mc.CPY_ID" + Environment.NewLine;
            s += " from vi_material_code_item_all mc" + Environment.NewLine;
            // The caller must supply @companyItemIds as comma-separated text. Rows are kept only
            // when their CPY_ID appears in that list and also equals the inlined cpyId.
            s += " join sp_split_string(@companyItemIds,','  ) as ss on ss.str =  mc.[CPY_ID] " + Environment.NewLine;
            s += " join SP_MATERIAL_PROPERTIES matItem on mc.MAT_COD_ID = matItem.MAT_COD_ID  " + Environment.NewLine;
            s += " join MAT mat on mat.MAT_ID = matItem.MAT_ID " +Environment.NewLine;
            s += " where  mc.CPY_ID = " + cpyId.ToString();
            s += " and mat.MAT_ID = " + matId.ToString();

            return s;
        }

        public static string GetMainQueryForMaterialCodes()
        {
            // Both {0} slots receive ProfileThicknessTolerance. Scrap is computed only when the
            // denominator product is positive and is 0 otherwise. For example, a NED_EQP_CUT_WTH
            // of 0 makes the product 0, so Scrap is 0 with no division. MAT is -1 when no material
            // shares the code's id and company. The text has no WHERE, so callers append one.
            return string.Format(@"SELECT
MAT_COD.MAT_COD_ID AS MAT_COD,
MAT_COD.MAT_COD_NAM AS MAT_COD_NAM,
	isnull((select MAT.MAT_ID from MAT where MAT.MAT_COD_ID = MAT_COD.MAT_COD_ID and  MAT_COD.CPY_ID = MAT.CPY_ID),-1) AS MAT,
	case when((MAT.MAT_WTH + MAT.MAT_THK - NED.NED_WTH + 3 *{0}) * NED.NED_EQP_CUT_WTH * 2 * (NED.NED_WTH + NED.NED_EQP_CUT_WTH) > 0)
	then (NED.NED_WTH * NED.NED_LEN + 2 * NED.NED_EQP_CUT_WTH * (NED.NED_WTH + NED.NED_EQP_CUT_WTH) + 2 * NED.NED_EQP_CUT_WTH * (NED.NED_LEN + 2 * NED.NED_EQP_CUT_WTH)) *
	NED.NED_NBR * 100.0 / ((MAT.MAT_WTH + MAT.MAT_THK - NED.NED_WTH + 3 * {0}) * NED.NED_EQP_CUT_WTH * 2 * (NED.NED_WTH + NED.NED_EQP_CUT_WTH))
	else 0 end as Scrap
FROM NED
LEFT JOIN VI_MATERIAL_CODE_ITEM_ALL MAT_COD ON MAT_COD.MAT_COD_ID = NED.MAT_COD_ID
LEFT JOIN TAS ON TAS.TAS_ID = NED.TAS_ID
LEFT JOIN FAC ON FAC.FAC_ID = NED.FAC_ID
LEFT JOIN NED_NST ON NED_NST.NED_ID = NED.NED_ID
LEFT JOIN MAT ON MAT.MAT_COD_ID = MAT_COD.MAT_COD_ID AND MAT_COD.CPY_ID = MAT.CPY_ID ", ValvoNia.Base.Param.ProfileThicknessTolerance);
        }


        public static string GetQueryForProfile()
        {
            string s = "";
            s += " select" + Environment.NewLine;
            s += " mc.MAT_COD_ID,mc.MAT_COD_NAM, mc.CPY_ID, m.MAT_TYP_ID,mat.MAT_TYPE" + Environment.NewLine;
            s += " from MAT_COD mc" + Environment.NewLine;
            s += " join sp_split_string(@companyItemIds,','  ) as ss on ss.str =  mc.[CPY_ID] " + Environment.NewLine;
            s += " join MAT m on mc.MAT_COD_ID = m.MAT_COD_ID" + Environment.NewLine;
            s += " left join material_type mat on m.MAT_TYP_ID = mat.MAT_TYPE_ID" + Environment.NewLine;
            // The text already ends with a WHERE that keeps only material types whose name
            // contains "tube". Callers extend it with AND.
            s += " where  /*mat.MAT_TYP_ID = @matId  or*/ mat.MAT_TYPE like '%tube%' " + Environment.NewLine;
            return s;
        }

        public static int? GetDefaultMaterialCode(HashSet<NedInfo> bradavanNedInfos)
        {
            DbCommand command;

            // A WHERE clause is appended to the main query, which has none of its own.
            var query = GetMainQueryForMaterialCodes() + Environment.NewLine + "WHERE MAT_COD.CPY_ID = @companyItemId AND  MAT.MAT_ID = @196632";

            command = ConnexionManager.PlmMain.GetCommand(query);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntIntIntFloatListParameter(command, "@nedInfos", bradavanNedInfos);
            // ExecuteScalar returns the first column of the first row, which is the MAT_COD id
            // alias, and -1 is the conversion fallback. Any result of 0 or below becomes null, so
            // a missing row gives null.
            int nbMatCod = command.ExecuteScalar().ToInt32(-1);
            if (nbMatCod <= 0) return null;

            return nbMatCod;
        }

        public static DbCommand GetCommandForMaterialCodes(HashSet<NedInfo> bradavanNedInfos)
        {
            DbCommand command;
            var query = GetMainQueryForMaterialCodes() + Environment.NewLine + "WHERE MAT_COD.CPY_ID = @196637";


            // The command is returned unexecuted, so the caller runs it and reads the main query's
            // columns, including Scrap.
            command = ConnexionManager.PlmMain.GetCommand(query);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntIntIntFloatListParameter(command, "@196650", bradavanNedInfos);
            return command;
        }

        public static DbCommand GetCommandForMaterialCodesAndProfile(HashSet<NedInfo> bradavanNedInfos)
        {
            DbCommand command;
            // The profile query already ends with a WHERE, so this text adds a further condition
            // to it.
            string query = GetQueryForProfile() + Environment.NewLine + "AND mc.CPY_ID = @196718";

            // As above, the cast requires PlmMain to be an MS SQL connection. The NedInfo list is
            // attached before the command is returned unexecuted.
            command = ConnexionManager.PlmMain.GetCommand(query);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntIntIntFloatListParameter(command, "@196422", bradavanNedInfos);

            return command;
        }
    }
}
