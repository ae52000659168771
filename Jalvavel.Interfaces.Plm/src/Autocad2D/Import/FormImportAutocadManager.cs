/*
 * Drives a dialog that imports DXF drawings as parts: the user picks a file or part in a tree,
 * edits its nomenclature, and marks selected entities of a 2D viewport as toolings such as cuts,
 * drillings, slotted holes, scribing, milling, marks or folds. The shared state is the selected
 * file and part, plus the import options, and nearly every handler finishes with UpdateView, which
 * rebinds the nomenclature, rebuilds the tooling tree, marks open tooling ends, redraws the part
 * on a background thread and refreshes the cut-button warnings. Entities can also be drawn,
 * exploded or deleted. Those handlers keep each entity id equal to its index in the file's entity
 * list and shift the tooling references to match. The form must load the docking layout and the
 * viewport before it hands the files to the tree. Closing saves the viewport settings, and OK asks
 * for confirmation once when any file has part errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using ElnoRa;
using ElnoRa.Data.Alridex.Cad;
using ElnoRa.Data.Alridex.DrillingEditor;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Autocad2D;
using ElnoRa.Graphics.Tools;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Import;
using ValvoNia.UI;
using ValvoNia.UI.Cad.Controls;
using Jalvavel.Forms;
using Jalvavel.Graphics;
using Jalvavel.Interfaces.Plm.Properties;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
    using Traduction = ValvoNia.Base.Traduction;
    using Resources = Jalvavel.Interfaces.Plm.Properties.Resources;

    public sealed partial class FormImportAutocadManager : FormBaseDialogManager<FormImportAutocad>
    {
        #region Fields

        /// <summary>
        /// The file collection shown in the tree. The options handler walks all of its parts, and
        /// so can the nomenclature copy, and Dispose disposes it.
        /// </summary>
        private CadImportFileCollection _files;
        /// <summary>
        /// The active import options. The options dialog replaces them only on OK, and they drive
        /// analysis, the unit, the error precision and the selection colours.
        /// </summary>
        private ImportOptions _options;
        /// <summary>
        /// Options that the options dialog reports as saved. They are stored whether or not that
        /// dialog ends with OK, and stay null until something is saved.
        /// </summary>
        private ImportOptions _newSavedOptions;
        /// <summary>
        /// Created in form_Load. It serializes the docking layout when the form closes.
        /// </summary>
        private SpDockingExtenderManager _dockingManager;
        /// <summary>
        /// The file of the selected tree node. Explode, draft and delete all edit its entity list.
        /// </summary>
        private DxfFile _currentFile;
        /// <summary>
        /// The part of the selected tree node, or null when a file node is selected. Its
        /// nomenclature is the only one whose changes are listened to.
        /// </summary>
        private DxfPart _currentPart;
        private bool _lockReport;
        /// <summary>
        /// Routes the viewport deactivation call. It is set to null once the form closes.
        /// </summary>
        private MultiThreading _multiThreading;
        /// <summary>
        /// Wraps SetGraphics as a HandleDraw delegate. It is created in InitializeGraphic.
        /// </summary>
        private HandleDraw _handleDraw;
        /// <summary>
        /// Viewport services used by the handlers. The tooling handlers read the selected entity
        /// ids from _selector, draw handlers switch _draft modes, and _modeler explodes, rotates
        /// and draws crosses.
        /// </summary>
        private IGraphicAutocad2DModeler _modeler;
        private IGraphicSelector _selector;
        private IGraphicDraft _draft;
        private List<int> _entityIds;
        /// <summary>
        /// The drilling settings applied by the drilling button. Only the popup editor's OK
        /// replaces this instance.
        /// </summary>
        private DrillingValue _drillingValue;
        /// <summary>
        /// The popup editor for drilling settings. It is rebuilt each time the drilling popup
        /// opens.
        /// </summary>
        private DrillingPanelEditorItem _drillingEditor;

        #endregion

        #region Properties

        /// <summary>
        /// The tree receives this collection once, in form_Load. A value set later changes what
        /// Dispose and the handlers use, but not what the tree was given.
        /// </summary>
        public CadImportFileCollection DxfFilesCollection
        {
            get => _files;
            set => _files = value;
        }

        /// <summary>
        /// Null until the options dialog reports saved options.
        /// </summary>
        public ImportOptions NewSavedOption => _newSavedOptions;

        #endregion

        #region Constructors

        /// <summary>
        /// When the report is locked, the general ribbon bar is re-laid out and the nomenclature
        /// and tree controls become read-only.
        /// </summary>
        public FormImportAutocadManager(CadImportFileCollection files, ImportOptions options, Boolean lockReport = false)
        {
            // The base class already provides Form here, so controls can be configured before any
            // event is wired.
            _files = files;
            _options = options;
            _entityIds = new List<Int32>();
            this._multiThreading = new MultiThreading();

            // Tooling buttons stay disabled until a part with a profile name is selected.
            EnableTechnoButtons(false);

            // The dialog opens on the tools tab, and the nomenclature control shows values in the
            // import unit.
            Form.ribbonControl.SelectedRibbonTabItem = Form.tabItemTools;
            Form.partNomenclatureControl.Unit = options.Unit;

            this._lockReport = lockReport;

            if (_lockReport)
            {
                // The ribbon bar is recalculated so its layout follows the locked state before the
                // controls are made read-only.
                Form.rbGeneral.ResetCachedContentSize();
                Form.rbGeneral.RecalcLayout();
                Form.Refresh();
                Form.partNomenclatureControl.LockReport();
                Form.DxfTreeViewControl.LockReport();
            }

            SetTradControlException(Form.tbRotationAngle);
            SetTradControlException(Form.tbFoldingAngle);

            // The entity info panel and the dimensioning toolbar both act on the same AutoCAD
            // viewport.
            Form.entityPanelInfo.GraphicControl = Form.vptAutocad;
            Form.toolbarDimensioning.GraphicControl = Form.vptAutocad;

            // The default drilling is a through hole in the import unit. The editor built here
            // wraps this very instance until the popup first opens and swaps in a copy.
            _drillingValue = new DrillingValue(false, false)
            {
                DrillingType = CamHoleType.Thru,
                Unit = _options.Unit
            };
            _drillingEditor = new DrillingPanelEditorItem(this._drillingValue);
            // The editor is added as a sub-item, so it appears in the drilling button's popup.
            Form.btnUsiDrilling.SubItems.Add(this._drillingEditor);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Wires every control to its handler. Each tooling button sends the selected entity ids to
        /// DxfConverter.SetTooling and then calls UpdateView(true). The file tree drives
        /// _currentFile and _currentPart.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnUsiCutWeb.Click += btnCutWeb_Click;
            Form.btnUsiCutTopFlange.Click += btnCutTopFlange_Click;
            Form.btnUsiCutBottomFlange.Click += btnCutBottomFlange_Click;
            Form.btnUsiCutBackWeb.Click += btnCutBackWeb_Click;
            Form.btnUsiScribing.Click += btnScribing_Click;
            Form.btnUsiMilling.Click += btnMilling_Click;
            Form.btnUsiMarking.Click += btnUsiMarking_Click;
            Form.DxfTreeViewControl.NewPartAdded += dxfTreeView_NewPartAdded;
            Form.btnUsiDrilling.Click += btnUsiDrilling_Click;
            Form.btnUsiDrilling.PopupOpen += btnUsiDrilling_PopupOpen;
            Form.btnUsiSloppedHolePositiv.Click += btnUsiSloppedHolePositiv_Click;
            Form.btnUsiSloppedHoleNegativ.Click += btnUsiSloppedHoleNegativ_Click;
            Form.btnUsiNone.Click += btnUsiNone_Click;
            Form.btnUsiFolding.Click += btnUsiFolding_Click;
            Form.btnReverseAngles.Click += btnReverseAngles_Click;
            Form.DxfTreeViewControl.PartDeleted += dxfTreeView_PartDeleted;
            // A new delegate instance is used here, and the removal in UnhandleEvents still works
            // because delegates with the same target and method compare equal.
            Form.entityPanelInfo.EyeshotEntityPropertyChanged += new PropertyChangedEventHandler(entityPanelInfo_EyeshotEntityPropertyChanged);
            Form.btnDrawLine.Click += btnDrawLine_Click;
            Form.btnDrawArc3Points.Click += btnDrawArcMode_Click;
            Form.btnDrawArc.Click += btnDrawArc_Click;
            Form.btnDrawArcCenterStartEnd.Click += btnDrawArcMode_Click;
            Form.btnDrawEraser.Click += btnDrawEraser_Click;
            Form.btnRotation.Click += btnRotation_Click;
            Form.btnUsiClear.Click += btnUsiClear_Click;
            Form.btnExplode.Click += btnUsiExplode_Click;
            Form.DxfTreeViewControl.sptvFiles.SelectedIndexChanged += dxfTreeView_SelectedIndexChanged;
            Form.btnOptions.Click += btnOptions_Click;
            Form.partNomenclatureControl.NomenclatureCopied += partNomenclatureControl_NomenclatureCopied;

            Form.btnAnalyze.Click += btnAnalyse_Click;
            Form.btnSelectEntities.Click += btnSelection_Click;

            Form.btnExpandToolings.Click += btnExpand_Click;
            Form.btnCollapseToolings.Click += btnCollapse_Click;

            // Form.Load runs the graphic and docking setup. The manager's own Loaded event later
            // sets the drilling button text.
            Form.Load += new System.EventHandler(form_Load);
            Loaded += OnFormLoaded;
            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;

            Form.FormClosing += form_FormClosing;

            // Only the first editor is wired here. The popup handler moves this subscription to
            // each editor it creates.
            _drillingEditor.ButtonOkClick += new System.EventHandler(drillingEditor_ButtonOkClick);
        }

        /// <summary>
        /// Removes each subscription made in HandleEvents. The drilling editor handler is removed
        /// from whichever editor is current at that moment.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOk.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;

            Form.btnUsiSloppedHoleNegativ.Click -= btnUsiSloppedHoleNegativ_Click;
            Form.btnReverseAngles.Click -= btnReverseAngles_Click;

            Form.btnUsiFolding.Click -= btnUsiFolding_Click;
            Form.btnUsiNone.Click -= btnUsiNone_Click;

            Form.btnUsiScribing.Click -= btnScribing_Click;
            Form.btnUsiMilling.Click -= btnMilling_Click;

            Form.btnUsiDrilling.Click -= btnUsiDrilling_Click;
            Form.btnUsiSloppedHolePositiv.Click -= btnUsiSloppedHolePositiv_Click;

            Form.btnUsiClear.Click -= btnUsiClear_Click;
            Form.btnExplode.Click -= btnUsiExplode_Click;

            Form.btnDrawEraser.Click -= btnDrawEraser_Click;
            _drillingEditor.ButtonOkClick -= drillingEditor_ButtonOkClick;

            Form.btnUsiCutWeb.Click -= btnCutWeb_Click;
            Form.btnUsiCutTopFlange.Click -= btnCutTopFlange_Click;
            Form.btnUsiCutBottomFlange.Click -= btnCutBottomFlange_Click;
            Form.btnUsiCutBackWeb.Click -= btnCutBackWeb_Click;

            Form.DxfTreeViewControl.PartDeleted -= dxfTreeView_PartDeleted;

            Form.entityPanelInfo.EyeshotEntityPropertyChanged -= new PropertyChangedEventHandler(entityPanelInfo_EyeshotEntityPropertyChanged);

            Form.partNomenclatureControl.NomenclatureCopied -= partNomenclatureControl_NomenclatureCopied;

            Form.btnOptions.Click -= btnOptions_Click;

            Form.btnUsiMarking.Click -= btnUsiMarking_Click;
            Form.DxfTreeViewControl.NewPartAdded -= dxfTreeView_NewPartAdded;

            Form.btnExpandToolings.Click -= btnExpand_Click;
            Form.btnCollapseToolings.Click -= btnCollapse_Click;

            Form.btnAnalyze.Click -= btnAnalyse_Click;
            Form.btnSelectEntities.Click -= btnSelection_Click;

            Form.btnDrawLine.Click -= btnDrawLine_Click;
            Form.btnDrawArc3Points.Click -= btnDrawArcMode_Click;
            Form.btnDrawArc.Click -= btnDrawArc_Click;
            Form.btnDrawArcCenterStartEnd.Click -= btnDrawArcMode_Click;

            Form.btnRotation.Click -= btnRotation_Click;

            Form.btnUsiDrilling.PopupOpen -= btnUsiDrilling_PopupOpen;

            Form.Load -= new System.EventHandler(form_Load);
            Loaded -= OnFormLoaded;
            Form.FormClosing -= form_FormClosing;

            Form.DxfTreeViewControl.sptvFiles.SelectedIndexChanged -= dxfTreeView_SelectedIndexChanged;
        }

        /// <summary>
        /// Disposes the files and the viewport before the base class.
        /// </summary>
        public override void Dispose()
        {
            // The files and the viewport are disposed before base.Dispose runs.
            _files.Dispose();
            Form.vptAutocad.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Restores the viewport layout from the configuration store. An empty value is skipped, a
        /// load failure is ignored so the viewport keeps its defaults, and only a successful load
        /// is logged.
        /// </summary>
        private void LoadGraphicConfiguration()
        {
            if (Form.vptAutocad != null)
            {
                var xml = SpConfiguration.GetAttribute(ih.ffq(122988), true);

                if (!String.IsNullOrEmpty(xml))
                {
                    try
                    {
                        Form.vptAutocad.LoadConfiguration(xml);
                        Log.WriteLog(LogEventType.Information, ih.ffq(122907), ih.ffq(123015), "");
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Deactivates the viewport before reading its configuration.
        /// </summary>
        private void SaveGraphicConfiguration()
        {
            if (Form.vptAutocad != null)
            {
                DeactivateViewport(false);
                // The configuration is read after deactivation, and the XML is written back to the
                // configuration store.
                var xml = Form.vptAutocad.GetConfiguration();
                SpConfiguration.SetAttribute(ih.ffq(123042), xml, true);
            }
        }

        /// <summary>
        /// Does nothing when there is no viewport. Otherwise the Deactivate call is passed through
        /// _multiThreading rather than made directly.
        /// </summary>
        private void DeactivateViewport(Boolean force = false)
        {
            if (Form.vptAutocad != null)
                _multiThreading.InvokeMethod(new MethodInvoker(() => Form.vptAutocad.Deactivate()));
        }

        /// <summary>
        /// Sets up the viewport in a fixed order: options, then Initialize, then the 2D modeler
        /// manager, then the viewports that use that manager.
        /// </summary>
        private void InitializeGraphic()
        {
            _handleDraw = new HandleDraw(SetGraphics);

            Form.vptAutocad.Options.LoadFromLocalSettings(ih.ffq(123789), false, true, true);
            // These flags are set after the local settings are loaded, so selection, draft,
            // dimensioning and the AutoCAD style are on whatever was stored.
            Form.vptAutocad.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSelection = true;
            Form.vptAutocad.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateDraft = true;
            Form.vptAutocad.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Dimensioning = true;
            Form.vptAutocad.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Dimensioning = true;
            Form.vptAutocad.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style = GraphicStyle.Autocad;
            Form.vptAutocad.Initialize();
            Form.vptAutocad.AddManager(ManagerType.Autocad2DModeler);
            Form.vptAutocad.CreateViewports(ViewportType.Autocad2D, ManagerType.Autocad2DModeler, "", DataType.None, "", "");
        }

        /// <summary>
        /// With no part selected, the index is -1 and the whole current file is drawn.
        /// </summary>
        private void UpdateModeler(DxfPart part)
        {
            // The index is the part's position in its own file. For example, the third part of a
            // file gives 2, and CreateModeler receives that file and 2.
            if (part != null)
                StartModeler(part.DxfFile, part.DxfFile.Parts.IndexOf(part));
            else
                StartModeler(_currentFile, -1);
        }

        /// <summary>
        /// Builds the modeler on a background thread, and only for a file that is loaded and valid.
        /// Otherwise the viewport is deactivated. Start errors are swallowed.
        /// </summary>
        private void StartModeler(DxfFile file, Int32 partIndex)
        {
            // The thread is started only when the check below passes.
            var thread = new Thread(() => CreateModeler(file, partIndex));
            if (file != null && file.IsLoaded && file.IsValid)
            {
                try
                {
                    thread.Start();
                }
                catch
                {
                }
            }
            else
                Form.vptAutocad.Deactivate();
        }

        /// <summary>
        /// Receives the graphics object built for the viewport. An assignment failure is ignored,
        /// so the viewport keeps its previous graphics.
        /// </summary>
        private void SetGraphics(GraphicsObject graphics)
        {
            try
            {
                Form.vptAutocad.Graphics = graphics;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns every tooling control on or off together. Callers that pass true then call
        /// CheckTechnoButtons, which narrows the cut buttons and the reverse-angle button to the
        /// selected profile.
        /// </summary>
        private void EnableTechnoButtons(Boolean enabled)
        {
            Form.btnUsiCutWeb.Enabled = enabled;
            Form.btnUsiCutTopFlange.Enabled = enabled;
            Form.btnUsiCutBottomFlange.Enabled = enabled;
            Form.btnUsiCutBackWeb.Enabled = enabled;
            Form.btnUsiScribing.Enabled = enabled;
            Form.btnUsiMilling.Enabled = enabled;
            Form.btnUsiFolding.Enabled = enabled;
            Form.btnUsiNone.Enabled = enabled;
            Form.btnUsiMarking.Enabled = enabled;
            Form.btnUsiDrilling.Enabled = enabled;
            Form.lblUsiSloppedHole.Enabled = enabled;
            Form.btnUsiSloppedHoleNegativ.Enabled = enabled;
            Form.btnUsiSloppedHolePositiv.Enabled = enabled;
            Form.btnReverseAngles.Enabled = enabled;
        }

        /// <summary>
        /// The refresh used by nearly every handler. It rebinds the nomenclature, optionally
        /// rebuilds the tooling tree, marks open tooling ends, redraws the part and updates the
        /// cut-button warnings and the reverse-angle state.
        /// </summary>
        private void UpdateView(Boolean refreshTree)
        {
            if (Form != null)
            {
                // A BindingSource given a Type instead of an object exposes an empty list with
                // that type's columns, so the grid shows no values when no part is selected.
                if (_currentPart != null)
                    Form.partNomenclatureControl.bsNomenc.DataSource = _currentPart.Nomenclature;
                else
                    Form.partNomenclatureControl.bsNomenc.DataSource = typeof(CadImportNomenclature);
                if (refreshTree)
                    UpdateToolingsTree();
                CheckTechnoToolings();
                // The modeler is rebuilt on every refresh, so any change to toolings or entities
                // is redrawn on a background thread.
                UpdateModeler(_currentPart);
                UpdateCutButtonsErrors();
                // The reverse-angle button always mirrors the current part's flag, and it is
                // unchecked when no part is selected.
                if (_currentPart != null && _currentPart.ReverseAngle)
                    Form.btnReverseAngles.Checked = true;
                else
                    Form.btnReverseAngles.Checked = false;
            }
        }

        /// <summary>
        /// Collects both end points of every open cut-out, contour or undefined tooling so the
        /// modeler can mark them with a cross.
        /// </summary>
        private void CheckTechnoToolings()
        {
            if (_currentPart != null)
            {
                // Only these three tooling types can be left open and get crosses.
                var technoValues = new List<DxfToolingType>();
                technoValues.Add(DxfToolingType.CutOut);
                technoValues.Add(DxfToolingType.Contour);
                technoValues.Add(DxfToolingType.Undefined);
                var otherTechno = new List<Point3D>();

                foreach (var face in _currentPart.Faces)
                {
                    foreach (var tooling in face.Toolings)
                    {
                        // A tooling contributes its two end points only when it is marked as
                        // opened. For example, two open contours and one closed cut-out give four
                        // points.
                        if (tooling != null && tooling.OpenedPoints != null)
                        {
                            if (technoValues.Contains(tooling.ToolingType))
                            {
                                if (tooling.IsOpened) otherTechno.Add(tooling.OpenedPoints.Item1);
                                if (tooling.IsOpened) otherTechno.Add(tooling.OpenedPoints.Item2);
                            }
                        }
                    }
                }

                // The list is passed even when it is empty. With no part selected, nothing is sent
                // to the modeler.
                if (_modeler != null)
                    _modeler.DrawOpenedCross(otherTechno);
            }
        }

        private void UpdateDrillingButtonText()
        {
            // The button shows a translated label, a line break, and then the translated drilling
            // type between two fixed strings. Size and layout are recalculated because the new
            // text can change the button's width.
            Form.btnUsiDrilling.Text = Traduction.TradWord(ih.ffq(124814)) + Environment.NewLine + ih.ffq(124433) + _drillingValue.DrillingType.GetTrad() + ih.ffq(124436);
            Form.btnUsiDrilling.RecalcSize();
            Form.rbToolings.RecalcLayout();
            Form.rbToolings.Parent.PerformLayout();
            Form.Refresh();
        }

        /// <summary>
        /// Each of the four cut buttons first gets the plasma icon and no tooltip. A critical
        /// missing-cut error for its face on the current part switches it to the warning icon, with
        /// a yellow tooltip naming the error. Blocks are independent, so any mix of the four can
        /// show warnings.
        /// </summary>
        private void UpdateCutButtonsErrors()
        {
            DevComponents.DotNetBar.SuperTooltipInfo webInfo = null;
            Form.btnUsiCutWeb.Icon = Resources.macro_plasma;
            if (!(_currentPart is null))
            {
                if (_currentPart.HasError(CadImportErrorLevel.Critical, CadImportErrorMessage.NoCutWeb))
                {
                    webInfo = new DevComponents.DotNetBar.SuperTooltipInfo();
                    webInfo.BodyText = Traduction.TradWord(Traduction.GetTradEnumKeyWord(CadImportErrorMessage.NoCutWeb));
                    webInfo.Color = DevComponents.DotNetBar.eTooltipColor.Yellow;
                    webInfo.HeaderText = Traduction.TradWord(ih.ffq(124443));
                    Form.btnUsiCutWeb.Icon = Resources.warning;
                }
            }
            Form.superTooltip.SetSuperTooltip(Form.btnUsiCutWeb, webInfo);

            DevComponents.DotNetBar.SuperTooltipInfo topFlangeInfo = null;
            Form.btnUsiCutTopFlange.Icon = Resources.macro_plasma;
            if (!(_currentPart is null))
            {
                if (_currentPart.HasError(CadImportErrorLevel.Critical, CadImportErrorMessage.NoCutTopFlange))
                {
                    topFlangeInfo = new DevComponents.DotNetBar.SuperTooltipInfo();
                    topFlangeInfo.BodyText = Traduction.TradWord(Traduction.GetTradEnumKeyWord(CadImportErrorMessage.NoCutTopFlange));
                    topFlangeInfo.Color = DevComponents.DotNetBar.eTooltipColor.Yellow;
                    topFlangeInfo.HeaderText = Traduction.TradWord(ih.ffq(124443));
                    Form.btnUsiCutTopFlange.Icon = Resources.warning;
                }
            }
            Form.superTooltip.SetSuperTooltip(Form.btnUsiCutTopFlange, topFlangeInfo);

            DevComponents.DotNetBar.SuperTooltipInfo bottomFlangeInfo = null;
            Form.btnUsiCutBottomFlange.Icon = Resources.macro_plasma;
            if (!(_currentPart is null))
            {
                if (_currentPart.HasError(CadImportErrorLevel.Critical, CadImportErrorMessage.NoCutBottomFlange))
                {
                    bottomFlangeInfo = new DevComponents.DotNetBar.SuperTooltipInfo();
                    bottomFlangeInfo.BodyText = Traduction.TradWord(Traduction.GetTradEnumKeyWord(CadImportErrorMessage.NoCutBottomFlange));
                    bottomFlangeInfo.Color = DevComponents.DotNetBar.eTooltipColor.Yellow;
                    bottomFlangeInfo.HeaderText = Traduction.TradWord(ih.ffq(124443));
                    Form.btnUsiCutBottomFlange.Icon = Resources.warning;
                }
            }
            Form.superTooltip.SetSuperTooltip(Form.btnUsiCutBottomFlange, bottomFlangeInfo);

            DevComponents.DotNetBar.SuperTooltipInfo backWebInfo = null;
            Form.btnUsiCutBackWeb.Icon = Resources.macro_plasma;
            if (!(_currentPart is null))
            {
                if (_currentPart.HasError(CadImportErrorLevel.Critical, CadImportErrorMessage.NoCutBackWeb))
                {
                    backWebInfo = new DevComponents.DotNetBar.SuperTooltipInfo();
                    backWebInfo.BodyText = Traduction.TradWord(Traduction.GetTradEnumKeyWord(CadImportErrorMessage.NoCutBackWeb));
                    backWebInfo.Color = DevComponents.DotNetBar.eTooltipColor.Yellow;
                    backWebInfo.HeaderText = Traduction.TradWord(ih.ffq(124443));
                    Form.btnUsiCutBackWeb.Icon = Resources.warning;
                }
            }
            Form.superTooltip.SetSuperTooltip(Form.btnUsiCutBackWeb, backWebInfo);
            // A single refresh after all four buttons are set redraws the new icons together.
            Form.Refresh();
        }

        /// <summary>
        /// Enables each cut button only for faces that the profile has. An L profile always allows
        /// web cuts, a T profile always allows bottom-flange cuts, and only T profiles can reverse
        /// angles.
        /// </summary>
        private void CheckTechnoButtons()
        {
            // Requires a current part with a profile item. The callers run it only after a part
            // node is selected or its nomenclature changes. For example, an L profile with no web
            // face still enables the web cut.
            var profile = _currentPart.Nomenclature.Profile.Item;
            Form.btnUsiCutWeb.Enabled = profile.HasFace(PartPlane.Web) || profile.Type == SectionType.ProfileL;
            Form.btnUsiCutTopFlange.Enabled = profile.HasFace(PartPlane.TopFlange);
            Form.btnUsiCutBottomFlange.Enabled = profile.HasFace(PartPlane.BottomFlange) || profile.Type == SectionType.ProfileT;
            Form.btnUsiCutBackWeb.Enabled = profile.HasFace(PartPlane.BackWeb);
            Form.btnReverseAngles.Enabled = profile.Type == SectionType.ProfileT;
        }

        /// <summary>
        /// Rebuilds the tooling tree: one node per real face ordered by plane, then one node per
        /// tooling type. The cut-out whose index equals the face's outline id is placed first and
        /// not numbered. The other toolings are numbered from 1 within their type.
        /// </summary>
        private void UpdateToolingsTree()
        {
            // BeginInit and EndInit group the rebuild so the tree is not redrawn node by node.
            Form.tvPartToolings.BeginInit();
            Form.tvPartToolings.Nodes.Clear();

            if (_currentPart != null)
            {
                // Faces that are not a real plane are left out: any plane, no plane and the
                // profile itself. Faces are ordered by their plane value, so the order does not
                // depend on how toolings were added.
                foreach (var face in _currentPart.Faces.Where(f => f.Plane != DxfPlane.AnyPlane && f.Plane != DxfPlane.NoPlane && f.Plane != DxfPlane.Profile).OrderBy(f => f.Plane))
                {
                    var faceNode = new SpNode()
                    {
                        Expanded = true,
                        Image = Form.imageList.Images[0],
                        Style = Form.tvPartToolings.Styles[0],
                        Text = face.Plane.GetTrad()
                    };
                    Form.tvPartToolings.Nodes.Add(faceNode);

                    // Grouping and taking the first of each group gives one node per tooling type,
                    // in the order each type first appears on the face. Undefined and none
                    // toolings never appear.
                    foreach (var toolings in face.Toolings.Where(t => t.ToolingType != DxfToolingType.Undefined && t.ToolingType != DxfToolingType.None).GroupBy(t => t.ToolingType).Select(to => to.First()).ToList())
                    {
                        var toolingTypeNode = new SpNode()
                        {
                            Expanded = false,
                            Image = Form.imageList.Images[1],
                            Style = Form.tvPartToolings.Styles[0],
                            Text = toolings.ToolingType.GetTrad()
                        };
                        faceNode.Nodes.Add(toolingTypeNode);

                        var i = 1;
                        // The counter is per type node, so each type is numbered from 1.
                        foreach (var tooling in face.Toolings.Where(t => t.ToolingType == toolings.ToolingType))
                        {
                            var treeNode = new SpNode()
                            {
                                Style = Form.tvPartToolings.Styles[1]
                            };

                            if (tooling.ToolingType == DxfToolingType.CutOut)
                            {
                                // The outline is matched by its position in the face's tooling
                                // list. The continue skips the increment, so the outline takes no
                                // number. For example, an outline at position 0 and two other
                                // cut-outs give the outline first, then 1 and 2.
                                if (face.Toolings.IndexOf(tooling) == face.OutlineId)
                                {
                                    treeNode.Text = Traduction.TradWord(ih.ffq(124562));
                                    toolingTypeNode.Nodes.Insert(0, treeNode);
                                    continue;
                                }

                                treeNode.Text = Traduction.TradWord(ih.ffq(124576)) + ih.ffq(124598) + i;
                            }
                            else
                            if (tooling.ToolingType == DxfToolingType.Folding)
                            {
                                // A fold shows its angle between two fixed strings instead of a
                                // number. The counter still increments, but folds never display
                                // it.
                                treeNode.Text = toolings.ToolingType.GetTrad() + ih.ffq(124596) + tooling.ToolingProperties.FoldingAngle + ih.ffq(124603);
                            }
                            else
                                treeNode.Text = toolings.ToolingType.GetTrad() + ih.ffq(124598) + i;
                            toolingTypeNode.Nodes.Add(treeNode);
                            i++;
                        }
                    }
                }
            }
            Form.tvPartToolings.EndInit();
        }

        #endregion

        #region Events

        /// <summary>
        /// Only redraws the active viewport when the selection changes. Nothing is re-analysed.
        /// </summary>
        private void selector_SelectionChanged(Object sender, BindingEntityListSelectionChangedEventArgs e)
        {
            Form.vptAutocad.GetActivatedViewport().RefreshViewport(false);
        }

        /// <summary>
        /// Edits a clone of the options so that cancelling leaves the current options unchanged. On
        /// OK, the error precision is applied to every part in every file.
        /// </summary>
        private void btnOptions_Click(Object sender, EventArgs e)
        {
            // The dialog edits a clone, so cancelling leaves the current options as they were.
            var options = _options.Clone() as ImportOptions;
            var manager = new FormImportOptionsManager(options, false, true, _lockReport);
            try
            {
                manager.Load();
                manager.SetReadOnly(false);
                if (manager.ShowDialog() == DialogResult.OK)
                {
                    _options = options;
                    // The new precision applies to every part in every file. Only the current
                    // part's cut-button warnings are recomputed here.
                    foreach (DxfPart dxfPart in _files.Files.SelectMany(f => f.Parts))
                        dxfPart.ProfileErrorPrecision = _options.ProfileErrorPrecision;
                    UpdateCutButtonsErrors();
                }

                // Saved options are kept even when the dialog is not confirmed with OK.
                if (!(manager.SavedImportOtpions is null))
                    _newSavedOptions = manager.SavedImportOtpions;

                // Runs whatever the dialog result. After a cancel, _options is unchanged, so the
                // current colour and size factor are reapplied.
                if (!(_modeler is null))
                    _modeler.UpdateGraphicOptions(_options.SelectionColor, _options.SelectionSizeFactor);
            }
            finally
            {
                // The dialog manager is disposed even when showing the dialog throws.
                manager?.Dispose();
            }
        }

        /// <summary>
        /// While the report is locked, the nomenclature is not re-analysed. Only the toolings are,
        /// limited to the selected entities.
        /// </summary>
        private void btnAnalyse_Click(Object sender, EventArgs e)
        {
            // Does nothing when no part is selected.
            if (!(_currentPart is null))
            {
                if (!_lockReport)
                {
                    ImportHelper.AnalyseNomenclature(_currentPart, _options, false);
                    Form.partNomenclatureControl.UpdateUserControl();
                }

                // The final argument passes the currently selected entities. UpdateView(true) then
                // rebuilds the tree with the new toolings.
                DxfConverter.ToolingAnalysis(_currentPart, _options.AutocadImportOptions, true, _selector.GetSelectedEntities());
                UpdateView(true);
            }
        }

        /// <summary>
        /// The button's checked state is toggled here and decides whether selection is switched on
        /// or off. selector_Deactivated resets it when the selector ends selection itself.
        /// </summary>
        private void btnSelection_Click(Object sender, EventArgs e)
        {
            Form.btnSelectEntities.Checked = !Form.btnSelectEntities.Checked;

            if (Form.btnSelectEntities.Checked)
                _selector.ActivateSelection();
            else
                _selector.DeactivateSelection();

            Form.vptAutocad.Refresh();
        }

        /// <summary>
        /// Copies the checked nomenclature fields from the current part to the other parts of this
        /// file, or of all files. Answering Yes overwrites existing values. Answering No fills only
        /// fields that are empty. Quantity, part type and scale are copied only on Yes. A part with
        /// no part name gets its file name without the extension.
        /// </summary>
        private void partNomenclatureControl_NomenclatureCopied(Object sender, CadNomenclatureControl.NomenclatureCopyEventArgs e)
        {
            if (!(_currentPart is null))
            {
                // Pushes pending edits into the current part before reading its values.
                Form.partNomenclatureControl.Validate();

                // The wait cursor covers the question and the copy loop, and it is reset only at
                // the end of this branch.
                Cursor.Current = Cursors.WaitCursor;

                // The Yes or No answer is asked once and applies to every field of every target
                // part.
                DialogResult replaceNomenclature = ElnoRa.MessageBox.Show(Traduction.TradWord(ih.ffq(123459)), "", SP_Message_Image.Question, MessageBoxButtons.YesNo);
                List<CadImportNomenclature> updatedNomenclature = new List<CadImportNomenclature>();

                List<CadImportPart> parts;

                // The targets are every part of every file, or only the current file's parts, and
                // never the current part itself.
                if (e.CopyToAllFiles)
                    parts = _files.Files.SelectMany(f => f.Parts).Where(p => p != _currentPart).ToList();
                else
                    parts = _currentFile.Parts.Where(p => p != _currentPart).ToList();

                foreach (DxfPart dxfPart in parts)
                {
                    // Every target part is collected, even when no field changes, so the control
                    // refreshes all of them.
                    updatedNomenclature.Add(dxfPart.Nomenclature);

                    if (dxfPart == _currentPart)
                        continue;

                    if (Param.Contract)
                    {
                        if (Form.partNomenclatureControl.IsContractChecked)
                        {
                            if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Contract))
                                dxfPart.Nomenclature.Contract = _currentPart.Nomenclature.Contract;
                        }
                    }

                    if (Form.partNomenclatureControl.IsProjectChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Project))
                            dxfPart.Nomenclature.Project = _currentPart.Nomenclature.Project;
                    }

                    if (Form.partNomenclatureControl.IsDrawingChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Drawing))
                            dxfPart.Nomenclature.Drawing = _currentPart.Nomenclature.Drawing;
                    }

                    if (Form.partNomenclatureControl.IsAssemblyChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Assembly))
                            dxfPart.Nomenclature.Assembly = _currentPart.Nomenclature.Assembly;
                    }

                    // Runs whether or not any field is checked. For example, a part of "beam.dxf"
                    // with no part name becomes "beam", and a file name with no dot is used as it
                    // is.
                    if (dxfPart.Nomenclature.Part == null || dxfPart.Nomenclature.Part.Length == 0)
                    {
                        var filename = dxfPart.DxfFile.FileName;
                        var index = filename.LastIndexOf('.');
                        if (index >= 0)
                            filename = filename.Substring(0, index);
                        dxfPart.Nomenclature.Part = filename;
                    }

                    // Quantity is never filled into empty targets. It is copied only when the user
                    // answered Yes.
                    if (Form.partNomenclatureControl.IsQuantityChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes)
                            dxfPart.Nomenclature.Quantity = _currentPart.Nomenclature.Quantity;
                    }

                    if (Form.partNomenclatureControl.IsProfileChecked)
                    {
                        // An empty profile counts as null or a name of length zero. The same rule
                        // applies to material, finish and treatment below.
                        if (replaceNomenclature == DialogResult.Yes ||
                            (dxfPart.Nomenclature.Profile == null || dxfPart.Nomenclature.Profile.Name.Length == 0))
                        {
                            dxfPart.Nomenclature.Profile = _currentPart.Nomenclature.Profile;
                        }
                    }

                    if (Form.partNomenclatureControl.IsMaterialChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes ||
                            (dxfPart.Nomenclature.Material == null || dxfPart.Nomenclature.Material.Name.Length == 0))
                        {
                            dxfPart.Nomenclature.Material = _currentPart.Nomenclature.Material;
                        }
                    }

                    if (Form.partNomenclatureControl.IsFinishChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes ||
                            (dxfPart.Nomenclature.Painting == null || dxfPart.Nomenclature.Painting.Name.Length == 0))
                        {
                            dxfPart.Nomenclature.Painting = _currentPart.Nomenclature.Painting;
                        }
                    }

                    if (Form.partNomenclatureControl.IsTreatmentChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes ||
                            (dxfPart.Nomenclature.Treatment == null || dxfPart.Nomenclature.Treatment.Name.Length == 0))
                        {
                            dxfPart.Nomenclature.Treatment = _currentPart.Nomenclature.Treatment;
                        }
                    }

                    if (Form.partNomenclatureControl.IsDescriptionChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Description))
                            dxfPart.Nomenclature.Description = _currentPart.Nomenclature.Description;
                    }

                    if (Form.partNomenclatureControl.IsComment1Checked)
                    {
                        if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Comment1))
                            dxfPart.Nomenclature.Comment1 = _currentPart.Nomenclature.Comment1;
                    }

                    if (Form.partNomenclatureControl.IsComment2Checked)
                    {
                        if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Comment2))
                            dxfPart.Nomenclature.Comment2 = _currentPart.Nomenclature.Comment2;
                    }

                    if (Form.partNomenclatureControl.IsComment3Checked)
                    {
                        if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Comment3))
                            dxfPart.Nomenclature.Comment3 = _currentPart.Nomenclature.Comment3;
                    }

                    if (Form.partNomenclatureControl.IsComment4Checked)
                    {
                        if (replaceNomenclature == DialogResult.Yes || String.IsNullOrEmpty(dxfPart.Nomenclature.Comment4))
                            dxfPart.Nomenclature.Comment4 = _currentPart.Nomenclature.Comment4;
                    }

                    if (Form.partNomenclatureControl.IsPartTypeChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes)
                            dxfPart.Nomenclature.PartType = _currentPart.Nomenclature.PartType;
                    }

                    if (Form.partNomenclatureControl.IsScaleChecked)
                    {
                        if (replaceNomenclature == DialogResult.Yes)
                            dxfPart.Nomenclature.Scale = _currentPart.Nomenclature.Scale;
                    }

                    // Re-runs tooling analysis because the profile may have changed.
                    if (_options.AutomaticAnalysis)
                        DxfConverter.ToolingAnalysis(dxfPart, _options.AutocadImportOptions, true);
                }

                // The control refreshes every target nomenclature, then the file tree is redrawn
                // to show new part names.
                Form.partNomenclatureControl.UpdatePartInfos(updatedNomenclature);
                Form.DxfTreeViewControl.UpdateTreeView();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps the selection toggle button unchecked once the selector ends selection.
        /// </summary>
        private void selector_Deactivated(Object sender, System.EventArgs e)
        {
            Form.btnSelectEntities.Checked = false;
        }

        /// <summary>
        /// Each cut button assigns the selected entities to a cut-out on one face plane. The four
        /// cut buttons differ only in that plane.
        /// </summary>
        private void btnCutWeb_Click(Object sender, EventArgs e)
        {
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.CutOut, DxfPlane.Web);
            UpdateView(true);
        }

        private void btnCutTopFlange_Click(Object sender, EventArgs e)
        {
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.CutOut, DxfPlane.TopFlange);
            UpdateView(true);
        }

        private void btnCutBottomFlange_Click(Object sender, EventArgs e)
        {
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.CutOut, DxfPlane.BottomFlange);
            UpdateView(true);
        }

        private void btnCutBackWeb_Click(Object sender, EventArgs e)
        {
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.CutOut, DxfPlane.BackWeb);
            UpdateView(true);
        }

        /// <summary>
        /// Scribing, milling and marking are not tied to a face, so they pass the any-plane value.
        /// </summary>
        private void btnScribing_Click(Object sender, EventArgs e)
        {
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.Scribing, DxfPlane.AnyPlane);
            UpdateView(true);
        }

        private void btnMilling_Click(Object sender, EventArgs e)
        {
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.Milling, DxfPlane.AnyPlane);
            UpdateView(true);
        }

        private void btnUsiMarking_Click(Object sender, EventArgs e)
        {
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.Mark, DxfPlane.AnyPlane);
            UpdateView(true);
        }

        /// <summary>
        /// Uses 90 degrees when the folding angle text cannot be parsed.
        /// </summary>
        private void btnUsiFolding_Click(Object sender, EventArgs e)
        {
            var foldingAngle = ObjectExtensions.ToDouble(Form.tbFoldingAngle.Text, 90);

            // The angle goes into the tooling properties and is what the tooling tree later
            // displays for folds.
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.Folding, DxfPlane.AnyPlane, new DxfToolingProperties() { FoldingAngle = foldingAngle });
            UpdateView(true);
        }

        private void btnUsiNone_Click(Object sender, EventArgs e)
        {
            // Assigns the none type on no plane. UpdateToolingsTree skips both none toolings and
            // no-plane faces, so these entities drop out of the tree.
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.None, DxfPlane.NoPlane);
            UpdateView(true);
        }

        private void btnUsiClear_Click(Object sender, EventArgs e)
        {
            // Removes every face of the current part, together with its toolings. With no part
            // selected, only the view is refreshed.
            if (!(_currentPart is null))
                _currentPart.Faces = new List<DxfFace>();
            UpdateView(true);
        }

        private void btnUsiDrilling_Click(Object sender, EventArgs e)
        {
            // Uses the drilling settings committed by the popup editor's last OK, or the
            // through-hole default.
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.Drilling, DxfPlane.AnyPlane, new DxfToolingProperties() { DrillOptions = _drillingValue });
            UpdateView(true);
        }

        /// <summary>
        /// A start angle of 1 marks the positive direction of a slotted hole, and -1 the negative
        /// one.
        /// </summary>
        private void btnUsiSloppedHolePositiv_Click(Object sender, EventArgs e)
        {
            // A new DrillingValue is built for each click, and the slotted type is set on it
            // before the tooling is assigned.
            var sloppedHoleProperties = new DxfToolingProperties();
            sloppedHoleProperties.DrillOptions = new DrillingValue();
            sloppedHoleProperties.DrillOptions.DrillingType = CamHoleType.Slotted;
            sloppedHoleProperties.DrillOptions.SlopedAngleStart = 1;
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.SlottedHole, DxfPlane.AnyPlane, sloppedHoleProperties);
            UpdateView(true);
        }

        private void btnUsiSloppedHoleNegativ_Click(Object sender, EventArgs e)
        {
            var sloppedHoleProperties = new DxfToolingProperties();
            sloppedHoleProperties.DrillOptions = new DrillingValue();
            sloppedHoleProperties.DrillOptions.DrillingType = CamHoleType.Slotted;
            sloppedHoleProperties.DrillOptions.SlopedAngleStart = -1;
            DxfConverter.SetTooling(_currentPart, _options.AutocadImportOptions, _selector.GetSelectedEntitiesId(), DxfToolingType.SlottedHole, DxfPlane.AnyPlane, sloppedHoleProperties);
            UpdateView(true);
        }

        /// <summary>
        /// Builds a fresh editor on a copy of the drilling value each time the popup opens, so
        /// edits that are cancelled do not change the stored value. The OK handler is moved from
        /// the old editor to the new one, so OK fires only once.
        /// </summary>
        private void btnUsiDrilling_PopupOpen(Object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            ((DevComponents.DotNetBar.ButtonItem)sender).SubItems.Clear();

            _drillingEditor.ButtonOkClick -= new System.EventHandler(drillingEditor_ButtonOkClick);
            // The copy is what the editor changes, and the stored value stays the same until OK.
            _drillingEditor = new DrillingPanelEditorItem(_drillingValue.Copy());
            _drillingEditor.ButtonOkClick += new System.EventHandler(drillingEditor_ButtonOkClick);
            ((DevComponents.DotNetBar.ButtonItem)sender).SubItems.Add(_drillingEditor);
        }

        /// <summary>
        /// Only OK commits the edited copy as the drilling value used by the drilling button.
        /// </summary>
        private void drillingEditor_ButtonOkClick(Object sender, EventArgs e)
        {
            // The editor's edited copy becomes the stored value, and the button text is rebuilt to
            // show its drilling type.
            _drillingValue = _drillingEditor.Value;
            Form.btnUsiDrilling.ClosePopup();
            UpdateDrillingButtonText();
        }

        private void btnReverseAngles_Click(Object sender, EventArgs e)
        {
            // The button is enabled only for T profiles, because CheckTechnoButtons sets it that
            // way. UpdateView(true) redraws the part with the flipped angles.
            _currentPart.ReverseAngle = !_currentPart.ReverseAngle;
            UpdateView(true);
        }

        /// <summary>
        /// Explodes the selected entities, or every entity of the current file when nothing is
        /// selected, into their component entities. Text and multiline text are never exploded.
        /// Entity ids stay equal to their index in the file's entity list, so every tooling
        /// reference above an exploded id is shifted by the number of pieces minus one.
        /// </summary>
        private void btnUsiExplode_Click(Object sender, EventArgs e)
        {
            var selectionOnly = false;
            // Entities are matched to the selection by their Eyeshot object reference.
            var entities = _currentFile.Entities.Where(en => _selector.GetSelectedEntities().Contains(en.EyeShotEntity)).ToList();
            if (entities == null || entities.Count == 0)
                entities = _currentFile.Entities;
            else
                selectionOnly = true;

            // The type test uses the exact runtime type, so only these two types are skipped.
            var ignoredTypes = new List<Type>() { typeof(devDept.Eyeshot.Entities.Text), typeof(devDept.Eyeshot.Entities.MultilineText) };
            var newSelection = new List<Entity>();

            for (var i = 0; i < entities.Count; i++)
            {
                var currentEntity = entities[i];
                List<Entity> explodedEntities = null;
                var eyeshotEntity = currentEntity.EyeShotEntity;
                if (!ignoredTypes.Contains(eyeshotEntity.GetType()))
                    explodedEntities = _modeler.Explode(eyeshotEntity);

                if (explodedEntities != null)
                {
                    var newEntities = new List<DxfEntity>();
                    var count = 0;
                    foreach (var explodedEntity in explodedEntities)
                    {
                        var dxfEntity = new DxfEntity();
                        // Pieces take consecutive ids starting at the exploded entity's id. For
                        // example, exploding entity 5 into 3 pieces gives ids 5, 6 and 7.
                        dxfEntity.Id = currentEntity.Id + count;
                        dxfEntity.EyeShotEntity = explodedEntity;
                        dxfEntity.LayerId = currentEntity.LayerId;
                        dxfEntity.Color = currentEntity.Color;
                        newEntities.Add(dxfEntity);
                        if (selectionOnly)
                            newSelection.Add(dxfEntity.EyeShotEntity);
                        count++;
                    }

                    // Shifts every tooling reference above the exploded id by pieces minus one, in
                    // every part of the file. With 3 pieces, a reference to 8 becomes 10. The
                    // reference to the exploded id itself is left here and replaced just below.
                    var entityId = currentEntity.Id;
                    foreach (DxfPart dxfPart in _currentFile.Parts)
                    {
                        for (var j = 0; j < dxfPart.Faces.Count; j++)
                        {
                            for (var k = 0; k < dxfPart.Faces[j].Toolings.Count; k++)
                            {
                                for (var l = 0; l < dxfPart.Faces[j].Toolings[k].EntitiesId.Count; l++)
                                {
                                    if (dxfPart.Faces[j].Toolings[k].EntitiesId[l].Item1 > entityId)
                                        dxfPart.Faces[j].Toolings[k].EntitiesId[l] = new Tuple<Int32, Boolean>(dxfPart.Faces[j].Toolings[k].EntitiesId[l].Item1 + newEntities.Count - 1, dxfPart.Faces[j].Toolings[k].EntitiesId[l].Item2);
                                }
                            }
                        }

                        var flag = false;
                        // The tooling that held the exploded entity now references each piece
                        // instead, and each piece keeps the boolean flag that was stored with the
                        // original id.
                        var tooling = dxfPart.FindTooling(entities[i]);
                        if (tooling != null)
                        {
                            // When the tooling holds no pair with this id, FirstOrDefault gives
                            // false for the flag.
                            flag = tooling.EntitiesId.Where(t => t.Item1 == currentEntity.Id).Select(t => t.Item2).FirstOrDefault();
                            tooling.EntitiesId.RemoveAll(t => t.Item1 == currentEntity.Id);
                            foreach (var newEntity in newEntities)
                                tooling.EntitiesId.Add(new Tuple<Int32, Boolean>(newEntity.Id, flag));
                        }
                    }

                    // RemoveAt uses the id as a list index, so this relies on ids matching list
                    // positions. Pieces are inserted at their own ids to keep that rule.
                    _currentFile.Entities.RemoveAt(entityId);
                    foreach (var newEntity in newEntities)
                        _currentFile.Entities.Insert(newEntity.Id, newEntity);

                    // Later entities still waiting in the loop are shifted the same way so their
                    // ids match the list. Without this, a second explode in the same pass would
                    // touch the wrong entity.
                    for (var j = i + 1; j < entities.Count; j++)
                    {
                        if (entities[j].Id > currentEntity.Id)
                            entities[j].Id += count - 1;
                    }
                    // Renumbers the whole list so every id equals its index again after the
                    // insertions.
                    for (var j = 0; j < _currentFile.Entities.Count; j++)
                    {
                        _currentFile.Entities[j].Id = j;
                    }
                }
                else if (selectionOnly)
                {
                    // A selected entity that was not exploded stays in the new selection next to
                    // the pieces of the others.
                    newSelection.Add(entities[i].EyeShotEntity);
                }
            }

            // The view is refreshed before the selection is restored, so the pieces exist in the
            // modeler when they are selected.
            UpdateView(true);
            if (selectionOnly)
                _selector.SelectEntity(newSelection);
            (_modeler as ViewportEyeshot).RefreshViewport(false);
            // Refreshes the layer tree last, after the file's entity list and ids have been
            // rebuilt, so it shows the exploded entities.
            Form.ucFileLayers.UpdateTree();
        }

        /// <summary>
        /// With a valid integer angle the view is rotated. Otherwise the angle box is opened and
        /// focused so one can be entered.
        /// </summary>
        private void btnRotation_Click(Object sender, EventArgs e)
        {
            // Only a whole number rotates. For example, "45" rotates the viewport by 45, while
            // "45.5" or an empty box opens the angle box instead.
            if (_modeler != null)
            {
                var angle = 0;
                if (!String.IsNullOrEmpty(Form.tbRotationAngle.Text))
                {
                    if (Int32.TryParse(Form.tbRotationAngle.Text, out angle))
                    {
                        _modeler.RotateViewport(angle);
                        return;
                    }
                }
                Form.btnRotation.Expanded = true;
                Form.tbRotationAngle.SelectAll();
                Form.tbRotationAngle.Focus();
            }
        }

        /// <summary>
        /// Switches draft to line drawing while the button is checked, and back to no draft mode
        /// when it is not.
        /// </summary>
        private void btnDrawLine_Click(Object sender, EventArgs e)
        {
            if (Form.btnDrawLine.Checked)
                _draft.EnableDraft(DraftMode.AddLine);
            else
                _draft.EnableDraft(DraftMode.None);
        }

        /// <summary>
        /// When the arc tool is checked but neither arc mode is checked, the draft mode is left
        /// unchanged.
        /// </summary>
        private void btnDrawArc_Click(Object sender, EventArgs e)
        {
            if (Form.btnDrawArc.Checked)
            {
                if (Form.btnDrawArc3Points.Checked)
                    _draft.EnableDraft(DraftMode.AddArc3Points);
                else if (Form.btnDrawArcCenterStartEnd.Checked)
                    _draft.EnableDraft(DraftMode.AddArcCenterStartEnd);
            }
            else
            {
                _draft.EnableDraft(DraftMode.None);
            }
        }

        /// <summary>
        /// Keeps exactly one arc mode checked and turns the arc tool on when it is off, so choosing
        /// a mode starts drawing.
        /// </summary>
        private void btnDrawArcMode_Click(Object sender, EventArgs e)
        {
            if (sender == Form.btnDrawArcCenterStartEnd)
            {
                Form.btnDrawArcCenterStartEnd.Checked = true;
                Form.btnDrawArc3Points.Checked = false;
            }
            else if (sender == Form.btnDrawArc3Points)
            {
                Form.btnDrawArcCenterStartEnd.Checked = false;
                Form.btnDrawArc3Points.Checked = true;
            }
            if (!Form.btnDrawArc.Checked)
                Form.btnDrawArc.RaiseClick();
        }

        /// <summary>
        /// Switches draft to entity removal while the eraser is checked.
        /// </summary>
        private void btnDrawEraser_Click(Object sender, EventArgs e)
        {
            if (Form.btnDrawEraser.Checked)
                _draft.EnableDraft(DraftMode.RemoveEntity);
            else
                _draft.EnableDraft(DraftMode.None);
        }

        /// <summary>
        /// When draft mode is cancelled, the three draw buttons are unchecked so no tool looks
        /// active.
        /// </summary>
        private void draft_Cancel(Object sender, DraftModeCancelledEventArgs e)
        {
            Form.btnDrawLine.Checked = false;
            Form.btnDrawArc.Checked = false;
            Form.btnDrawEraser.Checked = false;
        }

        /// <summary>
        /// Adds each entity drawn in draft mode to the current file. Its id is the current entity
        /// count, so ids stay equal to their list index. The entity takes the colour the viewport
        /// resolves for it. Its layer id is the layer's index by name, which is -1 when no layer
        /// has that name.
        /// </summary>
        private void draft_ValidatingDraft(Object sender, GraphicDraftValidatingEventArgs e)
        {
            using (var enumerator = e.NewEntityList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var eyeshotEntity = enumerator.Current;
                    var dxfEntity = new DxfEntity();
                    dxfEntity.Color = EyeshotHelper.GetEntityColor(eyeshotEntity, Form.vptAutocad.GetViewport(ViewportType.Autocad2DViewport) as ViewportEyeshot);
                    // The resolved colour is written back to the Eyeshot entity so the drawn
                    // entity shows the colour stored for it.
                    eyeshotEntity.Color = dxfEntity.Color;
                    dxfEntity.Id = _currentFile.Entities.Count;
                    dxfEntity.LayerId = _modeler.GetLayers().IndexOf(_modeler.GetLayers().Where(l => l.Name == eyeshotEntity.LayerName).FirstOrDefault());
                    dxfEntity.EyeShotEntity = eyeshotEntity;
                    _currentFile.Entities.Add(dxfEntity);
                }
            }
            (_modeler as ViewportEyeshot).UpdateViewport(true, true);
        }

        /// <summary>
        /// Deletes the selected entities from the current file. Toolings in every part drop them,
        /// the list is compacted so ids equal indexes again, and the current part's tooling
        /// references are shifted down to match.
        /// </summary>
        private void selector_DeleteEntities(Object sender, EventArgs e)
        {
            var selectedEntities = _selector.GetSelectedEntities();
            if (selectedEntities.Count > 0)
            {
                var ids = new List<Int32>();
                foreach (var selectedEntity in selectedEntities)
                {
                    // Selected Eyeshot objects that belong to no entity of the current file are
                    // skipped.
                    var entity = _currentFile.Entities.Where(en => en.EyeShotEntity == selectedEntity).FirstOrDefault();
                    if (!(entity is null))
                        ids.Add(entity.Id);
                }

                if (!(ids is null) && ids.Count > 0)
                {
                    // Each part of the file drops these ids from its toolings before the list
                    // changes.
                    foreach (DxfPart dxfPart in _currentFile.Parts)
                        DxfConverter.DeleteEntities(dxfPart, ids, true, _options.AutocadImportOptions);

                    foreach (var id in ids)
                    {
                        // Removal uses the ids collected above, so all of them are removed before
                        // renumbering changes any id.
                        _currentFile.Entities.RemoveAll((en) => en.Id == id);
                    }
                    for (var i = 0; i < _currentFile.Entities.Count; i++)
                    {
                        _currentFile.Entities[i].Id = i;
                    }
                    // Ids are walked from highest to lowest so each decrement only touches
                    // references above a removed id. Going from lowest to highest would shift
                    // references that were already shifted. For example, after removing ids 2 and
                    // 5, a reference to 7 becomes 6 and then 5.
                    ids.Sort();

                    for (var i = ids.Count - 1; i >= 0; i--)
                    {
                        var id = ids[i];
                        // Only the current part's references are shifted here, although entities
                        // are deleted from every part of the file.
                        for (var j = 0; !(_currentPart is null) && j < _currentPart.Faces.Count; j++)
                        {
                            for (var k = 0; k < _currentPart.Faces[j].Toolings.Count; k++)
                            {
                                for (var l = 0; l < _currentPart.Faces[j].Toolings[k].EntitiesId.Count; l++)
                                {
                                    if (_currentPart.Faces[j].Toolings[k].EntitiesId[l].Item1 > id)
                                        _currentPart.Faces[j].Toolings[k].EntitiesId[l] = new Tuple<Int32, Boolean>(_currentPart.Faces[j].Toolings[k].EntitiesId[l].Item1 - 1, _currentPart.Faces[j].Toolings[k].EntitiesId[l].Item2);
                                }
                            }
                        }
                    }
                    // Re-runs tooling analysis on every part of the file, because entity ids
                    // changed under all of them.
                    foreach (DxfPart dxfPart in _currentFile.Parts)
                        DxfConverter.ToolingAnalysis(dxfPart, _options.AutocadImportOptions, false);
                }

                // The refresh and the layer tree update run only when something was selected, but
                // the selection is cleared in every case.
                UpdateView(true);
                (_modeler as ViewportEyeshot).RefreshViewport(false);
                Form.ucFileLayers.UpdateTree();
            }
            _selector.ClearSelection();
        }

        /// <summary>
        /// Reacts only to three nomenclature properties. The first re-runs tooling analysis, and
        /// only when automatic analysis is on. The third always re-runs it, with the final argument
        /// false. Any of the three then re-enables the tooling buttons according to whether a
        /// profile name is set.
        /// </summary>
        private void nomenclature_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != ih.ffq(124478) && e.PropertyName != ih.ffq(124624) && e.PropertyName != ih.ffq(124646))
            {
                return;
            }

            // Inside this branch the property name equals the first key, so the third argument to
            // ToolingAnalysis is always true.
            if (_options.AutomaticAnalysis && e.PropertyName == ih.ffq(124478))
            {
                DxfConverter.ToolingAnalysis(_currentPart, _options.AutocadImportOptions, e.PropertyName != ih.ffq(124646));
            }
            else if (e.PropertyName == ih.ffq(124646))
            {
                DxfConverter.ToolingAnalysis(_currentPart, _options.AutocadImportOptions, false);
            }

            // A part whose profile has an empty name keeps every tooling button disabled.
            // CheckTechnoButtons still runs afterwards and sets the cut and reverse-angle buttons
            // by profile.
            EnableTechnoButtons(_currentPart.Nomenclature.Profile.Name.Length > 0);
            CheckTechnoButtons();
            // Geometry checks run on the current part before the view is refreshed.
            _currentPart.CheckGeometries();

            UpdateView(true);
        }

        /// <summary>
        /// Any edit to an entity's properties re-analyses the current part's toolings and refreshes
        /// the view and the layer tree.
        /// </summary>
        private void entityPanelInfo_EyeshotEntityPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            DxfConverter.ToolingAnalysis(_currentPart, _options.AutocadImportOptions, false);
            UpdateView(true);
            Form.ucFileLayers.UpdateTree();
        }

        #region Dxf Tree

        /// <summary>
        /// Selecting a file node clears the current part and disables tooling buttons. Selecting a
        /// part node moves the nomenclature change handler from the previous part to the new one,
        /// so only one part is ever listened to.
        /// </summary>
        private void dxfTreeView_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // The selection is cleared first, so entity ids from the previous file or part are not
            // used with the new one.
            if (_selector != null)
                _selector.ClearSelection();

            FileNode file = null;
            if (!(Form.DxfTreeViewControl.sptvFiles.SelectedNode is null))
            {
                if (Form.DxfTreeViewControl.sptvFiles.SelectedNode is FileNode)
                {
                    file = (Form.DxfTreeViewControl.sptvFiles.SelectedNode as FileNode);
                    // The file comes from the node's CAD file. The cast gives null when that file
                    // is not a DXF file.
                    _currentFile = file.CadFile as DxfFile;
                    if (!(_currentPart is null))
                        _currentPart.Nomenclature.PropertyChanged -= new PropertyChangedEventHandler(nomenclature_PropertyChanged);
                    _currentPart = null;
                    EnableTechnoButtons(false);
                }
                else
                {
                    if (!(_currentPart is null))
                    {
                        _currentPart.Nomenclature.PropertyChanged -= new PropertyChangedEventHandler(nomenclature_PropertyChanged);
                    }
                    file = (Form.DxfTreeViewControl.sptvFiles.SelectedNode.Parent as FileNode);

                    _currentPart = (Form.DxfTreeViewControl.sptvFiles.SelectedNode as PartNode).CadPart as DxfPart;
                    // The file follows the part, so explode, draft and delete act on the file that
                    // owns the selected part.
                    _currentFile = _currentPart.DxfFile;

                    EnableTechnoButtons(_currentPart.Nomenclature.Profile.Name.Length > 0);
                    CheckTechnoButtons();

                    _currentPart.Nomenclature.PropertyChanged += new PropertyChangedEventHandler(nomenclature_PropertyChanged);
                }
            }
            // The view is refreshed even when no node is selected, and then it keeps the previous
            // file and part.
            UpdateView(true);
        }

        /// <summary>
        /// The sender is the new part itself. Whether the node came from a file node is passed to
        /// the nomenclature analysis, and tooling analysis runs only when automatic analysis is on.
        /// </summary>
        private void dxfTreeView_NewPartAdded(Object sender, CadTreeviewControlNodeAddedEventArgs e)
        {
            if (sender is DxfPart part)
            {
                if (_selector != null)
                    _selector.ClearSelection();

                var isFileNode = e.SourceNode is FileNode;
                ImportHelper.AnalyseNomenclature(part, _options, isFileNode);
                if (_options.AutomaticAnalysis)
                    DxfConverter.ToolingAnalysis(part, _options.AutocadImportOptions, true);

                // The error marks of the nomenclature control are cleared before the refresh.
                Form.partNomenclatureControl.UpdateErrorProvider(null);
                UpdateView(true);
            }
        }

        /// <summary>
        /// After a part is removed, the error marks are cleared and the view is refreshed from the
        /// current part.
        /// </summary>
        private void dxfTreeView_PartDeleted(Object sender, EventArgs e)
        {
            Form.partNomenclatureControl.UpdateErrorProvider(null);
            UpdateView(true);
        }

        #endregion

        /// <summary>
        /// Expands every node of the tooling tree. Collapse below does the reverse.
        /// </summary>
        private void btnExpand_Click(Object sender, EventArgs e)
        {
            Form.tvPartToolings.ExpandAll();
        }

        private void btnCollapse_Click(Object sender, EventArgs e)
        {
            Form.tvPartToolings.CollapseAll();
        }

        /// <summary>
        /// Stops the modeler before saving settings. The threading helper is cleared last, after
        /// SaveGraphicConfiguration has used it.
        /// </summary>
        private void form_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (_modeler != null)
                _modeler.AbortModeler();
            // Viewport options go to local settings. The layout XML goes to the configuration
            // store in the next call.
            Form.vptAutocad.Options.SaveToLocalSettings(ih.ffq(121212), false, true, true);
            SaveGraphicConfiguration();
            // Stores the dock layout that AutoDockExtendedControls restored in form_Load.
            _dockingManager.SerializeDockExtendedControlsConfig();
            _multiThreading = null;
        }

        /// <summary>
        /// Docking and the graphic setup must exist before the tree receives the files, because
        /// setting the files can trigger selection events that draw.
        /// </summary>
        private void form_Load(Object sender, EventArgs e)
        {
            _dockingManager = new SpDockingExtenderManager(Form, Form.pnlPrincipal, Form.spDockingExtender, Form.barManager);
            _dockingManager.AutoAddDocumentDockSite();
            _dockingManager.AutoDockExtendedControls();
            InitializeGraphic();
            LoadGraphicConfiguration();
            // The 2D modeler is activated and its viewport selected before the tree gets the
            // files, so the first selection has a viewport to draw into.
            Form.vptAutocad.Activate(ManagerType.Autocad2DModeler, true);
            Form.vptAutocad.SelectViewport(Form.vptAutocad.GetViewport(ViewportType.Autocad2DViewport));
            Form.DxfTreeViewControl.CadFileCollection = _files;
        }

        /// <summary>
        /// Runs after load, once the ribbon exists, so the drilling text can be measured and laid
        /// out.
        /// </summary>
        private void OnFormLoaded(Object sender, EventArgs e)
        {
            UpdateDrillingButtonText();
        }

        /// <summary>
        /// Moving focus and validating commits pending edits. One warning-level or critical error
        /// in any file asks once for confirmation. Input is saved only when confirmed.
        /// </summary>
        private void btnOk_Click(Object sender, EventArgs e)
        {
            Form.btnOk.Focus();
            Form.partNomenclatureControl.Validate();

            var result = DialogResult.Yes;
            foreach (DxfFile file in _files.Files)
            {
                // The loop stops at the first file with a warning-level or critical part error.
                // For example, with three files where the second has a warning, one question is
                // shown, and No keeps the dialog open.
                if (file.HasPartError(CadImportErrorLevel.Warning) || file.HasPartError(CadImportErrorLevel.Critical))
                {
                    var caption = Traduction.TradWord(ih.ffq(121098));
                    result = ElnoRa.MessageBox.Show(Traduction.TradWord(ih.ffq(121112)), caption, SP_Message_Image.Warning, MessageBoxButtons.YesNo);
                    break;
                }
            }

            if (result == DialogResult.Yes)
            {
                // DialogResult is set before SaveInput and Close, so the caller sees OK.
                Form.DialogResult = DialogResult.OK;
                Form.partNomenclatureControl.SaveInput();
                Form.Close();
            }
        }

        /// <summary>
        /// Closes with Abort rather than Cancel, and only while the button is enabled.
        /// </summary>
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            // A disabled Cancel button does nothing, even when its click is raised from code.
            if (Form.btnCancel.Enabled)
            {
                Form.DialogResult = DialogResult.Abort;
                Form.Close();
            }
        }

        #endregion

        /// <summary>
        /// Its signature matches SetGraphics, which _handleDraw wraps.
        /// </summary>
        private delegate void HandleDraw(GraphicsObject graphics);
    }
}
