using System.IO;
using System.Linq;
using Jalvavel.Processes.Plm.Cnc;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The CNC library lists of the module options screen: the machine folder's Postpro_*.dll files that neither the
    /// old nor the new loader accepts are skipped, so each list keeps only its empty entry.
    /// </summary>
    public class CncLibraryListTests
    {
        [Fact]
        public void A_file_no_loader_accepts_is_skipped_and_the_lists_keep_their_empty_entry()
        {
            System.IO.Directory.CreateDirectory(Variables.MachineFolder);
            var junk = Path.Combine(Variables.MachineFolder, "Postpro_NotALibrary.dll");
            File.WriteAllText(junk, "not a library");
            try
            {
                var loader = new CncDllLoader(true);

                Assert.Equal(new[] { CncDllType.Null }, loader.GetPostProDllList().Select(d => d.Type).ToArray());
                Assert.Equal(new[] { CncDllType.Null }, loader.GetTransmissionDllList().Select(d => d.Type).ToArray());
                Assert.Empty(new CncDllLoader(false).GetPostProDllList());
            }
            finally
            {
                File.Delete(junk);
            }
        }
    }
}
