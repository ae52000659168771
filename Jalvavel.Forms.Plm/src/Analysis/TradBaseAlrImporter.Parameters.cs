/*
 * Imports alarm files, taking either an explicit list of paths or every file in a folder that
 * matches a search pattern built from each configured base file name plus a fixed suffix. DoImport
 * builds that list in folder mode and opens a PLM transaction. It then hands each existing file
 * whose upper-cased name without extension is a configured base name to the overridable
 * ProcessFile; an exception from one file is logged and the loop moves on. Settings come from the
 * static Parameters, which must be assigned before any call. DoDelete removes the listed files
 * when deletion is enabled and returns how many it removed.
 */
namespace Jalvavel.Forms.Plm.Analysis
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using NormeLin;

    /// <summary>
    /// Base Class managing alr file import.
    /// </summary>
    public class TradBaseAlrImporter: Encoder
    {
        #region properties
        /// <summary>
        /// Static, so one assignment serves every importer instance and subclass; each method
        /// dereferences it without a null check.
        /// </summary>
        public static Parameters Parameters { get; set; }

        /// <summary>
        /// Languages whose stored records were already cleared by this instance; it is never
        /// emptied, so it lasts across repeated DoImport calls on the same object.
        /// </summary>
        protected List<Langue> DeletedLang = new List<Langue>();

        public enum ImportMode
        {
            File,
            Folder
        }
        /// <summary>
        /// Set only by the folder constructor and left null in file mode.
        /// </summary>
        protected readonly string importPath;
        
        private List<string> listFilesToImport;

        protected List<string> ListFilesToImport
        {
            get { return listFilesToImport; }
            set { listFilesToImport = value; }
        }

        protected string ImportFolderPath
        {
            get { return importPath; }
        }

        /// <summary>
        /// Fixed by whichever constructor ran; only Folder mode makes DoImport rebuild the file
        /// list.
        /// </summary>
        protected ImportMode GetImportMode { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bradavanFilesToImport"></param>
        public TradBaseAlrImporter(string[] bradavanFilesToImport)
        {
            // The array is copied into a new list, so later changes to the caller's array are not
            // seen; a null array throws here.
            ListFilesToImport = new List<string>(bradavanFilesToImport);
            GetImportMode = ImportMode.File;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="importPath"></param>
        public TradBaseAlrImporter(string importPath)
        {
            // In folder mode the file list stays null until DoImport fills it.
            this.importPath = importPath;
            GetImportMode = ImportMode.Folder;
        }
        #endregion

        #region methods
        /// <summary>
        /// Do the import.
        /// </summary>
        public virtual void DoImport()
        {
            ReportProgress(-1, global::aps.aicm(549302));
            if (GetImportMode == ImportMode.Folder)
            {
                #region No file selected ==> we search for all alarm files.
                // A fresh list replaces any earlier one, so a second call does not pile up paths;
                // a file matching two base-name patterns is added twice.
                ListFilesToImport = new List<string>();
                foreach (string baseFileName in Parameters.AlarmBaseFileNames)
                {
                    this.ListFilesToImport.AddRange(Directory.GetFiles(ImportFolderPath, baseFileName+global::aps.aicm(548912), SearchOption.TopDirectoryOnly));
                }
                #endregion
            }
            // With no files found, no transaction is opened and only progress is reported.
            if (this.ListFilesToImport.Count > 0)
            {
                ConnexionManager.PlmMain.DebuteTransaction();
                foreach (string filePath in this.ListFilesToImport)
                {
                    try
                    {
                        if (File.Exists(filePath))
                        {
                            // The extension is dropped and the name upper-cased before the lookup,
                            // e.g. "alarm.txt" becomes "ALARM", so it only matches configured
                            // names stored in that form.
                            if (Parameters.AlarmBaseFileNames.Contains(Path.GetFileNameWithoutExtension(filePath).ToUpperInvariant()))
                            {
                                // The base import passes no language to the file processor.
                                this.ProcessFile(filePath, null);
                            }
                        }
                    }
                    catch (Exception ex)
                    { this.AddLogMessage(ex.Message); }
                }
            }
            // The folder saved is always Parameters.AlarmPath, whichever mode or folder was used.
            SaveLastFolderPath(Parameters.AlarmPath);
            ReportProgress(100, null);
        }

        /// <summary>
        /// Process alarm file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="lang"></param>
        protected virtual void ProcessFile(string filePath, Langue? lang)
        {
            SetImportMessage(Traduction.TradWord(global::aps.aicm(548868)) + global::aps.aicm(548889) + filePath);
            // The whole file is read at once; without a byte-order mark the text is decoded as
            // UTF-8.
            string[] lines = File.ReadAllLines(filePath);
            if (lines.Length > 0)
            {
                #region lecture du fichier
                foreach (string line in lines)
                {
                    #region recuperation des valeurs présentes dans la colonne 2

                    if (string.IsNullOrWhiteSpace(line) == false)
                    {
                        string lineTrim;
                        lineTrim = line.Trim();

                        #region recherche des champs 
                        // Lines opening with either field tag are skipped; no other line is
                        // collected here.
                        if (lineTrim.StartsWith(AlarmFieldTag.FieldbeginTag))
                        {
                           continue;
                        }
                        if (lineTrim.StartsWith(AlarmFieldTag.FieldEndTag))
                        {
                            continue;
                        }
                        #endregion

                        #endregion
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// My jsonser.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected string JsonConvert_SerializeValue(string key)
        {
            #region Pas encore enregistré
            // Single characters that clash with delimiters are swapped for configured backups:
            // quote, comma and semicolon backups come back wrapped in double quotes, while the CR
            // and LF backups come back bare. Any other key is JSON-escaped and unquoted, e.g. a"b
            // serializes to "a\"b" and returns a\"b; a null key serializes to the bare word null.
            if (key == "\"")
            {
                key = Parameters.ApostropheSignBackup;
                key = "\"" + key + "\"";
            }
            else if (key == ",")
            {
                key = Parameters.CommaSignBackup;
                key = "\"" + key + "\"";
            }
            else if (key == ";")
            {
                key = Parameters.SemiColonSignBackup;
                key = "\"" + key + "\"";
            }
            else if (key == "\r")
                key = Parameters.ToReturnSignBackup;
            else if (key == "\n")
                key = Parameters.ToReturnLineSignBackup;
            else
            {
                key = JsonConvert.SerializeObject(key);
                // Only one leading and one trailing quote are removed.
                if (key.StartsWith("\"") == true)
                    key = key.Substring(1);
                if (key.EndsWith("\"") == true)
                    key= key.Substring(0, key.Length - 1);
            }    

            return key;

            #endregion
        }

        /// <summary>
        /// Do the delete.
        /// </summary>
        /// <returns></returns>
        public int DoDelete()
        {
            ReportProgress(-1, global::aps.aicm(549302));
            int deleteNumber = 0;
            // Uses the current list, so in folder mode it deletes whatever the last DoImport
            // found.
            foreach (string filePath in this.ListFilesToImport)
            {
                SetImportMessage(Traduction.TradWord(global::aps.aicm(548868)) + global::aps.aicm(548889) + filePath);
                try
                {
                    // With deletion disabled the loop still runs and reports each path, but 0 is
                    // returned.
                    if(Parameters.DeleteFile)
                    {
                        // File.Delete does not throw for a path that no longer exists, so such a
                        // path is still counted; a failed delete is logged and not counted.
                        File.Delete(filePath);
                        deleteNumber++;
                    }
                }
                catch (Exception ex)
                { this.AddLogMessage(ex.Message); }
            }
            ReportProgress(100, null);
            return deleteNumber;
        }
        #endregion
    }
}
