using System;
using System.ComponentModel;
using System.Reflection;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Xunit;

namespace NormeLinBaseDuplicator.Tests
{
    public class FormMainTests
    {
        private static T Get<T>(FormMain form, string field)
        {
            return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Call(FormMain form, string method)
        {
            typeof(FormMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, System.EventArgs.Empty });
        }

        [Fact]
        public void ReloadingTheDatabasesOfAServerThatDoesNotAnswerLogsItAndListsNone()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                ComboBoxEx server = Get<ComboBoxEx>(form, "cbSourceServer");
                server.Items.Clear();
                server.Items.Add(new ComboItem("127.0.0.1,1"));
                server.SelectedIndex = 0;

                Call(form, "btnReloadDBClick");

                Assert.Contains("conectar-se ao servidor", Get<TextBoxX>(form, "tbLog").Text);
                Assert.Empty(Get<ComboBoxEx>(form, "cbSourceDB").Items);
            }
        }

        [Fact]
        public void UncheckingFeedbackDeletionUnchecksAndLocksTheDeletionsThatFollowIt()
        {
            using (FormMain form = new FormMain())
            {
                CheckBoxX feedback = Get<CheckBoxX>(form, "chbDltFeedback");
                CheckBoxX production = Get<CheckBoxX>(form, "chbDltProduction");
                CheckBoxX nestings = Get<CheckBoxX>(form, "chbDltImbrications");
                CheckBoxX project = Get<CheckBoxX>(form, "chbDltProject");
                feedback.Checked = true;
                production.Checked = true;
                nestings.Checked = true;
                project.Checked = true;
                Assert.True(project.Enabled);

                feedback.Checked = false;

                Assert.False(production.Checked || nestings.Checked || project.Checked);
                Assert.False(production.Enabled || nestings.Enabled || project.Enabled);
            }
        }

        [Fact]
        public void AFailedCopyReEnablesTheControls()
        {
            using (FormMain form = new FormMain())
            {
                ButtonX duplicate = Get<ButtonX>(form, "btnDuplicate");
                duplicate.Enabled = false;

                typeof(FormMain).GetMethod("bgwDuplicatorRunWorkerCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("copy failed"), false) });

                Assert.True(duplicate.Enabled);
            }
        }

        [Fact]
        public void EmptyAndDeleteExcludeEachOther()
        {
            using (FormMain form = new FormMain())
            {
                CheckBoxX empty = Get<CheckBoxX>(form, "chbEmpty");
                CheckBoxX delete = Get<CheckBoxX>(form, "chbDelete");

                delete.Checked = true;
                empty.Checked = true;
                Assert.False(delete.Checked);

                delete.Checked = true;
                Assert.False(empty.Checked);
            }
        }
    }
}
