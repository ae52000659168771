/*
 * Shipment category rows are read, counted, deleted and saved through stored procedures on the
 * PlmMain connection, and each read result is wrapped in a Shipment_Category_Table. All three
 * readers pass the static dataAdapter by reference, and Save hands that same field to SaveTable,
 * so a save uses whatever the most recent read left there.
 */
namespace NormeLin.Plm.Ship.Shipment_Category
{
    using System.Data.Common;

    public static class Shipment_Category_Factory
    {
        /// <summary>
        /// One adapter is shared by every method of the class; any read may replace it through the
        /// ref argument.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static Shipment_Category_Table GetAll()
        {

            return new Shipment_Category_Table(ConnexionManager.PlmMain.GetSPAll("prirobex_sh_sel_shipmentcategoryall", ref dataAdapter));
        }

        public static Shipment_Category_Table GetById(int id)
        {
            return new Shipment_Category_Table(ConnexionManager.PlmMain.GetSPById("prirobex_sh_sel_shipmentcategorybyid", "SHP_CAT_ID", id, ref dataAdapter, ""));
        }

        public static Shipment_Category_Table GetByNam(string name)
        {
            // Unlike GetById, the parameter is given as a name and value pair in an object array.
            return new Shipment_Category_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, "prirobex_sh_sel_shipmentcategorybynam", new object[] { "SHP_CAT_NAM", name }));
        }


        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("prirobex_sh_del_shipmentcategory");

        }


        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("prirobex_sh_sel_shipmentcategorycount"); ;
        }

        public static void Save(Shipment_Category_Table table)
        {
            // There is no reload here, so the table keeps its in-memory state after the save.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, table);

        }
    }
}
