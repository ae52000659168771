/*
 * Employee_Table is the table of Employee_Row rows: it finds an employee by badge, and it extends
 * the insert, update and delete SQL built by the base Table class for linked site and calendar id
 * lists. For each non-empty list, insert and update append a block that creates or empties a
 * session temp table, then attach the ids as a list parameter with the same name. Delete removes
 * TK_USER_SITE rows before the base delete runs. SetDescription gives the base class its table
 * name, key and columns, saving goes through Employee_Factory, and ApplyTimeDispatching splits
 * extra seconds across a day's rows.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Employee
{
    /// <summary>
    /// Data representation for a Table
    /// </summary>
    public partial class Employee_Table : Table<Employee_Row>
    {
        /// <summary>
        /// Constructor for the Employee_Table class
        /// </summary>
        public Employee_Table(SP_DataTable dt) : base(dt) { }
        /// <summary>
        /// Constructor for the Employee_Table class
        /// </summary>
        public Employee_Table() { }

        /// <summary>
        /// Search a Employee by badge
        /// </summary>
        /// <param name="badge">Badge of the employee</param>
        /// <returns>Employee</returns>
        public Employee_Row FindByBadge(string badge)
        {
            // Single quotes are doubled so the badge stays one literal in the filter, e.g. O'Neil
            // becomes [BADGE] = 'O''Neil'; a null badge is formatted as nothing between the
            // quotes.
            View<Employee_Row> rows = this.GetView(string.Format("[BADGE] = '{0}'", badge == null ? null : badge.Replace("'", "''")));
            // Returns the first matching row, or null when the view is null or has no rows;
            // duplicate badges are not reported.
            if (rows != null && rows.Count > 0)
            {
                return rows[0];
            }
            return null;
        }
        /// <summary>
        /// Create the DbCommand instance for inserting a row
        /// </summary>
        /// <param name="row">Row to insert.</param>
        /// <returns>Initialized DbCommand instance</returns>
        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            // The base command is extended only when the row wraps a typed Row; otherwise it is
            // returned unchanged.
            DbCommand result = base.BuildInsertCommand(row);

            if (row.Row != null)
            {
                string qs = result.CommandText;

                #region Linked sites
                qs += System.Environment.NewLine;
                if (row.Row.ContainProperty(nameof(Employee_Row.SITE_ID_BRADAVAN)))
                {
                    // The id list is only read when the row exposes the property; a null or empty
                    // list adds no temp-table block and no parameter.
                    int[] listSite = Employee_Factory.GetIdList(row.Row as Employee_Row, nameof(Employee_Row.SITE_ID_BRADAVAN));

                    if (listSite != null && listSite.Length > 0)
                    {
                        qs += System.Environment.NewLine;
                        // The existence test lets the same session run the command again: the
                        // table is created the first time and emptied after that.
                        qs += "if Object_ID('tempdb.dbo.#LINK_SITE', 'U') is null" + System.Environment.NewLine;
                        qs += "    create table #LINK_SITE (ID int)" + System.Environment.NewLine;
                        qs += "else" + System.Environment.NewLine;
                        qs += "    delete from #LINK_SITE" + System.Environment.NewLine;
                        qs += Environment.NewLine;
                        // The parameter name matches the temp table name so the list is bound to
                        // the block just added.
                        ConnexionManager.PlmMain.AddIntListParameter(result, "LINK_SITE", listSite);
                    }
                }
                #endregion

                #region Linked calendars
                // Same pattern as the sites, with a separate temp table name.
                if (row.Row.ContainProperty(nameof(Employee_Row.CLN_ID_BRADAVAN)))
                {
                    int[] listCln = Employee_Factory.GetIdList(row.Row as Employee_Row, nameof(Employee_Row.CLN_ID_BRADAVAN));

                    if (listCln != null && listCln.Length > 0)
                    {
                        qs += System.Environment.NewLine;
                        qs += "if Object_ID('tempdb.dbo.#LINK_CLN', 'U') is null" + System.Environment.NewLine;
                        qs += "    create table #LINK_CLN (ID int)" + System.Environment.NewLine;
                        qs += "else" + System.Environment.NewLine;
                        qs += "    delete from #LINK_CLN" + System.Environment.NewLine;
                        qs += Environment.NewLine;
                        ConnexionManager.PlmMain.AddIntListParameter(result, "LINK_CLN", listCln);
                    }
                }
                #endregion

                qs += System.Environment.NewLine;
                // Placed last so @ID gets the identity from the preceding insert; the temp tables
                // created in between have no identity column.
                qs += "set @ID = SCOPE_IDENTITY()" + System.Environment.NewLine;

                result.CommandText = qs;
            }

            return result;
        }
        /// <summary>
        /// Create the DbCommand instance for updating a row
        /// </summary>
        /// <param name="row">Row to update.</param>
        /// <returns>Initialized DbCommand instance</returns>
        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            // The base class may return null when no column changed, so every later step has to
            // allow for a null command.
            DbCommand result = base.BuildUpdateCommand(row);
            if (row.Row != null)
            {
                int[] link_Site = null;
                int[] link_Cln = null;
                bool bSite = false;
                bool bCln = false;

                // Starts empty when there is no base command, so that the final text can hold only
                // the temp-table blocks.
                string strFillCommand = string.Empty;
                if (result != null)
                {
                    strFillCommand = result.CommandText;
                }

                #region Site persmissions
                if (row.Row.ContainProperty(nameof(Employee_Row.SITE_ID_BRADAVAN)))
                {
                    // The site list is only processed when IsFieldUpdate returns true for the
                    // field, so unchanged links add nothing to the command.
                    if (IsFieldUpdate(row, nameof(Employee_Row.SITE_ID_BRADAVAN)))
                    {
                        strFillCommand += System.Environment.NewLine;
                        link_Site = Employee_Factory.GetIdList(row.Row as Employee_Row, nameof(Employee_Row.SITE_ID_BRADAVAN));
                        if (link_Site != null)
                        {
                            if (link_Site.Length > 0)
                            {
                                bSite = true;

                                strFillCommand += System.Environment.NewLine;
                                // These names end in _UP and differ from the insert names, so the
                                // two commands never share temp table names.
                                strFillCommand += "if Object_ID('tempdb.dbo.#LINK_SITE_UP', 'U') is null" + System.Environment.NewLine;
                                strFillCommand += "    create table #LINK_SITE_UP (ID int)" + System.Environment.NewLine;
                                strFillCommand += "else" + System.Environment.NewLine;
                                strFillCommand += "    delete from #LINK_SITE_UP" + System.Environment.NewLine;
                                strFillCommand += Environment.NewLine;
                            }
                        }
                    }
                }
                #endregion

                #region Calandar Permission
                if (row.Row.ContainProperty(nameof(Employee_Row.CLN_ID_BRADAVAN)))
                {
                    if (IsFieldUpdate(row, nameof(Employee_Row.CLN_ID_BRADAVAN)))
                    {
                        strFillCommand += System.Environment.NewLine;
                        link_Cln = Employee_Factory.GetIdList(row.Row as Employee_Row, nameof(Employee_Row.CLN_ID_BRADAVAN));
                        if (link_Cln != null)
                        {
                            if (link_Cln.Length > 0)
                            {
                                bCln = true;

                                strFillCommand += System.Environment.NewLine;
                                strFillCommand += "if Object_ID('tempdb.dbo.#LINK_CLN_UP', 'U') is null" + System.Environment.NewLine;
                                strFillCommand += "    create table #LINK_CLN_UP (ID int)" + System.Environment.NewLine;
                                strFillCommand += "else" + System.Environment.NewLine;
                                strFillCommand += "    delete from #LINK_CLN_UP" + System.Environment.NewLine;
                                strFillCommand += Environment.NewLine;
                            }
                        }
                    }
                }
                #endregion

                // When neither list produced a block, the text built above, including any stray
                // newlines, is discarded and the base result is returned as is.
                if (bCln || bSite)
                {
                    if (result == null)
                    {
                        // A command made only of link blocks gets no @ID from the base class, so
                        // the key is bound here from the row's ID column, with 0 passed as the
                        // ToInt32 fallback.
                        result = ConnexionManager.PlmMain.GetCommand(strFillCommand);
                        ConnexionManager.PlmMain.AddIntParameter(result, "ID", ((DataRow)row)["ID"].ToInt32(0));
                    }
                    else
                    {
                        // The base update statements stay first and the link blocks follow them in
                        // the same batch.
                        result.CommandText = strFillCommand;
                    }

                    // List parameters are attached only after CommandText is final, and only for
                    // the lists that produced a block.
                    if (bCln)
                    {
                        ConnexionManager.PlmMain.AddIntListParameter(result, "LINK_CLN_UP", link_Cln);
                    }

                    if (bSite)
                    {
                        ConnexionManager.PlmMain.AddIntListParameter(result, "LINK_SITE_UP", link_Site);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Set the descriptive informations about the table (needed to the row to determine its properties and methods)
        /// </summary>
        protected override void SetDescription()
        {
            // The table name and id field are what the base class uses when it builds its SQL.
            nomTable = "Employee";
            sChampId = "ID";
            // Only these names become ordinary columns; ID is declared as the key and the audit
            // columns are declared separately below.
            CreateColumn("BADGE",
                         "FNAME",
                         "LNAME",
                         "MAIL",
                         "LOGIN",
                         "PWD",
                         "LANG",
                         "ROLE",
                         "PERM_BRADAVAN",
                         "EMP_GRP",
                         "ACTIVE",
                         "MES_CFG",
                         "MES_NBR",
                         "MFA_PHONE");
            CreateKey(new string[] { "ID" });
            CreateStandardColumn(new string[] { "CPY_ID", "DATC", "DATM", "CPY_CODE" });
        }
        /// <summary>
        /// Save the row to the database by calling the appropriate methode of the factory
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving goes through the factory rather than through the base implementation.
            Employee_Factory.Save(this);
        }

        /// <summary>
        /// Splits extraSeconds among the rows with a positive COM_ID on dayNum, in proportion to
        /// each row's COM_DUR; other rows are left untouched.
        /// </summary>
        public void ApplyTimeDispatching(double extraSeconds, int dayNum)
        {
            if (this.Count > 0)
            {
                // The same filter is used for the total and for the loop, so the shares always add
                // up to extraSeconds when the total is nonzero.
                double totalCompDur = this.Where(emp => emp.COM_ID.ToInt32(0) > 0 && emp.DAYNUM.ToInt32(0) == dayNum).Sum(emp => emp.COM_DUR.ToDouble(0));
                foreach (Employee_Row emp in this.Where(emp => emp.COM_ID.ToInt32(0) > 0 && emp.DAYNUM.ToInt32(0) == dayNum))
                {
                    // Example: durations 60 and 180 with 40 extra seconds give a total of 240, so
                    // the shares are 10 and 30; a zero total sets every share to 0 rather than
                    // dividing by zero.
                    emp.COM_EXTRA_DUR = totalCompDur == 0 ? 0 : emp.COM_DUR.ToDouble(0) / totalCompDur * extraSeconds;
                }
            }
        }

        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            // A null base command is returned unchanged, with no link cleanup added.
            DbCommand cmd = base.BuildDeleteCommand(row);
            StringBuilder sql;
            if (cmd != null)
            {
                sql = new StringBuilder();

                // Runs before the base delete and reuses its @ID parameter, so the employee's site
                // links are removed before the employee row.
                sql.AppendLine("DELETE FROM TK_USER_SITE WHERE USR_ID = @ID " + System.Environment.NewLine);
                sql.AppendLine(cmd.CommandText);

                cmd.CommandText = sql.ToString();
            }

            return cmd;
        }
    }
}
