using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.Schedule.Model;
using Jalvavel.Forms.Plm.Analysis;
using Jalvavel.Forms.Plm.Plan;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Plan.CalendarEventColor;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisAppointmentDetailsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // A detail line as the feedback Gantt screen builds it: start (the node's text), end, project, operation, action,
        // duration, base, page, comment, anomaly type.
        private static Node Line(string project, string operation, string comment, CalendarEventColorName color)
        {
            var node = new Node { Text = "01/02/2026 08:00:00", DataKey = new ProjectAppointmentDetail(7) { Color = color } };
            foreach (string text in new[] { "01/02/2026 09:00:00", project, operation, "", "01:00:00", "", "", comment, "Bar" })
                node.Cells.Add(new Cell(text));
            return node;
        }

        // The dialog as the screens open it (over their ordered project appointments, the lines handed by their
        // LoadDetailsRequired handler): the project and comment columns start hidden and show once a line fills them;
        // a blue line takes the blue style, a line of no colour the plain one.
        [Fact]
        public void The_details_show_the_project_and_comment_columns_once_a_line_fills_them()
        {
            var appointments = new List<ProjectAppointment> { new ProjectAppointment(new DateTime(2026, 2, 1, 8, 0, 0), new DateTime(2026, 2, 1, 9, 0, 0)) };
            var blue = Line("", "Sawing", "", CalendarEventColorName.Blue);
            var plain = Line("P-12", "Drilling", "checked", CalendarEventColorName.None);
            using (var manager = new FormAppointmentDetailsManager(new BindingSource { DataSource = appointments }))
            {
                Assert.False(manager.Form.chProject.Visible);
                Assert.False(manager.Form.chComment.Visible);
                manager.LoadDetailsRequired += (s, e) => new List<Node> { blue };
                typeof(FormAppointmentDetailsManager).GetField("projectAppt", Private).SetValue(manager, appointments[0]);
                MethodInfo load = typeof(FormAppointmentDetailsManager).GetMethod("loadDataAsync", Private);

                Node[] nodes = ((Task<Node[]>)load.Invoke(manager, null)).Result;
                Assert.Single(nodes);
                Assert.Equal(System.Drawing.Color.LightBlue, nodes[0].Style.BackColor);
                Assert.False(manager.Form.chProject.Visible);
                Assert.False(manager.Form.chComment.Visible);

                manager.LoadDetailsRequired += (s, e) => new List<Node> { plain };
                nodes = ((Task<Node[]>)load.Invoke(manager, null)).Result;
                Assert.NotEqual(System.Drawing.Color.LightBlue, nodes[0].Style.BackColor);
                Assert.True(manager.Form.chProject.Visible);
                Assert.True(manager.Form.chComment.Visible);
            }
        }

        // Return searches the lines' descriptions (the operation): every match turns yellow; clearing the box resets them.
        [Fact]
        public void Return_marks_the_lines_whose_description_holds_the_search_text()
        {
            using (var manager = new FormAppointmentDetailsManager(new BindingSource { DataSource = new List<ProjectAppointment>() }))
            {
                Node sawing = Line("", "Sawing S1", "", CalendarEventColorName.None);
                Node drilling = Line("", "Drilling", "", CalendarEventColorName.None);
                manager.Form.tvProd.Nodes.AddRange(new[] { sawing, drilling });
                manager.Form.tbElement.Text = "Sawing";
                var e = new KeyEventArgs(Keys.Return);
                typeof(FormAppointmentDetailsManager).GetMethod("TbElement_KeyDown", Private).Invoke(manager, new object[] { null, e });

                Assert.True(e.Handled);
                Assert.Equal(System.Drawing.Color.Yellow, sawing.Cells[3].StyleNormal.BackColor);
                Assert.NotEqual(System.Drawing.Color.Yellow, drilling.Cells[3].StyleNormal.BackColor);

                manager.Form.tbElement.Text = "";
                typeof(FormAppointmentDetailsManager).GetMethod("TbElement_TextChanged", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
                Assert.NotEqual(System.Drawing.Color.Yellow, sawing.Cells[3].StyleNormal.BackColor);
            }
        }

        // The screens page the dialog through their calendar's project appointments in start order; an appointment
        // without a project appointment tag is left out.
        [Fact]
        public void The_ordered_project_appointments_leave_out_the_other_appointments()
        {
            var model = new CalendarModel();
            var late = new ProjectAppointment(new DateTime(2026, 2, 2), new DateTime(2026, 2, 3));
            var early = new ProjectAppointment(new DateTime(2026, 2, 1), new DateTime(2026, 2, 2));
            model.Appointments.Add(new Appointment { StartTime = new DateTime(2026, 1, 1), Tag = late });
            model.Appointments.Add(new Appointment { StartTime = new DateTime(2026, 1, 2), Tag = "attendance" });
            model.Appointments.Add(new Appointment { StartTime = new DateTime(2026, 1, 3), Tag = early });

            Assert.Equal(new[] { early, late }, AnalysisHelper.GetOrderedProjectAppointments(model));
            Assert.Equal(2, AnalysisHelper.GetOrderedAppointments(model).Count);
        }

        // The production feedback screen (a FormStandard, which Mono cannot create: its manager built uninitialized over
        // its calendar buttons) enables adding a workstation activity only with the screen's creation right; deleting
        // also needs the delete right, so without a function record neither is offered.
        [Fact]
        public void The_feedback_screen_offers_adding_an_activity_only_with_the_creation_right()
        {
            var form = (FormFeedbackProd)FormatterServices.GetUninitializedObject(typeof(FormFeedbackProd));
            form.btnCalendarAddActivity = new DevComponents.DotNetBar.ButtonItem();
            form.btnCalendarDelActivity = new DevComponents.DotNetBar.ButtonItem();
            var manager = (FormFeedbackProdManager)FormatterServices.GetUninitializedObject(typeof(FormFeedbackProdManager));
            Type type = typeof(FormFeedbackProdManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            MethodInfo enabled = typeof(FormFeedbackProdManager).GetMethod("VisibiliteBtn", Private);
            FieldInfo function = typeof(FormFeedbackProdManager).GetField("workstationPlanningFunction", Private);

            Assert.False((bool)enabled.Invoke(manager, new object[] { form.btnCalendarAddActivity }));
            Assert.False((bool)enabled.Invoke(manager, new object[] { form.btnCalendarDelActivity }));

            function.SetValue(manager, new ValvoNia.Base.Function { bCreation = false });
            Assert.False((bool)enabled.Invoke(manager, new object[] { form.btnCalendarAddActivity }));
            function.SetValue(manager, new ValvoNia.Base.Function { bCreation = true });
            Assert.True((bool)enabled.Invoke(manager, new object[] { form.btnCalendarAddActivity }));
            Assert.False((bool)enabled.Invoke(manager, new object[] { form.btnCalendarDelActivity }));
        }

        // The feedback details window shows a bound time (seconds) as a duration; an empty value as none.
        [Fact]
        public void The_feedback_details_show_bound_seconds_as_a_duration()
        {
            var manager = (FormWorkstationFbkDetailsManager)FormatterServices.GetUninitializedObject(typeof(FormWorkstationFbkDetailsManager));
            MethodInfo format = typeof(FormWorkstationFbkDetailsManager).GetMethod("HandleTimeBindingFormat", Private);

            var e = new ConvertEventArgs(3725.0, typeof(string));
            format.Invoke(manager, new object[] { null, e });
            Assert.Equal(ConversionFunctions.TimeSpanToString(new TimeSpan(1, 2, 5), true, true), e.Value);

            e = new ConvertEventArgs(DBNull.Value, typeof(string));
            format.Invoke(manager, new object[] { null, e });
            Assert.Equal(ConversionFunctions.TimeSpanToString(TimeSpan.Zero, true, true), e.Value);
        }
    }
}
