using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NormeLin.Plm.WsPath;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SelectTemplateTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The template dialog's manager fills its lists from the database in its constructor: it is built without it,
        // on its real form. On the connection tab, Enter confirms only once a connection is selected, and the chosen
        // stream holds that connection's file bytes.
        [Fact]
        public void Enter_confirms_a_selected_connection_and_hands_its_file_on()
        {
            var form = new SelectTemplateForm();
            var manager = (SelectTemplateFormManager)FormatterServices.GetUninitializedObject(typeof(SelectTemplateFormManager));
            Type type = typeof(SelectTemplateFormManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            var paths = new DataTable();
            paths.Columns.Add(WsPath_Base.WSPATH_FIL, typeof(byte[]));
            DataRow first = paths.Rows.Add(new object[] { new byte[] { 1, 2, 3 } });
            DataRow second = paths.Rows.Add(new object[] { new byte[] { 9 } });
            var itemFirst = new ListViewItem("A <-> B") { Tag = first };
            var itemSecond = new ListViewItem("A <-> C") { Tag = second };
            form.lvConnectionFileList.Items.Add(itemFirst);
            form.lvConnectionFileList.Items.Add(itemSecond);
            form.tabStrip1.SelectedTab = form.tiConnection;
            // Mono counts a list's selected items only once the list has its window.
            Assert.NotEqual(IntPtr.Zero, form.lvConnectionFileList.Handle);

            // Nothing selected: OK stays disabled and Enter does nothing.
            Invoke(manager, "HandleFormSelectedTabChanged", null, EventArgs.Empty);
            Invoke(manager, "HandleFormKeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.False(form.btnOk.Enabled);
            Assert.Null(manager.SelectedStream);

            itemSecond.Selected = true;
            Invoke(manager, "HandleFormSelectedTabChanged", null, EventArgs.Empty);
            Invoke(manager, "HandleFormKeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.True(form.btnOk.Enabled);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(new byte[] { 9 }, ((MemoryStream)manager.SelectedStream).ToArray());
        }

        private static void Invoke(SelectTemplateFormManager manager, string handler, object sender, EventArgs e)
        {
            typeof(SelectTemplateFormManager).GetMethod(handler, Private, null, new[] { typeof(object), e.GetType() }, null)
                .Invoke(manager, new object[] { sender, e });
        }
    }
}
