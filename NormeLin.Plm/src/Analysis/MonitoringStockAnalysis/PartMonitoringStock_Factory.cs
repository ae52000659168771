/*
 * Builds one SQL statement out of text fragments, binds its parameters and loads the result into a
 * typed PartMonitoringStock_Table. The statement has two sections. The first section switches
 * clauses on idContract, contract, idWorkstation and conditionProfile. The second section is
 * mostly fixed, with a few choices made on contract alone. Optional parameters are bound under the
 * same tests that add the clauses using them. The data adapter from each load goes into a static
 * field, so every call overwrites it. Any exception is logged and then rethrown to the caller.
 */
namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Common;

    using NormeLin;
    using Jalvavel.Logic.Objects;
    using ValvoNia.Base;
    using ValvoNia.Base.Data;


    public static class PartMonitoringStock_Factory
    {
        /// <summary>
        /// Shared by every caller and replaced on each call, so it only ever holds the adapter from
        /// the most recent load.
        /// </summary>
        private static DbDataAdapter solvevan = default(DbDataAdapter);

        #region " GetCuttingPartFeedBackStats"

        /// <summary>
        /// cpyId and both dates are always bound. idContract and idWorkstation take effect only
        /// when they are greater than zero. contract picks between alternative fragments.
        /// conditionProfile is spliced as raw text between two fixed fragments whenever it differs
        /// from string.Empty, and that includes null, which concatenates as nothing.
        /// </summary>
        public static NormeLin.Plm.Analysis.MonitoringStockAnalysis.PartMonitoringStock_Table GetCuttingPartFeedBackStats(int cpyId, System.DateTime dtStart, System.DateTime dtEnd, int idContract, bool contract, int idWorkstation, System.String conditionProfile)
        {
            try
            {
                DbCommand dbCommand = default(DbCommand);
                SP_DataTable pt = null;
                // The text starts empty and grows only by appending, so the order of the appends
                // below is the order of the final statement.
                var sql = string.Empty;

                #region "déclaration de la reqûete sql"
                // Each fragment is followed by Environment.NewLine, which keeps adjacent fragments
                // from running together into one token.
                sql += MyModel.DataRowVirginField(2191331) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2191260) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2191103) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2190380) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2191022) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2190468) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2190368) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2191055) + Environment.NewLine;
                // A positive idContract adds a fragment, plus a second one when contract is true;
                // with idContract 0 both are skipped whatever contract holds.
                if (idContract > 0)
                {
                    sql += MyModel.DataRowVirginField(2191220) + Environment.NewLine;
                    if (contract)
                    {
                        sql += MyModel.DataRowVirginField(2191036) + Environment.NewLine;
                    }
                }
                sql += MyModel.DataRowVirginField(2190975) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2190929) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2194713) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2194687) + Environment.NewLine;
                // The same gate again, but here contract picks one of two fragments: idContract 5
                // with contract false adds the else fragment, and idContract 0 adds neither.
                if (idContract > 0)
                {
                    if (contract)
                    {
                        sql += MyModel.DataRowVirginField(2194652) + Environment.NewLine;
                    }
                    else
                    {
                        sql += MyModel.DataRowVirginField(2194613) + Environment.NewLine;
                    }
                }
                // Added only for a positive id, which matches the binding of the workstation
                // parameter further down, so text and parameters stay paired.
                if (idWorkstation > 0)
                {
                    sql += MyModel.DataRowVirginField(2194531) + Environment.NewLine;
                }
                // The caller's text sits between two fixed fragments with no escaping; an empty
                // string skips the whole line.
                if (conditionProfile != string.Empty)
                {
                    sql += MyModel.DataRowVirginField(2194496) + conditionProfile + MyModel.DataRowVirginField(2194524) + Environment.NewLine;
                }
                // Ends the first section; the part section follows immediately in the same command
                // text.
                sql += MyModel.DataRowVirginField(2194464) + Environment.NewLine;
                #endregion



                /******************** PART STATS ********************/

                #region "CREATION DE LA PARTIE PART"

                sql += MyModel.DataRowVirginField(2195382) + Environment.NewLine;
                // These two keys also open the first section, so both sections begin with the same
                // text.
                sql += MyModel.DataRowVirginField(2191103) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2190380) + Environment.NewLine;
                // The integer literals 1 and 7 are concatenated as the text "1" and "7" directly
                // after their fragments.
                sql += MyModel.DataRowVirginField(2195228) + 1 + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2195374) + 7 + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2195447) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2195395) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2191022) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2195397) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2195357) + Environment.NewLine;
                // In this section the choice depends on contract alone, not on idContract.
                if (contract)
                {
                    sql += MyModel.DataRowVirginField(2195178) + Environment.NewLine;
                }
                else
                {
                    sql += MyModel.DataRowVirginField(2195165) + Environment.NewLine;
                }
                sql += MyModel.DataRowVirginField(2190368) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2175013) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2174977) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2175967) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2175888) + Environment.NewLine;
                // One more fragment is added only when contract is true; there is no alternative
                // when it is false.
                if (contract)
                {
                    sql += MyModel.DataRowVirginField(2175830) + Environment.NewLine;
                }
                sql += MyModel.DataRowVirginField(2175722) + Environment.NewLine;

                // From here to the end of the section every fragment is unconditional.
                sql += MyModel.DataRowVirginField(2213451) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2198962) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2251136) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2251049) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2198843) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2198772) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2199310) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2247574) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2175681) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2175659) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2247193) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2248097) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2198701) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2199424) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2198916) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2198864) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2247499) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2247469) + Environment.NewLine;
                sql += MyModel.DataRowVirginField(2177100) + Environment.NewLine;
                #endregion

                // The command is created from the finished text, so no fragment can be added after
                // this point.
                dbCommand = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(dbCommand, MyModel.DataRowVirginField(2198748), DbType.Int32, cpyId);
                // Both date bounds go in as strings formatted with the same pattern key, so they
                // always share one format.
                ConnexionManager.PlmMain.AddParameter(dbCommand, MyModel.DataRowVirginField(2198740), DbType.String, dtStart.ToString(MyModel.DataRowVirginField(2175688)));
                ConnexionManager.PlmMain.AddParameter(dbCommand, MyModel.DataRowVirginField(2175718), DbType.String, dtEnd.ToString(MyModel.DataRowVirginField(2175688)));
                // These two bindings repeat the greater-than-zero tests used when building the
                // text, and each parameter exists only when its clause does.
                if (idContract > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(dbCommand, MyModel.DataRowVirginField(2256876), DbType.Int32, idContract);
                }
                if (idWorkstation > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(dbCommand, MyModel.DataRowVirginField(2256685), DbType.Int32, idWorkstation);
                }

                // pt is passed by ref and filled by the call; the adapter that comes back replaces
                // the static one.
                solvevan = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref pt, false, false);
                // Clears ReadOnly on one named column so callers can write to it; if that column
                // is absent, the indexer returns null, and the resulting exception is logged and
                // rethrown below.
                pt.Columns[MyModel.DataRowVirginField(2256970)].ReadOnly = false;

                return new PartMonitoringStock_Table(pt);
            }
            catch (Exception ex)
            {
                // throw with no operand keeps the original stack trace after logging.
                ValvoNia.Base.Log.WriteLog(ex, "zzz Pb", "", false);
                throw;
            }
        }

        #endregion
    }
}
