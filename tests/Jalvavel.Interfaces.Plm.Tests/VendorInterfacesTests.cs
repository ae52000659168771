using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using GirderCamExport = Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam.Export;
using KissExport = Jalvavel.Interfaces.Plm.Kiss.Export;
using NordaVanExport = Jalvavel.Interfaces.Plm.NordaVan.Export.Export;
using StrucadFile = Jalvavel.Interfaces.Plm.StruCad.Import.StrucadFile;
using StruCadImport = Jalvavel.Interfaces.Plm.StruCad.Import.Import;
using TallalorExport = Jalvavel.Interfaces.Plm.Tallalor.Export;
using TallalorSerializer = Jalvavel.Interfaces.Plm.Tallalor.Serializer;
using TAssemblyItem = Jalvavel.Interfaces.Plm.Tallalor.Xml.TAssemblyItem;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The vendor links. The StruCAD import (project import 15) stops under Mono at its
    // BackgroundImport's worker form (user32 GetActiveWindow), the NordaVan (project export 22) and KISS (3) exports at their
    // constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel library). What the StruCAD import runs
    // for each file is read here: StrucadFile.ReadFile on a small part file.
    public class VendorInterfacesTests
    {
        private static LinkDllLoader Loader()
        {
            return LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
        }

        [Fact]
        public void The_loader_lists_the_StruCad_import_and_building_it_stops_at_the_worker_form()
        {
            LinkTypeObject item = Assert.Single(Loader().LinkObjectCollection.GetItems(LinkType.ProjectImport, 15));
            Assert.Equal(typeof(StruCadImport).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Theory]
        [InlineData(22, typeof(NordaVanExport))]
        [InlineData(3, typeof(KissExport))]
        [InlineData(17, typeof(GirderCamExport))]
        [InlineData(21, typeof(TallalorExport))]
        public void The_loader_lists_the_export_and_building_it_stops_at_the_licence_lookup(int linkId, Type type)
        {
            LinkTypeObject item = Assert.Single(Loader().LinkObjectCollection.GetItems(LinkType.ProjectExport, linkId));
            Assert.Equal(type.FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        // The keywords stand at column 2 (CR line ends); the header values are on the line after their keyword, the drilling
        // rows in fixed columns (X 0-7, face 9, Y 11-18, position 19, diameter 21-26) one line after the count. The header
        // keys and the data blocks were compared one character short of their names (never equal): mended, this test
        // fails without it.
        [Fact]
        public void A_part_file_gives_its_contract_header_and_holes()
        {
            string path = Path.Combine(Path.GetTempPath(), "strucad_" + Guid.NewGuid().ToString("N") + ".cam");
            File.WriteAllText(path, string.Join("\r\n", new[]
            {
                "  (CONTRACT NO : c17 MARK : b12", "",
                "  (QUAN_ASS)", "4",
                "  (STOCK_SIZE)", "ub203x133x25",
                "  (GRADE)", "s355",
                "  LENGTH", "6000",
                "  DRILLING_DATA", "1", "X        F  Y       P  D",
                "  100.00 W    50.00M  22.00",
            }) + "\r\n");
            try
            {
                StrucadFile file = new StrucadFile(path);
                file.ReadFile();

                Assert.False(file.Version12);
                Assert.Equal("C17", file.Contract);
                Assert.Equal("B12", file.Mark);
                Assert.Equal(4, file.Quantity);
                Assert.Equal("UB203X133X25", file.StockSize);
                Assert.Equal("S355", file.Grade);
                Assert.Equal(6000.0, file.Length, 3);
                var hole = Assert.Single(file.DrillDataList);
                Assert.Equal(100.0, hole.X, 3);
                Assert.Equal(50.0, hole.Y, 3);
                Assert.Equal(22.0, hole.D, 3);
                Assert.Equal("W", hole.Niv);
            }
            finally
            {
                File.Delete(path);
            }
        }
        // The Tallalor export's XML writer (which its per-assembly pass calls). It writes its comment lines
        // first, and the date line's culture (Variables.Culture) reads the language list's hidden strings: it stops there.
        [Fact]
        public void The_Tallalor_writer_stops_at_the_culture_of_its_date_comment()
        {
            string path = Path.Combine(Path.GetTempPath(), "tallalor_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var error = Assert.Throws<TypeInitializationException>(() => TallalorSerializer.Serialize(new TAssemblyItem { Name = "A12" }, path));
                Assert.Contains("ResourceStrings", error.StackTrace);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
