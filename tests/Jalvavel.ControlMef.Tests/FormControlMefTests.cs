using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace Jalvavel.ControlMef.Tests
{
    public class FormControlMefTests
    {
        [Fact]
        public void Start_NamesTheModuleAndSwitchesToRunning_ThenStopsAtThePlmParameters()
        {
            // The program's window as its Main opens it, and its first step (the Start button): the run is shown as
            // started (Cancel instead of Start) and the batch module is named; the sign-in then loads the PLM parameters,
            // whose remoting client stops here (under Mono its channel cannot be secured; no parameter service either),
            // before the licence, the worker or any job.
            using (var form = new FormControlMef())
            {
                form.Show();
                var bar = form.Controls.OfType<Bar>().Single();
                BaseItem start = bar.Items["btnStart"], cancel = bar.Items["btnCancel"];
                Assert.True(start.Visible);
                Assert.False(cancel.Visible);

                var stop = Record.Exception(() => start.RaiseClick());

                Assert.Contains("Param_Factory.InitParam", stop.StackTrace);

                Assert.False(start.Visible);
                Assert.True(cancel.Visible);
                Assert.Equal("Module Travaux MEF", ValvoNia.Base.Variables.ModuleName);
                Assert.Equal("login", form.Controls.OfType<LabelX>().Single(l => l.Name == "lblStatut").Text);
            }
        }

        [Fact]
        public void A_click_on_the_bar_where_Start_shows_presses_Start()
        {
            // The bar draws its visible items in a row (Start alone, at its right end); a left click inside Start's place on the
            // bar runs Start: the run shows as started (Cancel instead of Start) and then stops on its way to the PLM (where
            // depends on what an earlier run in this process has already set up; the test above names it).
            using (var form = new FormControlMef())
            {
                form.Show();
                var bar = form.Controls.OfType<Bar>().Single();
                BaseItem start = bar.Items["btnStart"];
                bar.Refresh();
                Assert.False(start.Bounds.IsEmpty);
                Assert.True(bar.ClientRectangle.Contains(start.Bounds));
                Assert.True(start.Bounds.Right > bar.ClientSize.Width / 2);
                Point middle = new Point(start.Bounds.Left + start.Bounds.Width / 2, start.Bounds.Top + start.Bounds.Height / 2);

                var click = typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
                var stop = Record.Exception(() => click.Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, middle.X, middle.Y, 0) }));

                Assert.Contains("StartToolStripButton_Click", stop.InnerException.StackTrace);
                Assert.False(start.Visible);
                Assert.True(bar.Items["btnCancel"].Visible);
            }
        }
    }
}
