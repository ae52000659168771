namespace ValvoNia.UI.Cad.Controls
{
    public partial class SymmetriesExportControl
    {
        private System.ComponentModel.IContainer components;
        private global::DevComponents.DotNetBar.PanelEx panelEx1;
        private global::DevComponents.DotNetBar.ItemPanel panelPreview;
        private global::DevComponents.DotNetBar.ItemContainer itemContainer3;
        private global::DevComponents.DotNetBar.LabelItem labelItemPreviewText;
        private global::DevComponents.DotNetBar.LabelItem labelItem1;
        private global::DevComponents.DotNetBar.LabelItem labelItemPreviewSubTitle;
        private global::DevComponents.DotNetBar.LabelItem labelItemPreviewTitle;
        private global::DevComponents.DotNetBar.LabelItem labelItemDialogTitle;
        internal System.Windows.Forms.BindingSource bsDstvSymmetriesOptions;
        private global::DevComponents.DotNetBar.ItemContainer itemContainer5;
        private global::DevComponents.DotNetBar.ItemContainer itemContainer4;

        /// <summary> 
        /// Libération des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymmetriesExportControl));
            this.panelEx1 = new global::DevComponents.DotNetBar.PanelEx();
            this.panelPreview = new global::DevComponents.DotNetBar.ItemPanel();
            this.itemContainer3 = new global::DevComponents.DotNetBar.ItemContainer();
            this.labelItemPreviewTitle = new global::DevComponents.DotNetBar.LabelItem();
            this.labelItemPreviewSubTitle = new global::DevComponents.DotNetBar.LabelItem();
            this.labelItem1 = new global::DevComponents.DotNetBar.LabelItem();
            this.labelItemPreviewText = new global::DevComponents.DotNetBar.LabelItem();
            this.itemContainer4 = new global::DevComponents.DotNetBar.ItemContainer();
            this.labelItemDialogTitle = new global::DevComponents.DotNetBar.LabelItem();
            this.itemContainer5 = new global::DevComponents.DotNetBar.ItemContainer();
            this.bsDstvSymmetriesOptions = new System.Windows.Forms.BindingSource(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvSymmetriesOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.panelEx1.Controls.Add(this.panelPreview);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(511, 425);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            this.panelEx1.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // panelPreview
            // 
            this.panelPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.panelPreview.BackgroundStyle.Class = "DotNetBarItemArea";
            this.panelPreview.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.panelPreview.ContainerControlProcessDialogKey = true;
            this.panelPreview.DragDropSupport = true;
            this.panelPreview.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3,
            this.itemContainer5});
            this.panelPreview.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.panelPreview.Location = new System.Drawing.Point(3, 3);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.ReserveLeftSpace = false;
            this.panelPreview.Size = new System.Drawing.Size(451, 419);
            this.panelPreview.TabIndex = 13;
            // 
            // itemContainer3
            // 
            // 
            // 
            // 
            this.itemContainer3.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.HorizontalItemAlignment = global::DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer3.ItemSpacing = 65;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.labelItemPreviewTitle,
            this.labelItemPreviewSubTitle,
            this.labelItem1,
            this.labelItemPreviewText});
            this.itemContainer3.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.VerticalItemAlignment = global::DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // labelItemPreviewTitle
            // 
            this.labelItemPreviewTitle.Name = "labelItemPreviewTitle";
            this.labelItemPreviewTitle.Text = "<b><font size=\"+3\">Options DSTV</font></b>";
            // 
            // labelItemPreviewSubTitle
            // 
            this.labelItemPreviewSubTitle.Name = "labelItemPreviewSubTitle";
            this.labelItemPreviewSubTitle.Text = "";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "Symétries des profils";
            // 
            // labelItemPreviewText
            // 
            this.labelItemPreviewText.Name = "labelItemPreviewText";
            this.labelItemPreviewText.PaddingRight = 20;
            this.labelItemPreviewText.Text = resources.GetString("labelItemPreviewText.Text");
            // 
            // itemContainer4
            // 
            // 
            // 
            // 
            this.itemContainer4.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItemDialogTitle
            // 
            this.labelItemDialogTitle.Name = "labelItemDialogTitle";
            this.labelItemDialogTitle.Text = "labelItemDialogTitle";
            // 
            // itemContainer5
            // 
            // 
            // 
            // 
            this.itemContainer5.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer4});
            this.itemContainer5.TitleMouseOverStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // bsDstvSymmetriesOptions
            // 
            this.bsDstvSymmetriesOptions.DataSource = typeof(global::ValvoNia.Cad.Export.SymmetriesExportOptions);
            // 
            // SymmetriesExportControl
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "SymmetriesExportControl";
            this.Size = new System.Drawing.Size(511, 425);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDstvSymmetriesOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
