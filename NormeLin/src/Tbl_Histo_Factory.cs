/*
 * Static entry points that load, count, clear and save Tbl_Histo_Table data through
 * ConnexionManager.PlmMain. The loads pass the shared od field by reference, and Save hands that
 * same field to SaveTable, so a save works with whatever adapter the most recent GetAll or GetById
 * left in od.
 */
using System;
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;

namespace NormeLin
{
    namespace Tbl_Histo
    {
        public static class Tbl_Histo_Factory
        {
            /// <summary>
            /// Shared by every caller of this static class, so a load on one path replaces the
            /// adapter a later Save on another path will use.
            /// </summary>
            private static DbDataAdapter od;

            public static Tbl_Histo_Table GetAll()
            {
                return new Tbl_Histo_Table(NormeLin.ConnexionManager.PlmMain.GetSPAll("f0m.tXroO_XybE1kUenE1dL8w", ref od));
            }

            public static Tbl_Histo_Table GetById(int id)
            {
                // The lookup is keyed on the TBH_ID column name with the given id.
                return new Tbl_Histo_Table(NormeLin.ConnexionManager.PlmMain.GetSPById("YiRFmk_MGViij.o062ibd0w", Tbl_Histo_Cst.sTBH_ID, id, ref od, ""));
            }

            public static void DeleteAll()
            {
                ConnexionManager.PlmMain.DeleteAll("Wc5PC_HVBWKxBZgyuv1gMA_");
            }

            public static Int32 NbEnregistrement()
            {
                return ConnexionManager.PlmMain.GetRowCount("QeZaYBX9_mzLp2.zNE8Aeg");
            }

            #region Régénéré
            
            public static void Save(Tbl_Histo_Table table)
            {
                ConnexionManager.PlmMain.SaveTable(od, table);
            }
            
            #endregion
        }
    }

}
