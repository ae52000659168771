/*
 * LabelItem whose ICustomTradItem members report no sub-items and make DoTrad do nothing,
 * reachable only through that interface.
 */
using DevComponents.DotNetBar;

namespace ElnoRa
{
    public class UntradLabelItem : LabelItem, ICustomTradItem
    {
        public UntradLabelItem() : base()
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
