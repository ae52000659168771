using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;
using PcsFile = Jalvavel.Interfaces.Plm.Pcs.PcsFile;
using PcsImport = Jalvavel.Interfaces.Plm.Pcs.Import.Import;
using Sds2Import = Jalvavel.Interfaces.Plm.Sds2.Import.Import;
using SDS2ModelData = Jalvavel.Interfaces.Plm.Sds2.Objects.SDS2ModelData;
using ZalmeTixExport = Jalvavel.Interfaces.Plm.ZalmeTix.Export.Export;
using ZalmetoExport = Jalvavel.Interfaces.Plm.Zalmeto.Export.Export;
using ZalmetoSetup = Jalvavel.Interfaces.Plm.Zalmeto.Export.Setup;
using MebaExport = Jalvavel.Interfaces.Plm.Meba.Export.Export;
using ValsaroExport = Jalvavel.Interfaces.Plm.Valsaro.Export.Export;
using GekaExport = Jalvavel.Interfaces.Plm.Geka.Export.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The machine and vendor links. Each is listed by LinkDllLoader as the PLM lists it.
    // Building an import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow); building an export
    // stops at its licence lookup (VelviLor.Manager, over the missing native Sentinel library). So the readers and writers
    // the links call are tested on small files made for them: the PCS reader (PcsFile), the SDS2 model layout the SDS2
    // import deserializes, and the Zalmeto export's job header record.
    public class MachineInterfacesTests
    {
        private static LinkDllLoader Loader()
        {
            return LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
        }

        [Theory]
        [InlineData(LinkType.ProjectImport, (int)Common.LinkObjectInfoId.Pcs, typeof(PcsImport))]
        [InlineData(LinkType.ProjectImport, (int)Common.LinkObjectInfoId.Sds2, typeof(Sds2Import))]
        [InlineData(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.ZalmeTix, typeof(ZalmeTixExport))]
        [InlineData(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.Zalmeto, typeof(ZalmetoExport))]
        [InlineData(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.Meba, typeof(MebaExport))]
        [InlineData(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.Valsaro, typeof(ValsaroExport))]
        [InlineData(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.Geka, typeof(GekaExport))]
        public void The_loader_lists_the_link_under_its_id_and_building_it_stops_at_the_worker_form_or_the_licence(LinkType kind, int linkId, Type type)
        {
            LinkTypeObject item = Assert.Single(Loader().LinkObjectCollection.GetItems(kind, linkId), i => i.TypeObject.FullName == type.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            if (kind == LinkType.ProjectImport)
                Assert.IsType<EntryPointNotFoundException>(error.InnerException);
            else
                Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void The_pcs_reader_takes_the_header_sizes_and_a_text_mark_from_their_tokens()
        {
            string path = Path.Combine(Path.GetTempPath(), "pcs" + Guid.NewGuid().ToString("N") + ".pcs");
            File.WriteAllLines(path, new[]
            {
                "*PIECE",
                "NCP101 DRD5 CRC12 MTS355 TQGALVA LL1200 PTHEA200 SW190 TA6.5 SF200 TN10 TSTEXT",
                "NCA1 X300 YR20 TSCON",
                "SBEAM ROOF",
            });
            try
            {
                PcsFile pcs = new PcsFile(path);
                pcs.ReadPcs();

                Assert.Equal("P101", pcs.Head.NamePart);
                Assert.Equal("D5", pcs.Head.NameDraw);
                Assert.Equal("C12", pcs.Head.NameContract);
                Assert.Equal("S355", pcs.Head.Material);
                Assert.Equal("GALVA", pcs.Head.Treatment);
                Assert.Equal("HEA200", pcs.Head.ProfileCategory);
                Assert.Equal("BEAM ROOF", pcs.Head.PartDescription);
                Assert.Equal(190, pcs.Size.WebWidth);
                Assert.Equal(6.5, pcs.Size.WebThickness);
                Assert.Equal(200, pcs.Size.FlangeWidth);
                Assert.Equal(10, pcs.Size.FlangeThickness);

                var mark = Assert.Single(pcs.MarkingDataList);
                Assert.Equal("A1", mark.Text);
                Assert.Equal(300, mark.X);
                Assert.Equal(20, mark.Y);
                Assert.Equal("H", mark.CatProfile);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void The_sds2_model_file_is_read_as_the_import_reads_it()
        {
            const string xml =
                "<SDS2ModelData><Source>SDS2</Source><Model><ModelName>job7</ModelName><ContractCity>Lyon</ContractCity>" +
                "<Phases><Phase><PhaseNumber>p1</PhaseNumber><PhaseName>North</PhaseName><Assemblies><Assembly>" +
                "<AssemblyName>B1</AssemblyName><Parts><Part><PartMark>b1</PartMark><PartMaterial>S355</PartMaterial></Part></Parts>" +
                "</Assembly></Assemblies></Phase></Phases></Model></SDS2ModelData>";

            SDS2ModelData data = (SDS2ModelData)new XmlSerializer(typeof(SDS2ModelData)).Deserialize(
                XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));

            Assert.Equal("job7", data.Model.ModelName);
            Assert.Equal("Lyon", data.Model.ContractCity);
            var phase = Assert.Single(data.Model.Phases);
            Assert.Equal("North", phase.PhaseName);
            var part = Assert.Single(Assert.Single(phase.Assemblies).Parts);
            Assert.Equal("b1", part.PartMark);
            Assert.Equal("S355", part.PartMaterial);
            Assert.Empty(data.Model.Assemblies);
        }

        [Fact]
        public void The_zalmeto_job_header_is_one_record_of_fixed_width_fields()
        {
            // Made without its constructor, which stops at the licence lookup; the header uses only the setup it is given.
            ZalmetoExport export = (ZalmetoExport)FormatterServices.GetUninitializedObject(typeof(ZalmetoExport));
            string header = export.FormatFilcom(new ZalmetoSetup("ARCH01.MCX", "JOB12345", "ORD-1", "2026-01-02", "2026-02-03", "CUST"));

            Assert.Equal(89, header.Length);
            Assert.Equal("ORD-1".PadRight(15), header.Substring(0, 15));
            Assert.Equal("2026-01-02", header.Substring(15, 10));
            Assert.Equal("2026-02-03", header.Substring(25, 10));
            Assert.Equal("CUST".PadRight(10), header.Substring(35, 10));
            Assert.Equal("ARCH01.MCX".PadRight(20), header.Substring(45, 20));
            Assert.Equal("RIP", header.Substring(78, 3));
            Assert.Equal("JOB1", header.Substring(81, 4));
        }

        [Fact]
        public void A_zalmeto_job_whose_parts_wrote_no_record_still_writes_its_archive_empty()
        {
            ZalmetoExport export = (ZalmetoExport)FormatterServices.GetUninitializedObject(typeof(ZalmetoExport));
            string folder = Path.Combine(Path.GetTempPath(), "zalmeto_export_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var options = new Jalvavel.Interfaces.Plm.Zalmeto.Export.ExportOptions { SetupProperty = new ZalmetoSetup("ARCH01.MCX", "JOB12345", "ORD-1", "2026-01-02", "2026-02-03", "CUST") };
                typeof(ZalmetoExport).GetField("_options", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(export, options);
                typeof(ZalmetoExport).GetField("_exportFolderPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(export, folder);

                export.EndPGM();

                Assert.True(File.Exists(Path.Combine(folder, "_SHUFEJOB.PGM")));
                Assert.Empty(File.ReadAllBytes(Path.Combine(folder, "ARCH01.MCX")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Each_valsaro_file_lists_only_its_own_hole_tools_and_pointing_tool()
        {
            // Made without its constructor, which stops at the licence lookup; its tool lists start empty, as the constructor leaves them.
            ValsaroExport export = (ValsaroExport)FormatterServices.GetUninitializedObject(typeof(ValsaroExport));
            foreach (string list in new[] { "_listTool1", "_listTool2", "_listTool3" })
                ValsaroField(list).SetValue(export, new List<string>());
            MethodInfo toolsLists = typeof(ValsaroExport).GetMethod("ToolsLists", BindingFlags.Instance | BindingFlags.NonPublic);

            toolsLists.Invoke(export, new object[] { ValsaroHoles(20, 10, 30) });
            toolsLists.Invoke(export, new object[] { ValsaroHoles(22, 12, 32) });

            Assert.Equal(new[] { 22d.ToString("F1") }, ValsaroField("_listTool1").GetValue(export));
            Assert.Equal(new[] { 12d.ToString("F1") }, ValsaroField("_listTool2").GetValue(export));
            Assert.Equal(new[] { 32d.ToString("F1") }, ValsaroField("_listTool3").GetValue(export));
            Assert.Equal(12d.ToString("F1"), ValsaroField("_defaultOutilPointeur").GetValue(export));
        }

        private static FieldInfo ValsaroField(string name) =>
            typeof(ValsaroExport).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

        // One file's holes, one on each face: flange, top (the pointing face) and web.
        private static IList ValsaroHoles(double flange, double top, double web)
        {
            Type usi = typeof(ValsaroExport).Assembly.GetType("Jalvavel.Interfaces.Plm.Valsaro.Export.Usi");
            IList holes = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(usi));
            foreach (var (diameter, plane) in new[] { (flange, PartPlane.Flange), (top, PartPlane.Top), (web, PartPlane.Web) })
            {
                var hole = new PartHole { Diameter = diameter };
                hole.Plane = plane;
                object item = Activator.CreateInstance(usi, true);
                usi.GetField("tooling", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, hole);
                holes.Add(item);
            }
            return holes;
        }
    }
}
