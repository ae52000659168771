using System;
using System.IO;
using System.Reflection;
using Jalvavel.Fnc;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using FncImport = Jalvavel.Interfaces.Plm.Fnc.Import.Import;
using FncImportOptions = Jalvavel.Interfaces.Plm.Fnc.Import.ImportOptions;
using FncpropertyName = Jalvavel.Interfaces.Plm.Fnc.Import.FncpropertyName;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the FNC import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow); its run checks
    // the FNCImport feature, reads each file with 131's CFnc (whose ConvertToCam body did not come) and converts it
    // with the naming options read here, as the PLM stores them.
    public class FncImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 5));
            Assert.Equal(typeof(FncImport).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void The_stored_naming_options_give_the_conversion_properties_and_an_unknown_name_is_refused()
        {
            FncImportOptions stored = new FncImportOptions();
            stored.ProjectName = FncpropertyName.Contract;
            stored.PartName = FncpropertyName.Mark;
            FncImportOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(FncImportOptions)) as FncImportOptions;

            CamConvertOptions convert = options.ToFncOptions();
            Assert.Equal(CamConvertPartPropertyName.Contract, convert.ProjectProperty);
            Assert.Equal(CamConvertPartPropertyName.Drawing, convert.DrawingProperty);
            Assert.Equal(CamConvertPartPropertyName.Mark, convert.AssemblyProperty);
            Assert.Equal(CamConvertPartPropertyName.Mark, convert.PartProperty);

            options.DrawingNameBindable = 99;
            Assert.Throws<InvalidOperationException>(() => options.ToFncOptions());
        }
    }
}
