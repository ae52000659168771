namespace ElnoRa.Data.Alridex
{
    partial class SpWorkstationTree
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpWorkstationTree));
            this.ilWorkstationTree = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ilWorkstationTree
            // 
            this.ilWorkstationTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilWorkstationTree.ImageStream")));
            this.ilWorkstationTree.TransparentColor = System.Drawing.Color.Transparent;
            this.ilWorkstationTree.Images.SetKeyName(0, "forms_different_versions_1.png");
            // 
            // SpWorkstationTree
            // 
            this.DragDropEnabled = false;
            this.DragDropNodeCopyEnabled = false;
            this.ImageList = this.ilWorkstationTree;
            this.MultiNodeDragCountVisible = false;
            this.MultiNodeDragDropAllowed = false;
            this.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
            this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ImageList ilWorkstationTree;
    }
}
