using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.ProjectManager.AssemblyAction;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using NormeLin.Base.Part_Type;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProjectManagerTests
    {
        // The affair screen opens FormErectionMarksOptionsManager(company) before computing erection marks and, on OK,
        // hands ErectionMarksOptions to the computation: the dialog shows the company's stored options, an edit in the
        // options control comes back in ErectionMarksOptions, and OK closes it with OK.
        [Fact]
        public void Erection_marks_dialog_shows_the_company_options_and_gives_back_the_edit()
        {
            string saved = ValvoNia.Base.CurrentCompany.ErectionMarkOptions;
            try
            {
                ValvoNia.Base.CurrentCompany.ErectionMarkOptions = ErectionMarksComputationOptions.Serialize(new ErectionMarksComputationOptions { MaxAngleForColumn = 25 });
                using (var manager = new FormErectionMarksOptionsManager(1))
                {
                    manager.Load();
                    var inputs = Descendants(manager.Form.erectionMarksOptionsControl).OfType<NumericUpDown>().ToList();
                    Assert.Equal(25m, inputs[2].Value);

                    inputs[1].Value = 250;
                    Assert.Equal(250d, manager.ErectionMarksOptions.MaxLengthToExtremity);
                    Assert.Equal(25d, manager.ErectionMarksOptions.MaxAngleForColumn);

                    manager.Form.btnOk.RaiseClick();
                    Assert.Equal(DialogResult.OK, manager.Form.DialogResult);
                }
            }
            finally
            {
                ValvoNia.Base.CurrentCompany.ErectionMarkOptions = saved;
            }
        }

        // The probing-assign action opens FormProbingAssignOptionsManager and, on OK, probes the parts by its
        // ProbingAssignOptions: the company's assignments are read on Load, and choosing where a part type's front web is
        // probed gives that part type an assignment with that location, the other part types' unchanged.
        [Fact]
        public void Probing_assign_dialog_gives_back_the_location_chosen_for_a_part_type()
        {
            string saved = ValvoNia.Base.CurrentCompany.ProbingAssignOptions;
            try
            {
                var company = new ProbingAssignOptions();
                company.ProbingAssingList.Add(new ProbingAssign { PartTypeId = 2, FrontWebProbing = ProbingLocation.Center });
                ValvoNia.Base.CurrentCompany.ProbingAssignOptions = ProbingAssignOptions.Serialize(company);
                using (var manager = new FormProbingAssignOptionsManager())
                {
                    manager.Load();
                    var table = new System.Data.DataTable();
                    table.Columns.Add("PCE_TYP_ID", typeof(int));
                    table.Columns.Add("PCE_TYP_NAM", typeof(string));
                    var gusset = new Part_Type_Row(table) { PCE_TYP_ID = 5, PCE_TYP_NAM = "Gusset" };
                    manager.Form.probingAssignControl1.AddNewPartTypeNode(gusset, true);

                    var frontWeb = Descendants(manager.Form.probingAssignControl1).OfType<ComboBox>().First();
                    frontWeb.SelectedIndex = (int)ProbingLocation.Top; // the lines follow the enum: Undefined, Top, ...

                    Assert.Equal(ProbingLocation.Top, manager.ProbingAssignOptions[5].FrontWebProbing);
                    Assert.Equal(ProbingLocation.Center, manager.ProbingAssignOptions[2].FrontWebProbing);
                }
            }
            finally
            {
                ValvoNia.Base.CurrentCompany.ProbingAssignOptions = saved;
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
