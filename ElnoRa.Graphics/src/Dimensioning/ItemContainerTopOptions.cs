/*
 * Builds a dimensioning options group for a DotNetBar menu bar as three nested containers. The
 * outer container shows a "Dim" label followed by an inner container, which holds a vertical stack
 * of the options button over a second "Dim" label. The constructor creates and links every item,
 * so the full structure exists once construction returns. Only the button is exposed, letting
 * other code attach click handling, which is not set here.
 */
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Properties;
using Traduction = ValvoNia.Base.Traduction;


namespace ElnoRa.Graphics.Dimensioning
{
    public class ItemContainerTopOptions : ItemContainer
    {
        private LabelItem reflabOptionsDimensioningTitle1;
        private ItemContainer itcBtnDimensioning;
        private ItemContainer itcOptionsSpecificiFormatingDimensioning;
        private LabelItem reflabOptionsDimensioningTitle;

        /// <summary>
        /// Get-only and assigned once in the constructor, so every caller sees the same button
        /// instance that sits inside the vertical stack.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem BtnOptionsDimensioning { get; }

        /// <summary>
        /// Expression-bodied, so the translation lookup runs again on each read rather than being
        /// cached.
        /// </summary>
        public override string Category => Traduction.TradWord("Options Barres de menu");

        public ItemContainerTopOptions()
        {
            this.BtnOptionsDimensioning = new DevComponents.DotNetBar.ButtonItem();

            // 
            // Button Options Dimensioning 
            // 
            this.BtnOptionsDimensioning.Enabled = true;
            this.BtnOptionsDimensioning.Image = Resources.Parametres_techno;
            this.BtnOptionsDimensioning.Name = "BtnOptionsDimensioning";

            // 
            // Label Options Dimensioning Title
            // 
            this.reflabOptionsDimensioningTitle = new DevComponents.DotNetBar.LabelItem();
            // Far alignment is the only layout difference between this label and the outer "Dim"
            // label, which keeps the default.
            this.reflabOptionsDimensioningTitle.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.reflabOptionsDimensioningTitle.Name = "reflabOptionsDimensioningTitle";
            // The label text is a fixed literal, unlike Category, which goes through the
            // translation call.
            this.reflabOptionsDimensioningTitle.Text = "Dim";
            this.reflabOptionsDimensioningTitle.TextAlignment = StringAlignment.Center;

            // 
            // itcOptionsSpecificiFormatingDimensioning
            // 
            this.itcOptionsSpecificiFormatingDimensioning = new DevComponents.DotNetBar.ItemContainer();
            this.itcOptionsSpecificiFormatingDimensioning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // In a vertical layout, the order given to AddRange below decides the stacking, so the
            // button appears above the label.
            this.itcOptionsSpecificiFormatingDimensioning.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itcOptionsSpecificiFormatingDimensioning.Name = "itcOptionsSpecificiFormatingDimensioning";
            this.itcOptionsSpecificiFormatingDimensioning.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
            {
                this.BtnOptionsDimensioning,
                this.reflabOptionsDimensioningTitle
            });
            this.itcOptionsSpecificiFormatingDimensioning.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itcOptionsSpecificiFormatingDimensioning.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // 
            // itcBtnDimensioning 
            // 
            this.itcBtnDimensioning = new DevComponents.DotNetBar.ItemContainer();
            this.itcBtnDimensioning.BackgroundStyle.Class = "";
            this.itcBtnDimensioning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itcBtnDimensioning.Name = "itcBtnDimensioning";
            // This container wraps only the vertical stack, adding one nesting level with the
            // default orientation.
            this.itcBtnDimensioning.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itcOptionsSpecificiFormatingDimensioning });
            this.itcBtnDimensioning.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itcBtnDimensioning.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // 
            // Label Options Dimensioning Title1
            // 
            this.reflabOptionsDimensioningTitle1 = new DevComponents.DotNetBar.LabelItem();
            this.reflabOptionsDimensioningTitle1.Name = "reflabOptionsDimensioningTitle1";
            this.reflabOptionsDimensioningTitle1.Text = "Dim";
            this.reflabOptionsDimensioningTitle1.TextAlignment = StringAlignment.Center;

            // This runs last because it references items built above. Its order puts the outer
            // label before the nested button group.
            this.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.reflabOptionsDimensioningTitle1,
                this.itcBtnDimensioning});

        }
    }
}
