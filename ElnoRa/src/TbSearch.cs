/*
 * A DotNetBar toolbar text box that implements ICustomTradItem with no behaviour: TradSubItems
 * always returns false and DoTrad does nothing.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace ElnoRa
{
    public class TbSearch : TextBoxItem, ICustomTradItem
    {
        #region Properties

        public bool TradSubItems
        {
            get
            {
                return false;
            }
        }

        #endregion Properties

        #region Public Methods

        public void DoTrad()
        {

        }

        #endregion Public Methods
    }
}
