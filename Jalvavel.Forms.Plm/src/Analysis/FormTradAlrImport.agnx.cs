/*
 * Sets up an import form with a language toolbar. InitializeComponent docks a bar at the top of
 * the inherited panel and places a combo box in it. It then moves the inherited file selector down
 * by the bar's 32-pixel height. The combo box draws its items using images from a flag image list.
 */
namespace Jalvavel.Forms.Plm.Analysis {
    /// <summary>
    /// the translation view
    /// </summary>
    
    [System.ComponentModel.DesignTimeVisible(false)]
    
    public class FormTradAlrImport : Jalvavel.Forms.Data.Link.FormBaseImport {
        private System.ComponentModel.IContainer
            components;

        internal DevComponents.DotNetBar.Bar
            barMenu;

        public FormTradAlrImport() {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the container that owns the image list before the base form releases its own
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTradAlrImport));
            this.barMenu = new DevComponents.DotNetBar.Bar();
            this.cbLang = new ElnoRa.SpComboBox();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.imgFlags = new System.Windows.Forms.ImageList(this.components);
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            ((System.ComponentModel.ISupportInitialize)(this.barMenu)).BeginInit();
            this.barMenu.SuspendLayout();
            this.pnlSecond.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // fileSelector
            // 
            this.fileSelector.Location = new System.Drawing.Point(0, 32);
            this.fileSelector.Size = new System.Drawing.Size(572, 295);
            //
            // pnlSecond
            //             
            this.pnlSecond.Size = new System.Drawing.Size(572, 327);
            this.pnlSecond.Controls.Add(this.barMenu);
            this.pnlSecond.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSecond.Style.BackColor1.Alpha = 0;
            this.pnlSecond.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlSecond.Style.BackColor2.Alpha = 0;
            this.pnlSecond.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlSecond.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Border;
            this.pnlSecond.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlSecond.Style.GradientAngle = 90;
            this.pnlSecond.Controls.SetChildIndex(this.barMenu, 0);
            this.pnlSecond.Controls.SetChildIndex(this.fileSelector, 0);
            //
            // barStatus
            //
            this.barStatus.Location = new System.Drawing.Point(0, 327);
            this.barStatus.Size = new System.Drawing.Size(572, 42);
            // 
            // barMenu
            // 
            this.barMenu.AccessibleDescription = resources.GetString("barMenu.AccessibleDescription");
            this.barMenu.AccessibleName = resources.GetString("barMenu.AccessibleName");
            this.barMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barMenu.AntiAlias = true;
            this.barMenu.Controls.Add(this.cbLang);
            this.barMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.barMenu.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1});
            this.barMenu.Location = new System.Drawing.Point(0, 0);
            this.barMenu.Name = "barMenu";
            this.barMenu.PaddingTop = 3;
            this.barMenu.PaddingRight = 3;
            this.barMenu.PaddingBottom = 3;
            this.barMenu.RoundCorners = false;
            this.barMenu.Size = new System.Drawing.Size(572, 32);
            this.barMenu.Stretch = true;
            this.barMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.barMenu.TabIndex = 3;
            this.barMenu.TabStop = false;
            // 
            // cbLang
            // 
            this.cbLang.DisplayMember = "Text";
            this.cbLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLang.FormattingEnabled = true;
            this.cbLang.Images = this.imgFlags;
            this.cbLang.ItemHeight = 17;
            this.cbLang.Items.AddRange(new object[] {
            this.comboItem1});
            this.cbLang.Location = new System.Drawing.Point(423, 4);
            this.cbLang.Name = "cbLang";
            this.cbLang.Size = new System.Drawing.Size(144, 23);
            this.cbLang.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cbLang.TabIndex = 0;
            // 
            // imgFlags
            // 
            this.imgFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("agoa.ImageStream")));
            this.imgFlags.TransparentColor = System.Drawing.Color.Transparent;
            this.imgFlags.Images.SetKeyName(0, "FR_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(1, "CH_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(2, "DE_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(3, "ES_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(4, "GB_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(5, "JP_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(6, "KR_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(7, "NL_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(8, "RU_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(9, "SE_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(10, "US_V01_Option%_26");
            this.imgFlags.Images.SetKeyName(11, "AttachFile[2]");
            this.imgFlags.Images.SetKeyName(12, "DeleteFile[2]");
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "About VIASync Editor";
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.Control = this.cbLang;
            this.controlContainerItem1.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // FormTradAlrImport
            // 
            this.ClientSize = new System.Drawing.Size(572, 369);
            this.DoubleBuffered = true;
            this.Name = "FormTradAlrImport";
            ((System.ComponentModel.ISupportInitialize)(this.barMenu)).EndInit();
            this.barMenu.ResumeLayout(false);
            this.pnlSecond.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// the Language Combo
        /// </summary>
        /// 
        internal ElnoRa.SpComboBox
            cbLang;
        private DevComponents.DotNetBar.ControlContainerItem
            controlContainerItem1;
        private DevComponents.Editors.ComboItem
            comboItem1;
        private System.Windows.Forms.ImageList
            imgFlags;
    }
}
