/*
 * Label whose ICustomTradItem members report no sub-items and make DoTrad do nothing, reachable
 * only through that interface.
 */
using DevComponents.DotNetBar;

namespace ElnoRa
{
    public class UntradLabel : LabelX, ICustomTradItem
    {
        public UntradLabel() : base()
        {

        }

        bool ICustomTradItem.TradSubItems
        {
            get
            {
                return false;
            }
        }

        void ICustomTradItem.DoTrad()
        {

        }
    }
}
