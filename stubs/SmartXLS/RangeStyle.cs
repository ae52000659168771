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
    }
}
