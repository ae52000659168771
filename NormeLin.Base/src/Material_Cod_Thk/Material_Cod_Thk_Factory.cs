/*
 * Reads and writes the links between material codes and thicknesses in the material_cod_thk table
 * through ConnexionManager.PlmMain, and wraps each result in a Material_Cod_Thk_Table. Every fetch
 * except GetQueryByMatCodId and the delete and count calls stores its data adapter in the shared
 * static field wb, and Save writes changes back through that same adapter. So a table should be
 * saved before any other fetch in this class replaces wb. Several query methods catch every
 * exception and return null, so callers must check for null.
 */
using System.Data;
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NormeLin.Base.Material_Cod_Thk
{


    public static class Material_Cod_Thk_Factory
    {

        /// <summary>
        /// Shared by all methods and overwritten by each fetch; Save uses whichever adapter the
        /// most recent fetch left here.
        /// </summary>
        static DbDataAdapter wb;

        /// <summary>
        /// Renvoi tous les liens MatCodeId-Thickness
        /// </summary>
        /// <returns></returns>
        public static Material_Cod_Thk_Table GetAll()
        {
            return new Material_Cod_Thk_Table(ConnexionManager.PlmMain.GetSPAll("material_cod_thk", ref wb));

        }


        /// <summary>
        /// Renvoi un element a partir Id
        /// </summary>
        /// <param name="iIdMaterialCodThk"></param>
        /// <returns></returns>
        public static Material_Cod_Thk_Table GetById(int iIdMaterialCodThk)
        {
            return new Material_Cod_Thk_Table(ConnexionManager.PlmMain.GetSPById("MCTH_ID", "Material_Cod_Thk", iIdMaterialCodThk, ref wb));

        }



        public static Material_Cod_Thk_Table GetTblEmpty()
        {
            // The id -1 is passed to get no rows, only the table layout. That layout comes from
            // material_cod_thk.
            return new Material_Cod_Thk_Table(ConnexionManager.PlmMain.GetSPById("material_cod_thk", "MCTH_ID", -1, ref wb));
        }


        /// <summary>
        /// Returns the thickness links whose material code belongs to company cpyId; null on any
        /// failure.
        /// </summary>
        public static Material_Cod_Thk_Table GetByCpyId(int cpyId)
        {
            try
            {
                DbCommand cmd = null;
                var dt = new SP_DataTable();
                // Only MCN.* is selected, so the result has just the material_cod_thk columns; the
                // join to material_cod_nom filters on the company and adds no columns.
                string query = "SELECT MCN.* FROM [material_cod_thk] MCN" + Environment.NewLine;
                query += "          INNER JOIN material_cod_nom MAT_COD_LNK ON MCN.MAT_COD_ID = MAT_COD_LNK.MAT_COD_ID" + Environment.NewLine;
                query += "                                                 AND MAT_COD_LNK.CPY_ID = @CPY_ID" + Environment.NewLine;


                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpy_id", DbType.Int32, cpyId);
                wb = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                // Lets rows added locally with AddMatCodThk, which set no MCTH_ID, be accepted by
                // this table.
                dt.Columns["MCTH_ID"].AllowDBNull = true;
                return new Material_Cod_Thk_Table(dt);

            }
            catch (Exception ex)
            {
                return null;
            }
        }



        /// <summary>
        /// Returns one row per distinct thickness for company cpyId, with the material code name,
        /// density, material id and material name joined in; null on any failure.
        /// </summary>
        public static Material_Cod_Thk_Table GetWithFirstMaterialByThickness( int cpyId)
        {
            try
            {
                DbCommand cmd = null;
                Material_Cod_Thk_Table dtDest = null;
                var dt = new SP_DataTable();

                // ROW_NUMBER restarts for each MCTH_THK value and counts in MCTH_ID order, and the
                // outer filter keeps ROW_ID = 1. For example, if thickness 18 has rows with
                // MCTH_ID 5 and 9, only the row with id 5 is returned. Thicknesses whose material
                // code has no MaterialCod_Prc or Material row drop out of the inner joins.
                var query = @"SELECT * FROM (" + Environment.NewLine +
                            "  SELECT MCTH.[MCTH_ID]" + Environment.NewLine +
                            "      ,MCTH.[MAT_COD_ID]" + Environment.NewLine +
                            "      ,MCTH.[MCTH_THK]" + Environment.NewLine +
                            "      ,MCN.[MAT_COD_NAM]" + Environment.NewLine +
                            "      ,MCN.[MAT_COD_DENSITY] " + Environment.NewLine +
                            "      ,MAT_COD_PRC.[MAT_ID] " + Environment.NewLine +
                            "      ,MAT.[MAT_NAM]" + Environment.NewLine +
                            "      ,ROW_NUMBER() OVER (" + Environment.NewLine +
                            "          PARTITION BY MCTH_THK" + Environment.NewLine +
                            "          ORDER BY MCTH_ID" + Environment.NewLine +
                            "      ) AS ROW_ID" + Environment.NewLine +
                            "  FROM dbo.Material_Cod_Thk MCTH" + Environment.NewLine +
                            "  INNER JOIN dbo.Material_Cod_Nom MCN  ON MCTH.MAT_COD_ID = MCN.MAT_COD_ID" + Environment.NewLine +
                            "  INNER JOIN dbo.MaterialCod_Prc MAT_COD_PRC ON MCN.MAT_COD_ID = MAT_COD_PRC.MAT_COD_ID" + Environment.NewLine +
                            "  INNER JOIN dbo.Material MAT ON MAT_COD_PRC.MAT_ID= MAT.MAT_ID" + Environment.NewLine +
                            "  WHERE MCN.CPY_ID = @CPY_ID" + Environment.NewLine +
                            ") AS T" + Environment.NewLine +
                            "WHERE ROW_ID = 1" + Environment.NewLine +
                            "ORDER BY MAT_COD_NAM";
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpy_id", DbType.Int32, cpyId);
                wb = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dtDest = new Material_Cod_Thk_Table(dt);
                // The key is (MAT_ID, MCTH_THK). At most one row per thickness survives the query,
                // so this pair cannot repeat in the result.
                dtDest.SetPrimaryKey( new string[] { "MAT_ID", "MCTH_THK" }); 
                return dtDest;
            }
            catch (Exception ex)
            {
                return null;
            }
        }



        /// <summary>
        /// Recupere les liens d'un MaterialCode avec son nom
        /// </summary>
        /// <param name="matCodId"></param>
        /// <returns></returns>

        public static Material_Cod_Thk_Table GetByMatCodId(int matCodId)
        {
            try
            {
                DbCommand cmd = null;
                var dt = new SP_DataTable();
                // Adds MAT_COD_NAM to the material_cod_thk columns, so
                // Material_Cod_Thk_Row.MAT_COD_NAM has data for this result.
                string query = string.Concat(@"SELECT MATERIAL_COD_THK.*, MCN.MAT_COD_NAM FROM [material_cod_thk] MATERIAL_COD_THK ", Environment.NewLine);
                query += "          INNER JOIN material_cod_nom MCN ON MCN.MAT_COD_ID = MATERIAL_COD_THK.MAT_COD_ID " + Environment.NewLine;
                query += "                                            AND MATERIAL_COD_THK.MAT_COD_ID = @MAT_COD_ID" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@mat_cod_id", DbType.Int32, matCodId);
                wb = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Material_Cod_Thk_Table(dt);

            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns the links whose thickness falls within a tolerance of any value in thicknesses
        /// and whose material code is tied, in WTB_WOOD_TYPE_BASE, to company cpyId and one of the
        /// materials in matIds; null on any failure.
        /// </summary>
        public static Material_Cod_Thk_Table GetByMatIds(int cpyId, HashSet<int> matIds, HashSet<double> thicknesses)
        {
            try
            {
                DbCommand cmd = null;
                Material_Cod_Thk_Table dtDest = null;
                var dt = new SP_DataTable();
                // Each thickness becomes a "(value)" row of a VALUES list built into the SQL text.
                // An empty set gives "VALUES ()", which fails and returns null. Values are
                // written with the invariant culture.
                var thkLines = string.Join(", ", thicknesses.Select(thk => string.Format(CultureInfo.InvariantCulture, "({0})", thk)));
                // The match uses ABS difference against ProfileThicknessTolerance, not equality.
                // With a tolerance of 0.1, a requested 18 matches a stored 18.05 but not 18.2. A
                // stored row within tolerance of two requested values is joined, and so returned,
                // once for each of them.
                var query = @"SELECT [MCTH_ID]
      ,[MAT_COD_ID]
      ,[MCTH_THK]
  FROM [dbo].[Material_Cod_Thk]
  INNER JOIN (VALUES " + thkLines + Environment.NewLine + ") ThkTable(ThkMM) ON ABS([MCTH_THK] - ThkMM) < @ThkTolerance" + Environment.NewLine;
                query += "   WHERE MAT_COD_ID IN (SELECT " + Environment.NewLine;
                query += "		MAT_COD_ID " + Environment.NewLine;
                query += "		FROM WTB_WOOD_TYPE_BASE" + Environment.NewLine;
                query += "  WHERE CPY_ID = @CPY_ID AND " + Environment.NewLine;
                query += " MAT_ID IN ( SELECT * FROM @IntList) )" + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPY_ID",cpyId);
                // matIds is sent as the list parameter read by the IN (SELECT * FROM @IntList)
                // clause.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@IntList", matIds);
                ConnexionManager.PlmMain.AddParameter(cmd, "@ThkTolerance", DbType.Double, ValvoNia.Base.Param.ProfileThicknessTolerance);
                wb = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dtDest = new Material_Cod_Thk_Table(dt);
                return dtDest;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Builds and returns SQL text only; nothing is run and wb is not touched. The id is an
        /// int, so only its digits enter the text, and the rows come ordered by thickness.
        /// </summary>
        public static string GetQueryByMatCodId(int matCodId)
        {
            return @"select * from material_cod_thk where mat_cod_id = " +
                matCodId.ToString() +
                @" ORDER BY MCTH_THK";
        }





        /// <summary>
        /// Deletes every row of Material_Cod_Thk in the database; no table passed to Save is
        /// affected.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("Material_Cod_Thk");
        }


        /// <summary>
        /// Counts every row in Material_Cod_Thk, for all companies.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("Material_Cod_Thk");
        }


  

        /// <summary>
        /// Writes pending changes through wb, so the table should come from the most recent fetch
        /// in this class.
        /// </summary>
        public static void Save(Material_Cod_Thk_Table tblMaterial_Cod_Thk)
        {
            ConnexionManager.PlmMain.SaveTable(wb, tblMaterial_Cod_Thk);
        }
    }







}
