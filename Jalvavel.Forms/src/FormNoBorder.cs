/*
 * A borderless OK/Cancel dialog that builds two DotNetBar buttons, puts them in the inherited
 * barStatus, and maps their clicks to DialogResult OK or Cancel, which closes a form shown with
 * ShowDialog. Enter and Escape are routed to the same buttons through RaiseClick, so keyboard and
 * mouse follow one path. At run time, the button captions and the title go through
 * Traduction.TradWord when the form is first shown. Subclasses can override the two click handlers
 * to change what confirming or cancelling does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;

namespace Jalvavel.Forms
{
    public class FormNoBorder : FormBaseDialogNoBorder
    {
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker m_oWorker;
        /// <summary>
        /// Public, so code outside the form can change these buttons, but only after the
        /// constructor has created them.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem btnCancel;
        public DevComponents.DotNetBar.ButtonItem btnOk;

        public FormNoBorder()
        {
            // OnKeyDown and OnShown dereference btnOk and btnCancel, so they must be created here
            // first.
            InitializeComponents();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            {
                #region Action
                // KeyData includes modifier keys, so only a bare Enter or Escape matches;
                // Ctrl+Enter, for example, falls through and does nothing.
                if( e.KeyData == Keys.Return ) 
                {
                    // RaiseClick fires the Click event, so BtnOkClick, or an override of it, runs
                    // just as it would for a mouse click.
                    btnOk.RaiseClick();
                }
                else if ( e.KeyData == Keys.Escape ) //关闭窗口
                {
                    btnCancel.RaiseClick();
                }
                #endregion
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Only at run time; in the designer, the captions stay as typed.
            if (this.DesignMode == false)
            {
                #region 多语言
                // Done at Shown rather than in the constructor, so captions set after construction
                // are translated too; Shown is raised only on first display, so no text is
                // translated twice.
                btnOk.Text= Traduction.TradWord(btnOk.Text);
                Title = Traduction.TradWord(Title);
                btnCancel.Text= Traduction.TradWord(btnCancel.Text);
                #endregion
            }
        }
        /// <summary>
        /// Virtual: an override that doesn't call base leaves DialogResult unset, so the dialog
        /// stays open.
        /// </summary>
        protected virtual void BtnOkClick(object sender, EventArgs e)
        {
            // For a modal form, any value other than None closes it, and ShowDialog returns that
            // value.
            DialogResult = DialogResult.OK;
        }

        protected virtual void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form's resources are always released, whether or not disposing is true.
            base.Dispose( disposing );
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponents()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNoBorder));
            this.m_oWorker = new System.ComponentModel.BackgroundWorker();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
            // Layout is suspended while the items are configured, and resumed at the end.
            this.SuspendLayout();
            // 
            // m_oWorker
            // 
            this.m_oWorker.WorkerReportsProgress = true;
            this.m_oWorker.WorkerSupportsCancellation = true;
            // 
            // btnOk
            //
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            // Far alignment places the button at the far end of the bar.
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // FrmTask
            // 
            this.ClientSize = new System.Drawing.Size(301, 150);
            this.Name = "FrmTask";
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // The order in this array sets the order of the items in the bar, with btnOk ahead of
            // btnCancel.
            this.barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
            // False applies the batched changes without forcing an immediate layout pass.
            this.ResumeLayout(false);

        }
    }
}
