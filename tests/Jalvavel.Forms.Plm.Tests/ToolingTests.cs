using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data;
using NormeLin.Base.Tooling;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ToolingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static object Field(object target, string name)
        {
            System.Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            return type.GetField(name, Private).GetValue(target);
        }

        private static void SetField(object target, string name, object value)
        {
            System.Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The tooling screen is a FormStandard, which Mono cannot create, and its table (Tooling_Table) cannot be made
        // here (its id column's name is a hidden string): the save rule runs on the tooling's row and the name box. A
        // code starting with XXXX is refused, with its error on the name box; any other code is saved.
        [Fact]
        public void A_tooling_code_starting_with_XXXX_is_refused_at_save()
        {
            var form = (FormTooling)FormatterServices.GetUninitializedObject(typeof(FormTooling));
            form.tOL_NAMTextBoxX = new ElnoRa.SPTextBox();
            var errors = new ElnoRa.ErrorProvider();
            SetField(form, "errorProviderForm", errors);
            var manager = (FormToolingManager)FormatterServices.GetUninitializedObject(typeof(FormToolingManager));
            SetField(manager, "form", form);
            var dt = new DataTable("TOOLING");
            dt.Columns.Add("TOL_ID", typeof(int));
            dt.Columns.Add("TOL_NAM", typeof(string));
            var row = new Tooling_Row(dt.Rows.Add(10, "XXXX01"));
            SetField(manager, "_Ligne", row);
            MethodInfo beforeSave = typeof(FormToolingManager).GetMethod("BeforeSave", Private);

            var refused = new CancelEventArgs();
            beforeSave.Invoke(manager, new object[] { refused });
            Assert.True(refused.Cancel);
            Assert.NotEqual(string.Empty, errors.GetError(form.tOL_NAMTextBoxX));

            row.TOL_NAM = "LASER01";
            var accepted = new CancelEventArgs();
            beforeSave.Invoke(manager, new object[] { accepted });
            Assert.False(accepted.Cancel);
        }

        // The picker gives the tooling the machining of the box picked and tells its binding (SP_Val), once per change.
        [Fact]
        public void Picking_a_machining_sets_the_correspondence_and_tells_the_binding()
        {
            var picker = new UsinageCorrespondancePicker();
            int told = 0;
            picker.PropertyChanged += (s, e) => { if (e.PropertyName == "SP_Val") told++; };

            // A click checks the box (its check state), as DotNetBar's CheckBoxX does.
            ((CheckBoxX)Field(picker, "checkBoxX16")).CheckState = CheckState.Checked;
            Assert.Equal((int)Usinage.Percage, picker.SP_Val);
            Assert.Equal(1, told);

            ((CheckBoxX)Field(picker, "checkBoxX8")).CheckState = CheckState.Checked;
            Assert.Equal((int)Usinage.TAP_M8, picker.SP_Val);
            Assert.Equal(2, told);
        }
    }
}
