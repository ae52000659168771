using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Graphics.Options;
using Jalvavel.Forms.Plm.Dimensioning;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PartActionDialogsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The affair screen opens the chamfer dialog on the selected parts; OK stays off until the chamfer rows are loaded:
        // an OK click before then does not close it, while Escape presses Cancel. The manager stands over its form's
        // buttons only (the dialog's designer stops at its grid, 038's SP_DataGridView: the grid drops its rows as its
        // columns are added and stops at ava, whose body did not come).
        [Fact]
        public void Chamfer_dialog_refuses_ok_before_its_rows_load_and_cancels_on_escape()
        {
            var form = (FormChamfer)FormatterServices.GetUninitializedObject(typeof(FormChamfer));
            form.btnOk = new ButtonItem { Enabled = false };
            form.btnCancel = new ButtonItem();
            var manager = Manager<FormChamferManager>(form);
            int cancelClicks = 0;
            form.btnCancel.Click += (s, e) => cancelClicks++;

            typeof(FormChamferManager).GetMethod("BtnOk_Click", Private).Invoke(manager, new object[] { form.btnOk, EventArgs.Empty });
            Assert.Equal(DialogResult.None, form.DialogResult);

            typeof(FormChamferManager).GetMethod("Form_KeyDown", Private).Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Escape) });
            Assert.Equal(1, cancelClicks);
        }

        // The affair screen opens the macro dialog on the selected parts; while its rows load both buttons are off, and
        // neither OK nor Cancel closes it.
        [Fact]
        public void Macro_dialog_refuses_ok_and_cancel_while_its_rows_load()
        {
            var form = (FormMacro)FormatterServices.GetUninitializedObject(typeof(FormMacro));
            form.btnOk = new ButtonItem { Enabled = false };
            form.btnCancel = new ButtonItem { Enabled = false };
            var manager = Manager<FormMacroManager>(form);

            typeof(FormMacroManager).GetMethod("OnFormBtnOkClick", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            typeof(FormMacroManager).GetMethod("OnFormBtnCancelClick", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.Equal(DialogResult.None, form.DialogResult);
        }

        // Only a plain Escape cancels the chamfer dialog: Escape with a modifier held (the key data differ) presses nothing.
        [Fact]
        public void Chamfer_dialog_cancels_on_plain_escape_only()
        {
            var form = (FormChamfer)FormatterServices.GetUninitializedObject(typeof(FormChamfer));
            form.btnOk = new ButtonItem { Enabled = false };
            form.btnCancel = new ButtonItem();
            var manager = Manager<FormChamferManager>(form);
            int cancelClicks = 0;
            form.btnCancel.Click += (s, e) => cancelClicks++;

            typeof(FormChamferManager).GetMethod("Form_KeyDown", Private).Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Escape | Keys.Shift) });

            Assert.Equal(0, cancelClicks);
        }

        // The dimensioning options dialog keeps OK off while its shop-drawing (2D) options can give no drawing: no
        // dimensioning style (absolute or relative) or no automatic view; a change that turns one back on turns OK on.
        [Fact]
        public void Dimensioning_options_refuse_ok_for_a_2d_setting_without_style_or_view()
        {
            var form = (FormDimensioningOptions)FormatterServices.GetUninitializedObject(typeof(FormDimensioningOptions));
            form.btnOk = new ButtonItem();
            var manager = Manager<FormDimensioningOptionManager>(form);
            var options = new ShopDrawingOptions { Absolute = false, Relative = false };
            typeof(FormDimensioningOptionManager).GetField("shopDrawingOptions", Private).SetValue(manager, options);
            MethodInfo changed = typeof(FormDimensioningOptionManager).GetMethod("shopDrawingOptions_PropertyChanged", Private);

            changed.Invoke(manager, new object[] { null, null });
            Assert.False(form.btnOk.Enabled);

            options.Relative = true;
            options.AutoFront = options.AutoTop = options.AutoBottom = options.AutoBack = options.AutoLeft = options.AutoRight = false;
            changed.Invoke(manager, new object[] { null, null });
            Assert.False(form.btnOk.Enabled);

            options.AutoTop = true;
            changed.Invoke(manager, new object[] { null, null });
            Assert.True(form.btnOk.Enabled);
        }

        private static T Manager<T>(object form)
        {
            var manager = (T)FormatterServices.GetUninitializedObject(typeof(T));
            Type type = typeof(T);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }
    }
}
