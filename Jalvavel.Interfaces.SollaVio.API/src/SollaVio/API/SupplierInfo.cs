using ValvoNia.Base;

namespace Jalvavel.Interfaces.SollaVio.API
{
    public class SupplierInfo : TradComboListItem
    {
    }
    public class SupplierInfoCollection : TradComboList<SupplierInfo>
    {
        #region Fonctions Public
        /// <summary>
        /// Each item's id is the SupplierInfoEnum value cast to int, so a selected id converts back
        /// to the enum. The texts are words passed for translation.
        /// </summary>
        public static SupplierInfoCollection GetAll()
        {
            SupplierInfoCollection result = new SupplierInfoCollection();

            result.AddNewItem((int)SupplierInfoEnum.Undefined, "INDEFINIT");
            result.AddNewItem((int)SupplierInfoEnum.PONumber, "NUM COMMANDE");
            result.AddNewItem((int)SupplierInfoEnum.Location, "EMPLACEMENT");
            result.AddNewItem((int)SupplierInfoEnum.SecondaryLocation, "SOUS EMPLACEMENT");
            result.AddNewItem((int)SupplierInfoEnum.LocationAnsSubLocation, "EMPLACEMENT ET SOUS EMPLACEMENT");
            return result;
        }
        #endregion
    }
}
