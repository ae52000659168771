/*
 * Imports alarm translation text files, one language per file extension, into the TRAD_ALR table
 * within a single database transaction. DoImport finds the files to read (or uses the given list),
 * opens the transaction, creates an empty alarm table and calls ProcessFile for each valid file.
 * ProcessFile deletes the stored rows of a language the first time that language is seen, then
 * parses alarm blocks into rows of the shared table. Once every file has been read, DoImport
 * bulk-saves the rows and commits, or it rolls everything back.
 */
using NormeLin.Plm.Trad_Alr;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// Classe d'importation des données de SPEC2000 pour les TVP_TRAD_ALR.
    /// </summary>
    public class TradAlrImporter : TradBaseAlrImporter
    {

        /// <summary>
        /// Created empty in DoImport before any file is processed and filled by ProcessFile, which
        /// needs it set because it reads its TableName for the delete.
        /// </summary>
        private Trad_Alr_Table alarmTable;

        /// <summary>
        /// Import d'alarme affichés a l'AIP/AC/LOTO par fichier .txt
        /// </summary>
        /// <param name="bradavanFilesToImport">la liste des fichier .txt</param>
        public TradAlrImporter(string[] bradavanFilesToImport) : base(bradavanFilesToImport)
        {
        }

        /// <summary>
        /// Import d'alarme affichés a l'AIP/AC/LOTO par dossier
        /// </summary>
        /// <param name="importPath">le dossier</param>
        public TradAlrImporter(string importPath) : base(importPath)
        {
        }

        /// <summary>
        /// Réalise l'importation
        /// </summary>
        public override void DoImport()
        {
            ReportProgress(-1, "Recherche des fichiers tvp tad alr");

            // In folder mode the given list is replaced by every top-level file named after a
            // configured base name with a known language key as extension, for example a base name
            // followed by a dot and the key.
            if (GetImportMode == ImportMode.Folder)
            {
                ListFilesToImport = new List<string>();
                foreach (string lang in NormeLin.Plm.Trad_Alr.Trad_Alr_Factory.LangDictionary.Keys)
                {
                    foreach (string fileNAme in Parameters.AlarmBaseFileNames)
                    {
                        ListFilesToImport.AddRange(System.IO.Directory.GetFiles(ImportFolderPath, fileNAme+"."+lang, SearchOption.TopDirectoryOnly));                        
                    }
                }
            }
            
            if (ListFilesToImport.Count > 0)
            {
                ConnexionManager.PlmMain.DebuteTransaction();

                alarmTable = Trad_Alr_Factory.GetEmptyTable();
                // processing marks a failure inside ProcessFile, which aborts the whole import;
                // failures before it only skip that file.
                bool processing = false, aborted = false;

                foreach (string filePath in ListFilesToImport)
                {
                    try
                    {
                        if (!File.Exists(filePath)) continue;

                        // Files whose upper-cased base name is not configured are ignored, even
                        // when passed in explicitly.
                        if (!Parameters.AlarmBaseFileNames.Contains(Path.GetFileNameWithoutExtension(filePath).ToUpperInvariant()))
                            continue;

                        string extension = StringFunctions.SP_Substring(Path.GetExtension(filePath), 1).ToUpperInvariant();
                        // A language key that maps to no language is logged and the file is
                        // skipped.
                        Langue? lang = Trad_Alr_Factory.LangDictionary[extension];
                        if (!lang.HasValue)
                        {
                            AddLogMessage(Traduction.TradWord("Langue") + " inconnue pour l'extension : " + extension);
                            continue;
                        }

                        processing = true;
                        ProcessFile(filePath, lang);
                        processing = false;
                    }
                    catch (Exception ex)
                    {
                        AddLogMessage(ex.Message);
                        if (processing) aborted = true;
                    }
                }

                // The import commits only when at least one row was read and no file failed
                // partway. Otherwise, the rollback also undoes the per-language deletes.
                if (!aborted && alarmTable != null && alarmTable.Count > 0)
                {
                    try
                    {
                        // If the save or the commit throws, the transaction is rolled back and the
                        // exception is passed on to the caller.
                        ConnexionManager.PlmMain.SaveBulk(alarmTable, alarmTable.TableName, false);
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
                    ConnexionManager.PlmMain.RollBackTransaction();
                }
                
            }

            // Reported even when no file was found or the import was rolled back.
            ReportProgress(100, null);
        }

        /// <summary>
        /// Importe le contenu de la trad à partir d'un fichier
        /// </summary>
        /// <param name="filePath">fichier à importer</param>
        /// <param name="lang">Langue de TRAD_ALR</param>
        protected override void ProcessFile(string filePath, Langue? lang)
        {
            SetImportMessage(Traduction.TradWord("Importation de votre fichier") + " : " + filePath);

            ImportEncoder import = null;

            if (lang.HasValue)
            {
                // Deletes happen once per language per import, so several files of the same
                // language add up instead of replacing each other; the deletes run inside the open
                // transaction.
                if (!DeletedLang.Contains(lang.Value))
                {
                    ConnexionManager.PlmMain.DeleteById(alarmTable.TableName, "TALR_LANG", (int)lang.Value);
                    DeletedLang.Add(lang.Value);
                }
            }

            // Only Russian files are decoded through code page 1251; text in the other languages
            // is kept as File.ReadAllLines returns it.
            if (lang.HasValue && lang == Langue.RUSSE)
            {
                import = new ImportEncoder(CodePage.Ansi_1251);
            }
            
            string[] lines = File.ReadAllLines(filePath);
            
            if (lines.Length > 0)
            {
                Trad_Alr_Row currentRow = null;
                string alarmHeader = null;
                List<string> desc = new List<string>();
                
                foreach (string s in lines)
                {
                    if (string.IsNullOrWhiteSpace(s)) continue;

                    string trimLine = s.Trim();
                    
                    // A header line both starts and ends with the start tag; the character at
                    // index 2 gives the alarm type, A giving type 0 and H giving type 1.
                    if (trimLine.StartsWith(Parameters.AlarmTagStart) && trimLine.EndsWith(Parameters.AlarmTagStart))
                    {
                        string carType = trimLine.Substring(2, 1).ToUpperInvariant();
                        
                        if (carType == "A")
                        {
                            currentRow = new Trad_Alr_Row(alarmTable.GetTable()) { TALR_I_TYP = 0 };
                        }
                        else if (carType == "H")
                        {
                            currentRow = new Trad_Alr_Row(alarmTable.GetTable()) { TALR_I_TYP = 1 };
                        }
                        else
                        {
                            AddLogMessage(Traduction.TradWord("Type d'alarme inconnue") + " : " + carType);
                            currentRow = null;
                        }
                        
                        // The two alarm numbers are the three characters at index 3 and the three
                        // at index 6; for example, if those six characters are 012345, AL1 is 12
                        // and AL2 is 345. A short line or non-digits throw, which aborts the
                        // import.
                        if (currentRow != null)
                        {
                            currentRow.TALR_AL1 = int.Parse(trimLine.Substring(3, 3));
                            currentRow.TALR_AL2 = int.Parse(trimLine.Substring(6, 3));
                        }
                        
                        // Set even for an unknown type, so the lines that follow are still
                        // gathered but never saved, because no row exists.
                        alarmHeader = Parameters.AlarmTagStart;
                        desc.Clear();
                        
                        continue;
                    }
                    
                    if (trimLine.StartsWith(Parameters.AlarmTagEnd))
                    {
                        if (currentRow != null)
                        {
                            // lang.Value is always set here when called from DoImport, which skips
                            // files without a language.
                            currentRow.TALR_LANG = (int)lang.Value;
                            
                            // The gathered description lines are joined with the platform newline
                            // into one text value.
                            currentRow.TALR_DES = string.Join(Environment.NewLine, desc.ToArray());

                            alarmTable.NewRow(currentRow);
                        
                            alarmHeader = null;
                            currentRow = null;
                        
                            continue;
                        }
                    }
                    
                    // Only lines that come after a header are kept; text outside a block is
                    // ignored.
                    if (alarmHeader == Parameters.AlarmTagStart && !string.IsNullOrWhiteSpace(trimLine))
                    {                    	
                    	if (lang.HasValue && lang == Langue.RUSSE)
                        {
                            trimLine = import.ToUnicode(trimLine);
                        }
                    	
                        desc.Add(trimLine);
                    }
                }
            }
        }
    }
}
