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
        /// Each item's id is the FabSupplierInfo value cast to int, so a selected id converts back
        /// to the enum. The texts are words passed for translation.
        /// </summary>
        public static SupplierInfoCollection GetAll()
        {
            SupplierInfoCollection result = new SupplierInfoCollection();

            result.AddNewItem((int)FabSupplierInfo.None, "INDEFINIT");
            result.AddNewItem((int)FabSupplierInfo.OrderNumber, "NUM COMMANDE");
            result.AddNewItem((int)FabSupplierInfo.Location, "EMPLACEMENT");
            result.AddNewItem((int)FabSupplierInfo.SubLocation, "SOUS EMPLACEMENT");
            result.AddNewItem((int)FabSupplierInfo.LocationAndSubLocation, "EMPLACEMENT ET SOUS EMPLACEMENT");
            return result;
        }
        #endregion
    }
}
