/*
 * Loads pallet records into a Pallet_Table and writes changes back through
 * ConnexionManager.PlmMain. Each loader stores the data adapter it receives in the shared static
 * daPallet, and Save reuses that adapter. A table is therefore saved through whatever adapter the
 * most recent load left behind.
 */
using System.Text;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.Pallet
{
    public static class Pallet_Factory
    {
        /// <summary>
        /// Shared by every load and save in the process, and replaced by each GetAll or GetById
        /// call.
        /// </summary>
        static DbDataAdapter daPallet;

        public static void Save(Pallet_Table tblPallet)
        {
            ConnexionManager.PlmMain.SaveTable(daPallet, tblPallet);
        }

        public static Pallet_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            DbCommand command = null;
            Pallet_Table tblPallet = null;
            SP_DataTable dt = null;
            // Any exception while building the command, reading or wrapping the data is swallowed
            // and null is returned, so callers must test the result.
            try
            {
                if (cnxObject == null) { cnxObject = NormeLin.ConnexionManager.Default; }

                StringBuilder sb = new StringBuilder();
                sb.Append(PalDenominationRequest());
                command = cnxObject.GetCommand(sb.ToString());
                daPallet = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
                dt.TableName = "PALLET_ACT";
                tblPallet = new Pallet_Table(dt);
            }
            catch
            {
                tblPallet = null;
            }
            return tblPallet;
        }

        public static Pallet_Table GetById(int idPallet, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = NormeLin.ConnexionManager.Default; }
            // Unlike GetAll there is no try block, so failures from GetSPById reach the caller
            // instead of producing null.
            return new Pallet_Table(cnxObject.GetSPById("GET_PALLET_BY_ID", "@PAL_ID", idPallet, ref daPallet));
        }

        private static string PalDenominationRequest()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("generate denominationpallet");
            sb.AppendLine();
            return sb.ToString();
        }

    }
}
