// Stand-in for DevComponents.DotNetBar.SuperTooltipInfo of the DevComponents DotNetBar control library
// (not served by any registry): the header, body and footer texts of a super tooltip.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo()
        {
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            FooterText = footerText;
            BodyText = bodyText;
            BodyImage = bodyImage;
            FooterImage = footerImage;
            Color = color;
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
            : this(headerText, footerText, bodyText, bodyImage, footerImage, color)
        {
            HeaderVisible = headerVisible;
            FooterVisible = footerVisible;
            CustomSize = customSize;
        }

        public string HeaderText { get; set; } = "";

        public string BodyText { get; set; } = "";

        public string FooterText { get; set; } = "";

        public Image BodyImage { get; set; }

        public Image FooterImage { get; set; }

        public eTooltipColor Color { get; set; }

        public Size CustomSize { get; set; } = Size.Empty;

        public bool HeaderVisible { get; set; } = true;

        public bool FooterVisible { get; set; } = true;
    }
}
