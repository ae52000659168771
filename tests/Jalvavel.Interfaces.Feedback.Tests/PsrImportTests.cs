using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Plm.Psr;
using ValvoNia.Base.Enums;
using Xunit;
using PsrImport = Jalvavel.Interfaces.Feedback.PSR.Import;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the PSR import stops at the licence manager; its run hands the report files to 082's PsrImporter, which
    // writes feedback rows to the PLM database and types them with resource texts that did not come.
    public class PsrImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, 11));
            Assert.Equal(typeof(PsrImport).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void The_importer_takes_the_report_files_before_loaded_reports_and_nothing_without_either()
        {
            var args = new PsrImporterArgs();
            Assert.Equal(0, args.GetTypeOfDataPassed());

            // PsrImporter's run reads files on 1 and takes the loaded reports on 2.
            args.BradavanPsrObject.Add(new Jalvavel.Psr.ProductionStatusReport());
            Assert.Equal(2, args.GetTypeOfDataPassed());

            args.BradavanFileName = new List<string> { "report.xml" };
            Assert.Equal(1, args.GetTypeOfDataPassed());
        }
    }
}
