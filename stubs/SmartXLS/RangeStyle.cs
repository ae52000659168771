// Stand-in for SmartXLS.RangeStyle (SmartXLS is not served by any registry): the stand-in keeps no
// formatting, so every range has the default style.
namespace SmartXLS
{
    public class RangeStyle
    {
        public string CustomFormat { get; set; } = "General";

        public int FontColor { get; set; }

        public short Pattern { get; set; }

        public int PatternFG { get; set; }

        public int PatternBG { get; set; }

        public bool FontBold { get; set; }

        public string FontName { get; set; } = "Calibri";

        /// <summary>In twentieths of a point.</summary>
        public int FontSize { get; set; } = 11 * 20;

        public bool MergeCells { get; set; }

        public short TopBorder { get; set; }

        public short RightBorder { get; set; }

        public short BottomBorder { get; set; }

        public short LeftBorder { get; set; }

        public short HorizontalInsideBorder { get; set; }

        public short VerticalInsideBorder { get; set; }

        public int TopBorderColor { get; set; }

        public int RightBorderColor { get; set; }

        public int BottomBorderColor { get; set; }

        public int LeftBorderColor { get; set; }

        public short HorizontalAlignment { get; set; }

        public short VerticalAlignment { get; set; }

        public const short VerticalTop = 0;

        public bool FontItalic { get; set; }

        public bool WordWrap { get; set; }
    }
}
