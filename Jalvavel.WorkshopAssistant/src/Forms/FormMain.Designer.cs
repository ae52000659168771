using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using DevComponents.DotNetBar.Layout;
using DevComponents.DotNetBar.Metro;
using ElnoRa;
using ValvoNia.UI;

namespace Jalvavel.WorkshopAssistant.Forms
{
    partial class FormMain
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.btnValidate = new DevComponents.DotNetBar.ButtonX();
            this.tbOperator = new ElnoRa.SPTextBox();
            this.lbOperator = new DevComponents.DotNetBar.LabelX();
            this.btnOptions = new DevComponents.DotNetBar.ButtonX();
            this.btnExit = new DevComponents.DotNetBar.ButtonX();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.waitAnimControl = new ValvoNia.UI.WaitAnimControl();
            this.tkKeyboard = new DevComponents.DotNetBar.Keyboard.TouchKeyboard();
            this.layoutControl = new DevComponents.DotNetBar.Layout.LayoutControl();
            this.pnlOperations = new DevComponents.DotNetBar.PanelEx();
            this.btnOperations = new DevComponents.DotNetBar.ButtonX();
            this.layoutGroupPlanTable = new DevComponents.DotNetBar.Layout.LayoutGroup();
            this.layoutOptions = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutSpacer = new DevComponents.DotNetBar.Layout.LayoutSpacerItem();
            this.layoutControlItem6 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutSpacer1 = new DevComponents.DotNetBar.Layout.LayoutSpacerItem();
            this.layoutControlItem7 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutSpacer2 = new DevComponents.DotNetBar.Layout.LayoutSpacerItem();
            this.layoutGroup2 = new DevComponents.DotNetBar.Layout.LayoutGroup();
            this.layoutSpacer3 = new DevComponents.DotNetBar.Layout.LayoutSpacerItem();
            this.layoutControlItem9 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutControlItem3 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutControlItem4 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutControlItem5 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutSpacerItem8 = new DevComponents.DotNetBar.Layout.LayoutSpacerItem();
            this.layoutGroup4 = new DevComponents.DotNetBar.Layout.LayoutGroup();
            this.layoutControlItem1 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.layoutGroupOperator = new DevComponents.DotNetBar.Layout.LayoutGroup();
            this.metroShell1 = new DevComponents.DotNetBar.Metro.MetroShell();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.layoutControl.SuspendLayout();
            this.pnlOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // btnValidate
            this.btnValidate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnValidate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnValidate.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnValidate.Image = ((System.Drawing.Image)(resources.GetObject("btnValidate.Image")));
            this.btnValidate.Location = new System.Drawing.Point(798, 291);
            this.btnValidate.Margin = new System.Windows.Forms.Padding(0);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(103, 32);
            this.btnValidate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnValidate.TabIndex = 11;
            // tbOperator
            this.tbOperator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOperator.Border.Class = "TextBoxBorder";
            this.tbOperator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOperator.DisabledBackColor = System.Drawing.Color.White;
            this.tbOperator.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOperator.FocusHighlightEnabled = true;
            this.tbOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.tbOperator.Location = new System.Drawing.Point(256, 291);
            this.tbOperator.Margin = new System.Windows.Forms.Padding(0);
            this.tbOperator.Name = "tbOperator";
            this.tkKeyboard.SetShowTouchKeyboard(this.tbOperator, DevComponents.DotNetBar.Keyboard.TouchKeyboardStyle.Inline);
            this.tbOperator.Size = new System.Drawing.Size(536, 32);
            this.tbOperator.TabIndex = 10;
            this.tbOperator.UseSystemPasswordChar = true;
            // lbOperator
            this.lbOperator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbOperator.BackColor = System.Drawing.Color.White;
            this.lbOperator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.lbOperator.ForeColor = System.Drawing.Color.Black;
            this.lbOperator.Location = new System.Drawing.Point(144, 290);
            this.lbOperator.Margin = new System.Windows.Forms.Padding(0);
            this.lbOperator.Name = "lbOperator";
            this.lbOperator.Size = new System.Drawing.Size(109, 34);
            this.lbOperator.TabIndex = 9;
            this.lbOperator.Text = "Agent";
            this.lbOperator.TextAlignment = System.Drawing.StringAlignment.Center;
            // btnOptions
            this.btnOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOptions.Image")));
            this.btnOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnOptions.Location = new System.Drawing.Point(6, 6);
            this.btnOptions.Margin = new System.Windows.Forms.Padding(0);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F2);
            this.btnOptions.Size = new System.Drawing.Size(133, 120);
            this.btnOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnOptions.TabIndex = 0;
            this.btnOptions.Text = "btnOptions";
            this.btnOptions.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnOptions.TextColor = System.Drawing.Color.Gray;
            this.btnOptions.Tooltip = "btnOptions";
            // btnExit
            this.btnExit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnExit.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnExit.Location = new System.Drawing.Point(909, 6);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(133, 120);
            this.btnExit.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "btnExit";
            this.btnExit.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnExit.TextColor = System.Drawing.Color.Gray;
            this.btnExit.Tooltip = "btnQuit";
            // pbLogo
            this.pbLogo.BackColor = System.Drawing.Color.White;
            this.pbLogo.ForeColor = System.Drawing.Color.Black;
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHeader.Image")));
            this.pbLogo.Location = new System.Drawing.Point(254, 6);
            this.pbLogo.Margin = new System.Windows.Forms.Padding(0);
            this.pbLogo.Name = "pictureBoxHeader";
            this.pbLogo.Size = new System.Drawing.Size(540, 260);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 2;
            this.pbLogo.TabStop = false;
            // waitAnimControl
            this.waitAnimControl.BackColor = System.Drawing.Color.Transparent;
            this.waitAnimControl.ForeColor = System.Drawing.Color.Black;
            this.waitAnimControl.Location = new System.Drawing.Point(907, 291);
            this.waitAnimControl.Margin = new System.Windows.Forms.Padding(0);
            this.waitAnimControl.Name = "waitAnimControl";
            this.waitAnimControl.Size = new System.Drawing.Size(135, 32);
            this.waitAnimControl.TabIndex = 8;
            this.waitAnimControl.Text = "Chargement modules...";
            this.waitAnimControl.Visible = false;
            // tkKeyboard
            this.tkKeyboard.FloatingLocation = new System.Drawing.Point(0, 0);
            this.tkKeyboard.FloatingSize = new System.Drawing.Size(740, 250);
            this.tkKeyboard.Location = new System.Drawing.Point(0, 0);
            this.tkKeyboard.Size = new System.Drawing.Size(740, 250);
            this.tkKeyboard.Text = "";
            // layoutControl
            this.layoutControl.BackColor = System.Drawing.Color.White;
            this.layoutControl.Controls.Add(this.lbOperator);
            this.layoutControl.Controls.Add(this.tbOperator);
            this.layoutControl.Controls.Add(this.btnValidate);
            this.layoutControl.Controls.Add(this.waitAnimControl);
            this.layoutControl.Controls.Add(this.btnOptions);
            this.layoutControl.Controls.Add(this.pbLogo);
            this.layoutControl.Controls.Add(this.btnExit);
            this.layoutControl.Controls.Add(this.pnlOperations);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.ForeColor = System.Drawing.Color.Black;
            this.layoutControl.Location = new System.Drawing.Point(1, 34);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.RootGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutGroupPlanTable,
            this.layoutSpacer2,
            this.layoutGroup2,
            this.layoutSpacerItem8,
            this.layoutGroup4});
            this.layoutControl.Size = new System.Drawing.Size(1048, 615);
            this.layoutControl.TabIndex = 0;
            // pnlOperations
            this.pnlOperations.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOperations.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pnlOperations.Controls.Add(this.btnOperations);
            this.pnlOperations.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOperations.Location = new System.Drawing.Point(7, 349);
            this.pnlOperations.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOperations.Name = "pnlOperations";
            this.pnlOperations.Size = new System.Drawing.Size(1034, 258);
            this.pnlOperations.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOperations.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlOperations.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOperations.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOperations.Style.GradientAngle = 90;
            this.pnlOperations.TabIndex = 14;
            // btnOperations
            this.btnOperations.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOperations.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOperations.AutoCheckOnClick = true;
            this.btnOperations.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnOperations.Image = ((System.Drawing.Image)(resources.GetObject("btnPlanning.Image")));
            this.btnOperations.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnOperations.Location = new System.Drawing.Point(451, 0);
            this.btnOperations.Margin = new System.Windows.Forms.Padding(0);
            this.btnOperations.Name = "btnPlanning";
            this.btnOperations.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F3);
            this.btnOperations.Size = new System.Drawing.Size(133, 120);
            this.btnOperations.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnOperations.TabIndex = 1;
            this.btnOperations.Text = "btnOperations";
            this.btnOperations.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.btnOperations.TextColor = System.Drawing.Color.Gray;
            this.btnOperations.Tooltip = "btnOperations";
            // layoutGroupPlanTable
            this.layoutGroupPlanTable.Height = 50;
            this.layoutGroupPlanTable.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutGroupPlanTable.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutOptions,
            this.layoutSpacer,
            this.layoutControlItem6,
            this.layoutSpacer1,
            this.layoutControlItem7});
            this.layoutGroupPlanTable.MinSize = new System.Drawing.Size(120, 30);
            this.layoutGroupPlanTable.Name = "layoutGroup3";
            this.layoutGroupPlanTable.Padding = new System.Windows.Forms.Padding(3);
            this.layoutGroupPlanTable.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
            this.layoutGroupPlanTable.Width = 100;
            this.layoutGroupPlanTable.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // layoutOptions
            this.layoutOptions.Control = this.btnOptions;
            this.layoutOptions.ControlSize = new System.Drawing.Size(139, 120);
            this.layoutOptions.Height = 120;
            this.layoutOptions.MinSize = new System.Drawing.Size(31, 18);
            this.layoutOptions.Name = "layoutOptions";
            this.layoutOptions.Padding = new System.Windows.Forms.Padding(3);
            this.layoutOptions.Width = 139;
            // layoutSpacer
            this.layoutSpacer.Height = 30;
            this.layoutSpacer.Name = "layoutSpacer";
            this.layoutSpacer.Padding = new System.Windows.Forms.Padding(3);
            this.layoutSpacer.Width = 109;
            // layoutControlItem6
            this.layoutControlItem6.Control = this.pbLogo;
            this.layoutControlItem6.Height = 100;
            this.layoutControlItem6.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutControlItem6.MinSize = new System.Drawing.Size(63, 16);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new System.Windows.Forms.Padding(3);
            this.layoutControlItem6.Width = 99;
            this.layoutControlItem6.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // layoutSpacer1
            this.layoutSpacer1.Height = 30;
            this.layoutSpacer1.Name = "layoutSpacer1";
            this.layoutSpacer1.Padding = new System.Windows.Forms.Padding(3);
            this.layoutSpacer1.Width = 109;
            // layoutControlItem7
            this.layoutControlItem7.Control = this.btnExit;
            this.layoutControlItem7.ControlSize = new System.Drawing.Size(139, 120);
            this.layoutControlItem7.Height = 120;
            this.layoutControlItem7.MinSize = new System.Drawing.Size(31, 18);
            this.layoutControlItem7.Name = "layoutExit";
            this.layoutControlItem7.Padding = new System.Windows.Forms.Padding(3);
            this.layoutControlItem7.Width = 139;
            // layoutSpacer2
            this.layoutSpacer2.Height = 15;
            this.layoutSpacer2.Name = "layoutSpacer2";
            this.layoutSpacer2.Padding = new System.Windows.Forms.Padding(3);
            this.layoutSpacer2.Width = 100;
            this.layoutSpacer2.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // layoutGroup2
            this.layoutGroup2.Height = 40;
            this.layoutGroup2.MinSize = new System.Drawing.Size(120, 30);
            this.layoutGroup2.Name = "layoutConnexion";
            this.layoutGroup2.Padding = new System.Windows.Forms.Padding(3);
            this.layoutGroup2.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutSpacer3,
            this.layoutControlItem9,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutGroup2.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
            this.layoutGroup2.Width = 100;
            this.layoutGroup2.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // layoutSpacer3
            this.layoutSpacer3.Height = 100;
            this.layoutSpacer3.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutSpacer3.Name = "layoutSpacer6";
            this.layoutSpacer3.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.layoutSpacer3.Width = 141;
            // layoutControlItem9
            this.layoutControlItem9.Control = this.lbOperator;
            this.layoutControlItem9.Height = 100;
            this.layoutControlItem9.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutControlItem9.MinSize = new System.Drawing.Size(63, 16);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Padding = new System.Windows.Forms.Padding(0);
            this.layoutControlItem9.Width = 109;
            // layoutControlItem3
            this.layoutControlItem3.Control = this.tbOperator;
            this.layoutControlItem3.Height = 100;
            this.layoutControlItem3.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutControlItem3.MinSize = new System.Drawing.Size(120, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem3.Width = 99;
            this.layoutControlItem3.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // layoutControlItem4
            this.layoutControlItem4.Control = this.btnValidate;
            this.layoutControlItem4.Height = 100;
            this.layoutControlItem4.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutControlItem4.MinSize = new System.Drawing.Size(31, 18);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.layoutControlItem4.Width = 109;
            // layoutControlItem5
            this.layoutControlItem5.Control = this.waitAnimControl;
            this.layoutControlItem5.Height = 100;
            this.layoutControlItem5.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutControlItem5.MinSize = new System.Drawing.Size(63, 16);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.layoutControlItem5.Width = 141;
            // layoutSpacerItem8
            this.layoutSpacerItem8.Height = 15;
            this.layoutSpacerItem8.Name = "layoutSpacerItem8";
            this.layoutSpacerItem8.Padding = new System.Windows.Forms.Padding(3);
            this.layoutSpacerItem8.Width = 100;
            this.layoutSpacerItem8.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // layoutGroup4
            this.layoutGroup4.Height = 50;
            this.layoutGroup4.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutGroup4.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutControlItem1});
            this.layoutGroup4.MinSize = new System.Drawing.Size(120, 32);
            this.layoutGroup4.Name = "layoutGroupOperations";
            this.layoutGroup4.Padding = new System.Windows.Forms.Padding(3);
            this.layoutGroup4.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
            this.layoutGroup4.Width = 100;
            this.layoutGroup4.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // layoutControlItem1
            this.layoutControlItem1.Control = this.pnlOperations;
            this.layoutControlItem1.Height = 100;
            this.layoutControlItem1.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            this.layoutControlItem1.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Width = 100;
            this.layoutControlItem1.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // layoutGroupOperator
            this.layoutGroupOperator.Height = 100;
            this.layoutGroupOperator.MinSize = new System.Drawing.Size(120, 32);
            this.layoutGroupOperator.Name = "layoutGroupOperator";
            this.layoutGroupOperator.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
            this.layoutGroupOperator.Width = 100;
            this.layoutGroupOperator.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            // metroShell1
            this.metroShell1.BackColor = System.Drawing.Color.White;
            this.metroShell1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.metroShell1.CanCustomize = false;
            this.metroShell1.CaptionVisible = true;
            this.metroShell1.Dock = System.Windows.Forms.DockStyle.Top;
            this.metroShell1.ForeColor = System.Drawing.Color.Black;
            this.metroShell1.HelpButtonText = null;
            this.metroShell1.HelpButtonVisible = false;
            this.metroShell1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.metroShell1.Location = new System.Drawing.Point(1, 1);
            this.metroShell1.Name = "metroShell1";
            this.metroShell1.SettingsButtonVisible = false;
            this.metroShell1.Size = new System.Drawing.Size(1048, 33);
            this.metroShell1.SystemText.MaximizeRibbonText = "&Maximize the Ribbon";
            this.metroShell1.SystemText.MinimizeRibbonText = "Mi&nimize the Ribbon";
            this.metroShell1.SystemText.QatAddItemText = "&Add to Quick Access Toolbar";
            this.metroShell1.SystemText.QatCustomizeMenuLabel = "<b>Customize Quick Access Toolbar</b>";
            this.metroShell1.SystemText.QatCustomizeText = "&Customize Quick Access Toolbar...";
            this.metroShell1.SystemText.QatDialogAddButton = "&Add >>";
            this.metroShell1.SystemText.QatDialogCancelButton = "Cancel";
            this.metroShell1.SystemText.QatDialogCaption = "Customize Quick Access Toolbar";
            this.metroShell1.SystemText.QatDialogCategoriesLabel = "&Choose commands from:";
            this.metroShell1.SystemText.QatDialogOkButton = "OK";
            this.metroShell1.SystemText.QatDialogPlacementCheckbox = "&Place Quick Access Toolbar below the Ribbon";
            this.metroShell1.SystemText.QatDialogRemoveButton = "&Remove";
            this.metroShell1.SystemText.QatPlaceAboveRibbonText = "&Place Quick Access Toolbar above the Ribbon";
            this.metroShell1.SystemText.QatPlaceBelowRibbonText = "&Place Quick Access Toolbar below the Ribbon";
            this.metroShell1.SystemText.QatRemoveItemText = "&Remove from Quick Access Toolbar";
            this.metroShell1.TabIndex = 1;
            this.metroShell1.TabStripFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.metroShell1.UseCustomizeDialog = false;
            // errorProviderForm
            this.errorProviderForm.ContainerControl = this;
            // FormMain
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1050, 650);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.metroShell1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainPanel = this.layoutControl;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(1050, 650);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.layoutControl.ResumeLayout(false);
            this.pnlOperations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal global::DevComponents.DotNetBar.ButtonX btnOptions;

        internal global::DevComponents.DotNetBar.ButtonX btnExit;

        internal global::DevComponents.DotNetBar.ButtonX btnValidate;

        internal global::ElnoRa.SPTextBox tbOperator;

        internal global::DevComponents.DotNetBar.Keyboard.TouchKeyboard tkKeyboard;

        internal global::System.Windows.Forms.PictureBox pbLogo;

        internal global::DevComponents.DotNetBar.LabelX lbOperator;

        internal global::ValvoNia.UI.WaitAnimControl waitAnimControl;

        private global::DevComponents.DotNetBar.Layout.LayoutGroup layoutGroupOperator;

        private global::DevComponents.DotNetBar.Layout.LayoutControlItem layoutOptions;

        private global::DevComponents.DotNetBar.Layout.LayoutSpacerItem layoutSpacer;

        internal global::DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem6;

        private global::DevComponents.DotNetBar.Layout.LayoutSpacerItem layoutSpacer1;

        private global::DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem7;

        private global::DevComponents.DotNetBar.Layout.LayoutSpacerItem layoutSpacer2;

        private global::DevComponents.DotNetBar.Layout.LayoutGroup layoutGroup2;

        private global::DevComponents.DotNetBar.Layout.LayoutSpacerItem layoutSpacer3;

        private global::DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem9;

        private global::DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem3;

        private global::DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem4;

        private global::DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem5;

        private global::DevComponents.DotNetBar.Layout.LayoutGroup layoutGroupPlanTable;

        private global::DevComponents.DotNetBar.Metro.MetroShell metroShell1;

        internal global::DevComponents.DotNetBar.Layout.LayoutControl layoutControl;

        private global::DevComponents.DotNetBar.Layout.LayoutSpacerItem layoutSpacerItem8;

        internal global::DevComponents.DotNetBar.Layout.LayoutGroup layoutGroup4;

        internal global::DevComponents.DotNetBar.PanelEx pnlOperations;

        internal global::DevComponents.DotNetBar.ButtonX btnOperations;

        private global::DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem1;

        internal global::ElnoRa.ErrorProvider errorProviderForm;
    }
}
