using System;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;
using SelrarexExport = Jalvavel.Interfaces.Job.Selrarex.Exp1.Export.Export;
using MaterialCodeInfo = Jalvavel.Interfaces.Job.Selrarex.Exp1.Export.MaterialCodeInfo;
using IxrevioImport = Jalvavel.Interfaces.Ixrevio.Import.Import;
using IxrevioImportOptions = Jalvavel.Interfaces.Ixrevio.Import.IxrevioImportOptions;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 083: the Selrarex job export writes one workbook per trame from the bars of the database (NestBar_Factory), so its
    // run is not reached; building it stops at its constructor's first line, the licence manager (VelviLor.Manager, over
    // the missing native Sentinel library), and behind it its options' field names (030's GED_Factory/Ima_Factory folder
    // names, whose values did not come with the commit).
    public class SelrarexExportTests
    {
        [Fact]
        public void The_loader_lists_the_selrarex_export_as_a_job_export_and_building_it_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Job.Selrarex.Exp1.Export"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1));
            Assert.Equal(typeof(SelrarexExport).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<TypeInitializationException>(error.InnerException);
            Assert.Equal("VelviLor.Manager", ((TypeInitializationException)error.InnerException).TypeName);
        }

        // The material code grid's rule: every column is mandatory, and a code may not hold the CSV separator.
        [Fact]
        public void A_material_code_holding_the_csv_separator_or_a_row_without_profile_is_refused()
        {
            var info = new MaterialCodeInfo { MaterialCodeName = "S235", ProfileId = 3, MaterialId = 4 };
            Assert.Null(info.Error);

            info.MaterialCodeName = "S2;35";
            Assert.Equal(Traduction.TradWord("SeparatorNotAllowed"), info.Error);

            info.MaterialCodeName = "S235";
            info.ProfileId = 0;
            Assert.Equal(Traduction.TradWord("Obligatoire"), info.Error);
        }
    }

    // 059: the Ixrevio import is 116's DXF import (project import 14) that adds chamfers from the drawing's header tool
    // codes; building it stops where the DXF import's does, at its worker form (user32 under Mono).
    public class IxrevioImportTests
    {
        [Fact]
        public void The_loader_lists_the_ixrevio_import_as_a_project_import_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Ixrevio.Import"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(IxrevioImport).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        // Its options fill the DXF header table with the Ixrevio drawing's rows; row 9's text is a hidden string.
        [Fact]
        public void The_options_stop_at_the_hidden_string_of_header_row_nine()
        {
            Exception error = Record.Exception(() => new IxrevioImportOptions());
            Assert.NotNull(error);
            Assert.Contains("ResourceStrings", error.ToString());
        }
    }
}
