using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Base.ProfileBizLength;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class LinearParameterTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static FormLinearParameterManager Manager(FormLinearParameter form)
        {
            var manager = (FormLinearParameterManager)FormatterServices.GetUninitializedObject(typeof(FormLinearParameterManager));
            typeof(ObjectManager<FormLinearParameter>).GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // The linear nesting settings (the linear nesting screen opens them before an automatic run): with the length
        // range chosen, OK refuses a zero increment: the error is set on the increment, the lengths tab comes forward
        // and the dialog stays open.
        [Fact]
        public void Ok_refuses_a_length_range_with_no_increment()
        {
            using (var form = new FormLinearParameter())
            {
                var manager = Manager(form);
                form.cbSelectType.Items.AddRange(new object[] { "list", "range", "default" });
                form.cbSelectType.SelectedIndex = 1;
                form.tbInitial.SP_Val = 0;
                form.tbFin.SP_Val = 0;
                form.tbInc.SP_Val = 0;

                typeof(FormLinearParameterManager).GetMethod("OnOkClick", Private).Invoke(manager, new object[] { null, null });

                Assert.True(form.errorProvider.HasError);
                Assert.Same(form.tiProfileBizLength, form.tsPrincipal.SelectedTab);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }

        // The priorities are saved in the settings as "key;rank¤" pairs and "v;" lists and read back the same; an empty
        // saved text gives no entry.
        [Fact]
        public void Saved_priorities_read_back_the_same()
        {
            var manager = Manager(null);
            var type = typeof(FormLinearParameterManager);
            var saved = (string)type.GetMethod("Affected", Private).Invoke(manager, new object[] { new Dictionary<int, int> { { 6, 1 }, { 3, 2 } } });
            var read = (Dictionary<int, int>)type.GetMethod("ConvertStringToRemnantDict", Private).Invoke(manager, new object[] { saved });
            var list = (string)type.GetMethod("ConvertListIntValuesToString", Private).Invoke(manager, new object[] { new List<int> { 2, 1, 3 } });
            var back = (List<int>)type.GetMethod("ConvertStringToListIntValues", Private).Invoke(manager, new object[] { list });

            Assert.Equal("6;1¤3;2¤", saved);
            Assert.Equal(new Dictionary<int, int> { { 6, 1 }, { 3, 2 } }, read);
            Assert.Equal(new List<int> { 2, 1, 3 }, back);
            Assert.Empty((Dictionary<int, int>)type.GetMethod("ConvertStringToRemnantDict", Private).Invoke(manager, new object[] { "" }));
        }

        // The settings open on the length selection type saved with them (the range of lengths here), whatever the saved
        // priorities are.
        [Fact]
        public void The_settings_open_on_the_saved_length_selection_type()
        {
            using (var form = new FormLinearParameter())
            {
                var manager = Manager(form);
                var config = new ConfigForm();
                config.AddProperty("css2", typeof(string));
                config.AddProperty("cbSelectType", typeof(int));
                config["css2"] = "6;1¤3;2¤";
                config["cbSelectType"] = 1;
                typeof(FormLinearParameterManager).GetField("configForm", Private).SetValue(manager, config);
                typeof(FormLinearParameterManager).GetField("stockBizLengthTable", Private).SetValue(manager, new ProfileBizLength_Table());
                form.cbSelectType.Items.AddRange(new object[] { "list", "range", "default" });
                form.cbMode.Items.AddRange(new object[] { "stock", "manual" });

                typeof(FormLinearParameterManager).GetMethod("OnFormShown", Private).Invoke(manager, new object[] { null, null });

                Assert.Equal(1, form.cbSelectType.SelectedIndex);
            }
        }
    }
}
