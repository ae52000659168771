/*
 * Shows a save-projects dialog and, if it is confirmed with OK, starts a background worker that
 * handles each contract element chosen in the dialog in turn. For each element it adds a selection
 * row, builds it with CamBuilderSelect and zips the exported cam file into the chosen folder under
 * the element's name. The worker reads the dialog's ElementCollection and selectedPath through the
 * shared dlg field. Builder progress is passed on to the worker form, and any error that escapes
 * the work is shown when the worker completes.
 */
namespace Jalvavel.Forms.Plm
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using NormeLin.Plm.CamBuild;
    using NormeLin.Plm.Select_Part;
    using NormeLin.Plm.Selection;
    using Jalvavel.Forms;

    public class SaveProject
    {
        private BackGroundWorkerForm _bgCbq;
        private FormSaveProjectsManager dlg;

        /// <summary>
        /// The whole workflow runs from the constructor: the dialog is modal, and the worker is
        /// only created and started when the dialog returns OK.
        /// </summary>
        public SaveProject()
        {
            this.dlg = new FormSaveProjectsManager();
            this.dlg.Load();
            if (this.dlg.ShowDialog() == DialogResult.OK)
            {
                this._bgCbq = new BackGroundWorkerForm(false, false, false);
                this._bgCbq.TradText = false;
                this._bgCbq.TradStatusText = false;
                // The CancellationPending checks and ReportProgress calls in _bgCbq_DoWork rely on
                // these two settings.
                this._bgCbq.WorkerSupportsCancellation = true;
                this._bgCbq.WorkerReportsProgress = true;
                this._bgCbq.DoWork += new DoWorkEventHandler(this._bgCbq_DoWork);
                this._bgCbq.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._bgCbq_RunWorkerCompleted);
                this._bgCbq.RunWorkerAsync();
            }
            this.dlg.Dispose();
        }

        private void _bgCbq_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.dlg != null)
            {
                this._bgCbq.ReportProgress(-1);
                foreach (ContractElementDef def in this.dlg.ElementCollection)
                {
                    // Cancellation is checked before the selection is added, before the build and
                    // after it, so an element is never left half-started between those steps.
                    if (this._bgCbq.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    CamBuilderSelect select;
                    string name = def.Level2.Name;
                    this._bgCbq.Text = Traduction.TradWord("Récupération du") + " < " + name + " >";
                    // AddToSelectionTable takes a collection, so each element is wrapped alone and
                    // gets its own selection, build and zip.
                    ContractElementDefCollection list = new ContractElementDefCollection();
                    list.Add(def);
                    SelectInfo row = Select_Part_Factory.AddToSelectionTable(list, null, null, true, false);
                    // A selection id of -1 skips the element without building or archiving it.
                    if (row.SlcId == -1L)
                    {
                        continue;
                    }
                    if (this._bgCbq.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    select = new CamBuilderSelect(row.SlcId, true);
                    select.DeleteInputCamBlock = false;
                    // The finally block runs even when Build throws, so this flag keeps it from
                    // archiving a failed build.
                    bool built = false;
                    try
                    {
                        select.ProgressChanged += new ProgressChangedEventHandler(this._bgCbq_ProgressChanged);
                        this._bgCbq.ReportProgress(0);
                        select.Build(Param.GestionProduit, false);
                        built = true;
                        select.ProgressChanged -= new ProgressChangedEventHandler(this._bgCbq_ProgressChanged);
                        select = null;
                        if (this._bgCbq.CancellationPending)
                        {
                            e.Cancel = true;
                            // Returning here still runs the finally block, so an element whose
                            // build finished is archived before cancellation takes effect.
                            return;
                        }
                    }
                    catch
                    {
                        // A failed build is reported as a corrupted file and does not stop the
                        // loop, and the finally block archives only after a successful build.
                        this._bgCbq.ReportProgress(100, Traduction.TradWord("Fichier cpt corrompu."));
                    }
                    finally
                    {
                        string nepassymanip;
                        if (built && System.IO.File.Exists(CamBuilder.GetCamPath()))
                        {
                            nepassymanip = Variables.TempExportCamFileName;
                            string sourceFileName = System.IO.Path.Combine(Variables.TempDirectory, nepassymanip);
                            string destFileName = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
                            // File.Copy without overwrite throws if the target exists, so any
                            // earlier import file is removed first.
                            if (System.IO.File.Exists(destFileName))
                            {
                                System.IO.File.Delete(destFileName);
                            }
                            System.IO.File.Copy(sourceFileName, destFileName);
                            this._bgCbq.ReportProgress(-1, Traduction.TradWord("Archivage"));
                            using (Ionic.Zip.ZipFile file = new Ionic.Zip.ZipFile())
                            {
                                file.Comment = nepassymanip;
                                // Slashes become underscores so the element name cannot add
                                // folders to the zip path; for example "A/B" is saved as "A_B.zip"
                                // in the selected folder.
                                name = name.Replace('/', '_');
                                name = name.Replace('\\', '_');
                                // An empty directory name puts the file at the root of the
                                // archive.
                                file.AddFile(destFileName, string.Empty);
                                file.Save(StringFunctions.AddSlashToDirectory(this.dlg.selectedPath) + name + ".zip");
                            }
                            this._bgCbq.ReportProgress(-1, Traduction.TradWord("Fichier cam mis à jour."));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes builder progress on to the worker form and translates string states; any other
        /// state is passed on as a null message.
        /// </summary>
        private void _bgCbq_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string message = null;
            if (e.UserState is string)
            {
                message = Traduction.TradWord(e.UserState.ToString());
            }
            this._bgCbq.ReportProgress(e.ProgressPercentage, message);
        }

        /// <summary>
        /// Only errors are handled here: normal or cancelled completion shows nothing, while
        /// exceptions from the copy or zip steps, which the catch block does not cover, arrive as
        /// e.Error.
        /// </summary>
        private void _bgCbq_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
        }
    }
}
