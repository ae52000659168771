using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Welder;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WelderApprovalTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The welder-approval editor is a FormStandard, which Mono cannot create: when it shows while another user holds the
        // approval (the read-only lock), its renewals grid allows no add, delete or edit; otherwise the grid stays open.
        [Fact]
        public void Renewals_are_closed_while_another_user_holds_the_approval()
        {
            foreach (Verrou verrou in new[] { Verrou.BloqueEnEcriture, Verrou.Modifiable })
            {
                var form = (FormWelderApproval)FormatterServices.GetUninitializedObject(typeof(FormWelderApproval));
                form.tsGeneral = new DevComponents.DotNetBar.TabStrip();
                form.tiGeneral = new DevComponents.DotNetBar.TabItem();
                form.tsGeneral.Tabs.Add(form.tiGeneral);
                form.tbTestNumber = new ElnoRa.SPTextBox();
                // 038's SP_DataGridView is built, but bound in a form it stops at its filter menu (GenerateFilterMenu) and in
                // edit mode at its context-menu entries (created by no piece): an unbuilt one around its inner grid, its edit
                // flag set, keeps the test off those bodiless routines.
                var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
                typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new ElnoRa.SP_DataGridViewX());
                typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
                grid.AllowUserToAddRows = true;
                grid.AllowUserToDeleteRows = true;
                grid.AllowUserToChangeEditGrid = true;
                form.dgvRenewals = grid;
                var manager = (FormWelderApprovalManager)FormatterServices.GetUninitializedObject(typeof(FormWelderApprovalManager));
                System.Type type = typeof(FormWelderApprovalManager);
                while (type.GetField("form", Private) == null)
                    type = type.BaseType;
                type.GetField("form", Private).SetValue(manager, form);
                while (type.GetField("_verrou", Private) == null)
                    type = type.BaseType;
                type.GetField("_verrou", Private).SetValue(manager, verrou);

                typeof(FormWelderApprovalManager).GetMethod("FormVisible", Private).Invoke(manager, null);

                bool open = verrou == Verrou.Modifiable;
                Assert.Equal(open, grid.AllowUserToAddRows);
                Assert.Equal(open, grid.AllowUserToDeleteRows);
                Assert.Equal(open, grid.AllowUserToChangeEditGrid);
            }
        }
    }
}
