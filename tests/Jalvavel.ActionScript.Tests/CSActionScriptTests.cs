using System.Collections.Generic;
using Jalvavel.ActionScript;
using Xunit;

namespace Jalvavel.ActionScript.Tests
{
    public class CSActionScriptTests
    {
        [Fact]
        public void ScriptIsCompiledInMemoryAndWritesItsMessages()
        {
            var code = @"using System.Collections.Generic;
namespace Cloud.Actions {
    public class Script {
        public static void RunScript(List<string> messages, List<string> errors) { messages.Add(""done "" + (6 * 7)); }
    }
}";
            var action = new CSActionScript(1, "answer", new List<string> { code });

            Assert.True(action.Prepare(), string.Join("\n", action.Errors));
            action.Run();

            Assert.Equal(new[] { "done 42" }, action.Messages);
            Assert.Empty(action.Errors);
        }

        [Fact]
        public void CompileErrorsAreReportedWithTheirLine()
        {
            var code = "namespace Cloud.Actions {\n public class Script {\n  public static void RunScript() { undefinedCall(); }\n }\n}";
            var action = new CSActionScript(2, "broken", new List<string> { code });

            Assert.False(action.Prepare());
            Assert.Contains(action.Errors, e => e.StartsWith("Line 3:"));
        }

        [Fact]
        public void ExceptionThrownByTheScriptIsRecordedWithItsMessage()
        {
            var code = @"using System.Collections.Generic;
namespace Cloud.Actions {
    public class Script {
        public static void RunScript(List<string> messages, List<string> errors) { throw new System.InvalidOperationException(""no tenant""); }
    }
}";
            var action = new CSActionScript(3, "throws", new List<string> { code });

            Assert.True(action.Prepare(), string.Join("\n", action.Errors));
            action.Run();

            Assert.Equal("Error during the execution of the code.", action.Errors[0]);
            Assert.Contains("no tenant", action.Errors);
        }
    }
}
