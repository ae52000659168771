using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Linq;
using Jalvavel.Interfaces.Stock.BranoLia;
using Jalvavel.Interfaces.Stock.BranoLia.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.MySQL;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;
using Directory = System.IO.Directory;
using Import = Jalvavel.Interfaces.Stock.BranoLia.Import.Import;
using ImportStockInfoOptions = Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo.ImportStockInfoOptions;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 015 (Jalvavel.Interfaces.Stock.BranoLia): the stock import, a nesting-stock import. Its stock read and its exports name
    // the stock tables and their columns through hidden strings (ae), and read the PLM database; its correspondences between
    // the PLM's profiles and materials and the stock system's products are read through the part's MySQLConnexionManager,
    // here from this machine's MariaDB (the databases its setup file lets the test login make, the tables of its schema
    // files).
    public class BranoLiaStockImportTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Stock.BranoLia";
        private const int Company = 15;
        private readonly string plmDatabase = Variables.DatabaseName;
        private readonly int company = CurrentCompany.ID;

        public void Dispose()
        {
            MySQLConnexionManager.CloseConnection();
            if (Variables.DatabaseName == "priro_test")
            {
                var test = new ConnectionMySQL("127.0.0.1", "priro_test", "priro", "priro", "3306");
                test.GetCommand("DROP DATABASE IF EXISTS `BranoLia_priro_test_" + Company + "`").ExecuteNonQuery();
                test.GetCommand("DROP DATABASE IF EXISTS `priro_test_" + Company + "`").ExecuteNonQuery();
            }
            Variables.DatabaseName = this.plmDatabase;
            CurrentCompany.ID = this.company;
        }

        [Fact]
        public void The_loader_builds_the_stock_import_which_keeps_its_options_and_refuses_another_links()
        {
            ILinkObject link = PluginLoader.Load(Plugin, LinkType.NestingStockImport);
            var import = Assert.IsType<Import>(link);
            import.SetOptions(new Options { Server = "127.0.0.1", Database = "stock", Warehouse = "W1", TypProjectCode = 2 });

            var again = (Import)PluginLoader.Load(Plugin, LinkType.NestingStockImport);
            again.DeserializeOptions(import.SerializeOptions());
            var options = (Options)again.GetOptions();
            Assert.Equal("stock", options.Database);
            Assert.Equal("W1", options.Warehouse);
            Assert.Equal(2, options.TypProjectCode);
            Assert.Throws<ArgumentOutOfRangeException>(() => again.SetOptions(new ImportStockInfoOptions()));
        }

        // The import's correspondence step (its configuration entry, ShowConfigOption) points the manager at the stock database
        // its options name and reads the correspondences between the PLM's profiles and materials and the stock system's
        // products, then loads the PLM's profiles for the correspondence screen, whose query is a text of 137 that did not
        // come. Through the manager it configured, the screen's lines read here: the two correspondences, and the company's
        // products it proposes them from; the screen itself reads its button icons and stops where its grid shows its tool bar
        // (038's SP_DataGridView.auy, whose body did not come).
        [Fact]
        public void The_correspondence_step_reads_the_stock_database_its_options_name_and_stops_at_the_plm_profiles()
        {
            Variables.DatabaseName = "priro_test";
            CurrentCompany.ID = Company;
            string branoLia = "BranoLia_priro_test_" + Company;
            Database(branoLia, "branolia-schema.sql",
                "INSERT INTO correspo (S_Rf_ID, P_Rf_ID, M_Rf_ID, NUM_DETAIL, PRO_ID) VALUES (1, 12, 5, '12¤5', NULL), (2, 13, 5, '13¤5', 'HEA-200-S235')");
            Database("priro_test_" + Company, "branolia-products-schema.sql",
                "INSERT INTO pro_produit (pro_produit_ID, `NOM PRODUIT`, PRF_DSG, PRF_DIM, MAT_NAM) VALUES (1, 'IPE-100-S235', 'IPE 100', 'Tx55', 'S235'), (2, 'HEA-200-S235', 'HEA 200', 'Tx100', 'S235')");
            MySQLConnexionManager.CloseConnection();
            var import = (Import)PluginLoader.Load(Plugin, LinkType.NestingStockImport);
            import.SetOptions(new Options { Server = "127.0.0.1", Database = branoLia, User = "priro", PasswordNonCrypte = "priro", Port = "3306" });

            var plm = Assert.IsType<MissingManifestResourceException>(Record.Exception(() => import.ShowConfigOption()));
            Assert.Contains("Profile_Factory.GetAll", plm.StackTrace);
            Assert.Equal(branoLia, MySQLConnexionManager.MySQLConfig.DatabaseName);

            Correspo_Table correspondences = Correspo_Factory.GetAll();
            Assert.Equal(new[] { "12", "13" }, correspondences.Select(c => c.PRF_ID.ToString()));
            Assert.Equal(new object[] { DBNull.Value, "HEA-200-S235" }, correspondences.Select(c => c.CLEPRODUITS));
            Assert.Equal(new[] { "IPE-100-S235" }, correspondences.TblProduit.Select("PRF_DSG = 'IPE 100' AND PRF_DIM LIKE 'Tx55' AND MAT_NAM = 'S235'").Select(p => p["NOM PRODUIT"]));

            var screen = Record.Exception(() => new FormCorrespoManager(correspondences, Profiles(), Materials(), new Treatment_Table(), false, CorrespoMode.Import));
            var toolBar = Assert.IsType<NotSupportedException>(screen.InnerException);
            Assert.Contains("SP_DataGridView.auy", toolBar.Message);
            Assert.Contains("FormCorrespo.InitializeComponent", toolBar.StackTrace);
        }

        // The stock import's data step offers for mapping the bar products and the plate products that have no product key
        // yet: only those with bars, and only those with a net length.
        [Fact]
        public void The_products_without_correspondence_are_the_bars_and_the_plates_only()
        {
            Variables.DatabaseName = "priro_test";
            CurrentCompany.ID = Company;
            string branoLia = "BranoLia_priro_test_" + Company;
            Database(branoLia, "branolia-schema.sql",
                "INSERT INTO correspo (S_Rf_ID, P_Rf_ID, M_Rf_ID, PRO_ID, pro_produit_CleProd, sProdBars, sProdNetLength) VALUES " +
                "(1, 12, 5, 'IPE-100-S235', NULL, '6', NULL), (2, 13, 5, 'HEA-200-S235', 0, '4', NULL), " +
                "(3, 14, 5, 'PL-10-S235', NULL, NULL, '6000'), (4, 15, 5, 'UPN-80-S235', 7, '2', '3000')");
            MySQLConnexionManager.CloseConnection();
            MySQLConnexionManager.MySQLConfig = new MySQLConfig("127.0.0.1", branoLia, "priro", "priro", "3306");

            Assert.Equal(new object[] { "IPE-100-S235", "HEA-200-S235" }, Correspo_Factory.GetStockCleProduitsBarsWithoutCorrespo().Select(c => c.CLEPRODUITS));
            Assert.Equal(new object[] { "PL-10-S235" }, Correspo_Factory.GetStockCleProduitsPlatesWithoutCorrespo().Select(c => c.CLEPRODUITS));
        }

        // A correspondence's key (NUM_DETAIL) is profile¤material¤treatment¤class, read back through CorrectCleProdSp.
        [Fact]
        public void A_correspondence_key_without_treatment_keeps_its_execution_class()
        {
            var row = new Correspo_Row(CorrespoKeys());
            row.CLEPRODSP = "12¤5¤¤7";

            Assert.Equal("12¤5¤¤7", row.CLEPRODSP);
            Assert.Equal("5", row.MAT_ID);
            Assert.Equal(DBNull.Value, row.TRT_ID);
            Assert.Equal("7", row.EXC_CLS_ID);
        }

        [Fact]
        public void A_new_profile_on_a_correspondence_without_material_keeps_its_treatment()
        {
            var row = new Correspo_Row(CorrespoKeys());
            row.CLEPRODSP = "12¤¤3";

            row.PRF_ID = 13;

            Assert.Equal("13¤¤3", row.CLEPRODSP);
            Assert.Equal(DBNull.Value, row.MAT_ID);
            Assert.Equal("3", row.TRT_ID);
        }

        private static DataTable CorrespoKeys()
        {
            var dt = new DataTable("correspo");
            dt.Columns.Add("NUM_DETAIL", typeof(string));
            dt.Columns.Add("PRO_ID", typeof(string));
            return dt;
        }

        private static void Database(string name, string schemaFile, string rows)
        {
            var test = new ConnectionMySQL("127.0.0.1", "priro_test", "priro", "priro", "3306");
            test.GetCommand("DROP DATABASE IF EXISTS `" + name + "`").ExecuteNonQuery();
            test.GetCommand("CREATE DATABASE `" + name + "`").ExecuteNonQuery();
            var database = new ConnectionMySQL("127.0.0.1", name, "priro", "priro", "3306");
            string schema = string.Join("\n", File.ReadAllLines(Path.Combine(SchemaFolder(), schemaFile)).Where(l => !l.TrimStart().StartsWith("--")));
            foreach (string statement in schema.Split(';').Where(s => s.Trim().Length > 0))
                database.GetCommand(statement).ExecuteNonQuery();
            database.GetCommand(rows).ExecuteNonQuery();
        }

        private static string SchemaFolder()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "Jalvavel.Interfaces.Stock.BranoLia")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "Jalvavel.Interfaces.Stock.BranoLia", "sql");
        }

        private static Profile_Table Profiles()
        {
            var dt = new NormeLin.SP_DataTable("PROFILE") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("PRF_ID", typeof(int));
            dt.Columns.Add(Profile_Table.PRF_NAM, typeof(string));
            dt.PrimaryKey = new[] { dt.Columns["PRF_ID"] };
            dt.Rows.Add(12, "IPE 100x55");
            dt.Rows.Add(13, "HEA 200x100");
            dt.Rows.Add(14, "UPN 80x45");
            return new Profile_Table(dt);
        }

        private static Material_Table Materials()
        {
            var dt = new NormeLin.SP_DataTable("MATERIAL") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("MAT_ID", typeof(int));
            dt.Columns.Add("MAT_NAM", typeof(string));
            dt.PrimaryKey = new[] { dt.Columns["MAT_ID"] };
            dt.Rows.Add(5, "S235");
            return new Material_Table(dt);
        }
    }
}
