/*
 * Manages the shipment editing form: it picks or creates the shipment row on New or Open, then
 * AfterOpenAndNew loads the related details, status history, carriage, address, supplier-address
 * and contact tables, registers them with SpDatabase along with their key links, and binds them to
 * the form controls. Status edits made in grpSHP_STA set a flag. BeforeSave turns that flag into
 * one new status-history row, and AfterSave reloads the history and can open a destock dialog once
 * the shipment is sent. The Auto* fields keep the numbering counters as they were before a number
 * is generated, so cancelling a new shipment can restore them. Documents load when their tab is
 * selected, and contacts load on a background task the first time their tab is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;

using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using NormeLin;
using NormeLin.Base.Address;
using NormeLin.Base.Lock;
using NormeLin.Base.Supplier_Address;
using NormeLin.Base.Contact;
using NormeLin.Base.Document;
using NormeLin.Base.DocLink;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Address;
using NormeLin.Base.Project_Contact;
using NormeLin.Base.Contract;
using NormeLin.Base.Supplier;
using NormeLin.Base.Param;
using NormeLin.Plm.Ship.ShipmentStatus;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageShp;

using ElnoRa;
using ElnoRa.Data;

using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Processes.Base.BackendApi;

using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
using TradPackageStatus = ValvoNia.Base.TradCombos.PackageStatus;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Manager du formulaire d'expédition
    /// <para>Gère les événements du data-binding</para>
    /// </summary>
    public partial class FormShipmentManager : FormStandardManager<FormShipment>
    {
        #region Variables

        /// <summary>
        /// Project id that the ecCle1 shipment query was last built for. It starts at -1 so the
        /// first selected project always builds a query.
        /// </summary>
        private int comId = -1;

        /// <summary>
        /// Row and table supplied from outside through ShipmentRow and ShipmentTable. New adds to
        /// the supplied table instead of loading one, and Open reuses the supplied row when its
        /// keys match.
        /// </summary>
        private Shipment_Row m_rShipmentRow;
        private Shipment_Table m_tShipmentCreate;

        /// <summary>
        /// Working shipment row bound to the form. It is set by New or Open and cleared by
        /// AfterCancelNew and Delete.
        /// </summary>
        private Shipment_Row m_rShipment;
        private Shipment_Table m_tShipment;
        private ShipmentDet_Table m_tShipmentDet;

        /// <summary>
        /// Newest status-history row by SHS_DAT, or an empty new row when the history has none.
        /// Status changes are compared against it.
        /// </summary>
        private ShipmentStatus_Row m_rCurrentShipmentStatus;
        private ShipmentStatus_Table m_tShipmentStatus;

        private Carriage_Row m_rCarriage;
        private CarriageShp_Table m_tCarriageShp;

        private Project_Address_Table m_tProjectAddress;
        private Address_Table m_tAddress;
        private Supplier_Address_Table m_tSupplierAddress;

        /// <summary>
        /// Status value taken at open, after a save and on each differing selection. BeforeSave
        /// compares it with 1, and the status handler ignores selections while it is -1.
        /// </summary>
        private int _prevShsSta;
        /// <summary>
        /// Filter ids set by the constructor. A value of 0 means that filter is not active, because
        /// every check tests for a value greater than 0.
        /// </summary>
        private int m_iMefIdFilter;
        private int m_iCliIdFilter;
        private int m_iWsId;
        private int m_subcontractorFilter;
        /// <summary>
        /// True once the user picks a status different from the current history row. BeforeSave
        /// then writes a history row, and AfterSave resets the flag.
        /// </summary>
        private bool statusChanged;
        /// <summary>
        /// Stops a second background contact load from starting while one is still running.
        /// </summary>
        private bool m_bContactsLoading;

        private DocLink_Table m_tDoc;
        private Project_Contact_Table m_tProjectContact;
        private Contact_Table m_tContact;

        private DateTime? m_dtPlanningDate;

        /// <summary>
        /// Values recorded before an automatic shipment number is generated. Each is set only while
        /// it is still empty, so the values from the first generation survive later clicks and
        /// RestoreShipmentAutoNumCounter can put the counters back.
        /// </summary>
        private PackageAutoNumMode? m_ePrevPkgIsAutoNum;
        private int? m_iPrevPkgAutoNum;
        private int? m_iPrevPkgAutoNumIncr;
        private int? m_iPrevShpAutoNumIncr;
        private int? m_iPrevProjectAutoNumIncr;
        private int? m_iPrevCtaAutoNumIncr;
        private int? m_iPrevShpAuto;
        private int? m_iPrevPkgSuppilerNum;
        private int? m_iPrevPkgCustomerNum;
        private bool m_bShipmentAutoNumGenerated;

        /// <summary>
        /// Set at the end of FormVisible. Status events raised while the form is still being bound
        /// are ignored until then.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Lower bound for a newly entered status date. LoadCurrentShipmentStatus sets it only when
        /// the history holds exactly one row.
        /// </summary>
        private DateTime? m_dtEarliestAllowedDateTimeForStatus;

        /// <summary>
        /// These two flags must both be true for AfterSave to open the destock dialog.
        /// </summary>
        private readonly bool m_bStockManagementEnabled;
        private readonly bool m_bDestockOnShipment;
        private StockContext m_stockContext;

        private bool IsStockManagementEnabled
        {
            get { return m_bStockManagementEnabled; }
        }

        private bool IsDestockOnShipment
        {
            get { return m_bDestockOnShipment; }
        }

        /// <summary>
        /// The stock context is built on first access and then reused for the life of the manager.
        /// </summary>
        private StockContext CurrentStockContext
        {
            get
            {
                if (m_stockContext == null)
                {
                    m_stockContext = new StockContext(GetNewBackendApiCallerBaseInfo(), new BackendApiCallerStockMgr(PlmContext, ContributorRole.Employee), PlmContext.CpyId, PlmContext.UserId);
                }
                return m_stockContext;
            }
        }

        public DateTime? PlanningDate
        {
            get { return m_dtPlanningDate; }
            set { m_dtPlanningDate = value; }
        }

        public int WsId
        {
            get { return m_iWsId; }
            set { m_iWsId = value; }
        }

        public Shipment_Row ShipmentRow
        {
            get { return m_rShipmentRow; }
            set { m_rShipmentRow = value; }
        }

        public Shipment_Table ShipmentTable
        {
            get { return m_tShipmentCreate; }
            set { m_tShipmentCreate = value; }
        }

        public Carriage_Row CarriageRow
        {
            get { return m_rCarriage; }
            set { m_rCarriage = value; }
        }

        public CarriageShp_Table CarriageShpTable
        {
            get { return m_tCarriageShp; }
            set { m_tCarriageShp = value; }
        }

        public DateTime? EarliestAllowedDateTimeForStatus
        {
            get { return m_dtEarliestAllowedDateTimeForStatus; }
            set { m_dtEarliestAllowedDateTimeForStatus = value; }
        }

        #endregion

        //-------------------------------------------------------------------
        //  Constructeur
        //-------------------------------------------------------------------
        public FormShipmentManager(int id, MainShippingFilter filter)
            : this()
        {
            // Only the filter that matches the enum value is stored. The other filters stay 0, and
            // an unknown value sets none.
            switch (filter)
            {
                case MainShippingFilter.MefFilter:
                    m_iMefIdFilter = id;
                    break;
                case MainShippingFilter.CustomerFilter:
                    m_iCliIdFilter = id;
                    break;
                case MainShippingFilter.Subcontractor:
                    m_subcontractorFilter = id;
                    break;
            }
        }

        //-------------------------------------------------------------------
        //  Cancel
        //-------------------------------------------------------------------
        protected override void Cancel()
        {
            // After the base cancel, the current status is re-read from the history table and the
            // document table is dropped so LoadDocuments rebuilds it. The address editor source is
            // then reset from the subcontractor textbox.
            base.Cancel();
            LoadCurrentShipmentStatus();
            if (m_tDoc != null)
            {
                m_tDoc.ListChanged -= new ListChangedEventHandler(m_tDoc_ListChanged);
                SpDatabase.Remove(m_tDoc);
                m_tDoc = null;
            }
            if (form.tabStripMain.SelectedTab == form.tiDocuments)
            {
                LoadDocuments();
            }
            FillSupplierTable(form.dbstbSubcontractor.ValeurCleInt.ToInt32(-1));
        }

        //-------------------------------------------------------------------
        //  BeforeSave
        //-------------------------------------------------------------------

        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            // Confirmation prompts run first, then status-date validation, then the pending
            // status, carriage and contact changes. Once e.Cancel is true, the later blocks are
            // skipped, but base.BeforeSave is still called.
            DialogResult result;
            bool bStatusBackToPreparation = false;
            ShipmentStatus_Table ShipmentStatusT = m_tShipmentStatus;
            // Newest status-history row of this shipment, used to detect a move back. For example,
            // if the newest history value is 1 and the user sets the shipment to 0 after changing
            // the status, the "en prépa" prompt is shown.
            DataRow[] lastStatusRows = ShipmentStatusT.SelectDataRows("SHP_ID=" + m_rShipment.SHP_ID + "", "SHS_DAT DESC");
            if (lastStatusRows.Length > 0)
            {
                ShipmentStatus_Row shipmentStatusRow1 = lastStatusRows[0].ToSpRow<ShipmentStatus_Row>();
                bStatusBackToPreparation = statusChanged && shipmentStatusRow1.SHS_STA.ToInt32(0) == 1 && m_rShipment.SHP_STA_Int == 0;
            }
            //Demande de confirmation si le statut du livré passe à Parti (Attention la valeur 1 est Expédié Mais sur nos modèles livré)
            if (_prevShsSta == 1 && m_rShipment.SHP_STA_Int == 1)
            {
                result = ElnoRa.MessageBox.Show(Traduction.TradWord("Attention, ce changement écrasera les modifications effectuées sur l'historique du suivi de livraison pour cette expédition.Souhaitez vous continuer."), Traduction.TradWord("Statut de chargement"),
                    SP_Message_Image.Question, MessageBoxButtons.YesNo);
                e.Cancel = result == DialogResult.No;
            }
            else if (bStatusBackToPreparation)
            {
                result = ElnoRa.MessageBox.Show(Traduction.TradWord("Attention, le statut de livraison va passer 'en prépa'. ") + Traduction.TradWord("Souhaitez vous continuer."), Traduction.TradWord("Statut de chargement"),
                    SP_Message_Image.Question, MessageBoxButtons.YesNo);
                e.Cancel = result == DialogResult.No;
            }
            if (e.Cancel == false)
            {
                form.grpSHP_STA.Verify(false);
                // A status date earlier than the allowed bound cancels the save and shows the
                // error on the date control.
                e.Cancel = IsInvalidCommentedStatusDate();
                if (e.Cancel == false)
                {
                    if (statusChanged)
                    {
                        ShipmentStatus_Row rShipmentStatus = new ShipmentStatus_Row(m_tShipmentStatus.GetTable());
                        rShipmentStatus.SHP_ID = m_rShipment.SHP_ID;
                        rShipmentStatus.SHS_STA = m_rShipment.SHP_STA;
                        rShipmentStatus.EMP_ID = form.grpSHP_STA.EmployeeId;
                        rShipmentStatus.SHS_DAT = form.grpSHP_STA.StatusDate;
                        // Unsaved history rows are discarded first, so only one new status row is
                        // pending when the save runs.
                        m_tShipmentStatus.RejectChanges();
                        m_tShipmentStatus.NewRow(rShipmentStatus);
                        // Re-reads the current status so it now points to the row just added,
                        // which AfterSave uses for _prevShsSta.
                        LoadCurrentShipmentStatus();
                    }
                }
            }
            if (e.Cancel == false)
            {
                // The carriage link row is created only for a new shipment when a carriage row and
                // its link table were supplied. The shipment's CAR_ID is copied from the same
                // carriage.
                if ((bEnCreation && (m_tCarriageShp != null)) && (m_rCarriage != null))
                {
                    CarriageShp_Row rCarriageShp = new CarriageShp_Row(m_tCarriageShp.GetTable());
                    rCarriageShp.SHP_ID = m_rShipment.SHP_ID;
                    rCarriageShp.CAR_ID = m_rCarriage.CAR_ID;
                    m_rShipment.CAR_ID = m_rCarriage.CAR_ID;
                    m_tCarriageShp.NewRow(rCarriageShp);
                }
            }
            if (e.Cancel == false)
            {
                if (m_tContact != null && m_tProjectContact != null)
                {
                    // When the project-contact links have changed, contacts flagged IsDelete are
                    // removed from the contact table before saving.
                    if (m_tProjectContact.IsUpdate(false))
                    {
                        DataRow[] delDataContact = m_tContact.SelectDataRows("IsDelete=TRUE");

                        if (delDataContact.Length > 0)
                        {
                            foreach (DataRow delrow in delDataContact)
                            {
                                m_tContact.Remove(delrow.ToSpRow<Contact_Row>());
                            }
                        }
                    }
                }
            }
            base.BeforeSave(e);
        }

        //-------------------------------------------------------------------
        //  GestMAJCombo
        //-------------------------------------------------------------------
        private void GestMAJCombo()
        {
            // Builds the status choices from the shipment's saved status and feeds them,
            // translated, to the status group. This runs after open and after each save, so the
            // choices follow the stored status.
            PackageStatus currentStatus = m_rShipment.ShipmentStatus;
            List<PackageStatus> xlstPkgSta = GetStatusList(currentStatus);
            TradComboList<TradPackageStatus> xlstTradCombo = TradListForComboStatus(xlstPkgSta);
            form.grpSHP_STA.SetStatusCollection<TradPackageStatus>(xlstTradCombo);
        }

        //-------------------------------------------------------------------
        //  New
        //-------------------------------------------------------------------
        protected override void New(string Key1, string Nom)
        {
            // Key1 is the project id and Nom is the shipment name. Convert.ToInt32 throws on a
            // non-numeric Key1, so the row is never added for an invalid key.
            base.New(Key1, Nom);

            if (m_tShipmentCreate != null)
            {
                m_tShipment = m_tShipmentCreate;
            }
            else
            {
                int projectId = Key1.ToInt32(-1);
                m_tShipment = Shipment_Factory.GetByComId(projectId, true);
            }
            m_rShipment = new Shipment_Row(m_tShipment.GetTable());
            m_rShipment.COM_ID = Convert.ToInt32(Key1);
            m_rShipment.SHP_NAM = Nom;
            // The project name is filled from the first row of the project lookup, so a project
            // row is expected to exist for Key1.
            if (m_rShipment.ContainProperty(global::aps.aicm(271665)))
            {
                Project_Table projectTable = Project_Factory.GetById(Key1.ToInt32(0));
                m_rShipment.PROJECT_COM_NAM = (projectTable)[0].COM_NAM + "";
            }
            // The workstation and the planned departure are applied only when they were set
            // beforehand (WsId greater than 0, PlanningDate not null).
            if (m_iWsId > 0)
            {
                m_rShipment.WS_ID = m_iWsId;
            }
            if (m_dtPlanningDate.HasValue)
            {
                m_rShipment.SHP_DEP_FCAST = m_dtPlanningDate;
            }
            m_tShipment.NewRow(m_rShipment);
            ShipmentRow = m_rShipment;
            // A new shipment has no detail lines yet, so its subcontractor fields are left
            // editable.
            m_rShipment.ReadOnlySubContractorInfo = false;
        }

        //-------------------------------------------------------------------
        //  Open & Create
        //-------------------------------------------------------------------
        protected override void Open(string Key1, string Key2)
        {
            // The row is found in three steps. First, the supplied ShipmentRow is reused when it
            // is present in the supplied table and its SHP_ID and COM_ID equal Key2 and Key1.
            // Otherwise the supplied table is searched by primary key. If that also fails, the
            // shipment is loaded from the database by Key2.
            base.Open(Key1, Key2);

            if (ShipmentTable != null)
            {
                m_tShipment = ShipmentTable;
                if (ShipmentRow != null
                    && m_tShipment.SelectFirst("SHP_ID=" + ShipmentRow.SHP_ID.ToInt32(0)) != null
                    && Convert.ToInt32(ShipmentRow.SHP_ID) == Convert.ToInt32(Key2)
                    && Convert.ToInt32(ShipmentRow.COM_ID) == Convert.ToInt32(Key1))
                {
                    m_rShipment = ShipmentRow;
                }
                else
                {
                    m_rShipment = m_tShipment.FindPrimaryKey(new object[] { Convert.ToInt32(Key2) });
                }
            }
            if (m_rShipment == null)
            {
                var idComId = Convert.ToInt32(Key2.Trim());
                m_tShipment = Shipment_Factory.GetById(idComId);
                m_rShipment = m_tShipment.GetFirst();
            }

            if (m_rShipment != null)
            {
                LockStandard.Key = LockKey.Key(m_rShipment.SHP_ID + "");
                // The edit lock is keyed by SHP_ID. Subcontractor info becomes read-only as soon
                // as the shipment has detail lines.
                m_rShipment.ReadOnlySubContractorInfo = ShipmentDet_Factory.ExistForShipment(m_rShipment.SHP_ID.ToInt32(0));
            }
        }

        /// <summary>
        /// Documents attached while the unsaved shipment was being created are deleted from the
        /// database by their document numbers. The unsaved row is then removed from its table.
        /// </summary>
        protected override void AfterCancelNew()
        {
            if (m_tDoc != null)
            {
                m_tDoc.ClearSourceRowPropertyChangedEvent();
                ConnexionManager.Default.ExecDbCommandNonQuery(Document_Factory.GetCommandToDeleteWithDocNumList(m_tDoc.GetDocNumList(), CurrentCompany.ID), true);
            }
            if (m_tShipment != null)
            {
                if (m_rShipment != null)
                {
                    m_tShipment.Remove(m_rShipment);
                }
            }
            m_rShipment = null;
        }

        /// <summary>
        /// Puts the numbering counters back so an abandoned generated number is not lost.
        /// </summary>
        protected override void BeforeCancelNew()
        {
            base.BeforeCancelNew();
            RestoreShipmentAutoNumCounter();
        }

        /// <summary>
        /// While creating, closing runs the cancel action when cancel is still enabled and the row
        /// is not deleted. When editing, the row is removed from its table, which may be the
        /// supplied ShipmentTable.
        /// </summary>
        protected override void BeforeClose()
        {
            if (null != m_tDoc) m_tDoc.ClearSourceRowPropertyChangedEvent();

            if (bEnCreation)
            {
                if (form.tsBtnCancel.Enabled && m_rShipment.IsDelete == false)
                {
                    Action_Cancel();
                }
            }
            else
            {
                if (m_tShipment != null)
                {
                    if (m_rShipment != null)
                    {
                        m_tShipment.Remove(m_rShipment);
                    }
                }
            }

            base.BeforeClose();
        }

        /// <summary>
        /// Lie les tables aux composants de l'IHM.
        /// Méthode appelée par Open ou New
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Called after Open or New with m_rShipment set. The detail table is loaded only once,
            // and in creation the history is loaded for id -1, which gives an empty table. The
            // status editor is enabled only for an editable existing shipment that has detail
            // lines.
            form.contactEditor.Enabled = false;
            GestMAJCombo();

            if (m_tShipmentDet == null)
                m_tShipmentDet = ShipmentDet_Factory.GetByShpId(m_rShipment.SHP_ID.ToInt32(0));
            if (m_tShipmentDet != null)
                SpDatabase.Add(m_tShipmentDet);

            if (m_rShipment != null)
            {
                _prevShsSta = m_rShipment.SHP_STA_Int;
                form.bsShipment_Row.DataSource = m_rShipment;

                if (bEnCreation == true)
                {
                    EnableStatusEditor(false);
                    m_tShipmentStatus = ShipmentStatus_Factory.GetByShpId(-1);
                }
                else
                {
                    EnableStatusEditor(m_rShipment.IsEditable() == true && m_tShipmentDet.Count > 0);
                    m_tShipmentStatus = ShipmentStatus_Factory.GetByShpId(m_rShipment.SHP_ID.ToInt32(0));
                }
                SpDatabase.Add(m_tShipmentStatus);
                // With carriage data supplied, an existing shipment without a link row in the
                // carriage table registers only the shipment. Otherwise both tables are registered
                // and linked on CAR_ID.
                if (m_tCarriageShp != null && m_rCarriage != null && m_rShipment != null)
                {
                    if (m_rShipment.SHP_ID.ToInt32(0) > 0 && m_tCarriageShp.Any(IsCarriageShpOfShipment) == false)
                    {
                        SpDatabase.Add(m_tShipment);
                    }
                    else
                    {
                        SpDatabase.Add(m_tCarriageShp);
                        SpDatabase.Add(m_tShipment);
                        SpDatabase.AddDependency(m_tCarriageShp, new string[] { "CAR_ID" }, m_tShipment, new string[] { "CAR_ID" }, "");
                    }
                }
                else
                {
                    SpDatabase.Add(m_tShipment);
                }
                // Project addresses are loaded for the shipment's project and share one address
                // table, which is also linked to the shipment on ADR_ID.
                m_tProjectAddress = Project_Address_Factory.GetByComId(m_rShipment.COM_ID.ToInt32(-1));
                m_tAddress = Address_Factory.GetProjectAddress(-1, -1, true);
                m_tProjectAddress.AddressTable = m_tAddress;
                SpDatabase.Add(m_tAddress);
                SpDatabase.Add(m_tProjectAddress);

                // Site shipments and subcontractor-filtered forms hide addresses whose ADR_TYP is
                // 1.
                if (m_rShipment.IsSiteShipment() == true || m_subcontractorFilter > 0)
                {
                    m_tAddress.Filter = "ADR_TYP <> 1";
                    m_tProjectAddress.Filter = "ADR_TYP <> 1";
                }

                form.addressEditor.SetTypeReadOnly();

                SpDatabase.AddDependency(m_tProjectAddress, new string[] { "ADR_ID" }, m_tAddress, new string[] { "ADR_ID" }, "");
                SpDatabase.AddDependency(m_tShipment, new string[] { "ADR_ID" }, m_tAddress, new string[] { "ADR_ID" }, "");
                FillSupplierTable(m_rShipment.SUP_ID.ToInt32(0));
                if (m_subcontractorFilter > 0)
                {
                    form.dbstbSubcontractor.Enabled = false;
                }
                form.addressEditor.DisableDelete();

                form.bsShipmentStatus_Table.DataSource = m_tShipmentStatus;
                LoadCurrentShipmentStatus();
                EnableEmployeeEditor(false);
                // The row handler is attached last, so the binding changes above do not trigger
                // it.
                m_rShipment.PropertyChanged += new PropertyChangedEventHandler(r_PropertyChanged);
            }
            if (!bEnCreation)
                LockStandard.Key = LockKey.Key(m_rShipment.SHP_ID + "");

            // Update label to reflect current unit of measurement for weight
            this.form.lblSHP_NET_WGT.Text = BuildPackageColumns.GetWeightHeader();
            this.form.lblSHP_NET_WGT_COEFF.Text = BuildPackageColumns.GetWeightHeader();
        }

        /// <summary>
        /// Switches the address editor between the supplier's addresses (id greater than 0,
        /// read-only) and the project addresses (editable). Any previously registered supplier
        /// table is removed first, so switching suppliers never leaves two registered. For example,
        /// an id of 0 shows the project addresses in editable mode.
        /// </summary>
        private void FillSupplierTable(int id)
        {
            if (SpDatabase.Contains(m_tSupplierAddress))
                SpDatabase.Remove(m_tSupplierAddress);
            if (id > 0)
            {
                m_tSupplierAddress = Supplier_Address_Factory.GetByIdSupplier(id);
                m_tSupplierAddress.AddressTable = m_tAddress;
            }
            if (id > 0)
            {
                SpDatabase.Add(m_tSupplierAddress);
            }
            if (id > 0)
            {
                SpDatabase.AddDependency(m_tSupplierAddress, new string[] { "ADR_ID" }, m_tAddress, new string[] { "ADR_ID" }, "");
            }

            if (id > 0)
            {
                form.addressEditor.DataSource = m_tSupplierAddress;
            }
            else
            {
                form.addressEditor.DataSource = m_tProjectAddress;
            }

            form.addressEditor.SetReadOnly(id > 0);
        }

        /// <summary>
        /// Takes the newest history row of the shipment by SHS_DAT. When no row matches, an earlier
        /// current row is kept, and a new empty row is created only if none exists yet.
        /// </summary>
        void LoadCurrentShipmentStatus()
        {
            if (m_tShipmentStatus != null && m_rShipment != null)
            {
                var currentShipmentStatusDataRow = m_tShipmentStatus.SelectDataRows(string.Format("SHP_ID = {0}", m_rShipment.SHP_ID), "SHS_DAT DESC");
                if (currentShipmentStatusDataRow.Length > 0)
                    m_rCurrentShipmentStatus = currentShipmentStatusDataRow[0].ToSpRow<ShipmentStatus_Row>();
            }
            if (m_rCurrentShipmentStatus == null)
                m_rCurrentShipmentStatus = new ShipmentStatus_Row(m_tShipmentStatus.GetTable());
            form.bsShipmentStatus_Row.DataSource = m_rCurrentShipmentStatus;

            // The earliest allowed date is set only when the history holds exactly one row. With
            // more rows it keeps its previous value.
            if (m_tShipmentStatus != null && m_tShipmentStatus.Count > 0)
            {
                ShipmentStatus_Row firstRowWithoutWarning = m_tShipmentStatus.OrderByDescending(shpStatusRow => shpStatusRow.SHS_DAT.ToDateTime(false)).First();
                if (m_tShipmentStatus.Count == 1)
                {
                    EarliestAllowedDateTimeForStatus = firstRowWithoutWarning[global::aps.aicm(274275)].ToDateTime(true);
                }
            }
        }

        /// <summary>
        /// Status editing is enabled again only for an editable, already saved shipment that has
        /// detail lines. The employee editor is always disabled after a save.
        /// </summary>
        protected override void AfterSave()
        {
            EnableStatusEditor(m_rShipment.IsEditable() == true && !bEnCreation && m_tShipmentDet != null && m_tShipmentDet.Count > 0);
            EnableEmployeeEditor(false);

            // After a status change the history table is reloaded from the database, replacing the
            // one registered with SpDatabase and the grid binding.
            if (statusChanged)
            {
                if (SpDatabase.Contains(m_tShipmentStatus))
                    SpDatabase.Remove(m_tShipmentStatus);
                m_tShipmentStatus = ShipmentStatus_Factory.GetByShpId(m_rShipment.SHP_ID.ToInt32(0));
                form.bsShipmentStatus_Table.DataSource = m_tShipmentStatus;
                SpDatabase.Add(m_tShipmentStatus);

                // When the saved status is Sent and both stock flags are set, a modal destock
                // dialog opens for this one shipment.
                if (m_rShipment.ShipmentStatus == PackageStatus.Sent && IsStockManagementEnabled && IsDestockOnShipment)
                {
                    using (FormShippingProductDestockManager destockManager = new FormShippingProductDestockManager(new ShippingProductDestockContext(CurrentStockContext)
                    {
                        ShipmentToDestockList = new HashSet<int>() { m_rShipment.SHP_ID.ToInt32(0) }
                    }))
                    {
                        destockManager.Load();
                        destockManager.ShowDialog();
                    }
                }
            }

            statusChanged = false;
            GestMAJCombo();

            // The next status comparison starts from the value of the current history row.
            _prevShsSta = m_rCurrentShipmentStatus.SHS_STA_Int;

            // A shipment saved for the first time gets its lock here, because New set no lock key.
            if (m_Lock == null)
                LockStandard.Key = LockKey.Key(m_rShipment.SHP_ID + "");
        }

        //-------------------------------------------------------------------
        //  FormVisible
        //-------------------------------------------------------------------
        protected override void FormVisible()
        {
            // Tab and group visibility follow the company parameters. Delete is disabled when the
            // status value is 2 or 4.
            form.tiDocuments.Visible = Param.ElectronicDocumentManagement;
            //Set visibility of subcontractor groupbox
            form.gpSubcontractor.Visible = Param.SubContracting;
            base.FormVisible();
            if (m_rShipment.SHP_STA_Int == 2 || m_rShipment.SHP_STA_Int == 4)
            {
                DisableBtnDelete = true;
            }
            // When a project is already chosen, focus moves to the shipment key box.
            if (form.ecCle0.ValeurCleInt.ToInt32(-1) > 0)
            {
                form.ecCle1.Select();
                form.ecCle1.Focus();
            }
            // Set after base.FormVisible, so status events raised while the form is shown are
            // ignored.
            isInitialized = true;
            if (m_subcontractorFilter > 0)
            {
                m_rShipment.SUP_ID = m_subcontractorFilter;
            }
        }

        //-------------------------------------------------------------------
        //  HandleEvents
        //-------------------------------------------------------------------
        protected override void HandleEvents()
        {
            // Each subscription here has a matching removal in UnhandleEvents. The document
            // ListChanged handler is attached in LoadDocuments instead.
            form.ecCle0.KeySelected += new DBSearchTextBox.KeySelectedEventHandler(ecCle0_KeySelected);
            form.ecCle0.Load += new EventHandler(ecCle0_Load);
            form.tsBtnNew.Click += new EventHandler(tsBtnNew_Click);
            form.ecCle1.Enter += new EventHandler(ecCle1_Enter);
            form.tabStripMain.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(ons_SelectedTabChanged);
            form.dbstbShipmentCategory.Load += dbSearchTextBoxCategory_Load;
            form.dbstbSubcontractorOrg.Enter += dbstbSubcontractorOrg_Enter;
            form.dbstbSubcontractor.Enter += dbstbSubcontractor_Enter;
            form.addressEditor.NewAddressNeeded += new NewAddressNeededEventHandler(addressEditor_NewAddressNeeded);

            form.contactEditor.NewContactNeeded += new NewContactNeededEventHandler(contactEditor_NewContactNeeded);
            form.addressEditor.PropertyChanged += new PropertyChangedEventHandler(addressEditor_PropertyChanged);
            form.grpSHP_STA.PropertyChanged += new PropertyChangedEventHandler(grpSHP_STA_PropertyChanged);
            form.addressEditor.RemoveAddressNeeded += new RemoveAddressNeededEventHandler(addressEditor_RemoveAddressNeeded);
            form.contactEditor.RemoveContactNeeded += new RemoveContactNeededEventHandler(contactEditor_RemoveContactNeeded);

            base.HandleEvents();
        }

        //-------------------------------------------------------------------
        //  UnhandleEvents
        //-------------------------------------------------------------------
        protected override void UnhandleEvents()
        {
            form.ecCle0.KeySelected -= new DBSearchTextBox.KeySelectedEventHandler(ecCle0_KeySelected);
            form.ecCle0.Load -= new EventHandler(ecCle0_Load);
            form.tsBtnNew.Click -= new EventHandler(tsBtnNew_Click);
            form.ecCle1.Enter -= new EventHandler(ecCle1_Enter);
            form.tabStripMain.SelectedTabChanged -= new TabStrip.SelectedTabChangedEventHandler(ons_SelectedTabChanged);
            form.dbstbShipmentCategory.Load -= dbSearchTextBoxCategory_Load;
            form.dbstbSubcontractorOrg.Enter -= dbstbSubcontractorOrg_Enter;
            form.dbstbSubcontractor.Enter -= dbstbSubcontractor_Enter;
            if (null != m_tDoc)
                m_tDoc.ListChanged -= new ListChangedEventHandler(m_tDoc_ListChanged);
            form.addressEditor.NewAddressNeeded -= new NewAddressNeededEventHandler(addressEditor_NewAddressNeeded);
            form.contactEditor.NewContactNeeded -= new NewContactNeededEventHandler(contactEditor_NewContactNeeded);
            form.grpSHP_STA.PropertyChanged -= new PropertyChangedEventHandler(grpSHP_STA_PropertyChanged);
            form.addressEditor.PropertyChanged -= new PropertyChangedEventHandler(addressEditor_PropertyChanged);
            form.addressEditor.RemoveAddressNeeded -= new RemoveAddressNeededEventHandler(addressEditor_RemoveAddressNeeded);
            form.contactEditor.RemoveContactNeeded -= new RemoveContactNeededEventHandler(contactEditor_RemoveContactNeeded);
            base.UnhandleEvents();
        }

        #region  DBSearchTextBox Event Handlers

        /// <summary>
        /// The shipment search query is rebuilt only when the selected project differs from the
        /// last one.
        /// </summary>
        private void ecCle0_KeySelected(object sender, KeySelectedEventArgs e)
        {
            int selctedEntityId = form.ecCle0.ValeurCleInt.ToInt32(0);
            if (comId == selctedEntityId)
                return;

            form.ecCle1.Requete = Shipment_Factory.GetShipmentsByComIdQuery(selctedEntityId);
            comId = selctedEntityId;
        }

        /// <summary>
        /// The project query uses the MEF filter first, then the customer filter, and otherwise all
        /// projects of the company.
        /// </summary>
        private void ecCle0_Load(object sender, EventArgs e)
        {
            if (m_iMefIdFilter > 0)
            {
                form.ecCle0.Requete = Project_Factory.RequestGetByMefId(m_iMefIdFilter);
            }
            else if (m_iCliIdFilter > 0)
            {
                form.ecCle0.Requete = Project_Factory.RequestGetByCliId(m_iCliIdFilter);
            }
            else
            {
                form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
            }
        }
        #endregion

        #region Manual Shipment Id Generation

        /// <summary>
        /// Runs only when the shipment key is empty, a project is chosen and automatic numbering is
        /// not Disabled. In every other case the click does nothing here.
        /// </summary>
        private void tsBtnNew_Click(object sender, EventArgs e)
        {
            PackageAutoNumMode packageAutoNumMode = PackageAutoNumMode.Disabled;

            if (form.ecCle1.Text.Trim() == string.Empty)
            {
                var _shippingId = form.ecCle0.ValeurCleInt.ToInt32(0);
                if (_shippingId > 0)
                {
                    if (Param.PackageAutoNumMode != PackageAutoNumMode.Disabled)
                    {
                        //si automatique, on incremente le dernier index pour proposer un nouvel index
                        NextAutoNumShp(_shippingId);
                        long? nextNUM = Shipment_Factory.GetShipmentNextNum(_shippingId);
                        if (nextNUM.HasValue)
                        {
                            // The number is kept under the field of the active mode. For example,
                            // in Project mode a next number of 42 fills ecCle1 with "42" and
                            // stores 42 in m_iPrevPkgSuppilerNum. When no number is returned, no
                            // new shipment is started.
                            form.ecCle1.Text = nextNUM.ToString();
                            m_bShipmentAutoNumGenerated = true;

                            packageAutoNumMode = Param.PackageAutoNumMode;

                            if (packageAutoNumMode == PackageAutoNumMode.Company)
                            {
                                m_iPrevShpAuto = nextNUM.Value.ToInt32(0);
                            }
                            else if (packageAutoNumMode == PackageAutoNumMode.Project)
                            {
                                m_iPrevPkgSuppilerNum = nextNUM.Value.ToInt32(0);
                            }
                            else if (packageAutoNumMode == PackageAutoNumMode.Contract)
                            {
                                m_iPrevPkgCustomerNum = nextNUM.Value.ToInt32(0);
                            }
                            base.Action_New();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the numbering mode once, then captures the mode's counter once. Company mode
        /// reads a company parameter. Project mode records the project id and its
        /// PROJECT_AUTO_COUNT_SUP_NUM. Contract mode records the project's CTA_ID and a value from
        /// that contract.
        /// </summary>
        private void NextAutoNumShp(int project_id)
        {
            Contract_Row contractRow;

            PackageAutoNumMode packageAutoNumMode = Param.PackageAutoNumMode;

            if (m_ePrevPkgIsAutoNum.HasValue == false)
                m_ePrevPkgIsAutoNum = packageAutoNumMode;

            if (packageAutoNumMode == PackageAutoNumMode.Company)
            {
                if (m_iPrevShpAutoNumIncr.HasValue == false)
                {
                    m_iPrevShpAutoNumIncr = Param_Factory.ValeurParam(CurrentCompany.ID, global::aps.aicm(272969)).ToInt32Nullable();
                }
            }
            else if ((packageAutoNumMode == PackageAutoNumMode.Project))
            {
                if ((m_iPrevPkgAutoNum.HasValue == false))
                {
                    m_iPrevPkgAutoNum = project_id;

                    Project_Row projectRow = Project_Factory.GetById(project_id).GetFirst();
                    if ((projectRow != null))
                        m_iPrevProjectAutoNumIncr = projectRow["PROJECT_AUTO_COUNT_SUP_NUM"].ToInt32Nullable();
                }
            }
            else if ((packageAutoNumMode == PackageAutoNumMode.Contract))
            {
                if ((m_iPrevPkgAutoNumIncr.HasValue == false))
                {
                    Row projectRow = Project_Factory.GetById(project_id).GetFirst();
                    // A missing project or a CTA_ID of 0 or less gives no contract, so nothing is
                    // recorded and the Contract-mode restore is skipped.
                    int contract_id = (projectRow == null ? -1 : projectRow["CTA_ID"].ToInt32(-1));
                    if (contract_id > 0)
                    {
                        m_iPrevPkgAutoNumIncr = contract_id;

                        contractRow = Contract_Factory.GetById(contract_id).GetFirst();
                        if ((contractRow != null))
                            m_iPrevCtaAutoNumIncr = contractRow[global::aps.aicm(273135)].ToInt32Nullable();
                    }
                }
            }
        }

        /// <summary>
        /// Restores only if a number was generated in this manager. It uses the mode recorded at
        /// generation, not the current parameter, and each mode restores only when its own ids and
        /// number were recorded.
        /// </summary>
        private void RestoreShipmentAutoNumCounter()
        {
            if (!m_bShipmentAutoNumGenerated || !m_ePrevPkgIsAutoNum.HasValue)
                return;

            PackageAutoNumMode packageAutoNumMode = m_ePrevPkgIsAutoNum.Value;

            if (packageAutoNumMode == PackageAutoNumMode.Company && m_iPrevShpAutoNumIncr.HasValue && m_iPrevShpAuto.HasValue)
            {
                Param_Factory.TryRestoreIntParamValue(CurrentCompany.ID, global::aps.aicm(272848), m_iPrevShpAuto.Value, m_iPrevShpAutoNumIncr.Value);
                return;
            }
            if (packageAutoNumMode == PackageAutoNumMode.Project && m_iPrevPkgAutoNum.HasValue && m_iPrevPkgSuppilerNum.HasValue)
            {
                // A missing recorded increment is passed as 0.
                Project_Factory.TryRestoreShipmentAutoNumCounter(m_iPrevPkgAutoNum.Value, m_iPrevPkgSuppilerNum.Value, m_iPrevProjectAutoNumIncr.ToInt32(0));
                return;
            }
            if (packageAutoNumMode == PackageAutoNumMode.Contract && m_iPrevPkgAutoNumIncr.HasValue && m_iPrevPkgCustomerNum.HasValue)
            {
                Contract_Factory.TryRestoreShipmentAutoNumCounter(m_iPrevPkgAutoNumIncr.Value, m_iPrevPkgCustomerNum.Value, m_iPrevCtaAutoNumIncr.ToInt32(0));
            }
        }
        #endregion

        #region Project DBSearchTextBox
        private void ecCle1_Enter(object sender, EventArgs e)
        {
            // Lets the shipment key box create a new entry from the typed text.
            form.ecCle1.AutoCreation = true;
        }
        #endregion

        #region DBSearchTextBox Category
        private void dbSearchTextBoxCategory_Load(object sender, EventArgs e)
        {
            // Sets the management form type the category textbox opens when it creates a category.
            form.dbstbShipmentCategory.UserControlCreationType = typeof(FormShipmentCategoryManager);
        }
        #endregion

        /// <summary>
        /// Reacts to shipment row changes by upper-cased property name. One name is ignored.
        /// Another re-evaluates the employee editor, which is enabled only after a status change
        /// with detail lines and an enabled status. A third reloads the supplier addresses and
        /// preselects the first address matching the supplier.
        /// </summary>
        void r_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.form != null)
            {
                if (e.PropertyName.ToUpperInvariant() != global::aps.aicm(273976))
                {
                    if (e.PropertyName.ToUpperInvariant() == global::aps.aicm(273877))
                    {
                        EnableEmployeeEditor(statusChanged && m_tShipmentDet.Count > 0 && form.grpSHP_STA.IsStatusEnabled());
                        return;
                    }

                    if (e.PropertyName.ToUpperInvariant() == global::aps.aicm(273351))
                    {
                        FillSupplierTable(m_rShipment.SUP_ID.ToInt32(0));
                        if (m_rShipment.SUP_ID.ToInt32(0) > 0 && m_tSupplierAddress != null)
                        {
                            Supplier_Address_Row rSupplierAddress = m_tSupplierAddress.SelectFirst(global::aps.aicm(273372) + m_rShipment.SUP_ID.ToInt32(0));
                            if (rSupplierAddress != null)
                                form.addressEditor.SelectedAddressId = rSupplierAddress.ADR_ID.ToInt32(0);
                        }
                    }
                }
            }
        }

        #region Gestion des statuts

        /// <summary>
        /// The current status always comes first. Pending gives [Pending, Sent, Delivered], Sent
        /// gives [Sent, Delivered, Pending], Delivered gives [Delivered, Pending], and any other
        /// status gives only itself.
        /// </summary>
        private List<PackageStatus> GetStatusList(PackageStatus statusShipper)
        {
            List<PackageStatus> result = new List<PackageStatus>();
            result.Add(statusShipper);//statusShipper actuel historique

            if (statusShipper == PackageStatus.Pending)
            {
                result.Add(PackageStatus.Sent);
                result.Add(PackageStatus.Delivered);
            }
            else if (statusShipper == PackageStatus.Delivered)
            {
                result.Add(PackageStatus.Pending);
            }
            else if (statusShipper == PackageStatus.Sent)
            {
                result.Add(PackageStatus.Delivered);
                result.Add(PackageStatus.Pending);
            }

            return result;
        }

        /// <summary>
        /// The result keeps the order of currentList. The nulls reserve one slot per status, and
        /// each translated entry is written into the slot of its matching status. For example,
        /// [Delivered, Pending] becomes [Delivered entry, Pending entry]. A status with no
        /// translated entry stays null.
        /// </summary>
        private TradComboList<TradPackageStatus> TradListForComboStatus(List<PackageStatus> currentList)
        {
            PackageStatusCollection tradStatusList = PackageStatusCollection.GetAll();
            TradComboList<TradPackageStatus> resultTradCombo = new PackageStatusCollection();

            foreach (PackageStatus iCurrentShipperStatus in currentList)
            {
                resultTradCombo.Add(null);//Pour remplir avec des nulls le bon nombre de place
            }

            foreach (TradPackageStatus packageStatusTrad in tradStatusList)
            {
                int tradeIndex = currentList.FindIndex(packageStatus => (int)packageStatus == packageStatusTrad.Value);
                if (tradeIndex != -1)
                {
                    resultTradCombo[tradeIndex] = packageStatusTrad;
                }
            }

            return resultTradCombo;
        }
        #endregion

        /// <summary>
        /// The MEF filter narrows the list to its subcontractors. excludeId removes the supplier
        /// already chosen in the other subcontractor field.
        /// </summary>
        public string GetQueryForSubContractorDbSearchTextBox(int excludeId)
        {
            if (m_iMefIdFilter > 0)
                return Supplier_Factory.SubContractorByComIdMefId(m_iMefIdFilter, true, excludeId);

            return Supplier_Factory.GetAllSubSuppliers(1, false, excludeId);
        }

        #region Data Bindings
        private void dbstbSubcontractorOrg_Enter(object sender, EventArgs e)
        {
            // Each subcontractor box excludes the value of the other box, so one supplier cannot
            // fill both fields.
            form.dbstbSubcontractorOrg.Requete = GetQueryForSubContractorDbSearchTextBox(m_rShipment == null ? -1 : m_rShipment.SUP_ID.ToInt32(-1));
        }

        private void dbstbSubcontractor_Enter(object sender, EventArgs e)
        {
            form.dbstbSubcontractor.Requete = GetQueryForSubContractorDbSearchTextBox(m_rShipment == null ? -1 : m_rShipment.SUP_ID_ORG.ToInt32(-1));
        }

        //-------------------------------------------------------------------
        //  EnableStatusEditor
        //-------------------------------------------------------------------
        void EnableStatusEditor(bool enable)
        {
            // Status editing also needs a function with modification rights and a form that is not
            // read-only.
            form.grpSHP_STA.EnableStatus(enable && base.Function != null && base.Function.bModification && isReadOnly == false);
        }

        //-------------------------------------------------------------------
        //  EnableEmployeeEditor
        //-------------------------------------------------------------------
        void EnableEmployeeEditor(bool enable)
        {
            form.grpSHP_STA.EnableEmployee(enable && isReadOnly == false);
        }

        #endregion

        #region EditorOnglet Event Handlers
        /// <summary>
        /// The documents tab reloads each time it is selected, and LoadDocuments returns early when
        /// its table already matches. Contacts load only once, on a worker task. The continuation
        /// runs on the UI context because it touches controls, and the flag is set before Start so
        /// a quick second click does not start another load.
        /// </summary>
        private void ons_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (e.NewTab == form.tiDocuments)
            {
                LoadDocuments();
            }
            else if (e.NewTab == form.tiContacts && m_tContact == null && !m_bContactsLoading)
            {
                var t1 = new Task(LoadContactsTablesGlobal);
                t1.ContinueWith(LoadContactsWhenFinish, TaskScheduler.FromCurrentSynchronizationContext());
                m_bContactsLoading = true;
                t1.Start();
            }
        }

        private void LoadDocuments()
        {
            // The loaded document table is kept when its key already matches the shipment being
            // shown. The shown shipment row is compared in both modes.
            if (m_tDoc != null
                && (bEnCreation || m_tDoc.ColKey1.ToInt32(0) == m_rShipment.SHP_ID.ToInt32(0))
                && (!bEnCreation || m_tDoc.ColKey1.ToInt32(0) == m_rShipment.SHP_ID.ToInt32(0)))
            {
                return;
            }

            // The old table is detached and unregistered before a new one replaces it.
            if (m_tDoc != null)
            {
                m_tDoc.ListChanged -= new ListChangedEventHandler(m_tDoc_ListChanged);
                SpDatabase.Remove(m_tDoc);
            }

            Dictionary<string, string> referenceOverload = null;
            // An existing shipment gets a reference override and no row. A shipment being created
            // passes its unsaved row.
            if (!bEnCreation)
            {
                referenceOverload = new Dictionary<string, string>();
                referenceOverload.Add(global::aps.aicm(275856), global::aps.aicm(275960));
            }
            m_tDoc = DocLink_Factory.GetForEntity(bEnCreation ? m_rShipment : null, referenceOverload, "SHP_ID", new object[] { m_rShipment.SHP_ID.ToInt32(0) });
            SpDatabase.Add(m_tDoc);
            form.dlAttachments.SpDatabase = SpDatabase;
            form.dlAttachments.DocLinkTable = m_tDoc;
            // The handler keeps SHP_DOC_FLG in step with the attachment count.
            m_tDoc.ListChanged += new ListChangedEventHandler(m_tDoc_ListChanged);
        }

        #endregion

        #region Contact Event Handlers

        /// <summary>
        /// Runs on the UI thread after the background load. When both tables loaded, they are
        /// registered and linked on CLI_ID and CON_ID, and the editor is bound to the shipment's
        /// CON_ID. Otherwise the editor stays disabled.
        /// </summary>
        void LoadContactsForClient()
        {
            if (m_tContact != null && m_tProjectContact != null)
            {
                LoadContactFilter();
                m_tProjectContact.ContactTable = m_tContact;
                SpDatabase.Add(m_tContact);
                SpDatabase.Add(m_tProjectContact);
                SpDatabase.AddDependency(m_tProjectContact, new string[] { "CLI_ID" }, m_tShipment, new string[] { "CLI_ID" }, "");
                SpDatabase.AddDependency(m_tProjectContact, new string[] { "CON_ID" }, m_tContact, new string[] { "CON_ID" }, "");
                SpDatabase.AddDependency(m_tShipment, new string[] { "CON_ID" }, m_tContact, new string[] { "CON_ID" }, "");
                form.contactEditor.DataSource = m_tProjectContact;
                form.contactEditor.Enabled = true;
                form.contactEditor.DataBindings.Add(new System.Windows.Forms.Binding("TradTypLac", this.form.bsShipment_Row, "CON_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
                return;
            }
            form.contactEditor.Enabled = false;
        }

        private void LoadContactFilter()
        {
            // Shows only contacts with TYP_LAC_ID 2 of the shipment's client. A missing client id
            // gives CLI_ID=-1.
            string Filter = string.Format("TYP_LAC_ID=2 AND CLI_ID={0}", m_rShipment.CLI_ID.ToInt32(-1));
            m_tContact.Filter = Filter;
        }

        /// <summary>
        /// Runs on the worker task. It only fetches the tables and does not touch any control.
        /// </summary>
        private void LoadContactsTables()
        {
            m_tContact = Contact_Factory.GetAll();
            m_tProjectContact = Project_Contact_Factory.GetByComId(this.m_rShipment.COM_ID.ToInt32(-1), false);
        }

        /// <summary>
        /// The flag becomes 1 on the first attachment added and 0 when the last one is removed. It
        /// is written only when its value actually changes.
        /// </summary>
        private void m_tDoc_ListChanged(Object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    if (m_rShipment.SHP_DOC_FLG.ToInt32(0) != 1)
                        m_rShipment.SHP_DOC_FLG = 1;
                    break;
                case ListChangedType.ItemDeleted:
                    if (m_tDoc.Count == 0 && m_rShipment.SHP_DOC_FLG.ToInt32(0) != 0)
                        m_rShipment.SHP_DOC_FLG = 0;
                    break;
            }
        }
        #endregion

        #region Address/ContactEditor NewAddressNeeded EventHandler
        private void addressEditor_RemoveAddressNeeded(object sender, RemoveAddressNeededEventArgs e)
        {
            // Only the project-address link is removed. The address row itself stays in the
            // address table.
            if (e.UsedAddressRow != null)
            {
                m_tProjectAddress.Remove((Project_Address_Row)e.UsedAddressRow);
            }
        }

        /// <summary>
        /// When the editor supplies no address, a blank one is added to the address table. A
        /// project link row is then built with the shipment's COM_ID and the address id, plus the
        /// company or client link and name taken from the supplied address.
        /// </summary>
        private void addressEditor_NewAddressNeeded(object sender, NewAddressNeededEventArgs e)
        {
            Address_Row rAddress = null;
            if (e.AddressRow == null)
            {
                rAddress = new Address_Row(m_tAddress.GetTable());
                m_tAddress.NewRow(rAddress);
            }
            else
            {
                rAddress = (Address_Row)e.AddressRow;
            }

            Project_Address_Row rProjectAddress = new Project_Address_Row(m_tProjectAddress.GetTable());
            rProjectAddress.COM_ID = m_rShipment.COM_ID;
            rProjectAddress.ADR_ID = rAddress.ADR_ID;

            if (e.AddressRow != null)
            {
                if (e.AddressRow.IsCompany)
                {
                    rProjectAddress.CPY_ID = e.AddressRow.ADR_LNK_ID;
                }
                else
                {
                    rProjectAddress.CLI_ID = e.AddressRow.ADR_LNK_ID;
                }

                rProjectAddress.CAD_NAM = e.AddressRow.ADR_LNK_NAM;
                rProjectAddress.CAD_DES = e.AddressRow.ADR_LNK_DES;
            }
            rProjectAddress.ADR_TYP = rAddress.ADR_TYP;
            // On a site shipment, both the address and its link are forced to ADR_TYP 1.
            if (m_rShipment.IsSiteShipment() == true)
            {
                rAddress.ADR_TYP = 1;
                rProjectAddress.ADR_TYP = 1;
            }

            rProjectAddress.SetAddressRow(rAddress);
            m_tProjectAddress.NewRow(rProjectAddress);
            // The link row is handed back to the editor as the address in use.
            e.UsedAddressRow = rProjectAddress;
        }

        private void addressEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string adr;

            AddressEditor control = sender as AddressEditor;

            if (control != null)
            {
                // The address label is refreshed only on selection changes. It shows the supplier
                // address name when a supplier is set, and otherwise the project address name or,
                // failing that, the checked address.
                if (new string[] { "AddressRowID", "SelectedAddressId" }.Contains(e.PropertyName))
                {
                    adr = string.Empty;
                    if (m_rShipment.SUP_ID.ToInt32(0) > 0)
                    {
                        if (!m_tSupplierAddress.IsNullOrDbNull())
                        {
                            Supplier_Address_Row _supplierAddress = control.SelectedAddressId.IsNullOrDbNull() ? null : m_tSupplierAddress.SelectFirst(global::aps.aicm(275230) + control.SelectedAddressId);
                            if (_supplierAddress != null)
                            {
                                adr = _supplierAddress.SUAD_NAM.ToString().Trim();
                            }
                        }
                    }
                    else
                    {
                        Project_Address_Row _address = control.SelectedAddressId.IsNullOrDbNull() ? null : m_tProjectAddress.FindPrimaryKey(new object[] { m_rShipment.COM_ID, control.SelectedAddressId });
                        _address = _address == null ? control.GetCheckedAddress() as Project_Address_Row : _address;
                        if (_address != null)
                        {
                            adr = _address.ADR_NAM.ToString().Trim();
                        }
                    }

                    // With no name, only the translated caption is shown. Otherwise the name is
                    // appended to the caption between two fixed strings.
                    if (string.IsNullOrWhiteSpace(adr))
                    {
                        form.lblAddress.Text = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(275304)) ?? string.Empty;
                    }
                    else
                    {
                        form.lblAddress.Text = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(275304)) + global::aps.aicm(275267) + adr + global::aps.aicm(275283);
                    }
                }
            }
        }

        /// <summary>
        /// Selections made before initialisation, or while _prevShsSta is -1, are ignored. Picking
        /// a status different from the current history row flags the change, stamps the current
        /// time and unlocks the date and employee controls.
        /// </summary>
        private void grpSHP_STA_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (false == isInitialized)
                return;

            if (e.PropertyName == "SelectedStatus")
            {
                if (_prevShsSta == -1)
                    return;

                if (form.grpSHP_STA.SelectedStatus != m_rCurrentShipmentStatus.SHS_STA_Int)
                {
                    statusChanged = true;
                    _prevShsSta = form.grpSHP_STA.SelectedStatus;
                    form.grpSHP_STA.StatusDate = DateTime.Now;
                    form.grpSHP_STA.StatusDateControl.Enabled = true;
                    form.grpSHP_STA.EnableEmployee(true);
                    return;
                }

                // Picking the current status again undoes the change. Pending history rows are
                // discarded, and the date and employee are reset from the current row and locked.
                // When the history is empty the date is cleared, and any exception from clearing
                // it is ignored.
                statusChanged = false;
                m_tShipmentStatus.RejectChanges();
                LoadCurrentShipmentStatus();
                if (m_tShipmentStatus.Count == 0)
                {
                    try
                    {
                        form.grpSHP_STA.StatusDate = null;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    form.grpSHP_STA.StatusDate = m_rCurrentShipmentStatus.SHS_DAT.ToDateTime(true);
                }
                form.grpSHP_STA.EmployeeId = m_rCurrentShipmentStatus.EMP_ID;
                form.grpSHP_STA.StatusDateControl.Enabled = false;
                EnableEmployeeEditor(false);
            }
            else if (e.PropertyName == "StatusDate")
            {
                // A newly entered date is checked at once so the error shows before saving.
                if (form.grpSHP_STA.StatusDate == null)
                    return;
                IsInvalidCommentedStatusDate();
            }
        }

        /// <summary>
        /// Returns true only when a given shipment field has been modified, an earliest date is
        /// set, the history is not empty, and the entered date is before that bound. For example, a
        /// bound of 10:00 and an entry of 09:30 set the error and return true. In every other case
        /// the error is cleared and false is returned.
        /// </summary>
        private bool IsInvalidCommentedStatusDate()
        {
            if (m_tShipment.IsFieldUpdate(m_rShipment.DataRow, global::aps.aicm(274582)))
            {
                if (EarliestAllowedDateTimeForStatus != null)
                {
                    if (m_tShipmentStatus != null && m_tShipmentStatus.Count > 0)
                    {
                        DateTime dtGiven = form.grpSHP_STA.StatusDate.ToDateTime(true);

                        if (EarliestAllowedDateTimeForStatus > dtGiven)
                        {
                            form.errorProviderForm.SetError(form.grpSHP_STA.StatusDateControl, ValvoNia.Base.Traduction.TradWord("La date spécifée vient avant le précédente. Veuillez la vérifier."));
                            return true;
                        }
                    }
                }
            }
            form.errorProviderForm.SetError(form.grpSHP_STA.StatusDateControl, null);
            return false;
        }

        /// <summary>
        /// When the editor supplies no contact, a new one is added for the shipment's client.
        /// Either way a project link is created with the shipment's COM_ID, and the contact's
        /// NB_COM count goes up by one.
        /// </summary>
        private void contactEditor_NewContactNeeded(object sender, NewContactNeededEventArgs contactEventArg)
        {
            Contact_Row rContact = null;
            if (contactEventArg.ContactRow == null)
            {
                rContact = new Contact_Row(m_tContact.GetTable());
                rContact.CLI_ID = m_rShipment.CLI_ID;

                m_tContact.NewRow(rContact);
            }
            else
            {
                rContact = (Contact_Row)contactEventArg.ContactRow;
            }
            Project_Contact_Row projetContactRow = new Project_Contact_Row(m_tProjectContact.GetTable());
            projetContactRow.COM_ID = this.m_rShipment.COM_ID;
            projetContactRow.CON_ID = rContact.CON_ID;
            if (rContact != null)
            {
                rContact.NB_COM = rContact.NB_COM.ToInt32(0) + 1;
            }
            projetContactRow.SetContactRow(rContact);

            m_tProjectContact.NewRow(projetContactRow);
            contactEventArg.LinkedContactRow = projetContactRow;
        }

        /// <summary>
        /// Removes the project link and lowers the contact's NB_COM count by one. The contact row
        /// itself is kept.
        /// </summary>
        private void contactEditor_RemoveContactNeeded(object sender, RemoveContactNeededEventArgs e)
        {
            if (e.LinkedContactRow != null)
            {
                m_tProjectContact.Remove((Project_Contact_Row)e.LinkedContactRow);
                if (e.ContactRow != null)
                {
                    e.ContactRow.NB_COM = e.ContactRow.NB_COM.ToInt32(0) - 1;
                }
            }
        }
        #endregion

        public override bool Dispose()
        {
            // Detaches the row handler so the row no longer calls back into this manager.
            if (this.m_rShipment != null)
            {
                m_rShipment.PropertyChanged -= new PropertyChangedEventHandler(r_PropertyChanged);
            }
            return base.Dispose();
        }

        /// <summary>
        /// Detail lines and status history are marked deleted, the handler is detached and the row
        /// is removed before the base delete runs.
        /// </summary>
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            //Suppression du BindingSource des dataTable
            if (m_tShipment != null)
            {
                if (m_rShipment != null)
                {
                    if (m_tShipmentDet != null)
                        m_tShipmentDet.Delete(false);
                    m_tShipmentStatus.Delete(false);

                    m_rShipment.PropertyChanged -= new PropertyChangedEventHandler(r_PropertyChanged);
                    m_tShipment.Remove(m_rShipment);
                    m_rShipment = null;
                }
            }
            base.Delete(e);
        }

        #region Carriage

        /// <summary>
        /// Used with Any to test whether the carriage link table already holds a row for this
        /// shipment.
        /// </summary>
        private bool IsCarriageShpOfShipment(CarriageShp_Row shipmentCarriage)
        {
            return shipmentCarriage.SHP_ID.ToInt32(0) == m_rShipment.SHP_ID.ToInt32(0);
        }

        /// <summary>
        /// Gives the Task constructor a parameterless action.
        /// </summary>
        void LoadContactsTablesGlobal()
        {
            LoadContactsTables();
        }

        /// <summary>
        /// The flag is cleared before binding, so a later tab change can load again if no tables
        /// resulted. The finished task is then disposed.
        /// </summary>
        void LoadContactsWhenFinish(Task task)
        {
            m_bContactsLoading = false;
            LoadContactsForClient();
            task.Dispose();
        }
        #endregion
    }
}
