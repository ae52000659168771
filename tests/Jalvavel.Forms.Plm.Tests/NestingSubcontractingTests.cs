using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Subcontracting.Search;
using NormeLin.Plm.WSPARAM;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingSubcontractingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The quantity dialog that the nesting screen opens to add catalogue parts: its quantity input reads a hidden string
        // when created, so the form is built by its base dialog's constructor with just its two buttons. Return validates
        // only while OK is enabled; Escape cancels.
        [Fact]
        public void The_quantity_dialog_validates_on_return_only_while_ok_is_enabled()
        {
            var form = (FormAddQuantityToNestDetCatalog)FormatterServices.GetUninitializedObject(typeof(FormAddQuantityToNestDetCatalog));
            typeof(FormAddQuantityToNestDetCatalog).BaseType.GetConstructor(Type.EmptyTypes).Invoke(form, null);
            form.btnOk = new ButtonItem();
            form.btnCancel = new ButtonItem();
            var manager = (FormAddQuantityToNestDetCatalogManager)FormatterServices.GetUninitializedObject(typeof(FormAddQuantityToNestDetCatalogManager));
            typeof(ObjectManager<FormAddQuantityToNestDetCatalog>).GetField("form", Private).SetValue(manager, form);
            typeof(FormAddQuantityToNestDetCatalogManager).GetMethod("HandleEvents", Private).Invoke(manager, null);
            MethodInfo keyDown = typeof(FormAddQuantityToNestDetCatalogManager).GetMethod("Form_KeyDown", Private);

            form.btnOk.Enabled = false;
            keyDown.Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Return) });
            Assert.Equal(DialogResult.None, form.DialogResult);

            form.btnOk.Enabled = true;
            keyDown.Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Return) });
            Assert.Equal(DialogResult.OK, form.DialogResult);

            keyDown.Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Escape) });
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }

        // The subcontracting search as its screen opens it (with the callback that takes the chosen row): its results grid
        // (038's grid), bound in a form, stops at its filter menu (GenerateFilterMenu) and, dropping its rows, at ava,
        // neither with a body, so the form holds the search box and the results' binding source. Editing the pattern
        // drops the shown results; Enter while a load runs keeps the new pattern but starts no second load.
        [Fact]
        public void The_subcontracting_search_drops_results_on_edit_and_starts_no_second_load()
        {
            var form = (FormSubContractingSearch)FormatterServices.GetUninitializedObject(typeof(FormSubContractingSearch));
            form.tbSearchPattern = new TextBoxItem();
            form.bsResults = new BindingSource { DataSource = new List<string> { "A1" } };
            var manager = (FormSubContractingSearchManager)FormatterServices.GetUninitializedObject(typeof(FormSubContractingSearchManager));
            typeof(ObjectManager<FormSubContractingSearch>).GetField("form", Private).SetValue(manager, form);
            Action<SubContractingSearchResultArgs> chosen = r => { };
            typeof(FormSubContractingSearchManager).GetField("selectResultAction", Private).SetValue(manager, chosen);

            form.tbSearchPattern.TextChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), manager, "tbSearchPattern_TextChanged");
            form.tbSearchPattern.Text = "AB?1";
            Assert.Null(form.bsResults.DataSource);

            // A load is running (its begin handler set the flag): the grid, which is not there, is not asked to load.
            typeof(FormSubContractingSearchManager).GetField("yielding", Private).SetValue(manager, true);
            typeof(FormSubContractingSearchManager).GetMethod("tbSearchPattern_KeyPress", Private)
                .Invoke(manager, new object[] { form.tbSearchPattern, new KeyPressEventArgs('\r') });
            Assert.Equal("AB?1", typeof(FormSubContractingSearchManager).GetField("textSearch", Private).GetValue(manager));
        }

        // The manual bar choice of the automatic linear nesting (its manager alone, over the item tree the test gives it):
        // the selected bar's item tree shows an item's use flag as its node's image, with no text.
        [Fact]
        public void The_manual_bar_choice_shows_the_use_flag_as_the_node_image()
        {
            var manager = (FormSelectManualBarManager)FormatterServices.GetUninitializedObject(typeof(FormSelectManualBarManager));
            var item = new object();
            var tree = new DevComponents.AdvTree.AdvTree();
            var node = new DevComponents.AdvTree.Node("1") { DataKey = item };
            tree.Nodes.Add(node);
            var e = new DevComponents.DotNetBar.Controls.TreeConvertEventArgs(2, typeof(string), item, "IsUse");

            typeof(FormSelectManualBarManager).GetMethod("advItems_Format", Private).Invoke(manager, new object[] { tree, e });

            Assert.Equal(2, node.ImageIndex);
            Assert.Equal("", e.Value);
        }

        // Select or Auto in the manual bar choice with no bar selected (an empty grid) leaves the dialog open with no bar.
        [Fact]
        public void The_manual_bar_choice_ignores_select_and_auto_without_a_selected_bar()
        {
            // The form is left undisposed: its grid's dispose runs a method whose body is not in the commit.
            var manager = (FormSelectManualBarManager)FormatterServices.GetUninitializedObject(typeof(FormSelectManualBarManager));
            var form = new FormSelectManualBar();
            typeof(ObjectManager<FormSelectManualBar>).GetField("form", Private).SetValue(manager, form);

            typeof(FormSelectManualBarManager).GetMethod("form_btnSelect_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            typeof(FormSelectManualBarManager).GetMethod("form_btnAuto_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.Null(manager.SelectedBar);
        }

        // The agi file manager's check before the plate nesting screen moves a material to another workstation: a
        // destination with HASUBOFF when the source has none, or business lengths kept without a higher HAG_DEM on the
        // destination, is flagged; matching workstations give no incompatibility (null).
        [Fact]
        public void The_workstation_move_check_flags_the_configurations_that_differ()
        {
            var manager = (AgiFileManager)FormatterServices.GetUninitializedObject(typeof(AgiFileManager));
            var parameters = new WsParamGetter();
            typeof(AgiFileManager).GetField("wsParamGetter", Private).SetValue(manager, parameters);
            void Set(int ws, int uboff, int offcuts, bool bizLen)
            {
                parameters.AddMiscParameterValue(ws, "HASUBOFF", uboff);
                parameters.AddMiscParameterValue(ws, "HAG_DEM", offcuts);
                parameters.AddMiscParameterValue(ws, "BIZLENMT", bizLen);
            }
            Set(1, 0, 1, true);
            Set(2, 0, 2, true);
            Set(3, 1, 2, true);
            Set(4, 0, 1, true);

            Assert.Null(manager.CheckWsConfig(1, "WS1", 2, "WS2"));
            Assert.NotNull(manager.CheckWsConfig(1, "WS1", 3, "WS3"));
            Assert.NotNull(manager.CheckWsConfig(1, "WS1", 4, "WS4"));
        }
    }
}
