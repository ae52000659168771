// The dimensioning options dialog FormDimensioningOptions (in no part), written from its manager FormDimensioningOptionManager:
// a tab for the 3D dimensioning options (169's DimensioningOptions panel) and a tab for the shop-drawing (2D) options
// (ShopDrawingOptionsControl), which the manager shows only once it loads them, with OK/Cancel in the state bar.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Dimensioning
{
    public class FormDimensioningOptions : FormBaseDialog
    {
        private IContainer components;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal SuperTabControl superTabControl;
        internal SuperTabItem superTabItem3D;
        internal SuperTabItem superTabItem2D;
        internal ElnoRa.Graphics.Dimensioning.DimensioningOptions dimensioningOptions3D;
        internal ShopDrawingOptionsControl shopDrawingOptions;

        public FormDimensioningOptions()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnOk = new ButtonItem { Name = "btnOk", Text = "Ok", ButtonStyle = eButtonStyle.ImageAndText, ItemAlignment = eItemAlignment.Far };
            this.btnCancel = new ButtonItem { Name = "btnCancel", Text = "Cancel", ButtonStyle = eButtonStyle.ImageAndText, ItemAlignment = eItemAlignment.Far };
            this.dimensioningOptions3D = new ElnoRa.Graphics.Dimensioning.DimensioningOptions { Name = "dimensioningOptions3D", Dock = DockStyle.Fill };
            this.shopDrawingOptions = new ShopDrawingOptionsControl { Dock = DockStyle.Fill };
            var panel3D = new SuperTabControlPanel { Dock = DockStyle.Fill };
            var panel2D = new SuperTabControlPanel { Dock = DockStyle.Fill };
            panel3D.Controls.Add(this.dimensioningOptions3D);
            panel2D.Controls.Add(this.shopDrawingOptions);
            this.superTabItem3D = new SuperTabItem { Name = "superTabItem3D", Text = "3D", AttachedControl = panel3D };
            this.superTabItem2D = new SuperTabItem { Name = "superTabItem2D", Text = "2D", AttachedControl = panel2D };
            this.superTabControl = new SuperTabControl { Name = "superTabControl", Dock = DockStyle.Fill };
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            this.superTabControl.Controls.Add(panel3D);
            this.superTabControl.Controls.Add(panel2D);
            this.superTabControl.Tabs.Add(this.superTabItem3D);
            this.superTabControl.Tabs.Add(this.superTabItem2D);
            this.superTabControl.SelectedTab = this.superTabItem3D;
            this.stateBar.Items.AddRange(new BaseItem[] { this.btnOk, this.btnCancel });
            this.pnlPrincipal.Controls.Add(this.superTabControl);
            this.ClientSize = new Size(640, 480);
            this.Name = "FormDimensioningOptions";
            this.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
