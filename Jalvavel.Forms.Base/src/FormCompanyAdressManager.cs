/*
 * Manages one company's addresses: on each open or new, it loads the current company's address
 * table and its company-address link table, registers both and a dependency between them with
 * SpDatabase, and binds the link table to the form's address editor. Adding a row in the editor
 * creates a paired address row and link row. Deleting a link row also removes its paired address
 * row.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin.Base.Address;
using NormeLin.Base.CompanyAddress;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Windows.Forms;
namespace Jalvavel.Forms.Base
{
    public sealed class FormCompanyAdressManager : FormStandardManager<FormCompanyAdress>
    {
        private CompanyAddress_Table companyAddressTable;
        private NormeLin.Base.Address.Address_Table addressTable;
        public FormCompanyAdressManager()
        {
            base.Form.addressEditor.AddressTypeCreationType = typeof(FormAddressTypeManager);
            // The lock key is set later, in AfterOpenAndNew.
            LockStandard = new LockStandard(base.Name, (global::bl.bfi(26809)));
            base.DisableBtnDelete = true;
        }
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            LockStandard.Key = LockKey.Key();
            addressTable = NormeLin.Base.Address.Address_Factory.GetCurrentCompanyAddress();
            companyAddressTable = NormeLin.Base.CompanyAddress.CompanyAddress_Factory.GetCurrentCompany();
            // Links the address table to the company-address table so each link row can reach its
            // address row.
            companyAddressTable.AddressTable = addressTable;
            SpDatabase.Add(addressTable);
            SpDatabase.Add(companyAddressTable);
            // The dependency ties the two tables through the same column name on each side.
            SpDatabase.AddDependency(companyAddressTable, new string[] { (global::bl.bfi(26782)) }, addressTable, new string[] { (global::bl.bfi(26782)) }, "");
            // Handlers are attached before AllowNew and the DataSource binding, so rows the editor
            // adds go through CompanyAddressTable_AddingNew.
            companyAddressTable.ListChanged += new ListChangedEventHandler(CompanyAddressTable_ListChanged);
            companyAddressTable.AddingNew += new AddingNewEventHandler(CompanyAddressTable_AddingNew);
            companyAddressTable.AllowNew = true;
            base.Form.addressEditor.DataSource = companyAddressTable;
        }
        private void CompanyAddressTable_AddingNew(object sender, AddingNewEventArgs e)
        {
            NormeLin.Base.Address.Address_Row addressRow = new NormeLin.Base.Address.Address_Row(addressTable.GetTable());
            // The address row is added first so its ADR_ID exists to copy into the link row.
            addressTable.NewRow(addressRow);
            CompanyAddress_Row companyAddressRow = new CompanyAddress_Row(companyAddressTable.GetTable());
            companyAddressRow.ADR_ID = addressRow.ADR_ID;
            companyAddressRow.CPY_ID = (CurrentCompany.ID);
            companyAddressRow.CPA_NAM = (string.Empty);
            companyAddressRow.SetAddressRow(addressRow);
            companyAddressTable.NewRow(companyAddressRow, false);
            // Returning the row through NewObject makes the editor's list use this prepared row.
            e.NewObject = companyAddressRow;
        }
        private void CompanyAddressTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // RemovedItem supplies the deleted link row, whose paired address row is then
                // removed; a null address row is skipped.
                NormeLin.Base.Address.Address_Row addressRow = (NormeLin.Base.Address.Address_Row)companyAddressTable.RemovedItem.GetAddressRow();
                if (addressRow != null)
                {
                    addressTable.Remove(addressRow);
                }
            }
        }
        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);
        }
    }
}
