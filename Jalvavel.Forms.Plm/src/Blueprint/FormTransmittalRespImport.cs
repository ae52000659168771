/*
 * Builds a dialog whose multi-file selector fills the client area above a bottom status bar
 * holding OK and Cancel buttons.
 */
namespace Jalvavel.Forms.Plm.Blueprint
{
    using DevComponents.DotNetBar;
    using System.ComponentModel;
    using ValvoNia.UI;

    public class FormTransmittalRespImport : SpOffice2007Form
    {
        private IContainer components;
        internal Bar bar1;
        internal ItemContainer icDeleteFiles;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal ElnoRa.FileSelectorControl fileSelector;

        public FormTransmittalRespImport()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adding the selector before the bar makes docking place the bar first, so the selector
        /// fills only the space above it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransmittalRespImport));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.icDeleteFiles = new DevComponents.DotNetBar.ItemContainer();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.fileSelector = new ElnoRa.FileSelectorControl();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(592, 44);
            this.bar1.Stretch = true;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icDeleteFiles,
            this.btnOk,
            this.btnCancel});

            this.bar1.Location = new System.Drawing.Point(0, 394);
            this.bar1.Name = "bar1";
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 11;
            this.bar1.TabStop = false;
            
            this.icDeleteFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icDeleteFiles.Name = "icDeleteFiles";
            this.icDeleteFiles.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icDeleteFiles.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icDeleteFiles.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

            this.fileSelector.IncludeBaseFileNames = null;
            this.fileSelector.Location = new System.Drawing.Point(0, 0);
            this.fileSelector.Size = new System.Drawing.Size(592, 394);
            this.fileSelector.TabIndex = 12;
            this.fileSelector.PathList = null;
            this.fileSelector.DefaultCheck = true;
            this.fileSelector.SingleFile = false;
            this.fileSelector.BackColor = System.Drawing.SystemColors.Control;
            this.fileSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileSelector.Name = "fileSelector1";
            
            this.bar1.Text = "bar1";
            
            this.bar1.Font = new System.Drawing.Font("Arial", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            
            this.DoubleBuffered = true;
            this.ClientSize = new System.Drawing.Size(592, 438);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormTransmittalRespImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.Text = "Import response from client from a TTL ZIP file";
            this.Controls.Add(this.fileSelector);
            this.Controls.Add(this.bar1);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
