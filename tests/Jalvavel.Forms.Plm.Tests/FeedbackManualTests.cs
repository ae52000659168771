using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The manual feedback screen, which the feedback main screen's manual button, the nesting screen and the project
    // screen open (a FormStandard, which Mono cannot create; the manager stands uninitialized with what its loading
    // and formatting read, as the other Feedback tests do).
    public class FeedbackManualTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly Type Manager = typeof(FormFeedbackManualManager);
        private static readonly Type Kind = Manager.GetNestedType("LoadRequest", BindingFlags.NonPublic);

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        private static object Call(object target, string name, params object[] args)
        {
            return Manager.GetMethod(name, Private).Invoke(target, args);
        }

        private static FormFeedbackManualManager NewManager()
        {
            var manager = (FormFeedbackManualManager)FormatterServices.GetUninitializedObject(Manager);
            SetField(manager, "_pendingLoads", Activator.CreateInstance(typeof(System.Collections.Generic.Queue<>).MakeGenericType(Kind)));
            SetField(manager, "_pendingLoadSet", Activator.CreateInstance(typeof(System.Collections.Generic.HashSet<>).MakeGenericType(Kind)));
            return manager;
        }

        // The three grids load one at a time: while the part list loads, the nesting and bundle lists asked for are
        // queued once each, a completion of a list that is not loading is ignored, and once the screen closes the
        // running load's completion drops what waits and later requests are refused.
        [Fact]
        public void Grid_loads_queue_one_at_a_time_and_stop_once_the_screen_closes()
        {
            var manager = NewManager();
            FieldInfo current = Manager.GetField("_currentLoad", Private);
            current.SetValue(manager, Enum.Parse(Kind, "Parts"));

            Call(manager, "LoadNesting");
            Call(manager, "LoadNesting");
            Call(manager, "LoadBundles");
            Call(manager, "OnLoadCompleted", Enum.Parse(Kind, "Bundles"));

            var queue = (ICollection)Manager.GetField("_pendingLoads", Private).GetValue(manager);
            Assert.Equal(new object[] { Enum.Parse(Kind, "Nesting"), Enum.Parse(Kind, "Bundles") }, new ArrayList(queue).ToArray());
            Assert.Equal(Enum.Parse(Kind, "Parts"), current.GetValue(manager));

            // UnhandleEvents sets the closing flag.
            Manager.GetField("_isProcessingLoad", Private).SetValue(manager, true);
            Call(manager, "OnLoadCompleted", Enum.Parse(Kind, "Parts"));
            Call(manager, "LoadParts");

            Assert.Null(current.GetValue(manager));
            Assert.Empty(queue);
        }

        // The rule the three grids are coloured by: a row with a quantity entered below what remains is tinted one
        // way, one that meets it another; a row with nothing entered, or a cell in another data state (read-only),
        // keeps its own colour.
        [Fact]
        public void Entered_quantities_tint_the_row_by_whether_they_meet_the_remaining_quantity()
        {
            var dt = new NormeLin.SP_DataTable("VIEW_FEEDBACK_MAN") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("INPUT_QTY", typeof(int));
            dt.Columns.Add("REMAINING_QTY", typeof(int));
            dt.Rows.Add(3, 5);
            dt.Rows.Add(5, 5);
            dt.Rows.Add(0, 5);
            var table = new View_Feedback_Man_Table(dt);

            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            var inner = new SP_DataGridViewX { AutoGenerateColumns = false, BindingContext = new BindingContext() };
            SetField(grid, "dataGridView", inner);
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "INPUT_QTY", DataPropertyName = "INPUT_QTY" });
            inner.DataSource = table;
            var manager = NewManager();

            Func<int, NormeLinGridViewCellDataState, Color> format = (row, state) =>
            {
                var e = new NormeLinGridViewCellFormattingEventArgs(new DataGridViewCellFormattingEventArgs(0, row, null, typeof(string), new DataGridViewCellStyle()), state);
                Call(manager, "OnFeedbackCellFormatting", grid, e);
                return e.CellStyle.BackColor;
            };

            // The stand-in's rows are white, where every hue looks alike; a coloured scheme's row background shows the tints apart.
            var colors = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable.DataGridView;
            var white = colors.RowNormalBackground;
            colors.RowNormalBackground = new DevComponents.DotNetBar.Rendering.LinearGradientColorTable(Color.FromArgb(120, 150, 200));
            Color below, met;
            try
            {
                below = format(0, NormeLinGridViewCellDataState.DataView);
                met = format(1, NormeLinGridViewCellDataState.DataView);
            }
            finally
            {
                colors.RowNormalBackground = white;
            }

            // The renderer's normal row background, turned to hue 150 (below) or 100 (met), 20 more saturated, 10 darker.
            Func<double, Color> tint = hue =>
            {
                var color = new HSLColor(Color.FromArgb(120, 150, 200));
                color.Hue = hue;
                color.Saturation += 20;
                color.Luminosity -= 10;
                return color;
            };
            Assert.Equal(tint(150).ToArgb(), below.ToArgb());
            Assert.Equal(tint(100).ToArgb(), met.ToArgb());
            Assert.NotEqual(below.ToArgb(), met.ToArgb());
            Assert.Equal(Color.Empty, format(2, NormeLinGridViewCellDataState.DataView));
            Assert.Equal(Color.Empty, format(0, NormeLinGridViewCellDataState.DataReadOnly));
        }
    }
}
