/*
 * Loads an empty NestBar_Rev table through the stored-procedure helper and keeps its data adapter
 * in a static field, which Save reuses to write the table back.
 */
using NormeLin.Base;
using System.Data.Common;

namespace NormeLin.Plm.NestBar_Rev
{
    public static class NestBar_Rev_Factory

    {

        /// <summary>
        /// Shared by both methods: Save uses the adapter stored by the last GetNestBarRevEmpty
        /// call, so that call must come first.
        /// </summary>
        static DbDataAdapter adapter;

        public static NestBar_Rev_Table GetNestBarRevEmpty()
        {
            return new NestBar_Rev_Table(ConnexionManager.PlmMain.GetSPById("NestBar_Rev", "GetRecordEmptyById", -1, out adapter));
        }


        public static void Save(NestBar_Rev_Table tblNestBarRev)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblNestBarRev);
        }

       



    }
}
