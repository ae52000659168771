using System;
using Jalvavel.Interfaces.Job.Standard.Export;
using Jalvavel.Interfaces.Job.Standard.Import;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 106 Jalvavel.Interfaces.Job.Standard: its two link classes stay out of the build (the job import builds the jobs with
    // 082's FabjobCreator, the job export writes its bar codes with 082's GenerateReportBarcode: both of another version, out
    // of 082), so the loader finds no link in the DLL. What is in: the links' stored options and their options screens, which
    // stop in their designers at hidden strings (the export's ResourceStringTable, 038's SpIntegerInput for the import's).
    public class JobStandardTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Job.Standard";

        [Fact]
        public void The_loader_loads_the_dll_and_finds_no_job_link_while_the_import_and_export_are_out()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.NotNull(loader);
            Assert.Empty(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, 0) ?? new LinkTypeObject[0]);
            Assert.Empty(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, 0) ?? new LinkTypeObject[0]);
        }

        [Fact]
        public void The_import_options_keep_their_columns_keys_and_backup_folder_through_the_loader_serializer()
        {
            var stored = new ImportOptions { Format = InterfaceFileFormat.CSV, CSVSeparator = ",", StartRowIndex = 1, MefNameColumnIndex = 4,
                LineTypeColumnIndex = 5, BarLineKey = "B", CompositionLineKey = "P", BackupFolderPath = "/tmp/done", IncreaseProjectQty = true };

            var options = (ImportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(ImportOptions));

            Assert.Equal(new object[] { InterfaceFileFormat.CSV, ",", 1, 4, 5, "B", "P", "/tmp/done", true, 0, 1, 2, -1 },
                new object[] { options.Format, options.CSVSeparator, options.StartRowIndex, options.MefNameColumnIndex, options.LineTypeColumnIndex,
                    options.BarLineKey, options.CompositionLineKey, options.BackupFolderPath, options.IncreaseProjectQty,
                    options.ProjectNameColumnIndex, options.PartNameColumnIndex, options.PartQuantityColumnIndex, options.DrawingNameColumnIndex });
            Assert.False(options.CanDeleteImportedFiles);
        }

        [Fact]
        public void The_export_options_keep_their_mode_and_encoding_and_count_only_the_part_columns_in_use()
        {
            var stored = new ExportOptions { ExportMode = CompositionExportMode.Below, Encoding = EnumEncoding.UTF8NoBom, Format = InterfaceFileFormat.CSV,
                ContractColumnIndex = 16, PartBarCodeColumnIndex = 17, Comment2ColumnIndex = -1 };

            var options = (ExportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(ExportOptions));

            Assert.Equal(CompositionExportMode.Below, options.ExportMode);
            Assert.Equal(EnumEncoding.UTF8NoBom, options.Encoding);
            Assert.Equal(InterfaceFileFormat.CSV, options.Format);
            // project..comment 1 (8..14), contract and bar code: 9 part columns; a part group further right shifts only those in use
            Assert.Equal(9, options.GetPartIndexCount());
            Assert.Equal(8 + 18, options.GetNewIndex(options.ProjectNameColumnIndex, options.GetPartIndexCount() * 2));
            Assert.Equal(-1, options.GetNewIndex(options.Comment2ColumnIndex, 18));
        }

        [Fact]
        public void The_options_screens_stop_in_their_designers_at_hidden_strings()
        {
            // the export's screen at its own ResourceStringTable, the import's at 038's SpIntegerInput (cp.eab)
            Exception export = Record.Exception(() => new FormExportOptionsManager(new ExportOptions(), false));
            Exception import = Record.Exception(() => new FormImportOptionsManager(new ImportOptions(), false));

            Assert.Contains("ResourceStringTable.GetString", export.ToString());
            Assert.Contains("SpIntegerInput", import.ToString());
            Assert.Contains("ResourceStrings", import.ToString());
        }
    }
}
