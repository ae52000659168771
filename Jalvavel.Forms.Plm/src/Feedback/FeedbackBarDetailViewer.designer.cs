using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Windows.Forms;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using Panel = DevComponents.DotNetBar.Controls.GroupPanel;

namespace Jalvavel.Forms.Plm.Feedback {
    partial class FeedbackBarDetailViewer {

        #region Variables
        private IContainer components;
        private NodeConnector nodeConnector1;
        private ElementStyle displayElementStyle;
	private Panel gPDisplay;
        #endregion Variables

        #region Code not modified by Visual studio
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackBarDetailViewer));
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.displayElementStyle = new DevComponents.DotNetBar.ElementStyle();
            this.gPDisplay = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.adtBarDetails = new ElnoRa.SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader5 = new DevComponents.AdvTree.ColumnHeader();
            this.gPDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adtBarDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // displayElementStyle
            // 
            this.displayElementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.displayElementStyle.Name = "displayElementStyle";
            this.displayElementStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // gPDisplay
            // 
            this.gPDisplay.CanvasColor = System.Drawing.SystemColors.Control;
            this.gPDisplay.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gPDisplay.Controls.Add(this.adtBarDetails);
            this.gPDisplay.DisabledBackColor = System.Drawing.Color.Empty;
            this.gPDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gPDisplay.Location = new System.Drawing.Point(0, 10);
            this.gPDisplay.Name = "gPDisplay";
            this.gPDisplay.Padding = new System.Windows.Forms.Padding(10);
            this.gPDisplay.Size = new System.Drawing.Size(382, 140);
            this.gPDisplay.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gPDisplay.Style.BackColorGradientAngle = 90;
            this.gPDisplay.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gPDisplay.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gPDisplay.Style.BorderBottomWidth = 1;
            this.gPDisplay.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gPDisplay.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gPDisplay.Style.BorderLeftWidth = 1;
            this.gPDisplay.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gPDisplay.Style.BorderRightWidth = 1;
            this.gPDisplay.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gPDisplay.Style.BorderTopWidth = 1;
            this.gPDisplay.Style.CornerDiameter = 4;
            this.gPDisplay.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gPDisplay.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gPDisplay.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gPDisplay.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gPDisplay.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gPDisplay.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gPDisplay.TabIndex = 0;
            this.gPDisplay.Text = "Détails passage : ";
            // 
            // adtBarDetails
            // 
            this.adtBarDetails.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.adtBarDetails.AllowDrop = false;
            this.adtBarDetails.AllowExternalDrop = false;
            this.adtBarDetails.BackColor = System.Drawing.SystemColors.Window;
            this.adtBarDetails.BackgroundStyle.Class = "TreeBorderKey";
            this.adtBarDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.adtBarDetails.Columns.Add(this.columnHeader1);
            this.adtBarDetails.Columns.Add(this.columnHeader3);
            this.adtBarDetails.Columns.Add(this.columnHeader4);
            this.adtBarDetails.Columns.Add(this.columnHeader5);
            this.adtBarDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adtBarDetails.DragDropEnabled = false;
            this.adtBarDetails.DragDropNodeCopyEnabled = false;
            this.adtBarDetails.ImageList = this.imgList;
            this.adtBarDetails.LicenseKey = "<DotNetBar-License-Key>";
            this.adtBarDetails.Location = new System.Drawing.Point(10, 10);
            this.adtBarDetails.Name = "adtBarDetails";
            this.adtBarDetails.NodesConnector = this.nodeConnector1;
            this.adtBarDetails.NodeStyle = this.displayElementStyle;
            this.adtBarDetails.PathSeparator = ";";
            this.adtBarDetails.Size = new System.Drawing.Size(356, 99);
            this.adtBarDetails.Styles.Add(this.displayElementStyle);
            this.adtBarDetails.TabIndex = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.SortingEnabled = false;
            this.columnHeader1.Text = "Retour";
            this.columnHeader1.Width.Absolute = 230;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "RowHeader.bmp");
            this.imgList.Images.SetKeyName(1, "ColHeader.bmp");
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            this.columnHeader3.SortingEnabled = false;
            this.columnHeader3.Text = "Maj";
            this.columnHeader3.Width.Absolute = 55;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = "columnHeader4";
            this.columnHeader4.SortingEnabled = false;
            this.columnHeader4.Text = "T. Passé";
            this.columnHeader4.Width.Absolute = 55;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Name = "columnHeader5";
            this.columnHeader5.SortingEnabled = false;
            this.columnHeader5.Text = "Dern. Maj";
            this.columnHeader5.Width.Absolute = 55;
            // 
            // FeedbackBarDetailViewer
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gPDisplay);
            this.Name = "FeedbackBarDetailViewer";
            this.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.Size = new System.Drawing.Size(382, 150);
            this.gPDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.adtBarDetails)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Code not Modified

        #region Codes modified by Visual Studio
	    private ElnoRa.SpTreeView adtBarDetails;
	    private ColumnHeader columnHeader1;
	    private ImageList imgList;
	    private ColumnHeader columnHeader3;
	    private ColumnHeader columnHeader4;
	    private ColumnHeader columnHeader5;
	    #endregion Codes modified by Visual Studio

    }
}
