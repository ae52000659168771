using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Blueprints;
using NormeLin.Base.Project;
using NormeLin.Base.Contract;
using NormeLin.Plm.TransmittalAction;
using NormeLin.Plm.Transmittal;
using NormeLin.Plm.TransmittalActionTemplate;
using NormeLin.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Blueprints;
using Jalvavel.Edition;

using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using Traduction = ValvoNia.Base.Traduction;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Jalvavel.Forms.Plm.Blueprint
{
	#region FormTransmittalManagementManager

	/// <summary>
	/// Manager du formulaire <see cref="FormTransmittalManagement"/>.
	/// </summary>
	public sealed class FormTransmittalManagementManager : FormStandardManager<FormTransmittalManagement>
	{

		#region attributes

		/// <summary>
		/// Désigne le <see cref="Project"/> transmis au formulaire <see cref="FormTransmittalManager"/>.
		/// Peut être <c>Null</c>.
		/// </summary>
		Element projectFilter;

		/// <summary>
		/// Désigne le <see cref="Transmittal"/> transmis au formulaire <see cref="FormTransmittalManager"/>.
		/// Peut être <c>Null</c>.
		/// </summary>
		Element transmittalFilter;

		/// <summary>
		/// Désigne un <see cref="Project"/> à sélectionner par défaut.
		/// Peut être <c>Null</c>.
		/// </summary>
		Element defaultProject;

		/// <summary>
		/// Désigne une instance de <see cref="Transmittal_Table"/> associé au comboBox "btcPLMTransmittal" de <see cref="FormTransmittal"/>.
		/// </summary>
		Transmittal_Table tableTransmittal = null;

		/// <summary>
		/// Désigne une instance de <see cref="TransmittalAction_Table"/> associé au <see cref="BindingSource"/> 
		/// de la grille des sous transmittal.
		/// </summary>
		TransmittalAction_Table tableTransmittalAction = null;

		/// <summary>
		/// Désigne le formulaire ouvert par le gestionnaire de droits.
		/// </summary>
		ManagedForm frmRibbonDroitManager;
		
		#endregion

		#region construtors

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="FormTransmittalManagementManager"/> à partir
		/// </summary>
		public FormTransmittalManagementManager()
		{
			dockingMode = DockMode.Internal;

			this.Form.dgvTransmittal.SP_ContextMenuBar = this.Form.cmbTransmittalManager;
			this.Form.dgvTransmittal.SP_ContextMenuName = this.Form.btnContextTransmittal.Name;

			this.Form.dgvTransmittalDetail.SP_ContextMenuBar = this.Form.cmbTransmittalManagerDetail;
			this.Form.dgvTransmittalDetail.SP_ContextMenuName = this.Form.btnContextTransmittalAction.Name;

			// Initialisation du DataGridView
			AddTransmittalColumns( this.Form.dgvTransmittal );
			AddTransmittalDetailColumns(this.Form.dgvTransmittalDetail);

			// The contract filter is shown only when the contract option is on, matching the
			// contract column and the contract criterion of the filter.
			this.Form.icFilterContract.Visible = Param.Contract;
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="FormTransmittalManagementManager"/>
		/// </summary>
		/// <param name="project">Détermine le <see cref="Project"/> à sélectionné par défaut 
		/// dans la liste déroulante des projets du formulaire <see cref="FormTransmittalManagement"/>.
		/// </param>
		public FormTransmittalManagementManager(Element project)
			: this()
		{
			// The default project is applied only when the form becomes visible, before the first
			// load, so the first filter already uses it.
			this.defaultProject = project;
		}

		#endregion

		#region methods

		protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormShown(formManager, managedForm);

			if (managedForm != null)
			{
				managedForm.GetUserControl().Focus();

				// Only the transmittal editor takes the project and transmittal keys. Other
				// managed forms just get focus.
				if (managedForm is FormTransmittalManager)
				{
					FormTransmittalManager form = (FormTransmittalManager)managedForm;

					if (this.projectFilter != null)
						form.SetCle0(this.projectFilter.Name, this.projectFilter.ID);

					if (this.transmittalFilter != null)
						form.SetCle1(this.transmittalFilter.Name, this.transmittalFilter.ID);
				}
			}
		}

		protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormClosed(formManager, managedForm);

			if (managedForm is FormTransmittalManager)
			{
				// The editor's return value holds the ID of the transmittal it worked on. That row
				// is then made current, and the filters are cleared if they hid it. A value that
				// cannot be read as a number gives -1, which matches no row.
				FormRetour formRetour = ((FormTransmittalManager)managedForm).FormRetour();

				if (formRetour != null)
				{
					SelectTransmittalRow(formRetour.ValCle.ToInt32(-1));
				}
			}
		}

		protected override void AfterSave()
		{
			base.AfterSave();
			this.AfterSave_Private();
		}

		protected override void Cancel()
		{
			base.Cancel();

			// A cancel drops pending changes, so the grid lock is worked out again from the
			// line-item table's update state.
			this.AfterSave_Private();

			// Pour la suppression on n'a pas le droit de laisser des lignes Orphelines
			if (this.Form.dgvTransmittal.Enabled == false)
			{
				this.Form.dgvTransmittal.Enabled = true;
			}
		}

		protected override void FormVisible()
		{
			base.FormVisible();

			#region Gestion des bars 

			// Gestion des icFilter
			if (this.GetBarManager().FillDockSite != null)
			{
				foreach (Control ctrl in this.GetBarManager().FillDockSite.Controls)
				{
					if (ctrl is Bar)
					{
						Bar bar = (Bar)ctrl;

						// The bars of the fill dock site never show their dock tab. The change is
						// made through InvokeMethod.
						this.InvokeMethod(new MethodInvoker(() => bar.AlwaysDisplayDockTab = false));
					}
				}
			}

			#endregion

			if (this.defaultProject != null)
				this.Form.dbstbProject.ValeurCleInt = defaultProject.ID;

			// Loading goes through the grid's events. The begin event disables the filters, the
			// loading event fetches the data, and the completed event binds the table and applies
			// the filter.
			this.Form.dgvTransmittal.LoadDataAuto(); // source de données
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();

			this.Form.dgvTransmittal.LoadingDataAuto += new LoadingDataAutoEventHandler(this.OnLoadingDataTransmittal);
			this.Form.dgvTransmittal.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(this.OnBeginLoadDataTransmittal);
			this.Form.dgvTransmittal.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(this.OnLoadedDataTransmittal);

			this.Form.dgvTransmittal.ClickBtnNew += new BtnNewClickEventHandler(this.OnClickBtnNewTransmittal);
			this.Form.dgvTransmittal.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.OnDataGridViewKeyPressEnterTransmittal);
			this.Form.dgvTransmittal.CellDoubleClick += new DataGridViewCellEventHandler(this.OnCellDoubleClickTransmittal);
			this.Form.dgvTransmittal.CurrentRowChanged += new EventHandler(this.OnCurrentRowChangedTransmittal);

			this.Form.dgvTransmittalDetail.CellDoubleClick += new DataGridViewCellEventHandler(this.OnDoubleClickTransmittalDetail);
			this.Form.dgvTransmittalDetail.ClickBtnNew += new BtnNewClickEventHandler(this.OnClickBtnNewTransmittalDetail);

			this.Form.btnModif.Click += new EventHandler(this.OnClickBtnModifTransmittal);

			this.Form.btnSendTransmittal.Click += new System.EventHandler(this.OnClickBtnSendTransmittal);
			this.Form.btnRegenTtl.Click += new System.EventHandler(this.OnClickBtnRegenTransmittal);

			this.Form.btnSearch.Click += new System.EventHandler(this.OnBtnSearchTransmittal_Click);
			this.Form.btnImportResponse.Click += new System.EventHandler(this.OnBtnImportResponseTransmittal_Click);

			this.Form.btnReport.Click += new System.EventHandler(this.OnBtnReportTransmittal_Click);

			this.Form.tssStatus.ValueChanged += new EventHandler(this.OnTssStatus_ValueChanged);

			this.Form.dbstbProject.Enter += new EventHandler(this.OnIcFilter_Enter);
			this.Form.dbstbContractFilter.PropertyChanged += new PropertyChangedEventHandler(this.OnDbstbContractFilterChanged);

			this.Form.dbstbProject.PropertyChanged += new PropertyChangedEventHandler(this.OnDbstbProjectChanged);

			this.Form.btnContextTransmittal.PopupOpen += new DotNetBarPopupEventHandler(btnContextTransmittal_PopupOpen);
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.dgvTransmittal.LoadingDataAuto -= new LoadingDataAutoEventHandler(this.OnLoadingDataTransmittal);
			this.Form.dgvTransmittal.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(this.OnBeginLoadDataTransmittal);
			this.Form.dgvTransmittal.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(this.OnLoadedDataTransmittal);

			this.Form.dgvTransmittal.ClickBtnNew -= new BtnNewClickEventHandler(this.OnClickBtnNewTransmittal);
			this.Form.dgvTransmittal.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(this.OnDataGridViewKeyPressEnterTransmittal);
			this.Form.dgvTransmittal.CellDoubleClick -= new DataGridViewCellEventHandler(this.OnCellDoubleClickTransmittal);
			this.Form.dgvTransmittal.CurrentRowChanged -= new EventHandler(this.OnCurrentRowChangedTransmittal);
						
			this.Form.dgvTransmittalDetail.CellDoubleClick -= new DataGridViewCellEventHandler(this.OnDoubleClickTransmittalDetail);
			this.Form.dgvTransmittalDetail.ClickBtnNew -= new BtnNewClickEventHandler(this.OnClickBtnNewTransmittalDetail);

			this.Form.btnModif.Click -= new EventHandler(this.OnClickBtnModifTransmittal);

			this.Form.btnSendTransmittal.Click -= new System.EventHandler(this.OnClickBtnSendTransmittal);
			this.Form.btnRegenTtl.Click -= new System.EventHandler(this.OnClickBtnRegenTransmittal);

			this.Form.btnSearch.Click -= new System.EventHandler(this.OnBtnSearchTransmittal_Click);
			this.Form.btnImportResponse.Click -= new System.EventHandler(this.OnBtnImportResponseTransmittal_Click);

			this.Form.btnReport.Click -= new System.EventHandler(this.OnBtnReportTransmittal_Click);

			this.Form.tssStatus.ValueChanged -= new EventHandler(this.OnTssStatus_ValueChanged);

			this.Form.dbstbProject.Enter -= new EventHandler(this.OnIcFilter_Enter);
			this.Form.dbstbContractFilter.PropertyChanged -= new PropertyChangedEventHandler(this.OnDbstbContractFilterChanged);
			this.Form.dbstbProject.PropertyChanged -= new PropertyChangedEventHandler(this.OnDbstbProjectChanged);

			this.Form.btnContextTransmittal.PopupOpen -= new DotNetBarPopupEventHandler(btnContextTransmittal_PopupOpen);
		}

		/// <summary>
		/// Réinitialise les filtres d'affaire, de projet et de statut.
		/// </summary>
		private void ClearProjectFilter()
		{
			this.Form.dbstbContractFilter.ValeurCleInt = -1;
			this.Form.dbstbProject.ValeurCleInt = -1;
			this.Form.tssStatus.Value = TransmittalStatusFilter.Null;
		}

		/// <summary>
		/// Active la ligne de la grille <see cref="FormTransmittalManagement.dgvTransmittal"/> correspondant au <see cref="Transmittal"/>.
		/// </summary>
		/// <param name="ttlId">ID de la ligne de l'<see cref="Transmittal_Table"/> à sélectionner.</param>
		/// <returns>
		/// - <c>true</c> : si la sélection c'est faite correctement.<br />
		/// - <c>false</c>: <c>Sinon</c>.
		/// </returns>
		private bool SelectTransmittalRow(int ttlId)
		{
			DataGridViewColumn column = GetNextVisibleColumn(this.Form.dgvTransmittal, columnName => columnName == Transmittal_Table.Description.Fields.TTL_ID);

			DataGridViewCell cell = GetCell<Transmittal_Row>(this.Form.dgvTransmittal, column, row => row.TTL_ID.ToInt32(0) == ttlId);

			// If the row is not found, it may only be hidden by the contract, project or status
			// filter. The filters are cleared and the search runs once more on the unfiltered
			// rows.
			if (cell == null)
			{
				// Clearing the filters goes through the property-change and status handlers, which
				// rebuild the row filter before the second search.
				this.ClearProjectFilter();

				// The second search reads the same grid after the filters are reset, so a row
				// still missing here is not in the loaded table.
				cell = GetCell<Transmittal_Row>(this.Form.dgvTransmittal, column, row => row.TTL_ID.ToInt32(0) == ttlId);
			}

			if (cell != null)
			{
				this.Form.dgvTransmittal.CurrentCell = cell;

				return true;
			}

			return false;
			}

		/// <summary>
		/// Active la ligne de la grille <see cref="FormTransmittalManagement.dgvTransmittalDetail"/> correspondant au <see cref="TransmittalAction"/>.
		/// </summary>
		/// <param name="tacId">ID de la ligne de l'<see cref="TransmittalAction_Table"/> à sélectionner.</param>
		/// <returns>
		/// - <c>true</c> : si la sélection c'est faite correctement.<br />
		/// - <c>false</c>: <c>Sinon</c>.
		/// </returns>
		private bool SelectTransmittalActionRow(int tacId)
		{
			DataGridViewColumn column = GetNextVisibleColumn(this.Form.dgvTransmittalDetail, columnName => columnName == TransmittalAction_Table.Description.Fields.TAC_ID);

			DataGridViewCell cell = GetCell<TransmittalAction_Row>(this.Form.dgvTransmittalDetail, column, row => row.TAC_ID.ToInt32(0) == tacId);

			if (cell != null)
			{
				this.Form.dgvTransmittalDetail.CurrentCell = cell;

				return true;
			}

			return false;
		}

		private void AfterSave_Private()
		{
			// While SuspendBindingNormeLinBase is set, a child form or a process owns the data, and
			// the grid state is left as it is.
			if (!this.SuspendBindingNormeLinBase)
			{
				// While line items of the current transmittal have pending changes, the
				// transmittal grid stays disabled. Moving to another row would otherwise replace
				// the line-item table and leave those changes orphaned.
				if (this.tableTransmittalAction == null || this.tableTransmittalAction.IsUpdate() == false)
				{
					this.Form.dgvTransmittal.Enabled = true;
				}
				else
				{
					this.Form.dgvTransmittal.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Ouvre le formulaire <see cref="FormTransmittalManager"/> en modifcation sur un <see cref="Transmittal"/>.
		/// </summary>
		/// <param name="project">Renseigne les informations d'un projet, peut être <c>null</c> si le projet n'est pas renseigné.</param>
		/// <param name="transmittal">Renseigne les informations du <see cref="Transmittal"/>, peut être <c>null</c> pour ouvrir le formulaire en mode création.</param>
		private void OpenFormModification(Element project, Element transmittal)
		{
			// Pending changes are offered for saving first. The next test re-reads the save
			// button, so the form opens only if nothing is left unsaved; refusing to save cancels
			// the action.
			if (this.Form.tsBtnSave.Enabled)
			{
				this.AskUserToSave();
			}

			if (!this.Form.tsBtnSave.Enabled)
			{
				// Défini le projet et le transmittal renseignés à l'affichage du formulaire
				this.projectFilter = project;
				this.transmittalFilter = transmittal;

				// Appel le formulaire FormTransmittalManager par FormManager<TForm> <= ManagedForm <= TForm
				FormTransmittalManager formTransmittalManager = new FormTransmittalManager();
				formTransmittalManager.Load(); // initialisation

				// The child form gets the same table instance, so its changes are made on the rows
				// shown in this grid.
				formTransmittalManager.TransmittalTableEnter = this.tableTransmittal;

				this.OpenModalManagedForm(formTransmittalManager, true);
			}
		}

		/// <summary>
		/// Ouvre le formulaire <see cref="FormTransmittalManager"/> sur la ligne active.
		/// </summary>
		/// <param name="transmittRow">Ligne automatique d'un Transmittal.</param>
		private void OpenFormTransmittalFromInformations(Transmittal_Row transmittRow)
		{
			if (transmittRow == null)
				throw new ArgumentNullException("transmittRow");

			// The ID columns fall back to 0 when they are empty, so a row without a project
			// produces an element with ID 0.
			Element project = new Element(transmittRow.COM_NAM.ToString(), transmittRow.COM_ID.ToInt32(0));
			Element transmittal = new Element(transmittRow.TTL_NUM.ToString(), transmittRow.TTL_ID.ToInt32(0));

			this.OpenFormModification(project, transmittal);
		}
		
		/// <summary>
		/// Permet d'ouvrir le <see cref="FormTransmittalBuilderManager"/> à partir d'un <see cref="Transmittal"/>.
		/// </summary>
		/// <param name="transmittal">Renseigne le <see cref="Transmittal"/> nécessaire pour créer un transmittal.</param>
		private void OpenFormBuilderTransmittal(Element transmittal)
		{
			if (this.Form.tsBtnSave.Enabled)
			{
				this.AskUserToSave();
			}

			if (!this.Form.tsBtnSave.Enabled)
			{
				// Binding is suspended until the builder form is disposed, because the builder
				// gets this grid's transmittal table and edits it.
				this.SuspendBindingNormeLinBase = true;

				Function function = new Function();

				function.bDelete = false;
				function.bCreation = true;

				function.TypeFunction = typeof(FormTransmittalBuilderManager);
				function.bModification = true;
				function.Parameter = new object[] { transmittal, this.tableTransmittal };

				this.frmRibbonDroitManager = this.SendRibbonDroitManager(function);

				// Abonnement à l'event OnSpDispose_RibbonDroitManager
				// Permet de modifier l'interface lorsque le formulaire commmandé est fermé.
				this.frmRibbonDroitManager.SpDisposing += this.OnRibbonDroitManagerDispose;
				this.frmRibbonDroitManager.DisableDeleteNextInput();
			}
		}
		
		/// <summary>
		/// Permet d'ouvrir le <see cref="FormTransmittalBuilderManager"/> à partir d'un row <see cref="Transmittal_Row"/>.
		/// </summary>
		/// <param name="transmittal">Renseigne <see cref="Transmittal_Row"/> afin d'en déduire le <see cref="Transmittal"/>.</param>
		private void OpenFormBuilderTransmittal(Transmittal_Row transmittal)
		{
			if (transmittal == null)
				throw new ArgumentNullException("transmittal");

			// Pour l'instant on envoi le formulaire qu'en offre technique
			if (transmittal.TTL_STA.ToEnumType<TransmittalStatus>() == TransmittalStatus.Edit)
			{
				Element trtElement = new Element(transmittal.TTL_NUM.ToString(), transmittal.TTL_ID.ToInt32(0));

				this.OpenFormBuilderTransmittal(trtElement); // Déclenche la méthode event form Dispose
			}
		}

		/// <summary>
		/// Rétablit l'interface lorsque le formulaire ouvert par le gestionnaire de droits est fermé.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnRibbonDroitManagerDispose(object sender, EventArgs evt)
		{
			// The handler unsubscribes itself so that the disposed form keeps no reference to this
			// manager.
			this.frmRibbonDroitManager.SpDisposing -= this.OnRibbonDroitManagerDispose;

			this.frmRibbonDroitManager = null;
			this.SuspendBindingNormeLinBase = false;
		}

		/// <summary>
		/// Actualise la grille des sous transmittal en fonction du transmittal sélectionné.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="e">Arguments associés à l'événement.</param>
		private void OnCurrentRowChangedTransmittal(object sender, EventArgs e)
		{
			TransmittalAction_Table newTransmittalActionTable = null;

			if (this.Form.dgvTransmittal.CurrentRow != null &&
				this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
			{
				Transmittal_Row transmittalRow = (Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem;

				newTransmittalActionTable = transmittalRow.GetTransmittalActionTable();

				// Line items can be added, edited and deleted only while the transmittal is in the
				// Offer status. When the current row is not a transmittal, the previous
				// permissions are kept, but the grid is emptied below.
				this.Form.dgvTransmittalDetail.AllowUserToAddRows = transmittalRow.TTL_STA.ToEnumType<TransmittalStatus>() == TransmittalStatus.Edit;
				this.Form.dgvTransmittalDetail.CanEditGrid = this.Form.dgvTransmittalDetail.AllowUserToAddRows;
				this.Form.dgvTransmittalDetail.AllowUserToDeleteRows = this.Form.dgvTransmittalDetail.AllowUserToAddRows;
			}

			// This is called even when there is no current transmittal, in which case null empties
			// the detail grid.
			this.SetTransmittalActionTable(newTransmittalActionTable);
		}

		private void OnLoadedDataTransmittal(object sender, LoadDataAutoCompletedEventArgs evt)
		{
			// A reload brings a new table. The previous one is taken out of SpDatabase first, so
			// that only the displayed table is saved and tracked.
			if (this.tableTransmittal != null)
				SpDatabase.Remove(this.tableTransmittal);

			// The filter can only be applied once the table exists. This is why the filter
			// controls are re-enabled here and not before the load.
			this.tableTransmittal = (Transmittal_Table)evt.DataSource;

            this.Form.icFilter.Enabled = true;
			this.Form.tssStatus.Enabled = true;
			// The current filter selection is applied again to the freshly loaded table.
			// SetBindingFilter sets the filter on tableTransmittal, so it must run after the assignment
			// above.
			this.SetBindingFilter();

			// Abonnement à l'event AddedNew & Deleted : WithoutEvents
			SpDatabase.Add(this.tableTransmittal);

			// Caps the table's metadata manager at 50 entries.
			this.tableTransmittal.MetaDataManager.MaxCount = 50;

			// permet de gérer les RowFilter sur la grille automatique
			this.Form.icTemp.Enabled = true;
		}

		private void OnLoadingDataTransmittal(object sender, LoadingDataAutoEventArgs evt)
		{
			// The data is limited to the current company. Project and contract filtering is done
			// client-side through the table filter.
			evt.DataSource = Transmittal_Factory.GetByCpyIdAndProjectInfo(CurrentCompany.ID);
		}

		/// <summary>
		/// Désactive les filtres lors du chargement des données de la grille des transmittal.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		/// <remarks>Les filtres sont activés dans l'evenement LoadDataAutoCompleted.</remarks>
		private void OnBeginLoadDataTransmittal(object sender, BeginLoadDataAutoEventArgs evt)
		{
			// The filter controls are disabled during a load because SetBindingFilter needs
			// tableTransmittal, which is only replaced when the load completes.
			this.Form.icFilter.Enabled = false;  // on balance le filtre aprés la réception des données
			this.Form.tssStatus.Enabled = false;
			this.Form.icTemp.Enabled = false;
		}

		/// <summary>
		/// Ouvre le formulaire des transmittal pour une demande de création.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		/// <remarks>Le transmittal créé est celui filtré sur la combo projets.</remarks> 
		private void OnClickBtnNewTransmittal(object sender, EventArgs evt)
		{
			Element project = null;

			if (this.Form.dbstbProject.ValeurCleInt.ToInt32(-1) > 0)
			{
				project = new Element(this.Form.dbstbProject.Text, this.Form.dbstbProject.ValeurCleInt.ToInt32(-1));
			}

			this.OpenFormModification(project, null);
		}

		/// <summary>
		/// Ouvre le formulaire des transmittal si la ligne est selectionné en appuyant sur la touche <c>enter</c>.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnDataGridViewKeyPressEnterTransmittal(object sender, EventArgs evt)
		{
			// La ligne courante est une ligne de column
			if (this.Form.dgvTransmittal.CurrentRow != null &&
				this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
			{
                this.OpenFormTransmittalFromInformations((Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem);
            }
		}

		/// <summary>
		/// Ouvre le formulaire des transmittal selectionné.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnCellDoubleClickTransmittal(object sender, DataGridViewCellEventArgs evt)
		{
			if (this.Form.dgvTransmittal.CurrentRow != null &&
				this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
			{
				this.OpenFormTransmittalFromInformations((Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem);
            }
		}
		
		/// <summary>
		/// Actualise la requête de la liste déroulante des projets en fonction de l'affaire sélectionnée.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="e">Arguments associés à l'événement.</param>
		private void OnIcFilter_Enter(object sender, EventArgs e)
		{
			// The project list's query is rebuilt each time the control gets focus, so it follows
			// the contract chosen at that moment.
			this.Form.dbstbProject.ModeRequete = true;

			if (Param.Contract && this.Form.dbstbContractFilter.ValeurCleInt.ToInt32(-1) > 0)
			{
				// The -1 passed here is the last key argument of the project query.
				this.Form.dbstbProject.Requete = Project_Factory.sRequeteGetByCpyIdCntIdComId(CurrentCompany.ID, this.Form.dbstbContractFilter.ValeurCleInt.ToInt32(0), -1, false, false, false, null);
			}
			else
			{
				this.Form.dbstbProject.Requete = Project_Factory.RequestGetByCpyId(CurrentCompany.ID, false);
			}
		}

		/// <summary>
		/// Actualise le filtre de la grille lors du changement de statut.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnTssStatus_ValueChanged(object sender, EventArgs evt)
		{
			this.SetBindingFilter();
		}

		/// <summary>
		/// Actualise le filtre de la grille lorsque le projet sélectionné est modifié. 
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnDbstbProjectChanged(object sender, PropertyChangedEventArgs evt)
		{
            // Only a change of the key value refilters, not text or other property changes.
            if (evt.PropertyName == nameof(DBSearchTextBox.ValeurCleInt))
            {
                this.SetBindingFilter();
            }
		}

		/// <summary>
		/// Filtre la sélection sur le projet correspondant à l'affaire
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnDbstbContractFilterChanged(object sender, PropertyChangedEventArgs evt)
		{
			if (Param.Contract)
			{
				// Only EditValue changes trigger a refresh, because other property notifications
				// from the control would rebuild the filter for nothing.
				if (evt.PropertyName == nameof(DBSearchTextBox.ValeurCleInt))
				{
					// A change of contract invalidates the selected project, which might belong to
					// another contract, so the project is reset before the filter is rebuilt.
					this.Form.dbstbProject.ValeurCleInt = -1;
					this.SetBindingFilter();
				}
			}
		}

		/// <summary>
		/// Actualise le <see cref="BindingSource"/> en fonction de la sélection des comboBox.
		/// </summary>
		private void SetBindingFilter()
		{
			// Builds a row filter expression from the active criteria, joined with "and". An empty
			// string shows all rows. For example, contract 12, project 7 and a chosen status give
			// "CNT_ID = 12 and PRJ_ID = 7 and TTL_STA = <status value>".
			string filter = string.Empty;

			// A key of 0 or below, including the -1 set by the clear methods, means no contract
			// criterion. The contract criterion is used only when the contract option is on.
			if (Param.Contract && (this.Form.dbstbContractFilter.ValeurCleInt).ToInt32(-1) > 0)
			{
				if (filter != string.Empty)
				{
					filter += " and ";
				}

				filter += String.Format("CNT_ID = {0}", this.Form.dbstbContractFilter.ValeurCleInt.ToInt32(0));
			}

			// A project key of 0 or below adds no project criterion.
			if ((this.Form.dbstbProject.ValeurCleInt).ToInt32(-1) > 0)
			{
				if (filter != string.Empty)
				{
					filter += " and ";
				}

				filter += String.Format("COM_ID = {0}", this.Form.dbstbProject.ValeurCleInt.ToInt32(0));
			}

			// The status filter's Null value means all statuses. Any other value is compared with
			// the status column as its integer value.
			if (this.Form.tssStatus.Value != TransmittalStatusFilter.Null)
			{
				if (filter != string.Empty)
				{
					filter += " and ";
				}

				filter += String.Format("TTL_STA = {0}", (Int32)(this.Form.tssStatus.Value));
		}

			if (this.tableTransmittal != null)
				this.tableTransmittal.Filter = filter;
		}
		
		private void OnClickBtnSendTransmittal(object sender, EventArgs evt)
		{
			Jalvavel.Processes.Plm.Blueprints.SendTransmittalArgs args = null;

			try
			{
				// Binding is suspended during the whole send, so saves and row changes done by the
				// dialog and the process do not toggle the grid lock.
				this.SuspendBindingNormeLinBase = true;

				if (this.Form.tsBtnSave.Enabled)
				{
					this.AskUserToSave();
				}

				if (!this.Form.tsBtnSave.Enabled)
				{
					if (this.Form.dgvTransmittal.CurrentRow != null &&
						this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
					{
						Transmittal_Row transmittalRow = (Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem;
						// A status that cannot be read counts as Offer here, so such a row can
						// still be sent.
						if (transmittalRow.TTL_STA.ToEnumType<TransmittalStatus>(TransmittalStatus.Edit) == TransmittalStatus.Edit)
						{
							// Ouverture de la fenetre pour envoyer le transmittal
							using (FormSendTransmittalManager frmSndTransManager = new FormSendTransmittalManager(transmittalRow))
							{
								frmSndTransManager.Load();

								if (frmSndTransManager.ShowDialog() == DialogResult.OK)
								{
									using (FormProcess formProcess = new FormProcess(new SendTransmittalProcess()))
									{
										args = frmSndTransManager.Args;

										if (args.DocType == TransmittalDocType.Report)
										{
											// For a report send, the builder is reopened on the
											// same row once the background process has finished.
											formProcess.RunWorkerCompleted += delegate (object snd, RunWorkerCompletedEventArgs completedArgs) { this.OpenFormBuilderTransmittal(transmittalRow); };
										}

										formProcess.RunWorkerAsync(args);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
			finally
			{
				// Only the database carried by the arguments is cleared, and only when the dialog
				// produced arguments.
				if (args != null)
				{
					if (args.Database != null)
					{
						args.Database.Clear();
						args = null;
					}
				}
				this.SuspendBindingNormeLinBase = false;
			}

			// After a send, the bindings are refreshed so that the status and dates the process
			// changed are shown.
			this.Form.bsTransmittalTable.ResetBindings(false);
		}

		private void OnClickBtnRegenTransmittal(object sender, EventArgs evt)
		{
			try
			{
				if (this.Form.tsBtnSave.Enabled)
				{
					this.AskUserToSave();
				}

				if (!this.Form.tsBtnSave.Enabled && this.Form.dgvTransmittal.CurrentRow != null && 
					this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
				{
					Transmittal_Row transmittalRow = (Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem;
					// Regeneration applies only to transmittals that have left the Offer status.
					// This is the opposite of the send test, and a status that cannot be read
					// counts as Offer and is excluded.
					if (transmittalRow.TTL_STA.ToEnumType<TransmittalStatus>(TransmittalStatus.Edit) != TransmittalStatus.Edit)
					{
						using (FormRegenTransmittalManager formRegenTransmittalManager = new FormRegenTransmittalManager(transmittalRow))
						{
							formRegenTransmittalManager.Load();
							if (formRegenTransmittalManager.ShowDialog() == DialogResult.OK)
							{
								using (FormProcess formProcess = new FormProcess(new SendTransmittalProcess()))
								{
									formProcess.RunWorkerAsync(formRegenTransmittalManager.Args);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}
		
		/// <summary>
		/// Repasse le transmittal sélectionné et ses sous transmittal au statut Offer.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnClickBtnModifTransmittal(object sender, EventArgs evt)
		{
			if (this.Form.dgvTransmittal.CurrentRow != null &&
				this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
			{
				if (this.Form.tsBtnSave.Enabled)
				{
					this.AskUserToSave();
				}

				if (!this.Form.tsBtnSave.Enabled)
				{
					Transmittal_Row transmittalRow = (Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem;

					// Putting the transmittal back to Offer makes it editable and sendable again.
					// Its line items are reset as well, so that header and lines stay in the same
					// status.
					transmittalRow.TTL_STA = TransmittalStatus.Edit;
					this.Form.bsTransmittalTable.ResetBindings(false);

					TransmittalAction_Table transmittalActionTable = transmittalRow.GetTransmittalActionTable();
					foreach (TransmittalAction_Row row in transmittalActionTable)
					{
						row.TAC_STA = TransmittalStatus.Edit;
					}

					// The detail grid is bound to the fetched line-item table, which is then
					// registered for saving, so the reset line statuses are saved with the header.
					this.SetTransmittalActionTable(transmittalActionTable);

					this.Form.bsTransmittalActionTable.ResetBindings(false);
				}
			}
		}

		/// <summary>
		/// Ouvre le formulaire d'importation de réponse pour le <see cref="TransmittalAction"/>.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnBtnImportResponseTransmittal_Click(object sender, EventArgs evt)
		{
			try
			{
				// Binding stays suspended during the import, because the import process works on
				// this grid's transmittal table.
				this.SuspendBindingNormeLinBase = true;

				if (this.Form.tsBtnSave.Enabled)
				{
					this.AskUserToSave();
				}

				if (!this.Form.tsBtnSave.Enabled)
				{
					using (FormTransmittalRespImportManager formTransmittalImportReponseManager = new FormTransmittalRespImportManager())
					{
						formTransmittalImportReponseManager.Load();

						if (formTransmittalImportReponseManager.ShowDialog() == DialogResult.OK)
						{
							if (formTransmittalImportReponseManager.SelectedFiles.Count > 0)
							{
								// Every opened stream is listed separately, so that the finally
								// block closes those already opened even if a later file fails to
								// open.
								List<FileStream> files = new List<FileStream>();
								List<TransmittalDoc> contents = new List<TransmittalDoc>();

								FileStream fileStream;

								try
								{
									foreach (string childFileName in formTransmittalImportReponseManager.SelectedFiles)
									{
										fileStream = new FileStream(childFileName, FileMode.Open, FileAccess.Read);
										contents.Add(new TransmittalDoc
										{
											DocType = TransmittalDocType.PDF,
											FileName = Path.GetFileName(childFileName),
											Content = fileStream
										});

										files.Add(fileStream);
									}

									using (FormProcess formProcess = new FormProcess(new TransmittalDocImpProcess(true, false)))
									{
										// The import process runs with log mode started as false.
										formProcess.StartLogMode(false);

										formProcess.RunWorkerAsync(new TransmittalImportArgs(contents, this.tableTransmittal));
									}
								}
								finally
								{
									foreach (FileStream file in files)
									{
										file.Dispose();
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
			finally
			{
				this.SuspendBindingNormeLinBase = false;
			}
		}

		/// <summary>
		/// Ouvre le nouveau formulaire permettant la recherche de <see cref="Blueprint"/>.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnBtnSearchTransmittal_Click(object sender, EventArgs evt)
		{
			FormFindBluePrintManager formFindBluePrintManager = new FormFindBluePrintManager();

			try
			{
				formFindBluePrintManager.Load();

				if (formFindBluePrintManager.ShowDialog() == DialogResult.OK)
				{
					if (formFindBluePrintManager.SelectedTransmittalActionRow != null)
					{
						// The action row is selected only once its transmittal row has become
						// current. Changing the current transmittal row swaps the detail grid's
						// table, so the order of these two steps matters.
						if (this.SelectTransmittalRow(formFindBluePrintManager.SelectedTransmittalActionRow.TTL_ID.ToInt32(-1)))
						{
							this.SelectTransmittalActionRow(formFindBluePrintManager.SelectedTransmittalActionRow.TAC_ID.ToInt32(-1));
						}
					}
				}
			}
			finally
			{
				if (formFindBluePrintManager != null)
				{
					formFindBluePrintManager.Dispose();
				}
			}
		}

		/// <summary>
		/// Ouvre l'édition du transmittal sélectionné.
		/// </summary>
		/// <param name="sender">Objet source de l'événement.</param>
		/// <param name="evt">Arguments associés à l'événement.</param>
		private void OnBtnReportTransmittal_Click(object sender, EventArgs evt)
		{
			if (this.Form.tsBtnSave.Enabled)
			{
				// Saving is forced here rather than offered, because the report reads the stored
				// data. If the save does not happen, no report is opened.
				this.ForceUserToSave();
			}

			if (!this.Form.tsBtnSave.Enabled)
			{
				if (this.Form.dgvTransmittal.CurrentRow != null && 
					this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
				{
					Transmittal_Row transmittal = (Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem;

					this.SendOpenReport(transmittal);
				}
			}
		}
		
		private void SendOpenReport(Transmittal_Row transmittal)
		{
			ReportContext reportContext = null;

			Function function = new Function();

			function.TypeFunction = typeof(FormReportManager);

			reportContext = new ReportContext();
			reportContext.ReportModule = ReportModule.Transmittal;
			reportContext.UserId = CurrentUser.ID;
			// The report receives the transmittal ID as its only parameter, of integer type. An
			// empty ID gives 0.
			reportContext.AddParam(Transmittal_Table.Description.Fields.TTL_ID, Traduction.TradWord("Identificateur"), ReportParamType.Integer);
			reportContext.GetParam(Transmittal_Table.Description.Fields.TTL_ID).Value = transmittal.TTL_ID.ToInt32(0);

			function.Parameter = new object[] { reportContext };
			function.bModification = true;

			this.SendRibbonDroitManager(function);
		}
		
		private void btnContextTransmittal_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			Transmittal_Row transmittalRow;

			if (this.Form.dgvTransmittal.CurrentRow != null &&
				this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
			{
				transmittalRow = (Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem;

				// The context menu shows Send for Offer transmittals, and Regenerate and Modify
				// for all others. The three buttons are never shown together.
				this.Form.btnSendTransmittal.Visible = transmittalRow.TTL_STA.ToEnumType<TransmittalStatus>(TransmittalStatus.Edit) == TransmittalStatus.Edit;
				this.Form.btnRegenTtl.Visible = !this.Form.btnSendTransmittal.Visible;
				this.Form.btnModif.Visible = !this.Form.btnSendTransmittal.Visible;
			}
		}

		#region Création des colonnes du dataGridView

		/// <summary>
		/// Insert les colonnes de la dataGridView des <see cref="Transmittal"/>.
		/// </summary>
        /// <param name="dataGridView">Control <see cref="SP_DataGridView"/>.</param>
		private static void AddTransmittalColumns(SP_DataGridView dataGridView)
		{
            DataGridViewColumn imgTransmittalColumn = SP_DataGridViewColumn.AddImageColumn("imgTransmittal",
				   SP_ImageColumnType.MatrixTransmitals, true);
			imgTransmittalColumn.Frozen = true;

            dataGridView.Columns.Add(imgTransmittalColumn);

			dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn(Transmittal_Table.Description.Fields.TTL_NUM, Transmittal_Table.Description.Fields.TTL_ID));
			// The number column is frozen next to the image column, so the transmittal stays
			// identifiable while scrolling horizontally.
			dataGridView.Columns[dataGridView.Columns.Count - 1].Frozen = true;
			dataGridView.Columns[dataGridView.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.Automatic;

			//转包合同相关栏位
			dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn(Transmittal_Factory.OUT_CNT_NUM, Transmittal_Factory.OUT_CNT_ID));
			dataGridView.Columns[dataGridView.Columns.Count - 1].HeaderText = Traduction.TradWord("合同号");
			dataGridView.Columns[dataGridView.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.Automatic;

			// The contract column exists only when the contract option is on. This matches the
			// contract filter, which is also used only with that option.
			if (Param.Contract)
			{
				dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn(Contract_Factory.CNT_NUM, Transmittal_Factory.CNT_ID));
				dataGridView.Columns[dataGridView.Columns.Count - 1].HeaderText = Traduction.TradWord("Affaire");
				dataGridView.Columns[dataGridView.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.Automatic;
			}

			DateTimeColumn colTtlSendDatTim = SP_DataGridViewColumn.AddDateTimeColumn(Transmittal_Table.Description.Fields.TTL_SENT_DATE, Transmittal_Table.Description.Fields.TTL_ID);
			// Dates show the short date pattern of the current thread's culture at the time the
			// columns are built.
			colTtlSendDatTim.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			colTtlSendDatTim.Width = 80;
			colTtlSendDatTim.HeaderText = Traduction.TradWord("Date d'envoi");
			dataGridView.Columns.Add(colTtlSendDatTim);

			DateTimeColumn colValDat = SP_DataGridViewColumn.AddDateTimeColumn(Transmittal_Factory.VAL_DAT, Transmittal_Table.Description.Fields.TTL_ID);
			colValDat.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			colValDat.Width = 80;
			colValDat.HeaderText = Traduction.TradWord("Date de validité");
			dataGridView.Columns.Add(colValDat);

			DateTimeColumn colTtlRevDat = SP_DataGridViewColumn.AddDateTimeColumn(Transmittal_Factory.TTL_REV_DAT, Transmittal_Table.Description.Fields.TTL_ID);
			colTtlRevDat.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			colTtlRevDat.Width = 80;
			colTtlRevDat.HeaderText = Traduction.TradWord("Date de révision");
			dataGridView.Columns.Add(colTtlRevDat);

			DateTimeColumn colTtlRecDatTim = SP_DataGridViewColumn.AddDateTimeColumn(Transmittal_Factory.TTL_REC_DAT_TIM, Transmittal_Table.Description.Fields.TTL_ID);
			colTtlRecDatTim.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			colTtlRecDatTim.Width = 80;
			colTtlRecDatTim.HeaderText = Traduction.TradWord("Date de réception");
			dataGridView.Columns.Add(colTtlRecDatTim);

			DateTimeColumn colTtlTCReturnDate = SP_DataGridViewColumn.AddDateTimeColumn(Transmittal_Factory.TTL_TC_RETURN_DATE, Transmittal_Table.Description.Fields.TTL_ID);
			colTtlTCReturnDate.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			colTtlTCReturnDate.Width = 80;
			colTtlTCReturnDate.HeaderText = Traduction.TradWord("Date de retour");
			dataGridView.Columns.Add(colTtlTCReturnDate);
		}

		/// <summary>
		/// Insert les colonnes de la dataGridView des <see cref="TransmittalAction"/>.
		/// </summary>
		/// <param name="dataGridView">Control <see cref="SP_DataGridView"/>.</param>
		/// <param name="addProjectColumn">Renseigne si le colonne PRJ doit être affiché.</param>
		/// <param name="addTransmittalColumn">Renseigne si le colonne TTL doit être affiché.</param>
		internal static void AddTransmittalDetailColumns(SP_DataGridView dataGridView, Boolean addProjectColumn = false, Boolean addTransmittalColumn = false)
		{ 
			DataGridViewColumn imgTransmittalDetailColumn = SP_DataGridViewColumn.AddImageColumn("imgTransmittalDetail",
					SP_ImageColumnType.MatrixTransmitals, true);
			imgTransmittalDetailColumn.Frozen = true;

			dataGridView.Columns.Add(imgTransmittalDetailColumn);

			DataGridViewColumn imgDocumentColumn = SP_DataGridViewColumn.AddImageColumn("DocId",
					SP_ImageColumnType.MatrixDocument, true);
			imgDocumentColumn.Frozen = true;

			dataGridView.Columns.Add(imgDocumentColumn);

			if (addTransmittalColumn)
			{
				dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn(Transmittal_Table.Description.Fields.TTL_NUM, Transmittal_Table.Description.Fields.TTL_ID));
				dataGridView.Columns[dataGridView.Columns.Count - 1].HeaderText = Traduction.TradWord("Transmittal");
			}

			// Sous transmittal
			dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn(TransmittalAction_Factory.TAC_NUM, Transmittal_Table.Description.Fields.TTL_ID));
			dataGridView.Columns[dataGridView.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.Automatic;

			dataGridView.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn(TransmittalAction_Factory.DOC_COP_NBR, Transmittal_Table.Description.Fields.TTL_ID, false));

			DateTimeColumn colDocAdvSchDat = SP_DataGridViewColumn.AddDateTimeColumn(TransmittalAction_Factory.DOC_ADV_SCH_DAT, Transmittal_Table.Description.Fields.TTL_ID, true);
			colDocAdvSchDat.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			colDocAdvSchDat.Width = 80;
			colDocAdvSchDat.HeaderText = Traduction.TradWord("Avancement prévu");
			dataGridView.Columns.Add(colDocAdvSchDat);

			dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn("DOC_NUM", Transmittal_Table.Description.Fields.TTL_ID, true));

			dataGridView.Columns.Add(SP_DataGridViewColumn.AddCheckBoxColumn(TransmittalAction_Factory.IS_REP_REQ, Transmittal_Table.Description.Fields.TTL_ID, true));
			dataGridView.Columns[dataGridView.Columns.Count - 1].HeaderText = Traduction.TradWord("Réponse");
			// The reply column is explicitly left unfrozen.
			dataGridView.Columns[dataGridView.Columns.Count - 1].Frozen = false;
			dataGridView.Columns[dataGridView.Columns.Count - 1].Width = 50;

			if (addProjectColumn)
			{
				dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn(Transmittal_Table.Description.Fields.COM_NAM, Transmittal_Table.Description.Fields.TTL_ID));
				dataGridView.Columns[dataGridView.Columns.Count - 1].HeaderText = Traduction.TradWord("Projet");
			}

			dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn("DOC_REV", Transmittal_Table.Description.Fields.TTL_ID));
			dataGridView.Columns[dataGridView.Columns.Count - 1].HeaderText = Traduction.TradWord("Indice");
			dataGridView.Columns[dataGridView.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.Automatic;

			// The response template column is a search box over all action templates, which are
			// loaded when the columns are built.
			var colTacTplNam = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(TransmittalAction_Factory.TAC_TPL_NAM,
																				TransmittalActionTemplate_Factory.TAC_TPL_NAM,
																				"TAC_TPL",
																				TransmittalActionTemplate_Factory.GetAll());
			colTacTplNam.HeaderText = Traduction.TradWord("Modèle de réponse");
			dataGridView.Columns.Add(colTacTplNam);

			dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn(TransmittalAction_Factory.TAC_STA_TXT, Transmittal_Table.Description.Fields.TTL_ID));
			dataGridView.Columns[dataGridView.Columns.Count - 1].HeaderText = Traduction.TradWord("Statut");

			dataGridView.Columns.Add(SP_DataGridViewColumn.AddSPTextBoxColumn(TransmittalAction_Table.Description.Fields.TAC_RESP_CMT, Transmittal_Table.Description.Fields.TTL_ID));
			dataGridView.Columns[dataGridView.Columns.Count - 1].HeaderText = Traduction.TradWord("Commentaire de réponse");
			// The reply comment is read-only, even when the grid is editable in Offer status.
			dataGridView.Columns[dataGridView.Columns.Count - 1].ReadOnly = true;

			DateTimeColumn DOC_ADV_ACT_DATColumn = SP_DataGridViewColumn.AddDateTimeColumn(TransmittalAction_Factory.DOC_ADV_ACT_DAT, Transmittal_Table.Description.Fields.TTL_ID);
			DOC_ADV_ACT_DATColumn.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			DOC_ADV_ACT_DATColumn.Width = 80;
			DOC_ADV_ACT_DATColumn.HeaderText = Traduction.TradWord("Avancement réel");
			dataGridView.Columns.Add(DOC_ADV_ACT_DATColumn);

			DateTimeColumn DOC_ISS_ACT_DATColumn = SP_DataGridViewColumn.AddDateTimeColumn(TransmittalAction_Factory.DOC_ISS_ACT_DAT, Transmittal_Table.Description.Fields.TTL_ID);
			DOC_ISS_ACT_DATColumn.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
			DOC_ISS_ACT_DATColumn.Width = 80;
			DOC_ISS_ACT_DATColumn.HeaderText = Traduction.TradWord("Émission réelle");
			dataGridView.Columns.Add(DOC_ISS_ACT_DATColumn);
		}

		#endregion

		#region Méthodes de configuration transmittal

		/// <summary>
		/// Recherche la dernière colonne visible répondant au critère, à défaut la première colonne visible.
		/// </summary>
		/// <param name="dgv">DataGridView où rechercher la colonne.</param>
		/// <param name="match">Critère sur le nom de la propriété liée à la colonne.</param>
		/// <returns>La <see cref="System.Windows.Forms.DataGridViewColumn"/> trouvée.</returns>
		private static DataGridViewColumn GetNextVisibleColumn(SP_DataGridView dgv, Predicate<string> match)
		{
			if (dgv == null)
			{
				throw new ArgumentNullException("dgv");
			}

			DataGridViewColumn result = null;

			// Every visible column is scanned, so the first visible column is kept as a fallback,
			// and the last visible column whose property matches replaces it. A grid with no
			// visible column returns null, and GetCell then throws ArgumentNullException.
			foreach (DataGridViewColumn column in dgv.Columns)
			{
				if (column.Visible)
				{
					if (result == null)
					{
						result = column;
					}

					// The match is tested only on visible columns, because a hidden column cannot
					// become the current cell.
					if (match(column.DataPropertyName))
					{
						result = column;
					}
				}
			}

			return result;
		}

	    /// <summary>
		/// Permet de sélectionner un élément dans la <see cref="ElnoRa.DataGridView"/>.
		/// </summary>
		/// <param name="dgv">DataGridView à rechercher un élément.</param>
		/// <param name="column">Column où rechercher un élément.</param>
		/// <param name="match">L'élément à rechercher.</param>
		/// <returns>Le <see cref="System.Windows.Forms.DataGridViewCell"/> trouvée</returns>
		private static DataGridViewCell GetCell<T>(SP_DataGridView dgv, DataGridViewColumn column, Predicate<T> match) where T : Row
		{
			if (dgv == null)
			{
				throw new ArgumentNullException("dgv");
			}

			if (column == null)
			{
				throw new ArgumentNullException("column");
			}

			// The column must belong to this grid, since its Index is used to pick the cell from
			// each row. A column from another grid would give an index with no meaning here.
			if (dgv.Columns.Contains(column) == false)
			{
				throw new ArgumentException("column");
			}

			// The search is linear and stops at the first bound row of type T that matches. Rows
			// of another type, such as the new-row placeholder, are skipped.
			foreach (DataGridViewRow row in dgv.Rows)
			{
				if (row.DataBoundItem is T)
				{
					if (match((T)row.DataBoundItem))
					{
						return row.Cells[column.Index];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Méthode pour la maj du tableau des sous-transmittal à partir d'un autre (non etrainement utilisé)
		/// </summary>
		/// <param name="tacttable">tableau des sous-transmittal</param>
		private void SetTransmittalActionTable(TransmittalAction_Table tacttable)
		{
			// Re-assigning the same table is a no-op, which keeps the registration and the handler
			// from being added twice.
			if (this.tableTransmittalAction != tacttable)
			{
				// The old table is taken out of SpDatabase and its handler is removed before the
				// new one is attached. Otherwise, saves and row-change events would still reach a
				// table that is no longer shown.
				if (this.tableTransmittalAction != null)
				{
					SpDatabase.Remove(this.tableTransmittalAction);
					this.tableTransmittalAction.DataRowChange -= this.OnDataRowChangedTableTransmittalAction;
				}

				this.tableTransmittalAction = tacttable;

				if (this.tableTransmittalAction != null)
				{
					SpDatabase.Add(this.tableTransmittalAction);
					this.tableTransmittalAction.DataRowChange += this.OnDataRowChangedTableTransmittalAction;
				}

				if (this.tableTransmittalAction != null)
				{
					this.Form.bsTransmittalActionTable.DataSource = this.tableTransmittalAction;
				}
				else
				{
					// With no table, the binding source gets the type rather than null, so the
					// detail grid keeps its column schema and shows no rows.
					this.Form.bsTransmittalActionTable.DataSource = typeof(TransmittalAction_Table);
				}
			}
		}

		/// <summary>
		/// Méthode permettant d'activer le bouton Save du bar si la table est modifié soit par un Row soit par tableau
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="evt"></param>
		private void OnDataRowChangedTableTransmittalAction(object sender, DataRowChangeEventArgs evt)
		{
			// Any edit to a line item goes through the same rule as a save, so the transmittal
			// grid is locked as soon as the line-item table has changes.
			this.AfterSave_Private();
		}

		/// <summary>
		/// Ouvre le générateur de transmittal pour le transmittal sélectionné dans la datagridview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="evt"></param>
		private void OnClickBtnNewTransmittalDetail(object sender, EventArgs evt)
		{
			if (this.Form.dgvTransmittal.CurrentRow != null &&
				this.Form.dgvTransmittal.CurrentRow.DataBoundItem is Transmittal_Row)
			{
				this.OpenFormBuilderTransmittal((Transmittal_Row)this.Form.dgvTransmittal.CurrentRow.DataBoundItem);
			}
		}

		/// <summary>
		/// Méthode permettant d'ouvrir le fichier selectionné dans la dgv des sous-transmittal
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDoubleClickTransmittalDetail(object sender, DataGridViewCellEventArgs e)
		{ 
			try
			{
				if (this.Form.dgvTransmittalDetail.CurrentRow != null
					&& this.Form.dgvTransmittalDetail.CurrentRow.DataBoundItem is TransmittalAction_Row)
				{
					// Opens the document of the line item. An empty document ID is passed as -1,
					// and any error is shown to the user rather than thrown.
					BlueprintEditor.OpenFile(((TransmittalAction_Row)this.Form.dgvTransmittalDetail.CurrentRow.DataBoundItem).DOC_ID.ToInt32(-1));
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

        #endregion	

    #endregion
	}
	#endregion
}
