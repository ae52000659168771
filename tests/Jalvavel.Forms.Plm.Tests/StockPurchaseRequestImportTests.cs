using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockPurchaseRequestImportTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The purchase-request import dialog (FormStockPurchaseRequestImportManager, which the order and price-enquiry
        // line lists open; its form's base window asks user32 for the active window, and its grid, bound in a form, stops
        // at 038's GenerateFilterMenu, which has no body, so the manager runs on a form holding the inner grid): a ticked
        // line joins the import selection only when production has not changed it; a changed line is unticked.
        [Fact]
        public void Only_lines_without_production_change_join_the_import_selection()
        {
            var unchanged = new PurchaseRequestDetailViewModel(new PurchaseRequestDetailDto { Id = 1, ProductionChange = PurchaseRequestDetailProductionChange.NoChanges }, ValvoNia.Base.Enums.Unite.Mm);
            var changed = new PurchaseRequestDetailViewModel(new PurchaseRequestDetailDto { Id = 2, ProductionChange = PurchaseRequestDetailProductionChange.Changed }, ValvoNia.Base.Enums.Unite.Mm);
            var inner = new SP_DataGridViewX { BindingContext = new BindingContext(), DataSource = new[] { unchanged, changed } };
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            var form = (FormStockPurchaseRequestImport)FormatterServices.GetUninitializedObject(typeof(FormStockPurchaseRequestImport));
            form.dgvPrqDetails = grid;
            var selection = new PurchaseRequestDetailViewModelList(-1, null, ValvoNia.Base.Enums.Unite.Mm);
            var manager = (FormStockPurchaseRequestImportManager)FormatterServices.GetUninitializedObject(typeof(FormStockPurchaseRequestImportManager));
            typeof(FormStockPurchaseRequestImportManager).GetField("selectedDetails", Private).SetValue(manager, selection);
            SetInherited(manager, "form", form);
            SetInherited(manager, "suspendEnableSaveButtons", true);
            MethodInfo lineTicked = typeof(FormStockPurchaseRequestImportManager).GetMethod("UpdateSelectionForDetailLine", Private);

            unchanged.Selected = true;
            changed.Selected = true;
            lineTicked.Invoke(manager, new object[] { 0 });
            lineTicked.Invoke(manager, new object[] { 1 });

            Assert.Equal(1, Assert.Single(selection).Id);
            Assert.False(changed.Selected);
        }

        private static void SetInherited(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Private | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
