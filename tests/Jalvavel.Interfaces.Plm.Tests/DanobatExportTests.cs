using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;
using DanobatExport = Jalvavel.Interfaces.Plm.Danobat.Export;
using DanobatOptions = Jalvavel.Interfaces.Plm.Danobat.ExportOptions;
using NestingInfo = Jalvavel.Interfaces.Plm.Danobat.NestingInfo;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Danobat export (project export 35). Building it stops at the licence lookup; each tooling of a bar becomes one
    // machine operation (the export's Operation rows), tested here through the real class on a bar made for it.
    public class DanobatExportTests
    {
        [Fact]
        public void The_loader_lists_the_Danobat_export_and_a_first_cut_becomes_a_break_operation_in_the_export_unit()
        {
            var loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.Danobat));
            Assert.Equal(typeof(DanobatExport).FullName, item.TypeObject.FullName);

            // Saw 5, clamp 3, end scrap 10 on a 200-high bar; quadrant 1, inch output, saw offset 4, first break at X 1000.
            var options = new DanobatOptions
            {
                NestingInformation = new NestingInfo(false, false, false, 5, 3, 10, 0, 6000, 200, 100, 0),
                QuadrantInt = 1,
                Unite = Jalvavel.Interfaces.Plm.Danobat.Unit.Inch,
                SawOffset = 4,
                FirstBreakX = 1000,
                MountedTools1 = new List<List<string>> { new List<string>(), new List<string>(), new List<string>() },
                MountedTools2 = new List<List<string>> { new List<string>(), new List<string>(), new List<string>() },
            };
            var cut = new PartBreak { Side = PartBreakSide.Front, WebAngle = 0 };
            Type operationType = typeof(DanobatExport).Assembly.GetType("Jalvavel.Interfaces.Plm.Danobat.Operation");
            object operation = Activator.CreateInstance(operationType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { Tuple.Create((PartTooling)cut, 1000.0), options }, null);
            Func<string, object> get = name => operationType.GetProperty(name).GetValue(operation);

            // 1000 - saw 5 - (end scrap 10 - clamp 3) - saw 5 on the first cut = 983 mm; X takes the saw offset off and is in inches.
            Assert.True((bool)get("FirstCut"));
            Assert.Equal(983.0, (double)get("OriginalX"), 6);
            Assert.Equal(979.0 / 25.4, (double)get("X"), 6);
            Assert.Equal(99, (int)get("Face"));
        }

        [Fact]
        public void Every_bar_of_an_L_section_with_a_y_symmetry_is_turned_the_same_way()
        {
            var options = new DanobatOptions();
            options.Export.Symmetries.LProfileSymmetry = SymmetryType.YAxisSymmetry;
            var export = (DanobatExport)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DanobatExport));
            export.SetOptions(options);
            var angle = new ValvoNia.Cad.Cam3D.BaseData.L_Profile();

            // The rotation is read again for each bar of the run.
            Assert.Equal(ValvoNia.Cad.Cam3D.RotationType.Rot03, Assert.Single(export.GetRotationFromControl(angle)));
            Assert.Equal(ValvoNia.Cad.Cam3D.RotationType.Rot03, Assert.Single(export.GetRotationFromControl(angle)));
        }
    }
}
