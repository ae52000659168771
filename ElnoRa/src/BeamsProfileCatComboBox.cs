/*
 * Limits the base combo box to beam profile types by returning ProfileTypeCollection.GetBeams()
 * for Load to read.
 */
using ValvoNia.Base.TradCombos;

namespace ElnoRa
{
    public class BeamsProfileCatComboBox : BaseProfileCatComboBox
    {
        protected override ProfileTypeCollection ProfileTypeCollection
        {
            get
            {
                return ProfileTypeCollection.GetBeams();
            }
        }
    }
}
