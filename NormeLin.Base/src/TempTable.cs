/*
 * Builds, once per application domain, an ordered array of T-SQL statements that create local
 * temporary tables (the # prefix) and their indexes. The tables are translation work tables, an ID
 * list and a code list, followed by the table definitions from Edition.ReportTableList. The static
 * constructor fills the array before first use, and GetTempTableList hands it out so callers get
 * the statements in the order they must run.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base
{
    public class TempTable
    {
        /// <summary>
        /// Each CREATE INDEX entry comes after the CREATE TABLE of its table, so running the
        /// entries out of order would index a table that does not exist yet.
        /// </summary>
        private static readonly string[] _tempTableList;
        static TempTable()
        {
            List<string> result = new List<string>();
            result.Add("CREATE TABLE [#X_TRAD_SN](" + "[ID]            [float] NOT NULL," + "[LANGUE]        [int] NOT NULL," + "[NOM]           [nvarchar](250) NOT NULL," + "[FENAME]        [nvarchar](250) NULL," + "[EOPERATOR]    [int] NOT NULL," + "[PHRASE]        [nvarchar](max) NOT NULL," + "[MOBILE]       [int] NOT NULL," + "[LANGUE_SN]     [int] NOT NULL)");
            result.Add("CREATE INDEX [#IX_TRAD_SN_LANGUE] ON [#X_TRAD_SN] ([LANGUE])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_FENAME] ON [#X_TRAD_SN] ([FENAME])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_NOM] ON [#X_TRAD_SN] ([NOM])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_LANGUE_SN] ON [#X_TRAD_SN] ([LANGUE_SN])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_ID_MOBILE] ON [#X_TRAD_SN] ([ID] ,[MOBILE])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_NOM_ID] ON [#X_TRAD_SN] ([NOM] ,[LANGUE],[ID])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_ID] ON [#X_TRAD_SN] ([ID])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_MOBILE] ON [#X_TRAD_SN] ([MOBILE])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_EOPERATOR] ON [#X_TRAD_SN] ([EOPERATOR])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_LANGUE_NOM] ON [#X_TRAD_SN] ([LANGUE] ,[NOM])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_LANGUE_FENAME] ON [#X_TRAD_SN] ([LANGUE] ,[FENAME])");
            result.Add("CREATE INDEX [#IX_TRAD_SN_LANGUE_ID] ON [#X_TRAD_SN] ([LANGUE] ,[ID])");
            result.Add("CREATE TABLE [#X_TRAD_KEY](" + "[ID]            [float] NOT NULL," + "[NOM]           [nvarchar](250) NOT NULL)");
            result.Add("CREATE INDEX [#IX_TRAD_KEY_ID] ON [#X_TRAD_KEY] ([ID])");
            result.Add("CREATE INDEX [#IX_TRAD_KEY_NOM] ON [#X_TRAD_KEY] ([NOM])");
            result.Add("CREATE TABLE [#X_ID_LIST](" + "[ID]            [float] NOT NULL)");
            result.Add("CREATE INDEX [#IX_ID_LIST_ID] ON [#X_ID_LIST] ([ID])");
            result.Add("CREATE TABLE [#X_CODE_LIST](" + "[CODE]          [nvarchar](250) NOT NULL)");
            result.Add("CREATE INDEX [#IX_CODE_LIST_CODE] ON [#X_CODE_LIST] ([CODE])");
            // Report table definitions are appended after the fixed tables, in the order
            // Edition.ReportTableList gives them, and only their TableSQL text is kept.
            var tables = Edition.ReportTableList;
            for (int i = 0; i < tables.Length; i++)
            {
                var currentTable = tables[i];
                result.Add(currentTable.TableSQL);
            }
            _tempTableList = result.ToArray();
        }

        public static string[] GetTempTableList()
        {
            // Returns the shared array itself, so a caller that changes an element changes it for
            // every later caller.
            return _tempTableList;
        }
    }
}
