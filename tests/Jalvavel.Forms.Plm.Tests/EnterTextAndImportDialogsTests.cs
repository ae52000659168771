using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Forms.Plm.Import;
using NormeLin.Plm.Import.Bridador_Project;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class EnterTextAndImportDialogsTests
    {
        private static void Type(Form form, string keys)
        {
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char c in keys)
                onKeyPress.Invoke(form, new object[] { new KeyPressEventArgs(c) });
        }

        // The text-entry dialog (as the traceability screen opens it): a scanned action code "OK", framed by '*', closes
        // it with OK and leaves the text box as it was.
        [Fact]
        public void Scanned_ok_action_code_validates_the_text_entry()
        {
            var manager = new FormEnterTextGenericManager("Trace", "Trace", "A1", 60);
            manager.Load();
            var form = (FormEnterTextGeneric)manager.GetForm();

            Type(form, "*ACTOK*");

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("A1", manager.EnteredText);
        }

        // A scanned code that is no action (a part code) goes into the text box, and the dialog stays open.
        [Fact]
        public void Scanned_part_code_is_entered_as_text()
        {
            var manager = new FormEnterTextGenericManager("Trace", "Trace", "A1", 60);
            manager.Load();
            var form = (FormEnterTextGeneric)manager.GetForm();

            Type(form, "*PCE12*");

            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.Equal("PCE12", manager.EnteredText);
        }

        // The revision selection dialog (as the import manager opens it): it lists the updated projects, "all" ticks every
        // one and "invert" clears them again; OK with no project ticked closes as cancelled, saving nothing.
        [Fact]
        public void Revision_dialog_ok_with_no_ticked_project_cancels()
        {
            var table = new Bridador_Project_Table(new NormeLin.SP_DataTable());
            using (var manager = new FormSelectRevisionManager(table, new List<string> { "P1", "P2" }))
            {
                manager.Load();
                FormSelectRevision form = manager.Form;
                typeof(Form).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });

                form.btnAllRevision.RaiseClick();
                Assert.Equal(2, form.tvSelect.Nodes.Count);
                foreach (RevisionCheckNode node in form.tvSelect.Nodes)
                    Assert.True(node.IsCheck());

                form.btnInversRevision.RaiseClick();
                form.btnOK.RaiseClick();

                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }
    }
}
