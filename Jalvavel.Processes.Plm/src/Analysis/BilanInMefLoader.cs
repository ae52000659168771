/*
 * Runs two stored-procedure queries built from the run's analysis filter and collects their result
 * tables into the caller's dictionary. Each query takes the same path: the factory builds a
 * command, its connection is opened if closed, ConnexionManager.PlmMain fills an SP_DataTable, and
 * the table is stored under a fixed key. Timestamped console lines bracket each query. Both
 * queries share the currentCommand field, so after the run it holds the second command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NormeLin;
using NormeLin.Plm.Analysis.BilanAnalysis;
using System.Data.SqlClient;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class BilanInMefLoader : BilanAnalysisLoader
    {
        public override string Name
        {
            get
            {
                return abc.lch(0x2CC19);
            }
        }

        public override string Text
        {
            get
            {
                return abc.lch(0x2CC2A);
            }
        }

        /// <summary>
        /// dicResults is passed by ref so it can be created here when the caller passes null;
        /// entries with the same keys are overwritten.
        /// </summary>
        protected override void SpecificRun(ref Dictionary<string, DataTable> dicResults)
        {
            Console.WriteLine(string.Format(abc.lch(0x2CC3B), DateTime.Now));
            this.currentCommand = BilanAnalysisFactory.GetInMefBilan(base.runParam.Args.AnalysisFilterObject);
            // When the factory returns null, this query is skipped and no entry is written for it.
            if (this.currentCommand != null)
            {
                // Only a Closed connection is opened; any other state is left as it is.
                if (this.currentCommand.Connection.State == ConnectionState.Closed)
                {
                    this.currentCommand.Connection.Open();
                }
                SP_DataTable table = null;
                try
                {
                    // Here two false flags are passed, while the second query's call uses the
                    // method's default arguments.
                    ConnexionManager.PlmMain.GetSPTableEtDataAdapter(this.currentCommand, out table, false, false);
                }
                catch (Exception exception)
                {
                    // On failure the exception is logged and table stays null, so null is still
                    // stored under the key.
                    base.OnLog(exception, "");
                }
                if (dicResults == null)
                {
                    dicResults = new Dictionary<string, DataTable>();
                }
                dicResults[abc.lch(0x2C3E5)] = table;
            }
            Console.WriteLine(string.Format(abc.lch(0x2C3F4), DateTime.Now));
            Console.WriteLine(string.Format(abc.lch(0x2C3BD), DateTime.Now));
            this.currentCommand = BilanAnalysisFactory.GetInMefBilanMefList(base.runParam.Args.AnalysisFilterObject);
            if (this.currentCommand != null)
            {
                if (this.currentCommand.Connection.State == ConnectionState.Closed)
                {
                    this.currentCommand.Connection.Open();
                }
                SP_DataTable table2 = null;
                try
                {
                    ConnexionManager.PlmMain.GetSPTableEtDataAdapter(this.currentCommand, out table2);
                }
                catch (Exception exception2)
                {
                    base.OnLog(exception2, "");
                }
                // The null check is repeated because the first query may have been skipped,
                // leaving the dictionary uncreated.
                if (dicResults == null)
                {
                    dicResults = new Dictionary<string, DataTable>();
                }
                dicResults[abc.lch(0x2C367)] = table2;
            }
            Console.WriteLine(string.Format(abc.lch(0x2C308), DateTime.Now));
        }
    }
}
