using System.Collections.Generic;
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

        private static void Invoke(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }
    }
}
