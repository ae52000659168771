using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Type de récurrence de l'événement.
    /// </summary>
    public class EventRecurCollection : TradComboList<EventRecur>
    {
        /// <summary>
        /// Récupérer la liste complète des Type de récurrence de l'événement.
        /// </summary>
        /// <returns>Retourne une liste complete des Type de récurrence de l'événement.</returns>
        public static EventRecurCollection GetAll()
        {
            // Stored numbers 0 to 3 run from no recurrence up to monthly.
            EventRecurCollection newEventRecurCollection = new EventRecurCollection();

            // Zero means the event is never repeated.
            newEventRecurCollection.AddNewItem(0, "Never"); 
            newEventRecurCollection.AddNewItem(1, "Daily"); 
            newEventRecurCollection.AddNewItem(2, "Weekly"); 
            newEventRecurCollection.AddNewItem(3, "Monthly");

            return newEventRecurCollection;
        }
    }
}
