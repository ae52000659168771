/*
 * Loads scrap tables by id, by company or in full from the given connection or
 * ConnexionManager.Default, each load replacing the one static adapter; Save then writes through
 * ConnexionManager.PlmMain with whatever adapter the last load left, whichever connection that
 * load used.
 */
using System.Data.Common;

namespace NormeLin.Base.Scrap
{
    public static class Scrap_Factory
    {
        private static DbDataAdapter dataAdapter;

        public static Scrap_Table GetById(int scpId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new Scrap_Table(cnxObject.GetSPById(ed.azm(89882), ed.azm(89884), scpId, ref dataAdapter, ""));
        }

        public static Scrap_Table GetByCpyId(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Uses the same GetSPById call as GetById with other procedure and field arguments, so
            // one company id can return several rows.
            return new Scrap_Table(cnxObject.GetSPById(ed.azm(89339), ed.azm(88090), cpyId, ref dataAdapter, ""));
        }

        public static Scrap_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new Scrap_Table(cnxObject.GetSPAll(ed.azm(91607), ref dataAdapter));
        }

        public static void Save(Scrap_Table scrapTable)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, scrapTable);
        }
    }
}
