namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection unités. Utilisé pour l'affichage des échelles de temps.
    /// </summary>
    public class ChartMeasureCollection : TradComboList<ChartMeasureItem>
    {
        /// <summary>
        /// Récupérer la liste complète des unités.
        /// </summary>
        /// <returns>Retourne une liste complete des unités.</returns>
        public static ChartMeasureCollection GetAll()
        {
            // Each call builds a new list, so callers may change it without touching another
            // caller's copy.
            ChartMeasureCollection newChartMeasureCollection = new ChartMeasureCollection();

            // The stored numbers follow the order of the list, so a saved value of 2 always reads
            // back as hours.
            newChartMeasureCollection.AddNewItem(0, "Second");
            newChartMeasureCollection.AddNewItem(1, "Minute");
            newChartMeasureCollection.AddNewItem(2, "Hours");

            return newChartMeasureCollection;
        }

        /// <summary>
        /// Récupérer la liste complète des unités sans le temps.
        /// </summary>
        /// <returns>Retourne une liste complete des unités.</returns>
        public static ChartMeasureCollection GetWithoutTime()
        {
            // Both entries reuse the numbers 0 and 1, so a stored value means a different unit
            // depending on which list was used to save it.
            ChartMeasureCollection newChartMeasureCollection = new ChartMeasureCollection();

            newChartMeasureCollection.AddNewItem(0, "Meter");
            newChartMeasureCollection.AddNewItem(1, "Foot(s)");

            return newChartMeasureCollection;
        }

        /// <summary>
        /// Récupérer la liste complete des unités sans le poid.
        /// </summary>
        /// <returns>Retourne une liste complete des unités.</returns>
        public static ChartMeasureCollection GetWithoutWeight()
        {
            // No entry takes value 1 here; a stored 1 matches nothing in this list.
            ChartMeasureCollection newChartMeasureCollection = new ChartMeasureCollection();

            newChartMeasureCollection.AddNewItem(0, "Ampere");
            newChartMeasureCollection.AddNewItem(2, "Volt");

            return newChartMeasureCollection;
        }
    }
}
