using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.WorkshopAssistant.Forms;
using NormeLin.Plm.Production;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The list of recently exported bars whose labels the operator reprints: OK is enabled while a bar is ticked,
    /// and OK hands back the ticked rows in list order. The form's designer reads hidden strings and the list is read
    /// from the database on show, so the manager runs on the form's list and buttons, with the rows its show adds.
    /// </summary>
    public class ExportedLabelListTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, Private | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
            }
        }

        [Fact]
        public void Ok_is_enabled_while_a_bar_is_ticked_and_hands_back_the_ticked_rows()
        {
            var form = (FormPrintExportedLabel)FormatterServices.GetUninitializedObject(typeof(FormPrintExportedLabel));
            form.tvProcessingBarList = new AdvTree();
            form.btnCheckAll = new ButtonX();
            form.btnUncheckAll = new ButtonX();
            Set(form, "btnOk", new ButtonX());
            var manager = (FormPrintExportedLabelManager)FormatterServices.GetUninitializedObject(typeof(FormPrintExportedLabelManager));
            Set(manager, "form", form);

            // As the show adds the rows: one node per exported bar, the row on its Tag.
            var changed = typeof(FormPrintExportedLabelManager).GetMethod("ProcessingBarNode_CheckedValueChanged", Private);
            var rows = new Processing_Cnc_Row[3];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = (Processing_Cnc_Row)FormatterServices.GetUninitializedObject(typeof(Processing_Cnc_Row));
                var node = new ProcessingBarNode(i + 1, "MEF" + i, "N" + i, "B" + i, DateTime.Today);
                node.CheckedValueChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), manager, changed);
                node.Tag = rows[i];
                form.tvProcessingBarList.Nodes.Add(node);
            }

            typeof(FormPrintExportedLabelManager).GetMethod("btnCheckAll_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.True(form.BtnOk.Enabled);
            typeof(FormPrintExportedLabelManager).GetMethod("btnUncheckAll_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.False(form.BtnOk.Enabled);

            ((ProcessingBarNode)form.tvProcessingBarList.Nodes[2]).CheckedValue = true;
            ((ProcessingBarNode)form.tvProcessingBarList.Nodes[0]).CheckedValue = true;
            Assert.True(form.BtnOk.Enabled);
            typeof(FormPrintExportedLabelManager).GetMethod("btnOk_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.Equal(new[] { rows[0], rows[2] }, manager.SelectedProcessingCnc);
        }
    }
}
