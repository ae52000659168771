/*
 * Loads pallet-nesting records either all at once or filtered by a nesting id or a MEF id, and
 * saves them back. Every loader stores its data adapter in the shared static daPalNesting, which
 * Save then uses. A save therefore writes through the adapter of the latest load. The two filtered
 * loaders send the same procedure name and differ only in the variable they declare and the
 * parameter they bind.
 */
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Pallet_Nesting
{
    public static class Pallet_Nesting_Factory
    {
        static DbDataAdapter daPalNesting;

        public static void Save(Pallet_Nesting_Table tblPalletNesting)
        {
            ConnexionManager.PlmMain.SaveTable(daPalNesting, tblPalletNesting);
        }

        public static Pallet_Nesting_Table GetAll()
        {
            // GetAll has no try block, so failures propagate instead of returning null.
            return new Pallet_Nesting_Table(ConnexionManager.PlmMain.GetSPAll("GET_PALLETNESTING_BY_ALL", ref daPalNesting));
        }

        public static Pallet_Nesting_Table GetByNesId(int nesId)
        {
            string commandText = null;
            DbCommand command = null;
            SP_DataTable dt = null;
            try {
                // Appending to a null string works in C#, because null plus text yields the text,
                // so commandText starts with the DECLARE line.
                commandText += "DECLARE @NES_ID INT" + System.Environment.NewLine;
                commandText += "SET @NES_ID = @NES_ID" + System.Environment.NewLine;
                commandText += "INSERT INTO @BUFFER_PARAM (vString) SELECT 'GET_PALLET_NESTING_BY_NES_OR_MEF'" + System.Environment.NewLine;
                command = ConnexionManager.PlmMain.GetCommand(commandText);
                // The id is passed as an Int32 command parameter rather than spliced into the SQL
                // text.
                ConnexionManager.PlmMain.AddParameter(command, "@NES_ID", System.Data.DbType.Int32, nesId);
                daPalNesting = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
                return new Pallet_Nesting_Table(dt);
            }
            catch
            {
                // Any exception returns null. If the read itself throws, daPalNesting keeps the
                // adapter an earlier call left.
                return null;
            }
        }
        public static Pallet_Nesting_Table GetByMefId(int mefId)
        {
            string commandText = null;
            DbCommand command = null;
            SP_DataTable dt = null;
            try
            {
                // Same batch shape as GetByNesId, with MEF_ID in place of NES_ID.
                commandText += "DECLARE @MEF_ID INT" + System.Environment.NewLine;
                commandText += "SET @MEF_ID = @MEF_ID" + System.Environment.NewLine;
                commandText += "INSERT INTO @BUFFER_PARAM (vString) SELECT 'GET_PALLET_NESTING_BY_NES_OR_MEF'" + System.Environment.NewLine;
                command = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddParameter(command, "@MEF_ID", System.Data.DbType.Int32, mefId);
                daPalNesting = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
                return new Pallet_Nesting_Table(dt);
            }
            catch
            {
                return null;
            }
        }
    }
}
