/*
 * Provides the two calendar types, production and maintenance, as combo list items; GetAll hides
 * the inherited GetAll and builds a new collection on each call.
 */
namespace ValvoNia.Base.TradCombos
{

    public class CalendarType : TradComboListItem
    {
    }

    public class CalendarTypeCollection : TradComboList<CalendarType>
    {
        public static new CalendarTypeCollection GetAll()
        {

            CalendarTypeCollection tmpCol = new CalendarTypeCollection();
            tmpCol.AddNewItem((int)Base.Enums.CalendarType.Production, "Production");
            tmpCol.AddNewItem((int)Base.Enums.CalendarType.Maintance, "Maintenance");
            return tmpCol;
        }
    }

}
