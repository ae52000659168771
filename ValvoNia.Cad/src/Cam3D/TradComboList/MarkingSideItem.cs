/*
 * Combo list item for a Scribing.MarkingSide that stores the enum with its integer Value and
 * translated Text. The internal constructor fills all three from one side value.
 */
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class MarkingSideItem : TradComboListItem
    {
        private ValvoNia.Cad.Scribing.MarkingSide _side;
        public ValvoNia.Cad.Scribing.MarkingSide Side
        {
            get
            {
                return _side;
            }
            set
            {
                _side = value;
            }
        }

        public MarkingSideItem()
        {
        }
        
        internal MarkingSideItem(ValvoNia.Cad.Scribing.MarkingSide side) :
            this()
        {
            // Goes through the Side property, which only stores the field.
            this.Side = side;
            this.Value = (int)side;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ValvoNia.Cad.Scribing.MarkingSide), side);
        }
    }
}
