namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Option RAZ ERR et FAB de l'optimum
    /// </summary>
    public class FabErrorRazCollection : TradComboList<FabErrorRaz>
    {
        /// <summary>
        /// Récupérer la liste complète des Options RAZ ERR et FAB de l'optimum
        /// </summary>
        /// <returns>Retourne une liste complete des Options RAZ ERR et FAB de l'optimum.</returns>
        public static FabErrorRazCollection GetAll()
        {
            // The stored value is 0 for the reset option and 1 for worked.
            FabErrorRazCollection newFabErrorRazCollection = new FabErrorRazCollection();

            // Texts are keys that are translated before they are shown.
            newFabErrorRazCollection.AddNewItem(0, "Reset"); 
            newFabErrorRazCollection.AddNewItem(1, "Worked"); 

            return newFabErrorRazCollection;
        }
    }
}
