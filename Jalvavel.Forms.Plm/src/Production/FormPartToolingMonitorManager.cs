/*
 * Runs a background load of part tooling data for one part ID under the current company and shows
 * the result as a fully expanded tree. The load starts when the form is shown, but only if its
 * error provider reports no error. While it runs, the close button is disabled and a wait cursor
 * and animation are shown. When it completes, the loaded table replaces the one passed in, is
 * turned into nodes and is added to the tree; on failure the error is shown and the dialog is
 * cancelled.
 */
using DevComponents.DotNetBar.Rendering;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using Jalvavel.Processes.Plm.Analysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
    public class FormPartToolingMonitorManager : FormManager<FormPartToolingMonitor>
    {
        /// <summary>
        /// The cast requires the global renderer to be an Office2007Renderer, otherwise field
        /// initialisation throws.
        /// </summary>
        HSLColor _colorUnlocked = new HSLColor(((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);

        Element _project;

        DataTable _dataPpp = null;

        int _pceId = -1;

        public FormPartToolingMonitorManager(Element selectedProject, int pceId, DataTable data)
        {
            // Hue is set outright, while saturation and luminosity are shifted relative to the
            // renderer's normal row background.
            _colorUnlocked.Hue = 100;
            _colorUnlocked.Saturation += +20;
            _colorUnlocked.Luminosity -= 10;

            _project = selectedProject;

            _pceId = pceId;

            _dataPpp = data;

            // Starting from an empty tree means the nodes added after loading are the only ones
            // shown.
            Form.tvPartToolingMonitor.Nodes.Clear();
        }

        void _loadForm()
        {
            // With a pending error the worker never starts, so the close button stays enabled and
            // the tree stays empty.
            if (!Form.errorProviderForm.HasError)
            {
                Form.btnClose.Enabled = false;

                Form.Cursor = Cursors.WaitCursor;

                Form.tvPartToolingMonitor.EnableWaitAnim = true;

                // The worker runs _dowork off the UI thread and then raises _workcomplete.
                Form.bgwProcess.RunWorkerAsync();
            }
        }


        void _loadCells()
        {
            // The nodes are built before the UI call, and Invoke keeps the tree changes on the
            // form's thread.
            List<ElnoRa.Data.Alridex.ProjectEntityNode> bradavanNodes = PartToolingMonitorTreeHelper.CreatePartToolingNodes(_dataPpp, false);

            Form.Invoke(new Action(delegate
            {
                Form.tvPartToolingMonitor.Nodes.AddRange(bradavanNodes.ToArray());
                bradavanNodes.ForEach(n => { n.ExpandAll(); });
            }));
        }

        void _dowork(object sender, DoWorkEventArgs e)
        {
            PartToolingProdLoader partToolingLoader = new PartToolingProdLoader();

            // Anything the loader throws surfaces as e.Error in _workcomplete instead of reaching
            // this handler.
            e.Result = partToolingLoader.Run(new PartToolingProdLoaderArgs() { CpyId = CurrentCompany.ID, AnalysisFilterObject= new NormeLin.Plm.Analysis.AnalysisFilterObject() { PceId = _pceId, Level = ProjectAnalysisFilter.Part } });
        }

        private void _workcomplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);

                // Setting DialogResult on a modal form closes it.
                Form.DialogResult = DialogResult.Cancel;
            }
            else
            {
                PartToolingProdLoaderResult dataPpe = e.Result as PartToolingProdLoaderResult;

                // A null or differently typed result leaves the tree empty and shows no message.
                if (dataPpe != null)
                {
                    _dataPpp = dataPpe.Data;

                    _loadCells();
                }
            }

            // This runs on both the error and success paths, so the form never stays in its
            // waiting state.
            Form.Cursor = Cursors.Default;

            Form.tvPartToolingMonitor.EnableWaitAnim = false;

            Form.btnClose.Enabled = true;
        }

        private void _close(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        private void _form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {

            }
            else if (e.KeyData == Keys.Escape)
            {
                // Because close is disabled during loading, Escape cannot cancel the dialog
                // mid-load.
                if (Form.btnClose.Enabled)
                {
                    _close(Form.btnClose, new EventArgs());
                }
            }
        }

        private void _bindingComplete(object sender, EventArgs e)
        {
            _loadForm();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += _form_KeyDown;

            Form.bgwProcess.DoWork += _dowork;

            Form.Shown += _bindingComplete;

            Form.btnClose.Click += _close;

            Form.bgwProcess.RunWorkerCompleted += _workcomplete;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.Shown -= _bindingComplete;

            Form.bgwProcess.RunWorkerCompleted -= _workcomplete;

            Form.bgwProcess.DoWork -= _dowork;

            Form.btnClose.Click -= _close;

            Form.KeyDown -= _form_KeyDown;

        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord("Monitoring") + "-" + Traduction.TradWord("Surveillance");
        }

        public override void Close()
        {
            // The worker is disposed before the base close.
            if (Form.bgwProcess != null) Form.bgwProcess.Dispose();

            base.Close();
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
