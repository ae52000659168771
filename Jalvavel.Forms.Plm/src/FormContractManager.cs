/*
 * Drives a contract editing form: it loads or creates a contract row, binds it to the form, locks
 * the record, and shows weight and area totals from the contract's projects. New or Open runs
 * first and sets m_Data and m_row, then AfterOpenAndNew binds the row, registers the table and
 * subscribes to insert and property-change events, which BeforeClose and AfterCancelNew later
 * detach. The Selected* ids make up the lock key built by CreateVerrou, and only the contract and
 * customer ids are filled from the opened row here. The key editor rejects duplicate contract
 * names and switches to a company-scoped query when CpyId is set.
 */
namespace Jalvavel.Forms.Plm
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.Contract;
    using NormeLin.Base.Lock;
    using NormeLin.Base.Project;
    using Jalvavel.Forms.Data;

    public class FormContractManager : FormStandardManager<FormContract>
    {
        #region Fields

        /// <summary>
        /// When non-null, CustomerRefreshList switches the key editor to query mode with a query
        /// built for this company id; when null, query mode stays off.
        /// </summary>
        private int? cpyId;
        /// <summary>
        /// Optional table supplied by the caller; when set, New and Open work on it instead of
        /// fetching a table from Contract_Factory.
        /// </summary>
        private Contract_Table contractData;
        /// <summary>
        /// Table used by the current session; set by New or Open, and detached and nulled in
        /// BeforeClose.
        /// </summary>
        private Contract_Table m_Data;
        private Contract_Row m_row;
        /// <summary>
        /// -1 means "not set"; these values go into the lock key as strings, so an unset level
        /// appears there as "-1".
        /// </summary>
        private int selectedContract = -1;
        private int selectedProject = -1;
        private int selectedDrawing = -1;
        private int selectedAssembly = -1;
        private int selectedPart = -1;
        private int selectedCustomer = -1;

        #endregion Fields

        #region Constructors

        public FormContractManager()
        {
            // Starts the key editor outside query mode; CustomerRefreshList decides again each
            // time the editor is entered.
            this.Form.ecCle0.ModeRequete = false;
            this.SelectedContract = -1;
            this.SelectedProject = -1;
            this.SelectedDrawing = -1;
            this.SelectedAssembly = -1;
            this.SelectedPart = -1;
            this.SelectedCustomer = -1;
            this.DisableBtnNew = false;
            this.ChampObligatoire(this.Form.tbContract);
            this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;
            // All weight and area boxes share the unit from Param.Unite, so the summed values in
            // Open are shown in one unit.
            this.Form.tbmPoids.SP_Unite = Param.Unite;
            this.Form.tbmPoidsPrd.SP_Unite = Param.Unite;
            this.Form.tbmPoidsNet.SP_Unite = Param.Unite;
            this.Form.tbmSurface.SP_Unite = Param.Unite;
            this.Form.tbmPoidsCpy.SP_Unite = Param.Unite;
            this.Form.tbmPoidsPrdCpy.SP_Unite = Param.Unite;
            this.Form.tbmPoidsNetCpy.SP_Unite = Param.Unite;
            this.Form.tbmSurfaceCpy.SP_Unite = Param.Unite;
            this.Form.tbmTheoreticalWeight.SP_Unite = Param.Unite;
            this.Form.tbmTheoreticalWeightSum.SP_Unite = Param.Unite;
            // Product weight boxes and their labels are shown only when Param.GestionProduit is
            // true.
            this.Form.lblPoidsPrd.Visible = this.Form.tbmPoidsPrd.Visible = Param.GestionProduit;
            this.Form.lblPoidsPrdCpy.Visible = this.Form.tbmPoidsPrdCpy.Visible = Param.GestionProduit;
        }

        #endregion Constructors

        #region Properties

        public int? CpyId
        {
            get
            {
                return this.cpyId;
            }

            set
            {
                this.cpyId = value;
            }
        }

        public Contract_Table ContractTable
        {
            get
            {
                return this.contractData;
            }

            set
            {
                this.contractData = value;
            }
        }

        public int SelectedContract { get => this.selectedContract; set => this.selectedContract = value; }

        public int SelectedProject { get => this.selectedProject; set => this.selectedProject = value; }

        public int SelectedDrawing { get => this.selectedDrawing; set => this.selectedDrawing = value; }

        public int SelectedAssembly { get => this.selectedAssembly; set => this.selectedAssembly = value; }

        public int SelectedPart { get => this.selectedPart; set => this.selectedPart = value; }

        public int SelectedCustomer { get => this.selectedCustomer; set => this.selectedCustomer = value; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Without a caller-supplied table, it fetches a table by id -1 to hold the new row; with
        /// one, the new row is added to that shared table.
        /// </summary>
        protected override void New(string nom)
        {
            if (contractData == null)
            {
                this.m_Data = Contract_Factory.GetById(-1);
            }
            else
            {
                this.m_Data = this.contractData;
            }

            this.m_row = new Contract_Row(this.m_Data.GetTable());
            // Truncates the name to the column length, e.g. a 50-character name with a limit of 40
            // keeps its first 40 characters; a null name is assigned as is.
            if ((nom != null) && (nom.Length > this.m_Data.CNT_NAM_LENGTH))
            {
                nom = nom.Substring(0, this.m_Data.CNT_NAM_LENGTH);
            }

            this.m_row.CNT_NAM = nom;
            this.m_Data.NewRow(this.m_row);
        }

        /// <summary>
        /// The key must parse as an integer, since Convert.ToInt32 throws a FormatException on
        /// non-numeric text.
        /// </summary>
        protected override void Open(string key)
        {
            if (contractData == null)
            {
                this.m_Data = Contract_Factory.GetById(Convert.ToInt32(key));
                this.m_row = this.m_Data.GetFirst();
            }
            else
            {
                this.m_Data = this.contractData;
                // If the shared table does not hold this contract, m_Data is replaced by a freshly
                // fetched table, so the caller's table is no longer the one edited.
                if (this.m_Data.FindPrimaryKey(Convert.ToInt32(key)) == null)
                {
                    this.m_Data = Contract_Factory.GetById(Convert.ToInt32(key));
                }

                this.m_row = this.m_Data.FindPrimaryKey(Convert.ToInt32(key));
                // A row from the shared table may be stale, so it is refreshed before its values
                // are read.
                if (!this.m_row.IsUpToDate())
                {
                    this.m_row.UpdateRow();
                }
            }

            this.SelectedContract = Convert.ToInt32(this.m_row.CNT_ID.ToString());
            // -1 is the default passed to ToInt32, matching the "not set" value used by the other
            // ids.
            this.SelectedCustomer = this.m_row.CLI_ID.ToInt32(-1);
            this.Form.gpPoidsSurfaceCpy.Text = CurrentCompany.Name;

            // Only existing contracts get a lock and totals. The company totals keep only projects
            // whose CPY_ID (default 0) equals CurrentCompany.ID: with gross weights 100 and 50 and
            // only the second in the current company, tbmPoids shows 150 and tbmPoidsCpy shows 50.
            if (!this.bEnCreation)
            {
                this.CreateVerrou();
                List<ProjectInfos> projects = Project_Factory.GetInfosForProjectFromContract(this.m_row.CNT_ID.ToInt32(0), false, false);
                this.Form.tbmPoids.SP_Val = projects.Sum(p => p.GrossWeight);
                this.Form.tbmPoidsPrd.SP_Val = projects.Sum(p => p.WeightPrd);
                this.Form.tbmPoidsNet.SP_Val = projects.Sum(p => p.Weight);
                this.Form.tbmSurface.SP_Val = projects.Sum(p => p.Area);
                this.Form.tbmPoidsCpy.SP_Val = projects.Where(p => p.CPY_ID.ToInt32(0) == CurrentCompany.ID).Sum(p => p.GrossWeight);
                this.Form.tbmPoidsPrdCpy.SP_Val = projects.Where(p => p.CPY_ID.ToInt32(0) == CurrentCompany.ID).Sum(p => p.WeightPrd);
                this.Form.tbmPoidsNetCpy.SP_Val = projects.Where(p => p.CPY_ID.ToInt32(0) == CurrentCompany.ID).Sum(p => p.Weight);
                this.Form.tbmSurfaceCpy.SP_Val = projects.Where(p => p.CPY_ID.ToInt32(0) == CurrentCompany.ID).Sum(p => p.Area);
                this.Form.tbmTheoreticalWeightSum.SP_Val = projects.Sum(p => p.TheoreticalWeight);
            }
        }

        /// <summary>
        /// Runs after both New and Open. The two subscriptions here must be matched by removals in
        /// BeforeClose or AfterCancelNew, or the handlers stay attached to the table and row.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            this.Form.contract_RowBindingSource.DataSource = this.m_row;
            SpDatabase.Add(this.m_Data);

            this.Form.tbDescription.MaxLength = this.m_Data.CNT_DES_LENGTH;
            this.Form.dbstbClient.UserControlCreationType = typeof(Jalvavel.Forms.Base.FormCustomerManager);

            this.Form.tbContract.MaxLength = this.m_Data.CNT_NAM_LENGTH;

            this.m_Data.OnAfterInsertRowInDatabase += this.M_Data_OnAfterInsertRowInDatabase;

            this.m_row.PropertyChanged += this.GetAddressDelivery_PropertyChanged;
        }

        /// <summary>
        /// When the customer changes, copies the customer box text into ADD_ID_SHIP; the column
        /// check skips tables that lack that column.
        /// </summary>
        private void GetAddressDelivery_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CLI_ID")
            {
                if (this.m_Data.GetTable().Columns.Contains("ADD_ID_SHIP"))
                {
                    this.m_row["ADD_ID_SHIP"] = this.Form.dbstbClient.Text;
                }
            }
        }

        /// <summary>
        /// The row is removed only when the held lock allows deleting; otherwise the delete is
        /// cancelled.
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            if (LockFonction.CanDeleteContractElement(this.m_Lock))
            {
                this.m_Data.Remove(this.m_row);
            }
            else
            {
                e.Cancel = true;
            }
        }

        protected override void FormVisible()
        {
            // If Focus fails, for example before the form is shown, setting ActiveControl makes
            // the name box active once the form appears.
            if (!this.Form.tbContract.Focus())
            {
                this.Form.ActiveControl = this.form.tbContract;
            }
        }

        /// <summary>
        /// Builds the return value before any cleanup, and only for rows that are neither detached
        /// nor newly added, so only contracts that exist in the database are returned.
        /// </summary>
        protected override void BeforeClose()
        {
            if (this.m_row != null)
            {
                if (this.m_row.State != System.Data.DataRowState.Detached)
                {
                    if (this.m_row.State != System.Data.DataRowState.Added)
                    {
                        this.Retour = new FormRetour(this.m_row.CNT_ID.ToString(), this.m_row.CNT_NAM.ToString());
                    }
                }

                this.m_row.PropertyChanged -= this.GetAddressDelivery_PropertyChanged;
            }

            // Releases the lock for both new and existing records.
            LockFonction.DelVerrou(this.m_Lock);

            // An existing record has unsaved edits rolled back when Cancel is still enabled,
            // unless the row was deleted. A new record has its unsaved row taken out of the table.
            if (!this.bEnCreation)
            {
                if (this.Form.tsBtnCancel.Enabled)
                {
                    if (!this.m_row.IsDelete)
                    {
                        this.Action_Cancel();
                    }
                }
            }
            else
            {
                if (this.m_Data != null)
                {
                    if (this.m_row != null)
                    {
                        this.m_Data.Remove(this.m_row);
                    }
                }
            }

            // The insert handler is detached here, not in AfterCancelNew, so it stays attached
            // until the form closes.
            if (this.m_Data != null)
            {
                this.m_Data.OnAfterInsertRowInDatabase -= this.M_Data_OnAfterInsertRowInDatabase;
                this.m_Data = null;
            }

            this.m_row = null;

            base.BeforeClose();
        }

        /// <summary>
        /// A new contract gets no lock in Open, so the first save creates one. The key then uses
        /// SelectedContract as set by the insert handler, if that handler has run.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();
            if (this.m_Lock == null)
            {
                this.CreateVerrou();
            }
        }

        /// <summary>
        /// Drops the unsaved new row and its property-change handler; m_Data and its insert handler
        /// are left for BeforeClose.
        /// </summary>
        protected override void AfterCancelNew()
        {
            if (this.m_Data != null)
            {
                if (this.m_row != null)
                {
                    this.m_Data.Remove(this.m_row);
                }
            }

            if (this.m_row != null)
            {
                this.m_row.PropertyChanged -= this.GetAddressDelivery_PropertyChanged;
            }

            this.m_row = null;
        }

        /// <summary>
        /// Both handlers are added here and removed in UnhandleEvents, so the two methods must stay
        /// in step.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.ecCle0.CreateNewData += this.ClcCle0CreateNewData;
            this.Form.ecCle0.Enter += this.CustomerRefreshList;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.ecCle0.CreateNewData -= this.ClcCle0CreateNewData;
            this.Form.ecCle0.Enter -= this.CustomerRefreshList;
        }

        private void CreateVerrou()
        {
            // The key is built from contract, project, drawing, assembly and part ids in that
            // order, without the customer; with only contract 12 set it holds "12", "-1", "-1",
            // "-1", "-1".
            LockKey key = LockKey.Key(this.selectedContract.ToString(), this.selectedProject.ToString(), this.selectedDrawing.ToString(), this.selectedAssembly.ToString(), this.selectedPart.ToString());
            // The returned value is stored in Verrou and the lock handle in m_Lock, which Delete,
            // BeforeClose and AfterSave rely on.
            this.Verrou = LockFonction.AddVerrou(base.Name, "FormContract", key, out this.m_Lock);
        }

        private void M_Data_OnAfterInsertRowInDatabase(object sender, NormeLin.SPRowInsertInDatabaseEventArgs e)
        {
            // Picks up the id assigned when the row was inserted, so a later CreateVerrou builds
            // its key from the stored id.
            this.SelectedContract = Convert.ToInt32(this.m_row.CNT_ID.ToString());
        }

        private void ClcCle0CreateNewData(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No new data is created while the form is closing.
            if (this.IsClosing)
            {
                e.Cancel = true;
                return;
            }

            string trad = null;
            // The name is trimmed before the existence check. When the contract already exists,
            // creation is cancelled and the translated message returned in trad is shown.
            e.Cancel = Contract_Factory.ExisteContractForCompany(this.Form.ecCle0.Text.Trim(), out trad);

            if (e.Cancel)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(trad), string.Empty, SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs on every Enter, so the list follows the current CpyId even if it changed after the
        /// form opened.
        /// </summary>
        private void CustomerRefreshList(object sender, EventArgs e)
        {
            if (this.cpyId != null)
            {
                this.Form.ecCle0.ModeRequete = true;
                this.Form.ecCle0.Requete = Contract_Factory.sRequeteGetAllWithoutType1(false, this.cpyId.Value);
            }
            else
            {
                this.Form.ecCle0.ModeRequete = false;
            }
        }

        #endregion Methods
    }
}
