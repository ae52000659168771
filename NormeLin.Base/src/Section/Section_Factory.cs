/*
 * Loads, empties, counts and saves SECTION rows. Each method uses ConnexionManager.Default when no
 * connection is passed, and the conditional test at the top of each method is only that null
 * check. GetAll and GetById replace the shared adapter that Save then uses, so Save must follow a
 * load.
 */
using System.Data.Common;

namespace NormeLin.Base.Section
{
    public static class Section_Factory
    {
        /// <summary>
        /// Holds the last adapter produced by GetAll or GetById, which Save depends on.
        /// </summary>
        static DbDataAdapter adapter;

        public static Section_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (((cnxObject != null ? 1 : 0)) == (0))
            {
                cnxObject = ConnexionManager.Default;
            }

            return new Section_Table(cnxObject.GetSPAll("SECTION", ref adapter));
        }

        public static Section_Table GetById(int idSection, ConnectionFlavorBase cnxObject = null)
        {
            if (((cnxObject != null ? 1 : 0)) == (0))
            {
                cnxObject = ConnexionManager.Default;
            }

            // Returns a table rather than a single row, filtered on SEC_ID.
            return new Section_Table(cnxObject.GetSPById("SEC_ID", "SECTION", idSection, ref adapter));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (((cnxObject != null ? 1 : 0)) == (0))
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.DeleteAll("SECTION");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (((cnxObject != null ? 1 : 0)) == (0))
            {
                cnxObject = ConnexionManager.Default;
            }

            return cnxObject.GetRowCount("SECTION");
        }

        public static void Save(Section_Table tblSection, ConnectionFlavorBase cnxObject = null)
        {
            if (((cnxObject != null ? 1 : 0)) == (0))
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.SaveTable(adapter, tblSection);
        }
    }
}
