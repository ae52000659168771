/*
 * Defines an editing window for derived forms. It has a top bar of new, delete, previous, next and
 * close buttons with Ctrl shortcuts, a main panel, a bottom status bar, a BindingSource and an
 * error provider. The members are protected internal so subclasses can bind data and wire the
 * buttons.
 */
using DevComponents.DotNetBar;


namespace Jalvavel.Forms.Data
{
    public class FormEditBindingSource : FormBase
    {
        #region Constructeur

        public FormEditBindingSource()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Evenement Shown du Form
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // The close command is turned off once the window is shown.
            CloseEnabled = false;

        }

        /// <summary>
        /// Libération des ressources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Propriétés

        private System.ComponentModel.IContainer components;
        protected internal DevComponents.DotNetBar.Bar barButton;
        protected internal ButtonItem btnPrevious;
        protected internal ButtonItem btnNew;
        protected internal ButtonItem btnDelete;
        protected internal ButtonItem btnNext;
        protected internal System.Windows.Forms.BindingSource bsFormEdit;
        protected internal ButtonItem btnClose;
        protected internal ElnoRa.ErrorProvider errorProvider;
        protected internal PanelEx pnlPrincipal;
        protected internal DevComponents.DotNetBar.Bar bar1;


        #endregion

        #region Designer

        /// <summary>
        /// bsFormEdit and errorProvider are created on components, so disposing the container
        /// releases them. pnlPrincipal is added first so it docks last and fills the space left
        /// between the two bars.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditBindingSource));
            this.barButton = new DevComponents.DotNetBar.Bar();
            this.btnNew = new ButtonItem();
            this.btnDelete = new ButtonItem();
            this.btnPrevious = new ButtonItem();
            this.btnNext = new ButtonItem();
            this.btnClose = new ButtonItem();
            this.bsFormEdit = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider = new ElnoRa.ErrorProvider(this.components);
            this.pnlPrincipal = new PanelEx();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.AntiAlias = true;
            this.barButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.barButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barButton.Items.AddRange(new BaseItem[] {
            this.btnNew,
            this.btnDelete,
            this.btnPrevious,
            this.btnNext,
            this.btnClose});
            this.barButton.ItemSpacing = 30;
            this.barButton.Location = new System.Drawing.Point(0, 0);
            this.barButton.Name = "barButton";
            this.barButton.RoundCorners = false;
            this.barButton.Size = new System.Drawing.Size(567, 41);
            this.barButton.Stretch = true;
            this.barButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.barButton.TabIndex = 0;
            this.barButton.TabStop = false;
            this.barButton.Text = "bar1";
            // 
            // btnNew
            // 
            this.btnNew.AlternateShortCutText = "Ctrl+N";
            this.btnNew.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnNew.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNew.Icon")));
            this.btnNew.Name = "btnNew";
            this.btnNew.Shortcuts.Add(eShortcut.CtrlN);
            this.btnNew.Text = "Nouveau";
            // 
            // btnDelete
            // 
            this.btnDelete.AlternateShortCutText = "Ctrl+D";
            this.btnDelete.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDelete.Icon")));
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Shortcuts.Add(eShortcut.CtrlD);
            this.btnDelete.Text = "Supprimer";
            // 
            // btnPrevious
            // 
            this.btnPrevious.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnPrevious.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPrevious.Icon")));
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Shortcuts.Add(eShortcut.CtrlLeft);
            this.btnPrevious.Text = "Précédent";
            // 
            // btnNext
            // 
            this.btnNext.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnNext.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNext.Icon")));
            this.btnNext.Name = "btnNext";
            this.btnNext.Shortcuts.Add(eShortcut.CtrlRight);
            this.btnNext.Text = "Suivant";
            // 
            // btnClose
            // 
            this.btnClose.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.Name = "btnClose";
            this.btnClose.Shortcuts.Add(eShortcut.CtrlQ);
            this.btnClose.Text = "Fermer";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(567, 316);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 1;
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BarType = eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.Location = new System.Drawing.Point(0, 357);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(567, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 2;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar2";
            // 
            // FormEditBindingSource
            // 
            this.ClientSize = new System.Drawing.Size(567, 382);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.barButton);
            this.DoubleBuffered = true;
            this.Name = "FormEditBindingSource";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edition";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
