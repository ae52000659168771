/*
 * Moves translation data between the database and a folder of JSON files. Export reads every
 * translation row and groups the rows by trimmed, uppercased FE name, with one value per Langue.
 * It then writes Trad.json, holding each name's FEKey and Mobile flag, plus one Trad_{code}.json
 * per language holding only non-null values. Import rebuilds the same file names through
 * GetFilesNames, loads and validates them in ReadFEFile, then runs batched SQL text with one
 * SELECT line per name and language inside one transaction. Both methods return quietly when the
 * optional token is cancelled.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Trad;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Base.Trad
{
    public class TradFile
    {
        public static async Task Export(string folder, CancellationToken? cancelationToken = null, IProgress<double> progress = null)
        {
            progress?.Report(-1);

            // Keyed by trimmed, uppercased FE; the tuple holds FE_KEY, the MOBILE flag and the
            // value for each language.
            var dicoTrad = new Dictionary<string, Tuple<string, bool, Dictionary<Langue, string>>>();

            using (var dr = Trad_Factory.drAllTrad())
                while (dr.Read())
                {
                    if (cancelationToken?.IsCancellationRequested == true) return;
                    var langue = dr["LANGUE"].ToEnumType<Langue>();
                    var name = dr["FE"].ToString().Trim().ToUpper();
                    var feKey = dr["FE_KEY"].ToString().Trim().ToUpper();
                    var isAdaptable = dr["MOBILE"].ToBoolean(false);
                    var isSystemStandard = dr["TRADUIT"].ToBoolean(true);
                    // When TRADUIT is false the value is kept as null, so the language still
                    // counts as present for the check below but is left out of its language file.
                    var value = isSystemStandard ? dr["VALEUR"].ToString() : null;

                    if (dicoTrad.ContainsKey(name))
                    {
                        // FE_KEY and MOBILE come from the first row seen for a name; later rows
                        // only set or overwrite that language's value.
                        dicoTrad[name].Item3[langue] = value;
                    }
                    else
                    {
                        var dicoValues = new Dictionary<Langue, string>();
                        dicoValues.Add(langue, value);
                        dicoTrad.Add(name, new Tuple<string, bool, Dictionary<Langue, string>>(feKey, isAdaptable, dicoValues));
                    }
                }

            var nbLangues = Enum.GetValues(typeof(Langue)).Length;
            {
                var dicoFe = new Dictionary<string, TradItem>();
                var dicoTradFiles = new Dictionary<Langue, Dictionary<string, string>>();

                foreach (var item in dicoTrad)
                {
                    if (cancelationToken?.IsCancellationRequested == true) return;

                    var name = item.Key;
                    var dicoValues = item.Value.Item3;

                    // Every name must have an entry for each Langue member; with three members and
                    // rows for only two, this throws "Pas assez de langues: NAME - 2 - 3".
                    if (dicoValues.Keys.Count == nbLangues)
                    {
                        foreach (var itemValue in dicoValues)
                        {
                            if (cancelationToken?.IsCancellationRequested == true) return;

                            var langue = itemValue.Key;
                            var value = itemValue.Value;

                            if (!dicoTradFiles.ContainsKey(langue))
                            {
                                dicoTradFiles.Add(langue, new Dictionary<string, string>());
                            }

                            if (value != null)
                            {
                                // Add cannot collide here because each name appears once as a
                                // dicoTrad key.
                                dicoTradFiles[langue].Add(name, value);
                            }

                            if (!dicoFe.ContainsKey(name))
                            {
                                dicoFe.Add(name, new TradItem()
                                {
                                    FEKey = item.Value.Item1,
                                    Mobile = item.Value.Item2,
                                });
                            }
                        }
                    }
                    else
                    {
                        throw new Exception($"Pas assez de langues: {name} - {dicoValues.Keys.Count} - {nbLangues}");
                    }
                }

                {
                    // Trad.json is written before the per-language files, so a cancellation in the
                    // next loop leaves it on disk without all of its language files.
                    var path = Path.Combine(folder, "Trad.json");
                    var output = JsonConvert.SerializeObject(dicoFe, Formatting.Indented);
                    File.WriteAllText(path, output, System.Text.Encoding.UTF8);
                }

                foreach (var langue in dicoTradFiles.Keys)
                {
                    if (cancelationToken?.IsCancellationRequested == true) return;
                    var code = langue.GetCode();
                    // Languages whose code is null get no file.
                    if (code != null)
                    {
                        var path = Path.Combine(folder, $"Trad_{code}.json");
                        var output = JsonConvert.SerializeObject(dicoTradFiles[langue], Formatting.Indented);
                        File.WriteAllText(path, output, System.Text.Encoding.UTF8);
                    }
                }
            }
            progress?.Report(100);

            // All work above runs synchronously; this await completes at once.
            await Task.CompletedTask;
        }

        public static async Task Import(string folder, CancellationToken? cancelationToken = null, IProgress<double> progress = null, int? userId = null)
        {
            progress?.Report(-1);

            // Builds the Trad.json path plus one path per Langue member; ReadFEFile reads every
            // one of them, so each language file must exist.
            var dicoTradStd = GetFilesNames("Trad", folder);

            var dicoTradFiles = dicoTradStd.dicoTradFiles;
            var dicoFE = ReadFEFile(dicoTradStd);

            var connection = ConnexionManager.PlmMain;
            progress?.Report(0);

            using (var tm = new DbTransactionManager(connection))
            {
                // Total row count used only for progress; 200 names and 3 languages give 600, so
                // after 150 rows the method reports 25.
                var nbValues = dicoFE.Count * dicoTradFiles.Count;
                Action<List<(string, string, string)>, System.Text.StringBuilder> execBulkInsert = (values, builder) =>
                {
                    var bulkCmd = connection.GetCommand(builder.ToString());
                    bulkCmd.CommandTimeout = 300;
                    connection.ExecDbCommandNonQuery(bulkCmd, false);
                };

                int iter = 0;
                double progress100 = 0;
                string sqlText = $"";

                var cmd = connection.GetCommand(sqlText);
                connection.ExecDbCommandNonQuery(cmd, false);

                var stringBuilder = new System.Text.StringBuilder();
                List<(string, string, string)> valList = new List<(string, string, string)>();

                foreach (var fe in dicoFE)
                {
                    // Returning here skips tm.Commit below.
                    if (cancelationToken?.IsCancellationRequested == true) return;
                    foreach (var itemLangue in dicoTradFiles)
                    {
                        if (cancelationToken?.IsCancellationRequested == true) return;

                        var langue = itemLangue.Key;
                        var feKey = fe.Key.ToUpper();
                        // True only when that language's file held a non-null value for this name;
                        // otherwise the row saves the uppercased name itself as its value, with a
                        // '0' flag.
                        var isSystemStandard = fe.Value.Item2.ContainsKey(langue) ? fe.Value.Item2[langue] != null
                            : false;
                        // An empty FEKey is sent as SQL NULL rather than as an empty literal.
                        var feValue = (fe.Value.Item1.FEKey == string.Empty) ? null : fe.Value.Item1.FEKey;
                        var value2Save = isSystemStandard ? fe.Value.Item2[langue] : feKey;
                        var isAdaptable = fe.Value.Item1.Mobile;

                        // Turns a string into a SQL literal by doubling single quotes, so O'Neil
                        // becomes 'O''Neil', and turns null into NULL.
                        Func<string, string> ss = value => value == null ? "NULL" : "'" + value.Replace("'", "''") + "'";

                        var feKeySql = ss(feKey);
                        var feValueSql = ss(feValue);
                        var value2SaveSql = ss(value2Save);

                        // Without a userId, the SQL text calls dbo.SP_ORGANIGRAMME_ADMIN_USER()
                        // for both user columns.
                        var realUserId = userId.HasValue ? $"{userId.Value}" : "dbo.SP_ORGANIGRAMME_ADMIN_USER()";

                        stringBuilder.AppendLine($"SELECT {(int)langue}, {feKeySql}, {value2SaveSql}, '{(isSystemStandard ? "1" : "0")}', {feValueSql}, '{(isAdaptable ? "1" : "0")}', {realUserId}, {realUserId}, GETUTCDATE(), GETUTCDATE()");

                        valList.Add((feKey, feValue, value2Save));

                        // valList serves only as the row counter; every 3000 rows the builder text
                        // is sent and both the builder and the list are replaced.
                        if (valList.Count == 3000)
                        {
                            execBulkInsert(valList, stringBuilder);
                            stringBuilder = new System.Text.StringBuilder();
                            valList = new List<(string, string, string)>();
                        }

                        iter++;
                        progress100 = (double)iter / (double)nbValues * 100;
                        progress?.Report(progress100);
                    }
                }

                // Sends the last partial batch.
                if (valList.Count > 0)
                {
                    execBulkInsert(valList, stringBuilder);
                }

                progress?.Report(100);
                tm.Commit();
            }

            await Task.CompletedTask;
        }

        static (string, Dictionary<Langue, string> dicoTradFiles) GetFilesNames(string fileName, string folder = null)
        {
            // Gives name_lang.json, or name.json when lang is null; ("Trad", "X") yields
            // Trad_X.json.
            Func<string, string, string> TradFileName = (name, lang) => $"{name}{(lang != null ? $"_{lang}" : "")}.json";

            var DicoTradFiles = new Dictionary<Langue, string>();
            foreach (Langue langue in Enum.GetValues(typeof(Langue)))
            {
                var langCode = langue.GetCode();
                if (folder != null)
                    DicoTradFiles.Add(langue, Path.Combine(folder, TradFileName(fileName, langCode)));
                else
                    DicoTradFiles.Add(langue, TradFileName(fileName, langCode));
            }

            // The first item is the main file path and the second maps each language to its file
            // path.
            return (folder != null ? Path.Combine(folder, TradFileName(fileName, null)) : TradFileName(fileName, null), DicoTradFiles);
        }

        static Dictionary<string, Tuple<TradItem, Dictionary<Langue, string>>> ReadFEFile((string path, Dictionary<Langue, string> dicoTrad) filesNames)
        {
            var dictionary = JsonConvert.DeserializeObject<Dictionary<string, TradItem>>(File.ReadAllText(filesNames.path));
            var dicoFE = new Dictionary<string, Tuple<TradItem, Dictionary<Langue, string>>>();
            foreach (var item in dictionary)
            {
                dicoFE.Add(item.Key, new Tuple<TradItem, Dictionary<Langue, string>>(item.Value, new Dictionary<Langue, string>()));
            }

            foreach (var item in filesNames.dicoTrad)
            {
                var dictTrad = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(item.Value));

                foreach (var val in dictTrad)
                {
                    // A language file may only translate names already present in the main file;
                    // any other name stops the import with InvalidOperationException.
                    if (!dicoFE.ContainsKey(val.Key))
                        throw new InvalidOperationException("La traduction est impossible, le FE est incorrect.");
                    dicoFE[val.Key].Item2.Add(item.Key, val.Value);
                }
            }

            foreach (var item in dicoFE)
            {
                // These checks run after all files are loaded, so an overlong name, an invalid
                // TradItem or a translation over 160 characters aborts the import before any SQL
                // runs.
                if (item.Key.Length > 50)
                {
                    throw new Exception($"Le nom du FE {item.Key} depasse 50 character");
                }

                if (!item.Value.Item1.IsValid(out string msg))
                {
                    throw new Exception($"{msg}");
                }

                foreach (var traduction in item.Value.Item2)
                {
                    if (traduction.Value != null && traduction.Value.Length > 160)
                    {
                        throw new Exception($"{item.Key} trads de {traduction.Key} de longueur > 160 caractères");
                    }

                }
            }

            return dicoFE;
        }
    }
}
