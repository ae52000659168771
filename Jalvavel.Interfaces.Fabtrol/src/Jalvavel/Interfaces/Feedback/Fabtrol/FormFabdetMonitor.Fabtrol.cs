/*
 * Shows a caller-supplied DataTable in a read-only grid inside a dialog, with Ok and Cancel
 * buttons in the state bar. The manager builds seven text columns, binds the table, and only then
 * enables column resizing. Its Ok and Cancel handlers set the form's DialogResult and close the
 * dialog. The file also defines an export-failure exception whose title and summary text are
 * fixed.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
    public partial class FormFabdetMonitor : FormBaseDialog
    {
        private IContainer components = null;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        /// <summary>
        /// Internal so that the manager class in this file can add columns to the grid and set its
        /// DataSource.
        /// </summary>
        internal SP_DataGridViewX dgvFabdetMonitorManager;

        public FormFabdetMonitor()
        {
            this.InitializeComponent();
            // InitializeComponent never assigns Text, so the caption comes from the inherited
            // TitleForm.
            this.Text = TitleForm;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    // Runs only on the disposing path. On that path the designer container and the
                    // components it holds are released before the base form is disposed.
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The sizes fit together: the panel and the grid are 1015x514, and the state bar starts at
        /// y=514 with a height of 42, so the client height is 514 + 42 = 556. Layout stays
        /// suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFabdetMonitor));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dgvFabdetMonitorManager = new ElnoRa.SP_DataGridViewX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFabdetMonitorManager)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 514);
            this.stateBar.Size = new System.Drawing.Size(1015, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvFabdetMonitorManager);
            this.pnlPrincipal.Size = new System.Drawing.Size(1015, 514);
            // 
            // pnlPrincipal.Style
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Batal";
            // 
            // dgvFabdetMonitorManager
            // 
            this.dgvFabdetMonitorManager.AllowUserToAddRows = false;
            this.dgvFabdetMonitorManager.AllowUserToDeleteRows = false;
            this.dgvFabdetMonitorManager.AllowUserToResizeColumns = false;
            this.dgvFabdetMonitorManager.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFabdetMonitorManager.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFabdetMonitorManager.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFabdetMonitorManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFabdetMonitorManager.EnableWaitAnim = false;
            this.dgvFabdetMonitorManager.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvFabdetMonitorManager.Location = new System.Drawing.Point(0, 0);
            this.dgvFabdetMonitorManager.Name = "dgvFabdetMonitorManager";
            this.dgvFabdetMonitorManager.OverSelection = false;
            this.dgvFabdetMonitorManager.ReadOnly = true;
            this.dgvFabdetMonitorManager.Size = new System.Drawing.Size(1015, 514);
            this.dgvFabdetMonitorManager.TabIndex = 3;
            // 
            // FormFabdetMonitor
            // 
            this.ClientSize = new System.Drawing.Size(1015, 556);
            this.DoubleBuffered = true;
            this.Name = "FormFabdetMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFabdetMonitorManager)).EndInit();
            this.ResumeLayout(false);
        }
    }


    /// <summary>
    /// Wraps a FormFabdetMonitor. The columns and the bound table are set up in the constructor,
    /// and the button clicks are hooked through the base class's event methods.
    /// </summary>
    public sealed class FormFabdetMonitorManager : FormBaseDialogManager<FormFabdetMonitor>
    {
        /// <summary>
        /// The columns are created before the table is bound. Each column's DataPropertyName must
        /// match a column name in the table, or its cells stay empty.
        /// </summary>
        public FormFabdetMonitorManager(System.Data.DataTable fabdetmonitorDataTable)
        {
            //Our Datagrid View Columns
            this.CreateColumns();

            //Load our Data table
            this.form.dgvFabdetMonitorManager.DataSource = fabdetmonitorDataTable;
            // Turned on only after the columns exist and the table is bound. The designer leaves
            // column resizing off while the grid is being built.
            this.form.dgvFabdetMonitorManager.AllowUserToResizeColumns = true;
        }

        /// <summary>
        /// The handlers attached here must mirror those removed in UnhandleEvents. If one is added
        /// without being removed, a second subscription fires the click twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += this.OnOkClick;
            this.Form.btnCancel.Click += this.OnCancelClick;
        }

        protected override void UnhandleEvents()
        {
            // Removes exactly the two handlers that HandleEvents adds, so the subscriptions stay
            // balanced.
            base.UnhandleEvents();
            this.Form.btnOk.Click -= this.OnOkClick;
            this.Form.btnCancel.Click -= this.OnCancelClick;
        }

        private void CreateColumns()
        {
            // Each column uses the property name as both its DataPropertyName and its Name. Its
            // header is that name passed through TradWord. The widths add up to 50 + 6 × 120 = 770
            // pixels, which is less than the grid's 1015.
            this.form.dgvFabdetMonitorManager.Columns.Add(this.CreateTextBoxColumn("Identifiant", Core.Base.Traduction.TradWord("Identifiant"), 120));
            this.form.dgvFabdetMonitorManager.Columns.Add(this.CreateTextBoxColumn("Client", Core.Base.Traduction.TradWord("Client"), 50));
            this.form.dgvFabdetMonitorManager.Columns.Add(this.CreateTextBoxColumn("JobId", Core.Base.Traduction.TradWord("JobId"), 120));
            // The property name is spelled "Coordinrated". A column in the passed table and a
            // translation key with that exact spelling are needed for this column to fill and get
            // a header.
            this.form.dgvFabdetMonitorManager.Columns.Add(this.CreateTextBoxColumn("CoordinratedNomenclature", Core.Base.Traduction.TradWord("CoordinratedNomenclature"), 120));
            this.form.dgvFabdetMonitorManager.Columns.Add(this.CreateTextBoxColumn("CoordinatedElementId", Core.Base.Traduction.TradWord("CoordinatedElementId"), 120));
            this.form.dgvFabdetMonitorManager.Columns.Add(this.CreateTextBoxColumn("CoordinatedAssemblyName", Core.Base.Traduction.TradWord("CoordinatedAssemblyName"), 120));
            this.form.dgvFabdetMonitorManager.Columns.Add(this.CreateTextBoxColumn("CoordinatedAssemblyMark", Core.Base.Traduction.TradWord("CoordinatedAssemblyMark"), 120));
        }

        /// <summary>
        /// Every column is read-only, matching the grid's ReadOnly setting. The column Name equals
        /// the data property name so it can be looked up by that name.
        /// </summary>
        private DataGridViewTextBoxColumn CreateTextBoxColumn(string dataPropertyName, string headerText, int width)
        {
            var column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = dataPropertyName;
            column.HeaderText = headerText;
            column.Name = dataPropertyName;
            column.Width = width;
            // This also blocks editing for a single column if the grid's own ReadOnly flag is
            // later turned off.
            column.ReadOnly = true;

            return column;
        }

        #region Gestion Evenements
        /// <summary>
        /// DialogResult is set before Close so the caller reads OK once the dialog has returned.
        /// </summary>
        private void OnOkClick(object sender, EventArgs args)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void OnCancelClick(object sender, EventArgs args)
        {
            // This mirrors OnOkClick. The caller sees Cancel once the dialog returns.
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }

    /// <summary>
    /// Reports an export failure as a user-type error. The caller supplies the detail message, and
    /// the title and summary are fixed.
    /// </summary>
    public class ExportErrorException : Core.Base.Exceptions.BaseException
    {
        /// <summary>
        /// The fixed title and summary go first, then the caller's detail, tagged as a USER
        /// exception.
        /// </summary>
        public ExportErrorException(string message)
            : base(
                "Machine Export",
                "Problème lors de l'exportation de la machine",
                message,
                Core.Base.Exceptions.ExceptionType.USER)
        {
        }
    }
}
