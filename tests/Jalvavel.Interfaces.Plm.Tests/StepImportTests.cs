using System;
using System.IO;
using System.Linq;
using Jalvavel.Interfaces.Plm.Step;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.Step;
using Xunit;
using StepLinkOptions = Jalvavel.Interfaces.Plm.Step.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the STEP import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow); its run checks
    // the STEPImport feature, then shows its import screen (FormImportStep). What it runs first for each file is run here, the
    // link's options as the PLM stores them (LinkDllLoader.Serialize/Deserialize), with the user attribute mapping it builds
    // its dictionary from, then StepFile.Read. GenerateParts, next, stops at the hidden strings: each new part checks its
    // nomenclature, whose errors read 171's hidden-string runtime (jm.fwd).
    public class StepImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(ValvoNia.Base.Enums.LinkType.ProjectImport, 11));
            Assert.Equal(typeof(Jalvavel.Interfaces.Plm.Step.Import).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        // The import's run opens its screen through FormImportStepManager, as here; building the screen stops at its
        // dimensioning toolbar (169's ToolbarDimensioning), whose resources are read through 169's hidden strings.
        [Fact]
        public void The_import_screen_opened_through_its_manager_stops_at_the_dimensioning_toolbar_resources()
        {
            Exception error = Record.Exception(() => new FormImportStepManager(new CadImportFileCollection(), new StepLinkOptions(), false));
            Assert.NotNull(error);
            Assert.Contains("ToolbarDimensioning", error.ToString());
            Assert.Contains("ResourceStrings", error.ToString());
        }

        [Fact]
        public void A_faceted_solid_is_read_with_the_stored_options_and_the_parts_stop_at_the_hidden_strings()
        {
            StepLinkOptions stored = new StepLinkOptions();
            stored.UserAttributesProperties.Add(new UserPropertyMapping(PlmEntity.Part, PlmProperty.Comment1, "Phase"));
            StepLinkOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(StepLinkOptions)) as StepLinkOptions;
            UserPropertyMapping mapping = Assert.Single(options.UserAttributesProperties);
            Assert.Equal(PlmProperty.Comment1, mapping.PlmPropertyEnumValue);

            // a 100 x 50 x 10 box as six faceted faces
            string[] p = { "0,0,0", "100,0,0", "100,50,0", "0,50,0", "0,0,10", "100,0,10", "100,50,10", "0,50,10" };
            int[][] faces = { new[] { 0, 3, 2, 1 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 } };
            string data = "#1=(LENGTH_UNIT()NAMED_UNIT(*)SI_UNIT(.MILLI.,.METRE.));\n";
            for (int i = 0; i < p.Length; i++)
                data += "#" + (10 + i) + "=CARTESIAN_POINT('',(" + p[i] + "));\n";
            for (int f = 0; f < faces.Length; f++)
                data += "#" + (30 + f) + "=POLY_LOOP('',(" + string.Join(",", faces[f].Select(i => "#" + (10 + i))) + "));\n" +
                    "#" + (40 + f) + "=FACE_OUTER_BOUND('',#" + (30 + f) + ",.T.);\n#" + (50 + f) + "=FACE('',(#" + (40 + f) + "));\n";
            data += "#60=CLOSED_SHELL('',(#50,#51,#52,#53,#54,#55));\n#61=FACETED_BREP('',#60);\n";
            string path = Path.Combine(Path.GetTempPath(), "step_" + Guid.NewGuid().ToString("N") + ".stp");
            File.WriteAllText(path, "ISO-10303-21;\nHEADER;\nFILE_SCHEMA(('AUTOMOTIVE_DESIGN'));\nENDSEC;\nDATA;\n" + data + "ENDSEC;\nEND-ISO-10303-21;\n");
            try
            {
                StepFile stepFile = new StepFile(path);
                Assert.True(stepFile.Read());
                Assert.False(stepFile.HasError(CadImportErrorLevel.Error));
                Assert.IsType<devDept.Eyeshot.Entities.Brep>(Assert.Single(stepFile.Entities));
                Assert.Equal(devDept.Geometry.linearUnitsType.Millimeters, stepFile.Units);

                Assert.Throws<TypeInitializationException>(() => stepFile.GenerateParts(options.Unit, options.StepOptions.BlockFilters.ToList()));
            }
            finally
            {
                File.Delete(path);
            }
        }

        // The analysis result grid of the import screen asks each row which of its properties the user may edit.
        [Fact]
        public void A_result_rows_complex_part_flag_is_editable_while_the_result_is_not_complex_by_itself()
        {
            var row = new StepPartAnalyzerItemView(ValvoNia.Base.Enums.Unite.Metric, 0, new ValvoNia.Cad.Analyzer3D.Analyzer3DResultItem());

            Assert.False(row.IsReadOnlyProperty(nameof(StepPartAnalyzerItemView.ComplexPart)));
            Assert.True(row.IsReadOnlyProperty(nameof(StepPartAnalyzerItemView.Label)));
        }
    }
}
