/*
 * Runs the STEP import dialog: it tracks the file or part picked in the tree view, shows it in the
 * preview control, analyses shapes on a BackgroundWorker, copies nomenclature fields between
 * parts, and decides on OK whether the dialog may close. The constructor wires the toolbar and
 * context menu, and form Load builds the profile table, docking, graphics and the 3D viewport. The
 * tree selection handler then keeps _selectedFile and _selectedPart in step and rebinds the
 * nomenclature binding source, the analyzer panel and the preview. The analysis handler runs off
 * the UI thread and sends every step that touches controls through MultiThreading.InvokeMethod,
 * while UI handlers and the worker share _selectedFile, _selectedPart, _profile and _options.
 * _viewpoint and _profile exist only after Load, so selection and analysis depend on Load having
 * run first.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Step;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.UI;
using ValvoNia.Base.Attributes;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Data.Alridex.Cad;
using NormeLin.Base.Profile;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Graphics;
using ValvoNia.UI.Cad.Controls;

using UC = ElnoRa;
using Core = ValvoNia;
using ManagerType = ElnoRa.Graphics.ManagerType;
using Log = ValvoNia.Base.Log;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Graphics;
using devDept.Geometry;


using System.Drawing;
using ValvoNia.UI.Cad;
using ElnoRa.Data;

using System.Windows.Forms.VisualStyles;

#endregion

namespace Jalvavel.Interfaces.Plm.Step
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    /// <summary>
    /// Form is supplied by the generic base. HandleEvents and UnhandleEvents attach and detach
    /// every form-level handler in matching pairs.
    /// </summary>
    public sealed class FormImportStepManager : Jalvavel.Forms.FormBaseDialogManager<FormImportStep>
    {
        #region Enumerations

        /// <summary>
        /// The two preview modes. Part shows the 2D viewport and File shows the 3D viewport, and
        /// btnSwitchView toggles between them.
        /// </summary>
        private enum ButtonTag
        {
            Part,
            File
        }

        /// <summary>
        /// Entries of the tree view context menu. The TradKeyWord attribute gives the translated
        /// caption, and the integer value doubles as the image index and the button name suffix.
        /// </summary>
        private enum ItemTag
        {
            [TradKeyWord("Zoom")]
            Zoom,
            [TradKeyWord("Generer piece")]
            CreateComplexPart
        }

        #endregion

        #region Fields
        /// <summary>
        /// Loaded in form Load and null until then; the analysis handler skips all work while it is
        /// null.
        /// </summary>
        private NormeLin.Base.Profile.Profile_Table _profile;
        /// <summary>
        /// The collection shown in the tree, which also scopes cross-file operations such as
        /// copying nomenclature, changing units and matching a new profile.
        /// </summary>
        private ValvoNia.Cad.Import.CadImportFileCollection _files;
        /// <summary>
        /// Replaced as a whole when the options dialog is confirmed. The analysis handler reads it
        /// afresh on each run, so new precision or limits apply to the next analysis.
        /// </summary>
        private ImportOptions _options;
        /// <summary>
        /// Created in form Load and serialized in FormClosing, so closing relies on Load having
        /// run.
        /// </summary>
        private UC.SpDockingExtenderManager _dockingExtenderManager;
        /// <summary>
        /// When a part node is selected this is the part's StepFile. When a file node is selected
        /// it is set and _selectedPart is null.
        /// </summary>
        private ValvoNia.Cad.Step.StepFile? _selectedFile;
        /// <summary>
        /// Only this part's nomenclature has Nomenclature_PropertyChanged attached; each selection
        /// change detaches it from the previous part before reassigning.
        /// </summary>
        private ValvoNia.Cad.Step.StepPart? _selectedPart;
        /// <summary>
        /// Zoom is always present. CreateComplexPart is added only when complex part management is
        /// enabled.
        /// </summary>
        private Dictionary<ItemTag, ButtonItem> _buttonItemDic;
        /// <summary>
        /// When true, the constructor locks the report on the nomenclature and tree controls.
        /// </summary>
        private bool _lockReport;
        /// <summary>
        /// Set to null in FormClosing. The analysis handler keeps a local copy so a close during a
        /// run does not take it away mid-loop.
        /// </summary>
        private MultiThreading _multiThreading;

        /// <summary>
        /// The 3D Eyeshot viewport, fetched in form Load and used for zoom-to-part and isolation.
        /// </summary>
        private ElnoRa.Graphics.Viewports.ViewportEyeshot? _viewpoint;
        private ButtonTag _previewStatus;
        /// <summary>
        /// Created only when complex part management is enabled and otherwise left null, hence the
        /// null checks in the popup handler.
        /// </summary>
        private LabelItem _lblComplexParts;
        private ButtonItem _btnComplexParts;

        public ValvoNia.Cad.Import.CadImportFileCollection StepFilesCollection
        {
            get { return _files; }
            set { _files = value; }
        }

        /// <summary>
        /// True only when complex parts are enabled and the selected part has been analysed but
        /// produced no result. This is the same condition used by the context menu popup and by
        /// CreateComplexPart.
        /// </summary>
        public bool AllowAddComplexPart
        {
            get { return Param.ComplexPartManagement == true && _selectedPart is not null && _selectedPart.AnalysisResult is not null && _selectedPart.AnalysisResult.Count == 0; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor runs before the form is shown and stores the inputs. Enabling
        /// cancellation on the worker is what lets FormClosing call CancelAsync. The part list in
        /// the tree is locked from the start.
        /// </summary>
        public FormImportStepManager(ValvoNia.Cad.Import.CadImportFileCollection files, ImportOptions options, bool lockReport = false)
            : base()
        {
            _files = files;
            _options = options;

            // Opens the dialog on the tools ribbon tab.
            Form.ribbonControl.SelectedRibbonTabItem = Form.tabItemTools;

            _lockReport = lockReport;

            _multiThreading = new MultiThreading();

            Form.bgwfAnalysis.WorkerSupportsCancellation = true;

            // The analyzer panel shows values in the unit from the import options;
            // btnOptions_Click updates it if the unit changes later.
            Form.profileAnalyzerControlPanel.Unit = _options.Unit;

            // The ribbon layout is recalculated and the form repainted before both controls lock
            // their report.
            if (_lockReport is true)
            {
                Form.rbGeneral.ResetCachedContentSize();
                Form.rbGeneral.RecalcLayout();
                Form.Refresh();
                Form.partNomenclatureControl.LockReport();
                Form.StepTreeViewControl.LockReport();
            }

            // Dimensioning tools act on the preview control.
            Form.toolbarDimensioning.GraphicControl = Form.previewControl;

            InitializeContextMenu();

            Form.StepTreeViewControl.LockPartList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Nomenclature_PropertyChanged is not attached here; it is attached per selected part in
        /// the tree selection handler.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.FormClosing += new FormClosingEventHandler(FormImportStep_FormClosing);
            Form.StepTreeViewControl.sptvFiles.SelectedIndexChanged += new EventHandler(StepTreeViewControl_SelectedIndexChanged);
            Form.profileAnalyzerControlPanel.ComplexPartPropertyCHanged += new EventHandler(ProfileAnalyzerControlPanel_ComplexPartPropertyCHanged);

            Form.partNomenclatureControl.NomenclatureCopied += new CadNomenclatureControl.NomenclatureCopyEventHandler(PartNomenclatureControl_NomenclatureCopied);
            Form.StepTreeViewControl.ContextMenuButtonClick += new EventHandler(StepTreeViewControl_ContextMenuButtonClick);
            Form.StepTreeViewControl.PartDeleted += new EventHandler(StepTreeViewControl_PartDeleted);

            Form.Load += new EventHandler(FormImportStep_Load);
            Form.btnAnalyze.Click += new EventHandler(BtnAnalyze_Click);
            Form.btnOk.Click += new EventHandler(BtnOk_Click);
            Form.btnCancel.Click += new EventHandler(BtnCancel_Click);
            Form.btnSwitchView.Click += new EventHandler(btnSwitchView_Click);
            Form.btnOptions.Click += new EventHandler(btnOptions_Click);

            Form.bgwfAnalysis.DoWork += new DoWorkEventHandler(BgwfAnalysis_DoWork);

            Form.profileAnalyzerControlPanel.SelectedResultChanged += new EventHandler(ProfileAnalyzerControlPanel_SelectedResultItemChanged);
            Form.profileAnalyzerControlPanel.ProfileCreated += new EventHandler(ProfileAnalyzerControlPanel_ProfileCreated);

            Form.StepTreeViewControl.ContextMenuPopupOpen += new EventHandler(StepTreeViewControl_ContextMenuPopupOpen);
        }

        /// <summary>
        /// Each -= removes the handler added in HandleEvents, because delegates to the same
        /// instance method compare equal.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.FormClosing -= new FormClosingEventHandler(FormImportStep_FormClosing);
            Form.StepTreeViewControl.sptvFiles.SelectedIndexChanged -= new EventHandler(StepTreeViewControl_SelectedIndexChanged);
            Form.profileAnalyzerControlPanel.ComplexPartPropertyCHanged -= new EventHandler(ProfileAnalyzerControlPanel_ComplexPartPropertyCHanged);

            Form.partNomenclatureControl.NomenclatureCopied -= new CadNomenclatureControl.NomenclatureCopyEventHandler(PartNomenclatureControl_NomenclatureCopied);
            Form.StepTreeViewControl.ContextMenuButtonClick -= new EventHandler(StepTreeViewControl_ContextMenuButtonClick);
            Form.StepTreeViewControl.PartDeleted -= new EventHandler(StepTreeViewControl_PartDeleted);

            Form.Load -= new EventHandler(FormImportStep_Load);
            Form.btnAnalyze.Click -= new EventHandler(BtnAnalyze_Click);
            Form.btnOk.Click -= new EventHandler(BtnOk_Click);
            Form.btnCancel.Click -= new EventHandler(BtnCancel_Click);
            Form.btnSwitchView.Click -= new EventHandler(btnSwitchView_Click);
            Form.btnOptions.Click -= new EventHandler(btnOptions_Click);

            Form.bgwfAnalysis.DoWork -= new DoWorkEventHandler(BgwfAnalysis_DoWork);

            Form.profileAnalyzerControlPanel.SelectedResultChanged -= new EventHandler(ProfileAnalyzerControlPanel_SelectedResultItemChanged);
            Form.profileAnalyzerControlPanel.ProfileCreated -= new EventHandler(ProfileAnalyzerControlPanel_ProfileCreated);

            Form.StepTreeViewControl.ContextMenuPopupOpen -= new EventHandler(StepTreeViewControl_ContextMenuPopupOpen);
        }

        /// <summary>
        /// Reads the stored preview layout under the key that SaveGraphicConfiguration writes. An
        /// empty value leaves the defaults, and any load exception is swallowed so a bad stored
        /// layout cannot stop the form from opening. The log line is written only when loading did
        /// not throw.
        /// </summary>
        private void LoadGraphicConfiguration()
        {
            if (Form.previewControl is not null)
            {
                string configuration = SpConfiguration.GetAttribute("FormImportStepPlmPreview", true);

                if (string.IsNullOrEmpty(configuration) == false)
                {
                    try
                    {
                        Form.previewControl.LoadConfiguration(configuration);

                        Log.WriteLog(LogEventType.Info, "InterfacesPlm/ImportStep/FormImportStepManager.cs", "Trying to load graphic configuration", "");
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The preview is deactivated through InvokeMethod before its configuration string is read
        /// and stored under the shared key. FormClosing calls this.
        /// </summary>
        private void SaveGraphicConfiguration()
        {
            if (Form.previewControl is not null)
            {
                _multiThreading.InvokeMethod(PreviewGetConfiguration);

                string configuration = Form.previewControl.GetConfiguration();

                SpConfiguration.SetAttribute("FormImportStepPlmPreview", configuration, true);
            }
        }

        /// <summary>
        /// Order matters here: options first, then Initialize, then the Eyeshot manager, then the
        /// viewports that use that manager. The 3D and 2D viewports created here are the ones
        /// fetched by type in form Load and in SetPreviewStatus.
        /// </summary>
        private void InitializeGraphicControl()
        {
            // The same settings key is saved back in FormClosing.
            Form.previewControl.Options.LoadFromLocalSettings("FormImportStepPlmPreview", false, true, true);

            Form.previewControl.Options.ControlOptions.TabOptions.IsVisible = false;
            Form.previewControl.Options.ControlOptions.MenuOptions.IsVisible = false;
            Form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Dimensioning = true;
            Form.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Dimensioning = true;

            Form.previewControl.Initialize();
            Form.previewControl.AddManager(ManagerType.EyeshotManager);

            Form.previewControl.CreateViewports(ViewportType.ViewportEyeshot3D, ManagerType.EyeshotManager, Core.Base.Traduction.TradWord("3D"), DataType.Graphics3D, "Viewport3D", "Viewport3D");
            Form.previewControl.CreateViewports(ViewportType.ViewportEyeshot2D, ManagerType.EyeshotManager, Core.Base.Traduction.TradWord("Viewport2D"), DataType.Graphics2D, "Viewport2D", "Viewport2D");
        }

        /// <summary>
        /// Called from the constructor, so the buttons exist before any popup opens. Each button is
        /// also stored in _buttonItemDic so SetPreviewStatus can enable or disable Zoom.
        /// </summary>
        private void InitializeContextMenu()
        {
            ButtonItem button;

            _buttonItemDic = new Dictionary<ItemTag, ButtonItem>();

            button = CreateContextMenuButton(ItemTag.Zoom);
            Form.StepTreeViewControl.AddContextMenuButton(button);
            _buttonItemDic.Add(ItemTag.Zoom, button);

            if (Param.ComplexPartManagement)
            {
                // A styled header label placed above the complex part button in the same menu.
                _lblComplexParts = new LabelItem("lblComplexParts", "ComplexParts");
                _lblComplexParts.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
                _lblComplexParts.BorderSide = eBorderSide.Bottom;
                _lblComplexParts.BorderType = eBorderType.SingleLine;
                _lblComplexParts.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
                _lblComplexParts.PaddingBottom = 1;
                _lblComplexParts.PaddingLeft = 10;
                _lblComplexParts.PaddingTop = 1;
                _lblComplexParts.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
                Form.StepTreeViewControl.AddContextMenuButton(_lblComplexParts);

                _btnComplexParts = CreateContextMenuButton(ItemTag.CreateComplexPart);
                Form.StepTreeViewControl.AddContextMenuButton(_btnComplexParts);
                _buttonItemDic.Add(ItemTag.CreateComplexPart, _btnComplexParts);
            }
        }

        /// <summary>
        /// Builds a menu button from its tag. For example, CreateComplexPart has value 1, so it is
        /// named "btn1" and gets image index 1 only if the image list holds at least two images;
        /// otherwise it has no image.
        /// </summary>
        private ButtonItem CreateContextMenuButton(ItemTag itemTag)
        {
            ButtonItem button = new ButtonItem();

            button.Name = "btn" + ((int)itemTag).ToString();
            button.Tag = itemTag;
            button.Text = Core.Base.Traduction.GetTradEnumKeyWord(typeof(ItemTag), itemTag);

            if (Form.imageList.Images.Count > (int)itemTag)
            {
                button.Image = Form.imageList.Images[(int)itemTag];
            }

            button.ButtonStyle = eButtonStyle.ImageAndText;

            return button;
        }

        /// <summary>
        /// Chooses what the preview draws. A selected part is drawn by its index within its file, a
        /// file alone is drawn with index -1 for all its parts, and with neither selected the
        /// preview graphics are set to null.
        /// </summary>
        private void UpdatePart()
        {
            Jalvavel.Graphics.GraphicsObject? graphics = null;

            if (_selectedPart is not null)
            {
                graphics = _selectedFile.GetGraphics(_selectedFile.Parts.IndexOf(_selectedPart));
            }
            else if (_selectedFile is not null)
            {
                graphics = _selectedFile.GetGraphics(-1);
            }

            Form.previewControl.Graphics = graphics;
        }

        /// <summary>
        /// Frames the selected part in the 3D viewport. The entity is selected only long enough for
        /// ZoomFitSelectedLeaves to find it, then deselected so the zoom leaves no lasting
        /// selection, and the viewport is redrawn. Nothing happens when no part is selected.
        /// </summary>
        private void UpdateSelection()
        {
            if (_viewpoint is not null)
            {
                if (_selectedPart is not null)
                {
                    _selectedPart.Entity.Selected = true;

                    _viewpoint.ZoomFitSelectedLeaves();

                    _selectedPart.Entity.Selected = false;

                    _viewpoint.Invalidate();
                }
            }
        }

        /// <summary>
        /// Switches the preview mode. Part selects the 2D viewport and disables Zoom; File selects
        /// the 3D viewport and enables Zoom. The switch button caption changes, so its size and the
        /// ribbon layout are recalculated before the form repaints.
        /// </summary>
        private void SetPreviewStatus(ButtonTag buttonTag)
        {
            IGraphicViewport? viewport = null;

            _previewStatus = buttonTag;

            if (_previewStatus == ButtonTag.Part)
            {
                viewport = Form.previewControl.GetViewport(ViewportType.ViewportEyeshot2D);

                Form.btnSwitchView.Text = Core.Base.Traduction.TradWord("Détails");
                _buttonItemDic[ItemTag.Zoom].Enabled = false;

                Form.previewControl.SelectViewport(viewport);
            }
            else
            {
                viewport = Form.previewControl.GetViewport(ViewportType.ViewportEyeshot3D);

                Form.btnSwitchView.Text = Core.Base.Traduction.TradWord("Fichier");
                _buttonItemDic[ItemTag.Zoom].Enabled = true;

                Form.previewControl.SelectViewport(viewport);
            }

            Form.btnSwitchView.RecalcSize();
            Form.rbGeneral.RecalcLayout();
            Form.rbGeneral.Parent.PerformLayout();
            Form.Refresh();
        }

        /// <summary>
        /// The options are edited on a clone, so cancelling the dialog leaves _options untouched.
        /// On OK, a changed unit is pushed to the analyzer panel and to every part of every file
        /// before the clone replaces _options.
        /// </summary>
        private void btnOptions_Click(object? sender, EventArgs e)
        {
            ImportOptions options = _options.Clone() as ImportOptions;

            using (FormImportOptionsManager form = new FormImportOptionsManager(options, false))
            {
                form.Load();
                form.SetReadOnly(false);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (_options.Unit != options.Unit)
                    {
                        Form.profileAnalyzerControlPanel.Unit = options.Unit;
                        Form.profileAnalyzerControlPanel.UpdateDgvDataSource();

                        foreach (ValvoNia.Cad.Step.StepPart part in _files.Files.SelectMany(f => f.Parts))
                        {
                            part.Nomenclature.Unit = options.Unit;
                        }
                    }

                    _options = options;
                }
            }
        }

        /// <summary>
        /// Copies checked nomenclature fields from the selected part to the other parts, either in
        /// every file or only in the selected file. A Yes answer overwrites existing values, while
        /// No fills only fields that are empty. Quantity and part type are copied only on Yes.
        /// Nothing happens without a selected part.
        /// </summary>
        private void PartNomenclatureControl_NomenclatureCopied(object? sender, CadNomenclatureControl.NomenclatureCopyEventArgs e)
        {
            if (_selectedPart is not null)
            {
                Form.partNomenclatureControl.Validate();

                Cursor.Current = Cursors.WaitCursor;

                // Collects the nomenclature of each target part so the control can refresh them
                // together at the end.
                List<CadImportNomenclature> updatedNomenclatures = new List<CadImportNomenclature>();

                Form.partNomenclatureControl.Validate(true);

                DialogResult dialogResult = ElnoRa.MessageBox.Show(Core.Base.Traduction.TradWord("Voulez-vous remplacer les valeurs existantes ?"), "", Core.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.YesNo);

                List<CadImportPart> parts = null;

                if (e.CopyToAllFiles is true)
                {
                    // Both filters drop the selected part, so it is the source and never a target.
                    parts = _files.Files.SelectMany(f => f.Parts).Where(FilterParts).ToList();
                }
                else
                {
                    parts = _selectedFile.Parts.Where(FilterParts2).ToList();
                }

                foreach (StepPart part in parts)
                {
                    updatedNomenclatures.Add(part.Nomenclature);

                    if (part == _selectedPart)
                        continue;

                    // Contract is copied only when contract handling is enabled in the parameters.
                    if (Param.Contract)
                    {
                        if (Form.partNomenclatureControl.IsContractChecked == true)
                        {
                            if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Contract) == true)
                            {
                                part.Nomenclature.Contract = _selectedPart.Nomenclature.Contract;
                            }
                        }
                    }
                    if (Form.partNomenclatureControl.IsProjectChecked == true)
                    {
                        if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Project) == true)
                        {
                            part.Nomenclature.Project = _selectedPart.Nomenclature.Project;
                        }
                    }

                    if (Form.partNomenclatureControl.IsDrawingChecked == true)
                    {
                        if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Drawing) == true)
                        {
                            part.Nomenclature.Drawing = _selectedPart.Nomenclature.Drawing;
                        }
                    }

                    if (Form.partNomenclatureControl.IsAssemblyChecked == true)
                    {
                        if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Assembly) == true)
                        {
                            part.Nomenclature.Assembly = _selectedPart.Nomenclature.Assembly;
                        }
                    }

                    // An empty part name is filled from the file name whatever the checkboxes say.
                    // For example, "frame.stp" gives "frame": everything before the last dot.
                    if (part.Nomenclature.Part == null || part.Nomenclature.Part.Length == 0)
                    {
                        string filename = part.StepFile.FileName;

                        var index = filename.LastIndexOf('.');
                        filename = filename.Substring(0, index);

                        part.Nomenclature.Part = filename;
                    }

                    if (Form.partNomenclatureControl.IsQuantityChecked == true)
                    {
                        if (dialogResult == DialogResult.Yes)
                        {
                            part.Nomenclature.Quantity = _selectedPart.Nomenclature.Quantity;
                        }
                    }

                    if (Form.partNomenclatureControl.IsMaterialChecked == true)
                    {
                        // For material, finish and treatment, empty means null or a name of length
                        // zero; such a field is filled even when the answer is No.
                        if (dialogResult == DialogResult.Yes || (part.Nomenclature.Material is not null && part.Nomenclature.Material.Name.Length > 0) == false)
                        {
                            part.Nomenclature.Material = _selectedPart.Nomenclature.Material;
                        }
                    }

                    if (Form.partNomenclatureControl.IsFinishChecked == true)
                    {
                        if (dialogResult == DialogResult.Yes || (part.Nomenclature.Painting is not null && part.Nomenclature.Painting.Name.Length > 0) == false)
                        {
                            part.Nomenclature.Painting = _selectedPart.Nomenclature.Painting;
                        }
                    }

                    if (Form.partNomenclatureControl.IsTreatmentChecked == true)
                    {
                        if (dialogResult == DialogResult.Yes || (part.Nomenclature.Treatment is not null && part.Nomenclature.Treatment.Name.Length > 0) == false)
                        {
                            part.Nomenclature.Treatment = _selectedPart.Nomenclature.Treatment;
                        }
                    }

                    if (Form.partNomenclatureControl.IsDescriptionChecked == true)
                    {
                        if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Description) == true)
                        {
                            part.Nomenclature.Description = _selectedPart.Nomenclature.Description;
                        }
                    }

                    if (Form.partNomenclatureControl.IsComment1Checked == true)
                    {
                        if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Comment1) == true)
                        {
                            part.Nomenclature.Comment1 = _selectedPart.Nomenclature.Comment1;
                        }
                    }

                    if (Form.partNomenclatureControl.IsComment2Checked == true)
                    {
                        if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Comment2) == true)
                        {
                            part.Nomenclature.Comment2 = _selectedPart.Nomenclature.Comment2;
                        }
                    }

                    if (Form.partNomenclatureControl.IsComment3Checked == true)
                    {
                        if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Comment3) == true)
                        {
                            part.Nomenclature.Comment3 = _selectedPart.Nomenclature.Comment3;
                        }
                    }

                    if (Form.partNomenclatureControl.IsComment4Checked == true)
                    {
                        if (dialogResult == DialogResult.Yes || string.IsNullOrEmpty(part.Nomenclature.Comment4) == true)
                        {
                            part.Nomenclature.Comment4 = _selectedPart.Nomenclature.Comment4;
                        }
                    }

                    if (Form.partNomenclatureControl.IsPartTypeChecked == true)
                    {
                        if (dialogResult == DialogResult.Yes)
                        {
                            part.Nomenclature.PartType = _selectedPart.Nomenclature.PartType;
                        }
                    }
                }

                // Refreshes the control with the nomenclatures that were changed.
                Form.partNomenclatureControl.UpdatePartInfos(updatedNomenclatures);

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts the analysis handler on the worker thread; it analyses the selected part, or
        /// every part of the selected file.
        /// </summary>
        private void BtnAnalyze_Click(object? sender, EventArgs e)
        {
            Form.bgwfAnalysis.RunWorkerAsync();
        }

        private void btnSwitchView_Click(object? sender, EventArgs e)
        {
            if (_previewStatus == ButtonTag.File)
            {
                SetPreviewStatus(ButtonTag.Part);
            }
            else
            {
                SetPreviewStatus(ButtonTag.File);
            }
        }

        /// <summary>
        /// Runs on the worker thread. CancellationPending is checked between the costly steps so
        /// that CancelAsync from FormClosing stops the work at the next check. Work that touches
        /// controls or bound data goes through multiThreading.InvokeMethod.
        /// </summary>
        void BgwfAnalysis_DoWork(object? sender, DoWorkEventArgs e)
        {
            Form.bgwfAnalysis.ReportProgress(-1);

            // A local copy is used because FormClosing sets the field to null while this may still
            // be running.
            MultiThreading multiThreading = _multiThreading;

            if (Form.bgwfAnalysis.CancellationPending == true)
                return;

            // Options are copied from _options at the start of each run, so a change made while
            // analysing applies only to the next run.
            Analyzer3DOptions analyzerOptions = new Analyzer3DOptions()
            {
                ProfileAnalyzerOptions = new ProfileAnalyzerOptions()
                {
                    Unite = _options.Unit,
                    Precision = _options.StepOptions.Precision,
                    MaximumPlateThickness = _options.StepOptions.MaxPlateThickness,
                    MinimumProfileLength = _options.StepOptions.MinProfileLength,
                    ImportPlates = _options.StepOptions.ImportPlates,
                    ImportProfiles = _options.StepOptions.ImportProfiles,
                    MaximumAnalysisTime = _options.StepOptions.MaximumAnalysisTime
                },
                ToolingAnalyzerOptions = new ToolingAnalyzerOptions()
                {
                    NurbsLength = _options.StepOptions.NurbsLength,
                    Precision = _options.StepOptions.Precision,
                }
            };

            if (Form.bgwfAnalysis.CancellationPending == true)
                return;

            // The part is captured once, so a tree selection change during analysis does not
            // switch the target. PartUpdateProfiles rebinds the panel only if the part is still
            // selected.
            var selectedPart = _selectedPart;
            if (selectedPart is not null)
            {
                if (_profile is not null)
                {
                    Form.bgwfAnalysis.ReportProgress(0, selectedPart.Nomenclature.Part);

                    multiThreading.InvokeMethod(() => PartGetDefaultNomenclatureValues(selectedPart));

                    if (Form.bgwfAnalysis.CancellationPending == true)
                        return;

                    StepConverter.AnalyzePart(selectedPart, analyzerOptions, null);

                    if (Form.bgwfAnalysis.CancellationPending == true)
                        return;

                    multiThreading.InvokeMethod(() => PartUpdateProfiles(selectedPart));

                    Form.bgwfAnalysis.ReportProgress(100, selectedPart.Nomenclature.Part);
                }
            }
            else if (_selectedFile is not null)
            {
                if (_profile is not null)
                {
                    // Progress runs from 0 to 100 across the file's parts using integer division.
                    // With 4 parts, part index 1 reports 25 before its analysis and 50 after; with
                    // 3 parts the steps are 0, 33, 66 and 100.
                    for (int i = 0; i < _selectedFile.Parts.Count; i++)
                    {
                        var part = _selectedFile.Parts[i] as StepPart;

                        Form.bgwfAnalysis.ReportProgress(i * 100 / _selectedFile.Parts.Count, part.Nomenclature.Part);

                        // Default values here use a different category string than the single-part
                        // path in PartGetDefaultNomenclatureValues, and they are fetched without
                        // InvokeMethod.
                        ElnoRa.Data.Alridex.Cad.CadNomenclatureControl.GetNomenclatureDefaultValues(part.Nomenclature, "Piéce", false);

                        if (Form.bgwfAnalysis.CancellationPending == true)
                            return;

                        StepConverter.AnalyzePart(part, analyzerOptions, null);

                        if (Form.bgwfAnalysis.CancellationPending == true)
                            return;

                        // Profile matching, choosing result 0 as default and checking values run
                        // on the UI thread; unlike the single-part path, the analyzer panel is not
                        // rebound here.
                        multiThreading.InvokeMethod(() =>
                        {
                            StepImportHelper.UpdateProfiles(_profile, part, _options.StepOptions.Precision);
                            part.SetDefaultResultItem(0);
                            part.Nomenclature.CheckValues();
                        });

                        Form.bgwfAnalysis.ReportProgress((i + 1) * 100 / _selectedFile.Parts.Count, part.Nomenclature.Part);
                    }
                }
            }
        }

        /// <summary>
        /// The sender is the clicked ButtonItem, whose Tag was set to its ItemTag in
        /// CreateContextMenuButton.
        /// </summary>
        private void StepTreeViewControl_ContextMenuButtonClick(object? sender, EventArgs e)
        {
            switch ((ItemTag)((ButtonItem)sender).Tag)
            {
                case ItemTag.Zoom:
                    {
                        UpdateSelection();
                    }
                    break;
                case ItemTag.CreateComplexPart:
                    {
                        CreateComplexPart();
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles a change of tree selection in three cases: a file node, a part node, or no
        /// selection. Each case detaches Nomenclature_PropertyChanged from the previous part before
        /// replacing _selectedPart. It then updates isolation in the 3D viewport, which must
        /// already exist from form Load.
        /// </summary>
        private void StepTreeViewControl_SelectedIndexChanged(object? sender, EventArgs e)
        {
            FileNode fileNode = null;

            string resource = String.Empty;

            if (_selectedFile is not null)
            {
                resource = _selectedFile.FileName;
            }

            if (Form.StepTreeViewControl.sptvFiles.SelectedNode is not null)
            {
                if (Form.StepTreeViewControl.sptvFiles.SelectedNode is FileNode)
                {
                    fileNode = Form.StepTreeViewControl.sptvFiles.SelectedNode as FileNode;

                    _selectedFile = fileNode.CadFile as ValvoNia.Cad.Step.StepFile;

                    if (_selectedPart is not null)
                        _selectedPart.Nomenclature.PropertyChanged -= Nomenclature_PropertyChanged;
                    _selectedPart = null;

                    // Binding a type rather than an instance leaves the nomenclature control empty
                    // but keeps its column schema.
                    Form.partNomenclatureControl.bsNomenc.DataSource = typeof(ValvoNia.Cad.Import.CadImportNomenclature);

                    Form.profileAnalyzerControlPanel.Part = null;

                    UpdatePart();

                    SetPreviewStatus(ButtonTag.File);

                    // With no part there is no detail view, so switching is disabled and the
                    // preview stays in file mode.
                    Form.btnSwitchView.Enabled = false;
                }
                else
                {
                    // SelectedResultChanged is detached while the nomenclature is filled from the
                    // default result, then reattached further down, so the panel cannot rewrite
                    // the same fields while they are being set.
                    Form.profileAnalyzerControlPanel.SelectedResultChanged -= new EventHandler(ProfileAnalyzerControlPanel_SelectedResultItemChanged);

                    if (_selectedPart is not null)
                        _selectedPart.Nomenclature.PropertyChanged -= Nomenclature_PropertyChanged;
                    _selectedPart = ((ValvoNia.UI.Cad.Controls.PartNode)Form.StepTreeViewControl.sptvFiles.SelectedNode).CadPart as ValvoNia.Cad.Step.StepPart;

                    _selectedFile = _selectedPart.StepFile;
                    Form.profileAnalyzerControlPanel.Part = _selectedPart;

                    // Profile, length and width come from the part's default analysis result. With
                    // no result the profile is unknown and both sizes are 0.
                    if (_selectedPart.GetDefaultResultItem() is not null)
                    {
                        _selectedPart.Nomenclature.Profile = _selectedPart.GetDefaultResultItem().Profile?.GetView();
                        _selectedPart.Nomenclature.Length = _selectedPart.GetDefaultResultItem().PartProfileItem.Length;
                        _selectedPart.Nomenclature.Width = _selectedPart.GetDefaultResultItem().PartProfileItem.Width;
                    }
                    else
                    {
                        _selectedPart.Nomenclature.Profile = new ProfileView(new UnknownProfile());
                        _selectedPart.Nomenclature.Length = 0;
                        _selectedPart.Nomenclature.Width = 0;
                    }

                    Form.partNomenclatureControl.bsNomenc.DataSource = _selectedPart.Nomenclature;

                    Form.profileAnalyzerControlPanel.SelectedResultChanged += new EventHandler(ProfileAnalyzerControlPanel_SelectedResultItemChanged);
                    _selectedPart.Nomenclature.PropertyChanged += Nomenclature_PropertyChanged;

                    // A single-part file switches straight to the 2D part view. In a multi-part
                    // file the current mode is kept.
                    if (_selectedFile is null || _selectedPart.StepFile.Parts.Count == 1)
                    {
                        SetPreviewStatus(ButtonTag.Part);
                    }

                    // Quantity is locked when the file holds more than one part.
                    Form.partNomenclatureControl.LockQty = _selectedPart.StepFile.Parts.Count > 1;

                    UpdatePart();

                    Form.btnSwitchView.Enabled = true;
                }
            }
            else
            {
                _selectedFile = null;
                if (_selectedPart is not null)
                    _selectedPart.Nomenclature.PropertyChanged -= Nomenclature_PropertyChanged;
                _selectedPart = null;

                Form.partNomenclatureControl.bsNomenc.DataSource = typeof(ValvoNia.Cad.Import.CadImportNomenclature);

                Form.profileAnalyzerControlPanel.Part = null;

                UpdatePart();
            }

            // For a part in a multi-part file, the viewport isolates the entity as reached through
            // each block in the part's BlockStack, so only that part stays visible. In every other
            // case isolation is cleared by passing null.
            if (_selectedPart is not null && _selectedFile.Parts.Count > 1)
            {
                if (_viewpoint.IsolateAvailable is true)
                {
                    List<SelectedItem> list = new List<SelectedItem>();

                    for (int i = 0; i < _selectedPart.BlockStack.Count; ++i)
                    {
                        list.Add(new SelectedItem(_selectedPart.BlockStack[i], _selectedPart.Entity));
                    }

                    _viewpoint.IsolateSelected(list);
                    _viewpoint.Invalidate();
                    Form.Invalidate();
                    return;
                }
            }

            _viewpoint.IsolateSelected(null);
            _viewpoint.Invalidate();
            Form.Invalidate();
        }

        /// <summary>
        /// Shows the complex part label and button only when the selected part was analysed and
        /// produced no result; otherwise both stay hidden for this popup.
        /// </summary>
        private void StepTreeViewControl_ContextMenuPopupOpen(object? sender, EventArgs e)
        {
            if (Param.ComplexPartManagement == true)
            {
                if (Param.ComplexPartManagement == true)
                {
                    var contextMennuEnabled = _selectedPart is not null && _selectedPart.AnalysisResult is not null && _selectedPart.AnalysisResult.Count == 0;

                    if (_lblComplexParts is not null)
                        _lblComplexParts.Visible = contextMennuEnabled;

                    if (_btnComplexParts is not null)
                        _btnComplexParts.Visible = contextMennuEnabled;
                }
            }
        }

        /// <summary>
        /// After a part is removed from the tree, errors are cleared, the nomenclature control is
        /// refreshed and the preview is redrawn from the current selection.
        /// </summary>
        private void StepTreeViewControl_PartDeleted(object? sender, EventArgs e)
        {
            Form.partNomenclatureControl.UpdateErrorProvider(null);
            Form.partNomenclatureControl.UpdateUserControl();
            UpdatePart();
        }

        /// <summary>
        /// Gives an analysed part that produced no result a single complex result by hand. A new
        /// Step Cam3D holds one profile, a part profile item that points to it by Id, and a project
        /// part that points to that item by Id. The result references the item and the part with a
        /// fresh Transformation3D. Because the list was empty, the new result sits at index 0,
        /// which is then selected.
        /// </summary>
        private void CreateComplexPart()
        {
            if (Param.ComplexPartManagement == true)
            {
                if (_selectedPart is not null)
                {
                    if (_selectedPart.AnalysisResult is not null)
                    {
                        if (_selectedPart.AnalysisResult.Count == 0)
                        {
                            PartProfileItem profileItem;
                            Analyzer3DResultItem result;
                            Profile profile;

                            result = new Analyzer3DResultItem();
                            result.IsComplex = true;

                            Cam3D cam3D = new Cam3D(Cam3DType.Step);

                            profileItem = new PartProfileItem();
                            profile = new Unknown2_Profile();
                            cam3D.BaseData.Profiles.Add(profile);
                            profileItem.ProfileId = profile.Id;
                            cam3D.ProfileItems.PartProfileItems.Add(profileItem);

                            Part part = new Part();
                            part.ProfileItemId = profileItem.Id;
                            cam3D.ProjectStructure.Parts.Add(part);

                            result.PartTransformation = new Transformation3D();
                            result.PartProfileItem = profileItem;
                            result.Part = (Part)part;

                            _selectedPart.AnalysisResult.Add(result);
                            _selectedPart.SelectedResultIndex = 0;

                            Form.profileAnalyzerControlPanel.UpdateDgvDataSource();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the profile view, length and width of the newly chosen default result into the
        /// nomenclature and redraws the preview.
        /// </summary>
        private void ProfileAnalyzerControlPanel_SelectedResultItemChanged(object? sender, EventArgs e)
        {
            if (_selectedPart is not null && _selectedPart.GetDefaultResultItem() is not null)
            {
                _selectedPart.Nomenclature.Profile = _selectedPart.GetDefaultResultItem().Profile?.GetView();
                _selectedPart.Nomenclature.Length = _selectedPart.GetDefaultResultItem().PartProfileItem.Length;
                _selectedPart.Nomenclature.Width = _selectedPart.GetDefaultResultItem().PartProfileItem.Width;

                UpdatePart();
            }
        }

        /// <summary>
        /// The sender carries the new profile's name as a string. Every part in every file whose
        /// profile name is empty or equal to that name is matched again against the profile table,
        /// and then the tree is refreshed.
        /// </summary>
        private void ProfileAnalyzerControlPanel_ProfileCreated(object? sender, EventArgs e)
        {
            string? name = sender as string;

            foreach (StepFile file in _files.Files)
            {
                foreach (StepPart part in file.Parts)
                {
                    if (string.IsNullOrEmpty(part.Nomenclature.Profile.Name) || part.Nomenclature.Profile.Name == name)
                    {
                        StepImportHelper.UpdateProfiles(_profile, part, _options.StepOptions.Precision);
                    }
                }
            }

            Form.StepTreeViewControl.UpdateTreeView();
        }

        /// <summary>
        /// A complex part property change can alter both the tree labels and the geometry drawn, so
        /// both are refreshed.
        /// </summary>
        void ProfileAnalyzerControlPanel_ComplexPartPropertyCHanged(object? sender, EventArgs e)
        {
            Form.StepTreeViewControl.UpdateTreeView();
            UpdatePart();
        }

        /// <summary>
        /// CancelAsync only requests a stop, which the analysis handler honours at its next
        /// CancellationPending check. Preview options and configuration are saved under the key
        /// read at load, and the docking layout is serialized.
        /// </summary>
        private void FormImportStep_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form.bgwfAnalysis.CancelAsync();
            Form.previewControl.Options.SaveToLocalSettings("FormImportStepPlmPreview", false, true, true);
            SaveGraphicConfiguration();
            _dockingExtenderManager.SerializeDockExtendedControlsConfig();

            _multiThreading = null;
        }

        /// <summary>
        /// Setup runs in this order: profile table, docking, graphics, stored configuration,
        /// manager activation, then the 3D viewport and its settings. The file collection is given
        /// to the tree last, after _viewpoint is set, because the tree selection handler uses the
        /// viewport.
        /// </summary>
        private void FormImportStep_Load(object sender, EventArgs e)
        {
            _profile = NormeLin.Base.Profile.Profile_Factory.GetAll();

            Form.profileAnalyzerControlPanel.ProfileTable = _profile;

            _dockingExtenderManager = new UC.SpDockingExtenderManager(Form, Form.pnlPrincipal, Form.spDockingExtender, Form.barManager);
            _dockingExtenderManager.AutoAddDocumentDockSite();
            _dockingExtenderManager.AutoDockExtendedControls();

            InitializeGraphicControl();

            LoadGraphicConfiguration();

            Form.previewControl.Activate(ManagerType.EyeshotManager, true);

            _viewpoint = Form.previewControl.GetViewport(ViewportType.ViewportEyeshot3D) as ElnoRa.Graphics.Viewports.ViewportEyeshot;

            // Leaf selection mode lets UpdateSelection select and zoom on a single part entity
            // inside an assembly.
            _viewpoint.AssemblySelectionMode = Workspace.assemblySelectionType.Leaf;
            _viewpoint.Backface.ColorMethod = backfaceColorMethodType.SingleColor;
            _viewpoint.AskForAntiAliasing = false;
            _viewpoint.AntiAliasing = false;

            _previewStatus = ButtonTag.File;
            // The dialog opens in part mode on the 2D viewport.
            SetPreviewStatus(ButtonTag.Part);

            Form.StepTreeViewControl.CadFileCollection = this.StepFilesCollection;
        }

        /// <summary>
        /// Focusing the OK button takes focus away from any control being edited before validation.
        /// The first file with a critical or error-level part problem triggers a Yes/No prompt. Yes
        /// closes anyway and No keeps the dialog open. With no errors the result stays Cancel,
        /// which the check below treats as permission to close.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            Form.btnOk.Focus();

            Form.partNomenclatureControl.Validate();

            DialogResult result = DialogResult.Cancel;

            foreach (StepFile file in _files.Files)
            {
                if (file.HasPartError(CadImportErrorLevel.Critical) || file.HasPartError(CadImportErrorLevel.Error))
                {
                    string title = Core.Base.Traduction.TradWord("Informations obligatoires manquantes");

                    result = ElnoRa.MessageBox.Show(Core.Base.Traduction.TradWord("Certaines options d'importation sont obligatoires"), title, Core.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.YesNo);

                    break;
                }
            }

            if (result == DialogResult.Cancel || result == DialogResult.Yes)
            {
                // The dialog result is set before SaveInput and Close so the caller sees OK.
                Form.DialogResult = DialogResult.OK;

                Form.partNomenclatureControl.SaveInput();

                Form.Close();
            }
        }

        /// <summary>
        /// Closes with Abort, which the caller can tell apart from the OK result, and only while
        /// the button is enabled.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (Form.btnCancel.Enabled)
            {
                Form.DialogResult = DialogResult.Abort;
                Form.Close();
            }
        }


        /// <summary>
        /// Attached only to the selected part's nomenclature. A change of contract or project id
        /// copies both contract and project to every part of the selected file, the selected part
        /// included.
        /// </summary>
        private void Nomenclature_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ContractId" || e.PropertyName == "ProjectId")
            {
                foreach (ValvoNia.Cad.Step.StepPart part in _selectedFile.Parts)
                {
                    part.Nomenclature.Contract = _selectedPart.Nomenclature.Contract;
                    part.Nomenclature.Project = _selectedPart.Nomenclature.Project;
                }
            }
        }

        /// <summary>
        /// Passed to InvokeMethod from SaveGraphicConfiguration, which reads the configuration
        /// after this has run.
        /// </summary>
        private void PreviewGetConfiguration()
        {
            Form.previewControl.Deactivate();
        }

        /// <summary>
        /// Used as a LINQ predicate that keeps every part except the currently selected one,
        /// compared by reference.
        /// </summary>
        private bool FilterParts(CadImportPart part)
        {
            return (part != this._selectedPart);
        }

        private bool FilterParts2(CadImportPart part)
        {
            return (part != this._selectedPart);
        }

        /// <summary>
        /// Fills default nomenclature values for a single part being analysed; the analysis handler
        /// calls it through InvokeMethod.
        /// </summary>
        private void PartGetDefaultNomenclatureValues(StepPart part)
        {
            ElnoRa.Data.Alridex.Cad.CadNomenclatureControl.GetNomenclatureDefaultValues(part.Nomenclature, "Pièce pliée", false);
        }

        /// <summary>
        /// The panel is rebound only while the analyzed part is still the selected one.
        /// </summary>
        private void PartUpdateProfiles(StepPart part)
        {
            // Matches the analysed shapes against the profile table at the configured precision,
            // makes result 0 the default and rechecks the nomenclature, all before the panel may
            // be rebound.
            StepImportHelper.UpdateProfiles(_profile, part, _options.StepOptions.Precision);

            part.SetDefaultResultItem(0);
            part.Nomenclature.CheckValues();

            if (part == _selectedPart)
                Form.profileAnalyzerControlPanel.Part = part;
        }
        #endregion
    }
}
