using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NormeLin.Base.Contact;
using NormeLin.Base.Country;
using NormeLin.Base.Customer;
using NormeLin.Base.Customer_Address;
using NormeLin.Base.Address;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;
using NormeLin.Base.DocLink;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.Data;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Manage the view form for the standard table.
    /// </summary>
    public class FormCustomerManager : FormStandardManager<FormCustomer>
    {
        #region Variable Members

        private Country_Table countryTable;
        private Customer_Table customerTable;
        private Customer_Row customerRow;
        private Customer_Address_Table customerAddressTable;
        private Address_Table addressTable;
        private DocLink_Table docLinkTable;
        private Contact_Table contactTable;
        
        
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the FormCustomerManager class.
        /// </summary>
        public FormCustomerManager()
        {
            // Set field(s).
            ChampObligatoire(this.Form.tbCLI_NAM);

            // Set field(s).
            LockStandard = new LockStandard(this.Name, CBase_Name.customer);

            //
            this.Form.addressEditor.CountryCreationType = typeof(FormCountryManager);
            this.Form.addressEditor.AddressTypeCreationType = typeof(FormAddressTypeManager);
        }

        #endregion

        #region Standard Form Handlers

        /// <summary>
        /// Handle the New event.
        /// </summary>
        /// <param name="nom">The name to create for.</param>
        protected override void New(string nom)
        {
            // Store current values in table.
            customerTable = Customer_Factory.GetById(-1);

            // Id -1 loads an empty table that only supplies the schema for the new row; the
            // related tables below use the same -1 for the same reason.
            customerRow = new Customer_Row( (System.Data.DataTable)customerTable.GetTable());

            // Load the related tables
            customerAddressTable = Customer_Address_Factory.GetByCliId(-1, null);
            addressTable = Address_Factory.GetCustomerAddress(-1);

            // Cut the name to the allowed length
            if (nom != null && nom.Length > customerTable.CLI_NAM_LENGTH)
            {
                nom = nom.Substring(0, customerTable.CLI_NAM_LENGTH);
            }
            customerRow.CLI_NAM = nom;

            //
            customerTable.NewRow(customerRow);

            //
            contactTable = Contact_Factory.GetByCliId(-1);
        }

        /// <summary>
        /// Handle the Open event.
        /// </summary>
        /// <param name="key">The item to open.</param>
        protected override void Open(string key)
        {
            // Store current values in table.
            customerTable = Customer_Factory.GetById(Convert.ToInt32(key));

            // Retrieve data
            // Switch to the current row.
            customerRow = customerTable.GetFirst();

            // Load all other loaded related tables
            addressTable = Address_Factory.GetCustomerAddress(Convert.ToInt32(key));
            customerAddressTable = Customer_Address_Factory.GetByCliId(Convert.ToInt32(key), null);
            contactTable = Contact_Factory.GetByCliId(Convert.ToInt32(key));

            // The lock key is the customer id; a new record has none yet and gets it in AfterSave.
            LockStandard.Key = LockKey.Key(customerRow.CLI_ID.ToString());
        }

        /// <summary>
        /// Handle After the generic event.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Bind some combobox for lookup values.
            countryTable = Country_Factory.GetAll();

            // Bind controls.
            this.Form.tbCLI_ID1.MaxLength = 31;
            this.Form.tbCLI_ID2.MaxLength = 31;
            this.Form.tbCLI_VAT.MaxLength = 31;
            this.Form.tbCLI_DES.MaxLength = 31;
            this.Form.tbCLI_NAM.MaxLength = 64;
            this.Form.tbCLI_COD.MaxLength = 15;

            //
            customerAddressTable.AddressTable = addressTable;

            // Bind controls.
            this.Form.bsCustomerRow.DataSource = customerRow;

            //
            SpDatabase.Add(customerTable);
            // All three tables join the same database context so they are saved and cancelled
            // together.
            SpDatabase.Add(addressTable);
            SpDatabase.Add(customerAddressTable);

            //
            SpDatabase.AddDependency(customerAddressTable, new[] { CBase_Name.customer_id }, customerTable, new[] { CBase_Name.customer_id }, "");
            SpDatabase.AddDependency(customerAddressTable, new[] { CBase_Name.address_id }, addressTable, new[] { CBase_Name.address_id }, "");

            //
            customerAddressTable.ListChanged += HandleAddressTables;

            //
            customerAddressTable.AddingNew += HandleAdress;
            customerAddressTable.AllowNew = true;

            // Bind controls for address.
            this.Form.addressEditor.DataSource = customerAddressTable;

            //
            if (contactTable != null)
            {
                SpDatabase.Add(contactTable);
                SpDatabase.AddDependency(contactTable, new[] { CBase_Name.customer_id }, customerTable, new[] { CBase_Name.customer_id }, "");

                contactTable.ListChanged += HandleContactsListChanged;
                contactTable.AddingNew += HandleContacts;
                contactTable.AllowNew = true;

                // Display the columns
                this.Form.contactEditor.DataSource = contactTable;
            }
            else
            {
                this.Form.contactEditor.Enabled = false;
            }
        }

        /// <summary>
        /// Handle Delete event.
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            // delete customer
            customerTable.DeleteRowCourant();
            
            // Delete other data
            customerAddressTable.Delete(false);
            
            //
            addressTable.Delete(false);

            //contact
            if (contactTable != null)
            {
                contactTable.Delete(false);
            }
        }

        /// <summary>
        /// Handle FormVisible event.
        /// </summary>
        protected override void FormVisible()
        {
            // First set the requested TabItem
            this.Form.tsCustomer.SelectedTab = this.Form.tiInfo;

            // The attachments tab is shown only when electronic document management is enabled.
            this.Form.tiAttachements.Visible = Param.ElectronicDocumentManagement;

            // Focus on the Name control
            this.Form.tbCLI_NAM.Focus();
        }

        #endregion

        #region Generic Form Handler

        /// <summary>
        /// Method AfterSave.
        /// </summary>
        protected override void AfterSave()
        {
            // A created row gets its lock key once saved
            if (bEnCreation)
            {
                // Only a record created in this session needs the key here; an opened record got
                // it in Open.
                LockStandard.Key = LockKey.Key(customerRow.CLI_ID.ToString());
            }
        }

        /// <summary>
        /// Method BeforeClose.
        /// </summary>
        protected override void BeforeClose()
        {
            // the address table can be null for a new record and doesn't need to be unbound
            if (customerAddressTable != null)
            {
                customerAddressTable.AddingNew -= HandleAdress;
                customerAddressTable.ListChanged -= HandleAddressTables;
            }

            //
            if (contactTable != null)
            {
                // Remove events
                contactTable.AddingNew -= HandleContacts;
                contactTable.ListChanged -= HandleContactsListChanged;
            }

            // Unsubscribe to source event
            docLinkTable?.ClearSourceRowPropertyChangedEvent();

            // Display Retour Informations (only when saving row)
            if (customerRow != null)
            {
                // The row is neither new nor detached
                if (customerRow.State != DataRowState.Added && customerRow.State != DataRowState.Detached)
                {
                    // Set the retour info
                    Retour = new FormRetour(customerRow.CLI_ID.ToString(), customerRow.CLI_NAM.ToString());
                }
            }

            //
            base.BeforeClose();
        }
        
        /// <summary>
        /// Handle BeforeCancelNew event.
        /// </summary>
        protected override void BeforeCancelNew()
        {
            // If added, this row will be removed when close is called.

            // Refresh the database
            if (this.contactTable != null)
            {
                // Cancelling a new record clears the unsaved related rows; the customer row itself
                // is removed on close.
                contactTable.Delete(false);
            }

            //
            customerAddressTable.Delete(false);

            //
            addressTable.Delete(false);

            //
            base.BeforeCancelNew();
        }

        /// <summary>
        /// Method AfterCancelNew
        /// </summary>
        protected override void AfterCancelNew()
        {
            if (docLinkTable != null)
            {
                docLinkTable.ClearSourceRowPropertyChangedEvent();
            }

            base.AfterCancelNew();
        }

        /// <summary>
        /// Handle Cancel event.
        /// </summary>
        protected override void Cancel()
        {
            // Refresh data if row have been delete (new row moved to existing row)
            if (customerRow.State == DataRowState.Detached)
            {
                // Switch to the current row.
                customerRow = customerTable.GetFirst();

                //
                this.Form.bsCustomerRow.DataSource = customerRow;
            }

            // Drop the loaded documents
            if (docLinkTable != null)
            {
                // The loaded documents are dropped so a cancel does not keep unsaved document
                // changes; they are reloaded at once only if their tab is showing, otherwise on
                // the next tab visit.
                docLinkTable.ListChanged -= HandleDocumentListChanged;
                SpDatabase.Remove(docLinkTable);
                docLinkTable = null;
            }

            // Reload the documents if their tab is displayed
            if (this.Form.tsCustomer.SelectedTab == this.Form.tiAttachements)
            {
                TimVessel_DFPageChange();
            }
        }

        #endregion

        #region Private/Internal methods and Eventhandlers

        /// <summary>
        /// Handle HandleEvents event.
        /// </summary>
        protected override void HandleEvents()
        {
            //
            base.HandleEvents();
            
            // used to refresh the documents view when the tab change
            this.Form.tsCustomer.SelectedTabChanged += TimVessel_SelectedTabChanged;
        }

        /// <summary>
        /// Handle UnhandleEvents event.
        /// </summary>
        protected override void UnhandleEvents()
        {
            //
            base.UnhandleEvents();

            // remove the events attached to tables
            this.Form.tsCustomer.SelectedTabChanged -= TimVessel_SelectedTabChanged;
            if (docLinkTable != null)
            {
                this.docLinkTable.ListChanged -= HandleDocumentListChanged;
            }
        }

        /// <summary>
        /// Handle the SelectedTabChanged event.
        /// </summary>
        private void TimVessel_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            // load the documents when their tab is selected
            if (e.NewTab == this.form.tiAttachements)
            {
                TimVessel_DFPageChange();
            }
        }
        
        /// <summary>
        /// Builds each new address line as a pair: an address row and the customer link row that
        /// points to it.
        /// </summary>
        private void HandleAdress(object d, AddingNewEventArgs e)
        {
            // Create the address row
            Address_Row adr = new Address_Row((DataTable)addressTable.GetTable());

            //
            addressTable.NewRow(adr);

            // Create the row
            Customer_Address_Row wRow = new Customer_Address_Row((DataTable)customerAddressTable.GetTable());

            // Store relation
            wRow.ADR_ID = adr.ADR_ID;
            // For a new customer this is the id of the unsaved row, so the link depends on the
            // customer_id dependency registered in AfterOpenAndNew to follow the saved id.
            wRow.CLI_ID = customerRow.CLI_ID;

            //
            wRow.CUAD_NAM= string.Empty;

            // The link keeps its address row so a later delete can find and remove that address
            // too.
            wRow.SetAddressRow(adr);

            //
            customerAddressTable.NewRow(wRow, false);

            //Attach to new object
            e.NewObject = wRow;
        }

        private void HandleAddressTables(object sender, ListChangedEventArgs e)
        {
            // Delete the remote row
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Delete the exist row
                Address_Row r = (Address_Row)((Customer_Address_Row)customerAddressTable.RemovedItem).GetAddressRow();
                if (r != null)
                {
                    // Remove the row : this way if we cancel the modification, the row were not removed from db
                    addressTable.Remove(r);
                }
            }
        }
        /// <summary>
        /// Handle HandleContacts event.
        /// </summary>
        private void HandleContacts(object d, AddingNewEventArgs e)
        {
            // Create the row
            Contact_Row wRow = new Contact_Row((DataTable)contactTable.GetTable());

            // Store relation
            wRow.CLI_ID = customerRow.CLI_ID;

            //
            contactTable.NewRow(wRow, false);

            // Attach to new object
            e.NewObject = wRow;
        }

        private void HandleContactsListChanged(object d, ListChangedEventArgs e)
        {
            //
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // We need to remove the item manually from the datasource
                if (contactTable.RemovedItem != null)
                {
                    // The deleted contact is taken out of the table by hand; the list change alone
                    // does not remove it from the data source.
                    contactTable.Remove(contactTable.RemovedItem);
                }
            }
        }
        /// <summary>
        /// Handle TimVessel_DFPageChange event : load datatable when tab is visible
        /// </summary>
        private void TimVessel_DFPageChange()
        {
            // Verify is we need to refresh the table, to avoid reloading for every tab click
            if (this.docLinkTable == null || this.docLinkTable.ColKey1.ToInt32(0) != this.customerRow.CLI_ID.ToInt32(0))
            {
                // Unbind current table if needed
                if (this.docLinkTable != null)
                {
                    // The old table is detached from its event and the database before the
                    // replacement is loaded, so it is neither saved nor flagged twice.
                    this.docLinkTable.ListChanged -= HandleDocumentListChanged;
                    this.SpDatabase.Remove(this.docLinkTable);
                }

                // Load the row needed for the tabPage
                this.docLinkTable = DocLink_Factory.GetForEntity(
                    this.bEnCreation ? this.customerRow : null,
                    this.bEnCreation ?
                    new System.Collections.Generic.Dictionary<string, string>()
                    {
                    {
                        CBase_Name.sTab_nam,
                        CP_Name.sTable_Customer
                    }
                    }
                    :
                    null,
                    CP_Name.request_document_customer_id,
                    customerRow.CLI_ID.ToInt32(0));

                // Link this datatable to the current spDatabase
                this.SpDatabase.Add(this.docLinkTable);

                // Bind the default table
                this.form.dlAttachements.SpDatabase = this.SpDatabase;

                // 
                this.form.dlAttachements.DocLinkTable = this.docLinkTable;

                // Owner control
                this.docLinkTable.ListChanged += HandleDocumentListChanged;

            }
        }

        /// <summary>
        /// Handle DocumentListChanged event.
        /// </summary>
        private void HandleDocumentListChanged(object sender, ListChangedEventArgs e)
        {
            // Handle several cases.
            switch (e.ListChangedType)
            {
                // Added doc flag
                case ListChangedType.ItemAdded:
                    // The flag is written only when it changes, so adding a document to a customer
                    // already flagged does not touch the row again.
                    if (customerRow.CLI_DOC_FLG.ToInt32(0) != 1)
                    {
                        // Indicate doc
                        this.customerRow.CLI_DOC_FLG = 1;
                    }
                    break;
                // Some file were just deleted.
                case ListChangedType.ItemDeleted:
                    // The flag is cleared only when the last document is gone; deleting one of
                    // several leaves it at 1.
                    if (this.docLinkTable.Count == 0)
                    {
                        if (customerRow.CLI_DOC_FLG.ToInt32(0) != 0)
                        {
                            // Indicate non doc
                            this.customerRow.CLI_DOC_FLG = 0;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
