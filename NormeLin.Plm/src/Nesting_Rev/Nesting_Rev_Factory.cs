/*
 * Loads an empty Nesting_Rev table through the stored-procedure helper and saves tables through
 * the adapter that load stored.
 */
using NormeLin.Base;
using System.Data.Common;

namespace NormeLin.Plm.Nesting_Rev
{
    public static class Nesting_Rev_Factory

    {

        static DbDataAdapter adapter;


        public static Nesting_Rev_Table GetNestingRevEmpty()
        {
            // The adapter field is passed by ref, so the helper can replace it; Save then uses
            // whatever it holds.
            return new Nesting_Rev_Table(ConnexionManager.PlmMain.GetSPById("Nesting_Rev", "GetRecordEmptyById", -1, ref adapter));
        }


        public static void Save(Nesting_Rev_Table tblNestingRev)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblNestingRev);
        }


        
    }
}
