using System.Reflection;
using System.Runtime.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ToolStdTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The standard-tools screen is a FormStandard, which Mono cannot create: when it shows while another user holds the
        // company's record, every right is taken away and the grid allows no add, delete or edit; otherwise the rights and the grid stay as they were.
        [Fact]
        public void Standard_tools_grid_is_closed_while_another_user_holds_the_lock()
        {
            foreach (Verrou verrou in new[] { Verrou.BloqueEnEcriture, Verrou.Modifiable })
            {
                var form = (FormToolStd)FormatterServices.GetUninitializedObject(typeof(FormToolStd));
                // 038's SP_DataGridView is built, but bound in a form it stops at its filter menu (GenerateFilterMenu) and in
                // edit mode at its context-menu entries (created by no piece): an unbuilt one around its inner grid, its edit
                // flag set, keeps the test off those bodiless routines.
                var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
                typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new ElnoRa.SP_DataGridViewX());
                typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
                grid.AllowUserToAddRows = true;
                grid.AllowUserToDeleteRows = true;
                grid.AllowUserToChangeEditGrid = true;
                form.dgvToolStd = grid;
                var manager = (FormToolStdManager)FormatterServices.GetUninitializedObject(typeof(FormToolStdManager));
                System.Type type = typeof(FormToolStdManager);
                while (type.GetField("form", Private) == null)
                    type = type.BaseType;
                type.GetField("form", Private).SetValue(manager, form);
                while (type.GetField("_verrou", Private) == null)
                    type = type.BaseType;
                type.GetField("_verrou", Private).SetValue(manager, verrou);
                manager.bDroitCreation = true;
                manager.bDroitModification = true;
                manager.bDroitSuppression = true;
                typeof(Jalvavel.Forms.Data.FormStandardManager<FormToolStd>).GetField("m_Function", Private)
                    .SetValue(manager, new Function { bCreation = true, bModification = true, bDelete = true });

                typeof(FormToolStdManager).GetMethod("FormVisible", Private).Invoke(manager, null);

                bool open = verrou == Verrou.Modifiable;
                Assert.Equal(open, manager.bDroitModification);
                Assert.Equal(open, manager.bDroitSuppression);
                Assert.Equal(open, manager.bDroitCreation);
                Assert.Equal(open, grid.AllowUserToAddRows);
                Assert.Equal(open, grid.AllowUserToDeleteRows);
                Assert.Equal(open, grid.AllowUserToChangeEditGrid);
            }
        }
    }
}
