using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Jalvavel.Processes;
using Xunit;

namespace PriroBex.Tests
{
    /// <summary>
    /// The data checker screen (143's FormDataCheckerManager.LoadProcesses) reads its checks from
    /// Jalvavel.Processes.DataChecker.dll in the program's folder and offers every class of it that is an IDataCheckerProcess.
    /// </summary>
    public class DataCheckerLibraryTests
    {
        [Fact]
        public void The_clients_folder_holds_the_data_check_library_the_screen_loads()
        {
            var tests = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string client = Path.Combine(tests.Parent.Parent.Parent.Parent.Parent.FullName, "PriroBex", "bin", tests.Parent.Name, tests.Name);
            string library = Path.Combine(client, "Jalvavel.Processes.DataChecker.dll");

            Assert.True(File.Exists(library));
            Assembly checks = Assembly.LoadFrom(library);
            Assert.Contains(checks.GetTypes(), t => t.IsClass && t.Name == "PartGraphicsChecker"
                && t.GetInterface(typeof(IDataCheckerProcess).FullName) != null);
        }
    }
}
