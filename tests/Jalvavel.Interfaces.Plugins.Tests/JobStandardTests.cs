using System;
using System.Reflection;
using Jalvavel.Interfaces.Job.Standard.Export;
using Jalvavel.Interfaces.Job.Standard.Import;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 106 Jalvavel.Interfaces.Job.Standard: the job export (it writes each part's bar code key with 082's GenerateReportBarcode)
    // and the job import (it builds the jobs with 082's FabjobCreator) are in; the loader lists both. Building the export stops
    // at the licence manager, building the import under Mono at its BackgroundImport's worker form (user32); both runs check the licence first. Also in: the links' stored
    // options and their options screens, which stop in their designers at hidden strings (the export's ResourceStringTable,
    // 038's SpIntegerInput for the import's).
    public class JobStandardTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Job.Standard";

        [Fact]
        public void The_loader_finds_the_job_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.NotNull(loader);
            // the export carries its link identifier (LinkObjectCode.Export), so the loader lists it under that identifier
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, LinkObjectCode.Export));
            Assert.Equal(typeof(global::Jalvavel.Interfaces.Job.Standard.Export.Export).FullName, item.TypeObject.FullName);

            // Its constructor asks the licence manager whether it is initialised; the manager's type initializer needs the
            // licence library, which is not here. GetInstance then searches the loaded assemblies, so the constructor is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void The_loader_finds_the_job_import_whose_building_stops_at_its_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.NotNull(loader);
            // the import carries its link identifier 0 (LinkObjectInfo(0)), so the loader lists it under that identifier
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, 0));
            Assert.Equal(typeof(global::Jalvavel.Interfaces.Job.Standard.Import.Import).FullName, item.TypeObject.FullName);

            // Building it stops before its own constructor's licence check, in its base BackgroundImport's worker form (user32).
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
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
