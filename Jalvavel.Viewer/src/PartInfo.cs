// PartInfo, the viewer's panel of the selected part's properties: no part holds it, so it is written from its
// manager's uses (SelbeRelViewerManager: SelectedPart).
using ValvoNia.UI;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;

namespace Jalvavel.Viewer
{
    /// <summary>
    /// Shows the properties of SelectedPart in a property grid; null empties it.
    /// </summary>
    public class PartInfo : SpUserControl
    {
        private Part selectedPart;

        public Part SelectedPart
        {
            get { return selectedPart; }
            set
            {
                selectedPart = value;
                propertyGrid.SelectedObject = value;
            }
        }

        public PartInfo()
        {
            InitializeComponents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.AdvPropertyGrid propertyGrid;

        private void InitializeComponents()
        {
            this.propertyGrid = new DevComponents.DotNetBar.AdvPropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(250, 375);
            this.propertyGrid.TabIndex = 0;
            // 
            // PartInfo
            // 
            this.Controls.Add(this.propertyGrid);
            this.Name = "PartInfo";
            this.Size = new System.Drawing.Size(250, 375);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
