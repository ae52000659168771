/*
 * Loads an empty Nestdet_Rev table through the stored-procedure helper, keeps its adapter and
 * writes tables back through that same adapter.
 */
using System.Data.Common;

namespace NormeLin.Plm.Nestdet_Rev
{
    public static class Nestdet_Rev_Factory

    {

        /// <summary>
        /// Set by GetNestdetRevEmpty and read by Save, so the load must run before any save.
        /// </summary>
        static DbDataAdapter adapter;

        

        public static Nestdet_Rev_Table GetNestdetRevEmpty()
        {
            return new Nestdet_Rev_Table(ConnexionManager.PlmMain.GetSPById("Nestdet_Rev", "GetRecordEmptyById", -1, out adapter));
        }




        public static void Save(Nestdet_Rev_Table tblNestdetRev)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblNestdetRev);
        }

       
    }
}
