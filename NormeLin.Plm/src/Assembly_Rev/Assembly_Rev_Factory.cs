/*
 * Loads an ASSEMBLY_REV table through SP_GetAssemblyRevById with id -1 and saves it back through
 * the static adapter that load filled, so GetAssemblyRevEmpty has to run before Save.
 */
using System.Data.Common;
using ValvoNia.Cad.Cam3D;

namespace NormeLin.Plm.Assembly_Rev
{
    public static class Assembly_Rev_Factory
    {
        private static DbDataAdapter dataAdapter;

        public static Assembly_Rev_Table GetAssemblyRevEmpty()
        {

                return new Assembly_Rev_Table(ConnexionManager.PlmMain.GetSPById("SP_GetAssemblyRevById", "@ASS_ID", -1, ref dataAdapter));
            }

        public static void Save(Assembly_Rev_Table tblAssemblyRev)
        {
           
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblAssemblyRev);
           

        }

       
    }
}
