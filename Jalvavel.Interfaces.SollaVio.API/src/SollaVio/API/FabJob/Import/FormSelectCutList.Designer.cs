namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    partial class FormSelectCutList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectCutList));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.lvCutList = new ElnoRa.SpListView();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOptions = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvCutList.WorkingArea)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lvCutList);
            this.pnlPrincipal.Size = new System.Drawing.Size(521, 427);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 427);
            this.stateBar.Size = new System.Drawing.Size(521, 42);
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel,
            this.btnOptions});
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // lvCutList
            // 
            this.lvCutList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCutList.EnableMessageOverlay = false;
            this.lvCutList.EnableWaitAnim = false;
            this.lvCutList.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvCutList.ListView.CheckBoxes = true;
            this.lvCutList.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCutList.ListView.EnableMessageOverlay = false;
            this.lvCutList.ListView.EnableWaitAnim = false;
            this.lvCutList.ListView.Location = new System.Drawing.Point(0, 1);
            this.lvCutList.ListView.MessageOverlay = "";
            this.lvCutList.ListView.Name = "listView";
            this.lvCutList.ListView.Size = new System.Drawing.Size(519, 399);
            this.lvCutList.ListView.TabIndex = 1;
            this.lvCutList.ListView.UseCompatibleStateImageBehavior = false;
            this.lvCutList.ListView.View = System.Windows.Forms.View.Details;
            this.lvCutList.Location = new System.Drawing.Point(0, 0);
            this.lvCutList.MessageOverlay = "";
            this.lvCutList.Name = "lvCutList";
            this.lvCutList.ShowInvertButton = false;
            this.lvCutList.ShowUpdateButton = false;
            this.lvCutList.Size = new System.Drawing.Size(521, 427);
            this.lvCutList.TabIndex = 1;
            // 
            // 
            // 
            this.lvCutList.WorkingArea.AntiAlias = true;
            this.lvCutList.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.lvCutList.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvCutList.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.lvCutList.WorkingArea.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lvCutList.WorkingArea.IsMaximized = false;
            this.lvCutList.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.lvCutList.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.lvCutList.WorkingArea.Name = "WorkingArea";
            this.lvCutList.WorkingArea.RoundCorners = false;
            this.lvCutList.WorkingArea.Size = new System.Drawing.Size(519, 25);
            this.lvCutList.WorkingArea.Stretch = true;
            this.lvCutList.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lvCutList.WorkingArea.TabIndex = 0;
            this.lvCutList.WorkingArea.TabStop = false;
            this.lvCutList.WorkingArea.Text = "bar1";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // btnOptions
            // 
            this.btnOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOptions.Enabled = false;
            this.btnOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOptions.Icon")));
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Text = "Options";
            // 
            // FormSelectCutList
            // 
            this.ClientSize = new System.Drawing.Size(521, 469);
            this.DoubleBuffered = true;
            this.Name = "FormSelectCutList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvCutList.WorkingArea)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal ElnoRa.SpListView lvCutList;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnOptions;
    }
}
