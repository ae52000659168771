/*
 * Loads per-language alarm texts into the Trad_Ws_Alr table for one WsId, which must be set before
 * DoImport. The language comes from the file extension, looked up in
 * Trad_Ws_Alr_Factory.LangDictionary. Before reading a file, ProcessFile clears that WsId's stored
 * rows for the language, once per language per instance. It then turns each block between
 * Parameters.AlarmTagStart and AlarmTagEnd into a row in recordRes, which gathers rows from all
 * files. After the last file, DoImport bulk-saves those rows and commits, or rolls everything back
 * when a file failed during processing or no row was read.
 */
namespace Jalvavel.Forms.Plm.Analysis
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using NormeLin.Plm.Trad_Ws_Alr;
    using Jalvavel.Fnc;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using ValvoNia.Base.Enums;
    using NormeLin;

    /// <summary>
    /// Class managing alr file import.
    /// </summary>
    public class TradWSAlrImporter : TradBaseAlrImporter
    {
        #region properties
        /// <summary>
        /// Recreated empty at the start of each import with files, so ProcessFile relies on
        /// DoImport having set it first.
        /// </summary>
        private Trad_Ws_Alr_Table recordRes;
        
        /// <summary>
        /// Used both to pick which stored rows are deleted and to stamp every new row.
        /// </summary>
        private int wsId;

        /// <summary>
        /// Ident produit
        /// </summary>
        public int WsId
        {
            get { return wsId; }
            set { wsId = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bradavanFilesToImport"></param>
        public TradWSAlrImporter(string[] bradavanFilesToImport)
            : base(bradavanFilesToImport)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="importPath"></param>
        public TradWSAlrImporter(string importPath)
            : base(importPath)
        { }

        /// <summary>
        /// Do import.
        /// </summary>
        public override void DoImport()
        {
            ReportProgress(-1, global::aps.aicm(549302));
            if (GetImportMode == ImportMode.Folder)
            {
                #region No file selected ==> we search for all alarm files.
                base.ListFilesToImport = new List<string>();
                // Languages form the outer loop, so files come out grouped by language extension,
                // with base names in configuration order inside each group.
                foreach (string langExt in Trad_Ws_Alr_Factory.LangDictionary.Keys)
                {
                    foreach (string baseFileName in Parameters.AlarmBaseFileNames)
                    {
                        this.ListFilesToImport.AddRange(System.IO.Directory.GetFiles(ImportFolderPath, baseFileName + global::aps.aicm(548912) + langExt, SearchOption.TopDirectoryOnly));
                    }
                }
                #endregion
            }
            if (this.ListFilesToImport.Count > 0)
            {
                ConnexionManager.PlmMain.DebuteTransaction();
                recordRes = Trad_Ws_Alr_Factory.GetEmptyTable();
                // processing is true only while ProcessFile runs, so only an exception thrown
                // inside it sets aborted; a failure before it, such as in the language lookup, is
                // just logged and the file skipped.
                bool processing = false, aborted = false;
                foreach (string filePath in this.ListFilesToImport)
                {
                    try
                    {
                        if (File.Exists(filePath))
                        {
                            if (Parameters.AlarmBaseFileNames.Contains(Path.GetFileNameWithoutExtension(filePath).ToUpperInvariant()))
                            {
                                // The extension is upper-cased before the lookup, so dictionary
                                // keys must be stored in upper case to match.
                                string langExt = StringFunctions.SP_Substring(Path.GetExtension(filePath),1).ToUpperInvariant();
                                Langue? lang = Trad_Ws_Alr_Factory.LangDictionary[langExt];
                                // A recognised extension mapped to no language is logged and
                                // skipped before anything in the database is touched.
                                if (lang.HasValue == false)
                                {
                                    this.AddLogMessage(Traduction.TradWord(global::aps.aicm(548914)) + global::aps.aicm(548923) + langExt);
                                    continue;
                                }
                                else
                                {
                                    processing = true;
                                    this.ProcessFile(filePath, lang);
                                    processing = false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.AddLogMessage(ex.Message);
                        // One failure inside a file cancels the whole batch, since earlier files'
                        // rows are then never saved.
                        if (processing) aborted = true;
                    }
                }
                // Commit only when at least one row was read and no file failed partway; otherwise
                // the transaction is rolled back, so the deletes made in ProcessFile are undone too.
                if (!aborted && recordRes!=null && recordRes.Count > 0)
                {
                    try
                    {
                        // If saving or committing fails, the transaction is rolled back and the
                        // exception is rethrown to the caller.
                        ConnexionManager.PlmMain.SaveBulk(recordRes, recordRes.TableName, false);
                        ConnexionManager.PlmMain.CommitTransaction();
                    }
                    catch
                    {
                        ConnexionManager.PlmMain.RollBackTransaction();
                        throw;
                    }
                }
                else
                {
                    // Also reached when every file was skipped or held no complete block, so the
                    // language deletes are undone.
                    ConnexionManager.PlmMain.RollBackTransaction();
                }
            }
            ReportProgress(100, null);
        }

        /// <summary>
        /// Process alarm file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="lang"></param>
        protected override void ProcessFile(string filePath, Langue? lang)
        {
            Trad_Ws_Alr_Row newRowRes = null;
            List<string> resTexte = new List<string>();
            SetImportMessage(Traduction.TradWord(global::aps.aicm(548868)) + global::aps.aicm(548889) + filePath);
            ImportEncoder encoder = null;
            // The delete runs before any line is parsed, inside DoImport's transaction; a language
            // seen in several files is cleared only for the first.
            if ( lang.HasValue && DeletedLang.Contains(lang.Value) == false)
            {
                Trad_Ws_Alr_Factory.DeleteWsLangById(this.WsId, lang.Value);
                DeletedLang.Add(lang.Value);
            }
            // Russian files are converted from code page 1251 to Unicode line by line; other
            // languages keep the text as read.
            if (lang.HasValue && lang == Langue.RUSSE)
                encoder = new ImportEncoder(ValvoNia.Base.Enums.CodePage.Ansi_1251);
            string[] lines = File.ReadAllLines(filePath);
            if (lines.Length > 0)
            {
                string currentTag = null;
                foreach (string line in lines)
                {
                    if (string.IsNullOrWhiteSpace(line) == false)
                    {
                        string lineTrim;
                        lineTrim = line.Trim();

                        #region recherche des champs 
                        if (lineTrim.StartsWith(Parameters.AlarmTagStart))
                        {
                            // A start line must both begin and end with the start tag. The
                            // character at index 2 picks the row type, and indices 3-5 and 6-8
                            // hold two three-digit numbers, e.g. a start line with "045" and "120"
                            // in those places gives AL1 45 and AL2 120. A short or non-numeric
                            // line throws here, which aborts the import.
                            if (lineTrim.EndsWith(Parameters.AlarmTagStart))
                            {
                                string dir = lineTrim.Substring(2, 1).ToUpperInvariant();
                                if (dir == global::aps.aicm(548891))
                                {
                                    newRowRes = new Trad_Ws_Alr_Row(recordRes.GetTable());
                                    newRowRes.TWA_I_TYP = 0;
                                }
                                else if (dir == global::aps.aicm(548893))
                                {
                                    newRowRes = new Trad_Ws_Alr_Row(recordRes.GetTable());
                                    newRowRes.TWA_I_TYP = 1;
                                }
                                else
                                {
                                    // An unknown type character is logged and no row is built, but
                                    // the block is still entered, so its text lines are collected
                                    // and then thrown away.
                                    this.AddLogMessage(Traduction.TradWord(global::aps.aicm(548895)) + global::aps.aicm(548889) + dir);
                                    newRowRes = null;
                                }

                                if (newRowRes != null)
                                {
                                    newRowRes.WS_ID = this.WsId;
                                    newRowRes.TWA_AL1 = int.Parse(lineTrim.Substring(3, 3));
                                    newRowRes.TWA_AL2 = int.Parse(lineTrim.Substring(6, 3));
                                }

                                currentTag = Parameters.AlarmTagStart;
                                // Text from an earlier block is cleared at every start tag, so an
                                // unclosed block's lines never reach a row.
                                resTexte.Clear();
                                continue;                              
                            }
                        }
                        if (lineTrim.StartsWith(Parameters.AlarmTagEnd))
                        {
                            // An end tag with no open row falls through to the text step below.
                            if (newRowRes != null)
                            {
                                newRowRes.TWA_LANG = (int)lang.Value;
                                // Blank lines were already dropped, so the description holds only
                                // the block's non-empty trimmed lines.
                                newRowRes.TWA_DES = string.Join(Environment.NewLine, resTexte.ToArray());
                                try
                                {
                                    recordRes.NewRow(newRowRes);
                                }
                                catch (Exception ex)
                                {
                                    // A row breaking a table constraint, such as a duplicate key,
                                    // is silently dropped; any other error is rethrown.
                                    if (ex.GetType() != typeof(System.Data.ConstraintException))
                                        throw ex;
                                }
                                newRowRes = null;
                                currentTag = null;
                                continue;
                            }
                        }

                        #endregion
                        #region c'est la caption
                        // Only lines inside an open block are kept; lines outside any block are
                        // ignored.
                        if (currentTag == Parameters.AlarmTagStart)
                        {
                            if (string.IsNullOrWhiteSpace(lineTrim)==false)
                            {
                                if (lang.HasValue && lang == Langue.RUSSE)
                                {
                                    // The encoder is never null here, since it is built under the
                                    // same Russian-language condition.
                                    lineTrim = encoder.ToUnicode(lineTrim);
                                }
                                resTexte.Add(lineTrim);
                            }
                            continue;
                        }
                        #endregion
                    }
                }
            }
        }
        #endregion
    }
}
