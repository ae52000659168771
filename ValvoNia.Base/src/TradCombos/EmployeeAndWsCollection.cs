namespace ValvoNia.Base.TradCombos
{
    public class EmployeeAndWsItem: TradComboListItem
    {
        /// <summary>
        /// Obtient la chaine de caractère équivalente.
        /// </summary>
        /// <returns>Retourne la chaine de caractère équivalente.</returns>
        public override string ToString()
        {
            // The list shows the translated text instead of the text key.
            return TradText;
        }
    }

    /// <summary>
    /// Collection Activité, utilisé pour le rapport de performance du groupe.
    /// </summary>
    public class EmployeeAndWsCollection : TradComboList<EmployeeAndWsItem>
    {
        /// <summary>
        /// Récupérer la liste complète des activitées.
        /// </summary>
        /// <returns>Retourne une liste complete des activitées.</returns>
        public static EmployeeAndWsCollection GetAll()
        {
            // The stored value is 0 for an employee and 1 for a workstation.
            var newEmployeeAndWsCollection = new EmployeeAndWsCollection();

            // The text keys are translated later, not shown as they stand.
            newEmployeeAndWsCollection.AddNewItem(0, "Employee");
            newEmployeeAndWsCollection.AddNewItem(1, "Workstation");
            return newEmployeeAndWsCollection;
        }
    }
}
