using System;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Analysis;
using NormeLin.Plm.Analysis;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisPartProductionDetailTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The part production detail dialog as the project analysis screen opens it: for a company, drawing, assembly,
        // part and feedback type. Its rows come from the database at Load, so the test stops before them: the title
        // names the feedback type, and Escape closes the dialog through its Close button with Cancel.
        [Fact]
        public void The_dialog_names_its_feedback_type_and_escape_closes_it_cancelled()
        {
            var manager = new FormPartProductionDetailManager(new AnalysisFilterObject(), 1, 2, 3, 4, 5, "Sciage");
            try
            {
                typeof(FormPartProductionDetailManager).GetMethod("Trad", Private).Invoke(manager, null);
                Assert.EndsWith(" Sciage", manager.Form.Text);

                typeof(FormPartProductionDetailManager).GetMethod("HandleEvents", Private).Invoke(manager, null);
                typeof(FormPartProductionDetailManager).GetMethod("ControlKeyDown", Private).Invoke(manager, new object[] { manager.Form, new KeyEventArgs(Keys.Enter) });
                Assert.Equal(DialogResult.None, manager.Form.DialogResult);

                typeof(FormPartProductionDetailManager).GetMethod("ControlKeyDown", Private).Invoke(manager, new object[] { manager.Form, new KeyEventArgs(Keys.Escape) });
                Assert.Equal(DialogResult.Cancel, manager.Form.DialogResult);
            }
            finally
            {
                manager.Form?.Dispose();
            }
        }
    }
}
