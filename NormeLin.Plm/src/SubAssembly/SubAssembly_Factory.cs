
/*
 * Loads product-relation rows into SubAssembly_Table objects, either through named stored
 * procedures or through SELECT text built here, and writes edited tables back with Save. Every
 * load hands over or replaces one static data adapter, and Save reuses whatever adapter the latest
 * load left there, so a table should be saved before another load runs. GetForPartView picks one
 * of four queries by whichever id is not -1, and returns null after logging any failure.
 */
namespace NormeLin.Plm.SubAssembly
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Data.Common;

    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;

    #endregion Using Directives

    public static class SubAssembly_Factory
    {
        #region Fields

        /// <summary>
        /// This field is shared by every method and every caller, and each load overwrites it. Save
        /// depends on it holding the adapter that produced the table being saved.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        #endregion Fields

        #region Methods

        /// <summary>
        /// The adapter is passed by ref so the connection can replace the shared one, and the
        /// update procedure is given along with the read procedure.
        /// </summary>
        public static SubAssembly_Table GetByPceId(int pceId)
        {
            return new SubAssembly_Table(ConnexionManager.PlmMain.GetSPById(GammaStoredProcedures.ProductRelation_GetByPceId, GammaStoredProcedures.ProductRelation_UpdatePceId, pceId, ref dataAdapter));
        }
        /// <summary>
        /// The argument named pceId is the id given to the PreId procedure.
        /// </summary>
        public static SubAssembly_Table GetByPreId(int pceId)
        {
            return new SubAssembly_Table(ConnexionManager.PlmMain.GetSPById(GammaStoredProcedures.ProductRelation_GetByPreId, GammaStoredProcedures.ProductRelation_UpdatePreId, pceId, ref dataAdapter));
        }

        public static SubAssembly_Table GetAll()
        {
            return new SubAssembly_Table(ConnexionManager.PlmMain.GetSPAll(GammaStoredProcedures.ProductRelation_GetAll, ref dataAdapter));
        }

        /// <summary>
        /// Only one branch runs, checked in the order pceId, assId, dwgId and then comId, with -1
        /// meaning not given; for example, pceId -1, assId 5 and dwgId 9 use only the assembly
        /// query. A null cnxObject falls back to ConnexionManager.Plm(fromArchive).
        /// </summary>
        public static SubAssembly_Table GetForPartView(int comId, int dwgId, int assId, int pceId, bool fromArchive = false, ConnectionFlavorBase cnxObject=null)
        {
            if(cnxObject==null)
                cnxObject = ConnexionManager.Plm(fromArchive);
            SP_DataTable sTable = null;
            DbCommand dbCom = null;

            string sql = "";

            if (pceId != -1)
            {
                sql += "SELECT DISTINCT"+Environment.NewLine;
                sql += "PRE.PRE_ID,"+Environment.NewLine;
                if (Param.GestionRevision)
                    sql += "PRE.PREASS_REV,"+Environment.NewLine;
                sql += "PRE.PCE_ID,"+Environment.NewLine;
                sql += "PRE.PRE_ORD,"+Environment.NewLine;
                sql += "ASS.XASS_ID,"+Environment.NewLine;
                // The text after the column is added only when assId is positive; with assId 0 the
                // column is just "ASS.pce_id".
                sql += string.Format("ASS.pce_id {1}, PRE.ASS_ID,", pceId, string.Format("= @iAssId {0}", assId).If(assId > 0));
                sql += Environment.NewLine;
                if (Param.GestionRevision)
                    sql += "ASS.ASSREV_ID,"+Environment.NewLine;
                // The sort key is the upper-cased drawing number with L appended when ASS_LGT is
                // not 0: DWG_NO ab12 with ASS_LGT 3 gives AB12L, and with ASS_LGT 0 it gives AB12.
                sql += "UPPER( (ASS.DWG_NO || CASE WHEN ASS.ASS_LGT = 0 THEN '' ELSE 'L' END )) ASS_SORT_ORD,"+Environment.NewLine;
                sql += "ASS.XASS_ID as ASS_ind"+Environment.NewLine;
                dbCom = cnxObject.GetCommand(sql);
                cnxObject.AddParameter(dbCom, "iPceId", DbType.Int32, pceId);
            }
            else if (assId != -1)
            {
                sql += "SELECT DISTINCT" + Environment.NewLine;
                sql += "PRE.PRE_ID," + Environment.NewLine;
                if (Param.GestionRevision)
                    sql += "PRE.PREASS_REV," + Environment.NewLine;
                sql += "PRE.PCE_ID," + Environment.NewLine;
                sql += "PRE.PRE_ORD," + Environment.NewLine;
                sql += "ASS.XASS_ID," + Environment.NewLine;
                // The outer format uses only {1}, so neither the leading nor the trailing assId
                // argument reaches the text; with pceId 12 the inner part is "= @iPceId 12".
                sql += string.Format("ASS.pce_id {1}, PRE.ASS_ID,", assId, string.Format("= @iPceId {0}", pceId).If(pceId > 0), assId) + Environment.NewLine;
                if (Param.GestionRevision)
                {
                    sql += "ASS.ASSREV_ID," + Environment.NewLine;
                    sql += "PRO.PRO_ID," + Environment.NewLine;
                }
                sql += "UPPER( (ASS.DWG_NO || CASE WHEN ASS.ASS_LGT = 0 THEN '' ELSE 'L' END )) ASS_SORT_ORD" + Environment.NewLine;
                // The left outer joins keep the assembly row even when no relation or product
                // matches, and the PRE and PRO columns then come back null.
                sql += "FROM XASSEMBLY_TABLE ASS LEFT OUTER JOIN PRODUCT_RELATION_TABLE PRE ON (PRE.PCE_ID = ass.ASS_ID) LEFT OUTER JOIN PRODUCT_TABLE PRO ON PRO.PRO_ID = ass.PRO_ID WHERE ASS.ASS_ID = @ASS_ID" + Environment.NewLine;

                dbCom = cnxObject.GetCommand(sql);
                cnxObject.AddParameter(dbCom, "ASS_ID", DbType.Int32, assId);
            }
            else if (dwgId != -1)
            {
                sql += "SELECT DISTINCT" + Environment.NewLine;
                sql += "PRE.PRE_ID," + Environment.NewLine;
                if (Param.GestionRevision)
                    sql += "PRE.PREASS_REV," + Environment.NewLine;
                sql += "PRE.PCE_ID," + Environment.NewLine;
                sql += "PRE.PRE_ORD," + Environment.NewLine;
                sql += string.Format("ASS.pce_id {1}, PRE.ASS_ID,", dwgId, string.Format("= @iPceId {0}", pceId).If(pceId > 0)) + Environment.NewLine;
                sql += "MEF.MEF_MASS_AMOUNT As PCE_AMT," + Environment.NewLine;
                sql += "ASS.XASS_ID," + Environment.NewLine;
                if (Param.GestionRevision)
                {
                    sql += "ASS.ASSREV_ID," + Environment.NewLine;
                    sql += "MEF.MEF_ID," + Environment.NewLine;
                }
                sql += "UPPER( (ASS.DWG_NO || CASE WHEN ASS.ASS_LGT = 0 THEN '' ELSE 'L' END )) ASS_SORT_ORD" + Environment.NewLine;
                // These inner joins keep only marks on the drawing that have both a relation row
                // and an assembly row.
                sql += "FROM MEF_MARK_TABLE MEF INNER JOIN PRODUCT_RELATION_TABLE PRE ON MEF.PCE_ID = PRE.PRE_ID INNER JOIN XASSEMBLY_TABLE ASS ON PRE.PCE_ID = ASS.ASS_ID WHERE MEF.DWG_ID = @DWG_ID" + Environment.NewLine;
                dbCom = cnxObject.GetCommand(sql);
                cnxObject.AddParameter(dbCom, "DWG_ID", DbType.Int32, dwgId);
            }
            else
            {
                sql += "SELECT DISTINCT" + Environment.NewLine;
                sql += "PRE.PRE_ID," + Environment.NewLine;
                if (Param.GestionRevision)
                    sql += "PRE.PREASS_REV," + Environment.NewLine;
                sql += "PRE.PCE_ID," + Environment.NewLine;
                sql += "PRE.PRE_ORD," + Environment.NewLine;
                // Both filter columns follow the same inner-format pattern as the other branches,
                // one for pceId and one for assId, under the aliases FilterOppositeValue and
                // FilterOppositeValue1.
                sql += string.Format("PRE.PCE_ID {0} as FilterOppositeValue, PRE.ASS_ID {1} as FilterOppositeValue1, PRE.ASS_ID,", string.Format("= @iPceId {0}", pceId).If(pceId > 0), string.Format("= @iAssId {0}", assId).If(assId > 0)) + Environment.NewLine;
                sql += "ASS.XASS_ID," + Environment.NewLine;
                if (Param.GestionRevision)
                    sql += "ASS.ASSREV_ID," + Environment.NewLine;
                sql += "UPPER( (ASS.DWG_NO || CASE WHEN ASS.ASS_LGT = 0 THEN '' ELSE 'L' END )) ASS_SORT_ORD" + Environment.NewLine;
                sql += "FROM XASSEMBLY_TABLE ASS INNER JOIN PRODUCT_RELATION_TABLE PRE ON PRE.PCE_ID = ASS.ASS_ID WHERE ASS.COM_ID = @DWG_Id" + Environment.NewLine;

                dbCom = cnxObject.GetCommand(sql);
                // The parameter named DWG_Id carries comId and filters on ASS.COM_ID.
                cnxObject.AddParameter(dbCom, "DWG_Id", DbType.Int32, comId);
            }
            try
            {
                // The field is assigned only after the call returns, so if the call throws, the
                // previous adapter stays in place for Save.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCom, ref sTable);
                // The two key columns are made writable so callers can reassign a relation's piece
                // and assembly. If a column is missing, Columns returns null and the access
                // throws, which the catch turns into a null result.
                sTable.Columns["PCE_ID"].ReadOnly = false;
                sTable.Columns["ASS_ID"].ReadOnly = false;
                return new SubAssembly_Table(sTable);
            }
            catch (Exception ex)
            {
                // Every loading failure ends here: it is logged, and the caller gets null instead
                // of an exception.
                Log.WriteLog(ex, "SubAssembly_Factory.GetForPartView", "", false);
                return null;
            }
        }

        /// <summary>
        /// The mef id is written into the WHERE clause as its digits rather than bound as a
        /// parameter. The adapter kept for Save is the one for this two-column query.
        /// </summary>
        public static SubAssembly_Table GetVirtualForMefId(int mefId)
        {
            SP_DataTable sTable = null;
            string sqlData;
            sqlData = "SELECT DISTINCT" + Environment.NewLine;
            sqlData += "PRE.ASS_LGT," + Environment.NewLine;
            sqlData += "PRE.VIRTUAL_ASS_QTE" + Environment.NewLine;
            sqlData += "FROM MEF_MARK_TABLE MEF" + Environment.NewLine;
            sqlData += "INNER JOIN PRODUCT_RELATION_TABLE PRE ON MEF.PCE_ID = PRE.PRE_ID" + Environment.NewLine;
            sqlData += "WHERE MEF.MEF_ID = " + mefId.ToString();
           
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlData, ref sTable);

            return new SubAssembly_Table(sTable);


        }

        /// <summary>
        /// Same columns, joins and filter as GetVirtualForMefId; only the line layout of the text
        /// differs.
        /// </summary>
        public static SubAssembly_Table GetForMefId(int mefId)
        {
            SP_DataTable sTable = null;
            string sqlData;
            sqlData = "SELECT DISTINCT PRE.ASS_LGT,PRE.VIRTUAL_ASS_QTE" + Environment.NewLine;
            sqlData += "FROM MEF_MARK_TABLE MEF" + Environment.NewLine;
            sqlData += "INNER JOIN PRODUCT_RELATION_TABLE PRE ON MEF.PCE_ID = PRE.PRE_ID" + Environment.NewLine;
            sqlData += "WHERE MEF.MEF_ID = " + mefId.ToString();
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlData, ref sTable);
            return new SubAssembly_Table(sTable);
        }




        /// <summary>
        /// Looks for another relation of the same piece, excluding iPreId. It returns the row only
        /// when exactly one such row exists, and null for none or several. It also replaces the
        /// shared adapter.
        /// </summary>
        public static DataRow GetDataRowByPceIdAndPreId(int iPceId, int iPreId)
        {
            DbCommand dbCom;
            string sql = "SELECT pce_id,pre_id,preass_qtE,PREASS_REV FROM PRODUCT_RELATION_TABLE WHERE pre_id != @iPreId AND pce_id =@iPceId";
            SP_DataTable dtb = null;
            dbCom = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(dbCom, "iPceId", DbType.Int32, iPceId);
            ConnexionManager.PlmMain.AddParameter(dbCom, "iPreId", DbType.Int32, iPreId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCom, ref dtb);
            if (dtb.Rows.Count == 1)
                return dtb.Rows[0];
            return null;

        }

        /// <summary>
        /// Save uses the adapter left by the latest load, not one tied to tblSubAssembly, so the
        /// table passed in must come from that load.
        /// </summary>
        public static void Save(SubAssembly_Table tblSubAssembly)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblSubAssembly);
        }

        #endregion Methods
    }
}
