using System;

namespace Jalvavel.Solrozo.Base.Applications
{
    // The key of a stock-reference field that AgiApplication.UpdateAgiFormatInfos hands the CAM program's format
    // (StockRef): a field index, an optional second number and a flag. Nothing in the tree shows the text the key
    // makes, so ToString throws.
    internal class BitmaskedFormat
    {
        public BitmaskedFormat(int index, bool extended = false) : this(index, 0, extended)
        {
        }

        public BitmaskedFormat(int index, int length, bool extended)
        {
        }

        public override string ToString()
        {
            throw new NotSupportedException("BitmaskedFormat.ToString: its body did not come with the commit");
        }
    }
}
