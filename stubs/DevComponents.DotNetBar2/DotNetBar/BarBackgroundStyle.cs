// Stand-in for the background style of DevComponents.DotNetBar.Bar of the DevComponents DotNetBar control library
// (not served by any registry): an element style whose overall border is given as a bar border type.
namespace DevComponents.DotNetBar
{
    public class BarBackgroundStyle : ElementStyle
    {
        public new eBorderType Border { get; set; } = eBorderType.None;

        /// <summary>Where the bar's items are aligned.</summary>
        public eStyleTabAlignment TabAlignment { get; set; }
    }
}
