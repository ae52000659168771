using System;
using System.IO;
using Jalvavel.Forms.Data.Link;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class FormBaseImportTests
    {
        private sealed class FilesImportManager : FormBaseImportManager<FormBaseImport>
        {
            public FilesImportManager(string defaultPath, string filter) : base(defaultPath, filter) { }
        }

        [Fact]
        public void The_import_screen_hands_the_files_of_its_folder_that_match_the_filter()
        {
            string dir = Path.Combine(Path.GetTempPath(), "formbaseimport_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "a.csv"), "1");
                File.WriteAllText(Path.Combine(dir, "b.txt"), "2");
                using (var manager = new FilesImportManager(dir, "*.csv"))
                {
                    // The screen's files are checked by default, so OK would hand a.csv alone.
                    Assert.Equal(new[] { Path.Combine(dir, "a.csv") }, manager.SelectedFiles);
                    Assert.Equal(dir, manager.SelectedFolderPath);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
