/*
 * Drives a viewer form that shows either a whole project or a single drawing in a 3D preview, next
 * to a tree of the same structure and a part-info panel. Loading turns the ids passed to the
 * constructor into a row and a row manager, then gets a Cam3D from it. Once the form is visible,
 * the preview control is built, its stored configuration is loaded, the toolbar toggles are synced
 * from the modeling options, and graphics and tree are bound through MultiThreading.InvokeMethod.
 * Selection is mirrored both ways: viewport picks select tree nodes, and tree picks select
 * viewport entities through dicEntities, a map rebuilt on every viewport WorkCompleted. Closing
 * restores the custom-colour option, saves settings and disposes the Cam3D, the entities and the
 * preview control.
 */
using DevComponents.DotNetBar;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ElnoRa.Graphics.Tools;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Drawing;
using Jalvavel.Forms.Data;
using Jalvavel.Graphics.Items;
using Jalvavel.Graphics.Metadata;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class FormProjectViewerManager : FormStandardManager<FormProjectViewer>, INotifyPropertyChanged
    {
        #region Class variables
        
        /// <summary>
        /// -1 means no project was given; AfterOpenAndNew loads something only when this is
        /// positive.
        /// </summary>
        private int projectId = -1;
        /// <summary>
        /// -1 selects project mode; a positive value, together with a positive projectId, selects
        /// drawing mode.
        /// </summary>
        private int drawingId = -1;
        /// <summary>
        /// In production mode the Cam3D is built only to toolings level and the feedback button is
        /// shown; otherwise operations and voices are loaded and custom colours are forced off
        /// while the form is open.
        /// </summary>
        private bool productionMode = false;
        /// <summary>
        /// Feedback colouring currently requested; every assignment ANDs with productionMode, so it
        /// stays false outside production mode.
        /// </summary>
        private bool activateCustomColors = false;
        private Project_Table project_Table = null;
        private Project_Row project_Row = null;
        private Drawing_Table drawing_Table = null;
        private Drawing_Row drawing_Row = null;
        /// <summary>
        /// The 3D viewport seen as a selector, looked up once in SetViewport and reused by all
        /// selection handlers.
        /// </summary>
        private IGraphicSelector selectViewport = null;
        /// <summary>
        /// Owned by this manager and disposed in BeforeClose; null when no row manager could be
        /// built.
        /// </summary>
        private Cam3D cam3D = null;
        /// <summary>
        /// Key is (ProjectId, DrawingId, AssemblyId, PartId) from each entity's AssemblyItemData,
        /// value is every viewport entity with those ids; e.g. two entities of part 7 in assembly 3
        /// share one key, so picking that tree node selects both. Null until the first
        /// WorkCompleted, and the tree handlers do nothing while it is null.
        /// </summary>
        private Dictionary<Tuple<int, int, int, int>, List<devDept.Eyeshot.Entities.Entity>> dicEntities = null;
        /// <summary>
        /// Custom-colour option as read when the form became visible, or as last chosen in
        /// production mode; BeforeClose writes it back, so forcing colours off while viewing does
        /// not reach the saved options.
        /// </summary>
        private bool lastActivateCustomColors = false;
        /// <summary>
        /// Either a project or a drawing row manager; it supplies both the Cam3D and the preview
        /// graphics. It stays null when the ids select nothing or the lookup returns no table.
        /// </summary>
        private Cam3DRowManager cam3DRowManager = null;

        #endregion Class variables

        #region Constructors

        /// <summary>
        /// With both ids at -1, AfterOpenAndNew loads nothing, and FormVisible then deactivates the
        /// preview.
        /// </summary>
        public FormProjectViewerManager()
        {
            productionMode = false;
            this.projectId = -1;
            this.drawingId = -1;
            lastActivateCustomColors = false;
        }

        /// <summary>
        /// Chains to the default constructor for the resets, then overrides them with the given
        /// values.
        /// </summary>
        public FormProjectViewerManager(int projectId, int drawingId, bool productionMode = false)
            : this()
        {
            this.projectId = projectId;
            this.drawingId = drawingId;
            // Only this constructor turns the inherited threadLoadingEnabled flag on; the default
            // one keeps the base setting.
            threadLoadingEnabled = true;
            this.productionMode = productionMode;
        }

        #endregion Constructors

        #region FormStandardManager Members

        /// <summary>
        /// All tooling toggles share one handler that tells the master btnToolings apart by sender.
        /// Feedback sub-item handlers are attached in FillFeedbackTypes, because those buttons are
        /// created later.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnScribing.Click += OnEvent_ToolingTypeChanged;
            Form.btnFold.Click += OnEvent_ToolingTypeChanged;
            Form.btnMarking.Click += OnEvent_ToolingTypeChanged;
            Form.btnMilling.Click += OnEvent_ToolingTypeChanged;
            Form.btnHoles.Click += OnEvent_ToolingTypeChanged;
            Form.btnFeedback.Click += OnEvent_FeedbackTypeChanged;
            Form.btnLeadcut.Click += OnEvent_ToolingTypeChanged;
            Form.btnToolings.Click += OnEvent_ToolingTypeChanged;
            Form.sptvCam3D.ZoomFitRequested += SptvCam3D_ZoomFitRequested;
            Form.sptvCam3D.SelectedNodeChanged += SptvCam3D_SelectedNodeChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnScribing.Click -= OnEvent_ToolingTypeChanged;
            Form.btnMarking.Click -= OnEvent_ToolingTypeChanged;
            Form.btnHoles.Click -= OnEvent_ToolingTypeChanged;
            Form.btnLeadcut.Click -= OnEvent_ToolingTypeChanged;
            Form.btnFold.Click -= OnEvent_ToolingTypeChanged;
            // The tree control is checked for null before detaching its handlers.
            if (Form.sptvCam3D != null)
            {
                Form.sptvCam3D.SelectedNodeChanged -= SptvCam3D_SelectedNodeChanged;
                Form.sptvCam3D.ZoomFitRequested -= SptvCam3D_ZoomFitRequested;
            }
            // Detaches the CheckedChanged handlers that FillFeedbackTypes attached to each
            // generated sub-item.
            if (Form.btnFeedback.SubItems?.Count > 0)
            {
                foreach (ButtonItem subItem in Form.btnFeedback.SubItems)
                {
                    subItem.CheckedChanged -= OnEvent_FeedbackItemCheckedChanged;
                }
            }
            Form.btnToolings.Click -= OnEvent_ToolingTypeChanged;
            Form.btnFeedback.Click -= OnEvent_FeedbackTypeChanged;
            Form.btnMilling.Click -= OnEvent_ToolingTypeChanged;
        }

        protected override void Initialize()
        {
            base.Initialize();
            //Desactivar el UndoRedo
            //Desactivar el New y el Delete

            ActivateUndoRedo = false;

            ActivateNewDelete = false;
        }

        /// <summary>
        /// Picks the mode from the ids: (12, -1) loads project 12, (12, 40) loads drawing 40, and
        /// (0, 40) or (12, 0) load nothing. Then it asks the row manager for a Cam3D at a level
        /// that depends on productionMode.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            ReportLoadingProgress(-1, cadgu.Resources.FormProjectViewerCadgu_Resources.Initialize);

            if (projectId > 0 && drawingId == -1)
            {
                SetProject();
            }
            else if (projectId > 0 && drawingId > 0)
            {
                SetDrawing();
            }

            // Null here when no mode was chosen or the lookup failed; cam3D then stays null, and
            // FormVisible later takes its deactivate branch.
            if (cam3DRowManager != null)
            {
                if (productionMode == false)
                {
                    cam3D = cam3DRowManager.GetCam3D(Cam3DUpdateLevel.OperationsAndVoices);
                }
                else
                {
                    cam3D = cam3DRowManager.GetCam3D(Cam3DUpdateLevel.Toolings);
                }
            }
        }

        /// <summary>
        /// Takes the first row of the table returned for projectId. If no table comes back,
        /// cam3DRowManager is left untouched.
        /// </summary>
        private void SetProject()
        {
            if (projectId > 0)
            {
                project_Table = Project_Factory.GetById(projectId, null, false, false);

                if (project_Table != null)
                {
                    project_Row = project_Table.GetFirst();
                    cam3DRowManager = new Cam3DProjectRowManager(project_Row);
                }
            }
        }

        /// <summary>
        /// Same pattern as SetProject, but for drawingId, building a drawing row manager instead.
        /// </summary>
        private void SetDrawing()
        {
            if (drawingId > 0)
            {
                drawing_Table = Drawing_Factory.GetById(drawingId, false);

                if (drawing_Table != null)
                {
                    drawing_Row = drawing_Table.GetFirst();

                    cam3DRowManager = new Cam3DDrawingRowManager(drawing_Row);
                }
            }
        }

        /// <summary>
        /// One-time setup, guarded by whether the ProjectPreview manager already exists, so a
        /// repeated call does nothing. The order matters: options are loaded and trimmed before
        /// Initialize, the manager is added before viewports are created, and SetViewport runs last
        /// because it needs the 3D viewport that CreateViewports produced.
        /// </summary>
        private void SetViewerPreview()
        {
            if (form.previewControl.GetManager(ManagerType.ProjectPreview) == null)
            {
                form.previewControl.Options.LoadFromLocalSettings("DefaultName", false, false, true);

                // Tabs and menus are both disabled and hidden, leaving only the viewport;
                // selection is enabled so picks can drive the tree.
                form.previewControl.Options.ControlOptions.TabOptions.Enabled = false;
                form.previewControl.Options.ControlOptions.MenuOptions.Enabled = false;
                form.previewControl.Options.ControlOptions.TabOptions.IsVisible = false;
                form.previewControl.Options.ControlOptions.MenuOptions.IsVisible = false;

                form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSelection = true;

                form.previewControl.Initialize();

                form.previewControl.AddManager(ManagerType.ProjectPreview);

                form.previewControl.CreateViewports(ViewportType.ViewportEyeshot3D, ManagerType.All, "", DataType.None, "", "");

                form.previewControl.Activate(ManagerType.ProjectPreview, true);

                SetViewport();
            }
        }

        /// <summary>
        /// Reads the configuration stored under the "viewers" attribute. A null or empty value is
        /// skipped, and any exception from LoadConfiguration is swallowed, so the control keeps its
        /// current state.
        /// </summary>
        private void LoadSettingsPreview()
        {
            if (form.previewControl != null)
            {
                string configLocal = SpConfiguration.GetAttribute("viewers", true);

                if (!String.IsNullOrEmpty(configLocal))
                {
                    try
                    {
                        this.form.previewControl.LoadConfiguration(configLocal);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Releases the preview first, which unhooks selection and deactivates the control, before
        /// reading its configuration. It writes to the same "viewers" attribute that
        /// LoadSettingsPreview reads.
        /// </summary>
        private void SaveSettingsPreview()
        {
            if (form.previewControl != null)
            {
                ReleasePreview();

                string configSettings = this.form.previewControl.GetConfiguration();

                SpConfiguration.SetAttribute("viewers", configSettings, true);
            }
        }

        private void ReleasePreview()
        {
            UnhandleViewportEvents();

            if (form.previewControl != null)
            {
                // Deactivation runs through MultiThreading.InvokeMethod on the preview control,
                // like the other UI calls in this class.
                MultiThreading.InvokeMethod(form.previewControl, new MethodInvoker(this.DeactivatePreviewControl));
            }
        }

        /// <summary>
        /// Assigns the row manager's graphics to the preview through InvokeMethod. Errors are
        /// logged with type and method name and are not rethrown, so the rest of FormVisible still
        /// runs.
        /// </summary>
        private void SetProjectTree()
        {
            try
            {
                if (cam3DRowManager != null)
                {
                    MultiThreading.InvokeMethod(form.previewControl, new MethodInvoker(this.SetGraphics));
                }
            }
            catch (Exception ex)
            {
                ValvoNia.UI.Log.WriteLog(LogEventType.Error, ex.Message, this.GetType().FullName + " " + System.Reflection.MethodBase.GetCurrentMethod().Name, "");
            }
        }

        /// <summary>
        /// Removes only the selection handler that SetViewport attached.
        /// </summary>
        private void UnhandleViewportEvents()
        {
            if (selectViewport != null)
            {
                selectViewport.OnSelectionChanged -= selectViewport_OnSelectionChanged;
            }
        }

        /// <summary>
        /// Rebuilds the id-to-entity map each time the 3D viewport raises WorkCompleted, so tree
        /// selection works on the current entities.
        /// </summary>
        private void SelectViewport_WorkCompleted(object sender, devDept.WorkCompletedEventArgs e)
        {
            CreateDicEntities();
        }

        /// <summary>
        /// Always replaces the map with a new one. If there is no viewport it stays empty, and the
        /// tree handlers then find no entities to select.
        /// </summary>
        private void CreateDicEntities()
        {
            this.dicEntities = new Dictionary<Tuple<int, int, int, int>, List<devDept.Eyeshot.Entities.Entity>>();

            if (selectViewport != null)
            {
                foreach (devDept.Eyeshot.Entities.Entity entity in selectViewport.GetEntities())
                {
                    AssemblyItemData assemblyItemData = entity.EntityData as AssemblyItemData;

                    Tuple<int, int, int, int> keyTuple = new Tuple<int, int, int, int>(assemblyItemData.ProjectId, assemblyItemData.DrawingId, assemblyItemData.AssemblyId, assemblyItemData.PartId);

                    // The first entity seen for a key creates its list; later entities with the
                    // same ids are appended to it.
                    if (!dicEntities.ContainsKey(keyTuple))
                    {
                        dicEntities.Add(keyTuple, new List<devDept.Eyeshot.Entities.Entity>());
                    }

                    if (dicEntities.ContainsKey(keyTuple))
                    {
                        dicEntities[keyTuple].Add(entity);
                    }
                }
            }
        }

        /// <summary>
        /// The preview is built before its stored configuration is loaded, and both run before the
        /// toggles below read the modeling options.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            MultiThreading.InvokeMethod(Form.previewControl, new MethodInvoker(this.SetPreviewProjectTree));
            MultiThreading.InvokeMethod(Form.previewControl, new MethodInvoker(this.SetSettingsPreview));

            // Each toggle mirrors its modeling option, so the toolbar opens in the state the
            // configuration stored.
            Form.btnHoles.Checked = form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles;
            Form.btnScribing.Checked = form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings;
            Form.btnLeadcut.Checked = form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts;
            Form.btnFold.Checked = form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds;
            Form.btnMilling.Checked = form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings;
            Form.btnMarking.Checked = form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings;

            // The master tooling button is checked when at least one of the six toggles is
            // checked, the same rule OnEvent_ToolingTypeChanged applies.
            if (Form.btnScribing.Checked == false && Form.btnLeadcut.Checked == false && Form.btnFold.Checked == false &&
                Form.btnMilling.Checked == false && Form.btnMarking.Checked == false && Form.btnHoles.Checked == false)
            {
                Form.btnToolings.Checked = false;
            }
            else
            {
                Form.btnToolings.Checked = true;
            }

            // The original value is captured before it may be forced off below, so BeforeClose can
            // restore it.
            lastActivateCustomColors = form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors;

            if (productionMode == false)
            {
                form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors = false;
            }

            // The feedback button is shown only in production mode and starts checked only if
            // custom colours were already on.
            MultiThreading.InvokeMethod(Form.previewControl, new MethodInvoker(() =>
            {
                Form.btnFeedback.Visible = productionMode;
                Form.btnFeedback.Checked = productionMode && form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors;
            }));

            // Set after the button state above, because FillFeedbackTypes gives each new
            // sub-button this checked value.
            activateCustomColors = productionMode && Form.btnFeedback.Checked;

            FillFeedbackTypes();

            // With neither row loaded, the preview is deactivated and no graphics or tree are
            // bound. Otherwise the order is: activate the preview, select the 3D viewport, assign
            // graphics, then fill the tree from cam3D.
            if (project_Row != null || drawing_Row != null)
            {
                MultiThreading.InvokeMethod(Form.previewControl, new MethodInvoker(this.SetUIActivate));
                MultiThreading.InvokeMethod(Form.previewControl, new MethodInvoker(this.SelectPreviewViewport));
                SetProjectTree();
                MultiThreading.InvokeMethod(Form.sptvCam3D, new MethodInvoker(this.SetTreeCam3D));
            }
            else
            {
                form.previewControl.Deactivate();
            }

            ReportLoadingProgress(100, cadgu.Resources.FormProjectViewerCadgu_Resources.SetUIActivated);
        }

        /// <summary>
        /// Restores the custom-colour option, resets the 2D style from the local graphic options,
        /// and saves the options under "ViewerSelect2" before saving the control configuration. All
        /// of this happens before the preview control is disposed at the end.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();

            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors = lastActivateCustomColors;
            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style = ValvoNia.Cad.LocalSettings.GraphicOptions.Style2D;
            form.previewControl.Options.SaveToLocalSettings("ViewerSelect2", false, false, true);

            SaveSettingsPreview();

            if (cam3D != null)
            {
                cam3D.Dispose();
            }

            cam3D = null;

            // Disposes every entity collected in the map. The map is set to null only when it had
            // entries.
            Dictionary<Tuple<int, int, int, int>, List<devDept.Eyeshot.Entities.Entity>>.ValueCollection dicEntitieList = dicEntities?.Values;

            if (dicEntitieList?.Count > 0)
            {
                foreach (List<devDept.Eyeshot.Entities.Entity> entities in dicEntitieList)
                {
                    if (entities != null && entities.Count > 0)
                    {
                        foreach (devDept.Eyeshot.Entities.Entity entity in entities)
                        {
                            entity.Dispose();
                        }
                    }
                }

                dicEntities = null;
            }

            cam3DRowManager = null;

            project_Table = null;
            drawing_Row = null;
            drawing_Table = null;
            project_Row = null;

            // The preview control is disposed last, after SaveSettingsPreview has read its
            // configuration.
            if (form?.previewControl != null)
            {
                this.form.previewControl.Dispose();
            }

            GC.WaitForPendingFinalizers();

            GC.Collect();
        }

        #endregion FormStandardManager Members

        #region Private Methods
        
        private void SetUIActivate()
        {
            form.previewControl.Activate(ManagerType.ProjectPreview, true);
        }

        /// <summary>
        /// Makes the 3D viewport the selected viewport when the control has one.
        /// </summary>
        private void SelectPreviewViewport()
        {
            IGraphicViewport viewport = form.previewControl.GetViewport(ViewportType.ViewportEyeshot3D);

            if (viewport != null)
            {
                form.previewControl.SelectViewport(viewport);
            }
        }

        /// <summary>
        /// Looks up the viewport only on the first call and hides both context menus. It then
        /// subscribes the selection handler and the WorkCompleted handler that keeps dicEntities
        /// current.
        /// </summary>
        private void SetViewport()
        {
            if (selectViewport == null)
            {
                selectViewport = form.previewControl.GetViewport(ViewportType.ViewportEyeshot3D) as IGraphicSelector;

                selectViewport.ShowContextMenu(false);

                selectViewport.ShowDefaultContextMenu(false);
            }

            if (selectViewport != null)
            {
                selectViewport.OnSelectionChanged += selectViewport_OnSelectionChanged;
                ((ViewportEyeshot)selectViewport).WorkCompleted += SelectViewport_WorkCompleted;
            }
        }

        /// <summary>
        /// Acts only on ItemAdded. It detaches the tree's SelectedNodeChanged handler while
        /// SelectNode runs, so the tree selection is not pushed back into the viewport, then
        /// reattaches it.
        /// </summary>
        private void selectViewport_OnSelectionChanged(object sender, BindingEntityListSelectionChangedEventArgs e)
        {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
            {
                if (Form.sptvCam3D != null)
                {
                    Form.sptvCam3D.SelectedNodeChanged -= SptvCam3D_SelectedNodeChanged;
                }
                List<Tuple<int, int, int, int>> ids = new List<Tuple<int, int, int, int>>();
                // The sender is treated as the list of currently selected entities, and its ids
                // are built in the same tuple order as the dicEntities keys.
                foreach (devDept.Eyeshot.Entities.Entity ent in (List<devDept.Eyeshot.Entities.Entity>)sender)
                {
                    AssemblyItemData assemblyItemData = ent.EntityData as AssemblyItemData;

                    ids.Add(new Tuple<int, int, int, int>(assemblyItemData.ProjectId, assemblyItemData.DrawingId, assemblyItemData.AssemblyId, assemblyItemData.PartId));
                }

                Form.sptvCam3D.SelectNode(ids);

                // The part panel is filled only when exactly one entity is selected, looked up by
                // PartId (Item4). Two selected entities of the same part still count as two, so
                // the panel is cleared.
                if (ids.Count == 1 && cam3D != null)
                {
                    Form.partInfoControl.Part = cam3D.ProjectStructure.Parts.GetItemById(ids[0].Item4).GetView();
                }
                else
                {
                    Form.partInfoControl.Part = null;
                }

                if (Form.sptvCam3D != null)
                {
                    Form.sptvCam3D.SelectedNodeChanged += SptvCam3D_SelectedNodeChanged;
                }
            }
        }

        /// <summary>
        /// Pushes the tree selection into the viewport, then zooms to those entities and refreshes
        /// the control. The viewport selection handler is detached meanwhile, so SelectEntity does
        /// not select tree nodes again.
        /// </summary>
        private void SptvCam3D_ZoomFitRequested(object sender, EventArgs e)
        {
            List<Tuple<int, int, int, int>> bradavanInfo = Form.sptvCam3D.GetSelectedNodeInfos();

            if (bradavanInfo != null)
            {
                if (dicEntities != null)
                {
                    if (selectViewport != null)
                    {
                        selectViewport.OnSelectionChanged -= selectViewport_OnSelectionChanged;
                    }

                    selectViewport.ClearSelection();

                    List<devDept.Eyeshot.Entities.Entity> selectedEntities = new List<devDept.Eyeshot.Entities.Entity>();

                    // A tuple not present in dicEntities adds nothing, so only nodes with drawn
                    // entities are selected.
                    foreach (Tuple<int, int, int, int> ids in bradavanInfo)
                    {
                        if (dicEntities.ContainsKey(ids))
                        {
                            foreach (devDept.Eyeshot.Entities.Entity entity in dicEntities[ids])
                            {
                                selectedEntities.Add(entity);
                            }
                        }
                    }

                    selectViewport.SelectEntity(selectedEntities);

                    ((ViewportEyeshot)selectViewport).ZoomFit(selectedEntities, false);

                    ((Control)(ViewportEyeshot)selectViewport).Refresh();

                    if (selectViewport != null)
                    {
                        selectViewport.OnSelectionChanged += selectViewport_OnSelectionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Same tree-to-viewport sync as SptvCam3D_ZoomFitRequested, without zooming, plus the part
        /// panel update.
        /// </summary>
        private void SptvCam3D_SelectedNodeChanged(object sender, EventArgs e)
        {
            List<Tuple<int, int, int, int>> bradavanInfo = Form.sptvCam3D.GetSelectedNodeInfos();

            if (bradavanInfo != null)
            {
                if (dicEntities != null)
                {
                    if (selectViewport != null)
                    {
                        selectViewport.OnSelectionChanged -= selectViewport_OnSelectionChanged;
                    }

                    selectViewport.ClearSelection();

                    List<devDept.Eyeshot.Entities.Entity> selectedEntities = new List<devDept.Eyeshot.Entities.Entity>();

                    foreach (Tuple<int, int, int, int> ids in bradavanInfo)
                    {
                        if (dicEntities.ContainsKey(ids))
                        {
                            foreach (devDept.Eyeshot.Entities.Entity entity in dicEntities[ids])
                            {
                                selectedEntities.Add(entity);
                            }
                        }
                    }

                    selectViewport.SelectEntity(selectedEntities);

                    // The panel follows the count of selected tree nodes, not entities: one node
                    // whose part has three entities still shows that part.
                    if (bradavanInfo.Count == 1 && cam3D != null)
                    {
                        Form.partInfoControl.Part = cam3D.ProjectStructure.Parts.GetItemById(bradavanInfo[0].Item4).GetView();
                    }
                    else
                    {
                        Form.partInfoControl.Part = null;
                    }

                    if (selectViewport != null)
                    {
                        selectViewport.OnSelectionChanged += selectViewport_OnSelectionChanged;
                    }
                }
            }
        }
        
        #endregion Private Methods


        #region Preview Methods

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the calling member's name when it is not given explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }


        }

        #endregion PreviewMethods
        /// <summary>
        /// The parameterless wrappers below exist so these calls can be passed as MethodInvoker
        /// delegates to MultiThreading.InvokeMethod.
        /// </summary>
        private void SetSettingsPreview()
        {
            LoadSettingsPreview();
        }

        private void DeactivatePreviewControl()
        {
            form.previewControl.Deactivate();
        }

        /// <summary>
        /// Passes cam3D as it stands.
        /// </summary>
        private void SetTreeCam3D()
        {
            Form.sptvCam3D.SetCam3D(cam3D, null);
        }

        private void SetPreviewProjectTree()
        {
            this.SetViewerPreview();
        }

        /// <summary>
        /// FormVisible reaches this only through SetProjectTree, which calls it only when
        /// cam3DRowManager is non-null.
        /// </summary>
        private void SetGraphics()
        {
            form.previewControl.Graphics = cam3DRowManager.Graphics;
        }

        /// <summary>
        /// Creates one sub-button and one CustomColors entry per feedback type, ordered by Order.
        /// It runs only when cam3D exists and CustomColors exists and is empty; if the options
        /// already hold colours, no sub-buttons are created.
        /// </summary>
        private void FillFeedbackTypes()
        {
            if (cam3D != null)
            {
                if (form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors != null && form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors.Count == 0)
                {
                    if (cam3D.CompanyData.FeedbackTypes != null && cam3D.CompanyData.FeedbackTypes.Count > 0)
                    {
                        foreach (FeedbackType fb in cam3D.CompanyData.FeedbackTypes.OrderBy(feedbackType => feedbackType.Order))
                        {
                            string name = fb.Name;

                            // Normalises the case, e.g. "WELD" becomes "Weld". Names of one
                            // character are left unchanged.
                            if (name.Length > 1)
                            {
                                char firstLetter = char.ToUpper(name[0]);

                                name = firstLetter + name.Substring(1).ToLower();
                            }

                            int order = fb.Order;

                            // The button's Name is the Order string, the same key used for the
                            // CustomColors entry below. OnEvent_FeedbackItemCheckedChanged relies
                            // on that to find the entry.
                            ButtonItem btn = new ButtonItem(order.ToString(), name);

                            btn.ButtonStyle = eButtonStyle.ImageAndText;

                            btn.Checked = activateCustomColors;

                            btn.CheckedChanged += OnEvent_FeedbackItemCheckedChanged;

                            btn.AutoCheckOnClick = true;

                            // Draws a 13x13 square in the type's ARGB colour at (1,1) on a 16x16
                            // bitmap. The bitmap is converted to an icon and then disposed.
                            Bitmap bitmap = new Bitmap(16, 16);
                            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                            {
                                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(fb.Color)))
                                {
                                    graphics.FillRectangle(brush, 1, 1, 13, 13);
                                }
                            }
                            btn.Icon = bitmap.ConvertToIco();
                            bitmap.Dispose();

                            Form.btnFeedback.SubItems.Add(btn);

                            // Each entry starts with the flag true and stores the formatted name
                            // and the colour.
                            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors.Add(fb.Order.ToString(), new Tuple<bool, string, int>(true, name, fb.Color));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tuples are immutable, so the entry for this button's key is replaced by a new tuple that
        /// keeps the name and colour and takes the new checked flag. The viewports refresh even
        /// when no entry matches.
        /// </summary>
        private void OnEvent_FeedbackItemCheckedChanged(object sender, EventArgs e)
        {
            ButtonItem buttonItem = sender as ButtonItem;

            if (buttonItem != null)
            {
                if (form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors != null && form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors.Count > 0)
                {
                    if (form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors.ContainsKey(buttonItem.Name))
                    {
                        form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors[buttonItem.Name] = new Tuple<bool, string, int>(buttonItem.Checked, form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors[buttonItem.Name].Item2, form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors[buttonItem.Name].Item3);
                    }
                }

                form.previewControl.RefreshViewports(true, true);
            }
        }

        /// <summary>
        /// A click on the master button first copies its state to the six toggles. The master is
        /// then recomputed from them: unchecking Holes while Milling stays on keeps it checked, and
        /// unchecking the last toggle clears it.
        /// </summary>
        private void OnEvent_ToolingTypeChanged(object sender, EventArgs e)
        {
            if (sender == Form.btnToolings)
            {
                Form.btnHoles.Checked = Form.btnToolings.Checked;
                Form.btnScribing.Checked = Form.btnToolings.Checked;
                Form.btnLeadcut.Checked = Form.btnToolings.Checked;
                Form.btnMilling.Checked = Form.btnToolings.Checked;
                Form.btnMarking.Checked = Form.btnToolings.Checked;
                Form.btnFold.Checked = Form.btnToolings.Checked;
            }

            if (Form.btnHoles.Checked == false && Form.btnMarking.Checked == false && Form.btnScribing.Checked == false && Form.btnLeadcut.Checked == false && Form.btnMilling.Checked == false && Form.btnFold.Checked == false)
            {
                Form.btnToolings.Checked = false;
            }
            else
            {
                Form.btnToolings.Checked = true;
            }

            UpdateToolings();
        }

        /// <summary>
        /// Copies the master and all six toggles into the modeling options, then refreshes the
        /// viewports.
        /// </summary>
        private void UpdateToolings()
        {
            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolings = Form.btnToolings.Checked;
            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts = Form.btnLeadcut.Checked;
            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings = Form.btnMilling.Checked;
            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles = Form.btnHoles.Checked;
            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds = Form.btnFold.Checked;
            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings = Form.btnScribing.Checked;
            form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings = Form.btnMarking.Checked;
            form.previewControl.RefreshViewports(true, true);
        }

        /// <summary>
        /// A click on the master feedback button sets every sub-item to its state. Each change
        /// fires OnEvent_FeedbackItemCheckedChanged, which updates the matching CustomColors entry.
        /// </summary>
        private void OnEvent_FeedbackTypeChanged(object sender, EventArgs e)
        {
            if (sender == Form.btnFeedback)
            {
                if (Form.btnFeedback.SubItems?.Count > 0)
                {
                    foreach (ButtonItem subItem in Form.btnFeedback.SubItems)
                    {
                        subItem.Checked = Form.btnFeedback.Checked;
                    }
                }
            }
            activateCustomColors = productionMode && Form.btnFeedback.Checked;

            UpdateFeedback();
        }

        /// <summary>
        /// Has an effect only in production mode. It also updates lastActivateCustomColors, so the
        /// user's choice is what BeforeClose restores.
        /// </summary>
        private void UpdateFeedback()
        {
            if (productionMode == true)
            {
                lastActivateCustomColors = activateCustomColors;

                form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors = activateCustomColors;

                form.previewControl.RefreshViewports(true, true);
            }
        }
    }
}
