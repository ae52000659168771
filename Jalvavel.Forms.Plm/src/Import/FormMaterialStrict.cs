/*
 * Shows a dialog whose grid lists Material_Strict items, each with a colour reference, a
 * searchable material and a per-row add button. FormMaterialStrict only lays out the grid and the
 * OK/Cancel bar. FormMaterialStrictManager, built around a MaterialStrictManager, adds the columns
 * in its constructor and binds manager.MaterialStrictList on Load. It turns material codes into
 * names through manager.MaterialTable when cells are formatted. OK closes the dialog only after
 * both the form and the manager validate; Cancel closes it directly.
 */
namespace Jalvavel.Forms.Plm.Import
{
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.UI;
    using Jalvavel.Forms;
    using Jalvavel.Processes.Plm.Import.Objects;
    using System;
    using System.Windows.Forms;
    using Traduction = ValvoNia.Base.Traduction;

    /// <summary>
    /// Dialog that pairs each imported colour reference with a fixed material;
    /// FormMaterialStrictManager builds the grid columns and wires the events.
    /// </summary>
    public class FormMaterialStrict : SpOffice2007Form
    {
        /// <summary>
        /// Holds designer-created components; Dispose releases them only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These controls are internal so FormMaterialStrictManager can add columns and attach
        /// handlers to them.
        /// </summary>
        internal DevComponents.DotNetBar.Bar barButton;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal SP_DataGridView dgvMaterialStrict;

        public FormMaterialStrict()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Turned off only once the form is shown, so the dialog can be left only through OK or
            // Cancel.
            CloseEnabled = false;
        }

        [System.Diagnostics.DebuggerStepThrough()]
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

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMaterialStrict));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            barButton = new DevComponents.DotNetBar.Bar();
            btnOK = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            dgvMaterialStrict = new SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)barButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvMaterialStrict).BeginInit();
            SuspendLayout();
            // 
            // barButton
            // 
            barButton.AntiAlias = true;
            barButton.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            barButton.Font = new System.Drawing.Font("Calibri", 9F);
            barButton.IsMaximized = false;
            barButton.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOK, btnCancel });
            barButton.ItemSpacing = 30;
            barButton.Location = new System.Drawing.Point(0, 251);
            barButton.Name = "barButton";
            barButton.Size = new System.Drawing.Size(451, 44);
            barButton.Stretch = true;
            barButton.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            barButton.TabIndex = 1;
            barButton.TabStop = false;
            // 
            // btnOK
            // 
            btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOK.Icon = (System.Drawing.Icon)resources.GetObject("btnOK.Icon");
            btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Annuler";
            // 
            // dgvMaterialStrict
            // 
            this.dgvMaterialStrict.AllowExpandButtons = false;
            this.dgvMaterialStrict.AllowUserToAddRows = false;
            this.dgvMaterialStrict.AllowUserToChangeEditGrid = true;
            this.dgvMaterialStrict.AllowUserToDeleteRows = false;
            this.dgvMaterialStrict.AllowUserToResizeColumns = true;
            this.dgvMaterialStrict.AllowUserToResizeRows = false;
            this.dgvMaterialStrict.AutoGenerateColumns = false;
            this.dgvMaterialStrict.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvMaterialStrict.CanEditGrid = true;
            this.dgvMaterialStrict.CanShowToolBar = false;
            this.dgvMaterialStrict.ColumnHeaderVisible = true;
            this.dgvMaterialStrict.DataMember = "";
            this.dgvMaterialStrict.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvMaterialStrict.DefaultCellStyle = dataGridViewCellStyle1;
            dgvMaterialStrict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaterialStrict.EditGrid = true;
            this.dgvMaterialStrict.EnableButtonNewInBar = true;
            this.dgvMaterialStrict.EnableButtonSupprInBar = false;
            this.dgvMaterialStrict.EnableWaitAnim = false;
            this.dgvMaterialStrict.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvMaterialStrict.Location = new System.Drawing.Point(0, 0);
            this.dgvMaterialStrict.Margin = new System.Windows.Forms.Padding(4);
            this.dgvMaterialStrict.MultiSelect = false;
            this.dgvMaterialStrict.Name = "dgvMaterialStrict";
            this.dgvMaterialStrict.RowHeadersVisible = true;
            this.dgvMaterialStrict.SaveConfig = false;
            this.dgvMaterialStrict.ShowColumnContextMenu = true;
            this.dgvMaterialStrict.ShowToolBar = true;
            this.dgvMaterialStrict.Size = new System.Drawing.Size(451, 251);
            this.dgvMaterialStrict.SortString = null;
            this.dgvMaterialStrict.StringAlphaNumeric = true;
            this.dgvMaterialStrict.SupportFiltering = false;
            this.dgvMaterialStrict.TabIndex = 9;
            this.dgvMaterialStrict.VirtualMode = false;
            // 
            // FormMaterialStrict
            // 
            this.ClientSize = new System.Drawing.Size(451, 295);
            this.Controls.Add(this.dgvMaterialStrict);
            this.Controls.Add(this.barButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMaterialStrict";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Matériau imposé";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaterialStrict)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Drives FormMaterialStrict: it owns the column setup, the data binding and the OK/Cancel
    /// outcome, and leaves the data rules to MaterialStrictManager.
    /// </summary>
    internal class FormMaterialStrictManager : FormManager<FormMaterialStrict>
    {
        #region Constructors
        /// <summary>
        /// Set once in the constructor and never null afterwards, since a null argument throws
        /// before it is stored.
        /// </summary>
        private Jalvavel.Processes.Plm.Import.ImportManager.MaterialStrictManager manager;
        internal FormMaterialStrictManager(Jalvavel.Processes.Plm.Import.ImportManager.MaterialStrictManager manager)
        {
            if (manager == null)
                throw new ArgumentNullException(nameof(manager));

            this.manager = manager;
            // Form.Text still holds the designer title here and is replaced by its translation.
            Form.Text = Traduction.TradWord(Form.Text);

            Form.dgvMaterialStrict.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(nameof(Material_Strict.MAT_NAM), nameof(Material_Strict.MAT_NAM), true, 165));
            // Columns.Count - 1 addresses the column just added, so these two lines must come
            // directly after the Add call.
            Form.dgvMaterialStrict.Columns[Form.dgvMaterialStrict.Columns.Count - 1].HeaderText = Traduction.TradWord("Réf. de la couleur");
            Form.dgvMaterialStrict.Columns[Form.dgvMaterialStrict.Columns.Count - 1].Width = 180;

            // The column is named after MAT_ID, which is the name the CellFormatting handler
            // matches on.
            var materialBdc = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(nameof(Material_Strict.MAT_ID), nameof(Material_Strict.MAT_NAM), nameof(Material_Strict.MAT_NAM), false, 165);
            // The search column looks materials up in the same table that the CellFormatting
            // handler uses to turn codes into names.
            materialBdc.SPTable = manager.MaterialTable;
            materialBdc.HeaderText = Traduction.TradWord("Référence matériau");
            materialBdc.Width = 180;
            materialBdc.ForceSearchButton = true;
            Form.dgvMaterialStrict.Columns.Add(materialBdc);

            // The third column shows a New icon in each row; a click goes to BNew_ActionClick,
            // which hands that row's item to manager.Add.
            var bNew = new SP_ButtonDataGridViewColumn();
            bNew.ico = Resources.New;
            bNew.Width = 30;
            bNew.ActionClick += BNew_ActionClick;
            Form.dgvMaterialStrict.Columns.Add(bNew);
        }

        private void CancelForm(object sender, EventArgs e)
        {
            // On a dialog shown modally, setting DialogResult closes it; Cancel skips both
            // validation steps.
            Form.DialogResult = DialogResult.Cancel;
        }

        private void ValidateForm(object sender, EventArgs e)
        {
            // Form.Validate runs first so a pending cell edit is committed before manager.Validate
            // checks the list; if either returns false the dialog stays open.
            if (Form.Validate())
            {
                if (manager.Validate())
                {
                    Form.DialogResult = DialogResult.OK;
                }
            }
        }

        private void BNew_ActionClick(object sender, DataGridViewCellEventArgs e)
        {
            // The button column raises ActionClick with the clicked row index; rows not bound to a
            // Material_Strict item add nothing.
            var strictMaterialRow = Form.dgvMaterialStrict.Rows[e.RowIndex].DataBoundItem as Material_Strict;
            if (strictMaterialRow != null)
            {
                // What Add creates from the clicked item is decided by MaterialStrictManager.
                manager.Add(strictMaterialRow);
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Binding happens on Load, after the constructor has added the columns;
            // AutoGenerateColumns is false, so only those columns are shown.
            Form.dgvMaterialStrict.DataSource = manager.MaterialStrictList;
        }

        private void dgvMaterialStrict_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The material column holds a material code; the cell shows that material's name
            // instead.
            if (e.ColumnIndex >= 0 && Form.dgvMaterialStrict.Columns[e.ColumnIndex].Name == nameof(Material_Strict.MAT_ID))
            {
                // Convert.ToInt32 returns 0 for a null value and throws if the value cannot be
                // converted to an integer.
                var row = manager.MaterialTable.FindPrimaryKey(Convert.ToInt32(e.Value));
                // A null cell value becomes code 0, so it shows a name only if the table holds a
                // material with key 0.
                if (row != null)
                {
                    e.Value = row.MAT_NAM;
                    e.FormattingApplied = true;
                }
                else
                {
                    // An unknown code shows an empty cell, and because FormattingApplied stays
                    // false the grid still applies its own formatting to the empty value.
                    e.Value = string.Empty;
                }
            }

        }
        #endregion

        #region IFormManager implementation
        /// <summary>
        /// The base handlers are attached first, then Load, CellFormatting and the two button
        /// clicks.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.Load += OnFormLoad;
            Form.dgvMaterialStrict.CellFormatting += dgvMaterialStrict_CellFormatting;
            Form.btnOK.Click += ValidateForm;
            Form.btnCancel.Click += CancelForm;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Detaches the same four handlers that HandleEvents attaches.
            Form.btnCancel.Click -= CancelForm;
            Form.btnOK.Click -= ValidateForm;
            Form.Load -= OnFormLoad;
            Form.dgvMaterialStrict.CellFormatting -= dgvMaterialStrict_CellFormatting;
        }

        #endregion
    }
}
