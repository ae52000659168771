using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Forms;
using NormeLin.Plm.WSPARAM;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The bar-lengths question (a remnant must be shorter than its bar, and the bar no shorter than the workstation's
    /// minimum) and the masked grid cell (edited through its editing control with the column's mask). The question's
    /// manager runs without its constructor, which needs the main window (052's MultiThreading calls user32 under
    /// Mono), on the real form.
    /// </summary>
    public class BarLengthsAndMaskedCellTests
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

        // The length box's setter stores the value and then names its changed properties through hidden strings (which
        // throw here), so the entered value is stored as the setter stores it.
        private static void Enter(ElnoRa.TexteBoxMesure box, double value)
        {
            typeof(ElnoRa.TexteBoxMesure).GetField("currentValue", Any).SetValue(box, value);
        }

        [Fact]
        public void The_bar_lengths_question_refuses_a_remnant_as_long_as_the_bar()
        {
            var manager = (FormAskBarLengthsManager)FormatterServices.GetUninitializedObject(typeof(FormAskBarLengthsManager));
            var form = new FormAskBarLengths();
            typeof(Jalvavel.Forms.ObjectManager<FormAskBarLengths>).GetField("form", Any).SetValue(manager, form);
            MethodInfo ok = typeof(FormAskBarLengthsManager).GetMethod("BtnOk_Click", Any);

            Enter(form.tbmBarLength, 6000);
            Enter(form.tbmRemnantLength, 6000);
            ok.Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.True(form.errorProvider1.HasError);

            Enter(form.tbmRemnantLength, 500);
            ok.Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.False(form.errorProvider1.HasError);
        }

        [Fact]
        public void The_bar_lengths_question_refuses_a_bar_shorter_than_the_workstation_minimum()
        {
            var manager = (FormAskBarLengthsManager)FormatterServices.GetUninitializedObject(typeof(FormAskBarLengthsManager));
            var form = new FormAskBarLengths();
            typeof(Jalvavel.Forms.ObjectManager<FormAskBarLengths>).GetField("form", Any).SetValue(manager, form);
            var table = new DataTable();
            foreach (var column in new[] { "WS_ID", "WPL_NAM", "WPM_N" })
                table.Columns.Add(column, typeof(object));
            table.Rows.Add(3, "RESERVE BAR REMNANT LENGTH", 200);
            table.Rows.Add(3, "minimum_bar_length_for_nest", 3000);
            // The parameter table's constructor reads hidden strings, so its rows are set without it.
            var parameters = (WSPARAM_Table)FormatterServices.GetUninitializedObject(typeof(WSPARAM_Table));
            typeof(Collection<WSPARAM_Row>).GetField("items", Any).SetValue(parameters, new List<WSPARAM_Row> { new WSPARAM_Row(table.Rows[0]), new WSPARAM_Row(table.Rows[1]) });
            typeof(FormAskBarLengthsManager).GetField("_wsParamTable", Any).SetValue(manager, parameters);
            typeof(FormAskBarLengthsManager).GetField("_workstationId", Any).SetValue(manager, 3);
            MethodInfo ok = typeof(FormAskBarLengthsManager).GetMethod("BtnOk_Click", Any);

            Enter(form.tbmBarLength, 6000);
            Enter(form.tbmRemnantLength, 500);
            ok.Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.False(form.errorProvider1.HasError);

            Enter(form.tbmBarLength, 2000);
            ok.Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.True(form.errorProvider1.HasError);
        }

        [Fact]
        public void The_masked_cell_editor_shows_the_column_mask_and_hands_back_the_typed_value()
        {
            // What SpMaskedTextBoxCell.InitializeEditingControl sets; under Mono the grid hands the cell no editing control
            // while it initialises it, so the editor is filled here as the cell fills it.
            using var grid = new DataGridView();
            using var editor = new SpMaskedTextBoxEditingControl { EditingControlDataGridView = grid };
            editor.Mask = "[0-9][0-9]:[0-9][0-9]";
            editor.Prompt = "_";
            editor.EditingControlFormattedValue = "12:30";

            Assert.Equal("12:30", editor.Text);
            Assert.Equal("1230", editor.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Commit));
            Assert.True(editor.EditingControlValueChanged);
        }
    }
}
