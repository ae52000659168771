/*
 * Reads workstation rows by employee, company, site, tool or brand. Each method builds a SQL
 * string from the table and column names held by the Dal singletons and binds its inputs as named
 * parameters. Methods that take a connection use ConnexionManager.PlmMain when it is null, and
 * GetByTolId and GetByBrandAndType use PlmMain directly. Table results are filled into an
 * SP_DataTable through GetSPTableEtDataAdapter, whose return value goes into aav, and wrapped in a
 * Ws_Table. GetByTolId and GetByBrandAndType log any exception and return null instead of
 * throwing.
 */
using System;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Ws
{
    public static partial class Ws_Factory
    {
        #region Methods
        /// <summary>
        /// Returns the WsId of the workstation with this wsId that belongs to empId and sits on a
        /// site with cpyId, leaving out NwSite workstations. The -1 defaults are bound as they are
        /// and are not treated as wildcards, so omitting wsId or cpyId filters on -1.
        /// </summary>
        public static int GetByEmpIdAndCpyId(int empId, int cpyId = -1, int wsId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            string sql = "";

            {
                sql += "SELECT " + Ws_Dal.Instance.WsId.NameSql + " ";

                sql += "FROM " + Ws_Dal.Instance.TableName + " ";
                // Joins the workstation table to the site table on WsSitId so that the site's
                // CpyId can be filtered on further down.
                sql += Join.INNER_JOIN(Ws_Dal.Instance.TableName, Ws_Dal.Instance.WsSitId.NameSql, Wt_Site_Dal.Instance.TableName, Wt_Site_Dal.Instance.WsSitId.NameSql);
                sql += "WHERE " + Ws_Dal.Instance.EmpId.NameSql + " = @EmpId ";

                sql += "AND " + Ws_Dal.Instance.WsId.NameSql + " = @WsId ";

                // The perf type goes into the SQL text as its integer value rather than as a bound
                // parameter.
                sql += "AND " + Ws_Dal.Instance.WsPerfTypeId.NameSql + " <> " + ((int)PerfTypeEn.NwSite) + " ";

                sql += "AND " + Wt_Site_Dal.Instance.CpyId.NameSql + " = @CpyId ";
            }

            DbCommand cmd = cnxObject.GetCommand(sql);


            // Binding relies on the NameSql values matching the literal @EmpId, @CpyId and @WsId
            // placeholders written above.
            cnxObject.AddIntParameter(cmd, Ws_Dal.Instance.EmpId.NameSql, empId);

            cnxObject.AddIntParameter(cmd, Wt_Site_Dal.Instance.CpyId.NameSql, cpyId);

            cnxObject.AddIntParameter(cmd, Ws_Dal.Instance.WsId.NameSql, wsId);


            // ExecuteScalar reads the first column of the first row, so only one id comes back
            // even if several rows match. The result is converted by ToInt32 with 0 as its
            // argument.
            return cmd.ExecuteScalar().ToInt32(0);
        }
        #endregion Methods

        #region Public Methods
        /// <summary>
        /// Returns every workstation row of empId except NwSite ones, with each row's WsSitCode
        /// from the joined site table added as an extra column.
        /// </summary>
        public static Ws_Table GetByEmployeeIdWithSites(int empId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tableRef = null;

            string sql = "";

            {
                sql += "SELECT " + Ws_Dal.Instance.TableName + ".*" + ", " + Wt_Site_Dal.Instance.WsSitCode.NameSql + " ";

                sql += "FROM " + Ws_Dal.Instance.TableName + " ";
                // Both tables carry WsSitId, so every column in the join and filters is qualified
                // with its table name.
                sql += "INNER JOIN " + Wt_Site_Dal.Instance.TableName + " ON " + Ws_Dal.Instance.TableName + "." + Ws_Dal.Instance.WsSitId.NameSql + " = " + Wt_Site_Dal.Instance.TableName + "." + Wt_Site_Dal.Instance.WsSitId.NameSql + " ";

                sql += "WHERE " + Ws_Dal.Instance.TableName + "." + Ws_Dal.Instance.EmpId.NameSql + " = @EmpId ";
                sql += "AND " + Ws_Dal.Instance.TableName + "." + Ws_Dal.Instance.WsPerfTypeId.NameSql + " <> " + ((int)PerfTypeEn.NwSite) + " ";
            }

            DbCommand cmd = cnxObject.GetCommand(sql);

            cnxObject.AddParameter(cmd, Ws_Dal.Instance.EmpId.NameSql, System.Data.DbType.Int32, empId);

            // tableRef is filled through the ref argument, and that table is what gets wrapped and
            // returned.
            aav = cnxObject.GetSPTableEtDataAdapter(cmd, ref tableRef);

            return new Ws_Table(tableRef);
        }

        public static Ws_Table GetByCompanyId(int empId, int cpyId, ConnectionFlavorBase cnxObject = null, bool withImage = false, bool withFbkLastIds = false)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tableRef = null;

            // The command comes from the GetCommandForOperationWs overload that takes a company
            // id, with the image and last-id switches passed through.
            DbCommand cmd = GetCommandForOperationWs(cpyId, true, withImage, withFbkLastIds, false, cnxObject);

            aav = cnxObject.GetSPTableEtDataAdapter(cmd, ref tableRef);

            return new Ws_Table(tableRef);
        }

        public static Ws_Table GetByEmployeeIdAndCompanyId(int empId, int cpyId, ConnectionFlavorBase cnxObject = null, bool withImage = false, bool withFbkLastIds = false)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tableRef = null;

            // The command comes from the GetCommandForOperationWs overload that takes both
            // employee and company ids.
            DbCommand cmd = GetCommandForOperationWs(empId, cpyId, true, withImage, withFbkLastIds, false, cnxObject);

            aav = cnxObject.GetSPTableEtDataAdapter(cmd, ref tableRef);

            return new Ws_Table(tableRef);
        }

        /// <summary>
        /// Returns distinct workstations of empId whose perf type is Site, MultiSiteVirtual or
        /// ExteWorkshop and which have a machine bound to tool tolCor, but only when empId is
        /// linked to company cpyId.
        /// </summary>
        public static Ws_Table GetByEmployeeIdAndCompanyIdAndTool(int empId, int cpyId, int tolCor, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tableRef = null;

            string sql = "";

            {
                sql += "SELECT DISTINCT " + Ws_Dal.Instance.TableName + ".*" + ", " + Wt_Site_Dal.Instance.WsSitCode.NameSql + " ";

                // The five comma-listed tables form a cross product that the WHERE conditions
                // below narrow down; DISTINCT collapses the duplicate rows this product can
                // produce.
                sql += "FROM " + Ws_Dal.Instance.TableName + " , " + Cn_Binding_Dal.Instance.TableName + " , " + Cpy_Table_Dal.Instance.TableName + " , " + Cpy_Emp_Dal.Instance.TableName + " , " + Emp_Primary_Table_Dal.Instance.TableName + " ";

                sql += "INNER JOIN " + Wt_Site_Dal.Instance.TableName + " ON " + Ws_Dal.Instance.TableName + "." + Ws_Dal.Instance.WsSitId.NameSql + " = " + Wt_Site_Dal.Instance.TableName + "." + Wt_Site_Dal.Instance.WsSitId.NameSql + " ";

                // Joining machines on WsId lets each workstation be matched to Cn_Binding rows
                // through MacId further down.
                sql += "INNER JOIN " + Wt_Machine_Dal.Instance.TableName + " ON " + Ws_Dal.Instance.TableName + "." + Ws_Dal.Instance.WsId.NameSql + " = " + Wt_Machine_Dal.Instance.TableName + "." + Ws_Dal.Instance.WsId.NameSql + " ";

                sql += "WHERE " + Ws_Dal.Instance.TableName + "." + Ws_Dal.Instance.EmpId.NameSql + " = @Emp_Id ";

                sql += "AND " + Ws_Dal.Instance.WsPerfTypeId.NameSql + " in (" + ((int)PerfTypeEn.Site) + "," + ((int)PerfTypeEn.MultiSiteVirtual) + "," + ((int)PerfTypeEn.ExteWorkshop) + ")";

                sql += "AND " + Cn_Binding_Dal.Instance.TableName + "." + Cn_Binding_Dal.Instance.TolCor.NameSql + " = @Tol_Cor ";
                sql += "AND " + Wt_Machine_Dal.Instance.TableName + "." + Wt_Machine_Dal.Instance.MacId.NameSql + " = " + Cn_Binding_Dal.Instance.TableName + "." + Wt_Machine_Dal.Instance.MacId.NameSql + " ";

                // These three conditions require an entry in Cpy_Emp that links company cpyId to
                // the same employee as the workstation.
                sql += "AND " + Cpy_Table_Dal.Instance.TableName + "." + Cpy_Table_Dal.Instance.CpyId.NameSql + " = @Cpy_Id ";

                sql += "AND " + Cpy_Emp_Dal.Instance.TableName + "." + Cpy_Emp_Dal.Instance.CpyId.NameSql + " = " + Cpy_Table_Dal.Instance.TableName + "." + Cpy_Table_Dal.Instance.CpyId.NameSql + " ";
                sql += "AND " + Cpy_Emp_Dal.Instance.TableName + "." + Cpy_Emp_Dal.Instance.EmpId.NameSql + " = " + Emp_Primary_Table_Dal.Instance.TableName + "." + Emp_Primary_Table_Dal.Instance.EmpId.NameSql + " ";
                sql += "AND " + Emp_Primary_Table_Dal.Instance.TableName + "." + Emp_Primary_Table_Dal.Instance.EmpId.NameSql + " = @Emp_Id ";
            }

            DbCommand cmd = cnxObject.GetCommand(sql);

            // The parameter names are literal strings matching @Tol_Cor, @Cpy_Id and @Emp_Id.
            // @Emp_Id appears twice in the SQL but is bound once.
            cnxObject.AddParameter(cmd, "Tol_Cor", System.Data.DbType.Int32, tolCor);

            cnxObject.AddParameter(cmd, "Cpy_Id", System.Data.DbType.Int32, cpyId);

            cnxObject.AddParameter(cmd, "Emp_Id", System.Data.DbType.Int32, empId);

            aav = cnxObject.GetSPTableEtDataAdapter(cmd, ref tableRef);


            return new Ws_Table(tableRef);
        }

        /// <summary>
        /// Returns the distinct workstation ids linked to tool tolId through the Lk_Ws_Tol table,
        /// as a Ws_Table holding only the WsId column.
        /// </summary>
        public static Ws_Table GetByTolId(int tolId)
        {
            try
            {
                string sql = "";
                DbCommand cmd;
                SP_DataTable tableRef = null;
                Ws_Table table;


                sql += ConstValues.SPACE + "SELECT DISTINCT " + Ws_Dal.Instance.WsId.NameSql + ConstValues.SPACE;
                sql += ConstValues.SPACE + "FROM " + Ws_Dal.Instance.TableName  + Join.INNER_JOIN(Ws_Dal.Instance.TableName, Ws_Dal.Instance.WsId.NameSql, Lk_Ws_Tol_Dal.Instance.TableName)+ ConstValues.SPACE;
                sql += ConstValues.SPACE + "WHERE " + Lk_Ws_Tol_Dal.Instance.TableName + ConstValues.DOT + Lk_Ws_Tol_Dal.Instance.TolId.Name + ConstValues.SPACE + " = @TOL_ID";

                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                ConnexionManager.PlmMain.AddParameter(cmd, "TOL_ID", System.Data.DbType.String, tolId);

                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tableRef);

                table = new Ws_Table(tableRef);

                return table;
            }
            catch (Exception ex)
            {
                // Any failure is logged and turned into a null return, so callers must handle
                // null.
                Log.WriteLog(ex, "[GetAllWs] ", "", false);
                return null;
            }
        }

        /// <summary>
        /// Returns workstations whose CNC boards belong to the given brand, optionally narrowed to
        /// one CNC type.
        /// </summary>
        public static Ws_Table GetByBrandAndType(int brand, int cncType = -1)
        {
            SP_DataTable tableRef = null;
            try
            {
                string sql = "";

                // GET_TABLE_NAME receives the comma-listed table names. The WHERE conditions that
                // follow link brand to board and board to workstation.
                sql += SqlMng.GET_TABLE_NAME(Ws_Dal.Instance.TableName + "," + Cn_Brand_Dal.Instance.TableName + "," + Cn_Board_Dal.Instance.TableName) + ConstValues.SPACE;
                sql += ConstValues.SPACE + "Where " + Cn_Brand_Dal.Instance.TableName + ConstValues.DOT + Cn_Brand_Dal.Instance.CnBrdId.NameSql + " = " + Cn_Board_Dal.Instance.TableName + ConstValues.DOT + Cn_Board_Dal.Instance.CnBrdId.NameSql + ConstValues.SPACE;
                sql += ConstValues.SPACE + "AND " + Cn_Board_Dal.Instance.TableName + ConstValues.DOT + Cn_Board_Dal.Instance.WsId.NameSql + " = " + Ws_Dal.Instance.TableName + ConstValues.DOT + Ws_Dal.Instance.WsId.NameSql + ConstValues.SPACE;
                sql += ConstValues.SPACE + "AND " + Cn_Brand_Dal.Instance.TableName + ConstValues.DOT + Cn_Brand_Dal.Instance.CnBrdId.NameSql + " = @" + Cn_Brand_Dal.Instance.CnBrdId.NameSql + ConstValues.SPACE;

                // This check and the one before binding must stay in step, because @BRD_CNT is in
                // the SQL only when its parameter is added. For example, cncType -1 applies no
                // type filter, while 0 or more adds the condition and binds the value.
                if (cncType >= 0)
                {
                    sql += ConstValues.SPACE + "AND " + Cn_Brand_Dal.Instance.TableName + ConstValues.DOT + Cn_Brand_Dal.Instance.CnBrdCnTId.NameSql + "= @BRD_CNT";
                }

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);

                ConnexionManager.PlmMain.AddParameter(cmd, Cn_Brand_Dal.Instance.CnBrdId.NameSql, System.Data.DbType.Int32, brand);

                if (cncType >= 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "BRD_CNT", System.Data.DbType.Int32, cncType);
                }

                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tableRef);

                return new Ws_Table(tableRef);
            }
            catch (Exception ex)
            {
                // As in GetByTolId, errors are logged and a null result is returned.
                Log.WriteLog(ex, "[GetWsBrandType]", "", false);
                return null;
            }
        }
        #endregion Public Methods
    }
}
