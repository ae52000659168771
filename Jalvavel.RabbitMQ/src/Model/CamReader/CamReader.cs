/*
 * Reads tables from an OLE DB database file into a shared typed CamDataSet and returns their rows.
 * It also looks up a column's length from the connection schema, and checks whether the OLE DB
 * provider can open a database written out from an embedded resource. Each of the three database
 * operations builds its connection string by formatting CnxString with the file path, and opens
 * and disposes its own connection. Rows gathered by ReadCamMdb stay in the shared data set until
 * Initialize clears it. Failures after a connection is created are logged and not rethrown, so
 * callers get null, a default length or false instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.RabbitMQ.Model.CamReader
{
    public class CamReader
    {
        public enum TableType
        {
            RTM,
            PROD_TIME,
            POINT,
        }

        private const string ResourceFolder = "Jalvavel.RabbitMQ.Model.CamReader.Embedded.";
        private const string CnxString_Jet4 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}";
        private const string CnxString_ACE = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0}";

        private const string SelectTable = "SELECT * FROM {0}";

        /// <summary>
        /// Shared by every ReadCamMdb call, so a filled table keeps its rows across calls until
        /// Initialize clears the data set.
        /// </summary>
        private CamDataSet dataSet;

        public string CnxString
        {
            // Picks one of two strings by process bitness; callers use the result as a format
            // string with the database path as its only argument.
            get { return Environment.Is64BitProcess ? w.aqb(71592) : w.aqb(71264); }
        }

        public CamReader()
        {
            dataSet = new CamDataSet();
        }

        public void Initialize()
        {
            dataSet.Clear();
        }

        public DataRowCollection ReadCamMdb(string fileName, string tableName, string whereClause = "", string orderClause = "")
        {
            // Stays null when the table is absent or empty, which includes the case where
            // FillTable logged a failure; otherwise the caller gets the live Rows of the shared
            // table, which a later read of the same table name can add to.
            DataRowCollection value = null;
            FillTable(fileName, tableName, whereClause, orderClause);
            if (dataSet.Tables[tableName]?.Rows.Count > 0)
            {
                value = dataSet.Tables[tableName]?.Rows;
            }

            return value;
        }

        public int GetFieldLength(string fileName, string tableName = "PART_LIST", string columnName = "CONT")
        {
            // Returned unchanged when no schema row matches or the lookup throws.
            int length = 12;
            OleDbConnection cnx = new OleDbConnection(string.Format(CnxString, fileName));

            try
            {
                cnx.Open();
                // Takes the first schema row whose table and column names equal the arguments
                // exactly, with case-sensitive string comparison.
                foreach (DataRow row in cnx.GetSchema(w.aqb(71217)).Rows)
                {
                    if (row[w.aqb(71209)].ToString() == tableName && row[w.aqb(71388)].ToString() == columnName)
                    {
                        length = Convert.ToInt32(row[w.aqb(71361)]);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, w.aqb(71402), string.Empty, false);
            }
            finally
            {
                cnx?.Dispose();
            }

            return length;
        }

        public bool TestOldebDriver()
        {
            string filePath = null;
            bool result = false;

            OleDbConnection cnx;

            filePath = Path.Combine(Path.GetTempPath(), w.aqb(71306));
            // Extraction runs before the try block, so an exception while writing the file reaches
            // the caller.
            ExtractTestDatabase(filePath);
            cnx = new OleDbConnection(string.Format(CnxString, filePath));

            // Result is true when Open succeeds and also when it throws OleDbException, meaning
            // the provider loaded. It stays false on InvalidOperationException, which
            // OleDbConnection raises when the provider is not registered, and on any other
            // exception.
            try
            {
                cnx.Open();
                result = true;
                cnx.Close();
            }
            catch (OleDbException)
            {
                result = true;
            }
            catch (InvalidOperationException e)
            {
                Log.WriteLog(LogEventType.Error, w.aqb(71347) + e.Message, string.Empty, string.Empty);
            }
            catch (Exception e)
            {
                Log.WriteLog(LogEventType.Error, w.aqb(71347) + e.Message, string.Empty, string.Empty);
            }
            finally
            {
                cnx?.Dispose();
            }

            return result;
        }

        private void FillTable(string fileName, string tableName, string whereClause, string orderClause)
        {
            OleDbConnection cnx = new OleDbConnection(string.Format(CnxString, fileName));

            try
            {
                cnx.Open();
                // Where and order text are both appended after the same separator, in that order,
                // exactly as the caller passes them.
                string select = string.Format(w.aqb(71032), tableName);
                if (!string.IsNullOrEmpty(whereClause))
                {
                    select += w.aqb(70937) + whereClause;
                }

                if (!string.IsNullOrEmpty(orderClause))
                {
                    select += w.aqb(70937) + orderClause;
                }

                OleDbDataAdapter adapter = new OleDbDataAdapter(select, cnx);
                // Adds rows to the table named tableName in the shared data set, creating that
                // table when absent.
                adapter.Fill(dataSet, tableName);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, w.aqb(71066), string.Empty, false);
            }
            finally
            {
                cnx?.Dispose();
            }
        }

        private List<string> GetResourceNames(string resourceFilter)
        {
            // Matches by suffix, ignoring case under the current culture; the caller keeps only
            // the first match.
            return Assembly.GetExecutingAssembly().GetManifestResourceNames().Where(name => name.EndsWith(resourceFilter, StringComparison.CurrentCultureIgnoreCase)).ToList();
        }

        private void ExtractTestDatabase(string filePath)
        {
            // A file already at this path is reused without checking its contents.
            if (!File.Exists(filePath))
            {
                string res = GetResourceNames(w.aqb(70512)).FirstOrDefault();
                // With no matching resource nothing is written.
                if (!string.IsNullOrEmpty(res))
                {
                    Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(res);
                    FileStream fileStream = new FileStream(filePath, FileMode.OpenOrCreate);
                    stream.CopyTo(fileStream);
                    fileStream.Close();
                    stream.Close();
                }
            }
        }
    }
}
