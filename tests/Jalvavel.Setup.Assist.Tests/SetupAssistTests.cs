using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Jalvavel.Setup.Assist.Tests
{
    public class SetupAssistTests
    {
        // The form's designer code reads its texts through the hidden-string runtime, whose resource is
        // not in the commit, so the constructor cannot run here: each test takes the form without it
        // and gives it the controls that the step under test reads.
        private static FormSetupAssistMain Form(params object[] namesAndValues)
        {
            FormSetupAssistMain form = (FormSetupAssistMain)FormatterServices.GetUninitializedObject(typeof(FormSetupAssistMain));
            for (int i = 0; i < namesAndValues.Length; i += 2)
                typeof(FormSetupAssistMain).GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .SetValue(form, namesAndValues[i + 1]);
            return form;
        }

        private static object Call(FormSetupAssistMain form, string method, params object[] args)
        {
            return typeof(FormSetupAssistMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        private static T Get<T>(FormSetupAssistMain form, string field)
        {
            return (T)typeof(FormSetupAssistMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void CustomLoginWithEmptyNameIsRefusedAndNothingIsTaken()
        {
            FormSetupAssistMain form = Form("checkBoxCustomLogin", new CheckBoxX { Checked = true },
                "textBoxLogin", new TextBoxX { Text = "" },
                "maskedTextBoxValue", new MaskedTextBoxAdv { Text = "secret" },
                "loginName", "stored",
                "password", "stored");
            CancelEventArgs e = new CancelEventArgs();

            Call(form, "ValidateConnectionPage", null, e);

            Assert.True(e.Cancel);
            Assert.Equal("stored", Get<string>(form, "loginName"));
        }

        [Fact]
        public void NewDatabaseNameWithAFolderIsRefusedAndAPlainNameTaken()
        {
            WizardPage page = new WizardPage();
            CheckBoxX archive = new CheckBoxX();
            TextBoxX name = new TextBoxX();
            FormSetupAssistMain form = Form("connectionPage", page, "cbNewWithArchive", archive, "databaseNameBox", name,
                "lblNewDB0103", new Label(), "backupPath2", Path.GetTempPath());

            name.Text = Path.Combine("sub", "Sinv");
            Call(form, "OnNewDatabaseNameChanged", null, EventArgs.Empty);
            Assert.False(archive.Enabled);

            name.Text = "Sinv";
            Call(form, "OnNewDatabaseNameChanged", null, EventArgs.Empty);
            Assert.True(archive.Enabled);
            Assert.Equal(eWizardButtonState.Auto, page.NextButtonEnabled);
        }

        [Fact]
        public void NoBaseDirCheckShowsThePathStepAsNotApplicable()
        {
            WizardPage page = new WizardPage();
            TextBoxX pathBox = new TextBoxX { Text = @"C:\old" };
            FormSetupAssistMain form = Form("pageCheckPath", page, "pathBox", pathBox, "archiveButton", new ButtonX(),
                "pictureWarning", new PictureBox(), "buttonCheckPathRetry", new ButtonX(), "checkPathStatus", new LabelX(),
                "lblCheckPath03", new Label(), "lblArcStateMess", new Label(), "dbChooser", new ValvoNia.UI.DBChooserControl(),
                "serverName", "nohost.invalid", "loginName", "", "password", "", "databaseName", "",
                "restrictions", WizardRestrictions.NoBaseDirCheck);

            Call(form, "UpdateCheckPathPage");

            Assert.Equal("", pathBox.Text);
            Assert.True(pathBox.ReadOnly);
            Assert.Equal(eWizardButtonState.True, page.CancelButtonEnabled);
        }

        [Fact]
        public void MoveFolderFlattensTheSourceIntoTheTargetAndOverwrites()
        {
            string root = Path.Combine(Path.GetTempPath(), "setupassist-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(root, "SpPlateNesting");
            Directory.CreateDirectory(Path.Combine(source, "Sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "new");
            File.WriteAllText(Path.Combine(source, "Sub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(root, "a.txt"), "old");
            try
            {
                FormSetupAssistMain.MoveFolder(source, root);

                Assert.Equal("new", File.ReadAllText(Path.Combine(root, "a.txt")));
                Assert.Equal("b", File.ReadAllText(Path.Combine(root, "Sub", "b.txt")));
                Assert.Empty(Directory.GetFileSystemEntries(source));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
