/*
 * Brings the database up to version 74 by running embedded SQL scripts named DB_UPDATE_<n>, one
 * version at a time. If any version stepped through is listed in Constants.TradUpdateNecessary, it
 * then rewrites translation rows from the Translations.spfe file and reloads the translation
 * dictionary. DoUpdateDatabase drives the process and calls DoUpdateTradDatabase only after the
 * version loop, and both issue commands through ConnexionManager.PlmMain. Failure is reported as a
 * returned message rather than an exception, and an empty string means success or that the update
 * was skipped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Base.Trad;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using System.Data.Common;

namespace NormeLin.Base
{
    public static class UpdateDatabase
    {
        public static string DoUpdateDatabase()
        {
            // dbVersion starts at the stored version and is the number put in the error message,
            // so after a failure it names the version whose step was being processed.
            var dbVersion = Variables.DbVersionBase;
            try
            {
                Boolean translateNecessary = false;
                string query = string.Empty;
                Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Debug, "Starting database update");
                DbCommand command, fmdTypeCommand;
                // Two probes count X_PARAM rows with the codes FREEMYDOC and DATABASE_TYPE, and
                // the update runs only when one count is exactly 1. Because of short-circuit
                // evaluation, the DATABASE_TYPE count is read only when the FREEMYDOC count is not
                // 1.
                command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand("SELECT COUNT(*) FROM X_PARAM WHERE CODE = 'FREEMYDOC'");
                fmdTypeCommand = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand("SELECT COUNT(*) FROM X_PARAM WHERE CODE = 'DATABASE_TYPE'");
                // The default timeout is kept so that versions not listed in
                // Constants.CnxTimeoutLonger go back to it; listed versions get 600 seconds.
                int defaultTimeout = command.CommandTimeout;
                bool isFreeMyDoc = command.ExecuteScalar().ToInt32() == 1;
                if (isFreeMyDoc || fmdTypeCommand.ExecuteScalar().ToInt32() == 1)
                {
                    Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Debug, isFreeMyDoc ? "Reading Embedded Files for FreeMyDoc database" : "Reading Embedded Files for Database");
                    ResourceManager resourceManager = new ResourceManager("NormeLin.Base.Properties.Resources", Assembly.GetExecutingAssembly());
                    // Each pass advances one version, so a database stored at version 70 steps
                    // through 71, 72, 73 and 74, with one script per pass.
                    while (dbVersion < 74)
                    {
                        dbVersion++;
                        // Once any stepped version appears in the list, the flag stays true, even
                        // if that version's script turns out to be empty.
                        if (!translateNecessary)
                            translateNecessary = Constants.TradUpdateNecessary.IndexOf(dbVersion) >= 0;
                        try
                        {
                            Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Debug, "Reading db version " + dbVersion);
                            query = resourceManager.GetObject("DB_UPDATE_" + dbVersion.ToString().Trim()).ToString();
                        }
                        catch
                        {
                            // A missing or unreadable resource ends up here, for instance through
                            // ToString on a null result. That version then runs nothing, but the
                            // loop still moves past it.
                            query = string.Empty;
                        }
                        if (query != null)
                        {
                            if (query != string.Empty)
                            {
                                Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Debug, "Performing update " + dbVersion.ToString());
                                command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(query);
                                command.Prepare();
                                command.CommandTimeout = Constants.CnxTimeoutLonger.IndexOf(dbVersion) >= 0 ? 600 : defaultTimeout;
                                Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Debug, string.Format("Executing query with a timeout of {0} seconds for database version {1}", command.CommandTimeout, dbVersion));
                                Stopwatch elapsed = new Stopwatch();
                                elapsed.Start();
                                command.ExecuteNonQuery();
                                // The stored version is set only after each script succeeds, so a
                                // failure leaves it at the last version that ran. Skipped versions
                                // never set it, so a skipped final version leaves it below 74.
                                Variables.DbVersionBase = dbVersion;
                                elapsed.Stop();
                                Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Info, string.Format("Query executed for database version {0} in {1} ms", dbVersion, elapsed.Elapsed.TotalMilliseconds));
                            }
                        }
                    }
                    if (translateNecessary)
                    {
                        Stopwatch elapsed = new Stopwatch();
                        elapsed.Start();
                        Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Debug, "Reload trad dictionary service");
                        // Translation rows are written first and the dictionary is reloaded
                        // afterwards, so the reload runs once the new rows are in the database.
                        DoUpdateTradDatabase();
                        Trad_Factory.ChargeDictionnaireTrad();
                        elapsed.Stop();
                        Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Info, string.Format("Trad dictionary updated in {0} ms", elapsed.Elapsed.TotalMilliseconds));
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.ValvoNia_Error, "End of Database Update");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.ValvoNia_DLL_Trace_Debug, "UpdateDatabase DoUpdateDatabase " + ex.Message);
                // Any exception from the probes, a script or the translation step stops the
                // remaining versions and becomes a returned message.
                return "Error during query : " + dbVersion.ToString() + " : " + ex.Message;
            }

            return string.Empty;
        }

        private static void DoUpdateTradDatabase()
        {
            // The main language comes from the InstanceLanguage parameter, with 0 as the default,
            // and decides which language besides value 1 is rewritten below.
            ValvoNia.Base.Param.MainLanguage = Param.Param_Factory.ValeurParam("InstanceLanguage", 0).ToEnumType<Langue>();
            TranslationsFile tradFile = new TranslationsFile();
            // Nothing is done when the Resources folder next to the executable is missing;
            // Path.Combine of a single element is just that folder path.
            if (System.IO.Directory.Exists(Path.Combine(new string[] { Path.Combine(Variables.ExecutableFolder, "Resources"), })))
            {
                tradFile.Open(Path.Combine(Path.Combine(Variables.ExecutableFolder, "Resources"), "Translations.spfe"));
                LanguageCollection languages = LanguageCollection.GetAll();
                foreach (var tradKeyValue in tradFile.AllTrad)
                {
                    // A file section is matched to a Language by comparing the trimmed,
                    // upper-cased text of LanguageValue with the section key. A value of -1 means
                    // no match, and the section is skipped.
                    var langValue = -1;
                    foreach (Language lang in languages)
                        if (lang.LanguageValue.ToString().Trim().ToUpper() == tradKeyValue.Key.Trim().ToUpper())
                        {
                            langValue = lang.Value;
                            break;
                        }
                    if (langValue > -1)
                    {
                        if (langValue == (int)ValvoNia.Base.Param.MainLanguage || langValue == 1)
                        {
                            var dataTable = Trad_Factory.GetTradLang(langValue);
                            var queryBuilder = new StringBuilder();
                            var queryInstructionCount = 0;
                            // Builds a SQL literal in which null becomes NULL and single quotes
                            // are doubled, so O'Neil becomes 'O''Neil'.
                            Func<string, string> StringToRowFilter = (value) => value == null ? "NULL" : "'" + value.Replace("'", "''") + "'";
                            // Holds the keys inserted during this language's pass, compared
                            // without regard to case, so a repeated key in the file updates the
                            // new row instead of inserting another.
                            var existingKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                            // Sends all buffered statements as one command with a 300-second
                            // timeout, then resets the buffer and the counter; it does nothing
                            // when the buffer is empty.
                            Action flushQuery = delegate
                            {
                                if (queryBuilder.Length > 0)
                                {
                                    var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(queryBuilder.ToString());
                                    command.CommandTimeout = 300;
                                    ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecDbCommandNonQuery(command, false);
                                    queryBuilder.Clear();
                                    queryInstructionCount = 0;
                                }
                            };

                            Action<string> appendQuery = delegate(string query)
                            {
                                queryBuilder.AppendLine(query);
                                queryInstructionCount++;
                                // Statements are sent in batches of 1000, so 2500 statements go
                                // out as 1000, 1000 and a final 500.
                                if (queryInstructionCount >= 1000)
                                    flushQuery();
                            };

                            foreach (var tradKey in tradKeyValue.Value)
                            {
                                var tradValue = tradKey.Key.Trim();
                                if (tradValue != String.Empty)
                                {
                                    var translation = tradKey.Text;
                                    var feKey = tradKey.FeKey;

                                    var mobile = tradKey.Mobile ? "'X'" : "NULL";
                                    var translated = tradKey.IsTranslated ? "'X'" : "NULL";
                                    var keyStr = StringToRowFilter(tradValue);
                                    var feKeyStr = StringToRowFilter(feKey);
                                    var translationStr = StringToRowFilter(translation);
                                    // A key counts as existing when the loaded table already has a
                                    // row for this language and OPERATOR value, or when this pass
                                    // has already inserted it.
                                    if (dataTable.SelectDataRows("LANGUE = '" + langValue.ToString() + "' AND OPERATOR = '" + StringFunctions.StringToRowFilter(tradValue) + "'").Length > 0
                                        || existingKeys.Contains(tradValue))
                                        appendQuery(string.Format("UPDATE X_TRAD_SN SET PHRASE = {0}, EOPERATOR = {2}, MOBILE = {3}, TRADUIT = {1} WHERE LANGUE = '{4}' AND OPERATOR = {5}", translationStr, translated, feKeyStr, mobile, langValue, keyStr));
                                    else
                                    {
                                        // The ID is computed inside the statement as the current
                                        // maximum plus one, or 1 on an empty table. A batch runs
                                        // its statements in order, so each insert sees the ones
                                        // before it, and the key goes into both NOM and OPERATOR.
                                        appendQuery(string.Format("INSERT INTO X_TRAD_SN (ID,LANGUE,NOM,OPERATOR,EOPERATOR,PHRASE,MOBILE,TRADUIT) VALUES((SELECT ISNULL(MAX(ID),0)+1 FROM X_TRAD_SN), {0},{1},{1},{4},{2},{5},{3})", langValue, keyStr, translationStr, translated, feKeyStr, mobile));
                                        existingKeys.Add(tradValue);
                                        // After a new key is inserted, rows with the same NOM in
                                        // every other language get this key's EOPERATOR and MOBILE
                                        // values, and their TRADUIT is cleared.
                                        foreach (var langItem in languages)
                                        {
                                            if (langItem.Value != langValue)
                                            {
                                                appendQuery(string.Format("UPDATE X_TRAD_SN SET LANGUAGE_TRAD = {0}, PHRASE = {2}, EOPERATOR = {3}, MOBILE = {4}, TRADUIT = NULL WHERE NOM = {1} AND LANGUE = {0}", langItem.Value, keyStr, keyStr, feKeyStr, mobile));
                                            }
                                        }
                                    }
                                }
                            }

                            // Sends the last partial batch; without this call, up to 999
                            // statements for this language would never run.
                            flushQuery();
                        }
                    }
                }
            }
        }
    }
}
