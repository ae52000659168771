using System;
using System.Linq;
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
    }
}
