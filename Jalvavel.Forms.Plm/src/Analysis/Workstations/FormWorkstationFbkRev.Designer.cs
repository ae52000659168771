using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    partial class FormWorkstationFbkRev
    {
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkstationFbkRev));
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // FormWorkstationFbkRev
            // 
            this.ClientSize = new System.Drawing.Size(697, 278);
            this.Name = "FormWorkstationFbkRev";
            this.Text = "LiqueurRev";
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
            this.DoubleBuffered = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.HelpId = 243;
        }
    }

    public sealed class FormWorkstationFbkRevManager : FormHistoManager<FormWorkstationFbkRev>
    {
        public FormWorkstationFbkRevManager(NormeLin.Tbl_Histo_Rev.IHistoRow row)
             :base(row)
        {
        }

        protected override void AddColumns(System.Windows.Forms.DataGridViewColumnCollection columns)
        {
            var colWS = SP_DataGridViewColumn.AddTextBoxColumn("Key_Workstation", "A");
            var colWsTxt = SP_DataGridViewColumn.AddTextBoxColumn("NameWs", "A");
            var colTime = new ElnoRa.LongTimeSpanEditColumn();

            columns.Add(colWS);
            columns.Add(colWsTxt);
            columns.Add(colTime);

            colTime.CellValueType = ElnoRa.ValueType.DateTime;
            colTime.ReadOnly = false;

            colTime.DataPropertyName = "Feedback";
            colTime.HeaderText = ValvoNia.Base.Traduction.TradWord("Timestamp");
            colTime.Name = "Feedback";
        }
    }
}
