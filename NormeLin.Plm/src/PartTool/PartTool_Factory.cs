/*
 * Builds SQL queries on the ooPartTool table, sometimes joined to ooPce, ooPceItem, AffairOrder,
 * dcArticle or NestBar, and runs them through ConnexionManager.PlmMain. Two methods return the
 * open data reader as is. The others wrap the filled SP_DataTable in a PartTool_Table. Methods
 * that fill a table through the connection store the adapter it hands back in the shared static
 * oDataAdapterSql, so that field holds the adapter of whichever such query ran last. Several
 * methods also set a primary key on the table before wrapping it, which lets callers find rows by
 * those columns.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cn;
using NormeLin.Plm.PartView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.PartTool
{
    public static partial class PartTool_Factory
    {
        #region Variables
        /// <summary>
        /// Overwritten by every table-filling call in this class, so a caller that needs the
        /// adapter of a given query must use it before the next factory call.
        /// </summary>
        private static DbDataAdapter oDataAdapterSql;
        #endregion

        /// <summary>
        /// Returns the reader unread, so the caller owns it and must close it. There is one row per
        /// link row in ooPartTool, with no DISTINCT, so the same tooling id can appear more than
        /// once.
        /// </summary>
        public static DbDataReader GetReaderTolIdForPart(int iIdPart)
        {
            DbCommand oCommandSql;
            DbDataReader oDataReaderSql;
            string sSql = "";
            sSql += "SELECT ooPartTool.IdTooling ";
            sSql += "FROM ooPartTool ";
            sSql += "WHERE ooPartTool.IdPceTool = @IdPce ";

            oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

            ConnexionManager.PlmMain.AddParameter(oCommandSql, "@IdPce", DbType.Int32, iIdPart);


            oDataReaderSql = ConnexionManager.PlmMain.GetReader(oCommandSql);

            return oDataReaderSql;
        }

        public static DbDataReader GetReaderTolIdUseInPartTool(int iIdTooling)
        {
            DbCommand oCommandSql;
            DbDataReader oDataReaderSql;
            string sSql = "";
            // DISTINCT keeps one row per part even when several link rows tie that part to the
            // same tooling.
            sSql += "SELECT DISTINCT ooPartTool.IdPceTool ";
            sSql += "FROM ooPartTool ";
            sSql += "WHERE ooPartTool.IdTooling = @IdTooling ";

            oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

            ConnexionManager.PlmMain.AddParameter(oCommandSql, "@IdTooling", DbType.Int32, iIdTooling);


            oDataReaderSql = ConnexionManager.PlmMain.GetReader(oCommandSql);

            return oDataReaderSql;
        }

        public static PartTool_Table GetAll()
        {
            string sSql = GetSqlReadAll();
            // GetSPAll hands its adapter back through the out argument straight into the shared
            // field.
            SP_DataTable oDataTable = ConnexionManager.PlmMain.GetSPAll(sSql, out oDataAdapterSql);
            PartTool_Table poTable = new PartTool_Table(oDataTable);

            return poTable;
        }

        public static PartTool_Table GetByPceId(int iIdPart, bool bTri, bool fromArchive = false)
        {
            // The filtering, sorting and archive choice all happen in GetDataTableByPceId; this
            // method only wraps its table.
            return new PartTool_Table(GetDataTableByPceId(iIdPart, bTri, fromArchive));
        }

        /// <summary>
        /// Get part of PartList Id
        /// </summary>
        public static PartTool_Table GetByPartViewTable(SortableBindingList<PartView_Row> PartViewRowList)
        {
            String sSql = "";
            SP_DataTable PartViewTable = null;
            // AddPart
            String PceIdList = "AND ooPce.MainOF_ID IN (";
            for (int i = 0; i < PartViewRowList.Count; i++)
            {
                // Puts a comma before every id except the first, so no trailing comma is left
                // before the closing parenthesis.
                if (i != 0)
                {
                    PceIdList += ",";
                }
                PceIdList += PartViewRowList[i].PCE_ID.ToString();
            }
            PceIdList += ")";

            sSql += "SELECT ";
            sSql += "       ooPceItem.IT_UID,";
            sSql += "       ooPceItem.ITEM_NICKNAME,";
            sSql += "       ooPceItem.IT_REVISION_NICKNAME, ";
            sSql += "       ooPartTool.IdTooling, ";
            sSql += "       ooPce.PComType as IdType, ";
            sSql += "       ooPce.* ";
            sSql += "FROM ooPce ";
            // LEFT JOINs keep ooPce rows that have no item, order or tooling link. A part linked
            // to several toolings comes back once per link.
            sSql += "LEFT JOIN ooPceItem ON ooPceItem.ID = ooPce.ID ";
            sSql += "LEFT JOIN AffairOrder ON AffairOrder.AF_ORDERKEY = ooPce.MainOF_ID ";
            sSql += "LEFT JOIN ooPartTool ON ooPartTool.IdPceTool = ooPce.ID ";
            // PceIdList already starts with "AND", so it is appended straight after the company
            // condition.
            sSql += "WHERE IdCompany = @IdCmp  " + PceIdList + "";
            sSql += "AND TC_WATERMARK != 'Import non définit'  ";


            DbCommand oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

            ConnexionManager.PlmMain.AddParameter(oCommandSql, "@IdCmp", DbType.Int32, CurrentCompany.ID);

            oDataAdapterSql = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommandSql, out PartViewTable);

            // The generated IN fragment is kept on the table so the same part filter stays
            // available with the rows it produced.
            return new PartTool_Table(PartViewTable) { PceIdList = PceIdList };
        }

        public static PartTool_Table GetByPceIdList(IEnumerable<int> pceIdList, bool joinTooling = false)
        {
            string sSql;
            DbCommand oCommandSql;
            SP_DataTable PartViewTable = null;

            // Placeholder {0} takes the extra ooPceItem columns and {1} takes the matching join;
            // the If(joinTooling) calls decide whether each is inserted. A negative IdPceTool also
            // matches on its absolute value, so for the list {5} rows with IdPceTool 5 and -5 are
            // both returned.
            sSql = string.Format(
                "SELECT ooPartTool.* {0} " +
                "FROM ooPartTool {1} " +
                "WHERE " +
                "    (ooPartTool.IdPceTool IN (SELECT Value FROM @IntList) " +
                "         OR (ooPartTool.IdPceTool < 0 AND ABS(ooPartTool.IdPceTool) IN (SELECT Value FROM @IntList))) ",
                ", ooPceItem.VOL, ooPceItem.VOL_CONTOUR, ooPceItem.SURFACE, ooPceItem.SURFACE_CONTOUR,ooPceItem.DENSITY, ooPceItem.IT_FILE_EXT".If(joinTooling),
                " LEFT JOIN ooPceItem on ooPceItem.ID=ooPartTool.IdTooling".If(joinTooling)
                );

            oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

            // The ids go in as one list parameter that the query reads as a table with a Value
            // column, so the SQL text stays the same whatever the list length.
            ConnexionManager.PlmMain.AddIntListParameter(oCommandSql, "@IntList", pceIdList);

            oDataAdapterSql = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommandSql, out PartViewTable);

            return new PartTool_Table(PartViewTable);
        }
        public static PartTool_Table GetForImport(int iNoImport)
        {
            try
            {
                #region VAriable
                String sSql;
                DbCommand oCommandSql;
                #endregion Variable

                // Selecting ptl.*, pce.*, aff.* and art.* can return columns with the same name
                // from several tables.
                sSql = "SELECT ";
                sSql += " ptl.*, ";
                sSql += " pce.*, ";
                sSql += " aff.*, ";
                sSql += " art.* ";
                sSql += "FROM ooPartTool ptl ";
                sSql += "LEFT JOIN ooPCE pce ON ptl.IdPceTool = pce.ID ";
                sSql += "LEFT JOIN AffairOrder aff ON pce.MainOF_ID = aff.AF_ORDERKEY ";
                sSql += "LEFT JOIN dcArticle art ON aff.AF_ARTICLEID = art.TC_ORDERKEY ";
                // Testing aff.AF_NOIMPORT in WHERE drops parts that have no matching order, so the
                // LEFT JOIN to AffairOrder acts as an inner join here.
                sSql += "WHERE IdCompany = @IdCmp AND aff.AF_NOIMPORT =  @NoImport ";

                oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

                ConnexionManager.PlmMain.AddParameter(oCommandSql, "@IdCmp", DbType.Int32, CurrentCompany.ID);
                ConnexionManager.PlmMain.AddParameter(oCommandSql, "@NoImport", DbType.Int32, iNoImport);

                oDataAdapterSql = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommandSql, out var oDataTable, false, false);

                PartTool_Table poReturn = new PartTool_Table(oDataTable);

                return poReturn;
            }
            catch
            {
                throw;
            }
        }
        public static PartTool_Table GetByMefId(int mefId)
        {
            // A positive mefId filters on the MefId column alone. Zero or a negative value returns
            // every ooPartTool row of the current company that joins to an ooPce row.
            var filterMef = mefId > 0;
            String sSql;
            DbCommand oCommandSql;

            SP_DataTable oReturnTable = null;

            sSql = "SELECT * ";
            sSql += "FROM ooPartTool ";
            if (filterMef)
            {
                sSql += string.Format("WHERE ooPartTool.{0} =  @mef ", PieceProgressField.MefId);
            }
            else
            {
                // SELECT * with this join also brings back the ooPce columns.
                sSql += "JOIN ooPCE ON ooPartTool.IdPceTool =  ooPce.ID ";
                sSql += "WHERE ooPartTool.IdCompany = @Idcmp ";
            }

            oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

            if (filterMef)
            {
                ConnexionManager.PlmMain.AddIntParameter(oCommandSql, "@mef", mefId);
            }
            else
            {
                ConnexionManager.PlmMain.AddIntParameter(oCommandSql, "@Idcmp", CurrentCompany.ID);
            }
            oDataAdapterSql = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommandSql, out oReturnTable, false, false);
            // MefId plus ID becomes the key, so setting it fails if the result holds a repeated
            // pair of those values.
            oReturnTable.PrimaryKey = new DataColumn[] { oReturnTable.Columns[PieceProgressField.MefId.ToString()], oReturnTable.Columns["ID"] };

            PartTool_Table poReturn = new PartTool_Table(oReturnTable);


            return poReturn;
        }

        /// <summary>
        /// Obtient la PartTool pour la mise à jour de la progression des pièces.
        /// </summary>
        public static PartTool_Table GetForProcessingList(HashSet<Tuple<int, int>> pcsId)
        {
            String sSql;
            DbCommand oCommandSql;

            SP_DataTable oReturnTable = null;

            sSql = "SELECT * ";
            sSql += "FROM ooPartTool ";
            // The row-value IN compares each (MefId, EquipId) pair against the pairs in the list
            // parameter. The HashSet argument means each pair is sent only once.
            sSql += "WHERE IdCompany = @cmp AND (MefId, EquipId)  IN (SELECT * FROM @bradavan)";
                        
            oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

            ConnexionManager.PlmMain.AddIntIntListParameter(oCommandSql, "@bradavan", pcsId);
            ConnexionManager.PlmMain.AddParameter(oCommandSql, "@cmp", DbType.Int32, CurrentCompany.ID);

            oDataAdapterSql = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommandSql, out oReturnTable, false, false);

            // Keying on the same pair lets callers find a row by its MefId and EquipId.
            oReturnTable.PrimaryKey = new DataColumn[] { oReturnTable.Columns["MefId"], oReturnTable.Columns["EquipId"] };

            PartTool_Table poReturn = new PartTool_Table(oReturnTable);


            return poReturn;
        }
        public static PartTool_Table ActivePartToolCutOutlineByMef(int mefId)
        {
            String sSql;
            DbCommand oCommandSql;

            SP_DataTable oReturnTable = null;
            sSql = "SELECT ptl.* ";
            // The Flags tests below sit in WHERE, so rows with no matching NestBar fail them and
            // are dropped despite the LEFT JOIN.
            sSql += string.Format("FROM ooPartTool ptl LEFT JOIN NestBar n ON ptl.nestBarId =  n.{0} WHERE  ptl.IdCompany = @cmp AND ptl.MefId = @mef AND ", NestBarField.Id);
            // traitement cutoutline
            sSql += string.Format("(n.Flags & {0} = {1}) AND ", (int)NestBarPartFlags.IsLaser, (int)NestBarPartFlags.IsLaser);
            sSql += string.Format("(n.Flags & {0} = {1}) AND ", (int)NestBarPartFlags.IsSteel, (int)NestBarPartFlags.IsSteel);
            sSql += string.Format("(n.Flags & {0} = 0) AND ", (int)NestBarPartFlags.IsNonFoldable);
            sSql += string.Format("(n.Flags & {0} = 0) AND ", (int)NestBarPartFlags.LongLine);
            sSql += string.Format("(n.Flags & {0} = {1}) AND ", (int)NestBarPartFlags.HasInClientContourPath, (int)NestBarPartFlags.HasInClientContourPath);
            // Only rows whose IdType is one of these three values are kept.
            sSql += "(IdType = 0 OR IdType = 2 OR IdType = 7)";
            oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

            ConnexionManager.PlmMain.AddIntParameter(oCommandSql, "@mef", mefId);
            ConnexionManager.PlmMain.AddParameter(oCommandSql, "@cmp", DbType.Int32, CurrentCompany.ID);

            oDataAdapterSql = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommandSql, out oReturnTable, false, false);
            // The key is the column named by ConnectionBase.BusinessTemp_IdField, which must be
            // present in the ptl.* result for the lookup to find it.
            oReturnTable.PrimaryKey = new DataColumn[] { oReturnTable.Columns[ConnectionBase.BusinessTemp_IdField] };

            return new PartTool_Table(oReturnTable);
        }

        public static PartTool_Table GetPartToolSubBar(int mefId)
        {
            String sSql;
            DbCommand oCommandSql;

            SP_DataTable oReturnTable = null;
            sSql = "SELECT ptl.* ";
            sSql += "FROM ooPartTool ptl WHERE IdCompany=@Idcmp AND ";
            // Unlike GetByMefId, this method has no special case for a zero or negative mefId; the
            // value is always compared directly.
            sSql += "( MefId =  @mef) ";
            oCommandSql = ConnexionManager.PlmMain.GetCommand(sSql);

            ConnexionManager.PlmMain.AddIntParameter(oCommandSql, "@mef", mefId);
            ConnexionManager.PlmMain.AddIntParameter(oCommandSql, "@Idcmp", CurrentCompany.ID);

            oDataAdapterSql = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommandSql, out oReturnTable, false, false);
            // Setting the MefId and EquipId key fails if two rows of this MefId share an EquipId.
            oReturnTable.PrimaryKey = new DataColumn[] { oReturnTable.Columns["MefId"], oReturnTable.Columns["EquipId"] };

            PartTool_Table poReturn = new PartTool_Table(oReturnTable);


            return poReturn;
        }


    }
}
