using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.MySQL;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProjectScreenTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The project screen (the affair screen, the weight analysis and the provisional plan open it with new
        // FormProjectManager(); its standard form cannot be made under Mono, so the manager stands uninitialized over the
        // project row it edits and the form's controls its path reads).
        private static FormProjectManager Screen(Project_Row project, out FormProject form)
        {
            form = (FormProject)FormatterServices.GetUninitializedObject(typeof(FormProject));
            var manager = (FormProjectManager)FormatterServices.GetUninitializedObject(typeof(FormProjectManager));
            Type type = typeof(FormProjectManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormProjectManager).GetField("projectRow", Private).SetValue(manager, project);
            return manager;
        }

        private static Project_Row Project(params string[] columns)
        {
            var dt = new SP_DataTable("PROJECT") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("COM_ID", typeof(int));
            foreach (string column in columns)
                dt.Columns.Add(column, column == "COM_CAT_TXT" ? typeof(string) : typeof(int));
            dt.Rows.Add(7);
            return new Project_Table(dt).GetFirst();
        }

        private static void Invoke(FormProjectManager manager, string method, params object[] arguments)
        {
            typeof(FormProjectManager).GetMethod(method, Private).Invoke(manager, arguments);
        }

        // Choosing a status in the project's status box (drawing status managed) writes its index onto the project, and
        // its translated text where the project's table holds the text column; without drawing status the box writes
        // nothing.
        [Fact]
        public void The_status_chosen_in_the_box_is_written_onto_the_project()
        {
            bool drawingStatus = Param.DrawingStatus;
            try
            {
                Project_Row project = Project("COM_CAT", "COM_CAT_TXT");
                var manager = Screen(project, out FormProject form);
                form.cbCOM_CAT = new ElnoRa.SpComboBox();
                var production = new DrawingStatusType(50, "Production") { TradText = "En production" };
                var finished = new DrawingStatusType(60, "Termine");
                form.cbCOM_CAT.Items.AddRange(new object[] { production, finished });

                Param.DrawingStatus = false;
                form.cbCOM_CAT.SelectedItem = finished;
                Invoke(manager, "CbCOM_CAT_SelectedIndexChanged", form.cbCOM_CAT, EventArgs.Empty);
                Assert.Equal(DBNull.Value, project["COM_CAT"]);

                Param.DrawingStatus = true;
                form.cbCOM_CAT.SelectedItem = production;
                Invoke(manager, "CbCOM_CAT_SelectedIndexChanged", form.cbCOM_CAT, EventArgs.Empty);
                Assert.Equal(50, project["COM_CAT"]);
                Assert.Equal("En production", project["COM_CAT_TXT"]);

                Project_Row withoutText = Project("COM_CAT");
                manager = Screen(withoutText, out FormProject other);
                other.cbCOM_CAT = form.cbCOM_CAT;
                form.cbCOM_CAT.SelectedItem = finished;
                Invoke(manager, "CbCOM_CAT_SelectedIndexChanged", form.cbCOM_CAT, EventArgs.Empty);
                Assert.Equal(60, withoutText["COM_CAT"]);
                Assert.Null(withoutText["COM_CAT_TXT"]);
            }
            finally
            {
                Param.DrawingStatus = drawingStatus;
            }
        }

        // The shipping weight coefficient's clear button drops the project's own value (the box is not emptied by itself):
        // the project then reads the company's default coefficient, which the box shows in italics; a value of its own
        // shows in bold.
        [Fact]
        public void Clearing_the_weight_coefficient_falls_back_to_the_company_default_shown_in_italics()
        {
            Project_Row project = Project("COM_SHP_WEIGHT_COEF");
            var manager = Screen(project, out FormProject form);
            form.iiCoefPoids = new ValvoNia.UI.SpIntegerInput();
            form.iiCoefPoids.Font = new Font(FontFamily.GenericSansSerif, 8f);
            project.COM_SHP_WEIGHT_COEF = 120;
            Invoke(manager, "UpdateWeightCoefFont");
            Assert.True(form.iiCoefPoids.Font.Bold);

            var clear = new CancelEventArgs();
            Invoke(manager, "ClearShpWeightCoef", form.iiCoefPoids, clear);
            Assert.True(clear.Cancel);
            Assert.False(project.IsAssignedShpWeightCoef());
            Assert.Equal(Param.ShpWeightCoef, project.COM_SHP_WEIGHT_COEF);
            Invoke(manager, "UpdateWeightCoefFont");
            Assert.True(form.iiCoefPoids.Font.Italic);
            Assert.False(form.iiCoefPoids.Font.Bold);
        }
    }
}
