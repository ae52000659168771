/*
 * Builds a dialog, derived from FormBaseDialog, that shows system version, maximum version and
 * support-expiry labels beside an import button and a close item on the inherited status bar.
 * Layout and text are all set in InitializeComponent, and no event handlers are attached here.
 */
#region using directives

using System.Windows.Forms;
using System.Drawing;

#endregion


namespace Jalvavel.Forms {
    public class FormBeltaZo : FormBaseDialog {
        private System.ComponentModel.IContainer components;
        internal Label lblCustomer;
        private GroupBox grpSupport;
        internal DevComponents.DotNetBar.LabelX lblCurVerCaption;
        internal DevComponents.DotNetBar.LabelX lblMaxVerVal;
        internal DevComponents.DotNetBar.LabelX lblCurVerVal;
        internal DevComponents.DotNetBar.LabelX lblMaxVerCaption;
        internal DevComponents.DotNetBar.LabelX lblEndDateVal;
        internal DevComponents.DotNetBar.LabelX lblEndDateCaption;
        internal DevComponents.DotNetBar.LabelX lblErr;
        internal System.Windows.Forms.Panel pnlSupportInfo;
        internal System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal DevComponents.DotNetBar.ButtonX btnImport;
        internal DevComponents.DotNetBar.ButtonItem btnClose;
        internal DevComponents.DotNetBar.ButtonItem buttonItem1;
        internal DevComponents.DotNetBar.Controls.SymbolBox symbolBox1;
        public FormBeltaZo() {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets the base release
        /// inherited controls.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing ) {
                if ( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Layout is suspended on the inherited panels before children are added and resumed at the
        /// end, so sizing runs once.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager( typeof( FormBeltaZo ) );
            lblCustomer = new System.Windows.Forms.Label();
            lblMaxVerVal = new DevComponents.DotNetBar.LabelX();
            lblMaxVerCaption = new DevComponents.DotNetBar.LabelX();
            lblCurVerVal = new DevComponents.DotNetBar.LabelX();
            lblCurVerCaption = new DevComponents.DotNetBar.LabelX();
            grpSupport = new System.Windows.Forms.GroupBox();
            pnlSupportInfo = new System.Windows.Forms.Panel();
            symbolBox1 = new DevComponents.DotNetBar.Controls.SymbolBox();
            lblEndDateVal = new DevComponents.DotNetBar.LabelX();
            lblEndDateCaption = new DevComponents.DotNetBar.LabelX();
            btnImport = new DevComponents.DotNetBar.ButtonX();
            lblErr = new DevComponents.DotNetBar.LabelX();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            btnClose = new DevComponents.DotNetBar.ButtonItem();
            buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            pnlPrincipal.SuspendLayout();
            grpSupport.SuspendLayout();
            pnlSupportInfo.SuspendLayout();
            SuspendLayout();
            // 
            // stateBar
            // 
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnClose});
            stateBar.Location = new System.Drawing.Point(0, 282);
            stateBar.Size = new System.Drawing.Size(693, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(grpSupport);
            pnlPrincipal.Controls.Add(lblCustomer);
            pnlPrincipal.Size = new System.Drawing.Size(693, 282);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.BackgroundImage = ( ( Image )( resources.GetObject( "pnlPrincipal.Style.BackgroundImage" ) ) );
            pnlPrincipal.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = ( ( DevComponents.DotNetBar.eBorderSide )( ( ( DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right ) | DevComponents.DotNetBar.eBorderSide.Top ) ) );
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            pnlPrincipal.TabIndex = 0;
            // 
            // lblCustomer
            // 
            lblCustomer.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            lblCustomer.AutoSize = true;
            lblCustomer.BackColor = System.Drawing.Color.Transparent;
            lblCustomer.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ));
            lblCustomer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblCustomer.Location = new System.Drawing.Point(200, 31);
            lblCustomer.Name = "lblCustomer";
            lblCustomer.Size = new System.Drawing.Size(142, 23);
            lblCustomer.TabIndex = 0;
            lblCustomer.Text = "1";
            // 
            // lblMaxVerVal
            // 
            lblMaxVerVal.AutoSize = true;
            lblMaxVerVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMaxVerVal.Location = new System.Drawing.Point(198, 28);
            lblMaxVerVal.Name = "lblMaxVerVal";
            lblMaxVerVal.Size = new System.Drawing.Size(27, 15);
            lblMaxVerVal.TabIndex = 4;
            lblMaxVerVal.Text = "lblMaxVer";
            // 
            // lblMaxVerCaption
            // 
            lblMaxVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMaxVerCaption.Location = new System.Drawing.Point(7, 24);
            lblMaxVerCaption.Name = "lblMaxVerCaption";
            lblMaxVerCaption.Size = new System.Drawing.Size(174, 23);
            lblMaxVerCaption.TabIndex = 3;
            lblMaxVerCaption.Text = "Versión máxima";
            // 
            // lblCurVerVal
            // 
            lblCurVerVal.AutoSize = true;
            lblCurVerVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCurVerVal.Location = new System.Drawing.Point(198, 7);
            lblCurVerVal.Name = "lblCurVerVal";
            lblCurVerVal.Size = new System.Drawing.Size(27, 15);
            lblCurVerVal.TabIndex = 2;
            lblCurVerVal.Text = "lblMaxVer";
            // 
            // lblCurVerCaption
            // 
            lblCurVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCurVerCaption.Location = new System.Drawing.Point(7, 3);
            lblCurVerCaption.Name = "lblCurVerCaption";
            lblCurVerCaption.Size = new System.Drawing.Size(174, 23);
            lblCurVerCaption.TabIndex = 1;
            lblCurVerCaption.Text = "Versión del sistema";
            // 
            // grpSupport
            // 
            grpSupport.Controls.Add(pnlSupportInfo);
            grpSupport.Controls.Add(btnImport);
            grpSupport.Controls.Add(lblErr);
            grpSupport.Location = new System.Drawing.Point(200, 56);
            grpSupport.Name = "grpSupport";
            grpSupport.Size = new System.Drawing.Size( 456, 190 );
            grpSupport.TabIndex = 1;
            grpSupport.TabStop = false;
            // 
            // pnlSupportInfo
            // 
            pnlSupportInfo.Controls.Add( symbolBox1 );
            pnlSupportInfo.Controls.Add( lblCurVerCaption );
            pnlSupportInfo.Controls.Add( lblEndDateVal );
            pnlSupportInfo.Controls.Add( lblMaxVerVal );
            pnlSupportInfo.Controls.Add(lblCurVerVal);
            pnlSupportInfo.Controls.Add(lblEndDateCaption);
            pnlSupportInfo.Controls.Add(lblMaxVerCaption);
            pnlSupportInfo.Location = new System.Drawing.Point(11, 64);
            pnlSupportInfo.Name = "pnlSupportInfo";
            pnlSupportInfo.Size = new System.Drawing.Size(435, 73);
            pnlSupportInfo.TabIndex = 10;
            // 
            // symbolBox1
            // 
            symbolBox1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            symbolBox1.BackColor = System.Drawing.Color.White;
            symbolBox1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            symbolBox1.Location = new System.Drawing.Point(350, 28);
            symbolBox1.Name = "symbolBox1";
            symbolBox1.Size = new System.Drawing.Size(54, 35);
            symbolBox1.Symbol = "";
            symbolBox1.SymbolColor = System.Drawing.Color.Green;
            symbolBox1.TabIndex = 8;
            symbolBox1.TabStop = false;
            symbolBox1.Visible = false;
            // 
            // lblEndDateVal
            // 
            lblEndDateVal.AutoSize = true;
            lblEndDateVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblEndDateVal.Location = new System.Drawing.Point(198, 49);
            lblEndDateVal.Name = "lblEndDateVal";
            lblEndDateVal.Size = new System.Drawing.Size(27, 15);
            lblEndDateVal.TabIndex = 7;
            lblEndDateVal.Text = "lblMaxVer";
            // 
            // lblEndDateCaption
            // 
            lblEndDateCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblEndDateCaption.Location = new System.Drawing.Point(7, 45);
            lblEndDateCaption.Name = "lblEndDateCaption";
            lblEndDateCaption.Size = new System.Drawing.Size(174, 23);
            lblEndDateCaption.TabIndex = 6;
            lblEndDateCaption.Text = "Vencimiento soporte";
            // 
            // btnImport
            // 
            btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnImport.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnImport.Location = new System.Drawing.Point(361, 15);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(85, 35);
            btnImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnImport.Symbol = "";
            btnImport.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            btnImport.TabIndex = 9;
            btnImport.Text = "IMPORTAR";
            // 
            // lblErr
            // 
            lblErr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblErr.FontBold = true;
            lblErr.ForeColor = System.Drawing.Color.Red;
            lblErr.Image = ( ( System.Drawing.Image )( resources.GetObject("lblErr.Image") ) );
            lblErr.Location = new System.Drawing.Point(11, 17);
            lblErr.Name = "lblErr";
            lblErr.Size = new System.Drawing.Size(344, 31);
            lblErr.TabIndex = 6;
            lblErr.Text = "Error al cargar el archivo";
            lblErr.Visible = false;
            // 
            // btnClose
            // 
            btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnClose.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "btnClose.Icon" ) ) );
            btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnClose.Name = "btnClose";
            btnClose.Text = "CERRAR [F4]";
            // 
            // buttonItem1
            // 
            buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            buttonItem1.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "buttonItem1.Icon" ) ) );
            buttonItem1.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            buttonItem1.Name = "buttonItem1";
            buttonItem1.Text = "CERRAR [F4]";
            // 
            // FormBeltaZo
            // 
            ClientSize = new System.Drawing.Size(693, 324);
            DoubleBuffered = true;
            HelpId = 203;
            Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
            Name = "FormBeltaZo";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "BeltaZo";
            Controls.SetChildIndex( stateBar, 0 );
            Controls.SetChildIndex( pnlPrincipal, 0 );
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            pnlPrincipal.PerformLayout();
            grpSupport.ResumeLayout(false);
            pnlSupportInfo.ResumeLayout(false);
            pnlSupportInfo.PerformLayout();
            ResumeLayout(false);

        }
    }
}
