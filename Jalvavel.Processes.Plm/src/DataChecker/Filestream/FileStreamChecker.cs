/*
 * Checks and, in correction mode, repairs document content that is not yet stored as separate
 * files on disk. OnRun branches on FilesManagement state. After migration, it only tests each
 * document row and logs any problem found. Before migration, if the file manager is ready, it
 * walks every row of a table that still has the DOC_DOC column: in correction mode it writes each
 * row's content to a path derived from its GUID, otherwise it counts the row as not moved. It then
 * saves the table through an SP_Database and asks the factory to drop the column. Progress
 * messages come from GetMsg, and the companion attribute withdraws the fix option once migration
 * is done.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Document;
using System;
using System.Data;
using System.IO;

namespace Jalvavel.Processes.Plm.DataChecker.Filestream
{
    /// <summary>
    /// The canFix value given here is overridden in the attribute constructor, which sets CanFix
    /// from the migration state.
    /// </summary>
    [FileStreamChecker("Administration base", "File Stream", enabled: true, canFix: true, null, null)]
    [ElectronicDocumentManagementEnable()]
    public class FileStreamChecker : DataCheckerProcess
    {
        #region Properties

        /// <summary>
        /// Nom interne du processus: Eviter les espaces etc. ...
        /// </summary>
        public override string Name => "FileStreamChecker";

        /// <summary>Titre du processus.</summary>
        public override string Text => "Fichiers déplacés";

        #endregion

        #region Constructeur

        public FileStreamChecker()
            : base()
        {

        }

        #endregion

        #region Private

        /// <summary>
        /// Formats the current NbProcessed and NbTotal values, e.g. "Traitement de 3 fichiers sur
        /// 10" (translated) after three rows out of ten.
        /// </summary>
        private string GetMsg()
        {
            return string.Format(Traduction.TradWord("Traitement de {0} fichiers sur {1}"), NbProcessed, NbTotal);
        }

        #endregion

        #region Protected

        /// <summary>
        /// Cancellation returns from inside the loop, skipping the final progress and OnCompleted
        /// calls; any exception raised in the body is logged and passed to OnAborted instead of
        /// propagating.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            FileInfo file;
            // The category and display name shown at start come from the FileStreamChecker
            // attribute on this type.
            ApplicationProcessDescriptionAttribute appProcessDescriptionAttribute =
                                           ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format(Traduction.TradWord("Processus {0} - {1}"),
                                     Traduction.TradWord(appProcessDescriptionAttribute.Category),
                                     Traduction.TradWord(appProcessDescriptionAttribute.DisplayName)));
            try
            {
                OnInitializing(Traduction.TradWord("Analyse du Schema et Import des nouvelles tables..."));

                // NbTotal is set to the row count only in the unmigrated, ready branch, so
                // messages from the other branches show a total of zero.
                NbTotal = 0;
                OnProgressChanged(0, GetMsg());

                if (FilesManagement.FilestreamMigrated)
                {
                    // Once migration is done, correction mode does no work at all; only detection
                    // runs, in line with the attribute withdrawing CanFix.
                    if (Mode != DataCheckerMode.Correction)
                    {
                        Document_Table documentTable = Document_Factory.GetAll(false);
                        documentTable.SetPrimaryKey("DOC_ID");

                        foreach (Document_Row documentRow in documentTable)
                        {
                            // A non-null return from FileTest is treated as a problem description
                            // and logged together with the row's GUID.
                            string message = FilesManagement.FileTest(documentRow);
                            if (message != null)
                            {
                                OnLog(LogEventType.Warning, (documentRow.DOC_GUID).ToString() + " : " + message, "");
                            }
                        }
                    }
                }
                else if (!FilesManagement.IsReady)
                {
                    OnLog(LogEventType.Warning, Traduction.TradWord("Gestionnaire de fichiers non disponible"), "");
                }
                else
                {
                    // correction des fichiers qui ne sont pas dans le répertoire du filestream
                    Document_Table fileExchangeTable = Document_Factory.GetAll(true);
                    // A null table is fatal; the exception lands in the catch below, which logs it
                    // and aborts the process.
                    if (fileExchangeTable == null)
                        throw new Exception(Traduction.TradWord("Erreur fatale lors du chargement des tables"));

                    fileExchangeTable.SetPrimaryKey("DOC_ID");

                    SP_Database db = null;
                    // Only correction mode registers the table with an SP_Database, so only that
                    // mode saves row changes; in detection mode db stays null and the Save after
                    // the loop is skipped.
                    if (this.Mode == DataCheckerMode.Correction)
                    {
                        db = new SP_Database();
                        db.Add(fileExchangeTable);
                    }

                    int nbDelFile = 0;
                    int nbFix = 0;
                    NbTotal = fileExchangeTable.Count;

                    // The scan stops at the first column named DOC_DOC; without that column no row
                    // is examined and only a summary with a zero count is reported.
                    bool delcolumn = false;
                    foreach (DataColumn col in fileExchangeTable.GetDataTable().Columns)
                    {
                        if (col.ColumnName == "DOC_DOC")
                        {
                            delcolumn = true;
                            if (delcolumn)
                                break;
                        }
                    }
                    if (delcolumn)
                    {
                        foreach (Document_Row documentRow in fileExchangeTable)
                        {
                            // Cancel is polled once per row, before any work on it; the return
                            // also skips db.Save, so row changes made earlier in this run are not
                            // saved.
                            if (Cancel)
                            {
                                OnLog(LogEventType.Warning, Text + Traduction.TradWord(" Annulé"), "");
                                OnCancelled("");
                                return;
                            }

                            int itemExchange = documentRow.DOC_ID.ToInt32();
                            string fileName = documentRow.DOC_NAM.ToString();
                            // Rows with a null or DBNull DOC_DOC are only reported, not counted in
                            // nbFix or nbDelFile, though they still advance NbProcessed.
                            if (documentRow.DOC_DOC.IsNullOrDbNull())
                            {
                                OnWorking(string.Format(Traduction.TradWord("Le document {0} est toujours chargé en ram."), fileName));
                            }
                            else if (this.Mode == DataCheckerMode.Correction)
                            {
                                // The target path comes from the row's GUID. The content is loaded
                                // into memory, written to that file, and then unloaded. The flag
                                // passed to UnloadContentOfMemory is true only when the written
                                // file's length equals DOC_SIZE, e.g. 2048 bytes on disk against a
                                // DOC_SIZE of 2048.
                                string fileNameToLocalRepository = FilesManagement.GetPathFile(new Guid(documentRow.DOC_GUID.ToString()));
                                documentRow.LoadContentToMemory(true, false);
                                documentRow.GetFile(new FileInfo(fileNameToLocalRepository), true);
                                file = new FileInfo(fileNameToLocalRepository);
                                documentRow.UnloadContentOfMemory(file.Length == documentRow.DOC_SIZE.ToLong());
                                OnWorking(string.Format(Traduction.TradWord("Le document {0} est correctement déplacé."), fileName));
                                nbFix++;
                            }
                            else
                            {
                                // In detection mode, every row that still has content in DOC_DOC
                                // is logged as not moved and counted.
                                OnLog(LogEventType.Warning, string.Format(Traduction.TradWord("Le document {0} n'est pas correctement déplacé."), fileName), "");
                                nbDelFile++;
                            }

                            NbProcessed++;
                            OnProgressChanged(-1, GetMsg());
                        }

                        if (db != null)
                            db.Save();

                        if (this.Mode == DataCheckerMode.Correction)
                        {
                            OnWorking(Traduction.TradWord("Nombre d'enregistrement traitées ") + nbFix.ToString() + " " + Traduction.TradWord("Sauvegarde effectuée"));
                            // The column is removed only after the save; a true return from
                            // DelColumnNull leads to the message that the table was not modified.
                            if (Document_Factory.DelColumnNull("DOC_DOC"))
                            {
                                OnWorking("La table n'a pas eu de modification");
                            }
                        }
                        else
                        {
                            OnWorking(Traduction.TradWord("Nombre d'enregistrement traitées ") + nbDelFile.ToString() + " " + Traduction.TradWord("Sauvegarde effectuée"));
                            // The warning is logged only when some documents were found not moved.
                            if (nbDelFile > 0)
                            {
                                OnLog(LogEventType.Warning, Traduction.TradWord("Nombre d'enregistrement traitées ") + Traduction.TradWord("Fichiers Manquants"), "");
                            }
                        }
                    }
                    else
                    {
                        // nbDelFile is always zero here because no row was examined.
                        OnWorking(Traduction.TradWord("Nombre d'enregistrement traitées ") + nbDelFile.ToString() + " " + Traduction.TradWord("Sauvegarde effectuée"));
                    }
                }
                OnProgressChanged(100, GetMsg());
                OnCompleted(Traduction.TradWord("Processus terminé"));
            }
            catch (Exception e)
            {
                OnLog(e, Traduction.TradWord("Erreur durant l'exécution du Processus ") + Name + Traduction.TradWord("."));
                OnAborted(e);
            }
        }

        #endregion

    }

    public class FileStreamCheckerAttribute : ApplicationProcessDescriptionAttribute
    {
        #region Constructeur

        /// <summary>
        /// CanFix is set from FilesManagement.FilestreamMigrated regardless of the canFix argument,
        /// so fixing is offered only while the filestream is not yet migrated, as read when the
        /// attribute instance is created.
        /// </summary>
        public FileStreamCheckerAttribute(string category, string displayName, bool enabled = true, bool canFix = true, string paramName = null, object paramValue = null)
            : base(category, displayName, enabled, canFix, paramName, paramValue)
        {
            CanFix = !FilesManagement.FilestreamMigrated;
        }

        #endregion
    }
}
