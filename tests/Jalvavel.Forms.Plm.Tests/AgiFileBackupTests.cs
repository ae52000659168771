using System;
using System.IO;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Param = ValvoNia.Base.Param;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AgiFileBackupTests
    {
        // Restoring a Default-mode material's backups, as the plate nesting screen does when a run is given up, puts each
        // "{0}" copy back in place of its working file, the offcut drawings included. (No Actcut version is found here, so
        // the backups are handled as for any version that keeps them.)
        [Fact]
        public void Restoring_a_backup_puts_the_offcut_backup_back_in_place_of_the_working_file()
        {
            string baseFolder = Param.sBaseFolder;
            string root = Path.Combine(Path.GetTempPath(), "agibackup" + Guid.NewGuid().ToString("N"));
            Param.sBaseFolder = root;
            try
            {
                foreach (string folder in new[] { SolrozoPathHelper.GetMetResulPath(), SolrozoPathHelper.GetMetCnPath(), SolrozoPathHelper.GetMetWorkDocPath(), SolrozoPathHelper.GetMetOffcutsPath() })
                    Directory.CreateDirectory(folder);
                string offcuts = SolrozoPathHelper.GetMetOffcutsPath();
                File.WriteAllText(Path.Combine(offcuts, "B7D2_Rst_0.zdx"), "after the run");
                File.WriteAllText(Path.Combine(offcuts, "B7D2{0}_Rst_0.zdx"), "before the run");
                var manager = (AgiFileManager)FormatterServices.GetUninitializedObject(typeof(AgiFileManager));

                manager.RestoreBackup(new MaterialData(null) { NestingNumber = 7, Index = 2, Mode = FileCreationMode.Normal });

                Assert.Equal("before the run", File.ReadAllText(Path.Combine(offcuts, "B7D2_Rst_0.zdx")));
                Assert.False(File.Exists(Path.Combine(offcuts, "B7D2{0}_Rst_0.zdx")));
            }
            finally
            {
                Param.sBaseFolder = baseFolder;
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }
    }
}
