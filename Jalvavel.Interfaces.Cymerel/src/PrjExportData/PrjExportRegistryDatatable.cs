/*
 * Serves two lookup tables fetched from a web API with bearer authentication. The CLI table holds
 * codes and descriptions; it is loaded lazily and persisted as XML in a cache directory. The FIL
 * table holds the limits for one CLI code; it is kept only in memory and refetched when the code
 * changes. The public getters show a wait cursor, trigger the private Load methods and return null
 * on exceptions. The description lookups call those getters first, and ResetCLICache discards both
 * tables and the cache file before reloading CLI.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Interfaces.Cymerel.Utilities;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{
    public class PrjExportRegistryDatatable
    {
        /// <summary>
        /// Directory that holds the PrjExportCLI.xml cache file; the constructor only stores it, so
        /// nothing is read until the first GetDataCLI call.
        /// </summary>
        string strCachePath;
        /// <summary>
        /// Full path of the CLI cache file, set only once LoadDataCLI runs; until then
        /// ResetCLICache has no file to delete.
        /// </summary>
        string strFullPathName;
        /// <summary>
        /// CLI code whose limits dataFIL holds; GetFILDescriptions reuses it, so FIL lookups refer
        /// to the last code passed to GetDataFIL.
        /// </summary>
        string strCurrentCLI;

        /// <summary>
        /// Null until loaded; it stays null if the cache file lacks a CLI table, so the next
        /// GetDataCLI call tries again.
        /// </summary>
        DataTable dataCLI;
        DataTable dataFIL;

        public PrjExportRegistryDatatable(string strCachePath)
        {
            this.strCachePath = strCachePath;
        }
        /// <summary>
        /// Loads the CLI table lazily, once per instance unless reset; any exception from the load
        /// yields null, and the finally block restores the cursor on both paths. An empty response
        /// from the API leaves an empty, non-null table that later calls return without refetching.
        /// </summary>
        public DataTable GetDataCLI()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (null == dataCLI)
                {
                    LoadDataCLI();
                }
                return dataCLI;
            }
            catch
            {
                return null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        public DataTable GetDataFIL(string codeCLI)
        {
            try
            {
                // A null or empty code returns null without changing strCurrentCLI or dataFIL.
                if (string.IsNullOrEmpty(codeCLI))
                {
                    return null;
                }
                Cursor.Current = Cursors.WaitCursor;
                // The limits are fetched again when none are held or the code differs from the last one.
                // Asking twice for the same code reuses dataFIL, even if that earlier load failed
                // and left it empty.
                if (dataFIL == null || string.IsNullOrEmpty(strCurrentCLI) || strCurrentCLI != codeCLI)
                {
                    strCurrentCLI = codeCLI;
                    LoadDataFIL();
                }
                return dataFIL;
            }
            catch
            {
                return null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deleting the file forces the following GetDataCLI to fetch from the API instead of
        /// rereading the old XML; clearing dataFIL makes the next GetDataFIL refetch even for the
        /// same code, because its null check comes first.
        /// </summary>
        public void ResetCLICache()
        {
            if (!string.IsNullOrEmpty(strFullPathName))
            {
                if (File.Exists(strFullPathName))
                {
                    File.Delete(strFullPathName);
                }
            }
            if (dataCLI != null)
            {
                dataCLI = null;
            }
            if (dataFIL != null)
            {
                dataFIL = null;
            }
            // Reloads at once, so the cache file is rewritten here if the fetch succeeds.
            GetDataCLI();
        }

        /// <summary>
        /// Returns null when the table cannot be loaded, the code is empty, or no row matches; with
        /// duplicate codes only the first row is used.
        /// </summary>
        public string GetCLIDescriptions(string codeCLI)
        {
            if (GetDataCLI() == null || string.IsNullOrEmpty(codeCLI))
            {
                return null;
            }
            // Doubling single quotes escapes them for DataTable.Select: a code O'K becomes the
            // filter Codice='O''K'.
            string strWhere = $"Codice='{codeCLI.Replace("'", "''")}'";
            DataRow[] dataRows = dataCLI.Select(strWhere);
            if (dataRows != null && dataRows.Length > 0)
            {
                return $"{dataRows[0]["italiano"].ToTrim()}[{dataRows[0]["inglese"].ToTrim()}";
            }
            return null;
        }

        /// <summary>
        /// Looks up within the limits of the current CLI code; if GetDataFIL has never received a
        /// code, strCurrentCLI is empty and the call returns null.
        /// </summary>
        public string GetFILDescriptions(string codeFIL)
        {
            if (GetDataFIL(strCurrentCLI) == null || string.IsNullOrEmpty(codeFIL))
            {
                return null;
            }
            string strWhere = $"Codice='{codeFIL.Replace("'", "''")}'";
            DataRow[] dataRows = dataFIL.Select(strWhere);
            if (dataRows != null && dataRows.Length > 0)
            {
                // Example: Codice A1, italiano Rosso, inglese Red gives A1-Rosso[Red].
                return $"{dataRows[0]["Codice"].ToTrim()}-{dataRows[0]["italiano"].ToTrim()}[{dataRows[0]["inglese"].ToTrim()}]";
            }
            return null;
        }
        /// <summary>
        /// All columns are strings; the names must match those read by the lookups, and the table
        /// name CLI is what LoadDataCLI looks for in the cached XML.
        /// </summary>
        void BuildDataCLI()
        {
            dataCLI = new DataTable("CLI");
            dataCLI.Columns.Add("Codice", typeof(string));
            dataCLI.Columns.Add("File", typeof(string));
            dataCLI.Columns.Add("italiano", typeof(string));
            dataCLI.Columns.Add("inglese", typeof(string));
            dataCLI.Columns.Add("natoderivato", typeof(string));
            dataCLI.Columns.Add("natoparziale", typeof(string));
            dataCLI.Columns.Add("intagliante", typeof(string));
            dataCLI.Columns.Add("NoteParziali", typeof(string));
            dataCLI.Columns.Add("Memo", typeof(string));
            dataCLI.Columns.Add("CPVCodice", typeof(string));
            dataCLI.Columns.Add("Descrizione", typeof(string));
        }
        void BuildDataFIL()
        {
            if (null == dataFIL)
            {
                dataFIL = new DataTable("FIL");
                dataFIL.Columns.Add("Codice", typeof(string));
                dataFIL.Columns.Add("italiano", typeof(string));
                dataFIL.Columns.Add("inglese", typeof(string));
                dataFIL.Columns.Add("MemoTecnico", typeof(string));
                dataFIL.Columns.Add("MoveEntpk2Ei_Flag", typeof(string));
                dataFIL.Columns.Add("MoveDataSm2Ei_Flag", typeof(string));
                dataFIL.Columns.Add("VerificaLayout_Flag", typeof(string));
                dataFIL.Columns.Add("UM_per_ALU001", typeof(string));
                dataFIL.Columns.Add("Width", typeof(string));
                dataFIL.Columns.Add("Height", typeof(string));
            }
            else
            {
                dataFIL.Columns.Clear();
            }
        }
        void LoadDataCLI()
        {
            strFullPathName = Path.Combine(strCachePath, "PrjExportCLI.xml");
            if (File.Exists(strFullPathName))
            {
                var ds = new DataSet();
                // The table is inferred from the XML that WriteXml produced, where each row
                // element carries the table name CLI.
                ds.ReadXml(strFullPathName);
                if (ds.Tables.Contains("CLI"))
                {
                    dataCLI = ds.Tables["CLI"];
                }
            }
            else
            {
                // Built before the request, so an empty response or a failed parse still leaves a
                // non-null table, empty or partly filled.
                BuildDataCLI();
                string method = "ElencoColli";
                WaBaseData waBaseData = new WaBaseData("", 0, method, false, null, null)
                { UserName = CymerelHelperClass.GetBearerCode(false) };
                using (WaEntryPointCaller wepc = new WaEntryPointCaller(waBaseData, false, WaEntryPointCaller.AuthMethod.Bearer))
                {
                    var responseString = wepc.HttpGet(null);
                    if (!string.IsNullOrEmpty(responseString))
                    {
                        try
                        {
                            var json = JArray.Parse(responseString);
                            if (json != null)
                            {
                                // Every element must be a JSON object holding CodeForecastFilled;
                                // a non-object element or a missing key makes the cast or ToString
                                // throw, which the general catch turns into a message box, keeping
                                // the rows added so far.
                                foreach (JObject obj in json)
                                {
                                    DataRow row = null;
                                    row = dataCLI.NewRow();
                                    // NoteParziali comes from the top-level object; every other
                                    // column reads the nested CodeForecastFilled object.
                                    row["NoteParziali"] = (obj["NoteParzialiFisse"]).ToString().ToTrim();
                                    row["Codice"] = obj["CodeForecastFilled"]["CodiceColloFornitore"].ToString().ToTrim();
                                    row["File"] = obj["CodeForecastFilled"]["CodiceColloCompletato"].ToString().ToTrim();
                                    row["italiano"] = obj["CodeForecastFilled"]["Italiano"].ToString().ToTrim();
                                    row["inglese"] = obj["CodeForecastFilled"]["Inglese"].ToString().ToTrim();
                                    row["natoderivato"] = obj["CodeForecastFilled"]["NatoDerivato"].ToString().ToTrim();
                                    row["natoparziale"] = obj["CodeForecastFilled"]["NatoParziale"].ToString().ToTrim();
                                    row["intagliante"] = obj["CodeForecastFilled"]["Intagliante"].ToString().ToTrim();
                                    row["Memo"] = obj["CodeForecastFilled"]["MemoTecnico"].ToString().ToTrim();
                                    row["CPVCodice"] = obj["CodeForecastFilled"]["CPVCodice"].ToString().ToTrim();
                                    row["Descrizione"] = obj["CodeForecastFilled"]["Descrizione"].ToString().ToTrim();
                                    dataCLI.Rows.Add(row);
                                }
                                // Written only after every row is added, so a parse failure never
                                // leaves a partial cache file; later instances then read this file
                                // instead of calling the API.
                                dataCLI.WriteXml(strFullPathName);
                            }
                            else
                            {
                                MessageBox.Show("Unable to retrieve data. Contact Administrator", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch (Newtonsoft.Json.JsonReaderException ex)
                        {
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Unlike CLI, limits are not written to disk, so each change of code calls the API again.
        /// </summary>
        void LoadDataFIL()
        {
            if (null == dataFIL)
            {
                BuildDataFIL();
            }
            else
            {
                // Clear drops the rows but keeps the columns, so the new code's limits do not mix
                // with the previous ones.
                dataFIL.Clear();
            }
            // With code C12 the request becomes Packing/GetFornitureByCode?codiceCLI=C12.
            string method = "Packing/GetFornitureByCode?codiceCLI=cod";
            // Replace swaps only the value after "=", leaving the parameter name "codiceCLI" intact.
            // The code is inserted into the query string without URL encoding.
            method = method.Replace("=cod", "=" + strCurrentCLI);
            WaBaseData waBaseData = new WaBaseData("", 0, method, false, null, null) {
                UserName = CymerelHelperClass.GetBearerCode(false) };
            using (WaEntryPointCaller wepc = new WaEntryPointCaller(waBaseData, false, WaEntryPointCaller.AuthMethod.Bearer))
            {
                var responseString = wepc.HttpGet(null);
                // An empty response leaves dataFIL empty, with no message shown.
                if (!string.IsNullOrEmpty(responseString))
                {
                    try
                    {
                        var json = JArray.Parse(responseString);
                        if (json != null)
                        {
                            // Each returned object contributes the entries of its Limits array, so
                            // rows from all objects are flattened into one table; a missing Limits
                            // key gives a null array whose enumeration throws and is caught below.
                            foreach (JObject obj in json)
                            {
                                foreach (JObject limit in (JArray)obj["Limits"])
                                {
                                    DataRow row = null;
                                    row = dataFIL.NewRow();
                                    row["Codice"] = (limit["CodiceFornitura"]).ToString().ToTrim();
                                    row["italiano"] = (limit["Italiano"]).ToString().ToTrim();
                                    row["inglese"] = (limit["Inglese"]).ToString().ToTrim();
                                    row["MemoTecnico"] = (limit["MemoTecnico"]).ToString().ToTrim();
                                    row["MoveEntpk2Ei_Flag"] = (limit["MoveEntpk2Ei_Flag"]).ToString().ToTrim();
                                    row["MoveDataSm2Ei_Flag"] = (limit["MoveDataSm2Ei_Flag"]).ToString().ToTrim();
                                    row["VerificaLayout_Flag"] = (limit["VerificaLayout_Flag"]).ToString().ToTrim();
                                    row["UM_per_ALU001"] = (limit["UM_per_ALU001"]).ToString().ToTrim();
                                    row["Width"] = (limit["Width"]).ToString().ToTrim();
                                    row["Height"] = (limit["Height"]).ToString().ToTrim();
                                    dataFIL.Rows.Add(row);
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Unable to retrieve data. Contact Administrator", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Newtonsoft.Json.JsonReaderException ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
        }
    }
}
