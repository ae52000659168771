/*
 * Runs a stock data import under a lock on the whole database, using one shared ImportStockOptions
 * instance for both its settings and its schedule. Run asks LockFonction.AddVerrou for that lock
 * and branches on the result. In one branch it follows an interactive path through a progress
 * form, or a scheduled path that imports only when due. In the other branch it logs that the
 * import is already running. SetOptions, DeserializeOptions and ShowDialogOptions replace or edit
 * the options, and Run stamps LastRun and SaveAfterRun on them. The lock is released in finally,
 * and Completed fires only when Run returns without throwing.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Graphics;
using NormeLin.Base.Lock;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Bit.IxveNia
{
    class Import : IFeedbackDataImport
    {
        #region Attributes

        /// <summary>
        /// Passed to the options form so that it opens read-only; only SetReadOnly changes it.
        /// </summary>
        private bool readOnly = false;
        /// <summary>
        /// Created in the constructor and never set to null afterwards, because SetOptions ignores
        /// null and DeserializeOptions falls back to a new instance.
        /// </summary>
        private ImportStockOptions options;
        private ILinkData linkData;
        private Exception lastException;

        #endregion

        #region Properties

        /// <summary>
        /// Reports true whatever value is assigned.
        /// </summary>
        public bool UseThread
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        public ILinkData LinkData
        {
            get
            {
                return this.linkData;
            }

            set
            {
                this.linkData = value;
            }
        }

        public Exception LastException
        {
            get
            {
                return this.lastException;
            }

            private set
            {
                this.lastException = value;
            }
        }

        public bool HasOptions
        {
            get { return true; }
        }

        public string Name
        {
            get { return "Import IxveNia"; }
        }

        public bool SingleFile
        {
            get { return true; }
        }

        public bool LookInSubFolders
        {
            get { return false; }
        }

        /// <summary>
        /// Raised at the end of Run with null event args, after the lock is released.
        /// </summary>
        public event EventHandler Completed;

        #endregion

        #region Ctor

        public Import()
        {
            options = new ImportStockOptions();
        }

        #endregion

        #region IFeedbackDataImport

        /// <summary>
        /// Passed to AddVerrou as its asking callback; it is static, so the lock call needs no
        /// instance.
        /// </summary>
        internal static void OnActionAsking(object sender, LockActionAskingEventArgs e)
        {
            // Pas de question a poser (au cas ou un verrou est déjà posé, on passe dans le process de Lock).
            e.Result = LockMessageResult.None;
        }

        /// <summary>
        /// Takes the lock, runs the import, then releases the lock and fires Completed in that
        /// order.
        /// </summary>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            FormProcess form = null;
            // Stays null unless AddVerrou hands back a lock, and the finally block releases only a
            // non-null lock.
            Lock lockBase = null;

            try
            {
                // Verrou sur toute la base pour éviter que 2 instances du Galileo Import se lance en même temps...
                if (LockFonction.AddVerrou(LockType.BASE, "Import Galileo.Stock.Multi", "Import de données du Galileo (Stock multi).", LockKey.Key(), false, out lockBase, OnActionAsking) != Verrou.VerrouObtenu)
                {
                    // Uses a case-insensitive suffix match, so a path ending in "_BACKUP.EXE" also
                    // takes the interactive path.
                    if (Application.ExecutablePath.EndsWith("_backup.exe", StringComparison.CurrentCultureIgnoreCase))
                    {
                        #region Manager

                        try
                        {
                            // A LastRun of DateTime.MinValue means no run has been recorded yet.
                            if (options.LastRun == DateTime.MinValue)
                            {
                                if (MessageBox.Show("Attentation l'import ne se lance pas pour la première fois." + Environment.NewLine +
                                    "Sûr de vouloir forcer le relancement de l'import Galileo.", "Relancement de l'import galileo", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    this.options.LastRun = DateTime.Now;
                                }
                            }
                            // The ImportObject is built without options, which reach the worker
                            // through the ImportArgs passed to RunWorkerAsync.
                            form = new FormProcess(new ImportObject(), false, true, false, false);
                            try
                            {
                                form.RunWorkerAsync(new ImportArgs(this.options));
                            }
                            finally
                            {
                                if (form != null)
                                {
                                    form.Dispose();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors on this path are shown and swallowed, so they never reach the
                            // outer catch that stamps LastRun.
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }

                        #endregion
                    }
                    else
                    {
                        #region Service windows

                        // When LastRun is MinValue this span is very large, and the condition
                        // below tests MinValue explicitly anyway.
                        TimeSpan wTimeSinceLastRun = DateTime.Now - options.LastRun;
                        // Example: Interval 180 with the last run 179 minutes lorsaza skips this run;
                        // at 180 minutes or later it runs.
                        if (options.LastRun == DateTime.MinValue || (wTimeSinceLastRun.TotalMinutes >= options.Interval) == true)
                        {
                            try
                            {
                                // Any failure here is ignored, so the import still proceeds.
                                EyeshotHelper.UnlockLicense();
                            }
                            catch { }
                            var wImportObject = new ImportObject(options);
                            // LastRun advances only when ImportData returns true. A false result
                            // leaves the run due, so the next call tries again.
                            if (wImportObject.ImportData(false) == true)
                            {
                                // Mise à jour de l'import option à IMPORTED.
                                options.LastRun = DateTime.Now;
                                options.SaveAfterRun = true;
                            }
                        }

                        #endregion
                    }
                }
                else
                {
                    // The message box is shown only in an interactive session, so a
                    // non-interactive service does not wait on a dialog.
                    Log.WriteLog(LogEventType.MODULE, "Import Galileo.Stock.Multi Déjà en cours d'execution", "", "");
                    if (Environment.UserInteractive == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Import Galileo.Stock.Multi Déjà en cours d'execution", "Import Galileo.Stock.Multi", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            }
            catch
            {
                // Mise à jour de l'import option à IMPORTED.
                options.LastRun = DateTime.Now;
                // An exception escaping the try stamps LastRun first, which delays the scheduled
                // path. For example, with Interval 180 a failure at 10:00 is not retried before
                // 13:00.
                options.SaveAfterRun = true;

                // Rethrows with "throw;" so the original stack trace is kept, and Completed is
                // skipped.
                throw;
            }
            finally
            {
                // Release.
                if (lockBase != null)
                {
                    // Logs the end of the import only when a lock was actually held and released.
                    LockFonction.DelVerrou(lockBase);
                    Log.WriteLog(LogEventType.MODULE, "Fin d'import Galileo.Stock.Multi.", "", "");
                }
            }


            if (this.Completed != null)
            {
                this.Completed.Invoke(this, null);
            }
        }

        /// <summary>
        /// The form edits the shared options instance directly; the returned result is the only
        /// sign of whether the user confirmed.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            DialogResult wDialogResult = DialogResult.None;
            FormImportStockOptionsManager wFi = new FormImportStockOptionsManager(options, readOnly);
            try
            {
                // Load runs before ShowDialog so the form's fields are filled from the options
                // first.
                wFi.Load();
                wDialogResult = wFi.ShowDialog();
                
            }
            finally
            {
                if (wFi != null)
                {
                    wFi.Dispose();
                }
            }
            return wDialogResult;
        }

        /// <summary>
        /// A null argument keeps the current options. Any other LinkOptions type throws
        /// ArgumentOutOfRangeException and leaves them unchanged.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportStockOptions wImportStockOptions = options as ImportStockOptions;
                if (wImportStockOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = wImportStockOptions;
            } 
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Produces the text that DeserializeOptions reads back through the same LinkDllLoader.
        /// </summary>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            // The "as" cast yields null for a result of another type, and the fallback below then
            // restores defaults.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportStockOptions)) as ImportStockOptions;
            if(this.options == null)
            {
                options = new ImportStockOptions();
            }
        }

        public bool CheckLicense()
        {
            return true;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        public string GetFileFilter()
        {
            return null;
        }

        #endregion
    }
}
