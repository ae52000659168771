using System.Data.Common;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// The names that the queries of Processing_Factory (written against another version's schema: the
    /// Proct_ProductionTransaction transactions, the MEF_ManufacturingExchangedFile files, NomBar bars) read.
    /// A table or column name that the query text beside it shows is taken from there; one that nothing
    /// shows is named after itself and marked chosen. Kept inside the factory so that they name nothing
    /// outside it.
    /// </summary>
    public static partial class Processing_Factory
    {
        // "INSERT INTO Proct_ProductionTransaction" and the barcode query's Proct_ProductionTransaction.Proct_Id.
        private static class Proct_Table { public const string TableName = "Proct_ProductionTransaction"; }
        // "INNER JOIN MpmWrkstEntm WITH (NOLOCK) ON Proct_Mec_Id = MecWrkEnt_Id".
        private static class MecWrkEnt_Table { public const string TableName = "MpmWrkstEntm"; }
        // "ORDER BY Nsr.Nsr_Id" after FROM {Nsr_Table.TableName} with no alias.
        private static class Nsr_Table { public const string TableName = "Nsr"; }
        // "SELECT TOP 1 Enm_Id FROM Enm".
        private static class Enm_Table { public const string TableName = "Enm"; }
        private static class Nsb_Table { public const string TableName = "Nsb"; } // chosen
        private static class Nst_Table { public const string TableName = "Nst"; } // chosen
        private static class Wrkst_Table { public const string TableName = "Wrkst"; } // chosen
        private static class Ope_Table { public const string TableName = "Ope"; } // chosen
        private static class ProductUnit_Table { public const string UIntUntCol_Id = "Unt_Id"; } // chosen

        // The barcode query names the table and its MEF_Id, MEF_Pack columns; the others are chosen.
        private static class Mef_ManufacturingExchangedFile
        {
            public const string TableName = "MEF_ManufacturingExchangedFile";
            public const string UIntMecColumn_Id = "MEF_Id";
            public const string UIntMecColumn_QtyPerBundle = "MEF_Pack";
            public const string UIntMecColumn_MeftTyp = "MEF_MeftTyp"; // chosen
            public const string UIntMecColumn_MeftPrecision = "MEF_MeftPrecision"; // chosen
            public const string UIntMecColumn_Pss = "MEF_Pss"; // chosen
            public const string UIntMecColumn_Description = "MEF_Description"; // chosen
            public const string UIntMecColumn_Length = "MEF_Length"; // chosen
            public const string UIntMecColumn_BillingAmount1 = "MEF_BillingAmount1"; // chosen
            public const string UIntMecColumn_lastUpdatePointers = "MEF_lastUpdatePointers"; // chosen
        }

        // "FROM Mef" and its Mef_Id, Mef_Numasa columns, as the tree's other queries name them.
        private static class Mef_Table
        {
            public const string TableName = "Mef";
            public const string Mef_Id = "Mef_Id";
            public const string Mef_Numasa = "Mef_Numasa";
        }

        // The bar states, archive levels and link kind that the NomBar filters compare with; no part gives
        // their values (chosen).
        private enum NomBarState { BarLaunched = 1, BarComplete = 2 }
        private enum DatabaseNomBar_Archived { Tmp = 1 }
        private enum NomBarPbcLinkTyp { Mfg = 1 }

        // The connection the queries run on: the PLM main connection every other query here uses.
        private static class World
        {
            public static class CurrentDbContext
            {
                public static ConnectionFlavorBase Connection => ConnexionManager.PlmMain;
            }
        }

        private static bool IsMsSql(this ConnectionFlavorBase connection) => connection is ConnectionMsSqlBase;

        // The name the barcode query switches on: the class name of the connection (nameof(ConnectionMsSql) ...).
        private static string GetConnectionKindName(this ConnectionFlavorBase connection) => connection.GetType().Name;

        // Runs the text (or command) and hands back its table with the adapter that filled it.
        private static SP_DataTable GetSPTableFromString(this ConnectionFlavorBase connection, string commandText, out DbDataAdapter adapter)
        {
            adapter = connection.GetSPTableEtDataAdapter(commandText, out SP_DataTable dt);
            return dt;
        }

        private static SP_DataTable GetSPTableFromCmd(this ConnectionFlavorBase connection, DbCommand command, out DbDataAdapter adapter)
        {
            adapter = connection.GetSPTableEtDataAdapter(command, out SP_DataTable dt);
            return dt;
        }
    }
}
