using System.Collections.Generic;
using System.Reflection;
using Jalvavel.Processes.ProgramManager;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Run.Tests
{
    /// <summary>
    /// Jalvavel.Run's command line (Program.SetParams, private: called through reflection). Each call adds to the
    /// program's static switch list, so the tests run one after the other in one class.
    /// </summary>
    public class ProgramTests
    {
        private static readonly System.Type Program = typeof(ProcessList).Assembly.GetType("Jalvavel.Run.Program");

        private static bool SetParams(params string[] args)
        {
            Field("runProgramParams").SetValue(null, new List<RunProgramParam>());
            return (bool)Program.GetMethod("SetParams", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        private static FieldInfo Field(string name)
        {
            return Program.GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
        }

        [Fact]
        public void Switches_are_read_by_their_names_but_the_run_is_refused_without_a_licence()
        {
            bool accepted = SetParams("-displayMode=1", "-namedPipeFeedback=1", "-companyId=3");

            Assert.False(accepted);
            Assert.Equal(new[] { RunProgramParam.DisplayMode, RunProgramParam.NamedPipeFeedback, RunProgramParam.CompanyId },
                ((List<RunProgramParam>)Field("runProgramParams").GetValue(null)).ToArray());
            Assert.Equal(DisplayMode.Console, (DisplayMode)Field("displayMode").GetValue(null));
            Assert.True((bool)Field("developpement").GetValue(null));
            Assert.Equal(3, ValvoNia.Base.CurrentCompany.ID);
        }

        [Fact]
        public void An_unknown_switch_or_one_without_a_value_is_not_taken()
        {
            Assert.False(SetParams("-nosuchswitch=1", "-displayMode"));
            Assert.Empty(((List<RunProgramParam>)Field("runProgramParams").GetValue(null)).ToArray());
        }
    }
}
