/*
 * Keeps the packaging manager form's controls in step with its edit state and drives its
 * background work and 2D preview. refreshForm is the common entry point: it first sets the ribbon,
 * tab strip and filter selector from the unsaved-change flags and the save button, then sets the
 * ship explorer. Adding components to a package runs on the bgwfAddToCompo worker, whose handlers
 * are attached by addLog and detached by removeLog, guarded by the shared isLogLoaded flag. The
 * preview control is built once by create2DControl, fed by the two displayGeometry methods, and
 * its options are saved by dispose2DControl under the same settings key.
 */
#region ReferencesRegion
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;

using Jalvavel.Forms.Data;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.ProjectManager;
using Jalvavel.Forms.Data.Plm;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ship;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using ZalneBex.Enums;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base.Enums;
using ElnoRa.Graphics;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ElnoRa.Data.Alridex;
using ZalneBex.Plm;
using Jalvavel.Processes.Plm.Import;
using ElnoRa.Graphics.Tools;

#endregion

namespace Jalvavel.Forms.Plm.Ship
{
    #region FormMainPackagingManager

    /// <summary>
    /// Form de gestion des colis.
    /// </summary>
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        #region Methods

        #region Tools

        /// <summary>
        /// Buttons come first so that the ship explorer is set after the tab strip and ribbon
        /// reflect the current edit state.
        /// </summary>
        private void refreshForm()
        {
            this.refreshButton();
            this.refreshUserControl();
        }

        private void refreshButton()
        {
            // arg is true only when no change flag is set, the save button is disabled and no load
            // is in progress, so true means the form holds nothing unsaved.
            bool arg = !this.isChanged && !this.isChangedPrm && !this.isChangedPli && !form.tsBtnSave.Enabled && !isLoading;
            // The state filter selector is usable only while edits are pending, and only on the
            // level filter tab with the project filter page shown.
            form.projectMgrStateFilterSelector.Enabled = !arg && form.spTabStrip1.SelectedTab == form.btnLevelFilter && form.tsFilter.SelectedTab == form.tiProjectFilter;
            // The chained assignment sets the tab strip and the ribbon tabs to the same value, so
            // navigation is locked while there are unsaved changes.
            base.RibbonToolPanel.TabEnabled = (form.spTabStrip1.Enabled = arg);
            this.refreshRibbon(true);
        }

        private void agregateAssemblies()
        {
            try
            {
                // The column is looked up by name because it may not exist in the current grid
                // layout; any error while assigning the table is ignored.
                if (form.dgvComposition.Columns.Contains("ASS_ID"))
                    ((DbSearchTextBoxColumn)form.dgvComposition.Columns["ASS_ID"]).SPTable = _projectTable;
            }
            catch { }
        }

        private void asyncRun()
        {
            // The check avoids starting the state worker a second time while a run is still in
            // progress; a request made during a run is simply dropped.
            if (!this.form.bgwStateString.IsBusy)
                this.form.bgwStateString.RunWorkerAsync();
        }

        private void refreshUserControl()
        {
            // The explorer is enabled only while the save button is disabled, so the user cannot
            // move to another ship while edits are pending.
            if (form.shipExplorer != null && this.rightTopIsEnabled())
                this.form.shipExplorer.Enabled = !form.tsBtnSave.Enabled;
        }

        /// <summary>
        /// Méthode qui ajoute les logs à la progress bar.
        /// </summary>
        private void addLog()
        {
            // The guard stops the handlers from being attached twice, which would make each event
            // run its handler once per attachment.
            if (isLogLoaded)
                return;

            // The worker is set to report progress and accept cancellation before any run, since
            // the cancel action below depends on WorkerSupportsCancellation.
            form.bgwfAddToCompo.LogEnabled = false;
            form.bgwfAddToCompo.Text = "Ajouter Nomenclature";
            form.bgwfAddToCompo.WorkerReportsProgress = true;
            form.bgwfAddToCompo.WorkerSupportsCancellation = true;
            form.bgwfAddToCompo.TradText = true;
            form.bgwfAddToCompo.TradStatusText = true;
            form.bgwfAddToCompo.DoWork += this.bgwfAddToCompo_DoWork;
            form.bgwfAddToCompo.CanceledAction += this.bgwfAddToCompo_CanceledAction;
            form.bgwfAddToCompo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwfAddToCompo_RunWorkerCompleted);
            form.bgwfAddToCompo.LogFilePath = null;
            // This flag is cleared by removeLog, so the handlers can be attached again later.
            isLogLoaded = true;
        }

        /// <summary>
        /// Méthode qui enlève les logs à la progress bar.
        /// </summary>
        private void removeLog()
        {
            // Returning early when nothing was attached keeps the flag and the handler list
            // consistent.
            if (form.bgwfAddToCompo == null || !isLogLoaded)
                return;

            // A running job is asked to cancel before its handlers are removed.
            if (form.bgwfAddToCompo.IsBusy)
                form.bgwfAddToCompo.CancelAsync();

            // Removing through a new delegate works because C# delegate equality compares target
            // and method, so this removes the handler added by addLog.
            form.bgwfAddToCompo.DoWork -= this.bgwfAddToCompo_DoWork;
            form.bgwfAddToCompo.CanceledAction -= this.bgwfAddToCompo_CanceledAction;
            form.bgwfAddToCompo.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(bgwfAddToCompo_RunWorkerCompleted);
            isLogLoaded = false;
        }

        #region Methods

        /// <summary>
        /// Méthode qu'il est nécessaire d'ouvrir en un nouveau thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwfAddToCompo_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The worker argument is expected to be a tuple of the component rows to add and two
            // strings, which are passed on unchanged.
            Tuple<List<NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Row>, string, string> arg = e.Argument as Tuple<List<NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Row>, string, string>;
            // The boolean result of addComponentsToPackage becomes the cancel flag, so a true
            // return is reported as a cancelled run and bgwfAddToCompo_RunWorkerCompleted then
            // skips the refresh.
            e.Cancel = this.addComponentsToPackage(arg.Item1, arg.Item2, arg.Item3, true);
        }

        /// <summary>
        /// Méthode appelé lorsque l'utilisateur annule l'ajout à la composition.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwfAddToCompo_CanceledAction(object sender, EventArgs e)
        {
            // Cancellation is requested only if the worker was set up to support it, as addLog
            // does.
            if (form.bgwfAddToCompo.WorkerSupportsCancellation)
                form.bgwfAddToCompo.CancelAsync();
        }

        /// <summary>
        /// Méthode appelé lorsque l'ajout à la composition est terminé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwfAddToCompo_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The level view is refreshed only after a run that finished without error and was not
            // cancelled.
            if (e.Error == null && !e.Cancelled)
                this.refreshCurrentStackToLevel();
        }
        #endregion
        #endregion

        /// <summary>
        /// Méthode qui affiche le poids du colis.
        /// </summary>
        private void displayPackWeight()
        {
            // A weight is shown only on the composition tab; on any other tab the label is
            // cleared.
            if (form.spTabStrip1.SelectedTab == form.btnLevelComposition)
            {
                double weight = 0;
                if (_packageDetTable != null && _packageDetTable.Count > 0)
                {
                    // Each detail line adds its unit weight times its quantity; for example, lines
                    // of 2.5 × 4 and 1 × 3 give 13.
                    weight = _packageDetTable.Sum(d => d.PDS.ToDouble(0) * d.PKG_DET_QTY.ToInt32(0));
                }

                // The label shows the converted value followed by " / " and the unit label.
                form.lbActualWeight.Text = _unitConverter.SetVal(weight) + " / " + _unitConverter.sLibUnit();
                return;
            }

            form.lbActualWeight.Text = string.Empty;
        }
        #endregion

        #region Docking
        private void changeAssemblyPanelSize()
        {
            // The title is updated only while the panel is visible and shows the translated word
            // with the current component count, for example "Composants (12)".
            if (_mefDockPanel != null)
                if (_mefDockPanel.DockPanel.Visible)
                    _mefDockPanel.DockPanel.Text = string.Format("{0} ({1})", Traduction.TradWord("Composants"), form.bsAssemblies.Count);
        }

        private void changeShipPartPanelSize()
        {
            // Works like changeAssemblyPanelSize, but counts the parts binding source.
            if (_varPanel != null)
                if (_varPanel.DockPanel.Visible)
                    _varPanel.DockPanel.Text = string.Format("{0} ({1})", Traduction.TradWord("Articles"), form.bsParts.Count);
        }
        #endregion

        #region Control 2D

        /// <summary>
        /// Méthode qui crée le gestionnaire 2D.
        /// </summary>
        private Control create2DControl()
        {
            // Each call creates a new preview control and keeps it in _previewControl, which the
            // display methods and dispose2DControl use.
            _previewControl = new PreviewControl();

            Preview2DOptions opt = null;
            // The company-wide 2D options only supply the representation options; the control's
            // own options come from the local settings saved under "2DCOMPO".
            opt = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);

            _previewControl.Options.LoadFromLocalSettings("2DCOMPO", true, true, true);
            if (opt != null)
                _representation2DOptions = opt.RepresentationOptions;
            // If the company options give nothing, default representation options are used, so the
            // display methods always have options to look up.
            if (_representation2DOptions == null)
                _representation2DOptions = new Representation2DOptions();

            // The control is initialized and both managers are added before any viewport is
            // created, since each viewport names its manager.
            _previewControl.Initialize();
            _previewControl.AddManager(ManagerType.Autocad2DModeler);
            _previewControl.AddManager(ManagerType.Opengl2D);
            _previewControl.CreateViewports(ViewportType.Layout, ManagerType.Autocad2DModeler, string.Empty, 0, string.Empty, string.Empty);
            // The Autocad2DModeler manager gets a single viewport when PreviewEyeshot2D is set,
            // otherwise the Twos layout.
            if (Param.PreviewEyeshot2D)
                _previewControl.CreateViewports(ViewportType.OneViewport, ManagerType.Autocad2DModeler, string.Empty, 0, string.Empty, string.Empty);
            else
                _previewControl.CreateViewports(ViewportType.Twos, ManagerType.Autocad2DModeler, string.Empty, 0, string.Empty, string.Empty);
            _previewControl.CreateViewports(ViewportType.Fours, ManagerType.Opengl2D, string.Empty, 0, string.Empty, string.Empty);

            return _previewControl;
        }

        private void dispose2DControl()
        {
            if (_previewControl != null)
            {
                // Options are saved under the same "2DCOMPO" key read by create2DControl, before
                // the control is disposed.
                _previewControl.Options.SaveToLocalSettings("2DCOMPO", true, true, true);
                _previewControl.Dispose();
                // Clearing the field makes later calls a no-op and lets create2DControl build a
                // fresh control.
                _previewControl = null;
            }
        }

        private void setGraphics(Jalvavel.Graphics.GraphicsObject g)
        {
            try
            {
                // Any error while assigning the graphics is ignored.
                _previewControl.Graphics = g;
            }
            catch { }
        }

        private void displayGeometryPart(object selectedObject)
        {
            try
            {
                // The thread culture is set so that values read and formatted below follow the
                // application culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;

                Jalvavel.Graphics.GraphicsObject g = null;
                if (selectedObject != null)
                {
                    // Only Part_Row selections give graphics; any other object leads to the
                    // preview being cleared.
                    if (selectedObject is Part_Row)
                    {
                        g = ((Part_Row)selectedObject).Graphics;
                        // Representation options are picked by the part's profile section, derived
                        // from its PRF_CAT category.
                        _previewControl.Options.RepresentationOptions = _representation2DOptions.GetByProfil(CamConverter.ToProfileSection(((Part_Row)selectedObject).PRF_CAT));
                    }
                }

                if (_previewControl == null)
                    return;

                if (g != null)
                {
                    // The view and zoom calls are marshalled through the parts grid so that they
                    // run on the UI thread.
                    _multiThreading = new MultiThreading(form.dgvParts);
                    _multiThreading.InvokeMethod(new MethodInvoker(() =>
                    {
                        _previewControl.SetView1(ValvoNia.Cad.Graphics.ViewType._3D);
                        _previewControl.ActivateZoomFit();
                    }));
                    _multiThreading = null;
                    // In 2D mode the view is reset but the part graphics are not assigned to the
                    // preview.
                    if (!is2D)
                        _previewControl.Invoke(new Action<Jalvavel.Graphics.GraphicsObject>(setGraphics), new object[] { g });
                }
                else
                {
                    _multiThreading = new MultiThreading(form.dgvParts);
                    _multiThreading.InvokeMethod(new MethodInvoker(() => { _previewControl.ClearGraphics(); }));
                    _multiThreading = null;
                }

            }
            catch
            {
                // On any failure the preview is cleared, so it does not keep showing the previous
                // object.
                if (_previewControl != null)
                {
                    _multiThreading = new MultiThreading(form.dgvParts);
                    _multiThreading.InvokeMethod(new MethodInvoker(() => { _previewControl.ClearGraphics(); }));
                    _multiThreading = null;
                }
            }
        }

        /// <summary>
        /// Méthode qui charge la géometrie de l'assemblage choisit aprés que l'objet ne soit ocupé
        /// </summary>
        /// <param name="selectedObject"></param>
        private void displayGeometryAssembly(object selectedObject)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;

                Jalvavel.Graphics.GraphicsObject g = null;
                if (selectedObject != null)
                {
                    // Only Assembly_Row selections give graphics; unlike parts, no representation
                    // options are chosen for assemblies.
                    if (selectedObject is Assembly_Row)
                    {
                        g = ((Assembly_Row)selectedObject).Graphics;
                    }
                }

                if (_previewControl == null)
                    return;

                if (g != null)
                {
                    // Same sequence as displayGeometryPart, with the assemblies grid used to reach
                    // the UI thread.
                    _multiThreading = new MultiThreading(form.dgvAssemblies);
                    _multiThreading.InvokeMethod(new MethodInvoker(() =>
                    {
                        _previewControl.SetView1(ValvoNia.Cad.Graphics.ViewType._3D);
                        _previewControl.ActivateZoomFit();
                    }));
                    _multiThreading = null;
                    if (!is2D)
                        _previewControl.Invoke(new Action<Jalvavel.Graphics.GraphicsObject>(setGraphics), new object[] { g });
                }
                else
                {
                    _multiThreading = new MultiThreading(form.dgvAssemblies);
                    _multiThreading.InvokeMethod(new MethodInvoker(() => { _previewControl.ClearGraphics(); }));
                    _multiThreading = null;
                }

            }
            catch
            {
                if (_previewControl != null)
                {
                    _multiThreading = new MultiThreading(form.dgvAssemblies);
                    _multiThreading.InvokeMethod(new MethodInvoker(() => { _previewControl.ClearGraphics(); }));
                    _multiThreading = null;
                }
            }
        }
        #endregion
    }
    #endregion
}
