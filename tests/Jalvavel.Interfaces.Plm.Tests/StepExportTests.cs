using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using StepExport = Jalvavel.Interfaces.Plm.Step.Export;
using StepExportOptions = Jalvavel.Interfaces.Plm.Step.ExportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the STEP export stops at its constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel
    // library); its run checks the STEPExport feature, then refuses to run without the new 3D engine, then reads the parts,
    // assemblies or bars from the PLM database and writes them through 082's ConvertToStepFile. The test lists it as the PLM
    // does and reads its options back as the PLM stores them.
    public class StepExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_under_its_link_id_and_building_it_stops_at_the_licence_lookup()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 11));
            Assert.Equal(typeof(StepExport).FullName, item.TypeObject.FullName);

            Assert.Null(item.GetInstance());
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void The_stored_options_keep_the_entity_and_file_modes_and_bar_nesting_is_told_apart()
        {
            StepExportOptions stored = new StepExportOptions();
            stored.EntityType = Step.EntityType.BarNesting;
            stored.FileMode = Step.FileMode.OneFilePerProject;
            StepExportOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(StepExportOptions)) as StepExportOptions;

            Assert.Equal(Step.EntityType.BarNesting, options.EntityType);
            Assert.Equal((int)Step.FileMode.OneFilePerProject, options.FileModeValue);
            Assert.True(options.IsBarNestingSelected);
            Assert.False(options.NotIsBarNestingSelected);
            Assert.NotNull(options.ConverterOptions);
        }
    }
}
