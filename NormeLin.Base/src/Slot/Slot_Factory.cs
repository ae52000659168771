/*
 * Reads SLOT rows with a hand-built SELECT and saves them back. Every query returns PAL_ID as a
 * constant 0 alongside the slot's own columns. Each read replaces the shared adapter, and Save
 * writes through it on ConnexionManager.PlmMain rather than on the connection used to read, so
 * Save must follow a load. GetAll and GetByStorage return null instead of throwing when anything
 * fails.
 */
using System.Data;
using System.Data.Common;
using System.Text;

namespace NormeLin.Base.Slot
{
    public static class Slot_Factory
    {
        /// <summary>
        /// Replaced by each of GetAll, GetById and GetByStorage.
        /// </summary>
        static DbDataAdapter adapter;

        public static void Save(Slot_Table tblSlot)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblSlot);
        }

        public static Slot_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                if (((cnxObject != null ? 1 : 0)) == (0))
                {
                    cnxObject = ConnexionManager.Default;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(CommmandText(false));
                DbCommand cmd = cnxObject.GetCommand(sb.ToString());
                SP_DataTable dtSlot = null;
                // Fills dtSlot and returns the adapter bound to this command, which Save uses
                // later.
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtSlot);
                dtSlot.TableName = "SLOT";
                return new Slot_Table(dtSlot);
            }
            catch
            {
                // Any exception, whether from the query or from wrapping the result, yields null,
                // so callers must check the result.
                return null;
            }
        }

        public static Slot_Table GetById(int idSlot, ConnectionFlavorBase cnxObject = null)
        {
            if (((cnxObject != null ? 1 : 0)) == (0))
            {
                cnxObject = ConnexionManager.Default;
            }

            return new Slot_Table(cnxObject.GetSPById("SLO_ID", "SLOT", idSlot, ref adapter));
        }

        public static Slot_Table GetByStorage(int strId, bool onlyLocation = false, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                if (((cnxObject != null ? 1 : 0)) == (0))
                {
                    cnxObject = ConnexionManager.Default;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(CommmandText());
                // When onlyLocation is true, no WHERE clause or parameter is added, so strId is
                // ignored and every slot is returned. When false, only slots whose STR_ID equals
                // strId are returned.
                if (!onlyLocation)
                {
                    sb.Append("WHERE SLO.STR_ID = @STR_ID ");
                }

                DbCommand cmd = cnxObject.GetCommand(sb.ToString());
                if (!onlyLocation)
                {
                    cnxObject.AddParameter(cmd, "STR_ID", System.Data.DbType.Int32, strId);
                }

                SP_DataTable dtSlot = null;
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtSlot);
                dtSlot.TableName = "SLOT";
                return new Slot_Table(dtSlot);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the "SELECT ... FROM SLOT SLO" text with no trailing clause, so GetByStorage can
        /// append its WHERE; both callers pass wmw as false.
        /// </summary>
        static string CommmandText(bool wmw = false)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT	SLO.SLO_ID, SLO_NAM, SLO.SLO_DES, SLO.SLO_ID_EXT, SLO.STR_ID, SLO.LOC_ID, ");
            sb.AppendLine("		0 AS PAL_ID 	FROM SLOT SLO");
            if ((wmw))
            {
                sb.AppendLine("		PAL_ID ");
            }

            return sb.ToString();
        }
    }
}
