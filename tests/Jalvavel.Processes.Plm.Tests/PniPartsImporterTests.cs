using System;
using Jalvavel.Pni;
using Jalvavel.Processes.Plm.Pni;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class PniPartsImporterTests
    {
        // A PNI file with no order parts imports nothing: the run completes with an empty part list in metric units.
        [Fact]
        public void Run_over_a_pni_without_order_parts_completes_with_no_parts()
        {
            using (var importer = new PniPartsImporter())
            {
                Exception aborted = null;
                importer.Aborted += (s, e) => aborted = e.Exception;

                PniPartsImporterResult result = importer.Run(new PniPartsImporterArgs { Pni = new ProductionNestingIntegration() });

                Assert.Null(aborted);
                Assert.Empty(result.Parts);
                Assert.Equal(Jalvavel.Processes.Api.Model.Link.LinkImportUnitMode.Metric, result.UnitMode);
            }
        }

        // The PNI to import is required.
        [Fact]
        public void Run_without_a_pni_aborts_on_it()
        {
            using (var importer = new PniPartsImporter())
            {
                Exception aborted = null;
                importer.Aborted += (s, e) => aborted = e.Exception;

                importer.Run(new PniPartsImporterArgs());

                Assert.Equal("param.Args.Pni", Assert.IsType<ArgumentNullException>(aborted).ParamName);
            }
        }
    }
}
