/*
 * Shows two part previews side by side, each under one of the base class's comparison trees.
 * Selecting a Files-level node in either tree puts that node's graphics in the preview on the same
 * side and its attached node's graphics in the other preview. Graphics that are not loaded yet are
 * requested through the UpdateGraphics event. Double-clicking a preview writes the shown part's
 * CAM string to a temporary file and opens it with FicheDebit. Init must run before any selection
 * is handled, because it fills _representationDefault and creates the viewports, and Dispose saves
 * preview options only once Init has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.UI;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Level = ValvoNia.Base.Enums.Level;
using MouseButtons = System.Windows.Forms.MouseButtons;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;
using Variables = ValvoNia.Base.Variables;
using SectionType = ValvoNia.Cad.Cam3D.SectionType;

namespace Jalvavel.Forms.Base
{
    [Designer(typeof (CompareGraphicsControlDesigner))]
    public partial class CompareGraphicsControl : CompareControl
    {

        #region Public Events/Delegates

        /// <summary>
        /// Raised synchronously by OnUpdateGraphics for a node whose Graphics is null; UpdateEdit
        /// reads node.Graphics right after the call returns, so a handler must fill it before
        /// returning.
        /// </summary>
        public event UpdateGraphicsEventHandler UpdateGraphics;

        #endregion

        /// <summary>
        /// Set only as the last step of Init; Dispose checks it so that a control whose Init never
        /// completed does not overwrite the stored preview options.
        /// </summary>
        private bool _initOk;
        /// <summary>
        /// Holds the representation settings per profile section; UpdateEdit picks an entry with
        /// GetByProfil, so this must be non-null before any tree selection.
        /// </summary>
        private Representation2DOptions _representationDefault;

        private IContainer components;
        internal PreviewControl previewLeft;
        internal PreviewControl previewRight;

        #region Constructors and Destructors

        public CompareGraphicsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Representation defaults come from the company's 2D preview options, with a fallback to
        /// rectangle mode when deserialization yields nothing or no representation options. Both
        /// previews are then configured in the same way.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // Chargement des options des plans 2D
            var preview2DOptions = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
            if (preview2DOptions != null)
            {
                _representationDefault = preview2DOptions.RepresentationOptions;
            }
            if (_representationDefault == null)
            {
                _representationDefault = new Representation2DOptions(RepresentationMode.RECTANGLE);
            }

            // Both previews load from, and later save to, the same settings key, so they start
            // with identical options.
            previewLeft.Options.LoadFromLocalSettings(Variables.PREVIEW_OPTIONS_COMPARE_GRAPHIC, true);
            previewLeft.Options.ControlOptions.MenuOptions.Enabled = false;
            previewLeft.Options.ControlOptions.TabOptions.Enabled = false;
            previewLeft.Initialize();
            previewLeft.AddManager(ManagerType.PartPreview);
            // Param.PreviewEyeshot2D chooses the viewport type, and the same choice is made for
            // both sides.
            if (Param.PreviewEyeshot2D)
                previewLeft.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.PartPreview);
            else
                previewLeft.CreateViewports(ViewportType.CAM2D, ManagerType.PartPreview);

            previewRight.Options.LoadFromLocalSettings(Variables.PREVIEW_OPTIONS_COMPARE_GRAPHIC, true);
            previewRight.Options.ControlOptions.MenuOptions.Enabled = false;
            previewRight.Options.ControlOptions.TabOptions.Enabled = false;
            previewRight.Initialize();
            previewRight.AddManager(ManagerType.PartPreview);
            if (Param.PreviewEyeshot2D)
                previewRight.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.PartPreview);
            else
                previewRight.CreateViewports(ViewportType.CAM2D, ManagerType.PartPreview);

            // Only the right preview is activated here; UpdateEdit activates both when a
            // Files-level node is selected.
            previewRight.Activate(ManagerType.PartPreview, true);
            _initOk = true;
        }

        /// <summary>
        /// A tree selection drives UpdateEdit for its side, and a double-click opens the sheet for
        /// whatever graphics that preview currently shows.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            previewRight.DoubleClick += PreviewRightDoubleClick;
            AdvTreeRight.SelectionChanged += AdvTreeRightSelectionChanged;
            previewLeft.DoubleClick += PreviewLeftDoubleClick;
            AdvTreeLeft.SelectionChanged += AdvTreeLeftSelectionChanged;
        }
        

        /// <summary>
        /// The previews are null-checked because Dispose sets them to null; the trees are not
        /// checked.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            AdvTreeLeft.SelectionChanged -= AdvTreeLeftSelectionChanged;
            AdvTreeRight.SelectionChanged -= AdvTreeRightSelectionChanged;
            if (previewLeft != null)
                previewLeft.DoubleClick -= PreviewLeftDoubleClick;
            if (previewRight != null)
                previewRight.DoubleClick -= PreviewRightDoubleClick;
        }


        /// <summary>
        ///     Libération des ressources utilisées.
        /// </summary>
        /// <param name="disposing">
        ///     Si la valeur est true, libère les ressources managées et non managées; sinon, libère
        ///     uniquement les ressources non managées.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // A call that is not disposing, or a repeated Dispose after the previews were
            // released, runs only the base disposal.
            if (!disposing || previewLeft == null)
            {
                base.Dispose(disposing);
                return;
            }
            AdvTreeLeft.SelectionChanged -= AdvTreeLeftSelectionChanged;
            AdvTreeRight.SelectionChanged -= AdvTreeRightSelectionChanged;
            previewLeft.DoubleClick -= PreviewLeftDoubleClick;
            // Left is saved before right under the shared key, so the right preview's options are
            // the ones that stay stored.
            if (_initOk)
            {
                previewLeft.Options.SaveToLocalSettings(Variables.PREVIEW_OPTIONS_COMPARE_GRAPHIC, true);
            }
            previewLeft.Dispose();
            previewLeft = null;
            previewRight.DoubleClick -= PreviewRightDoubleClick;
            if (_initOk)
            {
                previewRight.Options.SaveToLocalSettings(Variables.PREVIEW_OPTIONS_COMPARE_GRAPHIC, true);
            }
            previewRight.Dispose();
            previewRight = null;
            // The previews are disposed only on explicit disposal, like the designer
            // components.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With no subscriber the node's Graphics stays null, and UpdateEdit then clears the
        /// matching preview.
        /// </summary>
        protected virtual void OnUpdateGraphics(SpCompareNode node)
        {
            // Lancer l'édition des graphiques
            if (UpdateGraphics != null)
            {
                UpdateGraphics(this, new UpdateGraphicsEventArgs(node));
            }
        }


        private void PreviewRightDoubleClick(object sender, EventArgs e)
        {
            ShowFicheDebit(previewRight.Graphics);
        }

        private void PreviewLeftDoubleClick(object sender, EventArgs e)
        {
            ShowFicheDebit(previewLeft.Graphics);
        }

        private void AdvTreeRightSelectionChanged(object sender, EventArgs e)
        {
            UpdateEdit(false);
        }

        private void AdvTreeLeftSelectionChanged(object sender, EventArgs e)
        {
            UpdateEdit(true);
        }

        /// <summary>
        /// leftSide selects which tree is read. For example, a selection in the right tree shows
        /// the selected node in previewRight and its NodeAttached in previewLeft; with leftSide
        /// true the roles are swapped.
        /// </summary>
        private void UpdateEdit(bool leftSide)
        {
            PreviewControl targetPreview;
            PreviewControl node2Preview;
            SpTreeView target;
            if (leftSide)
            {
                targetPreview = previewLeft;
                node2Preview = previewRight;
                target = AdvTreeLeft;
            }
            else
            {
                targetPreview = previewRight;
                node2Preview = previewLeft;
                target = AdvTreeRight;
            }
            var item = target.SelectedNode as SpCompareNode;

            // No selection, or a node that is not at Files level, deactivates both previews
            // instead of clearing them.
            if (item != null && item.Level == Level.Files)
            {
                targetPreview.Activate(ManagerType.PartPreview, true);
                node2Preview.Activate(ManagerType.PartPreview, true);

                // Graphics are requested through UpdateGraphics only when missing, for the selected
                // node and its attached node; if the handler leaves them null, that side
                // is cleared below.
                if (item.Graphics == null)
                {
                    OnUpdateGraphics(item);
                }
                if (item.NodeAttached != null && item.NodeAttached.Graphics == null)
                {
                    OnUpdateGraphics(item.NodeAttached);
                }

                // Only graphics of type Part are shown; a null value or any other type clears this
                // side.
                if (item.Graphics != null && item.Graphics.Type == ObjectType.Part)
                {
                    targetPreview.Graphics = item.Graphics;

                    var partGraph = targetPreview.Graphics as PartObject;
                    if (partGraph != null)
                    {
                        // RU is kept when the part has neither CAM3D nor CAM data. When a 3D model
                        // exists it takes priority over the 2D CAM profile.
                        SectionType section = SectionType.RU;
                        ValvoNia.Cad.Cam3D.Cam3D cam3D = partGraph.Part?.CAM3D?.Cam3D;
                        if (cam3D != null)
                        {
                            // This assumes Profiles holds at least one entry; the first profile
                            // decides the section.
                            section = cam3D.BaseData.Profiles[0].Type;
                        }
                        else
                        {
                            var camData = partGraph.Part?.CAM;
                            if (camData != null)
                            {
                                section = camData.Profile.ToProfileSection();
                            }
                        }
                        // The options are replaced on every selection, so the representation
                        // always follows the profile of the part that is shown.
                        targetPreview.Options.RepresentationOptions = _representationDefault.GetByProfil(section);
                    }
                    else
                    {
                        targetPreview.ClearGraphics();
                    }
                }
                else
                {
                    targetPreview.ClearGraphics();
                }
                // The other side repeats the same resolution for the attached node; when a node
                // has no attachment, the other preview is blanked.
                if (item.NodeAttached != null)
                {
                    if (item.NodeAttached.Graphics != null && item.NodeAttached.Graphics.Type == ObjectType.Part)
                    {
                        node2Preview.Graphics = item.NodeAttached.Graphics;
                        var partGraph = node2Preview.Graphics as PartObject;
                        if (partGraph != null)
                        {
                            SectionType section = SectionType.RU;
                            ValvoNia.Cad.Cam3D.Cam3D cam3D = partGraph.Part?.CAM3D?.Cam3D;
                            if (cam3D != null)
                            {
                                section = cam3D.BaseData.Profiles[0].Type;
                            }
                            else
                            {
                                var camData = partGraph.Part?.CAM;
                                if (camData != null)
                                {
                                    section = camData.Profile.ToProfileSection();
                                }
                            }
                            node2Preview.Options.RepresentationOptions = _representationDefault.GetByProfil(section);
                        }
                        else
                        {
                            node2Preview.ClearGraphics();
                        }
                    }
                    else
                    {
                        node2Preview.ClearGraphics();
                    }
                }
                else
                {
                    node2Preview.ClearGraphics();
                }
            }
            else
            {
                targetPreview.Deactivate();
                node2Preview.Deactivate();
            }
        }

        /// <summary>
        /// Nothing happens for null graphics, a type other than Part, a missing Part or CAM, or an
        /// empty CamString.
        /// </summary>
        private void ShowFicheDebit(GraphicsObject grph)
        {
            if (grph == null)
                return;
            if (grph.Type == ObjectType.Part)
            {
                var part = (PartObject)grph;

                if (part.Part != null)
                {
                    CamData camData = part.Part.CAM;
                    if (camData != null)
                    {
                        string camString = camData.CamString;
                        if (!string.IsNullOrEmpty(camString))
                        {
                            // The file name is fixed, so each double-click overwrites the previous
                            // export.
                            var filePath = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
                            using (var outfile = File.CreateText(filePath))
                            {
                                outfile.Write(camString);
                            }

                            // The using block has already closed the writer, so the whole CAM
                            // string is on disk before the path is handed to FicheDebit.Show.
                            FicheDebit.Show(filePath);
                        }
                    }
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the two previews and docks each one to fill the bottom panel of its split
        /// container, under the trees. Layout is suspended on every container until all sizes are
        /// set, then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            previewLeft = new PreviewControl();
            previewRight = new PreviewControl();
            ((ISupportInitialize)barComparaison).BeginInit();
            layoutControl1.SuspendLayout();
            pnlLeft.SuspendLayout();
            ((ISupportInitialize)splitContainerLeft).BeginInit();
            splitContainerLeft.Panel1.SuspendLayout();
            splitContainerLeft.Panel2.SuspendLayout();
            splitContainerLeft.SuspendLayout();
            ((ISupportInitialize)advTreeLeft).BeginInit();
            pnlBasLeft.SuspendLayout();
            pnlRight.SuspendLayout();
            ((ISupportInitialize)splitContainerRight).BeginInit();
            splitContainerRight.Panel1.SuspendLayout();
            splitContainerRight.Panel2.SuspendLayout();
            splitContainerRight.SuspendLayout();
            ((ISupportInitialize)advTreeRight).BeginInit();
            pnlBasRight.SuspendLayout();
            SuspendLayout();
            // 
            // barComparaison
            // 
            barComparaison.Size = new Size(460, 41);
            // 
            // layoutControl1
            // 
            layoutControl1.RootGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] { layoutGroup2, layoutGroup1 });
            layoutControl1.Size = new Size(460, 229);
            layoutControl1.Controls.SetChildIndex(pnlRight, 0);
            layoutControl1.Controls.SetChildIndex(pnlLeft, 0);
            layoutControl1.Controls.SetChildIndex(lblLeft, 0);
            layoutControl1.Controls.SetChildIndex(lblRight, 0);
            // 
            // lblRight
            // 
            lblRight.BackgroundStyle.CornerType = eCornerType.Square;
            lblRight.Location = new Point(238, 8);
            lblRight.Size = new Size(214, 15);
            // 
            // lblLeft
            // 
            lblLeft.BackgroundStyle.CornerType = eCornerType.Square;
            lblLeft.Size = new Size(214, 15);
            // 
            // pnlLeft
            // 
            pnlLeft.Size = new Size(214, 190);
            pnlLeft.Style.Alignment = StringAlignment.Center;
            pnlLeft.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlLeft.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlLeft.Style.Border = eBorderType.SingleLine;
            pnlLeft.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlLeft.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlLeft.Style.GradientAngle = 90;
            // 
            // splitContainerLeft
            // 
            splitContainerLeft.Size = new Size(214, 190);
            splitContainerLeft.SplitterDistance = 113;
            // 
            // advTreeLeft
            // 
            advTreeLeft.BackgroundStyle.Class = "TreeBorderKey";
            advTreeLeft.BackgroundStyle.CornerType = eCornerType.Square;
            advTreeLeft.Size = new Size(214, 113);
            // 
            // pnlBasLeft
            // 
            pnlBasLeft.Controls.Add(previewLeft);
            pnlBasLeft.Size = new Size(214, 73);
            pnlBasLeft.Style.Alignment = StringAlignment.Center;
            pnlBasLeft.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlBasLeft.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlBasLeft.Style.Border = eBorderType.SingleLine;
            pnlBasLeft.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlBasLeft.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlBasLeft.Style.GradientAngle = 90;
            // 
            // pnlRight
            // 
            pnlRight.Location = new Point(238, 31);
            pnlRight.Size = new Size(214, 190);
            pnlRight.Style.Alignment = StringAlignment.Center;
            pnlRight.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlRight.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlRight.Style.Border = eBorderType.SingleLine;
            pnlRight.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlRight.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlRight.Style.GradientAngle = 90;
            // 
            // splitContainerRight
            // 
            splitContainerRight.Size = new Size(214, 190);
            splitContainerRight.SplitterDistance = 113;
            // 
            // advTreeRight
            // 
            advTreeRight.BackgroundStyle.Class = "TreeBorderKey";
            advTreeRight.BackgroundStyle.CornerType = eCornerType.Square;
            advTreeRight.Size = new Size(214, 113);
            // 
            // pnlBasRight
            // 
            pnlBasRight.Controls.Add(previewRight);
            pnlBasRight.Size = new Size(214, 73);
            pnlBasRight.Style.Alignment = StringAlignment.Center;
            pnlBasRight.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlBasRight.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlBasRight.Style.Border = eBorderType.SingleLine;
            pnlBasRight.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlBasRight.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlBasRight.Style.GradientAngle = 90;
            // 
            // previewLeft
            // 
            previewLeft.Dock = DockStyle.Fill;
            previewLeft.ForeColor = Color.Silver;
            previewLeft.Location = new Point(0, 0);
            previewLeft.Margin = new Padding(0);
            previewLeft.Name = "previewLeft";
            previewLeft.Size = new Size(214, 73);
            previewLeft.TabIndex = 4;
            // 
            // previewRight
            // 
            previewRight.Dock = DockStyle.Fill;
            previewRight.ForeColor = Color.Silver;
            previewRight.Location = new Point(0, 0);
            previewRight.Margin = new Padding(0);
            previewRight.Name = "previewRight";
            previewRight.Size = new Size(214, 73);
            previewRight.TabIndex = 5;
            // 
            // CompareGraphicsControl
            // 
            Name = "CompareGraphicsControl";
            Size = new Size(460, 270);
            ((ISupportInitialize)barComparaison).EndInit();
            layoutControl1.ResumeLayout(false);
            pnlLeft.ResumeLayout(false);
            splitContainerLeft.Panel1.ResumeLayout(false);
            splitContainerLeft.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainerLeft).EndInit();
            splitContainerLeft.ResumeLayout(false);
            ((ISupportInitialize)advTreeLeft).EndInit();
            pnlBasLeft.ResumeLayout(false);
            pnlRight.ResumeLayout(false);
            splitContainerRight.Panel1.ResumeLayout(false);
            splitContainerRight.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainerRight).EndInit();
            splitContainerRight.ResumeLayout(false);
            ((ISupportInitialize)advTreeRight).EndInit();
            pnlBasRight.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
