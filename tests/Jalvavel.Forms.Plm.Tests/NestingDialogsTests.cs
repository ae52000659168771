using Jalvavel.Forms.Plm.Nesting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingDialogsTests
    {
        // The job backup dialog, as the nesting screen opens it for one job: the archive name starts with the job's name, and
        // a backup folder inside the production base folder is refused (an error on the folder, no export started).
        [Fact]
        public void The_job_backup_refuses_a_folder_inside_the_production_folder()
        {
            string baseFolder = ValvoNia.Base.Param.sBaseFolder;
            if (ValvoNia.Base.Variables.VersionApplication == null)
                ValvoNia.Base.Variables.VersionApplication = new System.Version(1, 0);
            ValvoNia.Base.Param.sBaseFolder = "/tmp/plmbase/";
            try
            {
                using (var manager = new FormBackupMefManager(5, "JOB5"))
                {
                    manager.Load();
                    manager.Form.Show();
                    Assert.StartsWith("JOB5MMoEF_", manager.Form.tbBackupFilename.Text);

                    manager.Form.tbBackupFolder.Text = "/tmp/plmbase/backups";
                    manager.Form.btnOk.RaiseClick();
                    Assert.True(manager.Form.errorProviderForm.HasError);
                    Assert.True(manager.Form.btnOk.Enabled);
                    Assert.False(manager.Form.pbAction.Visible);
                }
            }
            finally
            {
                ValvoNia.Base.Param.sBaseFolder = baseFolder;
            }
        }

        // The tube amperage dialog, as the 3D cutting screen opens it when a material group has several amperages: each
        // group comes checked with its first amperage; picking another amperage and unchecking a group gives, on OK, the
        // picked amperage of the kept group and the unchecked group as excluded.
        [Fact]
        public void The_amperage_dialog_gives_the_picked_amperages_and_the_excluded_groups()
        {
            var thin = new Jalvavel.Solrozo.Base.Model.MaterialData(null) { WsId = 1, Thickness = 3 };
            var thick = new Jalvavel.Solrozo.Base.Model.MaterialData(null) { WsId = 1, Thickness = 8 };
            var choices = new System.Collections.Generic.Dictionary<Jalvavel.Solrozo.Base.Model.MaterialData, System.Collections.Generic.List<System.Tuple<int, string>>>
            {
                { thin, new System.Collections.Generic.List<System.Tuple<int, string>> { System.Tuple.Create(40, "40 A"), System.Tuple.Create(60, "60 A") } },
                { thick, new System.Collections.Generic.List<System.Tuple<int, string>> { System.Tuple.Create(80, "80 A") } },
            };
            using (var manager = new Jalvavel.Forms.Plm.Nesting.Tube.FormTubeNestingAmperageManager(choices, new System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData> { thin, thick }))
            {
                manager.Load();
                manager.Form.Show();
                var tree = manager.Form.tvAmperages;
                Assert.Equal(2, tree.Nodes.Count);

                tree.Nodes[0].Nodes[1].SetChecked(true, DevComponents.AdvTree.eTreeAction.Mouse);
                tree.Nodes[1].Checked = false;
                manager.Form.btnOk.RaiseClick();

                Assert.Equal(System.Windows.Forms.DialogResult.OK, manager.Form.DialogResult);
                Assert.Equal(60, Assert.Single(manager.SelectedAmperageIds).Value);
                Assert.Same(thick, Assert.Single(manager.ExcludedMaterialGroups));
            }
        }

        // The job restore dialog, as the nesting screen opens it: OK without an archive marks the file box as required and
        // starts no import (OK stays enabled, the dialog stays open).
        [Fact]
        public void The_job_restore_asks_for_the_archive_first()
        {
            using (var manager = new FormRestoreMefManager())
            {
                manager.Load();
                manager.Form.Show();
                manager.Form.btnOk.RaiseClick();
                Assert.True(manager.Form.errorProviderForm.HasError);
                Assert.True(manager.Form.btnOk.Enabled);
                Assert.Equal(System.Windows.Forms.DialogResult.None, manager.Form.DialogResult);
            }
        }
    }
}
