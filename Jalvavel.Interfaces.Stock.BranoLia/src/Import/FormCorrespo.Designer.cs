namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public class FormCorrespo : Jalvavel.Forms.FormBase
    {
        public FormCorrespo()
        {
            InitializeComponent();
        }

        #region Composants Windows Form

        //La méthode substituée supprime la liste des composants.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCorrespo));
            ribbon = new DevComponents.DotNetBar.Bar();
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            panelBackground = new DevComponents.DotNetBar.PanelEx();
            dgvCorrespo = new ElnoRa.SP_DataGridView();
            bsCorrespo = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)ribbon).BeginInit();
            ((System.Windows.Forms.Control)panelBackground).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvCorrespo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsCorrespo).BeginInit();

            ((System.Windows.Forms.Control)this).SuspendLayout();

            ribbon.AntiAlias = true;
            ribbon.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            ((System.Windows.Forms.Control)ribbon).Dock = System.Windows.Forms.DockStyle.Bottom;
            ((System.Windows.Forms.Control)ribbon).Font = new System.Drawing.Font("Segoe UI", 9f);
            ribbon.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            ribbon.Location = new System.Drawing.Point(0, 512);
            ((System.Windows.Forms.Control)ribbon).Name = "ribbon";

            ribbon.RoundCorners = false;
            ((System.Windows.Forms.Control)ribbon).Size = new System.Drawing.Size(622, 42);
            ribbon.Stretch = true;
            ribbon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbon.TabIndex = 8;
            ribbon.TabStop = false;
            ((System.Windows.Forms.Control)ribbon).Text = "Ribbon1";

            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = (System.Drawing.Icon)resources.GetObject("btnOk.Icon");
            ((DevComponents.DotNetBar.BaseItem)btnOk).ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            ((DevComponents.DotNetBar.BaseItem)btnOk).Name = "btnOk";
            ((DevComponents.DotNetBar.BaseItem)btnOk).Text = "OK";
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
            ((DevComponents.DotNetBar.BaseItem)btnCancel).ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            ((DevComponents.DotNetBar.BaseItem)btnCancel).Name = "btnCancel";
            ((DevComponents.DotNetBar.BaseItem)btnCancel).Text = "Cancel";

            panelBackground.CanvasColor = System.Drawing.SystemColors.Control;
            panelBackground.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ((System.Windows.Forms.Control)panelBackground).Controls.Add(dgvCorrespo);
            panelBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)panelBackground).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)panelBackground).Name = "panelBackground";

            ((System.Windows.Forms.Control)panelBackground).Size = new System.Drawing.Size(622, 512);
            panelBackground.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelBackground.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelBackground.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelBackground.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelBackground.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelBackground.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelBackground.Style.GradientAngle = 90;
            ((System.Windows.Forms.Control)panelBackground).TabIndex = 9;

            dgvCorrespo.AllowUserToAddRows = false;
            dgvCorrespo.AllowUserToChangeEditGrid = true;
            dgvCorrespo.AllowUserToDeleteRows = true;
            dgvCorrespo.AllowUserToResizeColumns = true;
            dgvCorrespo.AllowUserToResizeRows = false;
            dgvCorrespo.AutoGenerateColumns = false;
            dgvCorrespo.BackgroundColor = System.Drawing.Color.White;
            dgvCorrespo.CanEditGrid = true;
            dgvCorrespo.CanShowToolBar = true;
            dgvCorrespo.ColumnHeaderVisible = true;

            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvCorrespo.DefaultCellStyle = dataGridViewCellStyle1;
            dgvCorrespo.DataMember = "";
            dgvCorrespo.DataSource = null;
            ((System.Windows.Forms.Control)dgvCorrespo).Dock = System.Windows.Forms.DockStyle.Fill;
            dgvCorrespo.EditGrid = false;
            dgvCorrespo.EnableButtonNewInBar = true;
            dgvCorrespo.EnableButtonSupprInBar = true;
            dgvCorrespo.EnableWaitAnim = false;
            dgvCorrespo.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            ((System.Windows.Forms.Control)dgvCorrespo).Location = new System.Drawing.Point(0, 0);
            dgvCorrespo.MultiSelect = false;
            ((System.Windows.Forms.Control)dgvCorrespo).Name = "dgvCorrespo";
            dgvCorrespo.RowHeadersVisible = true;
            dgvCorrespo.SaveConfig = true;
            dgvCorrespo.ShowColumnContextMenu = true;
            dgvCorrespo.ShowToolBar = false;
            ((System.Windows.Forms.Control)dgvCorrespo).Size = new System.Drawing.Size(622, 512);
            dgvCorrespo.SortString = null;
            dgvCorrespo.SupportFiltering = false;
            ((System.Windows.Forms.Control)dgvCorrespo).TabIndex = 0;
            dgvCorrespo.VirtualMode = false;

            HelpId = 169;
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            ((System.Windows.Forms.Control)this).Name = "FormCorrespo";
            base.ShowInTaskbar = false;
            base.Sizable = false;
            ((System.Windows.Forms.Form)this).StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            ((System.Windows.Forms.Control)this).Controls.Add(panelBackground);
            ((System.Windows.Forms.Control)this).Controls.Add(ribbon);
            base.ButtonCloseEnabled = false;
            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(622, 554);
            this.DoubleBuffered = true;
            ((System.Windows.Forms.Control)this).Text = "Correspondances";
            ((System.ComponentModel.ISupportInitialize)ribbon).EndInit();
            ((System.Windows.Forms.Control)panelBackground).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvCorrespo).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsCorrespo).EndInit();
            ((System.Windows.Forms.Control)this).ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar ribbon;
        internal ElnoRa.SP_DataGridView dgvCorrespo;
        internal System.Windows.Forms.BindingSource bsCorrespo;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.PanelEx panelBackground;

        #endregion
    }
}
