using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using Jalvavel.Forms.Plm.Analysis;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisAlarmsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The alarms/messages screen (the analysis main screen opens it; its standard form cannot be made under Mono, so
        // the manager is built uninitialized over the form's alarm/message buttons, its level tabs and save button).
        private static FormAlarmsAndMessagesManager Screen(bool alarms, bool messages, out FormAlarmsAndMessages form)
        {
            form = (FormAlarmsAndMessages)FormatterServices.GetUninitializedObject(typeof(FormAlarmsAndMessages));
            form.btnAlarms = new ButtonItem { Checked = alarms };
            form.btnMessages = new ButtonItem { Checked = messages };
            form.btnLevelWorkstation = (ButtonLevel)FormatterServices.GetUninitializedObject(typeof(ButtonLevel));
            form.btnLevelAlarmsAndMessages = (ButtonLevel)FormatterServices.GetUninitializedObject(typeof(ButtonLevel));
            form.tsBtnSave = new ButtonItem();
            var manager = (FormAlarmsAndMessagesManager)FormatterServices.GetUninitializedObject(typeof(FormAlarmsAndMessagesManager));
            Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        private static void Invoke(FormAlarmsAndMessagesManager manager, string name, params object[] args)
        {
            typeof(FormAlarmsAndMessagesManager).GetMethod(name, Private).Invoke(manager, args);
        }

        [Fact]
        public void The_only_kind_shown_cannot_be_hidden()
        {
            var manager = Screen(alarms: true, messages: false, out FormAlarmsAndMessages form);

            Invoke(manager, "btnAlarms_Click", null, EventArgs.Empty);
            Assert.True(form.btnAlarms.Checked);

            manager = Screen(alarms: false, messages: true, out form);
            Invoke(manager, "btnMessages_Click", null, EventArgs.Empty);
            Assert.True(form.btnMessages.Checked);
        }

        [Fact]
        public void The_level_cannot_change_while_changes_are_unsaved()
        {
            var manager = Screen(alarms: true, messages: true, out FormAlarmsAndMessages form);

            form.tsBtnSave.Enabled = true;
            var change = new SelectedTabChangingEventArgs(form.btnLevelWorkstation, form.btnLevelAlarmsAndMessages, false);
            Invoke(manager, "spTabStrip1_SelectedTabChanging", null, change);
            Assert.True(change.Cancel);

            form.tsBtnSave.Enabled = false;
            change = new SelectedTabChangingEventArgs(form.btnLevelWorkstation, form.btnLevelAlarmsAndMessages, false);
            Invoke(manager, "spTabStrip1_SelectedTabChanging", null, change);
            Assert.False(change.Cancel);
        }

        // The translation-import dialog that the screen's import button opens: the language chosen narrows the file
        // list to the files of that language (TradAlrImporter reads the language from the extension), "all" to every one.
        [Fact]
        public void The_language_chosen_narrows_the_import_files_to_its_extension()
        {
            var form = (FormTradAlrImport)FormatterServices.GetUninitializedObject(typeof(FormTradAlrImport));
            form.cbLang = new ElnoRa.SpComboBox();
            var files = new ElnoRa.FileSelectorControl();
            typeof(Jalvavel.Forms.Data.Link.FormBaseImport).GetField("fileSelector", Private).SetValue(form, files);
            var french = new DevComponents.Editors.ComboItem("French") { Value = "LANG_FRENCH" };
            var all = new DevComponents.Editors.ComboItem("All") { Value = "*" };
            form.cbLang.Items.Add(all);
            form.cbLang.Items.Add(french);
            var manager = (FormTradAlrImportManager)FormatterServices.GetUninitializedObject(typeof(FormTradAlrImportManager));
            Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            form.cbLang.SelectedItem = french;
            typeof(FormTradAlrImportManager).GetMethod("cbLang_SelectedIndexChanged", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.Equal("*.LANG_FRENCH", files.Filter);

            form.cbLang.SelectedItem = all;
            typeof(FormTradAlrImportManager).GetMethod("cbLang_SelectedIndexChanged", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.Equal("*.*", files.Filter);
        }
    }
}
