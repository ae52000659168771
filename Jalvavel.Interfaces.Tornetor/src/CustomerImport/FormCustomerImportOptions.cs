/*
 * Lays out a WinForms options dialog on top of the base import-options form. It holds an ODBC
 * connection textbox and a multiline query textbox, both bound through bsOptions to OdbcConnection
 * and OdbcQuery, plus Reset and Import buttons that FormCustomerImportOptionsManager wires up.
 */
using System.Windows.Forms;
using System.Drawing;

using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data;

namespace Jalvavel.Interfaces.Tornetor.CustomerImport
{
    public class FormCustomerImportOptions : FormBaseImportOptions
    {
        // Fields
        private System.ComponentModel.IContainer components;

    // Constructors
        public FormCustomerImportOptions()
        {
            InitializeComponent();
        }

    // Methods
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

        /// <summary>
        /// bsOptions is given the CustomerImportOptions type here, which supplies the binding
        /// schema only; the manager later swaps in a real instance as the data source.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOdbc = new DevComponents.DotNetBar.LabelX();
            this.tbOdbc = new ValvoNia.UI.SpTextBox();
            this.btnReset = new DevComponents.DotNetBar.ButtonX();
            this.btnImport = new DevComponents.DotNetBar.ButtonX();
            this.bsOptions = new System.Windows.Forms.BindingSource();
            this.lblOdbcQuery = new DevComponents.DotNetBar.LabelX();
            this.tbOdbcQuery = new ValvoNia.UI.SpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            //
            // stateBar
            //
            this.stateBar.Location = new System.Drawing.Point(0, 323);
            this.stateBar.Size = new System.Drawing.Size(505, 42);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.btnImport);
            this.pnlPrincipal.Controls.Add(this.btnReset);
            this.pnlPrincipal.Controls.Add(this.tbOdbcQuery);
            this.pnlPrincipal.Controls.Add(this.lblOdbcQuery);
            this.pnlPrincipal.Controls.Add(this.lblOdbc);
            this.pnlPrincipal.Controls.Add(this.tbOdbc);
            this.pnlPrincipal.Size = new System.Drawing.Size(505, 323);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            //
            // lblOdbc
            //
            this.lblOdbc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOdbc.Location = new System.Drawing.Point(12, 12);
            this.lblOdbc.Name = "lblOdbc";
            this.lblOdbc.Size = new System.Drawing.Size(75, 23);
            this.lblOdbc.TabIndex = 8;
            this.lblOdbc.Text = "Odbc :";
            //
            // tbOdbc
            //
            this.tbOdbc.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "OdbcConnection", true));
            this.tbOdbc.Border.Class = "TextBoxBorder";
            this.tbOdbc.DisabledBackColor = System.Drawing.Color.White;
            this.tbOdbc.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOdbc.FocusHighlightEnabled = true;
            this.tbOdbc.Location = new System.Drawing.Point(100, 15);
            this.tbOdbc.Name = "tbOdbc";
            this.tbOdbc.PreventEnterBeep = true;
            this.tbOdbc.Size = new System.Drawing.Size(396, 20);
            this.tbOdbc.TabIndex = 9;
            this.tbOdbc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOdbc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            //
            // btnReset
            //
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnReset.Location = new System.Drawing.Point(100, 289);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(396, 23);
            this.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnReset.TabIndex = 12;
            this.btnReset.Text = "Reset";
            //
            // btnImport
            //
            this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImport.AutoCheckOnClick = true;
            this.btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnImport.Location = new System.Drawing.Point(12, 290);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 22);
            this.btnImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "Import";
            //
            // bsOptions
            //
            this.bsOptions.DataSource = typeof(CustomerImportOptions);
            //
            // lblOdbcQuery
            //
            this.lblOdbcQuery.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOdbcQuery.Location = new System.Drawing.Point(12, 53);
            this.lblOdbcQuery.Name = "lblOdbcQuery";
            this.lblOdbcQuery.Size = new System.Drawing.Size(75, 23);
            this.lblOdbcQuery.TabIndex = 10;
            this.lblOdbcQuery.Text = "Odbc Query :";
            //
            // tbOdbcQuery
            //
            this.tbOdbcQuery.AcceptsReturn = true;
            this.tbOdbcQuery.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "OdbcQuery", true));
            this.tbOdbcQuery.Border.Class = "TextBoxBorder";
            this.tbOdbcQuery.DisabledBackColor = System.Drawing.Color.White;
            this.tbOdbcQuery.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOdbcQuery.FocusHighlightEnabled = true;
            this.tbOdbcQuery.Location = new System.Drawing.Point(100, 53);
            this.tbOdbcQuery.Multiline = true;
            this.tbOdbcQuery.Name = "tbOdbcQuery";
            this.tbOdbcQuery.PreventEnterBeep = true;
            this.tbOdbcQuery.Size = new System.Drawing.Size(396, 230);
            this.tbOdbcQuery.TabIndex = 11;
            this.tbOdbcQuery.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOdbcQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            //
            // FormCustomerImportOptions
            //
            this.ClientSize = new System.Drawing.Size(505, 365);
            this.Name = "FormCustomerImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        // Fields
        internal DevComponents.DotNetBar.LabelX lblOdbc;
        internal ValvoNia.UI.SpTextBox tbOdbc;
        internal ValvoNia.UI.SpTextBox tbOdbcQuery;
        internal DevComponents.DotNetBar.LabelX lblOdbcQuery;
        internal BindingSource bsOptions;
        internal DevComponents.DotNetBar.ButtonX btnReset;
        public DevComponents.DotNetBar.ButtonX btnImport;
    }
}
