using Controls = ElnoRa;
using Core = ValvoNia;
namespace Jalvavel.Interfaces.Feedback.TALLALOR
{
    partial class FormImportOptions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal ElnoRa.Data.DBSearchTextBox dbstbWs;
        internal DevComponents.DotNetBar.LabelX lblUserName;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal Core.UI.SpTextBox tbLastId;
        internal DevComponents.DotNetBar.ButtonX btnReset;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dbstbWs = new Controls.Data.DBSearchTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblUserName = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbLastId = new Core.UI.SpTextBox();
            this.btnReset = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 77);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dbstbWs);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.lblUserName);
            this.pnlPrincipal.Controls.Add(this.btnReset);
            this.pnlPrincipal.Controls.Add(this.tbLastId);
            this.pnlPrincipal.Size = new System.Drawing.Size(359, 77);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dbstbWs
            // 
            this.dbstbWs.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "WsName", true));
            this.dbstbWs.ForbiddenChar = null;
            this.dbstbWs.GetValRequete = false;
            this.dbstbWs.HasEmptyRow = false;
            this.dbstbWs.SelectionLength = 0;
            this.dbstbWs.SelectionStart = 0;
            this.dbstbWs.SelectProfileAuto = false;
            this.dbstbWs.Size = new System.Drawing.Size(243, 20);
            this.dbstbWs.AffichageIcone = true;
            this.dbstbWs.AllowDBNull = true;
            this.dbstbWs.AllowManualBackColor = false;
            this.dbstbWs.AutoCreation = false;
            this.dbstbWs.bConfirmeCreation = true;
            this.dbstbWs.Champ = "WS_NAME";
            this.dbstbWs.ChampCle = "WS_ID";
            this.dbstbWs.ChampDefaultSort = null;
            this.dbstbWs.Location = new System.Drawing.Point(107, 9);
            this.dbstbWs.MandatoryField = false;
            this.dbstbWs.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbWs.MaxLength = 32767;
            this.dbstbWs.ModeRequete = false;
            this.dbstbWs.Name = "dbstbWs";
            this.dbstbWs.ReadOnly = false;
            this.dbstbWs.Requete = null;
            this.dbstbWs.TabIndex = 23;
            this.dbstbWs.Table = "PLM_WS";
            this.dbstbWs.Titre = null;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // lblUserName
            // 
            // 
            // 
            // 
            this.lblUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Location = new System.Drawing.Point(12, 11);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(86, 18);
            this.lblUserName.TabIndex = 22;
            this.lblUserName.Text = "Workstation :";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Location = new System.Drawing.Point(12, 44);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(86, 18);
            this.labelX1.TabIndex = 24;
            this.labelX1.Text = "LastIndex :";
            // 
            // tbLastId
            // 
            this.tbLastId.DisabledBackColor = System.Drawing.Color.White;
            this.tbLastId.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbLastId.FocusHighlightEnabled = true;
            this.tbLastId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLastId.Location = new System.Drawing.Point(107, 42);
            this.tbLastId.Name = "tbLastId";
            this.tbLastId.PreventEnterBeep = true;
            this.tbLastId.ReadOnly = true;
            this.tbLastId.Size = new System.Drawing.Size(150, 20);
            this.tbLastId.TabIndex = 25;
            this.tbLastId.Border.Class = "TextBoxBorder";
            this.tbLastId.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnReset.Location = new System.Drawing.Point(260, 42);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(90, 20);
            this.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnReset.TabIndex = 26;
            this.btnReset.Text = "Reset";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(359, 119);
            this.Name = "FormImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
