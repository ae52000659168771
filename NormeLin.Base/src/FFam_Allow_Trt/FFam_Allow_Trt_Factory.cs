/*
 * Gives static data access to the FFam_Allow_Trt table through ConnexionManager.PlmMain stored
 * procedures. GetAll and GetTblEmpty both pass the shared static _adapter by ref. Save then reuses
 * whichever adapter was stored last, so a table should be loaded through this factory before it is
 * saved.
 */
using System.Data.Common;

namespace NormeLin.Base.FFam_Allow_Trt
{
    public static class FFam_Allow_Trt_Factory
    {
        /// <summary>
        /// Starts null and is filled only by the loading calls below; Save depends on it.
        /// </summary>
        private static DbDataAdapter _adapter = null;

        public static FFam_Allow_Trt_Table GetAll()
		{
			return new FFam_Allow_Trt_Table(ConnexionManager.PlmMain.GetSPAll("PMS_FFAM_ALLOW_TRT", ref _adapter));
		}
		
		public static FFam_Allow_Trt_Table GetTblEmpty()
		{
			// Asks for id -1 to get the column layout with no rows, ready for new entries.
			return new FFam_Allow_Trt_Table(ConnexionManager.PlmMain.GetSPById("PMS_EMPTY_FFAM_ALLOW_TRT", "@ID", -1, ref _adapter, ""));
	}
		
		public static void DeleteAll()
		{
			// Works on APS_FFAM_ALLOW_TRT by name, not through the PMS_ procedures used by the
			// other methods.
			ConnexionManager.PlmMain.DeleteAll("APS_FFAM_ALLOW_TRT");
		}
		
		public static int NbEnregistrement()
		{
			// Returns the count from a separate procedure without loading any rows.
			return ConnexionManager.PlmMain.GetRowCount("PMS_FFAM_ALLOW_TRT_COUNT");
	}
		
		public static void Save(FFam_Allow_Trt_Table tblFFamAllowTrt)
        {
			ConnexionManager.PlmMain.SaveTable(_adapter, tblFFamAllowTrt);
        }
    }
}
