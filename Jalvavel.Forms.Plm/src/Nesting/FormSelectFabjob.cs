/*
 * Builds a small dialog with one database search box over plm.v_list_fabjob, which shows
 * ref_business and is keyed by tid_fabjob, plus OK and Cancel buttons in the state bar; the query
 * is left null here for the caller to set.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using Jalvavel.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormSelectFabjob : FormBaseDialog
    {
        #region Constructeurs

        public FormSelectFabjob()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Méthodes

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectFabjob));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dbstbFabJob = new ElnoRa.Data.DBSearchTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 86);
            // 
            // pnlPrincipal 
            // 
            this.pnlPrincipal.Controls.Add(this.dbstbFabJob);
            this.pnlPrincipal.Size = new System.Drawing.Size(359, 86);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOKSFJ";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancelSfJ";
            this.btnCancel.Text = "Cancel";
            // 
            // dbstbFabJob
            // 
            this.dbstbFabJob.AffichageIcone = true;
            this.dbstbFabJob.AllowDBNull = true;
            this.dbstbFabJob.AllowManualBackColor = false;
            this.dbstbFabJob.AutoCreation = false;
            this.dbstbFabJob.bConfirmeCreation = true;
            this.dbstbFabJob.Champ = "ref_business";
            this.dbstbFabJob.ChampCle = "tid_fabjob";
            this.dbstbFabJob.ChampDefaultSort = null;
            this.dbstbFabJob.ForbiddenChar = null;
            this.dbstbFabJob.GetValRequete = false;
            this.dbstbFabJob.HasEmptyRow = false;
            this.dbstbFabJob.Location = new System.Drawing.Point(35, 33);
            this.dbstbFabJob.MandatoryField = false;
            this.dbstbFabJob.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbFabJob.MaxLength = 32767;
            this.dbstbFabJob.ModeRequete = true;
            this.dbstbFabJob.Name = "dbstbFabJob";
            this.dbstbFabJob.ReadOnly = false;
            this.dbstbFabJob.Requete = null;
            this.dbstbFabJob.SelectionLength = 0;
            this.dbstbFabJob.SelectionStart = 0;
            this.dbstbFabJob.SelectProfileAuto = false;
            this.dbstbFabJob.Size = new System.Drawing.Size(291, 20);
            this.dbstbFabJob.TabIndex = 0;
            this.dbstbFabJob.Table = "plm.v_list_fabjob";
            this.dbstbFabJob.Titre = "Fabjob selection";
            // 
            // FormSelectFabJob
            // 
            this.ClientSize = new System.Drawing.Size(359, 128);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSelectFabJob";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fabjob selection";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private IContainer components;

        internal ButtonItem btnCancel;

        internal ButtonItem btnOk;

        /// <summary>
        /// Its integer key value is what the manager reads to enable OK and to pick the result.
        /// </summary>
        internal DBSearchTextBox dbstbFabJob;
    }
}
