using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Type de holidays.
    /// </summary>
    public class HolidayTypeCollection : TradComboList<HolidayType>
    {
        /// <summary>
        /// Récupérer la liste complète des Type de holidays.
        /// </summary>
        /// <returns>Retourne une liste complete des Type de holidays.</returns>
        public static HolidayTypeCollection GetAll()
        {
            // Stored numbers 0 to 2 follow the order below; 0 means no holiday.
            HolidayTypeCollection newHolidayTypeCollection = new HolidayTypeCollection();

            newHolidayTypeCollection.AddNewItem(0, "None");
            // Texts are translation keys, not final labels.
            newHolidayTypeCollection.AddNewItem(1, "Public Holiday");
            newHolidayTypeCollection.AddNewItem(2, "No Capacity");
            
            return newHolidayTypeCollection;
        }
    }
}
