namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection option d'import de CAM 3D
    /// </summary>
    public class ImportCam3DOptionCollection : TradComboList<ImportCam3DOption>
    {
        /// <summary>
        /// Récupérer la liste complète des options d'import de CAM 3D.
        /// </summary>
        /// <returns>Retourne une liste complete des options d'import de CAM 3D.</returns>
        public static ImportCam3DOptionCollection GetAll()
        {
            // Value 0 turns the import option off.
            ImportCam3DOptionCollection newImportCam3DOptionCollection = new ImportCam3DOptionCollection();

            newImportCam3DOptionCollection.AddNewItem(0, "None");
            // The English texts act as translation keys, so changing the spelling would change the
            // key.
            newImportCam3DOptionCollection.AddNewItem(1, "Only from imported project code");
            newImportCam3DOptionCollection.AddNewItem(2, "Only from file contening part name");

            return newImportCam3DOptionCollection;
        }
    }
}
