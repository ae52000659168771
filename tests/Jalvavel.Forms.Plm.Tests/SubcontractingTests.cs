using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Subcontracting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SubcontractingTests
    {
        // The subcontractor picker, as the subcontracting screen opens it for a company: its search box lists that company's
        // subcontractors, narrowed to those of the chosen toolings once some are given; OK without a subcontractor leaves the
        // dialog open.
        [Fact]
        public void Picker_lists_the_company_subcontractors_and_needs_one_to_close()
        {
            using (var manager = new FormSelectSubcontractorManager(7))
            {
                FormSelectSubcontractor form = manager.Form;
                Assert.True(form.dbstbSubcontractor.ModeRequete);
                Assert.Contains("c.IdCompany = 7", form.dbstbSubcontractor.Requete);
                Assert.DoesNotContain("ToolingRelation", form.dbstbSubcontractor.Requete);

                manager.SelectedToolingIds = new HashSet<int> { 3, 5 };
                Assert.Contains("(ToolingRelation.ViewType = 3 OR ToolingRelation.ViewType = 5)", form.dbstbSubcontractor.Requete);

                typeof(FormSelectSubcontractorManager).GetMethod("HandleEvents", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
                form.btnOk.RaiseClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
