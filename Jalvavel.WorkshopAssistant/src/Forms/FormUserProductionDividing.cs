/*
 * Lays out a fixed-size dialog with a multi-select employee grid on top, a hidden on-screen
 * keypad, and OK and Cancel buttons in a bottom bar. Only layout is set here, and no handlers are
 * attached to the buttons or the grid.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using ElnoRa;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Formulaire de séclection multiple des employés
    /// </summary>
    public class FormUserProductionDividing : WaFormBase
    {
        public FormUserProductionDividing()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormUserProductionDividing));
            barBtnAction = new Bar();
            btnOk = new ButtonItem();
            btnCancel = new ButtonItem();
            pnlTop = new PanelEx();
            dgvEmployee = new SP_DataGridView();
            kbcNumPad = new KeyboardControl();

            ((System.ComponentModel.ISupportInitialize)(barBtnAction)).BeginInit();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvEmployee)).BeginInit();
            SuspendLayout();

            // barBtnAction
            barBtnAction.BarType = eBarType.StatusBar;
            barBtnAction.IsMaximized = false;
            barBtnAction.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
            barBtnAction.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F);
            barBtnAction.ItemSpacing = 15;
            barBtnAction.Location = new Point(0, 553);
            barBtnAction.Margin = new Padding(4, 5, 4, 5);
            barBtnAction.Name = "barBtnAction";
            barBtnAction.Size = new Size(484, 44);
            barBtnAction.Stretch = true;
            barBtnAction.Style = eDotNetBarStyle.StyleManagerControlled;
            barBtnAction.Dock = DockStyle.Bottom;
            barBtnAction.TabIndex = 11;
            barBtnAction.TabStop = false;
            barBtnAction.Text = "barBtnAction";
            // btnOk
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Icon = ((Icon)(resources.GetObject("btnOk.Icon")));
            btnOk.Text = "OK";
            // btnCancel
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Icon = ((Icon)(resources.GetObject("btnCancel.Icon")));
            btnCancel.Text = "Annuler";

            // pnlTop
            pnlTop.CanvasColor = SystemColors.Control;
            pnlTop.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlTop.Controls.Add(dgvEmployee);
            pnlTop.DisabledBackColor = Color.Empty;
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(484, 299);
            pnlTop.Style.Alignment = StringAlignment.Center;
            pnlTop.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlTop.Style.Border = eBorderType.SingleLine;
            pnlTop.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlTop.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlTop.Style.GradientAngle = 90;
            pnlTop.TabIndex = 13;

            // dgvEmployee
            dgvEmployee.AllowExpandButtons = false;
            dgvEmployee.AllowUserToAddRows = false;
            dgvEmployee.AllowUserToChangeEditGrid = false;
            dgvEmployee.AllowUserToDeleteRows = false;
            dgvEmployee.AllowUserToResizeColumns = true;
            dgvEmployee.AllowUserToResizeRows = false;
            dgvEmployee.AutoGenerateColumns = false;
            dgvEmployee.BackgroundColor = Color.White;
            dgvEmployee.CanEditGrid = true;
            dgvEmployee.CanShowToolBar = false;
            dgvEmployee.ColumnHeaderVisible = true;
            dgvEmployee.ColumnHeadersHeight = 32;
            dgvEmployee.DataMember = "";
            var dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = Color.White;
            dataGridViewCellStyle.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle.ForeColor = Color.Black;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = Color.Black;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
            dgvEmployee.DefaultCellStyle = dataGridViewCellStyle;
            dgvEmployee.DataSource = null;
            dgvEmployee.EditGrid = true;
            dgvEmployee.EnableButtonNewInBar = false;
            dgvEmployee.EnableButtonSupprInBar = false;
            dgvEmployee.EnableWaitAnim = false;
            dgvEmployee.ManualConfigMode = false;
            dgvEmployee.SaveConfig = false;
            dgvEmployee.ShowColumnContextMenu = true;
            dgvEmployee.ShowToolBar = true;
            dgvEmployee.GridColor = Color.FromArgb(200, 200, 200);
            dgvEmployee.Location = new Point(0, 0);
            dgvEmployee.Margin = new Padding(4, 5, 4, 5);
            dgvEmployee.MultiSelect = true;
            dgvEmployee.Name = "dgvEmployee";
            dgvEmployee.OverridedParent = null;
            dgvEmployee.RowHeadersVisible = true;
            dgvEmployee.RowHeadersWidth = 32;
            dgvEmployee.RowTemplateHeight = 32;
            dgvEmployee.Size = new Size(484, 299);
            dgvEmployee.SortString = null;
            dgvEmployee.StringAlphaNumeric = true;
            dgvEmployee.SupportFiltering = false;
            dgvEmployee.SupportMove = false;
            dgvEmployee.Dock = DockStyle.Fill;
            dgvEmployee.TabIndex = 3;
            dgvEmployee.TradContext = 0;
            dgvEmployee.VirtualMode = false;

            // keyboard 
            var virtualKeyboardColorTable = new VirtualKeyboardColorTable();
            virtualKeyboardColorTable.BackgroundColor = Color.Black;
            virtualKeyboardColorTable.DarkKeysColor = Color.FromArgb(29, 28, 33);
            virtualKeyboardColorTable.DownKeysColor = Color.White;
            virtualKeyboardColorTable.DownTextColor = Color.FromArgb(32, 32, 32);
            virtualKeyboardColorTable.KeysColor = Color.FromArgb(48, 47, 55);
            virtualKeyboardColorTable.LightKeysColor = Color.FromArgb(69, 68, 76);
            virtualKeyboardColorTable.PressedKeysColor = Color.FromArgb(16, 161, 81);
            virtualKeyboardColorTable.TextColor = Color.White;
            virtualKeyboardColorTable.ToggleTextColor = Color.Green;
            virtualKeyboardColorTable.TopBarTextColor = Color.White;

            kbcNumPad.ColorTable = virtualKeyboardColorTable;
            kbcNumPad.Dock = DockStyle.Bottom;
            kbcNumPad.IsTopBarVisible = false;
            kbcNumPad.Location = new Point(0, 303);
            kbcNumPad.MinimumSize = new Size(250, 250);
            kbcNumPad.Name = "kbcNumPad";
            var flatStyleRenderer = new FlatStyleRenderer();
            flatStyleRenderer.ColorTable = virtualKeyboardColorTable;
            flatStyleRenderer.ForceAntiAlias = false;
            kbcNumPad.Renderer = flatStyleRenderer;
            kbcNumPad.Size = new Size(484, 250);
            kbcNumPad.TabIndex = 17;
            kbcNumPad.Visible = false;

            // 
            // FormUserProductionDividing
            // 
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(484, 597);
            Controls.Add(kbcNumPad);
            Controls.Add(pnlTop);
            Controls.Add(barBtnAction);
            DoubleBuffered = true;
            Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            HelpId = 213;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Margin = new Padding(4, 5, 4, 5);
            MinimumSize = new Size(500, 500);
            Name = "FormUserProductionDividing";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "";
            TitleText = "Articles des Collaborateurs";
            Sizable = false;
            ((System.ComponentModel.ISupportInitialize)(barBtnAction)).EndInit();
            pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvEmployee)).EndInit();
            ResumeLayout(false);
        }
        internal PanelEx pnlTop;
        /// <summary>
        /// Starts hidden, so the docked keypad takes no space until it is made visible.
        /// </summary>
        internal KeyboardControl kbcNumPad;
        internal SP_DataGridView dgvEmployee;
        public ButtonItem btnOk;
        public Bar barBtnAction;
        public ButtonItem btnCancel;
        private IContainer components;
    }
}
