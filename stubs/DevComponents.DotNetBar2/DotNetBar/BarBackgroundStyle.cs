// Stand-in for the background style of DevComponents.DotNetBar.Bar of the DevComponents DotNetBar control library
// (not served by any registry): an element style whose overall border is given as a bar border type.
namespace DevComponents.DotNetBar
{
    public class BarBackgroundStyle : ElementStyle
    {
        public new eBorderType Border { get; set; } = eBorderType.None;

        /// <summary>Where the bar's items are aligned.</summary>
        public eStyleTabAlignment TabAlignment { get; set; }

        /// <summary>The sides the border is drawn on (053's add-weld dialog); held only.</summary>
        public eBorderSide BorderSide { get; set; }

        /// <summary>The bar's colours, each given as a colour-scheme part (057's job export options screen) or a plain colour.</summary>
        public ColorEx BackColor1 { get; set; } = new ColorEx();
        public new ColorEx BackColor2 { get; set; } = new ColorEx();
        public new ColorEx BorderColor { get; set; } = new ColorEx();
        public ColorEx ForeColor { get; set; } = new ColorEx();
    }
}
