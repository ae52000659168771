using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using NormeLin.Plm.Enums;
using NormeLin.Plm.PartView;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class MultiPartEditorTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The multi-part editor is a FormStandard, which Mono cannot create (its designer also reads hidden strings). The
        // affair screen hands it the selected parts; the key type combo holds the key types as the constructor fills it.
        // Picking a type records it for the parts and shows the supplier only for the bought kind.
        [Fact]
        public void The_supplier_shows_only_for_bought_parts()
        {
            var form = (FormPartMultiModif)FormatterServices.GetUninitializedObject(typeof(FormPartMultiModif));
            form.cbKeyassType = new ElnoRa.SpComboBox { BindingContext = new BindingContext() };
            form.dbstbSupplier = new DBSearchTextBox();
            form.lblSupplier = new LabelX();
            form.btnClearSupplier = new ButtonX();
            form.cbKeyassType.DisplayMember = TradComboListItem.TradTextConstant;
            form.cbKeyassType.ValueMember = TradComboListItem.ValueConstant;
            form.cbKeyassType.DataSource = TradComboListHelper.GetAll(new KeyassPartType[] { });

            var manager = (FormPartMultiModifManager)FormatterServices.GetUninitializedObject(typeof(FormPartMultiModifManager));
            System.Type type = typeof(FormPartMultiModifManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            var modified = new List<string>();
            typeof(FormPartMultiModifManager).GetField("_ModifProperties", Private).SetValue(manager, modified);
            manager.PartViewRowList = new SortableBindingList<PartView_Row>();
            MethodInfo selectedValueChanged = typeof(FormPartMultiModifManager).GetMethod("CbKeyassType_SelectedValueChanged", Private);

            form.cbKeyassType.SelectedValue = (int)KeyassPartType.InStock;
            selectedValueChanged.Invoke(manager, new object[] { form.cbKeyassType, System.EventArgs.Empty });
            Assert.True(form.dbstbSupplier.Visible);
            Assert.True(form.lblSupplier.Visible);
            Assert.Contains("Keyass_Id", modified);

            form.cbKeyassType.SelectedValue = (int)KeyassPartType.SubContract;
            selectedValueChanged.Invoke(manager, new object[] { form.cbKeyassType, System.EventArgs.Empty });
            Assert.False(form.dbstbSupplier.Visible);
            Assert.False(form.btnClearSupplier.Visible);
        }
    }
}
