/*
 * ShippingFreeProduct rows are loaded by stored procedure, either all of them or those filtered by
 * id, carriage, shipment, package, COM_ID or MEF_ID, and each result is wrapped in a
 * ShippingFreeProduct_Table. Every read passes the static dataAdapter by reference, and Save
 * passes that same field to PlmMain.SaveTable, so a save uses whatever adapter the latest read
 * left there. Only GetByIdPackage accepts another connection, and SetAll fills a caller-supplied
 * table instead of returning a new one.
 */
namespace NormeLin.Plm.Ship.ShippingFreeProduct
{
    using System.Data.Common;

    public static class ShippingFreeProduct_Factory
    {
        /// <summary>
        /// This adapter is shared by every read and by Save.
        /// </summary>
        private static DbDataAdapter dataAdapter;
       
        public static ShippingFreeProduct_Table GetAll()
        {
           
            return new ShippingFreeProduct_Table(ConnexionManager.PlmMain.GetSPAll("prirobex_sh_lstshippingfreeproductall", ref dataAdapter));
        }


        public static ShippingFreeProduct_Table GetById(int id)
        {
            string idname = "prirobex_sh_lstshippingfreeproductbyid";
            // Parameter names here include the @ prefix and go as name and value pairs.
            return new ShippingFreeProduct_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, idname, new object[] { "@SFP_ID", id }));
        }

        public static ShippingFreeProduct_Table GetByIdCarriage(int id)
        {
            string idname = "prirobex_sh_lstshippingfreeproductbyidcarriage";
            return new ShippingFreeProduct_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, idname, new object[] { "@CAR_ID", id }));
        }

        public static ShippingFreeProduct_Table GetByIdShipment(int id)
        {
            string idname = "prirobex_sh_lstshippingfreeproductbyidshipment";
            return new ShippingFreeProduct_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, idname, new object[] { "@SHP_ID", id }));
        }

        public static ShippingFreeProduct_Table GetByIdPackage(int id, ConnectionMsSql cnxObject = null)
        {
            // When no connection is supplied, the read falls back to PlmMain.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            string idname = "prirobex_sh_lstshippingfreeproductbyidpackage";
            // Even with another connection, the shared dataAdapter field is used, so a later Save
            // runs PlmMain.SaveTable with whatever this GetSP left in it.
            return new ShippingFreeProduct_Table(cnxObject.GetSP(ref dataAdapter, idname, new object[] { "@PKG_NR", id }));
        }

        public static ShippingFreeProduct_Table GetByComId(int id)
        {
            string idname = "prirobex_sh_lstshippingfreeproductbycomid";
            return new ShippingFreeProduct_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, idname, new object[] { "@COM_ID", id }));
        }
        public static ShippingFreeProduct_Table GetByMefId(int id)
        {
            // This reads a differently named procedure, keyed on @MEF_ID.
            string idname = "sp_sh_getproductlist";
            return new ShippingFreeProduct_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, idname, new object[] { "@MEF_ID", id }));
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // The result is handed to the caller's table through SetTable and not wrapped in a
            // ShippingFreeProduct_Table.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("prirobex_sh_setshippingfreeproductall", ref dataAdapter));
        }


        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("prirobex_sh_delshippingfreeproductall");

        }


        public static int NbEnregistrement()
        {
            // Returns the count from a dedicated procedure without loading any rows.
            return ConnexionManager.PlmMain.GetRowCount("prirobex_sh_lstshippingfreeproductcount");
        }

        public static void Save(ShippingFreeProduct_Table tbl)
        {
            // Writes through the shared adapter, so a read should come first in the same static
            // context.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tbl);

        }





    }
}
