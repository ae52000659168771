namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Activitée des employées.
    /// </summary>
    public class EmployeeActivityStatusCollection : TradComboList<EmployeeActivityStatus>
    {
        /// <summary>
        /// Récupérer la liste complète des activitées des Employées.
        /// </summary>
        /// <returns>Retourne une liste complete des activitées des Employées.</returns>
        public static CarriageStatusCollection GetAll()
        {
            // It returns a CarriageStatusCollection even though the class holds
            // EmployeeActivityStatus items.
            CarriageStatusCollection newCarriageStatusCollection = new CarriageStatusCollection();

            // Stored numbers 0 to 3 follow the order of the entries below.
            newCarriageStatusCollection.AddNewItem(0, "Absence"); 
            newCarriageStatusCollection.AddNewItem(1, "Assigned"); 
            newCarriageStatusCollection.AddNewItem(2, "Etablished"); 
            newCarriageStatusCollection.AddNewItem(3, "Free");

            return newCarriageStatusCollection;
        }
    }
}
