using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    public class FormManualSetup : Jalvavel.Forms.FormBaseDialog
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ValvoNia.UI.SpComboBox cbDiameter1;
        internal ValvoNia.UI.SpComboBox cbDiameter2;
        internal ValvoNia.UI.SpComboBox cbDiameter3;
        internal DevComponents.DotNetBar.Controls.ListViewEx lvDiameters;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpProgram;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSetup;
        internal ValvoNia.UI.SpComboBox cbDiameter6;
        internal ValvoNia.UI.SpComboBox cbDiameter5;
        internal ValvoNia.UI.SpComboBox cbDiameter4;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX5;
        private LabelX labelX6;
        private LabelX labelX10;
        private LabelX labelX11;
        private LabelX labelX12;
        private LabelX labelX13;
        private LabelX labelX14;
        private LabelX labelX15;
        private LabelX labelX16;
        private LabelX labelX17;
        private LabelX labelX18;
        private LabelX labelX19;
        internal TableLayoutPanel tlpSetup;
        private LabelX labelX7;
        private LabelX labelX8;
        internal ValvoNia.UI.SpComboBox cbDiameter7;
        internal ValvoNia.UI.SpComboBox cbDiameter8;
        private LabelX labelX26;
        private LabelX labelX25;
        internal RadioButton rbShear;
        internal RadioButton rbSaw;
        internal RadioButtonPanel rbpCuttingTechno;

        public FormManualSetup()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.Manual;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Form owner = this.Owner;
            if (owner != null)
            {
                Screen screen = Screen.FromControl(owner);
                Point ownerLocation = owner.Location;
                int x = ownerLocation.X + (owner.Width - this.Width) / 2;
                int y = ownerLocation.Y + (owner.Height - this.Height) / 2;
                Rectangle workingArea = screen.WorkingArea;
                x = Math.Max(workingArea.Left, Math.Min(x, workingArea.Right - this.Width));
                y = Math.Max(workingArea.Top, Math.Min(y, workingArea.Bottom - this.Height));
                this.Location = new Point(x, y);
            }
            else
            {
                Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                this.Location = new Point(workingArea.Left + (workingArea.Width - this.Width) / 2, workingArea.Top + (workingArea.Height - this.Height) / 2);
            }
        }

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManualSetup));
            this.cbDiameter1 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter2 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter3 = new ValvoNia.UI.SpComboBox();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lvDiameters = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.gpProgram = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpSetup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlpSetup = new System.Windows.Forms.TableLayoutPanel();
            this.labelX26 = new DevComponents.DotNetBar.LabelX();
            this.labelX25 = new DevComponents.DotNetBar.LabelX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbDiameter6 = new ValvoNia.UI.SpComboBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.cbDiameter7 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter8 = new ValvoNia.UI.SpComboBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.cbDiameter5 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter4 = new ValvoNia.UI.SpComboBox();
            this.rbpCuttingTechno = new ElnoRa.RadioButtonPanel();
            this.rbShear = new System.Windows.Forms.RadioButton();
            this.rbSaw = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.gpProgram.SuspendLayout();
            this.gpSetup.SuspendLayout();
            this.tlpSetup.SuspendLayout();
            this.rbpCuttingTechno.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 290);
            this.stateBar.Size = new System.Drawing.Size(497, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.rbpCuttingTechno);
            this.pnlPrincipal.Controls.Add(this.gpSetup);
            this.pnlPrincipal.Controls.Add(this.gpProgram);
            this.pnlPrincipal.Size = new System.Drawing.Size(497, 290);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // cbDiameter1
            // 
            this.cbDiameter1.DisplayMember = "Text";
            this.cbDiameter1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter1.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter1.FormattingEnabled = true;
            this.cbDiameter1.ItemHeight = 18;
            this.cbDiameter1.Location = new System.Drawing.Point(164, 30);
            this.cbDiameter1.Name = "cbDiameter1";
            this.cbDiameter1.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter1.TabIndex = 0;
            // 
            // cbDiameter2
            // 
            this.cbDiameter2.DisplayMember = "Text";
            this.cbDiameter2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter2.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter2.FormattingEnabled = true;
            this.cbDiameter2.ItemHeight = 18;
            this.cbDiameter2.Location = new System.Drawing.Point(164, 57);
            this.cbDiameter2.Name = "cbDiameter2";
            this.cbDiameter2.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter2.TabIndex = 1;
            // 
            // cbDiameter3
            // 
            this.cbDiameter3.DisplayMember = "Text";
            this.cbDiameter3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter3.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter3.FormattingEnabled = true;
            this.cbDiameter3.ItemHeight = 18;
            this.cbDiameter3.Location = new System.Drawing.Point(164, 84);
            this.cbDiameter3.Name = "cbDiameter3";
            this.cbDiameter3.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter3.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annulla";
            // 
            // lvDiameters
            // 
            this.lvDiameters.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lvDiameters.Border.Class = "ListViewBorder";
            this.lvDiameters.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvDiameters.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvDiameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDiameters.ForeColor = System.Drawing.Color.Black;
            this.lvDiameters.HideSelection = false;
            this.lvDiameters.Location = new System.Drawing.Point(0, 0);
            this.lvDiameters.Name = "lvDiameters";
            this.lvDiameters.Size = new System.Drawing.Size(216, 183);
            this.lvDiameters.TabIndex = 11;
            this.lvDiameters.UseCompatibleStateImageBehavior = false;
            this.lvDiameters.View = System.Windows.Forms.View.Details;
            // 
            // gpProgram
            // 
            this.gpProgram.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpProgram.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProgram.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpProgram.Controls.Add(this.lvDiameters);
            this.gpProgram.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpProgram.Location = new System.Drawing.Point(267, 12);
            this.gpProgram.Name = "gpProgram";
            this.gpProgram.Size = new System.Drawing.Size(222, 207);
            // 
            // 
            // 
            this.gpProgram.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProgram.Style.BackColorGradientAngle = 90;
            this.gpProgram.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProgram.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProgram.Style.BorderBottomWidth = 1;
            this.gpProgram.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProgram.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProgram.Style.BorderLeftWidth = 1;
            this.gpProgram.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProgram.Style.BorderRightWidth = 1;
            this.gpProgram.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProgram.Style.BorderTopWidth = 1;
            this.gpProgram.Style.CornerDiameter = 4;
            this.gpProgram.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProgram.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpProgram.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpProgram.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProgram.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProgram.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProgram.TabIndex = 16;
            this.gpProgram.Text = "Diametri - Programma";
            // 
            // gpSetup
            // 
            this.gpSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.gpSetup.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSetup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSetup.Controls.Add(this.tlpSetup);
            this.gpSetup.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpSetup.Location = new System.Drawing.Point(12, 12);
            this.gpSetup.Name = "gpSetup";
            this.gpSetup.Size = new System.Drawing.Size(249, 272);
            // 
            // 
            // 
            this.gpSetup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSetup.Style.BackColorGradientAngle = 90;
            this.gpSetup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSetup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSetup.Style.BorderBottomWidth = 1;
            this.gpSetup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSetup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSetup.Style.BorderLeftWidth = 1;
            this.gpSetup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSetup.Style.BorderRightWidth = 1;
            this.gpSetup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSetup.Style.BorderTopWidth = 1;
            this.gpSetup.Style.CornerDiameter = 4;
            this.gpSetup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSetup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSetup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSetup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpSetup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSetup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSetup.TabIndex = 17;
            this.gpSetup.Text = "Setup";
            // 
            // tlpSetup
            // 
            this.tlpSetup.ColumnCount = 3;
            this.tlpSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tlpSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpSetup.Controls.Add(this.labelX26, 1, 8);
            this.tlpSetup.Controls.Add(this.labelX25, 0, 8);
            this.tlpSetup.Controls.Add(this.labelX7, 1, 7);
            this.tlpSetup.Controls.Add(this.labelX8, 0, 7);
            this.tlpSetup.Controls.Add(this.labelX1, 2, 0);
            this.tlpSetup.Controls.Add(this.cbDiameter6, 2, 6);
            this.tlpSetup.Controls.Add(this.labelX2, 1, 0);
            this.tlpSetup.Controls.Add(this.labelX5, 1, 6);
            this.tlpSetup.Controls.Add(this.labelX3, 0, 0);
            this.tlpSetup.Controls.Add(this.labelX6, 0, 6);
            this.tlpSetup.Controls.Add(this.labelX11, 0, 5);
            this.tlpSetup.Controls.Add(this.labelX10, 1, 5);
            this.tlpSetup.Controls.Add(this.cbDiameter5, 2, 5);
            this.tlpSetup.Controls.Add(this.cbDiameter4, 2, 4);
            this.tlpSetup.Controls.Add(this.labelX12, 1, 4);
            this.tlpSetup.Controls.Add(this.labelX13, 0, 4);
            this.tlpSetup.Controls.Add(this.labelX15, 0, 3);
            this.tlpSetup.Controls.Add(this.labelX14, 1, 3);
            this.tlpSetup.Controls.Add(this.cbDiameter3, 2, 3);
            this.tlpSetup.Controls.Add(this.labelX17, 0, 2);
            this.tlpSetup.Controls.Add(this.labelX16, 1, 2);
            this.tlpSetup.Controls.Add(this.cbDiameter2, 2, 2);
            this.tlpSetup.Controls.Add(this.cbDiameter1, 2, 1);
            this.tlpSetup.Controls.Add(this.labelX18, 1, 1);
            this.tlpSetup.Controls.Add(this.labelX19, 0, 1);
            this.tlpSetup.Controls.Add(this.cbDiameter7, 2, 7);
            this.tlpSetup.Controls.Add(this.cbDiameter8, 2, 8);
            this.tlpSetup.Location = new System.Drawing.Point(0, 0);
            this.tlpSetup.Name = "tlpSetup";
            this.tlpSetup.RowCount = 9;
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tlpSetup.Size = new System.Drawing.Size(243, 248);
            this.tlpSetup.TabIndex = 18;
            this.tlpSetup.Dock = DockStyle.Fill;
            // 
            // labelX26
            // 
            // 
            // 
            // 
            this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.Location = new System.Drawing.Point(83, 219);
            this.labelX26.Name = "labelX26";
            this.labelX26.Size = new System.Drawing.Size(74, 21);
            this.labelX26.TabIndex = 34;
            this.labelX26.Text = "   ";
            // 
            // labelX25
            // 
            // 
            // 
            // 
            this.labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX25.Location = new System.Drawing.Point(3, 219);
            this.labelX25.Name = "labelX25";
            this.labelX25.Size = new System.Drawing.Size(74, 21);
            this.labelX25.TabIndex = 33;
            this.labelX25.Text = "   ";
            // 
            // labelX17
            // 
            // 
            // 
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(3, 57);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(74, 21);
            this.labelX17.TabIndex = 16;
            this.labelX17.Text = "   ";
            // 
            // labelX18
            // 
            // 
            // 
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(83, 30);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(75, 21);
            this.labelX18.TabIndex = 15;
            this.labelX18.Text = "   ";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(164, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 21);
            this.labelX1.TabIndex = 28;
            this.labelX1.Text = "Reg.";
            // 
            // cbDiameter6
            // 
            this.cbDiameter6.DisplayMember = "Text";
            this.cbDiameter6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter6.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter6.FormattingEnabled = true;
            this.cbDiameter6.ItemHeight = 18;
            this.cbDiameter6.Location = new System.Drawing.Point(164, 165);
            this.cbDiameter6.Name = "cbDiameter6";
            this.cbDiameter6.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter6.TabIndex = 5;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(83, 3);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 21);
            this.labelX2.TabIndex = 27;
            this.labelX2.Text = "Acc.";
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(83, 165);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 21);
            this.labelX5.TabIndex = 25;
            this.labelX5.Text = "   ";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(3, 3);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(74, 21);
            this.labelX3.TabIndex = 26;
            this.labelX3.Text = "Programma";
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(3, 165);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(74, 21);
            this.labelX6.TabIndex = 24;
            this.labelX6.Text = "   ";
            // 
            // labelX11
            // 
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(3, 138);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(74, 21);
            this.labelX11.TabIndex = 22;
            this.labelX11.Text = "   ";
            // 
            // labelX12
            // 
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(83, 111);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(75, 21);
            this.labelX12.TabIndex = 21;
            this.labelX12.Text = "   ";
            // 
            // labelX10
            // 
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(83, 138);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(75, 21);
            this.labelX10.TabIndex = 23;
            this.labelX10.Text = "   ";
            // 
            // labelX13
            // 
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(3, 111);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(74, 21);
            this.labelX13.TabIndex = 20;
            this.labelX13.Text = "   ";
            // 
            // labelX14
            // 
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(83, 84);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(75, 21);
            this.labelX14.TabIndex = 19;
            this.labelX14.Text = "   ";
            // 
            // labelX15
            // 
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(3, 84);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(74, 21);
            this.labelX15.TabIndex = 18;
            this.labelX15.Text = "   ";
            // 
            // labelX16
            // 
            // 
            // 
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(83, 57);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(75, 21);
            this.labelX16.TabIndex = 17;
            this.labelX16.Text = "   ";
            // 
            // labelX19
            // 
            // 
            // 
            // 
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(3, 30);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(74, 21);
            this.labelX19.TabIndex = 14;
            this.labelX19.Text = "   ";
            // 
            // cbDiameter7
            // 
            this.cbDiameter7.DisplayMember = "Text";
            this.cbDiameter7.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter7.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter7.FormattingEnabled = true;
            this.cbDiameter7.ItemHeight = 18;
            this.cbDiameter7.Location = new System.Drawing.Point(164, 192);
            this.cbDiameter7.Name = "cbDiameter7";
            this.cbDiameter7.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter7.TabIndex = 6;
            // 
            // cbDiameter8
            // 
            this.cbDiameter8.DisplayMember = "Text";
            this.cbDiameter8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter8.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter8.FormattingEnabled = true;
            this.cbDiameter8.ItemHeight = 18;
            this.cbDiameter8.Location = new System.Drawing.Point(164, 219);
            this.cbDiameter8.Name = "cbDiameter8";
            this.cbDiameter8.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter8.TabIndex = 7;
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(3, 192);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(74, 21);
            this.labelX8.TabIndex = 31;
            this.labelX8.Text = "   ";
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(83, 192);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(74, 21);
            this.labelX7.TabIndex = 32;
            this.labelX7.Text = "   ";
            // 
            // cbDiameter5
            // 
            this.cbDiameter5.DisplayMember = "Text";
            this.cbDiameter5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter5.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter5.FormattingEnabled = true;
            this.cbDiameter5.ItemHeight = 18;
            this.cbDiameter5.Location = new System.Drawing.Point(164, 138);
            this.cbDiameter5.Name = "cbDiameter5";
            this.cbDiameter5.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter5.TabIndex = 4;
            // 
            // cbDiameter4
            // 
            this.cbDiameter4.DisplayMember = "Text";
            this.cbDiameter4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter4.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter4.FormattingEnabled = true;
            this.cbDiameter4.ItemHeight = 18;
            this.cbDiameter4.Location = new System.Drawing.Point(164, 111);
            this.cbDiameter4.Name = "cbDiameter4";
            this.cbDiameter4.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter4.TabIndex = 3;
            // 
            // rbpCuttingTechno
            // 
            this.rbpCuttingTechno.BackColor = Color.White;
            // 
            // 
            // 
            this.rbpCuttingTechno.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpCuttingTechno.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpCuttingTechno.Controls.Add(this.rbShear);
            this.rbpCuttingTechno.Controls.Add(this.rbSaw);
            this.rbpCuttingTechno.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpCuttingTechno.Location = new System.Drawing.Point(267, 225);
            this.rbpCuttingTechno.Name = "rbpCuttingTechno";
            this.rbpCuttingTechno.Size = new System.Drawing.Size(222, 59);
            // 
            // 
            // 
            this.rbpCuttingTechno.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpCuttingTechno.Style.BackColorGradientAngle = 90;
            this.rbpCuttingTechno.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpCuttingTechno.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpCuttingTechno.Style.BorderBottomWidth = 1;
            this.rbpCuttingTechno.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpCuttingTechno.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpCuttingTechno.Style.BorderLeftWidth = 1;
            this.rbpCuttingTechno.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpCuttingTechno.Style.BorderRightWidth = 1;
            this.rbpCuttingTechno.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpCuttingTechno.Style.BorderTopWidth = 1;
            this.rbpCuttingTechno.Style.CornerDiameter = 4;
            this.rbpCuttingTechno.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpCuttingTechno.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpCuttingTechno.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpCuttingTechno.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpCuttingTechno.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpCuttingTechno.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpCuttingTechno.TabIndex = 18;
            this.rbpCuttingTechno.Text = "Tecnologia di taglio";
            this.rbpCuttingTechno.Value = 0;
            this.rbpCuttingTechno.ValueObject = 0;
            // 
            // rbShear
            // 
            this.rbShear.AutoSize = true;
            this.rbShear.Location = new System.Drawing.Point(120, 3);
            this.rbShear.Name = "rbShear";
            this.rbShear.Size = new System.Drawing.Size(84, 21);
            this.rbShear.TabIndex = 1;
            this.rbShear.TabStop = true;
            this.rbShear.Text = "A cesoiata";
            this.rbShear.UseVisualStyleBackColor = true;
            // 
            // rbSaw
            // 
            this.rbSaw.AutoSize = true;
            this.rbSaw.Location = new System.Drawing.Point(7, 3);
            this.rbSaw.Name = "rbSaw";
            this.rbSaw.Size = new System.Drawing.Size(56, 21);
            this.rbSaw.TabIndex = 0;
            this.rbSaw.TabStop = true;
            this.rbSaw.Text = "A lama";
            this.rbSaw.UseVisualStyleBackColor = true;
            // 
            // FmAlotecSetup
            // 
            this.ClientSize = new System.Drawing.Size(497, 332);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FmAlotecSetup";
            this.Text = "Setup ALOTEC!";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.gpProgram.ResumeLayout(false);
            this.gpSetup.ResumeLayout(false);
            this.tlpSetup.ResumeLayout(false);
            this.rbpCuttingTechno.ResumeLayout(false);
            this.rbpCuttingTechno.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
