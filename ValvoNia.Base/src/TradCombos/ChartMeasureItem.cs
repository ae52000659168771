/*
 * Combo list item whose string form is its TradText value.
 */
namespace ValvoNia.Base.TradCombos
{

    public class ChartMeasureItem : Base.TradComboListItem
    {

        public override string ToString()
        {
            return this.TradText;
        }

    }

}
