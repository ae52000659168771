/*
 * Builds the control's layout: a tile-view tree bound to a document-list binding source, a
 * collapsible right-hand details panel, and a bottom status bar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex;
using ZalneBex.Enums;

namespace ElnoRa.Data.Documents
{
  /// <summary>
  /// Control of document list
  /// </summary>
  public partial class DocumentListControl : SpUserControl
  {
    /// <summary>
    /// Layout is suspended and initialization batched so docking and data binding take effect once,
    /// at the closing ResumeLayout and EndInit calls.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentListControl));
      this.spTreeView = new SpTreeView();
      this.bsDocumentList = new System.Windows.Forms.BindingSource(this.components);
      this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
      this.elementStyle = new DevComponents.DotNetBar.ElementStyle();
      this.warningBox = new DevComponents.DotNetBar.Controls.WarningBox();
      this.node1 = new DevComponents.AdvTree.Node();
      this.tbDocLabel = new SPTextBox();
      this.labelX2 = new DevComponents.DotNetBar.LabelX();
      this.btnFileInfo = new DevComponents.DotNetBar.ButtonX();
      this.tbFilePath = new SPTextBox();
      this.btnFileAction = new DevComponents.DotNetBar.ButtonX();
      this.tbFileName = new SPTextBox();
      this.btnOpen = new DevComponents.DotNetBar.ButtonX();
      this.btnEditFile = new DevComponents.DotNetBar.ButtonItem();
      this.btnOpenWith = new DevComponents.DotNetBar.ButtonItem();
      this.btnExport = new DevComponents.DotNetBar.ButtonX();
      this.labelX1 = new DevComponents.DotNetBar.LabelX();
      this.lblDocInfo = new DevComponents.DotNetBar.LabelX();
      this.lblDocName = new DevComponents.DotNetBar.LabelX();
      this.tbDocName = new SPTextBox();
      this.gpFileDetails = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.lblRevDatm = new DevComponents.DotNetBar.LabelX();
      this.lblRedDatc = new DevComponents.DotNetBar.LabelX();
      this.tbRevDatFic = new SPTextBox();
      this.pbIcon = new System.Windows.Forms.PictureBox();
      this.pbFileIcon = new System.Windows.Forms.PictureBox();
      this.pnlSpacerTop = new System.Windows.Forms.Panel();
      this.gpDocument = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.btnDocSuppr = new DevComponents.DotNetBar.ButtonX();
      this.btnDocReplace = new DevComponents.DotNetBar.ButtonX();
      this.btnDocApply = new DevComponents.DotNetBar.ButtonX();
      this.btnDocAdd = new DevComponents.DotNetBar.ButtonX();
      this.ofdUpload = new System.Windows.Forms.OpenFileDialog();
      this.treeImageList = new System.Windows.Forms.ImageList(this.components);
      this.sfdDownload = new System.Windows.Forms.SaveFileDialog();
      this.epnlDetails = new DevComponents.DotNetBar.ExpandablePanel();
      this.groupWarningFS = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.lblWarningFS = new DevComponents.DotNetBar.LabelX();
      this.btnWarningFS = new DevComponents.DotNetBar.ButtonX();
      this.pnlSpacerMiddle = new System.Windows.Forms.Panel();
      this.ilLckType = new System.Windows.Forms.ImageList(this.components);
      this.panelExStatusProgress = new DevComponents.DotNetBar.PanelEx();
      this.lblStatusCount = new DevComponents.DotNetBar.LabelX();
      this.lblStatus = new DevComponents.DotNetBar.LabelX();
      this.progressLoading = new DevComponents.DotNetBar.Controls.ProgressBarX();
      ((System.ComponentModel.ISupportInitialize)(this.spTreeView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bsDocumentList)).BeginInit();
      this.gpFileDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbFileIcon)).BeginInit();
      this.gpDocument.SuspendLayout();
      this.epnlDetails.SuspendLayout();
      this.groupWarningFS.SuspendLayout();
      this.panelExStatusProgress.SuspendLayout();
      this.SuspendLayout();
      // 
      // spTreeView
      // 
      this.spTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
      this.spTreeView.AllowUserToResizeColumns = false;
      this.spTreeView.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
      this.spTreeView.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
      this.spTreeView.BackgroundStyle.Class = StringTable.Get(16866);
      this.spTreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.spTreeView.DataSource = this.bsDocumentList;
      this.spTreeView.DisplayMembers = StringTable.Get(16783);
      this.spTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.spTreeView.DragDropEnabled = false;
      this.spTreeView.DragDropNodeCopyEnabled = false;
      this.spTreeView.EnableMassageOverlay = false;
      this.spTreeView.EnableWaitAnim = false;
      this.spTreeView.ExpandLineColor = System.Drawing.Color.Black;
      this.spTreeView.ExpandNodeOnDoubleClick = true;
      this.spTreeView.FormattingEnabled = true;
      this.spTreeView.GroupingMembers = StringTable.Get(17177);
      this.spTreeView.LicenseKey = StringTable.Get(17168);
      this.spTreeView.Location = new System.Drawing.Point(0, 0);
      this.spTreeView.Menu = null;
      this.spTreeView.MessageOverlay = "";
      this.spTreeView.Name = StringTable.Get(16589);
      this.spTreeView.NodesConnector = this.nodeConnector1;
      this.spTreeView.NodeStyle = this.elementStyle;
      this.spTreeView.PathSeparator = StringTable.Get(16578);
      this.spTreeView.Size = new System.Drawing.Size(360, 431);
      this.spTreeView.Styles.Add(this.elementStyle);
      this.spTreeView.SuspendExpandChanging = false;
      this.spTreeView.TabIndex = 0;
      this.spTreeView.TileGroupLineColor = System.Drawing.Color.Transparent;
      this.spTreeView.TileSize = new System.Drawing.Size(200, 75);
      this.spTreeView.UnfocusedSelectedNodeTextcolor = null;
      this.spTreeView.View = DevComponents.AdvTree.eView.Tile;
      this.spTreeView.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.tvDocuments_NodeRemoved);
      this.spTreeView.Format += new DevComponents.DotNetBar.Controls.TreeConvertEventHandler(this.AdvTree1_NodeDataConvert);
      this.spTreeView.DataNodeCreated += new DevComponents.DotNetBar.Controls.DataNodeEventHandler(this.tvDesFile_NodeDataConvert);
      this.spTreeView.DataColumnCreated += new DevComponents.DotNetBar.Controls.DataColumnEventHandler(this.tvExterneDocumentList_ColumnHeaderConvert);
      // 
      // bsDocumentList
      // 
      this.bsDocumentList.DataSource = typeof(Jalvavel.Forms.Plm.Stock.DocumentViewModelList);
      this.bsDocumentList.CurrentItemChanged += new System.EventHandler(this.BsDocs_CurrentChanged);
      // 
      // nodeConnector1
      // 
      this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
      // 
      // elementStyle
      // 
      this.elementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyle.Name = StringTable.Get(19203);
      this.elementStyle.TextColor = System.Drawing.SystemColors.ControlText;
      // 
      // warningBox
      // 
      this.warningBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
      this.warningBox.CloseButtonTooltip = "";
      this.warningBox.CloseButtonVisible = false;
      this.warningBox.Font = new System.Drawing.Font(StringTable.Get(16518), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.warningBox.ForeColor = System.Drawing.Color.Black;
      this.warningBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(18659))));
      this.warningBox.Location = new System.Drawing.Point(157, 38);
      this.warningBox.Name = StringTable.Get(18586);
      this.warningBox.OptionsButtonVisible = false;
      this.warningBox.Size = new System.Drawing.Size(380, 44);
      this.warningBox.TabIndex = 0;
      this.warningBox.Tag = "";
      this.warningBox.Text = StringTable.Get(17750);
      // 
      // node1
      // 
      this.node1.Expanded = true;
      this.node1.Name = StringTable.Get(17677);
      this.node1.Text = StringTable.Get(17677);
      // 
      // tbDocLabel
      // 
      this.tbDocLabel.Border.Class = StringTable.Get(16617);
      this.tbDocLabel.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbDocLabel.DisabledBackColor = System.Drawing.Color.White;
      this.tbDocLabel.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbDocLabel.FocusHighlightEnabled = true;
      this.tbDocLabel.Font = new System.Drawing.Font(StringTable.Get(16518), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbDocLabel.Location = new System.Drawing.Point(62, 108);
      this.tbDocLabel.Name = StringTable.Get(19014);
      this.tbDocLabel.Size = new System.Drawing.Size(227, 20);
      this.tbDocLabel.TabIndex = 15;
      this.tbDocLabel.Validated += new System.EventHandler(this.tbDocLabel_Validated);
      // 
      // labelX2
      // 
      this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX2.Location = new System.Drawing.Point(8, 106);
      this.labelX2.Name = StringTable.Get(19047);
      this.labelX2.Size = new System.Drawing.Size(48, 23);
      this.labelX2.TabIndex = 14;
      this.labelX2.Text = StringTable.Get(19066);
      // 
      // btnFileInfo
      // 
      this.btnFileInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnFileInfo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnFileInfo.Location = new System.Drawing.Point(223, 1);
      this.btnFileInfo.Name = StringTable.Get(16604);
      this.btnFileInfo.Size = new System.Drawing.Size(64, 23);
      this.btnFileInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnFileInfo.TabIndex = 13;
      this.btnFileInfo.Text = StringTable.Get(16598);
      this.btnFileInfo.Click += new System.EventHandler(this.btnFileInfo_Click);
      // 
      // tbFilePath
      // 
      this.tbFilePath.Border.Class = StringTable.Get(16617);
      this.tbFilePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbFilePath.DisabledBackColor = System.Drawing.Color.White;
      this.tbFilePath.FocusHighlightColor = System.Drawing.SystemColors.Control;
      this.tbFilePath.FocusHighlightEnabled = true;
      this.tbFilePath.Font = new System.Drawing.Font(StringTable.Get(16518), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbFilePath.Location = new System.Drawing.Point(62, 58);
      this.tbFilePath.Name = StringTable.Get(16842);
      this.tbFilePath.ReadOnly = true;
      this.tbFilePath.Size = new System.Drawing.Size(227, 20);
      this.tbFilePath.TabIndex = 12;
      this.tbFilePath.WatermarkText = StringTable.Get(16860);
      // 
      // btnFileAction
      // 
      this.btnFileAction.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnFileAction.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnFileAction.Location = new System.Drawing.Point(223, 135);
      this.btnFileAction.Name = StringTable.Get(31140);
      this.btnFileAction.Size = new System.Drawing.Size(65, 23);
      this.btnFileAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnFileAction.TabIndex = 9;
      this.btnFileAction.Text = StringTable.Get(31154);
      this.btnFileAction.Click += new System.EventHandler(this.btnFileAction_Click);
      // 
      // tbFileName
      // 
      this.tbFileName.Border.Class = StringTable.Get(16617);
      this.tbFileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbFileName.DisabledBackColor = System.Drawing.Color.White;
      this.tbFileName.FocusHighlightColor = System.Drawing.SystemColors.Control;
      this.tbFileName.FocusHighlightEnabled = true;
      this.tbFileName.Font = new System.Drawing.Font(StringTable.Get(16518), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbFileName.Location = new System.Drawing.Point(62, 33);
      this.tbFileName.Name = StringTable.Get(31086);
      this.tbFileName.ReadOnly = true;
      this.tbFileName.Size = new System.Drawing.Size(227, 20);
      this.tbFileName.TabIndex = 8;
      this.tbFileName.WatermarkText = StringTable.Get(30976);
      // 
      // btnOpen
      // 
      this.btnOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnOpen.Location = new System.Drawing.Point(81, 135);
      this.btnOpen.Name = StringTable.Get(29011);
      this.btnOpen.Size = new System.Drawing.Size(65, 23);
      this.btnOpen.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnOpen.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnEditFile,
            this.btnOpenWith});
      this.btnOpen.TabIndex = 5;
      this.btnOpen.Text = StringTable.Get(29152);
      this.btnOpen.PopupOpen += new System.EventHandler(this.btnEditFile_Visibility_Changed);
      this.btnOpen.Click += new System.EventHandler(this.btnOpenFile_Click);
      // 
      // btnEditFile
      // 
      this.btnEditFile.GlobalItem = false;
      this.btnEditFile.Name = StringTable.Get(28992);
      this.btnEditFile.Text = StringTable.Get(29030);
      this.btnEditFile.Click += new System.EventHandler(this.btnEditFile_Click);
      // 
      // btnOpenWith
      // 
      this.btnOpenWith.GlobalItem = false;
      this.btnOpenWith.Name = StringTable.Get(28724);
      this.btnOpenWith.Text = StringTable.Get(28747);
      this.btnOpenWith.Click += new System.EventHandler(this.btnOpenWith_Click);
      // 
      // btnExport
      // 
      this.btnExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnExport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnExport.Location = new System.Drawing.Point(152, 135);
      this.btnExport.Name = StringTable.Get(29112);
      this.btnExport.Size = new System.Drawing.Size(65, 23);
      this.btnExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnExport.TabIndex = 4;
      this.btnExport.Text = StringTable.Get(17217);
      this.btnExport.Click += new System.EventHandler(this.BtnMAJDocSuppr_Click);
      // 
      // labelX1
      // 
      this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX1.Location = new System.Drawing.Point(62, 1);
      this.labelX1.Name = StringTable.Get(17241);
      this.labelX1.Size = new System.Drawing.Size(75, 23);
      this.labelX1.TabIndex = 3;
      this.labelX1.Text = StringTable.Get(17233);
      // 
      // lblDocInfo
      // 
      this.lblDocInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblDocInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblDocInfo.Location = new System.Drawing.Point(93, -3);
      this.lblDocInfo.Name = StringTable.Get(17257);
      this.lblDocInfo.Size = new System.Drawing.Size(75, 23);
      this.lblDocInfo.TabIndex = 2;
      this.lblDocInfo.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // lblDocName
      // 
      this.lblDocName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblDocName.Location = new System.Drawing.Point(10, -2);
      this.lblDocName.Name = StringTable.Get(17271);
      this.lblDocName.Size = new System.Drawing.Size(75, 23);
      this.lblDocName.TabIndex = 1;
      this.lblDocName.Text = StringTable.Get(31017);
      // 
      // tbDocName
      // 
      this.tbDocName.Border.Class = StringTable.Get(16617);
      this.tbDocName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbDocName.DisabledBackColor = System.Drawing.Color.White;
      this.tbDocName.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbDocName.FocusHighlightEnabled = true;
      this.tbDocName.Font = new System.Drawing.Font(StringTable.Get(16518), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbDocName.Location = new System.Drawing.Point(9, 21);
      this.tbDocName.Name = StringTable.Get(32463);
      this.tbDocName.Size = new System.Drawing.Size(282, 20);
      this.tbDocName.TabIndex = 0;
      // 
      // gpFileDetails
      // 
      this.gpFileDetails.BackColor = System.Drawing.Color.Transparent;
      this.gpFileDetails.CanvasColor = System.Drawing.SystemColors.Control;
      this.gpFileDetails.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpFileDetails.Controls.Add(this.lblRevDatm);
      this.gpFileDetails.Controls.Add(this.lblRedDatc);
      this.gpFileDetails.Controls.Add(this.tbRevDatFic);
      this.gpFileDetails.Controls.Add(this.pbIcon);
      this.gpFileDetails.Controls.Add(this.btnOpen);
      this.gpFileDetails.Controls.Add(this.tbDocLabel);
      this.gpFileDetails.Controls.Add(this.btnFileInfo);
      this.gpFileDetails.Controls.Add(this.labelX2);
      this.gpFileDetails.Controls.Add(this.pbFileIcon);
      this.gpFileDetails.Controls.Add(this.tbFilePath);
      this.gpFileDetails.Controls.Add(this.labelX1);
      this.gpFileDetails.Controls.Add(this.btnExport);
      this.gpFileDetails.Controls.Add(this.btnFileAction);
      this.gpFileDetails.Controls.Add(this.tbFileName);
      this.gpFileDetails.DisabledBackColor = System.Drawing.Color.Empty;
      this.gpFileDetails.Dock = System.Windows.Forms.DockStyle.Top;
      this.gpFileDetails.Location = new System.Drawing.Point(3, 123);
      this.gpFileDetails.Name = StringTable.Get(17162);
      this.gpFileDetails.Size = new System.Drawing.Size(304, 214);
      this.gpFileDetails.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpFileDetails.Style.BackColorGradientAngle = 90;
      this.gpFileDetails.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpFileDetails.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpFileDetails.Style.BorderBottomWidth = 1;
      this.gpFileDetails.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpFileDetails.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpFileDetails.Style.BorderLeftWidth = 1;
      this.gpFileDetails.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpFileDetails.Style.BorderRightWidth = 1;
      this.gpFileDetails.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpFileDetails.Style.BorderTopWidth = 1;
      this.gpFileDetails.Style.CornerDiameter = 4;
      this.gpFileDetails.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpFileDetails.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpFileDetails.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpFileDetails.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpFileDetails.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpFileDetails.TabIndex = 1;
      this.gpFileDetails.Text = StringTable.Get(32313);
      // 
      // lblRevDatm
      // 
      this.lblRevDatm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblRevDatm.Location = new System.Drawing.Point(150, 164);
      this.lblRevDatm.Name = StringTable.Get(32709);
      this.lblRevDatm.Size = new System.Drawing.Size(138, 23);
      this.lblRevDatm.TabIndex = 18;
      this.lblRevDatm.TextAlignment = System.Drawing.StringAlignment.Center;
      // 
      // lblRedDatc
      // 
      this.lblRedDatc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblRedDatc.Location = new System.Drawing.Point(8, 164);
      this.lblRedDatc.Name = StringTable.Get(32742);
      this.lblRedDatc.Size = new System.Drawing.Size(138, 23);
      this.lblRedDatc.TabIndex = 17;
      this.lblRedDatc.TextAlignment = System.Drawing.StringAlignment.Center;
      // 
      // tbRevDatFic
      // 
      this.tbRevDatFic.Border.Class = StringTable.Get(16617);
      this.tbRevDatFic.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbRevDatFic.DisabledBackColor = System.Drawing.Color.White;
      this.tbRevDatFic.FocusHighlightColor = System.Drawing.SystemColors.Control;
      this.tbRevDatFic.FocusHighlightEnabled = true;
      this.tbRevDatFic.Font = new System.Drawing.Font(StringTable.Get(16518), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbRevDatFic.Location = new System.Drawing.Point(62, 83);
      this.tbRevDatFic.Name = StringTable.Get(18956);
      this.tbRevDatFic.ReadOnly = true;
      this.tbRevDatFic.Size = new System.Drawing.Size(227, 20);
      this.tbRevDatFic.TabIndex = 16;
      this.tbRevDatFic.WatermarkText = StringTable.Get(18947);
      // 
      // pbIcon
      // 
      this.pbIcon.BackColor = System.Drawing.Color.Transparent;
      this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(19357))));
      this.pbIcon.Location = new System.Drawing.Point(20, 5);
      this.pbIcon.Name = StringTable.Get(19380);
      this.pbIcon.Size = new System.Drawing.Size(24, 24);
      this.pbIcon.TabIndex = 3;
      this.pbIcon.TabStop = false;
      // 
      // pbFileIcon
      // 
      this.pbFileIcon.Location = new System.Drawing.Point(8, 35);
      this.pbFileIcon.Name = StringTable.Get(19311);
      this.pbFileIcon.Size = new System.Drawing.Size(48, 48);
      this.pbFileIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pbFileIcon.TabIndex = 11;
      this.pbFileIcon.TabStop = false;
      // 
      // pnlSpacerTop
      // 
      this.pnlSpacerTop.BackColor = System.Drawing.Color.Transparent;
      this.pnlSpacerTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlSpacerTop.Location = new System.Drawing.Point(3, 20);
      this.pnlSpacerTop.Name = StringTable.Get(32473);
      this.pnlSpacerTop.Size = new System.Drawing.Size(304, 3);
      this.pnlSpacerTop.TabIndex = 2;
      // 
      // gpDocument
      // 
      this.gpDocument.BackColor = System.Drawing.Color.Transparent;
      this.gpDocument.CanvasColor = System.Drawing.SystemColors.Control;
      this.gpDocument.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpDocument.Controls.Add(this.btnDocSuppr);
      this.gpDocument.Controls.Add(this.btnDocReplace);
      this.gpDocument.Controls.Add(this.btnDocApply);
      this.gpDocument.Controls.Add(this.btnDocAdd);
      this.gpDocument.Controls.Add(this.lblDocInfo);
      this.gpDocument.Controls.Add(this.lblDocName);
      this.gpDocument.Controls.Add(this.tbDocName);
      this.gpDocument.DisabledBackColor = System.Drawing.Color.Empty;
      this.gpDocument.Dock = System.Windows.Forms.DockStyle.Top;
      this.gpDocument.Location = new System.Drawing.Point(3, 23);
      this.gpDocument.Name = StringTable.Get(32486);
      this.gpDocument.Padding = new System.Windows.Forms.Padding(5);
      this.gpDocument.Size = new System.Drawing.Size(304, 97);
      this.gpDocument.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpDocument.Style.BackColorGradientAngle = 90;
      this.gpDocument.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpDocument.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpDocument.Style.BorderBottomWidth = 1;
      this.gpDocument.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpDocument.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpDocument.Style.BorderLeftWidth = 1;
      this.gpDocument.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpDocument.Style.BorderRightWidth = 1;
      this.gpDocument.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpDocument.Style.BorderTopWidth = 1;
      this.gpDocument.Style.CornerDiameter = 4;
      this.gpDocument.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpDocument.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpDocument.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpDocument.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpDocument.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpDocument.TabIndex = 0;
      this.gpDocument.Text = StringTable.Get(32300);
      // 
      // btnDocSuppr
      // 
      this.btnDocSuppr.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnDocSuppr.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnDocSuppr.Location = new System.Drawing.Point(9, 49);
      this.btnDocSuppr.Name = StringTable.Get(30291);
      this.btnDocSuppr.Size = new System.Drawing.Size(74, 22);
      this.btnDocSuppr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnDocSuppr.TabIndex = 17;
      this.btnDocSuppr.Text = StringTable.Get(30564);
      this.btnDocSuppr.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnDocReplace
      // 
      this.btnDocReplace.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnDocReplace.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnDocReplace.Location = new System.Drawing.Point(193, 49);
      this.btnDocReplace.Name = StringTable.Get(30477);
      this.btnDocReplace.Size = new System.Drawing.Size(98, 22);
      this.btnDocReplace.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnDocReplace.TabIndex = 16;
      this.btnDocReplace.Text = StringTable.Get(29969);
      this.btnDocReplace.Click += new System.EventHandler(this.btnDocReplace_Click);
      // 
      // btnDocApply
      // 
      this.btnDocApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnDocApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnDocApply.Location = new System.Drawing.Point(223, 20);
      this.btnDocApply.Name = StringTable.Get(30878);
      this.btnDocApply.Size = new System.Drawing.Size(68, 22);
      this.btnDocApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnDocApply.TabIndex = 15;
      this.btnDocApply.Text = StringTable.Get(28990);
      this.btnDocApply.Click += new System.EventHandler(this.btnEditFileName_Click);
      // 
      // btnDocAdd
      // 
      this.btnDocAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnDocAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnDocAdd.Location = new System.Drawing.Point(223, 49);
      this.btnDocAdd.Name = StringTable.Get(28983);
      this.btnDocAdd.Size = new System.Drawing.Size(68, 22);
      this.btnDocAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnDocAdd.TabIndex = 14;
      this.btnDocAdd.Text = StringTable.Get(30443);
      this.btnDocAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // ofdUpload
      // 
      this.ofdUpload.Title = StringTable.Get(30362);
      // 
      // treeImageList
      // 
      this.treeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.treeImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // epnlDetails
      // 
      this.epnlDetails.CanvasColor = System.Drawing.SystemColors.Control;
      this.epnlDetails.CollapseDirection = DevComponents.DotNetBar.eCollapseDirection.LeftToRight;
      this.epnlDetails.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.epnlDetails.Controls.Add(this.groupWarningFS);
      this.epnlDetails.Controls.Add(this.gpFileDetails);
      this.epnlDetails.Controls.Add(this.pnlSpacerMiddle);
      this.epnlDetails.Controls.Add(this.gpDocument);
      this.epnlDetails.Controls.Add(this.pnlSpacerTop);
      this.epnlDetails.DisabledBackColor = System.Drawing.Color.Empty;
      this.epnlDetails.Dock = System.Windows.Forms.DockStyle.Right;
      this.epnlDetails.HideControlsWhenCollapsed = true;
      this.epnlDetails.Location = new System.Drawing.Point(360, 0);
      this.epnlDetails.Name = StringTable.Get(16849);
      this.epnlDetails.Padding = new System.Windows.Forms.Padding(3, 2, 3, 3);
      this.epnlDetails.Size = new System.Drawing.Size(310, 453);
      this.epnlDetails.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.epnlDetails.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.epnlDetails.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.epnlDetails.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.epnlDetails.Style.GradientAngle = 90;
      this.epnlDetails.TabIndex = 4;
      this.epnlDetails.TitleHeight = 18;
      this.epnlDetails.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
      this.epnlDetails.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.epnlDetails.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
      this.epnlDetails.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.epnlDetails.TitleStyle.CornerDiameter = 3;
      this.epnlDetails.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.epnlDetails.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.epnlDetails.TitleStyle.GradientAngle = 90;
      this.epnlDetails.TitleText = StringTable.Get(29051);
      this.epnlDetails.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.itmGrpLayout_ExpandedChanged);
      // 
      // groupWarningFS
      // 
      this.groupWarningFS.BackColor = System.Drawing.Color.Transparent;
      this.groupWarningFS.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupWarningFS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.groupWarningFS.Controls.Add(this.lblWarningFS);
      this.groupWarningFS.Controls.Add(this.btnWarningFS);
      this.groupWarningFS.DisabledBackColor = System.Drawing.Color.Empty;
      this.groupWarningFS.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupWarningFS.Location = new System.Drawing.Point(3, 337);
      this.groupWarningFS.Name = StringTable.Get(28942);
      this.groupWarningFS.Padding = new System.Windows.Forms.Padding(5);
      this.groupWarningFS.Size = new System.Drawing.Size(304, 67);
      this.groupWarningFS.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.groupWarningFS.Style.BackColorGradientAngle = 90;
      this.groupWarningFS.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.groupWarningFS.Style.BorderBottomWidth = 1;
      this.groupWarningFS.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupWarningFS.Style.BorderLeftWidth = 1;
      this.groupWarningFS.Style.BorderRightWidth = 1;
      this.groupWarningFS.Style.BorderTopWidth = 1;
      this.groupWarningFS.Style.CornerDiameter = 4;
      this.groupWarningFS.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupWarningFS.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupWarningFS.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupWarningFS.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupWarningFS.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupWarningFS.TabIndex = 23;
      this.groupWarningFS.Visible = false;
      // 
      // lblWarningFS
      // 
      this.lblWarningFS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblWarningFS.Location = new System.Drawing.Point(62, 17);
      this.lblWarningFS.Name = StringTable.Get(19656);
      this.lblWarningFS.Size = new System.Drawing.Size(225, 23);
      this.lblWarningFS.TabIndex = 24;
      this.lblWarningFS.Visible = false;
      // 
      // btnWarningFS
      // 
      this.btnWarningFS.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
      this.btnWarningFS.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnWarningFS.Image = global::ElnoRa.Data.Properties.Resources.Error__warning_;
      this.btnWarningFS.Location = new System.Drawing.Point(10, 8);
      this.btnWarningFS.Name = StringTable.Get(28833);
      this.btnWarningFS.Size = new System.Drawing.Size(46, 46);
      this.btnWarningFS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnWarningFS.TabIndex = 23;
      this.btnWarningFS.Visible = false;
      // 
      // pnlSpacerMiddle
      // 
      this.pnlSpacerMiddle.BackColor = System.Drawing.Color.Transparent;
      this.pnlSpacerMiddle.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlSpacerMiddle.Location = new System.Drawing.Point(3, 120);
      this.pnlSpacerMiddle.Name = StringTable.Get(32386);
      this.pnlSpacerMiddle.Size = new System.Drawing.Size(304, 3);
      this.pnlSpacerMiddle.TabIndex = 3;
      // 
      // ilLckType
      // 
      this.ilLckType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.Get(32443))));
      this.ilLckType.TransparentColor = System.Drawing.Color.Transparent;
      this.ilLckType.Images.SetKeyName(0, StringTable.Get(32352));
      this.ilLckType.Images.SetKeyName(1, StringTable.Get(32270));
      // 
      // panelExStatusProgress
      // 
      this.panelExStatusProgress.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelExStatusProgress.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelExStatusProgress.Controls.Add(this.lblStatusCount);
      this.panelExStatusProgress.Controls.Add(this.lblStatus);
      this.panelExStatusProgress.Controls.Add(this.progressLoading);
      this.panelExStatusProgress.DisabledBackColor = System.Drawing.Color.Empty;
      this.panelExStatusProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelExStatusProgress.Location = new System.Drawing.Point(0, 431);
      this.panelExStatusProgress.Name = StringTable.Get(17298);
      this.panelExStatusProgress.Size = new System.Drawing.Size(360, 22);
      this.panelExStatusProgress.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelExStatusProgress.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelExStatusProgress.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelExStatusProgress.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelExStatusProgress.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelExStatusProgress.Style.GradientAngle = 90;
      this.panelExStatusProgress.TabIndex = 24;
      // 
      // lblStatusCount
      // 
      this.lblStatusCount.BackColor = System.Drawing.Color.White;
      this.lblStatusCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblStatusCount.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblStatusCount.Location = new System.Drawing.Point(91, 0);
      this.lblStatusCount.Name = StringTable.Get(17337);
      this.lblStatusCount.PaddingLeft = 5;
      this.lblStatusCount.PaddingRight = 10;
      this.lblStatusCount.Size = new System.Drawing.Size(121, 22);
      this.lblStatusCount.TabIndex = 28;
      this.lblStatusCount.Text = StringTable.Get(17229);
      this.lblStatusCount.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // lblStatus
      // 
      this.lblStatus.BackColor = System.Drawing.Color.White;
      this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblStatus.Dock = System.Windows.Forms.DockStyle.Left;
      this.lblStatus.Location = new System.Drawing.Point(0, 0);
      this.lblStatus.Name = StringTable.Get(17908);
      this.lblStatus.PaddingLeft = 5;
      this.lblStatus.Size = new System.Drawing.Size(91, 22);
      this.lblStatus.TabIndex = 26;
      this.lblStatus.Text = StringTable.Get(17793);
      // 
      // progressLoading
      // 
      this.progressLoading.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.progressLoading.Dock = System.Windows.Forms.DockStyle.Right;
      this.progressLoading.Location = new System.Drawing.Point(212, 0);
      this.progressLoading.Name = StringTable.Get(17836);
      this.progressLoading.Size = new System.Drawing.Size(148, 22);
      this.progressLoading.TabIndex = 27;
      this.progressLoading.Visible = false;
      // 
      // DocumentListControl
      // 
      this.Controls.Add(this.warningBox);
      this.Controls.Add(this.spTreeView);
      this.Controls.Add(this.panelExStatusProgress);
      this.Controls.Add(this.epnlDetails);
      this.Name = StringTable.Get(17848);
      this.Size = new System.Drawing.Size(670, 453);
      ((System.ComponentModel.ISupportInitialize)(this.spTreeView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bsDocumentList)).EndInit();
      this.gpFileDetails.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbFileIcon)).EndInit();
      this.gpDocument.ResumeLayout(false);
      this.epnlDetails.ResumeLayout(false);
      this.groupWarningFS.ResumeLayout(false);
      this.panelExStatusProgress.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
