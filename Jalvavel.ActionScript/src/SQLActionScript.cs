/*
 * Runs a SQL text as a query and turns its result set into tab-separated message lines. Prepare
 * joins the source lines into one command, attaches the current company id and name as @cpyid and
 * @cpynam only when their names are listed in autoParams, and prepares the command. Run executes
 * it only when a command exists and no errors have been recorded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Jalvavel.ActionScript
{
    internal class SQLActionScript: BaseActionScript
    {
        DbCommand cmd;
        internal SQLActionScript(int id, string title, List<string> sql, string[] autoParams) : base(id, title)
        {
            this.sourceCode = sql;
            this.autoParams = autoParams;
        }

        internal SQLActionScript(int id, string title, List<string> sql) : this(id, title, sql, new string[] { })
        {

        }

        internal override bool Prepare()
        {
            StringBuilder sb = new StringBuilder();
            // Each entry gets a line break so statements split across list entries stay separated
            // in the command text.
            this.sourceCode.ForEach((l) => sb.AppendLine(l));
            this.cmd = NormeLin.ConnexionManager.Default.GetCommand(sb.ToString());
            if (this.autoParams.Any())
            {
                if (this.autoParams.Contains(nameof(AutoParam.CpyId)))
                {
                    NormeLin.ConnexionManager.Default.AddParameter(this.cmd, "@cpyid", System.Data.DbType.Int32, ValvoNia.Base.CurrentCompany.ID);
                }
                if (this.autoParams.Contains(nameof(AutoParam.CpyNam)))
                {
                    NormeLin.ConnexionManager.Default.AddParameter(this.cmd, "@cpynam", System.Data.DbType.String, ValvoNia.Base.CurrentCompany.Name);
                }
            }
            // Preparation failures add every message in the exception's inner chain and return
            // false, which also blocks Run because it requires an empty error list.
            try
            {
                this.cmd.Prepare();
                return true;
            }
            catch (Exception ex)
            {
                do
                {
                    this.errors.Add(ex.Message);
                    ex = ex.InnerException;
                }
                while (ex != null);
                return false;
            }
        }

        internal override void Run()
        {
            if (this.cmd != null)
            {
                // Errors are not cleared in this class, so an error from Prepare or from a
                // previous Run stops every later run.
                if (!this.errors.Any())
                {
                    try
                    {
                        DataTable dt = new DataTable();
                        string delim = "";
                        using (DbDataReader r = cmd.ExecuteReader())
                        {
                            dt.Load(r);
                        }
                        // The first message is the header, e.g. columns Id and Name give Id, a
                        // tab, then Name.
                        string columnNames = "";
                        foreach (DataColumn col in dt.Columns)
                        {
                            columnNames += delim + col.ColumnName;
                            delim = "\t";
                        }
                        this.messages.Add(columnNames);
                        if (dt.Rows.Count > 0)
                        { foreach (DataRow row in dt.Rows)
                            {
                                // Row values are joined through their string forms in column
                                // order, lining up with the header.
                                this.messages.Add(String.Join("\t", row.ItemArray));
                            }
                        }
                        else
                        {
                            // An empty result still yields the header line followed by this
                            // marker.
                            this.messages.Add("No rows.");
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        do
                        {
                            this.errors.Add(ex.Message);
                            ex = ex.InnerException;
                        }
                        while (ex != null);
                    }
                }
            }
        }
    }
}
