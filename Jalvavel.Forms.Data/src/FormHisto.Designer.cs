using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using Jalvavel.Resources;

namespace Jalvavel.Forms.Data
{
    public partial class FormHisto : FormBaseDialog
    {
        private IContainer components;
        internal BindingSource bsFeedbackFbkCslHistoRevTable;
        internal ButtonItem btnOk;
        internal SP_DataGridView dgvData;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FormHisto));
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            this.components = new Container();
            this.btnOk = new ButtonItem();
            this.dgvData = new SP_DataGridView();
            this.bsFeedbackFbkCslHistoRevTable = new BindingSource(this.components);
            ((ISupportInitialize) this.stateBar).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize) this.dgvData).BeginInit();
            ((ISupportInitialize) this.bsFeedbackFbkCslHistoRevTable).BeginInit();
            base.SuspendLayout();
            //
            // btnOk
            //
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = (System.Drawing.Icon) resources.GetObject("btnOk.Icon");
            //
            // stateBar
            //
            this.stateBar.Items.AddRange(new BaseItem[] {this.btnOk});
            this.stateBar.Location = new System.Drawing.Point(0, 236);
            this.stateBar.Size = new System.Drawing.Size(697, 42);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.dgvData);
            this.pnlPrincipal.Size = new System.Drawing.Size(697, 236);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // dgvData
            //
            this.dgvData.AllowExpandButtons = false;
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToChangeEditGrid = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToOrderColumns = false;
            this.dgvData.AllowUserToResizeColumns = true;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoGenerateColumns = false;
            this.dgvData.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvData.DataSource = this.bsFeedbackFbkCslHistoRevTable;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle;
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.EditGrid = false;
            this.dgvData.EnableButtonNewInBar = false;
            this.dgvData.SaveConfig = false;
            this.dgvData.ShowColumnContextMenu = true;
            this.dgvData.ShowToolBar = true;
            this.dgvData.Size = new System.Drawing.Size(697, 236);
            this.dgvData.SortString = null;
            this.dgvData.StringAlphaNumeric = true;
            this.dgvData.SupportFiltering = false;
            this.dgvData.TabIndex = 0;
            this.dgvData.CanEditGrid = false;
            this.dgvData.CanShowToolBar = true;
            this.dgvData.ColumnHeaderVisible = true;
            this.dgvData.DataMember = "";
            this.dgvData.EnableButtonSupprInBar = false;
            this.dgvData.EnableWaitAnim = false;
            this.dgvData.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvData.Location = new System.Drawing.Point(0, 0);
            this.dgvData.Margin = new Padding(4);
            this.dgvData.MultiSelect = true;
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = true;
            this.dgvData.VirtualMode = false;
            //
            // FormHisto
            //
            this.ClientSize = new System.Drawing.Size(697, 278);
            this.DoubleBuffered = true;
            this.HelpId = 243;
            this.Name = "FormHisto";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "History";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize) this.bsFeedbackFbkCslHistoRevTable).EndInit();
            ((ISupportInitialize) this.stateBar).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize) this.dgvData).EndInit();
            this.ResumeLayout(false);
        }
    }

    public abstract class FormHistoManager<T> : FormBaseDialogManager<T> where T : FormHisto
    {
        private NormeLin.Tbl_Histo_Rev.IHistoRow _feedback;

        public FormHistoManager(NormeLin.Tbl_Histo_Rev.IHistoRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            this._feedback = row;

            //Action Column
            DataGridViewTextBoxColumn colAction = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Jalvavel.Resources.Resource.Action, Jalvavel.Resources.Resource.None);
            Form.dgvData.Columns.Add(colAction);

            this.AddColumns(this.Form.dgvData.Columns);

            // Comment
            DataGridViewTextBoxColumn colComment = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Jalvavel.Resources.Resource.Comment, Jalvavel.Resources.Resource.None);
            Form.dgvData.Columns.Add(colComment);

            // CreatedBy
            var clmnCreatedBy = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Jalvavel.Resources.Resource.Created_by,
                NormeLin.Base.Users.Users_Table.Description.Fields.USR_ID, NormeLin.Base.Users.Users_Table.Description.Fields.USR_NAM, NormeLin.Base.Users.Users_Factory.GetAll(null));
            clmnCreatedBy.DataPropertyName = NormeLin.Tbl_Histo_Rev.Tbl_Histo_Rev_Table.USR_IDC;
            Form.dgvData.Columns.Add(clmnCreatedBy);
        }

        protected abstract void AddColumns(DataGridViewColumnCollection columns);

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnOk.Click += this.btnOk_Click;
            this.Form.KeyDown += this.frm_KeyDown;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnOk.Click -= this.btnOk_Click;
            this.Form.KeyDown -= this.frm_KeyDown;
        }

        public override void Load()
        {
            base.Load();

            this.Form.bsFeedbackFbkCslHistoRevTable.DataSource = this._feedback.GetHistoTableForRow();
        }

        protected override void Trad()
        {
            base.Trad();

            this.Form.Text = ValvoNia.Base.Traduction.TradWord(this.Form.Text);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOk);
            try
            {
                this.Form.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                ElnoRa.MessageBox.Show(exc);
            }
        }

        private void frm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Form.btnOk.RaiseClick();
            }
        }
    }
}
