using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Tekla;
using Xunit;
using TeklaImportOptions = Jalvavel.Interfaces.Plm.Tekla.Import.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the Tekla import stops at its constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel
    // library). For each file its run builds a TeklaCam3DFile with its options' Import settings and calls CreateCam3D; reading a
    // real model export then stops at the Cam3D file's hidden-string lookup (its hash algorithm name), so the test runs the
    // import's steps on a file that is no model, the branch that logs the read error.
    public class TeklaImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 31));
            // the import class is internal to the DLL: the loader finds it all the same
            Assert.Equal("Jalvavel.Interfaces.Plm.Tekla.Import.Import", item.TypeObject.FullName);
        }

        [Fact]
        public void A_file_that_is_no_model_gives_the_read_error_and_no_model()
        {
            TeklaImportOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(new TeklaImportOptions()), typeof(TeklaImportOptions)) as TeklaImportOptions;
            string path = Path.Combine(Path.GetTempPath(), "tekla_" + Guid.NewGuid().ToString("N") + ".cam3d");
            File.WriteAllText(path, "not a model");
            try
            {
                TeklaCam3DFile tekla = new TeklaCam3DFile(path, options.Import);

                Assert.Null(tekla.CreateCam3D(null, options.Import, () => false));
                Assert.Equal("Impossible de lire le fichier", tekla.ErrorMessage);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
