/*
 * Imports stock data from per-company source tables into the application's tables, one step per
 * checked box on a Windows Forms screen. The OK handler picks a key column, column numbers and a
 * filter for storage-code or location mode and stores them in instance fields. The steps pass
 * those fields, together with m_CleCommandes and the company ID, into formatted SQL templates.
 * Most steps count the target table, run one bulk statement, count again, report the difference on
 * the message panel, and then list the source records a follow-up query returns. Suppliers,
 * Orders, Trackings and StockArticle also build rows in memory and save them through an
 * SP_Database unit with key dependencies, and StockArticle can open a mapping dialog and uncheck
 * later steps, which changes the rest of the same run.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Address;
using NormeLin.Base.Address_Type;
using NormeLin.Base.Booking;
using NormeLin.Base.Certificate;
using NormeLin.Base.Contract;
using NormeLin.Base.Country;
using NormeLin.Base.DocLink;
using NormeLin.Base.Document;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Order;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Address;
using NormeLin.Base.PurchaseRequest;
using NormeLin.Base.StockArticle;
using NormeLin.Base.StockMovement;
using NormeLin.Base.Supplier;
using NormeLin.Base.Supplier_Address;
using NormeLin.Base.Tracking;
using NormeLin.MySQL;
using Jalvavel.Forms;
using ZalneBex.Enums.Stock;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;
using Path = System.IO.Path;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// Manages the stock import screen. It runs the selected import steps against the source tables
    /// identified by m_CleCommandes and appends progress, counts and unmatched records to the
    /// message panel.
    /// </summary>
    public class FormDataImportManager : FormManager<FormDataImport>
    {
        /// <summary>
        /// Set once in the constructor and passed into every SQL template in this class, often at
        /// several placeholder positions. It embeds CurrentCompany.ID as read at construction, so a
        /// company change afterwards does not reach the queries this manager builds.
        /// </summary>
        private string m_CleCommandes = string.Empty;
        /// <summary>
        /// This field and the three below start empty or zero and are assigned only in BtnOk_Click.
        /// Each step that formats them into SQL is called from there after that assignment, so a
        /// step called from anywhere else first would build its query with the empty values.
        /// </summary>
        private string m_filter = string.Empty;
        private string m_keyEntryFieldName = string.Empty;
        private int m_projectCol;
        private int m_quantityCol;
        /// <summary>
        /// Read only by StockArticle, which copies its server, database, user, password and port
        /// into the global MySQL configuration.
        /// </summary>
        private Options m_importOptions;

        public FormDataImportManager(Options importOptions)
        {
            // Stored as given. A null reference is not detected here and only fails when
            // StockArticle dereferences it.
            m_importOptions = importOptions;
            // The key is built from the database name with dots removed and the company ID, for
            // example "CLE_COMMANDES_plm01_3" for database "plm.01" and company 3. It is
            // substituted into every import query to name the per-company source area.
            m_CleCommandes = "CLE_COMMANDES_" + Variables.DatabaseName.Replace(".", "") + "_" + CurrentCompany.ID.ToString();

            // Storage-code mode is preselected, so a click on OK without touching the radio
            // buttons takes the STO_NAM branch.
            this.form.rbStorageCodes.Checked = true;
        }

        /// <summary>
        /// Runs the base translation first and then translates the window title itself through
        /// Traduction.TradWord.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        /// <summary>
        /// The base subscriptions are made before the button handlers. Each += here must be matched
        /// by a -= in UnhandleEvents, because a second subscription of BtnOk_Click would make one
        /// click run every checked step twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.form.btnCancel.Click += this.BtnCancel_Click;
            this.form.btnOk.Click += this.BtnOk_Click;
        }

        /// <summary>
        /// Removes exactly the two handlers added in HandleEvents. In C#, removing a handler that
        /// was never added has no effect, so the order of the two lines does not matter.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.form.btnOk.Click -= this.BtnOk_Click;
            this.form.btnCancel.Click -= this.BtnCancel_Click;
        }

        /// <summary>
        /// Runs on the UI thread, so the whole import blocks the window. Each step appends to
        /// pnlMessage and calls Refresh so that its messages appear while the work continues. The
        /// four mode fields must be assigned before any step runs, because StorageLocations, Stock
        /// and Bookings format them into their queries.
        /// </summary>
        private void BtnOk_Click(object o, EventArgs e)
        {
            // The two modes select different key columns and column numbers for the storage and
            // stock queries: storage codes use STO_NAM with 10, locations use LOC_NAM with 90.
            // Quantity and project share the same number in each mode.
            if(this.form.rbStorageCodes.Checked)
            {
                m_keyEntryFieldName = "STO_NAM";
                m_quantityCol = 10;
                // In location mode the filter is the same text as the key column, LOC_NAM. In
                // storage-code mode it comes from InterfaceVariables.m_Field_StorageCodeFilter.
                m_filter = InterfaceVariables.m_Field_StorageCodeFilter;
                m_projectCol = 10;
            }
            else
            {
                m_keyEntryFieldName = "LOC_NAM";
                m_quantityCol = 90;
                m_filter = "LOC_NAM";
                m_projectCol = 90;
            }

            // Every step appends with +=, so the panel is cleared once here and then holds only
            // the messages of this run, in the order the steps ran.
            this.form.pnlMessage.Text = null;

            // Steps run in this fixed order because later steps look up rows created by earlier
            // ones: articles before stock and bookings, suppliers before orders. Each step catches
            // its own exceptions, so a failing step does not stop the following ones.
            if (this.form.chbStockArticles.Checked == true) this.StockArticle();
            // Each condition reads its checkbox at the moment it is reached. Boxes that
            // StockArticle clears while it runs are therefore already unchecked here, and their
            // steps are skipped in the same click.
            if (this.form.chbSuppliers.Checked == true) this.Suppliers();
            if (this.form.chbStorageLocations.Checked == true) this.StorageLocations();
            if (this.form.chbPurchaseRequests.Checked == true) this.PurchaseRequests();
            if (this.form.chbOrders.Checked == true) this.Orders();
            if (this.form.chbTracking.Checked == true) this.Trackings();
            if (this.form.chbStock.Checked == true) this.Stock();
            if (this.form.chbBookings.Checked == true) this.Bookings();

            // All checkboxes are cleared after a run, so pressing OK again does nothing until
            // steps are reselected. This prevents an accidental second import.
            this.form.chbStockArticles.Checked = false;
            this.form.chbStorageLocations.Checked = false;
            this.form.chbStock.Checked = false;
            this.form.chbTracking.Checked = false;
            this.form.chbBookings.Checked = false;
            this.form.chbOrders.Checked = false;
            this.form.chbSuppliers.Checked = false;
            this.form.chbPurchaseRequests.Checked = false;
        }

        /// <summary>
        /// Only sets DialogResult. When the form is shown with ShowDialog, this closes it and
        /// returns Cancel to the caller. No import state is reset.
        /// </summary>
        private void BtnCancel_Click(object o, EventArgs e)
        {
            this.form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Works in three phases. First it reports the records returned by the supplier treatment
        /// query. Then it bulk-inserts suppliers from the source area and creates a delivery
        /// address for each source address row whose supplier exists and has no address of that
        /// name. It ends by listing the suppliers that a follow-up query reports as lacking a
        /// delivery address.
        /// </summary>
        private void Suppliers()
        {
            DbDataReader dr = null;

            Supplier_Table TAB_FO = null;

            int count = 0;
            int countBefore = 0;

            string sql = null;
            DbCommand cmd = null;

            Supplier_Address_Table TAF_FOA = null;
            Supplier_Address_Table TAB_FOA = null;
            Address_Table TAB_ADR = null;
            Address_Type_Table TAB_ADT = null;
            Country_Table CTRY = null;

            DateTime now;

            try
            {
                this.Form.Cursor = Cursors.WaitCursor;

                this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_Import_Start) + Environment.NewLine + Environment.NewLine;
                this.form.pnlMessage.Refresh();

                // This first load only counts suppliers before the bulk insert. The table is
                // loaded again inside the using block so that suppliers created by the insert can
                // be matched.
                TAB_FO = Supplier_Factory.GetAll();

                count = TAB_FO.Count();

                // The treatment template takes m_CleCommandes as its only argument, at {0}.
                sql = System.String.Format(InterfaceVariables.m_request_Supplier_Treatment, m_CleCommandes);

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                // The treatment query output is informational. Each returned SUP_COD is printed
                // under a heading, and nothing in this method acts on those rows.
                if (dr.HasRows)
                {
                    this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_ZeroSuppliersImport) + Environment.NewLine;

                    while (dr.Read() == true)
                    {
                        this.form.pnlMessage.Text += dr[InterfaceVariables.m_Field_SUP_COD].ToString() + Environment.NewLine;
                    }

                    this.form.pnlMessage.Text += Environment.NewLine;
                    this.form.pnlMessage.Refresh();
                }

                dr.Close();
                dr.Dispose();

                // Argument order is tied to the template placeholders. m_CleCommandes fills {0},
                // {2}, {4} and {9}, and the company ID fills {1} and {3}. The translated code
                // label fills {5} and {6}, and the translated name label fills {7} and {8}.
                // Reordering or dropping one argument shifts every later placeholder.
                sql = System.String.Format(InterfaceVariables.m_request_Supplier, m_CleCommandes, CurrentCompany.ID,
                                                                                               m_CleCommandes, CurrentCompany.ID,
                                                                                               m_CleCommandes, Traduction.TradWord(InterfaceVariables.m_SCC_Label_SUP_COD),
                                                                                               Traduction.TradWord(InterfaceVariables.m_SCC_Label_SUP_COD),
                                                                                               Traduction.TradWord(InterfaceVariables.m_SCC_Label_SUP_LIB),
                                                                                               Traduction.TradWord(InterfaceVariables.m_SCC_Label_SUP_LIB),
                                                                                               m_CleCommandes);

                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                // The bulk import statements can run long, so a 300-second timeout replaces the
                // provider default. The same value is used for every bulk statement in this class.
                cmd.CommandTimeout = 300;
                cmd.ExecuteNonQuery();

                // Only TAB_ADR and TAF_FOA are registered with db. The supplier, supplier-address,
                // address-type and country tables loaded below serve only for lookups and are not
                // saved here.
                using (SP_Database db = new SP_Database())
                {
                    // Both tables start empty, so Save writes only the rows queued in the loop
                    // below and never touches existing addresses or links.
                    TAB_ADR = Address_Factory.GetEmptyTable();
                    TAF_FOA = Supplier_Address_Factory.GetEmptyTable();

                    CTRY = Country_Factory.GetAll();

                    TAB_FO = Supplier_Factory.GetAll();

                    // Read after the bulk insert, so together with count taken earlier it gives
                    // the number of new suppliers. For example, 250 before and 262 after reports
                    // 12.
                    countBefore = TAB_FO.Count();

                    TAB_FOA = Supplier_Address_Factory.GetAll();
                    TAB_ADT = Address_Type_Table_Factory.GetAll();

                    // One timestamp is taken for the whole pass, so every address and link row
                    // created in this run gets the same DATC and DATM.
                    now = DateTime.Now;

                    db.Add(TAB_ADR);
                    db.Add(TAF_FOA);
                    // ADR_ID of the new supplier-address rows depends on TAB_ADR, so the address
                    // rows are saved first and their generated keys are carried into the link
                    // rows.
                    db.AddDependency(TAF_FOA, new string[] { "ADR_ID" }, TAB_ADR, new string[] { "ADR_ID" });

                    sql = System.String.Format(InterfaceVariables.m_request_Supplier_Trt_2, m_CleCommandes);

                    cmd = ConnexionManager.PlmMain.GetCommand(sql);
                    dr = ConnexionManager.PlmMain.GetReader(cmd);

                    if (dr.HasRows)
                    {
                        this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_ZeroSupplierAddressesImport) + Environment.NewLine + Environment.NewLine;
                        this.form.pnlMessage.Refresh();

                        while (dr.Read() == true)
                        {
                            // Both rows are filled in as the checks pass, but they are queued with
                            // NewRow only further down. A source row that fails a check adds
                            // nothing to the tables.
                            Address_Row addressRow = new Address_Row(TAB_ADR.GetTable());
                            Supplier_Address_Row row = new Supplier_Address_Row(TAF_FOA.GetTable());

                            // Only the two known supplier codes set an address type and name. Any
                            // other code leaves SUAD_NAM unset, and the duplicate check below then
                            // compares against that unset value.
                            switch (dr[InterfaceVariables.m_Field_SUP_COD].ToString())
                            {
                                case InterfaceVariables.m_Field_SUP_COD_VAL_11:

                                    // FirstOrDefault is dereferenced directly, so the address type
                                    // table must contain a type whose name matches the translated
                                    // label, otherwise a NullReferenceException aborts the whole
                                    // supplier import.
                                    addressRow.ADR_TYP_ID = TAB_ADT.Where(adrTyp => ((object)adrTyp.ADR_TYP_NAM).ToString() == Traduction.TradWord(InterfaceVariables.m_SCC_Label_Delivery_French)).FirstOrDefault().ADR_TYP_ID.ToInt32();
                                    // The address type is matched on the French label, while
                                    // SUAD_NAM stores the normally translated label. The two
                                    // values come from different InterfaceVariables entries and
                                    // can differ.
                                    row.SUAD_NAM = Traduction.TradWord(InterfaceVariables.m_SCC_Label_Delivery);

                                    break;

                                case InterfaceVariables.m_Field_SUP_COD_VAL_22:

                                    // Same pattern as the delivery case, using the
                                    // central-delivery labels. The type lookup is dereferenced the
                                    // same way, so this type name must also exist.
                                    addressRow.ADR_TYP_ID = TAB_ADT.Where(adrTyp => ((object)adrTyp.ADR_TYP_NAM).ToString() == Traduction.TradWord(InterfaceVariables.m_SCC_Label_DeliveryCentral_French)).FirstOrDefault().ADR_TYP_ID.ToInt32();
                                    row.SUAD_NAM = Traduction.TradWord(InterfaceVariables.m_SCC_Label_DeliveryCentral);

                                    break;
                            }

                            // The supplier is found by comparing SUP_COD as text with the source
                            // supplier-number column, and the first match wins. A source row with
                            // no matching supplier is skipped without a message.
                            var supplierRow = TAB_FO.Where(sup => ((object)sup.SUP_COD).ToString() == dr[InterfaceVariables.m_FieldSupplierNumber_9999992257].ToString()).FirstOrDefault();

                            if (supplierRow != null)
                            {
                                // A delivery address is created only when the supplier has no
                                // address of this name, neither in the database (TAB_FOA) nor
                                // among the rows already queued in this run (TAF_FOA). This keeps
                                // duplicate source rows from creating two addresses for the same
                                // supplier and address name.
                                if (TAB_FOA.Count(asa => asa.SUP_ID.ToInt32() == supplierRow.SUP_ID.ToInt32() && ((object)asa.SUAD_NAM).ToString() == ((object)row.SUAD_NAM).ToString()) == 0)
                                {
                                    // This second check sees rows queued earlier in this same
                                    // loop. The database table TAB_FOA cannot contain them yet,
                                    // because nothing has been saved.
                                    if (TAF_FOA.Count(asa => asa.SUP_ID.ToInt32() == supplierRow.SUP_ID.ToInt32() && ((object)asa.SUAD_NAM).ToString() == ((object)row.SUAD_NAM).ToString()) == 0)
                                    {
                                        // Splitting on the characters of NewLine treats CR and LF
                                        // separately, so a CRLF break yields an empty second
                                        // element. Only the first two elements are kept, as lines
                                        // 1 and 2.
                                        string[] adrLines = this.RTFtoRawText(dr[InterfaceVariables.m_FieldSAA_Address].ToString()).Split(Environment.NewLine.ToCharArray());

                                        // String.Split always returns at least one element, so
                                        // ADR_AD1 is always assigned, and it is an empty string
                                        // when the RTF conversion yields nothing. ADR_AD2 is set
                                        // only when a second element exists.
                                        if (adrLines.Count() > 0) addressRow.ADR_AD1 = adrLines[0];
                                        if (adrLines.Count() > 1) addressRow.ADR_AD2 = adrLines[1];

                                        addressRow.ADR_CIT = dr[InterfaceVariables.m_FieldCarrier_Code_FrenchPort_SAT_ADR_CIT].ToString();
                                        addressRow.ADR_ZIP = dr[InterfaceVariables.m_FieldSAA_ZIP].ToString();

                                        // The country is matched by exact CTY_NAM text. When no
                                        // country matches, CTY_ID is left unset. Unlike the Orders
                                        // step, no country row is created here.
                                        var countryRow = CTRY.Where(cty => ((object)cty.CTY_NAM).ToString() == dr[InterfaceVariables.m_FieldINTEREPLICS_APPLICATION_SUPPLIER_DELIVERY_ADDRESS_Country].ToString()).FirstOrDefault();

                                        if (countryRow != null)
                                            addressRow.CTY_ID = countryRow.CTY_ID.ToInt32();

                                        // A null column value comes back as DBNull, whose ToString
                                        // is an empty string, so telephone and fax are stored as
                                        // empty text rather than null.
                                        addressRow.ADR_TEL = dr[InterfaceVariables.mFieldEmitterTelephone].ToString();
                                        addressRow.ADR_FAX = dr[InterfaceVariables.m_FieldSAA_Fax].ToString();

                                        addressRow.DATC = now;
                                        addressRow.DATM = now;

                                        TAB_ADR.NewRow(addressRow);

                                        row.SUP_ID = supplierRow.SUP_ID.ToInt32();
                                        // ADR_ID is read before db.Save, so it holds the
                                        // provisional key of the pending address row. The
                                        // dependency registered above resolves it to the stored
                                        // key on save.
                                        row.ADR_ID = addressRow.ADR_ID.ToInt32();

                                        row.DATC = now;
                                        row.DATM = now;

                                        TAF_FOA.NewRow(row);
                                    }
                                }
                            }
                        }
                    }

                    dr.Close();
                    dr.Dispose();

                    // Save is reached even when the reader had no rows, in which case both
                    // registered tables are empty. When there are rows, the dependency makes the
                    // address rows go first, so the link rows receive their stored ADR_ID.
                    db.Save();

                    // countBefore is read after the bulk supplier insert and count before it, so
                    // this difference is the number of suppliers added by that insert. It is not
                    // the number of addresses created in the loop above, despite the message key.
                    this.form.pnlMessage.Text += System.String.Format(Traduction.TradWord(InterfaceVariables.m_ScC_SupplierAddressCount), (countBefore - count)) + Environment.NewLine + Environment.NewLine;

                    sql = System.String.Format(InterfaceVariables.m_request_SupplierWithoutAddress, m_CleCommandes);

                    cmd = ConnexionManager.PlmMain.GetCommand(sql);
                    dr = ConnexionManager.PlmMain.GetReader(cmd);

                    string missingSuppliers = string.Empty;

                    if (dr.HasRows)
                    {
                        int quantity = 0;

                        while (dr.Read() == true)
                        {
                            quantity++;

                            // missingSuppliers grows by one line per returned row, made of code,
                            // separator and name. It is printed once, after the count.
                            missingSuppliers = missingSuppliers + dr[InterfaceVariables.m_FieldSupplierCodeWithoutDeliveryAddress].ToString() + InterfaceVariables.m_ScC_Concatenate + dr[InterfaceVariables.m_FieldSupplierNameWithoutDeliveryAddress].ToString() + Environment.NewLine;
                        }

                        this.form.pnlMessage.Text += quantity.ToString() + InterfaceVariables.m_ScC_Space + Traduction.TradWord(InterfaceVariables.m_ScC_SuppliersWithoutDeliveryAddress) + Environment.NewLine;
                        this.form.pnlMessage.Text += missingSuppliers + Environment.NewLine + Environment.NewLine;
                    }

                    dr.Close();
                    dr.Dispose();

                    this.form.pnlMessage.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Any exception in this method lands here, including a missing address type above.
                // The work done before it stays in place: the bulk insert has already run, and
                // rows queued in db were saved only if Save had been reached. Nothing here rolls
                // back statements that already executed.
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                // The reader is closed here only when an exception left it open. On the normal
                // path it was already closed, so this check does nothing.
                if (dr != null && !dr.IsClosed) dr.Close();
                this.Form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Bulk-creates storage locations from the source area for the selected mode and reports
        /// how many location rows were added. It then lists the products returned by a follow-up
        /// query, as key, separator and label, under the undefined-storage-location message.
        /// </summary>
        private void StorageLocations()
        {
            DbDataReader dr = null;

            int count = 0;
            int countBefore = 0;

            string nameList = string.Empty;

            string sql = null;
            DbCommand cmd = null;

            try
            {
                this.Form.Cursor = Cursors.WaitCursor;

                this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_Import_StorageLocation_Start) + Environment.NewLine + Environment.NewLine;
                this.form.pnlMessage.Refresh();

                count = Location_Factory.GetAll().Count();

                // The company ID fills {0}, {4} and {10}, and m_CleCommandes fills {1} and {5}.
                // The key column fills {2} and {8}, the quantity column number {3} and {9}, the
                // filter {6} and the project column number {7}. The mode fields must therefore
                // already have been set by BtnOk_Click.
                sql = System.String.Format(InterfaceVariables.m_request_StorageLocation, CurrentCompany.ID,
                                                                                          m_CleCommandes,
                                                                                          m_keyEntryFieldName,
                                                                                          m_quantityCol,
                                                                                          CurrentCompany.ID,
                                                                                          m_CleCommandes,
                                                                                          m_filter,
                                                                                          m_projectCol,
                                                                                          m_keyEntryFieldName,
                                                                                          m_quantityCol,
                                                                                          CurrentCompany.ID);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                cmd.CommandTimeout = 300;
                cmd.ExecuteNonQuery();

                // The whole location table is loaded twice only to count it. With 120 rows before
                // and 135 after, the message reports 15.
                countBefore = Location_Factory.GetAll().Count();

                this.form.pnlMessage.Text += System.String.Format(Traduction.TradWord(InterfaceVariables.m_ScC_StorageLocationCount), (countBefore - count)) + Environment.NewLine + Environment.NewLine;

                sql = System.String.Format(InterfaceVariables.m_StockArtCountWithStockLocEmptyWithStockMvEmptyWithStockLocUndefined, m_CleCommandes,
                                                                                                                                      m_filter,
                                                                                                                                      m_projectCol,
                                                                                                                                      m_keyEntryFieldName,
                                                                                                                                      m_quantityCol,
                                                                                                                                      CurrentCompany.ID);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                if (dr.HasRows)
                {
                    int quantity = 0;

                    while (dr.Read() == true)
                    {
                        quantity++;

                        nameList = nameList + dr[InterfaceVariables.m_Field_CleProduits].ToString() + InterfaceVariables.m_ScC_Concatenate + dr[InterfaceVariables.m_Field_LIBELLE_PRODUIT].ToString() + Environment.NewLine;
                    }

                    this.form.pnlMessage.Text += quantity.ToString() + InterfaceVariables.m_ScC_Space + Traduction.TradWord(InterfaceVariables.m_ScC_StockStorageLocationUndefined) + Environment.NewLine;
                    this.form.pnlMessage.Text += nameList + Environment.NewLine + Environment.NewLine;
                }

                dr.Close();
                dr.Dispose();
                this.form.pnlMessage.Refresh();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                this.Form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Bulk-inserts purchase requests, then copies source comments onto the requests whose
        /// numbers match. It reports the number of new requests, followed by the error rows
        /// returned for the source area.
        /// </summary>
        private void PurchaseRequests()
        {
            DbDataReader dr = null;

            PurchaseRequest_Table TAF_DP = null;

            int count = 0;
            int countBefore = 0;

            string nameList = string.Empty;

            string sql = null;
            DbCommand cmd = null;

            try
            {
                this.Form.Cursor = Cursors.WaitCursor;

                this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_Import_PurchaseRequest_Start) + Environment.NewLine + Environment.NewLine;
                this.form.pnlMessage.Refresh();

                TAF_DP = PurchaseRequest_Factory.GetAll();

                count = TAF_DP.Count();

                // The branch parameter defaults to 1 when unset. It is passed twice because the
                // query template uses it at two positions.
                int branchId = Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, InterfaceVariables.m_branch_id_param, 1, null));

                // branchId fills {1} and {2}, m_CleCommandes fills {3} and {9}, and the company ID
                // fills {0} and {4} through {8}.
                sql = System.String.Format(InterfaceVariables.m_request_PurchaseRequest, CurrentCompany.ID,
                                                                                          branchId,
                                                                                          branchId,
                                                                                          m_CleCommandes,
                                                                                          CurrentCompany.ID,
                                                                                          CurrentCompany.ID,
                                                                                          CurrentCompany.ID,
                                                                                          CurrentCompany.ID,
                                                                                          CurrentCompany.ID,
                                                                                          m_CleCommandes);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                cmd.CommandTimeout = 300;
                cmd.ExecuteNonQuery();

                // Reloaded after the bulk insert so that the comment pass below can find requests
                // created by it. The new count is taken from this same load.
                TAF_DP = PurchaseRequest_Factory.GetAll();

                countBefore = TAF_DP.Count();

                sql = System.String.Format(InterfaceVariables.m_ScC_PurchaseRequestSelect, m_CleCommandes);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                if (dr.HasRows)
                {
                    this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_StockPurchaseUpdate) + Environment.NewLine + Environment.NewLine;
                    this.form.pnlMessage.Refresh();

                    while (dr.Read() == true)
                    {
                        // Matching compares PUR_NUMBER as text with the source request number.
                        // With duplicate numbers the first row wins, and a source row without a
                        // match is ignored.
                        var purchaseRequestRow = TAF_DP.Where(pur => ((object)pur.PUR_NUMBER).ToString() == dr[InterfaceVariables.m_Field_Num_DA_INTEREPLICS].ToString()).FirstOrDefault();
                        if (purchaseRequestRow != null)
                        {
                            // Comments are limited to 512 characters after RTF conversion. An
                            // empty result leaves the existing comment in place.
                            string pur_Cmt1 = RTFtoRawText(dr[InterfaceVariables.m_FieldCommentStockMovement].ToString()).Left(512);

                            if (pur_Cmt1.Length > 0)
                                purchaseRequestRow.PUR_CMT1 = pur_Cmt1;
                        }
                    }

                    // Only the purchase requests matched by number are modified. Save writes the
                    // whole reloaded table.
                    PurchaseRequest_Factory.Save(TAF_DP);
                }

                dr.Close();
                dr.Dispose();

                sql = System.String.Format(InterfaceVariables.m_request_PurchaseRequestError, m_CleCommandes, CurrentCompany.ID);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                // The count is appended after the error query has been opened but before its rows
                // are read, so the panel shows the count above the error list.
                this.form.pnlMessage.Text += System.String.Format(Traduction.TradWord(InterfaceVariables.m_ScC_PurchaseRequestCount), (countBefore - count)) + Environment.NewLine + Environment.NewLine;

                if (dr.HasRows)
                {
                    int quantity = 0;

                    while (dr.Read() == true)
                    {
                        quantity++;

                        nameList = nameList + dr[InterfaceVariables.m_FieldPurchaseRequest_Error].ToString() + Environment.NewLine;
                    }

                    this.form.pnlMessage.Text += quantity.ToString() + InterfaceVariables.m_ScC_Space + Traduction.TradWord(InterfaceVariables.m_ScC_PurchaseRequestWithoutProject) + Environment.NewLine;
                    this.form.pnlMessage.Text += nameList + Environment.NewLine + Environment.NewLine;
                }

                dr.Close();
                this.form.pnlMessage.Refresh();
                dr.Dispose();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                this.Form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Bulk-inserts orders, then sets the delivery address of each imported order from the
        /// source delivery rows, creating countries, addresses and project addresses as needed. Two
        /// branches do this, chosen by the branch-division parameter, and both save after every
        /// source row. The method finishes with the count of new orders and the list of order
        /// numbers the error query returns. Unlike the other steps, nothing is written to the panel
        /// before the bulk insert.
        /// </summary>
        private void Orders()
        {
            int count = 0;
            int countBefore = 0;

            string nameList = string.Empty;

            DbDataReader dr = null;

            string sql = null;
            DbCommand cmd = null;

            try
            {
                this.Form.Cursor = Cursors.WaitCursor;

                count = Order_Factory.GetAll().Count();

                // Falls back to 1 when the parameter is unset. This value fills four placeholders
                // of the order template.
                int branchId = Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, InterfaceVariables.m_branch_division_panel, 1, null));

                // The company ID fills {0}, {4}, {6}, {7}, {9}, {10} and {14}, and branchId fills
                // {1}, {2}, {11} and {12}. m_CleCommandes fills {3}, {8} and {13}, and the
                // translated order label fills {5}.
                sql = System.String.Format(InterfaceVariables.m_request_Order, CurrentCompany.ID,
                                                                                branchId,
                                                                                branchId,
                                                                                m_CleCommandes,
                                                                                CurrentCompany.ID,
                                                                                Traduction.TradWord(InterfaceVariables.m_ScC_Order_Label),
                                                                                CurrentCompany.ID,
                                                                                CurrentCompany.ID,
                                                                                m_CleCommandes,
                                                                                CurrentCompany.ID,
                                                                                CurrentCompany.ID,
                                                                                branchId,
                                                                                branchId,
                                                                                m_CleCommandes,
                                                                                CurrentCompany.ID);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                cmd.CommandTimeout = 300;
                cmd.ExecuteNonQuery();

                this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_OrderAddressDeliveryInit) + Environment.NewLine + Environment.NewLine;
                this.form.pnlMessage.Refresh();

                sql = System.String.Format(InterfaceVariables.m_request_DeliveryAddressCheck, m_CleCommandes);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                // When the check query returns nothing, the whole address pass is skipped, but the
                // order count and error list below still run.
                if (dr.HasRows)
                {
                    this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_OrderAddressDeliveryTreatment) + Environment.NewLine + Environment.NewLine;
                    this.form.pnlMessage.Refresh();

                    // The rows are copied into DeliveryAddress objects so the reader can be closed
                    // before the table loads and saves below.
                    List<DeliveryAddress> deliveryAddressesFromInteReplics = new List<DeliveryAddress>();

                    while (dr.Read() == true)
                    {
                        deliveryAddressesFromInteReplics.Add(new DeliveryAddress(dr[InterfaceVariables.m_FieldInterepLics_Delivery_CLE_COMMANDES].ToString(),
                                                                                 dr[InterfaceVariables.m_FieldInterepLics_Delivery_Pays].ToString(),
                                                                                 dr[InterfaceVariables.m_FieldInterepLics_Delivery_CodeAffaire].ToString(),
                                                                                 dr[InterfaceVariables.m_FieldInterepLics_Delivery_CodePostal].ToString(),
                                                                                 dr[InterfaceVariables.m_FieldInterepLics_Delivery_Ville].ToString(),
                                                                                 dr[InterfaceVariables.m_FieldInterepLics_Delivery_Adresse].ToString()));
                    }

                    dr.Close();
                    dr.Dispose();

                    // This reads the same parameter already used as branchId above. A non-zero
                    // value means the CodeAffaire is matched directly against project names; zero
                    // means it is matched against contract names and then resolved to the
                    // contract's projects.
                    bool branchDivision = Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, InterfaceVariables.m_branch_division_panel, 1, null)) != 0;

                    if (!branchDivision)
                    {
                        // The set drops repeated order numbers. Three source rows for order A and
                        // one for B query only {A, B}, while every source row is still processed
                        // in the loop below.
                        HashSet<string> orderNumbers = new HashSet<string>();

                        foreach (DeliveryAddress daifir in deliveryAddressesFromInteReplics)
                        {
                            orderNumbers.Add(daifir.CleCommandes);
                        }

                        // Only orders of the current company with these numbers are loaded, so the
                        // loop cannot match orders of another company.
                        var ORD = Order_Factory.GetByNumbers(new Dictionary<int, HashSet<string>>() { {CurrentCompany.ID, orderNumbers }}, OrderExpandMode.None);

                        var PAD = Project_Address_Factory.GetAll();
                        var ADR = Address_Factory.GetAll();
                        var CTRY = Country_Factory.GetAll();
                        var PROJ = Project_Factory.GetAll();
                        var CNT = Contract_Factory.GetAll();

                        // The registered tables and dependencies let Save resolve provisional
                        // keys. New countries give CTY_ID to addresses, and new addresses give
                        // ADR_ID to project addresses and to ORD_ADR_LIVRAISON. Projects give
                        // COM_ID to project addresses.
                        using (SP_Database db = new SP_Database())
                        {
                            db.Add(CTRY);
                            db.Add(PROJ);
                            // Orders are registered with a dependency on addresses so that the
                            // delivery address IDs set in the loop are resolved after the new
                            // addresses are saved.
                            db.AddDependency(ORD, new string[] { "ORD_ADR_LIVRAISON" }, ADR, new string[] { "ADR_ID" });
                            db.Add(PAD);
                            db.Add(ADR);
                            db.Add(ORD);
                            db.AddDependency(PAD, new string[] { "ADR_ID" }, ADR, new string[] { "ADR_ID" });
                            db.AddDependency(ADR, new string[] { "CTY_ID" }, CTRY, new string[] { "CTY_ID" });
                            db.AddDependency(PAD, new string[] { "COM_ID" }, PROJ, new string[] { "COM_ID" });

                            foreach (DeliveryAddress deliveryAddress in deliveryAddressesFromInteReplics)
                            {
                                var orderRow = ORD.AsEnumerable().Where(ord => ((object)ord.ORD_NUMBER).ToString() == deliveryAddress.CleCommandes).FirstOrDefault();

                                if (orderRow != null)
                                {
                                    // The contract is matched by exact CNT_NAM text against the
                                    // source project code, and the first match wins.
                                    var contractRow = CNT.AsEnumerable().Where(cnt => ((object)cnt.CNT_NAM).ToString() == deliveryAddress.CodeAffaire).FirstOrDefault();

                                    // -1 marks a missing contract. The test below also skips a
                                    // contract whose CNT_ID is zero or negative.
                                    int contId = contractRow == null ? -1 : contractRow.CNT_ID.ToInt32();

                                    // Orders whose contract code is unknown are left unchanged,
                                    // and contId stays -1 for them. Those orders appear in the
                                    // order error report.
                                    if (contId > 0)
                                    {
                                        var countryRow = CTRY.AsEnumerable().Where(cty => ((object)cty.CTY_NAM).ToString() == deliveryAddress.Pays).FirstOrDefault();

                                        // Unknown country names are inserted as new countries
                                        // rather than rejected, so every imported address has a
                                        // CTY_ID.
                                        if (countryRow == null)
                                        {
                                            countryRow = new Country_Row(CTRY.GetTable());
                                            countryRow.CTY_NAM = deliveryAddress.Pays;

                                            CTRY.NewRow(countryRow);
                                        }

                                        // With the string-array overload, the separators are tried
                                        // in array order at each position. Where
                                        // Environment.NewLine is CRLF, "12 Main St\r\nBldg 4"
                                        // therefore splits into two lines, not three.
                                        // StringSplitOptions.None keeps empty entries, so a blank
                                        // first line gives an empty ADR_AD1.
                                        string[] names = deliveryAddress.Adresse.Split(new string[] { Environment.NewLine, "\n", "\r" }, StringSplitOptions.None);

                                        String ADR_AD1 = string.Empty;

                                        if (names.Length > 0)
                                            ADR_AD1 = names[0];

                                        // Addresses are reused when the first line, ZIP, city and
                                        // country all match. This comparison uses only the first
                                        // address line, so two addresses that differ only on line
                                        // 2 are merged.
                                        var addressRow = ADR.AsEnumerable().Where(adr => ((object)adr.ADR_AD1).ToString() == ADR_AD1 && ((object)adr.ADR_ZIP).ToString() == deliveryAddress.CodePostal && ((object)adr.ADR_CIT).ToString() == deliveryAddress.Ville && adr.CTY_ID.ToInt32() == countryRow.CTY_ID.ToInt32()).FirstOrDefault();

                                        // A new address gets a provisional ADR_ID here. A later
                                        // source row with the same first line, ZIP, city and
                                        // country matches this row in ADR and reuses it.
                                        if (addressRow == null)
                                        {
                                            addressRow = new Address_Row(ADR.GetTable());

                                            if (names.Length > 0)
                                                addressRow.ADR_AD1 = names[0];

                                            if (names.Length > 1)
                                                addressRow.ADR_AD2 = names[1];

                                            addressRow.ADR_ZIP = deliveryAddress.CodePostal;
                                            addressRow.ADR_CIT = deliveryAddress.Ville;
                                            addressRow.CTY_ID = countryRow.CTY_ID;
                                            // CTY_ID may be the provisional key of a country
                                            // created a few lines above. The ADR to CTRY
                                            // dependency carries the stored key over on Save.
                                            // ADR_TYP is always 0 for addresses created by this
                                            // step.
                                            addressRow.ADR_TYP = 0;

                                            ADR.NewRow(addressRow);
                                        }

                                        // PROJ is replaced by the contract's projects here, while
                                        // the registered table instance keeps the earlier
                                        // reference.
                                        PROJ = Project_Factory.GetByCntId(contId);

                                        // Distinct removes repeated COM_IDs. The list keeps the
                                        // order of the rows returned by GetByCntId, and that order
                                        // decides which project is used below.
                                        List<int> projectIds = PROJ.Select(prj => prj.COM_ID.ToInt32()).Distinct().ToList();

                                        // An existing project address is reused when it belongs to
                                        // any of the contract's projects, to the current company
                                        // and to this address, and carries the translated delivery
                                        // label.
                                        var projectAddressRow = PAD.AsEnumerable().Where(padr => projectIds.Contains(padr.COM_ID.ToInt32()) && padr.CPY_ID.ToInt32() == CurrentCompany.ID && padr.ADR_ID.ToInt32() == addressRow.ADR_ID.ToInt32() && ((object)padr.CAD_NAM).ToString() == Traduction.TradWord(InterfaceVariables.m_SCC_Label_AdrLivraison)).FirstOrDefault();

                                        if (projectAddressRow == null && projectIds.Count > 0)
                                        {
                                            projectAddressRow = new Project_Address_Row(PAD.GetTable());

                                            // projectIds[0] is the contract's first project. A
                                            // contract without projects gets no project address.
                                            projectAddressRow.COM_ID = projectIds[0];
                                            projectAddressRow.ADR_ID = addressRow.ADR_ID;
                                            projectAddressRow.CAD_NAM = Traduction.TradWord(InterfaceVariables.m_SCC_Label_AdrLivraison);

                                            PAD.NewRow(projectAddressRow);
                                        }

                                        // The order points at the address whether it was found or
                                        // created. For a created address, the ORD to ADR
                                        // dependency replaces the provisional ID on Save.
                                        orderRow.ORD_ADR_LIVRAISON = addressRow.ADR_ID.ToInt32();
                                    }
                                }

                                // Save runs after every delivery address, not once at the end.
                                // Each order's changes are therefore persisted as they are
                                // processed, and new row IDs become real before the next lookup.
                                db.Save();
                            }
                        }
                    }
                    else
                    {
                        // Same procedure as the contract branch, except that the project is
                        // matched directly by name within the current company. No contract table
                        // is loaded, and PROJ is never replaced.
                        HashSet<string> orderNumbers = new HashSet<string>();

                        foreach (DeliveryAddress daifir in deliveryAddressesFromInteReplics)
                        {
                            orderNumbers.Add(daifir.CleCommandes);
                        }
                        var ORD = Order_Factory.GetByNumbers(new Dictionary<int, HashSet<string>>() { { CurrentCompany.ID, orderNumbers } }, OrderExpandMode.None);

                        var PAD = Project_Address_Factory.GetAll();
                        var ADR = Address_Factory.GetAll();
                        var CTRY = Country_Factory.GetAll();
                        var PROJ = Project_Factory.GetAll();

                        // The same four dependencies are registered as in the contract branch;
                        // only the order of the Add calls differs.
                        using (SP_Database db = new SP_Database())
                        {
                            db.Add(CTRY);
                            db.AddDependency(ORD, new string[] { "ORD_ADR_LIVRAISON" }, ADR, new string[] { "ADR_ID" });
                            db.Add(PAD);
                            db.Add(ADR);
                            db.Add(PROJ);
                            db.AddDependency(PAD, new string[] { "ADR_ID" }, ADR, new string[] { "ADR_ID" });
                            db.AddDependency(ADR, new string[] { "CTY_ID" }, CTRY, new string[] { "CTY_ID" });
                            db.AddDependency(PAD, new string[] { "COM_ID" }, PROJ, new string[] { "COM_ID" });
                            db.Add(ORD);

                            foreach (DeliveryAddress deliveryAddress in deliveryAddressesFromInteReplics)
                            {
                                var orderRow = ORD.AsEnumerable().Where(ord => ((object)ord.ORD_NUMBER).ToString() == deliveryAddress.CleCommandes).FirstOrDefault();

                                if (orderRow != null)
                                {
                                    // In branch-division mode, the project must belong to the
                                    // current company, and its name must equal the source project
                                    // code.
                                    var projectRow = PROJ.AsEnumerable().Where(proj => ((object)proj.COM_NAM).ToString() == deliveryAddress.CodeAffaire && proj.CPY_ID.ToInt32() == CurrentCompany.ID).FirstOrDefault();

                                    int projectId = projectRow == null ? -1 : projectRow.COM_ID.ToInt32();

                                    // A project ID of zero or less, including the -1 set for a
                                    // missing name, leaves the order unchanged.
                                    if (projectId > 0)
                                    {
                                        var countryRow = CTRY.AsEnumerable().Where(cty => ((object)cty.CTY_NAM).ToString() == deliveryAddress.Pays).FirstOrDefault();

                                        if (countryRow == null)
                                        {
                                            countryRow = new Country_Row(CTRY.GetTable());
                                            countryRow.CTY_NAM = deliveryAddress.Pays;

                                            CTRY.NewRow(countryRow);
                                        }

                                        string[] names = deliveryAddress.Adresse.Split(new string[] { Environment.NewLine, "\n", "\r" }, StringSplitOptions.None);

                                        String ADR_AD1 = string.Empty;

                                        if (names.Length > 0) ADR_AD1 = names[0];

                                        var addressRow = ADR.AsEnumerable().Where(adr => ((object)adr.ADR_AD1).ToString() == ADR_AD1 && ((object)adr.ADR_ZIP).ToString() == deliveryAddress.CodePostal && ((object)adr.ADR_CIT).ToString() == deliveryAddress.Ville && adr.CTY_ID.ToInt32() == countryRow.CTY_ID.ToInt32()).FirstOrDefault();

                                        if (addressRow == null)
                                        {
                                            addressRow = new Address_Row(ADR.GetTable());

                                            if (names.Length > 0) addressRow.ADR_AD1 = names[0];
                                            if (names.Length > 1) addressRow.ADR_AD2 = names[1];

                                            addressRow.ADR_ZIP = deliveryAddress.CodePostal;
                                            addressRow.ADR_CIT = deliveryAddress.Ville;
                                            addressRow.CTY_ID = countryRow.CTY_ID;
                                            addressRow.ADR_TYP = 0;

                                            ADR.NewRow(addressRow);
                                        }

                                        var projectAddressRow = PAD.AsEnumerable().Where(padr => padr.COM_ID.ToInt32() == projectId && padr.ADR_ID.ToInt32() == addressRow.ADR_ID.ToInt32() && padr.CPY_ID.ToInt32() == CurrentCompany.ID && ((object)padr.CAD_NAM).ToString() == Traduction.TradWord(InterfaceVariables.m_SCC_Label_AdrLivraison)).FirstOrDefault();

                                        // Here projectId is always positive, so a missing project
                                        // address is always created for the matched project. The
                                        // contract branch, by contrast, needs the contract to have
                                        // at least one project.
                                        if (projectAddressRow == null)
                                        {
                                            projectAddressRow = new Project_Address_Row(PAD.GetTable());

                                            projectAddressRow.COM_ID = projectId;
                                            projectAddressRow.ADR_ID = addressRow.ADR_ID;
                                            projectAddressRow.CAD_NAM = Traduction.TradWord(InterfaceVariables.m_SCC_Label_AdrLivraison);

                                            PAD.NewRow(projectAddressRow);
                                        }

                                        orderRow.ORD_ADR_LIVRAISON = addressRow.ADR_ID.ToInt32();
                                    }
                                }

                                db.Save();
                            }
                        }
                    }
                }

                // Count is read after the whole step, so the reported figure covers orders created
                // by the bulk insert.
                countBefore = Order_Factory.GetAll().Count();

                this.form.pnlMessage.Text += System.String.Format(Traduction.TradWord(InterfaceVariables.m_ScC_OrderCount), (countBefore - count)) + Environment.NewLine + Environment.NewLine;

                // The error query takes m_CleCommandes at {0} and the company ID at {1}. Its order
                // numbers are printed one per line after their count.
                sql = System.String.Format(InterfaceVariables.m_request_OrderRequest, m_CleCommandes,
                                                                                      CurrentCompany.ID);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                nameList = string.Empty;

                if (dr.HasRows)
                {
                    int quantity = 0;

                    while (dr.Read() == true)
                    {
                        quantity++;

                        nameList = nameList + dr[InterfaceVariables.m_FieldInterepLics_Delivery_CLE_COMMANDES].ToString() + Environment.NewLine;
                    }

                    this.form.pnlMessage.Text += quantity.ToString() + InterfaceVariables.m_ScC_Space + Traduction.TradWord(InterfaceVariables.m_ScC_OrderWithoutProject) + Environment.NewLine;
                    this.form.pnlMessage.Text += nameList + Environment.NewLine + Environment.NewLine;
                }

                dr.Close();
                dr.Dispose();
                this.form.pnlMessage.Refresh();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                this.Form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Bulk-inserts tracking and certificate rows from the source area. When electronic
        /// document management is enabled, it attaches the certificate PDF files as documents. It
        /// reports three figures, followed by the error rows returned by the certificate query.
        /// </summary>
        private void Trackings()
        {
            DbDataReader dr = null;

            Certificate_Table TAB_ND = null;
            int count = 0;
            int countBefore = 0;

            string nameList = string.Empty;

            string sql = null;
            DbCommand cmd = null;

            int electronicDocumentsCount = 0;

            try
            {
                this.Form.Cursor = Cursors.WaitCursor;

                this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_Search) + Environment.NewLine + Environment.NewLine;
                this.form.pnlMessage.Refresh();

                TAB_ND = Certificate_Factory.GetAll();

                // count holds tracking rows and countBefore holds certificate rows, both taken
                // before the bulk insert. They are compared separately below.
                count = Tracking_Factory.GetAll().Count();
                countBefore = TAB_ND.Count();

                // The company ID fills {0} and {1}, and m_CleCommandes fills {2} through {8}.
                cmd = ConnexionManager.PlmMain.GetCommand(System.String.Format(InterfaceVariables.m_request_Treatment_BSD, CurrentCompany.ID,
                                                                                                                           CurrentCompany.ID,
                                                                                                                           m_CleCommandes,
                                                                                                                           m_CleCommandes,
                                                                                                                           m_CleCommandes,
                                                                                                                           m_CleCommandes,
                                                                                                                           m_CleCommandes,
                                                                                                                           m_CleCommandes,
                                                                                                                           m_CleCommandes));

                cmd.CommandTimeout = 300;
                cmd.ExecuteNonQuery();

                // Documents are attached only when electronic document management is on. Otherwise
                // only the certificate rows created by the bulk query are counted.
                if (ValvoNia.Base.Param.ElectronicDocumentManagement)
                {
                    using (SP_Database db = new SP_Database())
                    {
                        cmd = ConnexionManager.PlmMain.GetCommand(System.String.Format(InterfaceVariables.m_request_Certificate_To_Import, m_CleCommandes));

                        dr = ConnexionManager.PlmMain.GetReader(cmd);

                        if (dr.HasRows)
                        {
                            this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_Select_Document) + Environment.NewLine + Environment.NewLine;
                            this.form.pnlMessage.Refresh();

                            // Reloaded after the bulk insert so the certificates it created can be
                            // found and flagged below. This instance is the one registered with
                            // db.
                            TAB_ND = Certificate_Factory.GetAll();

                            // The document and link tables start empty, so Save writes only the
                            // documents and links created in this loop, together with the
                            // CRT_DOC_FLG changes on TAB_ND.
                            Document_Table DO_DOCUMENT = Document_Factory.GetEmptyTable();
                            Document_Row drDocument = null;

                            DocLink_Table DO_DOCUMENTLINK = DocLink_Factory.GetEmptyTable();
                            DocLink_Row rowDocLink;

                            db.Add(TAB_ND);
                            db.Add(DO_DOCUMENT);
                            db.Add(DO_DOCUMENTLINK);

                            while (dr.Read() == true)
                            {
                                // The stored path is read as-is. Rows whose file cannot be found
                                // are skipped, and their certificates keep CRT_DOC_FLG unset.
                                if (File.Exists(dr[InterfaceVariables.m_Field_PDFDocument].ToString()) == true)
                                {
                                    // The document is named after the file, without folder or
                                    // extension, so a path ending in \A123.pdf gives A123. NewDoc
                                    // returns the number used for the link and for the revision
                                    // lookup.
                                    int doc_Num = Document_Factory.NewDoc(DO_DOCUMENT, CurrentCompany.ID, Path.GetFileNameWithoutExtension(dr[InterfaceVariables.m_Field_PDFDocument].ToString()), "");

                                    rowDocLink = new DocLink_Row(DO_DOCUMENTLINK.GetTable());

                                    rowDocLink.DLK_TBL_NAM = InterfaceVariables.m_SCC_Table_CRT;
                                    // The link key is read from m_FieldCRT_ID, while the
                                    // certificate flagged further down is found through
                                    // m_FieldCRT_ID_2. Both are columns of the same source row.
                                    rowDocLink.DLK_KEY1 = dr[InterfaceVariables.m_FieldCRT_ID].ToInt32();

                                    // Revision 0 of the new document is looked up. The link starts
                                    // at that revision only if the row was found.
                                    drDocument = DO_DOCUMENT.FindCpyDocNumRev(CurrentCompany.ID, doc_Num, 0);

                                    if (drDocument != null) rowDocLink.DOC_REV_START = 0;
                                    rowDocLink.DOC_NUM = doc_Num;

                                    // The link row is queued even when revision 0 was not found.
                                    // In that case DOC_REV_START stays unset and no file is
                                    // stored.
                                    DO_DOCUMENTLINK.NewRow(rowDocLink);

                                    if (drDocument != null)
                                    {
                                        // The file is copied into the document only when its
                                        // revision row exists, so electronicDocumentsCount counts
                                        // stored files, not links.
                                        drDocument.PutFile(new FileInfo(dr[InterfaceVariables.m_Field_PDFDocument].ToString()), true, false);

                                        ++electronicDocumentsCount;

                                        // First() throws if the certificate has not been imported
                                        // yet, which ends the tracking step. The bulk query above
                                        // must therefore have created it.
                                        var supplierCertificateRow = TAB_ND.Where(crt => crt.CRT_ID.ToInt32() == dr[InterfaceVariables.m_FieldCRT_ID_2].ToInt32()).First();

                                        // The flag changes a row of TAB_ND, which is registered
                                        // with db, so it is written by the same Save as the
                                        // documents and links.
                                        supplierCertificateRow.CRT_DOC_FLG = 1;
                                    }
                                }
                            }

                            // Save runs only when the document query returned rows. Otherwise
                            // nothing was queued.
                            db.Save();
                        }

                        dr.Close();
                        dr.Dispose();
                    }
                }

                // Both totals are reloaded after all the work. With 500 tracking rows before and
                // 530 after, the first figure is 30.
                int mvtCount = Tracking_Factory.GetAll().Count();

                TAB_ND = Certificate_Factory.GetAll();

                int certificateCount = TAB_ND.Count();

                // Three figures are reported: new tracking rows, new certificates, and PDF files
                // attached in this run.
                this.form.pnlMessage.Text += string.Format(Traduction.TradWord(InterfaceVariables.m_ScC_TrackingCount), (mvtCount - count),
                                                                                                                       (certificateCount - countBefore),
                                                                                                                       electronicDocumentsCount) + Environment.NewLine + Environment.NewLine;

                sql = System.String.Format(InterfaceVariables.m_request_CertificateRequest, m_CleCommandes);
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                string trackingError = string.Empty;
                
                if (dr.HasRows)
                {
                    int quantity = 0;

                    while (dr.Read() == true)
                    {
                        quantity++;

                        trackingError = trackingError + dr[InterfaceVariables.m_FieldCertificateError].ToString() + Environment.NewLine;
                    }

                    this.form.pnlMessage.Text += quantity.ToString() + InterfaceVariables.m_ScC_Space + Traduction.TradWord(InterfaceVariables.m_ScC_TrackingWithoutProject) + Environment.NewLine;
                    this.form.pnlMessage.Text += trackingError + Environment.NewLine + Environment.NewLine;
                }

                dr.Close();
                dr.Dispose();
                this.form.pnlMessage.Refresh();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                this.Form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Bulk-creates stock movements from the source area in one statement and reports the
        /// number of imported lines, derived from the row delta. It then lists the products
        /// returned by the follow-up query.
        /// </summary>
        private void Stock()
        {
            int count = 0;
            int countBefore = 0;

            string nameList = string.Empty;

            DbDataReader dr = null;

            string sql = null;
            DbCommand cmd = null;

            try
            {
                this.Form.Cursor = Cursors.WaitCursor;

                this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_Import_Stock_Start) + Environment.NewLine + Environment.NewLine;
                this.form.pnlMessage.Refresh();

                count = StockMovement_Factory.GetAll().Count();

                // The 26 arguments form two mirrored blocks. {0} to {12} use the entry type at {1}
                // and {11}, and {13} to {25} repeat the same layout with the output type at {14}
                // and {24}. The reception origin sits at {2}, {12}, {15} and {25}.
                sql = System.String.Format(InterfaceVariables.m_request_Stock, CurrentCompany.ID,
                                                                                StockMovementType.Entree.GetDescription(),
                                                                                StockMovementOrigin.Reception.GetDescription(),
                                                                                m_CleCommandes,
                                                                                m_keyEntryFieldName,
                                                                                m_quantityCol,
                                                                                m_filter,
                                                                                m_projectCol,
                                                                                CurrentCompany.ID,
                                                                                CurrentCompany.ID,
                                                                                CurrentCompany.ID,
                                                                                StockMovementType.Entree.GetDescription(),
                                                                                StockMovementOrigin.Reception.GetDescription(),
                                                                                CurrentCompany.ID,
                                                                                StockMovementType.Output.GetDescription(),
                                                                                StockMovementOrigin.Reception.GetDescription(),
                                                                                m_CleCommandes,
                                                                                m_keyEntryFieldName,
                                                                                m_quantityCol,
                                                                                m_filter,
                                                                                m_projectCol,
                                                                                CurrentCompany.ID,
                                                                                CurrentCompany.ID,
                                                                                CurrentCompany.ID,
                                                                                StockMovementType.Output.GetDescription(),
                                                                                StockMovementOrigin.Reception.GetDescription());
                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                cmd.CommandTimeout = 300;
                cmd.ExecuteNonQuery();

                // Read right after the bulk statement. The halving below uses integer division, so
                // an odd delta is truncated: 41 new rows are reported as 20.
                countBefore = StockMovement_Factory.GetAll().Count();

                // Each imported stock line produces two movement rows here (an entry and an exit,
                // both with the reception origin, built from the same source data), so the row
                // delta is halved to report lines rather than rows. For example, 40 new rows are
                // reported as 20.
                this.form.pnlMessage.Text += System.String.Format(Traduction.TradWord(InterfaceVariables.m_ScC_StockMovementCount), (countBefore - count) / 2) + Environment.NewLine + Environment.NewLine;

                // m_CleCommandes fills {0}, then the key column {1}, the quantity column number
                // {2}, the filter {3} and the project column number {4}. The company ID fills {5}
                // to {8}, and the reception origin fills {9}.
                sql = System.String.Format(InterfaceVariables.m_StockArtCountWithComEmptyWithStockMvEmptyForEntryReceptionWithStockArtCode, m_CleCommandes,
                                                                                                                                             m_keyEntryFieldName,
                                                                                                                                             m_quantityCol,
                                                                                                                                             m_filter,
                                                                                                                                             m_projectCol,
                                                                                                                                             CurrentCompany.ID,
                                                                                                                                             CurrentCompany.ID,
                                                                                                                                             CurrentCompany.ID,
                                                                                                                                             CurrentCompany.ID,
                                                                                                                                             StockMovementOrigin.Reception.GetDescription());

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                if (dr.HasRows)
                {
                    int quantity = 0;

                    while (dr.Read() == true)
                    {
                        quantity++;

                        nameList = nameList + dr[InterfaceVariables.m_Field_CleProduits].ToString() + InterfaceVariables.m_ScC_Concatenate + dr[InterfaceVariables.m_Field_LIBELLE_PRODUIT].ToString() + Environment.NewLine;
                    }

                    this.form.pnlMessage.Text += quantity.ToString() + InterfaceVariables.m_ScC_Space + Traduction.TradWord(InterfaceVariables.m_ScC_StockMovementWithoutProject) + Environment.NewLine;
                    this.form.pnlMessage.Text += nameList + Environment.NewLine + Environment.NewLine;
                }

                dr.Close();
                dr.Dispose();
                this.form.pnlMessage.Refresh();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                this.Form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Bulk-creates bookings from the source area and reports the number of new bookings. It
        /// then lists the products returned by the booking error query, using the same mode fields
        /// as Stock.
        /// </summary>
        private void Bookings()
        {
            int count = 0;
            int countBefore = 0;

            string nameList = string.Empty;

            DbDataReader dr = null;

            string sql = null;
            DbCommand cmd = null;

            try
            {
                this.Form.Cursor = Cursors.WaitCursor;

                this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_Import_Booking_Start) + Environment.NewLine + Environment.NewLine;
                this.form.pnlMessage.Refresh();

                count = Booking_Factory.GetAll().Count();

                // Bookings use the branch ID parameter, while orders use the branch-division
                // parameter.
                int branchId = Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, InterfaceVariables.m_branch_id_param, 1, null));

                // branchId fills {0}, {1} and {13} to {16}, and the company ID fills {2} and {8}
                // to {12}. m_CleCommandes fills {3}, and the key column, quantity column number,
                // filter and project column number take {4} to {7}.
                sql = System.String.Format(InterfaceVariables.m_request_Booking, branchId, branchId, CurrentCompany.ID, m_CleCommandes,
                                                                                                                        m_keyEntryFieldName,
                                                                                                                        m_quantityCol,
                                                                                                                        m_filter,
                                                                                                                        m_projectCol,
                                                                                                                        CurrentCompany.ID,
                                                                                                                        CurrentCompany.ID,
                                                                                                                        CurrentCompany.ID,
                                                                                                                        CurrentCompany.ID,
                                                                                                                        CurrentCompany.ID,
                                                                                                                        branchId,
                                                                                                                        branchId,
                                                                                                                        branchId,
                                                                                                                        branchId);

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                cmd.CommandTimeout = 300;
                cmd.ExecuteNonQuery();

                countBefore = Booking_Factory.GetAll().Count();

                this.form.pnlMessage.Text += string.Format(Traduction.TradWord(InterfaceVariables.m_ScC_BookingCount), (countBefore - count)) + Environment.NewLine + Environment.NewLine;

                // The error query takes m_CleCommandes at {0} and the mode fields at {1} to {4}.
                // The company ID fills {5} to {10}, and branchId fills {11} and {12}.
                sql = System.String.Format(InterfaceVariables.m_ScC_Import_Booking_Error, m_CleCommandes,
                                                                                           m_keyEntryFieldName,
                                                                                           m_quantityCol,
                                                                                           m_filter,
                                                                                           m_projectCol,
                                                                                           CurrentCompany.ID,
                                                                                           CurrentCompany.ID,
                                                                                           CurrentCompany.ID,
                                                                                           CurrentCompany.ID,
                                                                                           CurrentCompany.ID,
                                                                                           CurrentCompany.ID,
                                                                                           branchId,
                                                                                           branchId);

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                dr = ConnexionManager.PlmMain.GetReader(cmd);

                if (dr.HasRows)
                {
                    int quantity = 0;

                    while (dr.Read() == true)
                    {
                        quantity++;

                        nameList = nameList + dr[InterfaceVariables.m_Field_CleProduits].ToString() + InterfaceVariables.m_ScC_Concatenate + dr[InterfaceVariables.m_Field_LIBELLE_PRODUIT].ToString() + Environment.NewLine;
                    }

                    this.form.pnlMessage.Text += quantity.ToString() + InterfaceVariables.m_ScC_Space + Traduction.TradWord(InterfaceVariables.m_ScC_BookingWithoutProject) + Environment.NewLine;
                    this.form.pnlMessage.Text += nameList + Environment.NewLine + Environment.NewLine;
                }

                dr.Close();
                dr.Dispose();
                this.form.pnlMessage.Refresh();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                this.Form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike the other steps, this method has no try block and does not set the wait cursor.
        /// An exception here leaves BtnOk_Click before the later steps run and before the
        /// checkboxes are cleared. The method collects the product keys that need an article, lets
        /// the user map them to a profile and material in a dialog, and creates the articles. It
        /// then runs the update query when allowed and reports the new article count and the
        /// unresolved products.
        /// </summary>
        private void StockArticle()
        {
            bool reRead = true;

            int unitValeurSP = ValvoNia.Base.Param.DefaultValuationProfileUnit;

            // Articles cannot be created without a default valuation unit. The run is cancelled by
            // clearing every step, and since StockArticle is called first, the later steps see
            // their checkboxes unchecked and are skipped.
            if (unitValeurSP < 1)
            {
                System.Windows.Forms.MessageBox.Show(System.String.Format(Traduction.TradWord(InterfaceVariables.m_ScC_Import_StockArticle_Error_01)));

                // chbStockArticles is cleared as well. After this return, the remaining if
                // statements in BtnOk_Click find every box unchecked, and the final reset has
                // nothing left to change.
                this.form.chbStockArticles.Checked = false;
                this.form.chbStorageLocations.Checked = false;
                this.form.chbStock.Checked = false;
                this.form.chbSuppliers.Checked = false;
                this.form.chbBookings.Checked = false;
                this.form.chbOrders.Checked = false;
                this.form.chbPurchaseRequests.Checked = false;
                this.form.chbTracking.Checked = false;

                return;
            }

            string sql = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            // This full article table serves two purposes. Its count is the baseline for the
            // statistics message, and its STA_EXT_KEY values decide which product keys still need
            // mapping.
            var TAF_ST = StockArticle_Factory.GetAll();

            // Sets the global MySQL connection configuration from the options, affecting every
            // later MySQL access in the process, before the correspondence lists are read.
            MySQLConnexionManager.MySQLConfig = new MySQLConfig(m_importOptions.Server, m_importOptions.Database, m_importOptions.User, m_importOptions.PasswordNonCrypte, m_importOptions.Port);

            this.form.pnlMessage.Text += Traduction.TradWord(InterfaceVariables.m_ScC_Import_StockArticle_InfoDuringTreatment) + Environment.NewLine + Environment.NewLine;
            this.form.pnlMessage.Refresh();

            // BooksDest is the table handed to the dialog. It receives copies of only the product
            // key and label, and after OK its PRF_ID and MAT_ID values decide which articles are
            // created.
            Correspo_Table Books = Correspo_Factory.GetMultipleCleProduits();
            Correspo_Table BooksDest = Correspo_Factory.GetEmptyTable();

            int count = TAF_ST.Count();

            // Only product keys that do not yet match an article's STA_EXT_KEY are offered for
            // mapping, together with the bar and plate products that have no correspondence.
            foreach (Correspo_Row mcpRow in Books.Where(mcp => !TAF_ST.Any(sta => mcp.CLEPRODUITS.ToString().Trim(' ') == ((object)sta.STA_EXT_KEY).ToString())))
            {
                // Only the source key is trimmed in the filter above, so " AB12 " matches an
                // article key AB12. The copy stored here keeps the spaces until they are trimmed
                // again when the article is created.
                Correspo_Row correspoRow = new Correspo_Row(BooksDest.GetTable());

                correspoRow.CLEPRODUITS = mcpRow.CLEPRODUITS.ToString();
                correspoRow.LIBELLE_PRODUIT = mcpRow.LIBELLE_PRODUIT.ToString();

                BooksDest.NewRow(correspoRow);
            }

            // Bars and plates without a correspondence are appended without the STA_EXT_KEY filter
            // applied to the first list.
            foreach (Correspo_Row correspoRow in Correspo_Factory.GetStockCleProduitsBarsWithoutCorrespo())
            {
                Correspo_Row newCorrespoRow = new Correspo_Row(BooksDest.GetTable());

                newCorrespoRow.CLEPRODUITS = correspoRow.CLEPRODUITS.ToString();
                newCorrespoRow.LIBELLE_PRODUIT = correspoRow.LIBELLE_PRODUIT.ToString();

                BooksDest.NewRow(newCorrespoRow);
            }

            foreach (Correspo_Row correspoRow in Correspo_Factory.GetStockCleProduitsPlatesWithoutCorrespo())
            {
                Correspo_Row newCorrespoRow = new Correspo_Row(BooksDest.GetTable());

                newCorrespoRow.CLEPRODUITS = correspoRow.CLEPRODUITS.ToString();
                newCorrespoRow.LIBELLE_PRODUIT = correspoRow.LIBELLE_PRODUIT.ToString();

                BooksDest.NewRow(newCorrespoRow);
            }

            // When nothing needs mapping, the dialog is skipped and reRead stays true, so the
            // update query still runs.
            if(BooksDest.Any())
            {
                using (FormDataImportCorrespoManager formDataImportCorrespoManager = new FormDataImportCorrespoManager(BooksDest))
                {
                    formDataImportCorrespoManager.Load();

                    if (formDataImportCorrespoManager.ShowDialog() == DialogResult.OK)
                    {
                        // Replaced by an empty table so that Save inserts only the new articles.
                        // The earlier total is already held in count.
                        TAF_ST = StockArticle_Factory.GetEmptyTable();

                        using (SP_Database db = new SP_Database())
                        {
                            db.Add(TAF_ST);

                            foreach (Correspo_Row correspo in BooksDest)
                            {
                                // An article is created only when the user picked both a profile
                                // and a material, both with positive IDs. Unmapped rows are
                                // skipped silently and appear later in the error list.
                                if (correspo.PRF_ID != null && correspo.PRF_ID.ToInt32() > 0)
                                {
                                    if (correspo.MAT_ID != null && correspo.MAT_ID.ToInt32() > 0)
                                    {
                                        StockArticle_Row Row = new StockArticle_Row(TAF_ST.GetTable());

                                        Row.MAT_ID = correspo.MAT_ID.ToInt32();
                                        // GetById(...).FirstOrDefault() is dereferenced directly,
                                        // so the selected profile and material IDs must exist.
                                        Row.STA_NAM = ((object)Profile_Factory.GetById(correspo.PRF_ID.ToInt32()).FirstOrDefault().PRF_NAM).ToString() + InterfaceVariables.m_ScC_Space + ((object)Material_Factory.GetById(correspo.MAT_ID.ToInt32()).FirstOrDefault().MAT_NAM).ToString();
                                        Row.PRF_ID = correspo.PRF_ID.ToInt32();
                                        // Every created article gets the default valuation unit
                                        // checked at the start of the method, which is at least 1
                                        // at this point.
                                        Row.UNIT_VAL = unitValeurSP;
                                        // The external key is trimmed of spaces before storing,
                                        // and the matching above compares the trimmed value.
                                        Row.STA_EXT_KEY = correspo.CLEPRODUITS.ToString().Trim(' ');

                                        TAF_ST.NewRow(Row);
                                    }
                                }
                            }

                            // When no valid mapping was made, no article row is queued and Save is
                            // skipped.
                            if(TAF_ST.Any())
                                db.Save();
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format(Traduction.TradWord(InterfaceVariables.m_ScC_Import_StockArticle_InfoNeededStep01_End)));

                        // If the mapping dialog is cancelled, the update query is not run, and
                        // steps that need articles are cleared so they are skipped. Suppliers and
                        // storage locations still run.
                        reRead = false;

                        this.form.chbPurchaseRequests.Checked = false;
                        this.form.chbOrders.Checked = false;
                        this.form.chbTracking.Checked = false;
                        this.form.chbStock.Checked = false;
                        this.form.chbBookings.Checked = false;
                    }
                }
            }

            // Runs both when no mapping was needed and when the dialog ended with OK. Only a
            // cancelled dialog skips it.
            if (reRead)
            {
                sql = System.String.Format(InterfaceVariables.m_request_StockArticle_Update, m_CleCommandes);

                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                cmd.CommandTimeout = 300;

                cmd.ExecuteNonQuery();
            }

            // The difference covers the articles created from the dialog and any inserted by the
            // update query. For example, 300 before and 318 after reports 18.
            TAF_ST = StockArticle_Factory.GetAll();

            int countBefore = TAF_ST.Count();

            this.form.pnlMessage.Text += System.String.Format(Traduction.TradWord(InterfaceVariables.m_ScC_Import_StockArticle_InfosStatistics), (countBefore - count)) + Environment.NewLine + Environment.NewLine;

            // Lists the products that the article query still returns for the source area, one
            // key, separator and label line each, under their count.
            sql = System.String.Format(InterfaceVariables.m_request_StockArticle, m_CleCommandes);

            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            dr = ConnexionManager.PlmMain.GetReader(cmd);

            string nameList = string.Empty;

            if (dr.HasRows)
            {
                int quantity = 0;

                while (dr.Read() == true)
                {
                    ++quantity;

                    nameList = nameList + dr[InterfaceVariables.m_Field_CleProduits].ToString() + InterfaceVariables.m_ScC_Concatenate + dr[InterfaceVariables.m_Field_LIBELLE_PRODUIT].ToString() + Environment.NewLine;
                }

                this.form.pnlMessage.Text += quantity.ToString() + InterfaceVariables.m_ScC_Space + Traduction.TradWord(InterfaceVariables.m_ScC_Import_StockArticle_InfosErrors) + Environment.NewLine;

                this.form.pnlMessage.Text += nameList + Environment.NewLine + Environment.NewLine;
            }

            dr.Close();
            dr.Dispose();

            this.form.pnlMessage.Refresh();
        }

        /// <summary>
        /// Converts RTF text to plain text by loading it into a throwaway RichTextBox. Any parse
        /// failure is swallowed and yields an empty string, so callers see malformed or non-RTF
        /// input as blank rather than as an exception.
        /// </summary>
        private string RTFtoRawText(string sRTF)
        {
            // The empty string is the result on every failure path.
            string sretval = string.Empty;
            // The control is never shown or parented. It exists only to parse the Rtf property and
            // read Text back.
            System.Windows.Forms.RichTextBox dummy = new System.Windows.Forms.RichTextBox();

            try
            {
                // Setting Rtf throws on text that is not RTF, in which case an empty string is
                // returned.
                dummy.Rtf = sRTF;
                // Text returns the content without the RTF formatting codes.
                sretval = dummy.Text;
            }
            catch
            {
            }

            // Reached on every path, because the empty catch absorbs any exception from setting
            // Rtf or reading Text. The control is therefore always disposed before returning.
            dummy.Dispose();

            return sretval;
        }
    }
}
