/*
 * Loads pallet parts-stack records, either all at once or filtered by nesting or MEF id, and saves
 * them back. Each loader stores its data adapter in the shared static daPal_PartsStack for Save to
 * reuse, so a save goes through the adapter of the latest load. The filtered loaders build a short
 * SQL batch. It copies the bound id into a local @PAS_ID and writes the name
 * GET_PALSTACK_BY_NES_OR_MEF into @BUFFER_PARAM.
 */
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.Pallet_PartsStack
{
    public static class Pallet_PartsStack_Factory
    {
        static DbDataAdapter daPal_PartsStack;

        public static void Save(Pallet_PartsStack_Table tblPallet)
        {
            ConnexionManager.PlmMain.SaveTable(daPal_PartsStack, tblPallet);
        }

        public static Pallet_PartsStack_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // Reads through ConnexionManager.PlmMain with GET_PALSTACK_BY_ALL. Failures propagate
            // here, whereas the filtered loaders return null.
            return new Pallet_PartsStack_Table(ConnexionManager.PlmMain.GetSPAll("GET_PALSTACK_BY_ALL", ref daPal_PartsStack));
        }

        public static Pallet_PartsStack_Table GetByNesId(int nesId, ConnectionFlavorBase cnxObject = null)
        {
            string commandText = null;
            DbCommand command = null;
            SP_DataTable dt = null;
            try
            {
                commandText += "DECLARE @PAS_ID INT" + System.Environment.NewLine;
                // The nesting id reaches SQL only through the @NES_ID parameter bound below, and
                // is then copied into @PAS_ID.
                commandText += "SET @PAS_ID = @NES_ID" + System.Environment.NewLine;
                commandText += "INSERT INTO @BUFFER_PARAM (vString) SELECT 'GET_PALSTACK_BY_NES_OR_MEF'" + System.Environment.NewLine;
                command = ConnexionManager.PlmMain.GetCommand(commandText);
                // Bound as Int32 after the command is created, because the text refers to @NES_ID.
                ConnexionManager.PlmMain.AddParameter(command, "@NES_ID", System.Data.DbType.Int32, nesId);
                daPal_PartsStack = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
                return new Pallet_PartsStack_Table(dt);
            }
            catch
            {
                // Any exception yields null, so callers must check. If the read itself throws, the
                // adapter field is left unchanged.
                return null;
            }
        }
        public static Pallet_PartsStack_Table GetByMefId(int mefId)
        {
            string commandText = null;
            DbCommand command = null;
            SP_DataTable dt = null;
            try
            {
                commandText += "DECLARE @PAS_ID INT" + System.Environment.NewLine;
                // Same as GetByNesId, except that @PAS_ID is taken from @MEF_ID.
                commandText += "SET @PAS_ID = @MEF_ID" + System.Environment.NewLine;
                commandText += "INSERT INTO @BUFFER_PARAM (vString) SELECT 'GET_PALSTACK_BY_NES_OR_MEF'" + System.Environment.NewLine;
                command = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddParameter(command, "@MEF_ID", System.Data.DbType.Int32, mefId);
                daPal_PartsStack = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
                return new Pallet_PartsStack_Table(dt);
            }
            catch
            {
                return null;
            }
        }
    }
}
