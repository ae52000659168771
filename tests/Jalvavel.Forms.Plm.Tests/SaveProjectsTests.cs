using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Base.Project;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SaveProjectsTests
    {
        // The company's projects as the list's worker hands them on (COM_ID, COM_NAM, CLI_NAM).
        private static Project_Table Projects(params object[][] rows)
        {
            var dt = new SP_DataTable("PROJECT") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("COM_ID", typeof(int));
            dt.Columns.Add("COM_NAM", typeof(string));
            dt.Columns.Add("CLI_NAM", typeof(string));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new Project_Table(dt);
        }

        // The dialog as SaveProject opens it, its list filled as when the project load completes.
        private static FormSaveProjectsManager Open(Project_Table projects)
        {
            var manager = new FormSaveProjectsManager();
            manager.Load();
            typeof(FormSaveProjectsManager).GetMethod("OnLoadProjectsComplete", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new object[] { null, new RunWorkerCompletedEventArgs(projects, null, false) });
            return manager;
        }

        [Fact]
        public void Ok_keeps_the_ticked_projects_and_refuses_without_a_path()
        {
            FormSaveProjectsManager manager = Open(Projects(new object[] { 7, "P7 ", "C1" }, new object[] { 8, "P8", "C2" }));
            ListView.ListViewItemCollection items = manager.Form.lvProjects.ListView.Items;
            Assert.Equal(new[] { "P7", "P8" }, new[] { items[0].Text, items[1].Text });
            items[1].Checked = true;

            manager.Form.ptbPath.Text = string.Empty;
            manager.Form.btnOk.RaiseClick();
            Assert.Null(manager.ElementCollection);

            manager.Form.ptbPath.Text = "/tmp/saves";
            manager.Form.btnOk.RaiseClick();
            Assert.Equal(DialogResult.OK, manager.Form.DialogResult);
            var saved = Assert.Single(manager.ElementCollection);
            Assert.Equal(8, saved.Level2.ID);
            Assert.Equal("P8", saved.Level2.Name);

            manager.Form.btnCancel.RaiseClick();
            Assert.Null(manager.ElementCollection);
        }

        [Fact]
        public void The_filter_keeps_the_ticks_of_the_projects_it_hides()
        {
            FormSaveProjectsManager manager = Open(Projects(new object[] { 7, "ALPHA", "C1" }, new object[] { 8, "BETA", "C2" }));
            manager.Form.lvProjects.ListView.Items[0].Checked = true;

            manager.Form.tbFind.Text = "BET";
            Assert.Equal("BETA", Assert.Single(manager.Form.lvProjects.ListView.Items.Cast<ListViewItem>()).Text);

            manager.Form.tbFind.Text = string.Empty;
            Assert.True(manager.Form.lvProjects.ListView.Items[0].Checked);
            Assert.False(manager.Form.lvProjects.ListView.Items[1].Checked);
        }

        // The company's projects cannot be read (the worker's query fails): the dialog stays open on an empty list, its
        // path box usable again.
        [Fact]
        public void A_failed_project_load_leaves_an_empty_list()
        {
            var manager = new FormSaveProjectsManager();
            manager.Load();
            typeof(FormSaveProjectsManager).GetMethod("OnLoadProjectsComplete", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new object[] { null, new RunWorkerCompletedEventArgs(null, new System.Data.DataException("PROJECT"), false) });

            Assert.Empty(manager.Form.lvProjects.ListView.Items);
            Assert.True(manager.Form.ptbPath.Enabled);
        }
    }
}
