using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StandardParametersTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static T Manager<T>(object form, Verrou verrou)
        {
            var manager = (T)FormatterServices.GetUninitializedObject(typeof(T));
            System.Type type = typeof(T);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            while (type.GetField("_verrou", Private) == null)
                type = type.BaseType;
            type.GetField("_verrou", Private).SetValue(manager, verrou);
            return manager;
        }

        // The flat-standard screen is a FormStandard, which Mono cannot create: when it shows, its dimension buttons follow
        // the record's lock (held by another user: off) and the creation/deletion rights (143's bDroit*).
        [Fact]
        public void Flat_standard_dimension_buttons_are_off_while_another_user_holds_the_lock()
        {
            foreach (Verrou verrou in new[] { Verrou.BloqueEnEcriture, Verrou.Modifiable })
            {
                var form = (FormFlatStd)FormatterServices.GetUninitializedObject(typeof(FormFlatStd));
                form.btnDelete = new ButtonX();
                form.BtnAddEpaisseurs = new ButtonX();
                form.btnAddLargeurs = new ButtonX();
                form.dgvLargesPlats = new DGV();
                var manager = Manager<FormFlatStdManager>(form, verrou);
                manager.bDroitCreation = true;
                manager.bDroitSuppression = true;
                typeof(Jalvavel.Forms.Data.FormStandardManager<FormFlatStd>).GetField("m_Function", Private)
                    .SetValue(manager, new Function { bCreation = true, bModification = true, bDelete = true });

                typeof(FormFlatStdManager).GetMethod("FormVisible", Private).Invoke(manager, null);

                bool open = verrou == Verrou.Modifiable;
                Assert.Equal(open, form.btnDelete.Enabled);
                Assert.Equal(open, form.BtnAddEpaisseurs.Enabled);
                Assert.Equal(open, form.btnAddLargeurs.Enabled);
                Assert.Equal(open, form.dgvLargesPlats.Enabled);
            }
        }

        // The folding-parameters screen: Delete clears the selected cells, except while another user holds the lock.
        [Fact]
        public void Folding_parameters_delete_key_clears_cells_only_when_not_locked()
        {
            foreach (Verrou verrou in new[] { Verrou.BloqueEnEcriture, Verrou.Modifiable })
            {
                var form = (FormFolding)FormatterServices.GetUninitializedObject(typeof(FormFolding));
                var grid = new DevComponents.DotNetBar.Controls.DataGridViewX();
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "r", ValueType = typeof(double) });
                grid.AllowUserToAddRows = false;
                grid.Rows.Add(2.5);
                grid.Rows[0].Cells[0].Selected = true;
                form.dgvFoldingParameters = grid;
                var manager = Manager<FormFoldingManager>(form, verrou);

                typeof(FormFoldingManager).GetMethod("dgvFoldingParameters_KeyDown", Private)
                    .Invoke(manager, new object[] { grid, new KeyEventArgs(Keys.Delete) });

                Assert.Equal(verrou == Verrou.Modifiable ? 0 : 2.5, System.Convert.ToDouble(grid.Rows[0].Cells[0].Value));
            }
        }
    }
}
