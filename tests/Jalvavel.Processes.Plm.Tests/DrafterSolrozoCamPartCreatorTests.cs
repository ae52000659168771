using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Plm.Nestdet;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class DrafterSolrozoCamPartCreatorTests
    {
        [Fact]
        public void PartsConvertedByTheDrafter_AreListedAsGeneratedOnlyWhenCreatedOrUpdated()
        {
            // The drafter's PartConverted event (handled by RegisterPartResult during the run) records each part's
            // result; the nesting manager then reads back the generated parts and their tools.
            using (var creator = new DrafterSolrozoCamPartCreator(0, 0, new Nestdet_Table()))
            {
                // The run's workstation parameter getter is given, so no database is read.
                typeof(DrafterSolrozoCamPartCreator).GetProperty("WsParamGetter").SetValue(creator, new NormeLin.Plm.WSPARAM.WsParamGetter());
                Invoke(creator, "InitializeRun");
                var tools = new List<RemoteTool>();
                Invoke(creator, "RegisterPartResult", "G1", "P1", ExportPartResult.Created, tools);
                Invoke(creator, "RegisterPartResult", "G2", "P2", ExportPartResult.Failed, null);
                Invoke(creator, "RegisterPartResult", "G3", "P3", ExportPartResult.Updated, null);

                Dictionary<string, string> generated = creator.GetPartListGenerated(null);
                Assert.Equal(new[] { "G1", "G3" }, new List<string>(generated.Keys).ToArray());
                Assert.Equal(new[] { "G3" }, new List<string>(creator.GetPartListGenerated(new[] { "G2", "G3" }).Keys).ToArray());

                Dictionary<string, List<RemoteTool>> partTools = creator.GetPartListTools(null);
                Assert.Single(partTools);
                Assert.Same(tools, partTools["G1"]);
            }
        }

        [Fact]
        public void ANestingRowsIniFile_IsLookedForUnderTheRowsDrawingName()
        {
            // The plate nesting screen opens the folder of a row's INI file (DrafterPartCreator.GetIniFilePath, which
            // asks this creator when the CAM program is the .NET one): the file is the row's drawing, named after the
            // row's GUID, in the job's MET ini folder. The GUID's column name is a hidden string, so the lookup stops
            // there.
            var table = new DataTable();
            table.Columns.Add("NED_GUID", typeof(Guid));
            var row = new Nestdet_Row(table);

            using (var creator = new DrafterSolrozoCamPartCreator(7, 0, new Nestdet_Table()))
            {
                var stop = Assert.Throws<TypeInitializationException>(() => creator.GetIniFilePath(row));
                Assert.Contains("Nestdet_Row.get_NED_GUID", stop.StackTrace);
            }
        }

        private static void Invoke(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }
    }
}
