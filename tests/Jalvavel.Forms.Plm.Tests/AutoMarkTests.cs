using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AutoMarkTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The auto-mark option screens (the action dialog and the company screen) bind the company's stored options to
        // their editor AutoMarkOptionsControl through AutoMarkOptionsBindable. The editor reads the text back into
        // options, its rule editor shows the set of the tab selected (the general set, then the master-part set when its
        // tab is chosen), and an edit comes back in the text the screens save.
        [Fact]
        public void Auto_mark_editor_shows_the_set_of_the_tab_and_gives_back_the_edit()
        {
            var stored = new AutoMarkOptions { PartTypeConfiguration = true };
            stored.AllPart.Separator = "-";
            stored.MasterPart.Separator = "/";
            AutoMarkTypeOptionsControl rules;
            SuperTabStrip tabs;
            var editor = Editor(out rules, out tabs);

            editor.AutoMarkOptionsBindable = AutoMarkOptions.Serialize(stored);
            Assert.Equal("-", rules.AutoMarkTypeOptions.Separator);

            tabs.SelectedTab = (BaseItem)Field(editor, "stiMasterPart");
            Assert.Same(editor.AutoMarkOptions.MasterPart, rules.AutoMarkTypeOptions);
            Assert.Equal("/", rules.AutoMarkTypeOptions.Separator);

            rules.AutoMarkTypeOptions.Separator = "_";
            var saved = AutoMarkOptions.Deserialize(editor.AutoMarkOptionsBindable);
            Assert.Equal("_", saved.MasterPart.Separator);
            Assert.Equal("-", saved.AllPart.Separator);
            Assert.True(saved.PartTypeConfiguration);
        }

        // The company screen makes the editor read-only under a read-only lock: only the rule editor is turned off.
        [Fact]
        public void Read_only_auto_mark_editor_turns_off_only_the_rule_editor()
        {
            AutoMarkTypeOptionsControl rules;
            SuperTabStrip tabs;
            var editor = Editor(out rules, out tabs);

            editor.SetReadOnly();

            Assert.False(rules.Enabled);
            Assert.True(tabs.Enabled);
        }

        // The editor with its tabs and rule editor, built without their designers: the rule editor's name list derives
        // from 038's EnumItemSelectorControl, whose constructor reads 038's resources under hidden names.
        private static AutoMarkOptionsControl Editor(out AutoMarkTypeOptionsControl rules, out SuperTabStrip tabs)
        {
            var editor = (AutoMarkOptionsControl)FormatterServices.GetUninitializedObject(typeof(AutoMarkOptionsControl));
            tabs = new SuperTabStrip();
            var all = new SuperTabItem();
            var master = new SuperTabItem();
            tabs.Tabs.AddRange(new BaseItem[] { all, master, new SuperTabItem(), new SuperTabItem(), new SuperTabItem() });
            tabs.SelectedTab = all;
            SetField(editor, "superTabStrip1", tabs);
            SetField(editor, "stiAllPart", all);
            SetField(editor, "stiMasterPart", master);
            SetField(editor, "stiFinishedPart", tabs.Tabs[2]);
            SetField(editor, "stiSubAssenblyPart", tabs.Tabs[3]);
            SetField(editor, "stiOtherPart", tabs.Tabs[4]);
            SetField(editor, "pakAutoMarkOptions", new BindingSource());
            rules = (AutoMarkTypeOptionsControl)FormatterServices.GetUninitializedObject(typeof(AutoMarkTypeOptionsControl));
            SetField(rules, "bsAutoMarkTypeOptions", new BindingSource());
            SetField(rules, "lblPrefix", new ElnoRa.SPTextBox());
            SetField(rules, "lblSeparator", new LabelX());
            SetField(editor, "autoMarkTypeOptionsControl", rules);
            var onTab = typeof(AutoMarkOptionsControl).GetMethod("superTabStrip1_SelectedTabChanged", Private);
            tabs.SelectedTabChanged += (EventHandler<SuperTabStripSelectedTabChangedEventArgs>)Delegate.CreateDelegate(
                typeof(EventHandler<SuperTabStripSelectedTabChangedEventArgs>), editor, onTab);
            return editor;
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Private).GetValue(owner);
        }

        private static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, Private).SetValue(owner, value);
        }
    }
}
