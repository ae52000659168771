using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Forms.Plm.Ship.Search;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ShippingStatusAndScanningTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The shipment screen offers in its status list the shipment's status first, then where it may go:
        // a sent shipment may be marked delivered or taken back to pending.
        [Fact]
        public void Sent_shipment_may_be_marked_delivered_or_taken_back_to_pending()
        {
            var manager = FormatterServices.GetUninitializedObject(typeof(FormShipmentManager));

            var list = (List<PackageStatus>)typeof(FormShipmentManager).GetMethod("GetStatusList", Private)
                .Invoke(manager, new object[] { PackageStatus.Sent });

            Assert.Equal(new List<PackageStatus> { PackageStatus.Sent, PackageStatus.Delivered, PackageStatus.Pending }, list);
        }

        // The package screen offers a prepared package the checked status or a way back to pending.
        [Fact]
        public void Prepared_package_may_be_checked_or_taken_back_to_pending()
        {
            var manager = FormatterServices.GetUninitializedObject(typeof(FormPackageManager));

            var list = (List<PackageStatus>)typeof(FormPackageManager).GetMethod("GetProcessedPackageStatusList", Private)
                .Invoke(manager, new object[] { PackageStatus.Prepared });

            Assert.Equal(new List<PackageStatus> { PackageStatus.Prepared, PackageStatus.Checked, PackageStatus.Pending }, list);
        }

        // While a scanned code is processed the scanning dialog shows it and locks its OK, Cancel and input-mode
        // buttons; when it is done the box is cleared and the buttons are free again.
        [Fact]
        public void Scanning_dialog_locks_its_buttons_while_a_code_is_processed()
        {
            // The dialog's designer stops where its composition grid (SP_DataGridView) shows its tool bar (038's
            // SP_DataGridView.auy, whose body did not come): the form holds only the controls the manager reads.
            var form = (FormShpScanningBarCode)FormatterServices.GetUninitializedObject(typeof(FormShpScanningBarCode));
            form.tbxBarCode = new SPTextBox();
            form.btnBarCodeInput = new ButtonX { Checked = true };
            form.btnOk = new ButtonItem();
            form.btnCancel = new ButtonItem();
            var manager = (FormShpScanningBarCodeManager)FormatterServices.GetUninitializedObject(typeof(FormShpScanningBarCodeManager));
            typeof(FormShpScanningBarCodeManager).BaseType.BaseType.GetField("form", Private).SetValue(manager, form);

            typeof(FormShpScanningBarCodeManager).GetMethod("ShippingBarCodeInputManager_BeginProcessBarCode", Private).Invoke(manager, new object[] { "PCS42" });

            Assert.Equal("PCS42", form.tbxBarCode.Text);
            Assert.False(form.btnOk.Enabled);
            Assert.False(form.btnCancel.Enabled);
            Assert.False(form.btnBarCodeInput.Enabled);

            typeof(FormShpScanningBarCodeManager).GetMethod("ShippingBarCodeInputManager_EndProcessBarCode", Private).Invoke(manager, new object[] { "PCS42" });

            Assert.Equal(string.Empty, form.tbxBarCode.Text);
            Assert.True(form.btnOk.Enabled);
            Assert.True(form.btnCancel.Enabled);
            Assert.True(form.btnBarCodeInput.Enabled);
        }
        // The shipping search hands the caller the ids of the picked result row that the row holds (here a package
        // of a shipment); the others stay 0. The dialog is then hidden.
        [Fact]
        public void Search_hands_the_picked_rows_ids_to_the_caller()
        {
            var table = new DataTable();
            table.Columns.Add("PKG_ID", typeof(int));
            table.Columns.Add("SHP_ID", typeof(int));
            table.Rows.Add(12, 34);
            var inner = new SP_DataGridViewX { BindingContext = new BindingContext(), AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            inner.Columns.Add(new DataGridViewTextBoxColumn());
            inner.DataSource = new List<NormeLin.Row> { new NormeLin.Row(table.Rows[0]) };
            inner.CurrentCell = inner.Rows[0].Cells[0];
            inner.Rows[0].Selected = true;
            // The form's designer stops where its grid shows its tool bar (038's SP_DataGridView.auy, no body), and a built
            // grid bound in a form stops at its filter menu (GenerateFilterMenu, no body): an unbuilt one around its inner
            // grid, on a form built by its base constructor alone.
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            var form = (FormPackagingSearch)FormatterServices.GetUninitializedObject(typeof(FormPackagingSearch));
            typeof(FormPackagingSearch).BaseType.GetConstructor(Type.EmptyTypes).Invoke(form, null);
            form.dgvResults = grid;
            PackagingSearchResultArgs picked = null;
            var manager = (FormPackagingSearchManager)FormatterServices.GetUninitializedObject(typeof(FormPackagingSearchManager));
            typeof(FormPackagingSearchManager).BaseType.BaseType.GetField("form", Private).SetValue(manager, form);
            typeof(FormPackagingSearchManager).GetField("_selectResultAction", Private).SetValue(manager, (Action<PackagingSearchResultArgs>)(r => picked = r));

            typeof(FormPackagingSearchManager).GetMethod("_btnGoto_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.Equal(12, picked.PKG_ID);
            Assert.Equal(34, picked.SHP_ID);
            Assert.Equal(0, picked.COM_ID);
            Assert.False(form.Visible);
        }
    }
}
