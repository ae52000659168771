using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.WorkshopDisplay;
using NormeLin.Plm.WorkshopDisplay.Options;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WorkshopDisplayTests
    {
        // The side editor of the workshop display screen: a selected element is edited in place
        // and each edit is reported, so the screen refreshes the row and the saved list.
        [Fact]
        public void Editing_the_selected_element_changes_it_and_reports_the_change()
        {
            using (var details = new SelectedDetails())
            {
                var document = new WorkshopDocument { Time = 60, Comment = "old", Path = "a.pdf" };
                int changes = 0;
                details.ValuesChanged += (s, e) => changes++;

                details.Item = document;
                Assert.Equal(0, changes);
                Assert.Equal("a.pdf", details.tbDoc.Text);

                details.tbComment.Text = "new";
                details.tbDoc.Text = "b.pdf";

                Assert.Equal("new", document.Comment);
                Assert.Equal("b.pdf", document.Path);
                Assert.Equal(2, changes);

                details.Item = null;
                details.tbComment.Text = "ignored";
                Assert.Equal("new", document.Comment);
            }
        }

        // Opening a saved display refreshes the names of the projects that its filters keep from
        // the company's project list (Project_Factory.GetAllProjectNames: PrjId, PrjName).
        // The screen is a FormStandard, which Mono cannot create: the rule is run without it.
        [Fact]
        public void Opening_refreshes_the_filtered_project_names()
        {
            var projects = new DataTable();
            projects.Columns.Add("PrjId", typeof(int));
            projects.Columns.Add("PrjName", typeof(string));
            projects.Rows.Add(7, "Renamed");

            var view = new WorkshopProject3D { Filter = NormeLin.Plm.Enums.WorkshopDisplay.Project };
            ((WorkshopProjectFilter)view.FilterParam).ProjectList.Add(new Project { Id = 7, Name = "Old" });
            var param = new Param { List = new List<WorkshopObject> { view } };

            Type type = typeof(FormWorkshopDisplayManager);
            object manager = FormatterServices.GetUninitializedObject(type);
            type.GetField("_dtProjectNames", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, projects);
            type.GetMethod("UpgradeParameter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { param });

            Assert.Equal("Renamed", ((WorkshopProjectFilter)view.FilterParam).ProjectList[0].Name);
        }
    }
}
