using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Xunit;

namespace Jalvavel.Migration.Tests
{
    public class MigrationMainFrmManagerTests
    {
        // The wizard's designer code reads its node names through the hidden-string runtime, whose resource is not in
        // the commit, so neither the form's nor the manager's constructor can run here: the manager is taken without
        // them and given a form holding the nodes, pages and pictures its steps read.
        private static MigrationMainFrmManager Manager()
        {
            MigrationMainFrm form = (MigrationMainFrm)FormatterServices.GetUninitializedObject(typeof(MigrationMainFrm));
            foreach (FieldInfo field in typeof(MigrationMainFrm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (field.FieldType == typeof(Node) || field.FieldType == typeof(PictureBox) || field.FieldType == typeof(WizardPage))
                    field.SetValue(form, Activator.CreateInstance(field.FieldType));
            }
            form.imageList1 = new ImageList();
            form.imageList1.Images.Add(new Bitmap(16, 16));
            MigrationMainFrmManager manager = (MigrationMainFrmManager)FormatterServices.GetUninitializedObject(typeof(MigrationMainFrmManager));
            typeof(Jalvavel.Forms.ObjectManager<MigrationMainFrm>).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, form);
            return manager;
        }

        private static object Call(MigrationMainFrmManager manager, string method, params object[] args)
        {
            return typeof(MigrationMainFrmManager).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, args);
        }

        [Fact]
        public void TheBaseFolderOffersWhatItsFilesHold()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mig-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                foreach (string name in new[] { "mat.dorrevik.old", "DOSSIER.DORREVIK", "CLI.DORREVIK", "CO.DORREVIK", "PROFIL.DORREVIK" })
                    File.WriteAllText(Path.Combine(folder, name), "");
                MigrationMainFrmManager manager = Manager();

                Assert.True((bool)Call(manager, "isBaseFolderContain", folder));

                MigrationMainFrm form = manager.Form;
                Assert.True(form.nodeTooling.Visible && form.nodeProfilGroup.Visible && form.nodeProfil.Visible);
                // BM.DORREVIK, PROFIL_5.DORREVIK and MAT.DORREVIK are missing.
                Assert.False(form.nodeStandardTooling.Visible || form.nodeProfilStrict.Visible || form.nodeMaterial.Visible);
                Assert.False(form.nodeTreatment.Visible || form.nodePainting.Visible || form.nodeStandardFlats.Visible);
                Assert.NotNull(form.pbBaseFolderOk.Image);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ABaseFolderWithNoKnownFileOffersNothing()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mig-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "MAT_5.DORREVIK"), "");
                MigrationMainFrmManager manager = Manager();

                Assert.False((bool)Call(manager, "isBaseFolderContain", folder));
                Assert.False(manager.Form.nodeMaterial.Visible || manager.Form.nodeStrictMaterial.Visible);
                Assert.Null(manager.Form.pbBaseFolderOk.Image);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ACheckedStrictOptionChecksItsParentAndOpensTheNextPage()
        {
            MigrationMainFrmManager manager = Manager();
            MigrationMainFrm form = manager.Form;
            form.wpElements.NextButtonEnabled = eWizardButtonState.False;
            form.nodeStrictMaterial.Checked = true;

            Call(manager, "tvElements_AfterCheck", null, null);

            Assert.True(form.nodeMaterial.Checked);
            Assert.Equal(eWizardButtonState.True, form.wpElements.NextButtonEnabled);

            form.nodeStrictMaterial.Checked = false;
            form.nodeMaterial.Checked = false;
            Call(manager, "tvElements_AfterCheck", null, null);

            Assert.Equal(eWizardButtonState.False, form.wpElements.NextButtonEnabled);
        }
    }
}
