using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using NormeLin.Plm.Enums;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PartTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The part screen is a FormStandard, which Mono cannot create: its type list is filled as the manager's constructor
        // fills it (the part kinds, shown by their translated text, valued by the kind), and choosing a kind runs the
        // handler HandleEvents attaches: the supplier field shows only for a part bought for fabrication.
        [Fact]
        public void Supplier_field_shows_only_for_a_part_bought_for_fabrication()
        {
            var form = (FormPart)FormatterServices.GetUninitializedObject(typeof(FormPart));
            form.cbType = new ElnoRa.SpComboBox();
            form.dbstbSupplier = new DBSearchTextBox { Visible = false };
            form.lblSupplier = new LabelX { Visible = false };
            using (var host = new Form())
            {
                host.Controls.Add(form.cbType);
                form.cbType.DisplayMember = nameof(ValvoNia.Base.TradComboListItem.TradText);
                form.cbType.ValueMember = nameof(ValvoNia.Base.TradComboListItem.Value);
                form.cbType.DataSource = TradComboListHelper.GetAll<KeyassPartType>();

                var manager = (FormPartManager)FormatterServices.GetUninitializedObject(typeof(FormPartManager));
                System.Type type = typeof(FormPartManager);
                while (type.GetField("form", Private) == null)
                    type = type.BaseType;
                type.GetField("form", Private).SetValue(manager, form);
                MethodInfo onTypeChanged = typeof(FormPartManager).GetMethod("OnTypeChanged", Private);

                form.cbType.SelectedValue = (int)KeyassPartType.BuyForFabrication;
                onTypeChanged.Invoke(manager, new object[] { form.cbType, System.EventArgs.Empty });
                Assert.True(form.dbstbSupplier.Visible);
                Assert.True(form.lblSupplier.Visible);

                form.cbType.SelectedValue = (int)KeyassPartType.SubContract;
                onTypeChanged.Invoke(manager, new object[] { form.cbType, System.EventArgs.Empty });
                Assert.False(form.dbstbSupplier.Visible);
                Assert.False(form.lblSupplier.Visible);
            }
        }
    }
}
