using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Tbl_Histo_Det;
using ValvoNia.Base;
using ValvoNia.UI;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class FormStandardManagerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // A standard screen without a search panel: it reads its record when it opens and registers its table for saving.
        private sealed class RecordScreenManager : FormStandardManager<FormStandard>
        {
            public Tbl_Histo_Det_Table Table;
            public int Opened, Shown, Cancelled;

            protected override void Open(string Key)
            {
                Opened++;
                var dt = new SP_DataTable(Tbl_Histo_Det_Table.Name) { ConnectionObject = new ConnectionMsSql() };
                dt.Columns.Add(Tbl_Histo_Det_Table.THD_FIELD, typeof(string));
                dt.Rows.Add("PCE_QTE");
                dt.AcceptChanges();
                Table = new Tbl_Histo_Det_Table(dt);
            }

            protected override void AfterOpenAndNew() => SpDatabase.Add(Table);

            protected override void FormVisible() => Shown++;

            protected override void Cancel() => Cancelled++;

            public void CancelChanges() => Action_Cancel();
        }

        // FormStandard cannot be created under Mono (its background workers ask user32 for the active window), and the
        // manager's constructor makes its form before anything else: the screen is made as a plain user control holding
        // the key boxes, panels, buttons and error provider that opening and cancelling use, and the manager with the parts
        // its constructor makes (its database context, the thread helper, the read-only switch of the main panel), loading
        // on the calling thread, the keys enabled as InitForm leaves them.
        private static (RecordScreenManager, FormStandard) Screen()
        {
            var form = (FormStandard)FormatterServices.GetUninitializedObject(typeof(FormStandard));
            typeof(UserControl).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            form.Name = "FormRecord";
            form.ecCle0 = new DBSearchTextBox();
            form.ecCle1 = new DBSearchTextBox();
            form.pnlRecherche = new PanelEx { Visible = false };
            form.pnlPrincipal = new PanelEx { Visible = false };
            form.Controls.AddRange(new Control[] { form.ecCle0, form.ecCle1, form.pnlRecherche, form.pnlPrincipal });
            form.tsButtonBar = new Bar();
            form.tsBtnNew = new ButtonItem();
            form.tsBtnSave = new ButtonItem();
            form.tsBtnCancel = new ButtonItem();
            form.tsBtnDelete = new ButtonItem();
            form.tsBtnPrint = new ButtonItem();
            typeof(FormStandard).GetField("errorProviderForm", Private).SetValue(form, new ElnoRa.ErrorProvider());

            var manager = (RecordScreenManager)FormatterServices.GetUninitializedObject(typeof(RecordScreenManager));
            Base("form").SetValue(manager, form);
            Base("SpDatabase").SetValue(manager, new SP_Database());
            Base("threading").SetValue(manager, new MultiThreading(form));
            Base("_controlReadOnlyManager").SetValue(manager, new ControlReadOnlyManager(form.pnlPrincipal));
            Base("m_iModificationBulk").SetValue(manager, 50);
            Base("threadLoadingEnabled").SetValue(manager, false);
            Base("keysEnabled").SetValue(manager, true);
            manager.SetDroits(new Function { bCreation = true, bModification = true, bDelete = true });
            return (manager, form);
        }

        private static FieldInfo Base(string name)
        {
            for (Type type = typeof(RecordScreenManager); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Private | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field;
            }
            throw new MissingFieldException(name);
        }

        // Shown, the screen reads its record at once (no search panel) and shows it with the keys locked; a change to the
        // record is then cancelled: the table has its value back and save and cancel are off.
        [Fact]
        public void A_standard_screen_opens_its_record_and_a_cancel_gives_its_data_back()
        {
            var (manager, form) = Screen();

            typeof(FormStandardManager<FormStandard>).GetMethod("Form_Load", Private).Invoke(manager, new object[] { form, EventArgs.Empty });

            Assert.Equal(1, manager.Opened);
            Assert.Equal(1, manager.Shown);
            Assert.True(form.pnlPrincipal.Visible);
            Assert.False(form.ecCle0.Enabled);
            Assert.True(form.tsBtnDelete.Enabled);

            manager.Table.GetFirst().DataRow[Tbl_Histo_Det_Table.THD_FIELD] = "PCE_NAME";
            form.tsBtnSave.Enabled = true;
            form.tsBtnCancel.Enabled = true;

            manager.CancelChanges();

            Assert.Equal("PCE_QTE", manager.Table.GetFirst().DataRow[Tbl_Histo_Det_Table.THD_FIELD]);
            Assert.Equal(1, manager.Cancelled);
            Assert.False(form.tsBtnSave.Enabled);
            Assert.False(form.tsBtnCancel.Enabled);
        }
    }
}
