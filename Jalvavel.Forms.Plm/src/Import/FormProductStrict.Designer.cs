using DevComponents.DotNetBar;
using DevComponents.Schedule.Model;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Import
{
    public class FormProductStrict : ValvoNia.UI.SpOffice2007Form
    {
        #region [ Construção ]
        public FormProductStrict()
        {
            InitializeComponent();
        }
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            this.CloseEnabled = false;
        }
        #endregion

        #region [ InitializeComponent ]
        private global::System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormProductStrict));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            dgvProductStrict = new SP_DataGridView();
            barButton = new Bar();
            btnOK = new ButtonItem();
            btnCancel = new ButtonItem();
            ((global::System.ComponentModel.ISupportInitialize)barButton).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)dgvProductStrict).BeginInit();
            SuspendLayout();
            // Control dgvProductStrict
            dgvProductStrict.AllowExpandButtons = false;
            dgvProductStrict.AllowUserToAddRows = false;
            dgvProductStrict.AllowUserToChangeEditGrid = true;
            dgvProductStrict.AllowUserToDeleteRows = false;
            dgvProductStrict.AllowUserToResizeColumns = true;
            dgvProductStrict.AllowUserToResizeRows = false;
            dgvProductStrict.AutoGenerateColumns = false;
            dgvProductStrict.BackgroundColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Segoe UI", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            dgvProductStrict.DefaultCellStyle = dataGridViewCellStyle2;
            dgvProductStrict.Dock = global::System.Windows.Forms.DockStyle.Fill;
            dgvProductStrict.DataSource = null;
            dgvProductStrict.EditGrid = true;
            dgvProductStrict.EnableButtonNewInBar = true;
            dgvProductStrict.EnableButtonSupprInBar = false;
            dgvProductStrict.EnableWaitAnim = false;
            dgvProductStrict.GridColor = global::System.Drawing.Color.FromArgb(200, 200, 200);
            dgvProductStrict.Location = new global::System.Drawing.Point(0, 0);
            dgvProductStrict.Margin = new global::System.Windows.Forms.Padding(4);
            dgvProductStrict.MultiSelect = false;
            dgvProductStrict.Name = "dgvProductStrict";
            dgvProductStrict.RowHeadersVisible = true;
            dgvProductStrict.SaveConfig = false;
            dgvProductStrict.ShowColumnContextMenu = true;
            dgvProductStrict.ShowToolBar = true;
            dgvProductStrict.Size = new global::System.Drawing.Size(1068, 372);
            dgvProductStrict.SortString = null;
            dgvProductStrict.StringAlphaNumeric = true;
            dgvProductStrict.SupportFiltering = false;
            dgvProductStrict.TabIndex = 8;
            dgvProductStrict.CanEditGrid = true;
            dgvProductStrict.CanShowToolBar = false;
            dgvProductStrict.ColumnHeaderVisible = true;
            dgvProductStrict.DataMember = "";
            dgvProductStrict.TradContext = 0;
            dgvProductStrict.VirtualMode = false;
            // Control barButton
            barButton.AntiAlias = true;
            barButton.BarType = eBarType.StatusBar;
            barButton.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            barButton.Font = new global::System.Drawing.Font("Segoe UI", 9F);
            barButton.IsMaximized = false;
            barButton.Items.AddRange(new BaseItem[] { btnOK, btnCancel });
            barButton.ItemSpacing = 30;
            barButton.Location = new global::System.Drawing.Point(0, 372);
            barButton.Name = "barButton";
            barButton.Size = new global::System.Drawing.Size(1068, 44);
            barButton.Stretch = true;
            barButton.TabIndex = 0;
            barButton.TabStop = false;
            barButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // Control btnOK
            btnOK.ButtonStyle = eButtonStyle.ImageAndText;
            btnOK.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            btnOK.ItemAlignment = eItemAlignment.Far;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            // Control btnCancel
            btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            btnCancel.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            btnCancel.ItemAlignment = eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancelar";
            // Control FormProductStrict
            ClientSize = new global::System.Drawing.Size(1068, 416);
            Controls.Add(dgvProductStrict);
            Controls.Add(barButton);
            DoubleBuffered = true;
            Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new global::System.Drawing.Size(771, 450);
            Name = "FormProductStrict";
            ShowInTaskbar = false;
            StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Inserir produtos";
            ((global::System.ComponentModel.ISupportInitialize)barButton).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)dgvProductStrict).EndInit();
            ResumeLayout(false);
        }
        internal SP_DataGridView dgvProductStrict;
        internal Bar barButton;
        internal ButtonItem btnOK;
        internal ButtonItem btnCancel;
        #endregion
    }
}
