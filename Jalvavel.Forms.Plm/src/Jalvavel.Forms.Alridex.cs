/*
 * Builds and drives the preview controls shown next to the assembly and part grids. There are two
 * alternative controls, an ElnoRa PreviewControl held in preview and a ValvoNia CadPreviewControl
 * held in cadPreview. Each creator also sets up a one-shot refreshTimer. When that timer elapses,
 * PreviewTimer_Elapsed picks a control by Param.Display3DUseBReps and marshals
 * prViewSelectionHandler onto that control's thread. Property changes on the current part or
 * assembly view either call EnableTimer or copy the element name into the selector buttons, and
 * viewport option changes are copied back into the toolbar toggle buttons.
 */
using Variables = ValvoNia.Base.Variables;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;
namespace Jalvavel.Forms.Plm {
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using System.ComponentModel;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad;
    using NormeLin.Plm;
    using NormeLin;
    using Jalvavel.Forms.Data;
    using ElnoRa;
    using ElnoRa.Data;
    using Jalvavel.Processes.Plm.AssemblyAction;
    using Jalvavel.Processes.Plm.PartAction;
    using NormeLin.Plm.Assembly;
    using NormeLin.Plm.Part;
    using Jalvavel.Processes.Plm;
    using ElnoRa.Graphics.Options;
    using ValvoNia.UI;
    using ValvoNia.UI.Cad.Events;
    using Jalvavel.Graphics;
    using ElnoRa.Graphics.Preview;
    using ValvoNia.UI.Cad.Preview;
    using ValvoNia.Cad.Graphics.Model;
    
    
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext {

        /// <summary>
        /// Accepts an untyped argument and uses it only when it is an Assembly_Row. Depending on
        /// whether a model was found, it runs dtk or dtl through a MultiThreading wrapper bound to
        /// dgvAssembly, and runs dtm if anything throws. Nothing happens when cadPreview is null.
        /// </summary>
        private void LoadAssemblyPreview(object a) {
            try {
                // Formatting done on this thread follows Variables.Culture instead of whatever
                // culture the thread started with.
                Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
                GraphicsModel b = null;
                // A null argument or any other type leaves b null, which sends control to the else
                // branch below.
                if (((a != null) 
                            && (a is Assembly_Row))) {
                    b = ((Assembly_Row)(a)).Model;
                }
                if ((cadPreview != null)) {
                    if ((b != null)) {
                        // The multiThreading field is reset to null after each call, so it never
                        // keeps a wrapper between calls.
                        multiThreading = new MultiThreading(this.Form.dgvAssembly);
                        multiThreading.InvokeMethod(new MethodInvoker(this.dtk));
                        multiThreading = null;
                        // While explorerVisible is true the model is not pushed into cadPreview,
                        // although dtk has still run.
                        if ((explorerVisible == false)) {
                            // Control.Invoke runs setPreviewGraphicsHandler on cadPreview's UI
                            // thread, with b passed as its single argument.
                            cadPreview.Invoke(setPreviewGraphicsHandler, new object[] { b });
                        }
                    }
                    else {
                        multiThreading = new MultiThreading(this.Form.dgvAssembly);
                        multiThreading.InvokeMethod(new MethodInvoker(this.dtl));
                        multiThreading = null;
                    }
                }

            }
            catch {
                // Every exception from the try block lands here. The null check is repeated
                // because the failure may have come before or after cadPreview was checked.
                if ((cadPreview != null)) {
                    multiThreading = new MultiThreading(this.Form.dgvAssembly);
                    multiThreading.InvokeMethod(new MethodInvoker(this.dtm));
                    multiThreading = null;
                }

            }

        }

        /// <summary>
        /// Assigns the graphics object to preview. Any exception is swallowed, including the
        /// NullReferenceException raised when preview is null, so callers never see a failure.
        /// </summary>
        private void SetPreviewGraphics(Jalvavel.Graphics.GraphicsObject a) {
            try {
                preview.Graphics = a;
            }
            catch {
            }

        }

        /// <summary>
        /// Same pattern as SetPreviewGraphics, applied to cadPreview's DataSource.
        /// </summary>
        private void SetCadPreviewDataSource(ValvoNia.Cad.Graphics.GraphicsData a) {
            try {
                cadPreview.DataSource = a;
            }
            catch {
            }

        }

        /// <summary>
        /// Two property names are recognised. The first calls EnableTimer. The second copies the
        /// trimmed PCE_NAM into btnPart, so "  P12 " shows as "P12". Any other property name is
        /// ignored.
        /// </summary>
        private void PartView_PropertyChanged(object a, PropertyChangedEventArgs b) {
            if ((b.PropertyName == global::aps.aicm(153617))) {
                this.EnableTimer();
            }
            else {
                if ((b.PropertyName == global::aps.aicm(153715))) {
                    if ((this.currentPartView != null)) {
                        if ((this.currentPartView.PCE_NAM != DBNull.Value)) {
                            if ((this.currentPartView != null)) {
                                this.Form.btnPart.SelectedElement = this.currentPartView.PCE_NAM.ToString().Trim();
                                return;
                            }
                        }
                        // Reached when PCE_NAM is DBNull.Value, which clears the button. When
                        // currentPartView is null, the button keeps its previous value.
                        this.Form.btnPart.SelectedElement = "";
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors PartView_PropertyChanged for assemblies. The difference is that ASS_NAM is
        /// clearable both when it is DBNull.Value and when it is null.
        /// </summary>
        private void AssemblyView_PropertyChanged(object a, PropertyChangedEventArgs b) {
            if ((b.PropertyName == global::aps.aicm(153670))) {
                this.EnableTimer();
            }
            else {
                if ((b.PropertyName == global::aps.aicm(153680))) {
                    if ((this.currentAssemblyView != null)) {
                        if ((this.currentAssemblyView.ASS_NAM != DBNull.Value)) {
                            if ((this.currentAssemblyView.ASS_NAM != null)) {
                                this.Form.btnAssembly.SelectedElement = this.currentAssemblyView.ASS_NAM.ToString().Trim();
                                return;
                            }
                        }
                        // Reached for a DBNull or null ASS_NAM, which clears btnAssembly. A null
                        // currentAssemblyView leaves the button as it was.
                        this.Form.btnAssembly.SelectedElement = "";
                    }
                }
            }
        }

        private void ShowSelectionPanel() {
            if (this.Form.btnShowSelection.Enabled) {
                // Opening the panel is recorded in selectionPanelOpenedByDrag only when it was closed, so later code can
                // tell the panel was opened by the drag.
                if ((this.Form.btnShowSelection.Checked == false)) {
                    selectionPanelOpenedByDrag = true;
                    this.ShowEdition(true);
                }
                // Fetches the DotNetBar bar that hosts the history dock item. The dock item is
                // selected only when the bar has items, and AutoHide is turned off so the panel
                // stays visible.
                DevComponents.DotNetBar.Bar a = this.GetBarManager().GetItemBar(this.historyDockPanel.DockItem);
                if ((a.Items.Count > 0)) {
                    a.SelectedDockContainerItem = this.historyDockPanel.DockItem;
                }
                a.AutoHide = false;
                partSelection.SetFirstTab();
            }
        }

        /// <summary>
        /// Only drags that carry a ContractElementDefCollection open the selection panel. Other
        /// payloads are ignored, and the drop effect is not set here.
        /// </summary>
        private void ContractElements_DragEnter(object a, DragEventArgs b) {
            if (b.Data.GetDataPresent(typeof(ContractElementDefCollection))) {
                this.ShowSelectionPanel();
            }
        }

        /// <summary>
        /// Copies six option flags from preview back into the toolbar toggle buttons, so the
        /// buttons match options changed inside the viewport.
        /// </summary>
        private void PreviewControl_ViewportOptionsChanged(object a, ElnoRa.Graphics.ViewportEventArgs b) {
            if ((this.preview != null)) {
                this.Form.btnPreviewAssembliesPartialView.Checked = this.preview.Options.PreviewOptions.AssemblyPreviewUsePartialView;
                this.Form.btnPreviewAssembliesModelOriented.Checked = this.preview.Options.PreviewOptions.AssemblyPreviewModelOriented;
                this.Form.btnPreviewAssembliesShowWelds.Checked = this.preview.Options.PreviewOptions.AssemblyPreviewShowWelds;
                this.Form.btnPreviewPartsPartialView.Checked = this.preview.Options.PreviewOptions.PartPreviewUsePartialView;
                this.Form.btnPreviewPartsShowDeformed.Checked = this.preview.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids;
                this.Form.btnPreviewPartsShowMachined.Checked = this.preview.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
            }

        }

        /// <summary>
        /// Reads its values from preview, not from cadPreview, so it does nothing while preview is
        /// null.
        /// </summary>
        private void CadPreviewControl_ViewportOptionsChanged(object a, ValvoNia.UI.Cad.Events.ViewportEventArgs b) {
            if ((this.preview != null)) {
                this.Form.btnPreviewAssembliesPartialView.Checked = this.preview.Options.PreviewOptions.AssemblyPreviewUsePartialView;
                this.Form.btnPreviewAssembliesModelOriented.Checked = this.preview.Options.PreviewOptions.AssemblyPreviewModelOriented;
                this.Form.btnPreviewAssembliesShowWelds.Checked = this.preview.Options.PreviewOptions.AssemblyPreviewShowWelds;
                this.Form.btnPreviewPartsPartialView.Checked = this.preview.Options.PreviewOptions.PartPreviewUsePartialView;
                this.Form.btnPreviewPartsShowDeformed.Checked = this.preview.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids;
                this.Form.btnPreviewPartsShowMachined.Checked = this.preview.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
            }

        }

        /// <summary>
        /// Order matters: the options are loaded and dimensioning is turned off in both 2D and 3D
        /// before Initialize runs. After Initialize, handlers and managers are added and three
        /// viewports are created. These are a fixed, fit-to-model part view, then a 2D part view
        /// whose type depends on Param.PreviewEyeshot2D, then a fit-to-model annotation view.
        /// </summary>
        private System.Windows.Forms.Control CreatePreviewControl() {
            Preview2DOptions a = default(Preview2DOptions);
            // A 200 ms timer with AutoReset false fires once per Start. System.Timers.Timer raises
            // Elapsed on a thread-pool thread, which is why the handler uses Invoke.
            this.refreshTimer = new System.Timers.Timer(200);
            this.refreshTimer.AutoReset = false;
            this.refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.PreviewTimer_Elapsed);
            this.prViewSelectionHandler = new cs(PrViewSelection);
            this.preview = new ElnoRa.Graphics.Preview.PreviewControl();
            this.preview.Options.LoadFromLocalSettings(global::aps.aicm(153737), true, true, true);
            this.preview.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Dimensioning = false;
            this.preview.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Dimensioning = false;
            // Representation options come from the company's serialized Preview2DOptions. If
            // deserialization yields null, or the result carries no RepresentationOptions, the
            // field keeps any earlier value, and only a still-null field gets a new Editable
            // default.
            a = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
            if ((a != null)) {
                this.representationOptions = a.RepresentationOptions;
            }
            if ((this.representationOptions == null)) {
                this.representationOptions = new Representation2DOptions(RepresentationMode.Editable);
            }
            this.preview.Initialize();
            this.preview.DoubleClick += new EventHandler(this.Preview_DoubleClick);
            this.preview.ViewportOptionsChanged += new ElnoRa.Graphics.ViewportEventHandler(PreviewControl_ViewportOptionsChanged);
            this.preview.AddManager(ElnoRa.Graphics.ManagerType.PartPreview);
            this.preview.AddManager(ElnoRa.Graphics.ManagerType.Anotation);
            this.preview.CreateViewports((ElnoRa.Graphics.ViewportType.NoManip | ElnoRa.Graphics.ViewportType.FitToModel), ElnoRa.Graphics.ManagerType.PartPreview, "", ElnoRa.Graphics.DataType.Object, "", "");
            if (Param.PreviewEyeshot2D) {
                this.preview.CreateViewports(ElnoRa.Graphics.ViewportType.EyeshotCam2D, ElnoRa.Graphics.ManagerType.PartPreview, "", ElnoRa.Graphics.DataType.Object, "", "");
            }
            else {
                this.preview.CreateViewports(ElnoRa.Graphics.ViewportType.CAM2D, ElnoRa.Graphics.ManagerType.PartPreview, "", ElnoRa.Graphics.DataType.Object, "", "");
            }
            this.preview.CreateViewports(ElnoRa.Graphics.ViewportType.FitToModel, ElnoRa.Graphics.ManagerType.Anotation, "", ElnoRa.Graphics.DataType.Object, "", "");
            return this.preview;
        }

        /// <summary>
        /// Sets up the same timer and selection handler as CreatePreviewControl. It loads graphics
        /// options keyed by the control's own name and creates two viewports. The first is a 3D
        /// display whose modeller is Eyeshot3D or Aps3D depending on Param.PreviewEyeshot2D, and
        /// the second is an Eyeshot3D wireframe.
        /// </summary>
        private System.Windows.Forms.Control CreateCadPreviewControl() {
            this.refreshTimer = new System.Timers.Timer(200);
            this.refreshTimer.AutoReset = false;
            this.refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.PreviewTimer_Elapsed);
            this.prViewSelectionHandler = new cs(PrViewSelection);
            this.cadPreview = new ValvoNia.UI.Cad.Preview.PreviewControl(global::aps.aicm(157540));
            this.cadPreview.GraphicsOptions = ValvoNia.Cad.LocalSettings.LoadGraphicsOptions(this.cadPreview.Name);
            this.cadPreview.Initialize();
            this.cadPreview.DoubleClick += new EventHandler(this.Preview_DoubleClick);
            this.cadPreview.ViewportOptionsChanged += new ValvoNia.UI.Cad.Events.ViewportEventHandler(CadPreviewControl_ViewportOptionsChanged);
            this.cadPreview.AddManager(ValvoNia.UI.Cad.ManagerType.Viewport);
            if (Param.PreviewEyeshot2D) {
                this.cadPreview.CreateViewports(ValvoNia.UI.Cad.ManagerType.Viewport, ValvoNia.Cad.Graphics.DisplayType.Display3D, ValvoNia.UI.Cad.ModellerType.Eyeshot3D, "");
            }
            else {
                this.cadPreview.CreateViewports(ValvoNia.UI.Cad.ManagerType.Viewport, ValvoNia.Cad.Graphics.DisplayType.Display3D, ValvoNia.UI.Cad.ModellerType.Aps3D, "");
            }
            this.cadPreview.CreateViewports(ValvoNia.UI.Cad.ManagerType.Viewport, ValvoNia.Cad.Graphics.DisplayType.Wireframe, ValvoNia.UI.Cad.ModellerType.Eyeshot3D, "");
            return this.cadPreview;
        }

        /// <summary>
        /// Param.Display3DUseBReps selects which control receives the call. The timer is stopped
        /// before Invoke, so the refresh runs once until something starts the timer again.
        /// </summary>
        private void PreviewTimer_Elapsed(object a, System.Timers.ElapsedEventArgs b) {
            try {
                if (Param.Display3DUseBReps) {
                    if (((this.cadPreview != null) 
                                && (this.refreshTimer != null))) {
                        this.refreshTimer.Stop();
                        // refreshTimer is checked again because DisposePreviewControl sets it to
                        // null, possibly while this handler runs on another thread.
                        if (((this.prViewSelectionHandler != null) 
                                    && (this.refreshTimer != null))) {
                            this.cadPreview.Invoke(this.prViewSelectionHandler);
                        }

                    }

                }
                else {
                    if (((this.preview != null) 
                                && (this.refreshTimer != null))) {
                        this.refreshTimer.Stop();
                        if (((this.prViewSelectionHandler != null) 
                                    && (this.refreshTimer != null))) {
                            this.preview.Invoke(this.prViewSelectionHandler);
                        }

                    }

                }

            }
            catch {
            }

        }

        /// <summary>
        /// Acts only when preview exists, and leaves cadPreview untouched. It detaches the
        /// handlers, saves the viewport options to local settings, then disposes the control and
        /// clears the field.
        /// </summary>
        private void DisposePreviewControl() {
            if ((this.preview != null)) {
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method. The timer itself is not stopped or disposed here, only
                // dereferenced.
                this.refreshTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.PreviewTimer_Elapsed);
                this.refreshTimer = null;
                this.preview.DoubleClick -= new System.EventHandler(this.Preview_DoubleClick);
                this.preview.ViewportOptionsChanged -= new ElnoRa.Graphics.ViewportEventHandler(PreviewControl_ViewportOptionsChanged);
                this.preview.Options.SaveToLocalSettings(global::aps.aicm(157562), true, true, true);
                this.preview.Dispose();
                this.preview = null;
            }

        }
    }
}
