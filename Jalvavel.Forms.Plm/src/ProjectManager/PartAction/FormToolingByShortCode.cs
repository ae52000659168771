/*
 * Dialog layout for picking one column from a drop-down list and optionally defining a separator.
 * Values, persistence and event handling are supplied by FormToolingByShortCodeManager, which
 * reads and writes these controls.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormToolingByShortCode : Jalvavel.Forms.FormBaseDialog
    {
        #region Constructor

        public FormToolingByShortCode()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region IDisposable

        private System.ComponentModel.IContainer components;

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

        #endregion IDisposable

        #region Designer

        protected internal ButtonItem btnOk;
        protected internal ButtonItem btnCancel;
        internal DevComponents.DotNetBar.LabelX lblColumn;
        internal ElnoRa.SpComboBox cbColumn;
        internal ElnoRa.SPTextBox tbSeparator;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbSeparator;

        /// <summary>
        /// The combo is a DropDownList, so only listed entries can be chosen. The OK and Cancel
        /// buttons are added to the inherited stateBar below the main panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormToolingByShortCode));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lblColumn = new DevComponents.DotNetBar.LabelX();
            this.cbColumn = new ElnoRa.SpComboBox();
            this.chbSeparator = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbSeparator = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.tbSeparator);
            this.pnlPrincipal.Controls.Add(this.chbSeparator);
            this.pnlPrincipal.Controls.Add(this.cbColumn);
            this.pnlPrincipal.Controls.Add(this.lblColumn);
            this.pnlPrincipal.Size = new System.Drawing.Size(285, 119);
            this.pnlPrincipal.TabIndex = 0;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // stateBar
            //
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnOk, this.btnCancel });
            this.stateBar.Location = new System.Drawing.Point(0, 119);
            this.stateBar.Size = new System.Drawing.Size(285, 42);
            //
            // btnOk
            //
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            //
            // lblColumn
            //
            this.lblColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblColumn.Location = new System.Drawing.Point(12, 30);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.PaddingLeft = 5;
            this.lblColumn.Size = new System.Drawing.Size(112, 23);
            this.lblColumn.TabIndex = 5;
            this.lblColumn.Text = "#ColumnToAdd";
            //
            // cbColumn
            //
            this.cbColumn.DisplayMember = "Text";
            this.cbColumn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumn.ForeColor = System.Drawing.Color.Black;
            this.cbColumn.FormattingEnabled = true;
            this.cbColumn.ItemHeight = 15;
            this.cbColumn.Location = new System.Drawing.Point(121, 33);
            this.cbColumn.Name = "cbColumn";
            this.cbColumn.Size = new System.Drawing.Size(140, 21);
            this.cbColumn.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbColumn.TabIndex = 1;
            //
            // chbSeparator
            //
            this.chbSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSeparator.Location = new System.Drawing.Point(12, 61);
            this.chbSeparator.Name = "chbSeparator";
            this.chbSeparator.Size = new System.Drawing.Size(195, 23);
            this.chbSeparator.TabIndex = 2;
            this.chbSeparator.Text = "#DefineSeparator";
            //
            // tbSeparator
            //
            this.tbSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSeparator.Border.Class = "TextBoxBorder";
            this.tbSeparator.DisabledBackColor = System.Drawing.Color.White;
            this.tbSeparator.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSeparator.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbSeparator.FocusHighlightEnabled = true;
            this.tbSeparator.Location = new System.Drawing.Point(121, 88);
            this.tbSeparator.Name = "tbSeparator";
            this.tbSeparator.Size = new System.Drawing.Size(31, 20);
            this.tbSeparator.TabIndex = 3;
            //
            // FormToolingByShortCode
            //
            this.ClientSize = new System.Drawing.Size(285, 161);
            this.DoubleBuffered = true;
            this.HelpId = 264;
            this.Name = "FormToolingByShortCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "#OptimizeProposition";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
