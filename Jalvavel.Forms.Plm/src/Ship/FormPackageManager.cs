/*
 * Edits one package record in a form. It creates or loads the package row, attaches its detail
 * rows, status history and document links to the shared SpDatabase, and drives the status group
 * control. When the user picks a status other than the last recorded one, employeeIdBack is set.
 * BeforeSave then turns that into a new history row, and AfterSave reloads the history and may
 * open a destock dialog. Quantity edits raise ActValidateQtyEvent so a subscriber can adjust the
 * proposed value, which is then kept at or above the quantity already assigned to shipments.
 * Auto-numbered packages remember the counter they used so that cancelling creation can restore
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq; 
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.DocLink;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Processes.Base.BackendApi;
using PackageStatusTrad = ValvoNia.Base.TradCombos.PackageStatus;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormPackageManager : FormStandardManager<FormPackage>
    {
        /// <summary>
        /// Carries the current and proposed package quantity to ActValidateQtyEvent handlers, which
        /// may rewrite NewQty or attach a detail table before the manager reads the values back.
        /// </summary>
        public class ValidateQtyPkg
        {
            private int curQuantity;
            private int newQuantity;
            private PackageDet_Table pkgDetTable;
            private bool _valOfDbAssigned;

            public int CurQty
            {
                get
                {
                    return curQuantity;
                }
            }
            public int NewQty
            {
                get
                {
                    return newQuantity;
                }
                // Any value of zero or less falls back to the current quantity. For example, with
                // current 5, setting 0 gives NewQty 5, so GetDelta returns 0 and the caller sees a
                // value different from what it set.
                set
                {
                    newQuantity = value;
                    if (newQuantity <= 0)
                        newQuantity = curQuantity;
                }
            }
            public PackageDet_Table PkgDetTable
            {
                get
                {
                    return pkgDetTable;
                }
                // The flag is raised on every assignment, null included, and nothing in this class
                // lowers it again.
                set
                {
                    pkgDetTable = value;
                    _valOfDbAssigned = true;
                }
            }

            public bool ValueOfDbAssigned
            {
                get
                {
                    return _valOfDbAssigned;
                }
            }

            public ValidateQtyPkg(int curQ, int newQ)
            {
                curQuantity = curQ;
                newQuantity = newQ;
            }

            /// <summary>
            /// Positive when the package grows and negative when it shrinks: current 4 and new 7
            /// give 3.
            /// </summary>
            public int GetDelta()
            {
                return (newQuantity - curQuantity);
            }
        }

        /// <summary>
        /// Backed by a readonly field, so the value is fixed once the instance is constructed.
        /// Together with PackageIsStillInStock and a Checked status it decides whether AfterSave
        /// opens the destock dialog.
        /// </summary>
        private bool IsPackageStatusManagerInUse
        {
            get { return _isPackageStatusManagerInUse; }
        }

        private bool PackageIsStillInStock
        {
            get { return _packageIsStillInStock; }
        }

        /// <summary>
        /// Built lazily on first read and then reused, so the backend stock caller is only created
        /// when the destock dialog is actually needed.
        /// </summary>
        private StockContext stockContext
        {
            get
            {
                this._stockContext ??= new StockContext(this.GetNewBackendApiCallerBaseInfo(), new BackendApiCallerStockMgr(this.PlmContext, ContributorRole.Employee), this.PlmContext.CpyId, this.PlmContext.UserId);
                return this._stockContext;
            }
        }

        /// <summary>
        /// Project id for which ecCle1's query was last built; lets ecCle0_KeySelected skip
        /// rebuilding the query when the same project is selected again.
        /// </summary>
        private int iValueProjectCl01;
        /// <summary>
        /// Row and table handed in by the caller through PackageRow and PackageTable. New and Open
        /// reuse them instead of reloading, so edits stay visible in the caller's table.
        /// </summary>
        private Package_Row sourcePackageRow;
        private Package_Table sourcePackageTable;
        /// <summary>
        /// Working row and table of the package being edited; either the source objects above or
        /// ones loaded from the database.
        /// </summary>
        private Package_Row packageRow;
        private Package_Table packageTable;
        private PackageDet_Table packageDetTable;
        private PackageStatus_Row packageStatusRow;
        private PackageStatus_Table packageStatusTable;
        private PackageType_Table packageTypeTable;
        /// <summary>
        /// Set from IsInvalid on load and after save; BeforeSave uses it to add the new-package
        /// warning to its confirmation prompts.
        /// </summary>
        private bool isNewPackage;
        /// <summary>
        /// Baseline status of the package, set on load and after save and moved to the user's
        /// choice in grpPKG_STA_PropertyChanged. The value -1 makes that handler ignore status
        /// selections.
        /// </summary>
        private int defaultStatusIdx;
        private int mefId;
        /// <summary>
        /// Total quantity of this package already assigned to shipment lines; used as the lower
        /// bound for the quantity box.
        /// </summary>
        private int quantityAssigned;
        /// <summary>
        /// True while a status different from the last recorded one is selected but not yet saved.
        /// It drives history-row creation in BeforeSave, the history reload in AfterSave, and the
        /// employee field.
        /// </summary>
        private bool employeeIdBack;
        private DocLink_Table docLinkTable;
        /// <summary>
        /// Stays false until FormVisible runs, so status values set while the form is being filled
        /// are not taken as user changes.
        /// </summary>
        private bool formVisible;

        /// <summary>
        /// Auto-numbering state: the mode seen at the first numbering request, the counter ids read
        /// for company or project mode, and the number handed out, kept so RestoreParamIfNecessary
        /// can put the counter back.
        /// </summary>
        private PackageAutoNumMode? paramBackUp;
        private int? packageAutoNumCounterIdWorkOrder;
        private int? idPackageStatusCounterForPackageTable;
        private int? idPackageStatusByCompanyForPackageTable;
        private int? nextPkgNumAdd;
        private int? nextPkgNumUpdate;
        private bool packageNumUserCustomized;
        private readonly bool _isPackageStatusManagerInUse;
        private readonly bool _packageIsStillInStock;
        private StockContext _stockContext;
        private ValidateQtyPkg validateQtyPkg;

        /// <summary>
        /// Event for Notifying ShippingManager when PackageQty Changes 
        /// </summary>
        public event Action<ValidateQtyPkg> ActValidateQtyEvent;

        /// <summary>
        /// Function that raises ActValidateQtyEvent to notify ShippingManager.
        /// </summary>
        protected void OnActValidateQtyEvent(ValidateQtyPkg valCls)
        {
            // Handlers run synchronously, so any change they make to valCls.NewQty is already
            // visible when tbxPKG_QTY_ValueChanged reads it right after this call.
            if (this.ActValidateQtyEvent != null)
                this.ActValidateQtyEvent(valCls);
        }

        /// <summary>
        /// Copied into PKG_DEP_FCAST only when a new package is created.
        /// </summary>
        public DateTime? PlanningDate { get; set; }

        /// <summary>
        /// Copied into WS_ID of a new package only when greater than zero.
        /// </summary>
        public int WsId { get; set; }

        public Package_Row PackageRow
        {
            get { return sourcePackageRow; }
            set { sourcePackageRow = value; }
        }

        public Package_Table PackageTable
        {
            get { return sourcePackageTable; }
            set { sourcePackageTable = value; }
        }

        public PackageType_Table PackageTypeTable
        {
            get { return packageTypeTable; }
            set { packageTypeTable = value; }
        }

        /// <summary>
        /// Lower bound for a new status date, checked by VerifyDates. AssignPackageStatusDefaults
        /// sets it only when the history holds exactly one row.
        /// </summary>
        public DateTime? EarliestAllowedDateTimeForStatus { get; set; }

        /// <summary>
        /// A positive mefId narrows the project list loaded in ecCle0_Load.
        /// </summary>
        public FormPackageManager(int mefId): this()
        {
            this.mefId = mefId;
        }

        /// <summary>
        /// After the base cancel, rebinds the status row to the latest history entry. It also drops
        /// the document link table, so the documents tab reloads it from the database if that tab
        /// is showing.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();

            this.AssignPackageStatusDefaults();
            if (this.docLinkTable != null)
            {
                this.docLinkTable.ListChanged -= this.DocLinkTable_Changed;
                this.SpDatabase.Remove(this.docLinkTable);
                this.docLinkTable = null;
            }
            if (base.Form.tsGeneral.SelectedTab == base.Form.tiDocuments)
                this.DownloadDocs();
        }

        /// <summary>
        /// Asks for confirmation in two cases, validates the status date, and turns a pending
        /// status change into a new history row. The base method always runs last and receives the
        /// final e.Cancel.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            SP_Message_Image mbImageType = SP_Message_Image.Question;
            string msg;

            bool changingFromProgrammedToValid = false;
            // Latest recorded status of this package, found by sorting its history rows on PKS_DAT
            // descending.
            PackageStatus_Row pkgStatusRow = this.packageStatusTable.SelectDataRows("PKG_ID=" + this.packageRow.PKG_ID, "PKS_DAT DESC")
                .FirstOrDefault()?.ToSpRow<PackageStatus_Row>();
            if (pkgStatusRow != null)
            {
                // True only when the user changed the status, the last recorded status is Pending,
                // and the row is now Prepared.
                changingFromProgrammedToValid = this.employeeIdBack && pkgStatusRow.PKS_STA.ToInt32(0) == (int)PackageStatus.Pending && this.packageRow.PKG_STA_Int == (int)PackageStatus.Prepared;
            }

            // The package was loaded or last saved as Pending and is still Pending, so it is about
            // to be stored as a planned package.
            if (this.defaultStatusIdx == (int)PackageStatus.Pending && this.packageRow.PKG_STA_Int == ((int)PackageStatus.Pending))
            {
                msg = Traduction.TradWord("Vous enregistrez en tant que colis programmé !");
                // If the translation comes back blank, no prompt is shown and the save goes ahead.
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    if (this.isNewPackage)
                    {
                        msg = Traduction.TradWord("Attention, vous êtes sur le point d'enregistrer un NOUVEAU colis !") + Environment.NewLine + msg;
                        mbImageType = SP_Message_Image.Warning;
                    }
                    DialogResult dr = ElnoRa.MessageBox.Show(msg, Traduction.TradWord("Question ?"), mbImageType, MessageBoxButtons.YesNo);

                    e.Cancel = (dr == DialogResult.No);
                }
            }
            else if (changingFromProgrammedToValid)
            {
                msg = Traduction.TradWord("Attention") + Traduction.TradWord("Le colis deviendra disponible");
                if (this.isNewPackage)
                {
                    msg = Traduction.TradWord("Attention, vous êtes sur le point d'enregistrer un NOUVEAU colis !") + Environment.NewLine + msg;
                    mbImageType = SP_Message_Image.Warning;
                }
                DialogResult dr = ElnoRa.MessageBox.Show(msg, Traduction.TradWord("Question ?"), mbImageType, MessageBoxButtons.YesNo);
                e.Cancel = (dr == DialogResult.No);

            }

            // Runs only if the user did not answer No. VerifyDates returns true for a status date
            // that is too early, which cancels the save.
            if (!e.Cancel)
            {
                form.grpPKG_STA.Verify(false);
                e.Cancel = VerifyDates();
                if (!e.Cancel)
                {
                    if (this.employeeIdBack)
                    {
                        // Builds the history entry from the status control's date and employee
                        // plus the row's new status. RejectChanges first discards other unsaved
                        // history edits, so only this entry goes through NewRow.
                        PackageStatus_Row r = new PackageStatus_Row(this.packageStatusTable.GetTable());
                        r.PKG_ID = this.packageRow.PKG_ID;
                        r.PKS_DAT = this.form.grpPKG_STA.StatusDate;
                        r.EMP_ID = this.form.grpPKG_STA.EmployeeId;
                        r.PKS_STA = this.packageRow.PKG_STA_Int;
                        this.packageStatusTable.RejectChanges();
                        this.packageStatusTable.NewRow(r);
                        // Rebinds packageStatusRow to the newest history entry now that the new
                        // one is in the table.
                        this.AssignPackageStatusDefaults();
                    }

                }
            }
            base.BeforeSave(e);
        }

        /// <summary>
        /// nouvelle fiche package
        /// </summary>
        /// <param name="Key1"></param>
        /// <param name="Nom"></param>
        protected override void New(string Key1, string Nom)
        {
            // Key1 is the project id and Nom the package number. The caller's table is reused when
            // one was supplied; otherwise the project's packages are loaded, using -1 when Key1 is
            // not numeric.
            base.New(Key1, Nom);

            if (this.sourcePackageTable != null)
                packageTable = this.sourcePackageTable;
            else
            {
                int comId = Key1.ToInt32(-1);
                packageTable = Package_Factory.GetByComId(comId, null);
            }

            packageRow = new Package_Row(packageTable.GetTable());
            packageRow.COM_ID = Convert.ToInt32(Key1);
            packageRow.COM_PKG_MAX_WGT = Package_Factory.GetComPkgMaxWgt(Convert.ToInt32(Key1));
            packageRow.PKG_NUM = Nom;
            if (this.WsId > 0)
                packageRow.WS_ID = this.WsId;

            if (this.PlanningDate.HasValue)
                packageRow.PKG_DEP_FCAST = this.PlanningDate;

            // The group column takes the text shown in the project selector ecCle0.
            packageRow[Package_Table.PKG_GRP] = this.form.ecCle0.Text;

            this.packageTable.NewRow(packageRow);
            // The new row becomes the source row, so DownloadDocs and the caller's PackageRow
            // refer to the package just created.
            this.sourcePackageRow = packageRow;
        }

        /// <summary>
        /// Key1 is the project id and Key2 the package id. The caller's row is reused only when it
        /// belongs to the caller's table and both ids match; otherwise the row is found by primary
        /// key. If it is still not found, the package is loaded from the database by id.
        /// </summary>
        protected override void Open(string Key1, string Key2)
        {
            base.Open(Key1, Key2);
            packageRow = null;

            if (sourcePackageTable != null)
            {
                packageTable = this.sourcePackageTable;

                if (sourcePackageRow != null && packageTable.Contains(sourcePackageRow)
                    && Convert.ToInt32(sourcePackageRow.PKG_ID) == Convert.ToInt32(Key2)
                    && Convert.ToInt32(sourcePackageRow.COM_ID) == Convert.ToInt32(Key1))
                    packageRow = this.sourcePackageRow;
                else
                    packageRow = packageTable.FindPrimaryKey(Convert.ToInt32(Key2));
            }

            if (packageRow == null)
            {
                int PkgId = Convert.ToInt32(Key2.Trim());
                packageTable = NormeLin.Plm.Ship.Package.Package_Factory.GetById(PkgId, null);
                packageRow = packageTable.GetFirst();
            }

            //Booking by pkgid
            if (packageRow != null)
                LockStandard.Key = LockKey.Key(packageRow.PKG_ID.ToString());
        }

        /// <summary>
        /// Deletes the documents attached during an abandoned creation with a direct database
        /// command, then removes the unsaved row from the table and forgets the table.
        /// </summary>
        protected override void AfterCancelNew()
        {
            if (this.docLinkTable != null)
            {
                this.docLinkTable.ClearSourceRowPropertyChangedEvent();
                NormeLin.ConnexionManager.Default.ExecDbCommandNonQuery(
                    NormeLin.Base.Document.Document_Factory.GetCommandToDeleteWithDocNumList(this.docLinkTable.GetDocNumList(), CurrentCompany.ID), true);
            }
            if (this.packageTable != null)
            {
                if (this.packageRow != null)
                    this.packageTable.Remove(this.packageRow);
            }
            this.packageTable = null;
        }

        /// <summary>
        /// Puts the auto-number counter back when the abandoned package had taken a number from it.
        /// </summary>
        protected override void BeforeCancelNew()
        {
            base.BeforeCancelNew();
            RestoreParamIfNecessary();
        }

        /// <summary>
        /// For an existing package with pending edits (Cancel button enabled) that is not deleted,
        /// the edits are cancelled before closing. For a package still being created, the unsaved
        /// row is removed so the caller's table does not keep it.
        /// </summary>
        protected override void BeforeClose()
        {
            if (this.docLinkTable != null)
            {
                this.docLinkTable.ClearSourceRowPropertyChangedEvent();
            }

            if (!this.bEnCreation)
            {
                if (this.form.tsBtnCancel.Enabled)
                {
                    if (!this.packageRow.IsDelete)
                    {
                        this.Action_Cancel();
                    }
                }
            }
            else if (this.packageTable != null)
            {
                if (this.packageRow != null)
                    this.packageTable.Remove(this.packageRow);
            }
            base.BeforeClose();
        }

        protected override void AfterOpenAndNew()
        {
            // The status choices must be built from the row's current status before the control is
            // bound to the row further down.
            this.AssertCurrentPackageIsInCorrectStatus();

            this.SpDatabase.Add(this.packageTable);

            // Unregisters the detail table of a previously shown package, so the SpDatabase never
            // holds two detail tables when another package is opened.
            if (this.packageDetTable != null && this.SpDatabase.Contains(this.packageDetTable))
                this.SpDatabase.Remove(this.packageDetTable);
            this.packageDetTable = PackageDet_Factory.GetByPkgId(this.packageRow.PKG_ID.ToInt32(0), null);

            if (this.packageDetTable != null)
                this.SpDatabase.Add(this.packageDetTable);

            this.form.bsPackage_Row.DataSource = this.packageRow;

            if (this.packageRow != null)
            {
                //Definits le Status default
                defaultStatusIdx = this.packageRow.PKG_STA_Int;
                // Taken after binding, so it reflects whether the row has been stored yet, as
                // IsInvalid reports.
                this.isNewPackage = this.packageRow.IsInvalid();
                this.packageRow.PropertyChanged += PackageRow_PropertyChanged;
                // Dimension and weight fields are editable when no package type is chosen.
                this.CheckPackageTypeIsMandatory(this.packageRow.PKG_TYP_ID_Int <= 0);

                // A package being created gets status editing disabled and a history table queried
                // with -1 instead of its id.
                if (this.bEnCreation)
                {
                    EnablePackageStatus(false);
                    this.packageStatusTable = PackageStatus_Factory.GetByPkgId(-1, null);
                }
                else
                {
                    // Status editing on an existing package needs an editable row with at least
                    // one detail row; a non-editable row is then locked entirely.
                    bool hasPackageDetRows = !this.bEnCreation && this.packageRow.IsEditable() && this.packageDetTable.Count > 0;
                    EnablePackageStatus(hasPackageDetRows);
                    this.packageStatusTable = PackageStatus_Factory.GetByPkgId(this.packageRow.PKG_ID.ToInt32(0), null);

                    if (this.packageRow.IsEditable() == false)
                    {
                        LockPackageStatus();
                    }
                }
                this.SpDatabase.Add(this.packageStatusTable);
                this.form.bsPackageStatus_Table.DataSource = this.packageStatusTable;
                this.AssignPackageStatusDefaults();
                EnablePackageTag(false);
            }

            if (!this.bEnCreation)
                LockStandard.Key = LockKey.Key(packageRow.PKG_ID.ToString());

            this.form.lblPKG_NET_WGT.Text = BuildPackageColumns.GetWeightHeader();
            this.form.lblPKG_NET_WGT_COEFF.Text = BuildPackageColumns.GetWeightHeader();
        }

        /// <summary>
        /// Binds packageStatusRow to the most recent history entry of the package. If none matches,
        /// the previous binding is kept, and a blank row is created only when none exists yet. It
        /// then enables Reset only when the latest entry is Pending.
        /// </summary>
        private void AssignPackageStatusDefaults()
        {
            if (this.packageStatusTable != null && this.packageRow != null)
            {
                PackageStatus_Row lastMatch = this.packageStatusTable.SelectDataRows("PKG_ID=" + this.packageRow.PKG_ID, "PKS_DAT DESC")
                    .FirstOrDefault()?.ToSpRow<PackageStatus_Row>();
                if (lastMatch != null)
                    this.packageStatusRow = lastMatch;
            }

            if (this.packageStatusRow == null)
                this.packageStatusRow = new PackageStatus_Row(packageStatusTable.GetTable());

            this.form.bsPackageStatus_Row.DataSource = this.packageStatusRow;
            if (this.packageStatusTable != null && this.packageStatusTable.Count > 0)
            {
                // Sorted by date descending, so First() is the latest entry; nothing is grouped
                // despite the variable name.
                var groupedByPksDat = this.packageStatusTable.OrderByDescending(pkgStatusRow => pkgStatusRow.PKS_DAT.ToDateTime(false));

                PackageStatus_Row pkgStatusRow = groupedByPksDat.First();
                // With a single history entry, its date becomes the earliest date a new status may
                // take.
                if (this.packageStatusTable.Count == 1)
                    this.EarliestAllowedDateTimeForStatus = pkgStatusRow[nameof(PackageStatus_Row.PKS_DAT)].ToDateTime(true);

                if (pkgStatusRow.PKS_STA.ToEnumType<PackageStatus>() == PackageStatus.Pending)
                    this.form.btnCmReset.Enabled = true;
                else
                    this.form.btnCmReset.Enabled = false;
            }
            else
                this.form.btnCmReset.Enabled = false;
        }

        protected override void AfterSave()
        {
            // Same condition as on load: status editing needs an editable, already saved row with
            // detail rows.
            EnablePackageStatus(packageRow.IsEditable() && !this.bEnCreation && this.packageDetTable != null && this.packageDetTable.Count > 0);
            EnablePackageTag(false);
            this.isNewPackage = this.packageRow.IsInvalid();

            // After a status change, the history is reloaded from the database so the saved entry
            // is shown. A package that reached Checked while the stock flags hold is then sent to
            // the destock dialog.
            if (this.employeeIdBack)
            {
                if (this.SpDatabase.Contains(this.packageStatusTable))
                    this.SpDatabase.Remove(this.packageStatusTable);
                this.packageStatusTable = PackageStatus_Factory.GetByPkgId(this.packageRow.PKG_ID.ToInt32(0), null);
                this.form.bsPackageStatus_Table.DataSource = this.packageStatusTable;
                this.SpDatabase.Add(this.packageStatusTable);
                if (this.packageRow.PackageStatus == PackageStatus.Checked && this.IsPackageStatusManagerInUse && this.PackageIsStillInStock)
                {
                    using (var pkgManager = new FormShippingProductDestockManager(new ShippingProductDestockContext(this.stockContext)
                    {
                        PackageToDestockList = new HashSet<int> { this.packageRow.PKG_ID.ToInt32(0) }
                    }))
                    {
                        pkgManager.Load();
                        pkgManager.ShowDialog();
                    }
                }
                this.employeeIdBack = false;
            }

            this.AssertCurrentPackageIsInCorrectStatus();
            // The saved status becomes the new baseline for detecting later status changes.
            this.defaultStatusIdx = this.packageRow.PKG_STA_Int;

            if (this.m_Lock == null)
                LockStandard.Key = LockKey.Key(this.packageRow.PKG_ID.ToString());
        }

        /// <summary>
        /// Subscribes the form's control events; UnhandleEvents removes the same handlers plus the
        /// document table's ListChanged handler.
        /// </summary>
        protected override void HandleEvents()
        {
            this.form.ecCle0.KeySelected += this.ecCle0_KeySelected;
            ((DevComponents.DotNetBar.ButtonItem)this.form.tsBtnNew).Click += this.CommandAddRowClick;
            this.form.btnCmReset.Click += this.btnResetEvent_Click;
            this.form.dbstbType.UserControlTypeBeforeOpen += this.dbstbTypeaddFormulaire_VenirDuFormulaire;
            this.form.ecCle1.Enter += this.ecCle1_Enter;
            this.form.dbstbType.Load += dbstbType_Load;
            this.form.ecCle0.Load += ecCle0_Load;
            this.form.tbxPKG_QTY.ValueChanged += tbxPKG_QTY_ValueChanged;
            this.form.tsGeneral.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(tsGeneral_SelectedTabChanged);
            this.form.grpPKG_STA.PropertyChanged += grpPKG_STA_PropertyChanged;
            this.form.dbstbShipmentCategory.Load += dbstbShipmentCategory_Load;

            base.HandleEvents();
        }


        protected override void UnhandleEvents()
        {
            this.form.ecCle0.KeySelected -= ecCle0_KeySelected;
            ((DevComponents.DotNetBar.ButtonItem)this.form.tsBtnNew).Click -= this.CommandAddRowClick;
            this.form.ecCle0.Load -= ecCle0_Load;
            this.form.btnCmReset.Click -= this.btnResetEvent_Click;
            this.form.dbstbType.UserControlTypeBeforeOpen -= this.dbstbTypeaddFormulaire_VenirDuFormulaire;
            this.form.ecCle1.Enter -= this.ecCle1_Enter;
            this.form.dbstbType.Load -= dbstbType_Load;

            this.form.tsGeneral.SelectedTabChanged -= this.tsGeneral_SelectedTabChanged;

            if (this.docLinkTable != null)
                this.docLinkTable.ListChanged -= DocLinkTable_Changed;

            this.form.tbxPKG_QTY.ValueChanged -= tbxPKG_QTY_ValueChanged;

            this.form.grpPKG_STA.PropertyChanged -= grpPKG_STA_PropertyChanged;
            this.form.dbstbShipmentCategory.Load -= dbstbShipmentCategory_Load;

            base.UnhandleEvents();
        }

        /// <summary>
        /// Detaches the row handler so the row, which may belong to the caller's table, keeps no
        /// reference to this manager.
        /// </summary>
        public override bool Dispose()
        {
            if (this.packageRow != null)
                this.packageRow.PropertyChanged -= PackageRow_PropertyChanged;

            return base.Dispose();
        }

        /// <summary>
        /// Before the base delete, the package's detail and history tables are deleted and the row
        /// is detached and removed from its table. packageRow becomes null, so later code must not
        /// assume a row.
        /// </summary>
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            if (this.packageTable != null)
            {
                if (this.packageRow != null)
                {
                    if (this.packageDetTable != null)
                        this.packageDetTable.Delete(false);

                    this.packageStatusTable.Delete(false);

                    this.packageRow.PropertyChanged -= PackageRow_PropertyChanged;
                    packageTable.Remove(this.packageRow);
                    this.packageRow = null;
                }
            }
            base.Delete(e);
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // The documents tab is shown only when electronic document management is switched on
            // in the parameters.
            this.form.tiDocuments.Visible = ValvoNia.Base.Param.ElectronicDocumentManagement;

            // With a project already chosen, focus moves to the package number field.
            if (ObjectExtensions.ToInt32(form.ecCle0.ValeurCleInt, -1) > 0)
            {
                form.ecCle1.Select();
                form.ecCle1.Focus();
            }

            // From here on, status selections in grpPKG_STA are treated as user actions.
            this.formVisible = true;
        }

        private void dbstbShipmentCategory_Load(object sender, EventArgs e)
        {
            this.form.dbstbShipmentCategory.UserControlCreationType = typeof(FormShipmentCategoryManager);
        }

        private void tbxPKG_QTY_ValueChanged(object sender, EventArgs e)
        {
            // The assigned total is fetched lazily when the field is negative, and then reused.
            if (this.quantityAssigned < 0)
            {
                if (this.packageRow != null)
                    this.quantityAssigned = ShipmentDet_Factory.GetTotalQuantityOfPkgAssigned(this.packageRow.PKG_ID.ToInt32(0));
                else
                    this.quantityAssigned = 0;
            }

            // Returning on an unchanged value keeps a reset of the box to the row's value from
            // raising the event again.
            int currentQty = this.packageRow.PKG_QTY.ToInt32(0);
            int newQty = this.form.tbxPKG_QTY.Value;
            if (newQty == currentQty)
                return;

            // The object is created once, so CurQty stays the quantity seen at the first change,
            // and later changes only update NewQty.
            if (this.validateQtyPkg == null)
                this.validateQtyPkg = new ValidateQtyPkg(currentQty, newQty);
            else
                this.validateQtyPkg.NewQty = newQty;

            OnActValidateQtyEvent(this.validateQtyPkg);

            // Example with an assigned total of 6. If no handler changes NewQty, a user value of 8
            // stays 8 and a value of 3 becomes max(6, 3) = 6. If a handler rewrote NewQty to 4, it
            // is raised to 6. A user value of 0 makes the setter return CurQty, which also takes
            // the else branch.
            if (this.validateQtyPkg.NewQty == newQty)//In cases Shipping Tab not available
                this.form.tbxPKG_QTY.Value = Math.Max(this.quantityAssigned, this.form.tbxPKG_QTY.Value);
            else
            {
                if (this.validateQtyPkg.NewQty < this.quantityAssigned)
                    this.validateQtyPkg.NewQty = this.quantityAssigned;
                this.form.tbxPKG_QTY.Value = this.validateQtyPkg.NewQty;
            }
        }

        #region
        /// <summary>
        /// Remplit les combobox avec tous les packages
        /// </summary>
        /// <param name="sender">L'objet qui l'envoi</param>
        /// <param name="e">Evenement</param>
        private void ecCle0_KeySelected(object sender, KeySelectedEventArgs e)
        {
            // The package list query in ecCle1 is rebuilt only when a different project is
            // selected.
            int comId = this.form.ecCle0.ValeurCleInt.ToInt32(0);
            if (this.iValueProjectCl01 != comId)
                this.form.ecCle1.Requete = Package_Factory.GetPackagesByComIdQuery(comId);

            this.iValueProjectCl01 = comId;
        }

        /// <summary>
        /// Nouveau
        /// </summary>
        /// <param name="sender">L'objet qui l'envoi</param>
        /// <param name="e">Evenement</param>
        private void CommandAddRowClick(object sender, EventArgs e)
        {
            // Works only when the package number box is empty, a project is chosen and
            // auto-numbering is enabled. It fetches the next number, puts it in ecCle1 and starts
            // a new package. If no number is returned, nothing happens.
            PackageAutoNumMode autoNumMode;
            if (this.form.ecCle1.Text.Trim() == string.Empty)
            {
                int comId = this.form.ecCle0.ValeurCleInt.ToInt32(0);
                if (comId > 0)
                {
                    if (Param.PackageAutoNumMode != PackageAutoNumMode.Disabled)
                    {
                        // Reads and remembers the counter ids before the next number is taken, so
                        // RestoreParamIfNecessary has them if creation is cancelled.
                        this.TryGetParametersIfNeeded(comId);

                        long? packageNumToUse = Package_Factory.GetPackageNextNum(comId, null);
                        if (packageNumToUse != null)
                        {
                            this.form.ecCle1.Text = packageNumToUse.ToString();
                            this.packageNumUserCustomized = true;
                            autoNumMode = Param.PackageAutoNumMode;

                            // Company mode remembers the number in nextPkgNumAdd and project mode
                            // in nextPkgNumUpdate; RestoreParamIfNecessary reads the matching one.
                            if (autoNumMode == PackageAutoNumMode.Company)
                            {
                                this.nextPkgNumAdd = packageNumToUse.Value.ToInt32(0);
                            }
                            else if (autoNumMode == PackageAutoNumMode.Project)
                                this.nextPkgNumUpdate = packageNumToUse.Value.ToInt32(0);
                            base.Action_New();
                        }
                    }
                }
            }
        }

        private void ecCle1_Enter(object sender, EventArgs e)
        {
            // Focusing the package number box allows a number that does not exist yet to start a
            // new package.
            this.form.ecCle1.AutoCreation = true;
        }

        private void ecCle0_Load(object sender, EventArgs e)
        {
            // A positive mefId limits the projects to those of that id; otherwise all projects of
            // the current company are listed.
            if (this.mefId > 0)
            {
                this.form.ecCle0.Requete = NormeLin.Base.Project.Project_Factory.RequestGetByMefId(this.mefId);
            }
            else
            {
                this.form.ecCle0.Requete = NormeLin.Base.Project.Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
            }

        }

        /// <summary>
        /// Configure le filtre des forfaits de colis
        /// </summary>
        /// <param name="sender">L'objet qui l'envoi</param>
        /// <param name="e">Evenement</param>
        private void dbstbType_Load(object sender, EventArgs e)
        {
            // Lets the type selector open the package type editor and lists only the current
            // company's types.
            this.form.dbstbType.UserControlCreationType = typeof(FormPackageTypesManager);
            this.form.dbstbType.Requete = PackageType_Factory.sRequetePackageTypeForCompany(CurrentCompany.ID);
        }

        /// <summary>
        /// Pre-fills the package type editor with the current company and the text typed in the
        /// selector.
        /// </summary>
        private void dbstbTypeaddFormulaire_VenirDuFormulaire(object sender, UserControlBeforeOpenEventArgs e)
        {
            e.UserControlForm.sValeurCle0 = CurrentCompany.Name;
            e.UserControlForm.iValeurCle0 = CurrentCompany.ID;
            e.UserControlForm.sValeurCle1 = e.sValue;
        }

        private void PackageRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.form != null)
            {
                // Property names are compared case-insensitively against the column names.
                if (e.PropertyName.ToUpperInvariant() == Package_Table.PKG_TYP_ID.ToUpperInvariant())
                {
                    this.AssertCurrentPackageTypeIsValid();
                }
                else if (e.PropertyName.ToUpperInvariant() == Package_Table.PKG_STA.ToUpperInvariant())
                {
                    // The employee field is offered only while a status change is pending, the
                    // package has detail rows and the status control is enabled.
                    bool enableTag = this.employeeIdBack && this.packageDetTable.Count > 0 && this.form.grpPKG_STA.IsStatusEnabled();
                    EnablePackageTag(enableTag);
                }
            }
        }

        private void AssertCurrentPackageTypeIsValid()
        {
            if (packageRow.IsNullOrDbNull())
                return;

            // With no type, the dimension fields are editable so the values can be typed in.
            if (this.packageRow.PKG_TYP_ID_Int == 0)
            {
                this.CheckPackageTypeIsMandatory(true);
                return;
            }
            else
            {
                // The type is looked up in the loaded type table first. If it is missing there, it
                // is loaded from the database and cached in that table.
                PackageType_Row packageType = this.packageTypeTable.FindPrimaryKey(this.packageRow.PKG_TYP_ID_Int);
                if (packageType.IsNullOrDbNull())
                {
                    packageType = NormeLin.Plm.Ship.PackageType.PackageType_Factory.GetById(this.packageRow.PKG_TYP_ID_Int).GetFirst();
                    if (!packageType.IsNullOrDbNull())
                        this.packageTypeTable.Add(packageType);
                }
                    
                // Dimension fields are editable only when the type id does not resolve to a type.
                CheckPackageTypeIsMandatory(packageType.IsNullOrDbNull());
                return;
            }
        }

        private void CheckPackageTypeIsMandatory(bool bEnable)
        {
            // bEnable controls the dimension and weight fields, except the true weight field,
            // which is always enabled.
            this.form.tbmGrsHeight.Enabled = bEnable;
            this.form.tbmTrueWgt.Enabled = true;
            this.form.tbmMaxWgt.Enabled = bEnable;
            this.form.tbmNetLen.Enabled = bEnable;
            this.form.tbmNetWidth.Enabled = bEnable;
            this.form.tbmNetHeight.Enabled = bEnable;
            this.form.tbmGrsWidth.Enabled = bEnable;
            this.form.tbmTareWgt.Enabled = bEnable;
            this.form.tbmGrsLen.Enabled = bEnable;
        }

        private void EnablePackageStatus(bool b)
        {
            // Status editing also requires the user's modification right, whatever b is.
            this.form.grpPKG_STA.EnableStatus(base.bDroitModification && b);
        }

        private void EnablePackageTag(bool b)
        {
            this.form.grpPKG_STA.EnableEmployee(b);
        }

        /// <summary>
        /// Used for non-editable packages: disables the type, quantity, status, number and group
        /// fields as well as the dimension fields.
        /// </summary>
        private void LockPackageStatus()
        {
            CheckPackageTypeIsMandatory(false);
            this.form.dbstbType.Enabled = false;
            ((System.Windows.Forms.Control)form.tbxPKG_QTY).Enabled = false;
            this.form.grpPKG_STA.Enabled = false;
            ((System.Windows.Forms.Control)form.tbxPKG_NUM).Enabled = false;
            ((System.Windows.Forms.Control)form.tbxPKG_GRP).Enabled = false;
        }

        private void tsGeneral_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (e.NewTab == this.form.tiDocuments)
            {
                this.DownloadDocs();
            }
        }

        private void DownloadDocs()
        {
            if (this.docLinkTable != null)
            {
                // Keeps the loaded document table when its key matches the current package. An
                // existing package is matched against the source row's id, and a new one against
                // the working row's id.
                bool docsOfOtherPackage = !this.bEnCreation
                    ? this.sourcePackageRow != null && this.docLinkTable.ColKey1.ToInt32(0) != this.sourcePackageRow.PKG_ID.ToInt32(0)
                    : this.docLinkTable.ColKey1.ToInt32(0) != this.packageRow.PKG_ID.ToInt32(0);
                if (!docsOfOtherPackage)
                    return;

                this.docLinkTable.ListChanged -= this.DocLinkTable_Changed;
                this.SpDatabase.Remove(this.docLinkTable);
            }

            // An existing package is looked up by the source row's id. During creation the working
            // row is passed with an extra document-type filter, and both cases look up documents
            // by DLN_KEY1.
            int pkgId = !this.bEnCreation && this.sourcePackageRow != null ? this.sourcePackageRow.PKG_ID.ToInt32(0) : this.packageRow.PKG_ID.ToInt32(0);
            this.docLinkTable = DocLink_Factory.GetForEntity(bEnCreation ? packageRow : null, bEnCreation ? new Dictionary<string, string>()
                                                                            { { NormeLin.Base.DocLink.Fields.DLN_DLT_Field, NormeLin.Base.DocLink.Collections.DocLinkTypeDB.DDN } } : null,
                                                                            NormeLin.Base.DocLink.Fields.DLN_KEY1_Field, new object[] { pkgId }); 

            this.SpDatabase.Add(this.docLinkTable);
            this.form.dlAttachments.SpDatabase = this.SpDatabase;
            this.form.dlAttachments.DocLinkTable = this.docLinkTable;
            // Subscribed after the table is registered, so the document flag follows later
            // additions and removals.
            this.docLinkTable.ListChanged += DocLinkTable_Changed;
        }

        /// <summary>
        /// Keeps PKG_DOC_FLG at 1 after any document is added and at 0 once the last one is
        /// deleted. It writes only when the value actually differs.
        /// </summary>
        private void DocLinkTable_Changed(object sender, ListChangedEventArgs e)
        {
            var listTypeChanged = e.ListChangedType;

            switch (listTypeChanged)
            {
                case ListChangedType.ItemDeleted:
                    if (this.docLinkTable.Count == 0)
                    {
                        if (this.packageRow.PKG_DOC_FLG.ToInt32(0) != 0)
                        {
                            this.packageRow.PKG_DOC_FLG = 0;
                        }
                    }
                    break;
                case ListChangedType.ItemAdded:
                    if (packageRow.PKG_DOC_FLG.ToInt32(0) != 1)
                    {
                        packageRow.PKG_DOC_FLG = 1;
                    }
                    break;
            }

        }

        /// <summary>
        /// Returns true when the status date is invalid. It checks only when PKG_STA was changed,
        /// an earliest date is known and history exists. Example: earliest 10:00 and chosen 09:30
        /// sets the error and returns true. In every other case the error is cleared.
        /// </summary>
        private bool VerifyDates()
        {
            if (this.packageTable.IsFieldUpdate(this.packageRow.DataRow, Package_Table.PKG_STA))
            {
                if (this.EarliestAllowedDateTimeForStatus.HasValue && this.packageStatusTable != null && this.packageStatusTable.Count > 0)
                {
                    var newStatusDate = this.form.grpPKG_STA.StatusDate.ToDateTime(true);
                    var earliestDate = this.EarliestAllowedDateTimeForStatus;
                    if (newStatusDate < earliestDate)
                    {
                        form.errorProviderForm.SetError(this.form.grpPKG_STA.StatusDateControl, Traduction.TradWord("La date ne peut pas être antérieure à la dernière "));
                        return true;
                    }
                }
            }

            form.errorProviderForm.SetError(this.form.grpPKG_STA.StatusDateControl, null);
            return false;
        }
        #endregion


        ///<summary>
        ///responsable de configurer le component status, and the list of item
        /// </summary>
        private void AssertCurrentPackageIsInCorrectStatus()
        {
            // Fills the status control with the current status followed by the statuses it may
            // move to.
            PackageStatus currentPackageStatus = this.packageRow.PackageStatus;
            List<PackageStatus> packageStatusProcessed = this.GetProcessedPackageStatusList(currentPackageStatus);
            TradComboList<PackageStatusTrad> statusTradList = this.CreateSublistFromPackageStatusTradList(packageStatusProcessed);

            this.form.grpPKG_STA.SetStatusCollection(statusTradList);
        }

        /// <summary>
        /// Pre-fills one null per requested status, then puts each translated entry at the index of
        /// its status, so the result keeps the order of statusList. A status with no translated
        /// entry stays null at its position.
        /// </summary>
        private TradComboList<PackageStatusTrad> CreateSublistFromPackageStatusTradList(List<PackageStatus> statusList)
        {
            int ndx = -1;
            ValvoNia.Base.TradCombos.PackageStatusCollection packageStatusColList = ValvoNia.Base.TradCombos.PackageStatusCollection.GetAll();
            var subList = new ValvoNia.Base.TradCombos.PackageStatusCollection();
            foreach (var _ in statusList)
            {
                subList.Add(null);
            }
            foreach (PackageStatusTrad packageStatusTrad in packageStatusColList)
            {
                ndx = statusList.FindIndex(packageStatus => (int)packageStatus == packageStatusTrad.Value);
                if (ndx == -1)
                    continue;

                subList[ndx] = packageStatusTrad;
            }
            return subList;
        }


        /// <summary>
        /// Builds the status choices, current status first. Pending gives [Pending, Prepared],
        /// Checked gives [Checked, Pending, Prepared], Prepared gives [Prepared, Checked, Pending],
        /// and any other status gives only itself.
        /// </summary>
        private List<PackageStatus> GetProcessedPackageStatusList(PackageStatus pkgStatus)
        {
            var pkgStatusList = new List<PackageStatus>();
            pkgStatusList.Add(pkgStatus);
            if (pkgStatus != PackageStatus.Prepared)
            {
                if (pkgStatus == PackageStatus.Pending)
                {
                    pkgStatusList.Add(PackageStatus.Prepared);
                }
                else if (pkgStatus == PackageStatus.Checked)
                {
                    pkgStatusList.Add(PackageStatus.Pending);
                    pkgStatusList.Add(PackageStatus.Prepared);
                }
            }
            else
            {
                pkgStatusList.Add(PackageStatus.Checked);
                pkgStatusList.Add(PackageStatus.Pending);
            }
            return pkgStatusList;
        }

        private void TryGetParametersIfNeeded(int comId)
        {
            NormeLin.Base.Project.Project_Row projectRow;
            PackageAutoNumMode autoNumMode = Param.PackageAutoNumMode;
            // The mode seen at the first call is kept for the restore, even if the parameter
            // changes later.
            if (!this.paramBackUp.HasValue)
                this.paramBackUp = autoNumMode;

            if (autoNumMode == PackageAutoNumMode.Company)
            {
                // In company mode, the counter id is read from the parameters once per manager
                // instance.
                if (!this.idPackageStatusCounterForPackageTable.HasValue)
                    this.idPackageStatusCounterForPackageTable = NormeLin.Base.Param.Param_Factory.ValeurParam(CurrentCompany.ID, NormeLin.Base.Param.Fields.PrmValuePkgCounter, null, null, null).ToInt32Nullable();
            }
            else if (autoNumMode == PackageAutoNumMode.Project)
            {
                // The project counter is read once per project; choosing another project reads
                // that project's values.
                if (this.packageAutoNumCounterIdWorkOrder != comId)
                {
                    this.packageAutoNumCounterIdWorkOrder = comId;
                    projectRow = NormeLin.Base.Project.Project_Factory.GetById(comId, null, false, false).GetFirst();
                    if (projectRow != null)
                        this.idPackageStatusByCompanyForPackageTable = projectRow[NormeLin.Base.Project.Fields.PRO_PKG_CNT_Field].ToInt32Nullable();
                }
            }
        }

        /// <summary>
        /// Puts the auto-number counter back using the mode kept by TryGetParametersIfNeeded. It
        /// acts only after CommandAddRowClick has filled in a number, and only when both the
        /// counter id and the number handed out are known.
        /// </summary>
        private void RestoreParamIfNecessary()
        {
            if (this.packageNumUserCustomized == false)
                return;
            if (!this.paramBackUp.HasValue)
                return;

            PackageAutoNumMode paramBackUpValue = this.paramBackUp.Value;
            switch (paramBackUpValue)
            {
                case PackageAutoNumMode.Company:
                    {
                        if (this.idPackageStatusCounterForPackageTable.HasValue == false)
                            break;
                        if (this.nextPkgNumAdd.HasValue == false)
                            break;

                        NormeLin.Base.Param.Param_Factory.TryRestoreIntParamValue(CurrentCompany.ID, NormeLin.Base.Param.Fields.PrmValuePkgCounter, this.nextPkgNumAdd.Value, this.idPackageStatusCounterForPackageTable.Value, null);
                        break;
                    }
                case PackageAutoNumMode.Project:
                    {
                        if (this.packageAutoNumCounterIdWorkOrder.HasValue == false)
                            break;
                        if (this.nextPkgNumUpdate.HasValue == false)
                            break;

                        // A missing project counter id is passed as 0.
                        NormeLin.Base.Project.Project_Factory.TryRestorePackageAutoNumCounter(this.packageAutoNumCounterIdWorkOrder.Value, this.nextPkgNumUpdate.Value, this.idPackageStatusByCompanyForPackageTable.ToInt32(0), null);

                        break;
                    }
            }
        }

        /// <summary>
        /// Deletes the package's whole status history and sets the row's status to 0, then rebinds
        /// the status row. The Reset button is enabled only when the latest entry is Pending.
        /// </summary>
        private void btnResetEvent_Click(object sender, EventArgs e)
        {
            if (this.packageRow == null)
                return;

            this.packageStatusTable.Delete(false);
            this.packageRow.PKG_STA = 0;

            this.AssignPackageStatusDefaults();
        }

        private void grpPKG_STA_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores status changes made while the form is still being filled.
            if (this.formVisible == false)
                return;

            if (e.PropertyName == "SelectedStatus")
            {
                if (this.defaultStatusIdx == -1)
                    return;

                // A status different from the last recorded one marks a pending change: the date
                // is set to now, and the date and employee fields are opened.
                if (this.form.grpPKG_STA.SelectedStatus != this.packageStatusRow.PKS_STA.ToInt32(0))
                {
                    employeeIdBack = true;
                    this.defaultStatusIdx = this.form.grpPKG_STA.SelectedStatus;
                    this.form.grpPKG_STA.StatusDate = DateTime.Now;
                    this.form.grpPKG_STA.StatusDateControl.Enabled = true;
                    this.form.grpPKG_STA.EnableEmployee(true);
                }
                else
                {
                    // Selecting the recorded status again discards unsaved history edits and
                    // restores the date and employee of the last entry.
                    employeeIdBack = false;
                    this.packageStatusTable.RejectChanges();
                    this.AssignPackageStatusDefaults();
                    if (this.packageStatusTable.Count == 0)
                    {
                        // Any exception the control raises when its date is cleared is swallowed.
                        try
                        {
                            this.form.grpPKG_STA.StatusDate = null;
                        }
                        catch
                        {
                        }
                    }
                    else
                        this.form.grpPKG_STA.StatusDate = this.packageStatusRow.PKS_DAT.ToDateTime(true);
                    this.form.grpPKG_STA.EmployeeId = this.packageStatusRow.EMP_ID;
                    this.form.grpPKG_STA.StatusDateControl.Enabled = false;
                    EnablePackageTag(false);
                }
                return;
            }
            // Each new status date is checked at once, so the error shows before saving.
            if (e.PropertyName == "StatusDate")
            {
                if (this.form.grpPKG_STA.StatusDate != null)
                    this.VerifyDates();
            }
        }
    }
}
