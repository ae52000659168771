/*
 * Static factory for LS_PREASS_REV. GetSubAssemblyRevEmpty loads an empty table by asking for id
 * -1 and fills the shared adapter that Save then uses, so it must run first.
 */
using System.Data.Common;

namespace NormeLin.Plm.SubAssembly_Rev
{
	public static class SubAssembly_Rev_Factory
    {
        static System.Data.Common.DbDataAdapter ado;

        public static SubAssembly_Rev_Table GetSubAssemblyRevEmpty() {
            return new SubAssembly_Rev_Table(ConnexionManager.PlmMain.GetSPById("LS_PREASS_REV", "PREASS_REV_ID", -1, ref ado, ""));
        }

        public static void Save(SubAssembly_Rev_Table tblSubAssemblyRev)
        {
            ConnexionManager.PlmMain.SaveTable(ado, tblSubAssemblyRev);
        }
    }
} // end namespace
