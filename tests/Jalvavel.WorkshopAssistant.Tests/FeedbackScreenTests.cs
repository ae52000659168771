using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Api.Model;
using Jalvavel.WorkshopAssistant.Forms;
using Jalvavel.WorkshopAssistant.Modules;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The feedback screen (tile F2 of the main window), where a workshop operator books bars, parts and times. Its form
    /// cannot be built here: its designer's mood selector reads the program's images through the hidden-strings runtime,
    /// whose table did not come with the commit. So the screen's manager runs without its designer, on a form holding the
    /// controls its bookings read (the employee picker, the date and time inputs), with the context the sign-in builds.
    /// </summary>
    [Collection("Local settings")]
    public class FeedbackScreenTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private readonly string folder = Path.Combine(Path.GetTempPath(), "wa-" + Guid.NewGuid().ToString("N"));

        private sealed class MainWindow : IFormMainManager
        {
            public FormMetroAppBase Form => null;
            public void ShowPanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
            public void ClosePanel(IMetroUserControlManager control, eSlideSide? slideSide = null) { }
        }

        public FeedbackScreenTests()
        {
            // As the start does: the local settings (the context reads its unit there).
            Directory.CreateDirectory(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.Initialize(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile();
        }

        public void Dispose()
        {
            ValvoNia.Base.Variables.LocalSettings = null;
            Directory.Delete(folder, true);
        }

        private static void Set(object target, string name, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                var field = t.GetField(name, Private | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(name);
        }

        private static object Call(object target, string name, params object[] args)
        {
            try
            {
                return typeof(FormFeedbackManager).GetMethod(name, Private).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // The screen of employee 12 (badge B12) at no workstation; its date input on 12 March, its time input at 16:45.
        private static FormFeedbackManager Screen()
        {
            var manager = (FormFeedbackManager)FormatterServices.GetUninitializedObject(typeof(FormFeedbackManager));
            Set(manager, "_Context", new Context(new MainWindow()) { Employee = new Employee { Id = 12, Badge = "B12" } });
            var form = (FormFeedback)FormatterServices.GetUninitializedObject(typeof(FormFeedback));
            form.cbEmployee = new ElnoRa.SpComboBox();
            form.dateInput = new ValvoNia.UI.SpDateTimeInput { Value = new DateTime(2026, 3, 12, 9, 0, 0) };
            form.dtiTime = new ValvoNia.UI.SpDateTimeInput { Value = new DateTime(2000, 1, 1, 16, 45, 0) };
            Set(manager, "form", form);
            return manager;
        }

        // The operations tab's list (an internal type of the operations view models), one new operation ticked.
        private static Operation TickOneOperation(FormFeedbackManager manager)
        {
            var listType = typeof(FormFeedbackManager).GetField("_operations", Private).FieldType;
            var list = (IList)Activator.CreateInstance(listType, Private | BindingFlags.Public, null, new object[] { null, false }, null);
            var operation = new Operation { OperationTypeId = 3, WorkstationId = 4, Duration = 600 };
            var viewModelType = listType.Assembly.GetType("Jalvavel.Processes.Plm.ViewModels.OperationViewModel");
            var viewModel = Activator.CreateInstance(viewModelType, Private | BindingFlags.Public, null, new object[] { operation }, null);
            viewModelType.GetProperty("Selected").SetValue(viewModel, true);
            list.Add(viewModel);
            Set(manager, "_operations", list);
            return operation;
        }

        [Fact]
        public void A_validated_time_is_booked_as_an_opening_through_the_operation_writer()
        {
            var manager = Screen();
            var operation = TickOneOperation(manager);

            // F9 on the screen: the ticked operation is booked, validated, with no date given (the panel's date and time).
            // The operation writer then needs the database, which is not here; its abort message is a hidden string.
            var stop = Assert.ThrowsAny<Exception>(() => Call(manager, "SaveOperationResult", null, null, true));

            Assert.True(operation.Validated);
            Assert.Contains("OperationService.SaveOperations", stop.StackTrace);
        }

        [Fact]
        public void An_unvalidated_time_is_refused_at_a_workstation_without_checking()
        {
            var manager = Screen();
            var operation = TickOneOperation(manager);

            // F2 on the operations tab books without validating, which only a checking workstation allows.
            var refused = Assert.Throws<ArgumentOutOfRangeException>(() => Call(manager, "SaveOperationResult", null, null, false));

            Assert.Equal("CFEEDBACK_ERR_WS", refused.ParamName);
            Assert.False(operation.Validated);
        }

        [Fact]
        public void A_checking_job_books_its_time_over_its_bar_and_part_and_fills_the_empty_bar()
        {
            var manager = Screen();
            var table = new NormeLin.SP_DataTable("VIEW_FEEDBACK_MAN");
            table.Columns.Add("PDE_TYP", typeof(int));
            table.Columns.Add("CHJ_ID", typeof(int));
            table.Columns.Add("CHJ_QTY", typeof(int));
            table.Columns.Add("INPUT_QTY", typeof(int));
            table.Columns.Add("INPUT_DONE", typeof(int));
            table.Columns.Add("PCS_TIM", typeof(double));
            table.Columns.Add("INPUT_TIM", typeof(double));
            table.Rows.Add(6, 5, 2, 0, 0, 30.0, 0.0);   // a bar of job 5, nothing entered: 2 bars of 30 s
            table.Rows.Add(2, 5, 4, 3, 1, 20.0, 0.0);   // a part of job 5, 3 entered: 3 parts of 20 s
            table.Rows.Add(2, 7, 1, 1, 1, 50.0, 0.0);   // a part of another job
            var view = new View_Feedback_Man_Table(table);
            foreach (var row in view)
                row.CheckingState = CheckingState.InProgress;
            Set(manager, "_feedbackView", view);
            var jobs = new CheckingProductionJob_Table();
            var jobRows = new NormeLin.SP_DataTable("CHJ");
            jobRows.Columns.Add("CHJ_ID", typeof(int));
            jobRows.Rows.Add(5);
            jobs.Add(new CheckingProductionJob_Row(jobRows.Rows[0]));
            Set(manager, "_checkingJobs", jobs);

            // Job 5 ran 240.5 s: its whole seconds are shared by standard time (60 s of bars, 60 s of parts).
            Call(manager, "DistributeInputTime", new Dictionary<int, double> { { 5, 240.5 } }, true);

            var bar = view[0];
            Assert.Equal(CheckState.Checked, bar.INPUT_DONE);
            Assert.Equal(2, Convert.ToInt32(bar.INPUT_QTY));
            Assert.Equal(120.0, Convert.ToDouble(bar.INPUT_TIM));
            Assert.Equal(120.0, Convert.ToDouble(view[1].INPUT_TIM));
            Assert.Equal(0.0, Convert.ToDouble(view[2].INPUT_TIM));
        }

        [Fact]
        public void A_plate_part_of_a_one_character_name_is_matched_to_its_part()
        {
            // The plate's parts list names the part "A" of component ABC (stored as ABC plus a three-character suffix).
            var manager = (FormFeedbackManager)FormatterServices.GetUninitializedObject(typeof(FormFeedbackManager));
            Assert.True((bool)Call(manager, "CheckProdJob", "ABC", "ABC123", "A", "A"));
        }

        [Fact]
        public void The_main_window_registers_the_feedback_tile_first()
        {
            // The main window's constructor registers its tiles, feedback (F2) first. Each tile's icon is read from the
            // program's images, whose table name is a hidden string, so the constructor stops at the feedback tile's icon.
            var type = typeof(FormFeedbackManager).Assembly.GetType("Jalvavel.WorkshopAssistant.Forms.FormMainManager");
            var stop = Assert.ThrowsAny<Exception>(() =>
            {
                try
                {
                    Activator.CreateInstance(type, true);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            });

            Assert.Contains("Resources.get_feedback", stop.StackTrace);
            Assert.Contains("FormMainManager..ctor", stop.StackTrace);
        }
    }
}
