using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    public class QatCustomizePanel : global::DevComponents.DotNetBar.Ribbon.QatCustomizePanel
    {

        private System.ComponentModel.IContainer components;
        #region Constructor Destructor
        public QatCustomizePanel()
        {
            InitializeComponent();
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
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QatCustomizePanel));
            this.SuspendLayout();
            // 
            // buttonAddToQat
            // 
            this.buttonAddToQat.Image = ((global::System.Drawing.Image)(resources.GetObject("buttonAddToQat.Image")));
            this.buttonAddToQat.Location = new System.Drawing.Point(201, 108);
            this.buttonAddToQat.Size = new System.Drawing.Size(45, 53);
            this.buttonAddToQat.Text = "";
            this.buttonAddToQat.Tooltip = "Add command to Quick Access Toolbar";
            // 
            // buttonRemoveFromQat
            // 
            this.buttonRemoveFromQat.Image = ((global::System.Drawing.Image)(resources.GetObject("buttonRemoveFromQat.Image")));
            this.buttonRemoveFromQat.Location = new System.Drawing.Point(201, 186);
            this.buttonRemoveFromQat.Size = new System.Drawing.Size(45, 53);
            this.buttonRemoveFromQat.Text = "";
            this.buttonRemoveFromQat.Tooltip = "Remove command from Quick Access Toolbar";
            // 
            // labelCategories
            // 
            this.labelCategories.Size = new System.Drawing.Size(0, 13);
            this.labelCategories.Text = "";
            // 
            // itemPanelCommands
            // 
            this.itemPanelCommands.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelCommands.BackgroundStyle.Class = "TabStripItemPanel";
            // 
            // itemPanelQat
            // 
            this.itemPanelQat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelQat.BackgroundStyle.Class = "TabStripItemPanel";
            // 
            // checkQatBelowRibbon
            // 
            this.checkQatBelowRibbon.Text = "";
            this.checkQatBelowRibbon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // QatCustomizePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "";
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
