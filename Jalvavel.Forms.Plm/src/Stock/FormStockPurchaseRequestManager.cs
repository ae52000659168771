/*
 * Manages the purchase request edit form: it creates or opens a request through the stock API
 * caller, binds the request and its current status to the form, and saves them. The request view
 * model _pr holds the header data and the status history, and _prStatus is a separate, editable
 * status entry. _Save copies that entry into the request only when it is flagged as changed, and
 * AfterSave rebuilds the history from what the server returns. Event handlers and the read-only
 * state are set in the base manager's hooks (New/Open, AfterOpenAndNew, SetDataBindings,
 * BeforeSave, AfterSave, AfterCancel, BeforeClose); a Cleared status locks the form and blocks
 * deletion. A button opens the details form as a modal, and the action it ends with can reload the
 * request or end the entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.TradCombos;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Stock;
using ZalneBex.ProjectManager;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Fabjob;
using ElnoRa.SelectTextBox;
using ValvoNia.Base.Extensions;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base;
using Constants = Jalvavel.Processes.Constants;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
#pragma warning disable 0162

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockPurchaseRequestManager : FormStandardForApiManager<FormStockPurchaseRequest>, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        #region  -------------------------------------------------------------Attributs prives-----------------------------

        /// <summary>
        /// Request being edited; it is replaced on New and on each _OpenRef, and its ModelObject is
        /// what gets saved or handed to the details form.
        /// </summary>
        private PurchaseRequestViewModel _pr;
        /// <summary>
        /// Editable status entry shown in the status group: for an existing request it is a clone
        /// of the newest history entry, and it is sent to the server only when IsStatusChanged is
        /// true.
        /// </summary>
        private PurchaseRequestStatusViewModel _prStatus;
        private BackendApiCallerStockMgr _stockMgrApiCaller;
        /// <summary>
        /// Contract or project that a new request is pre-attached to in AfterOpenAndNew; other
        /// types are ignored.
        /// </summary>
        private IViewModelObjectBase _currentFilterObject;
        private StockPurchaseRequestContext _stockPurchaseRequestContext;
        /// <summary>
        /// Employee whose UserId matches the context user; it becomes the default employee of a new
        /// status entry.
        /// </summary>
        private EmployeeViewModel _employeePrDefaut;

        #endregion

        #region  ------------------------------------------------------------Accessors-------------------------------------

        // Dernière action effectuée dans la form des détails ouverte depuis cette form.
        public FormStandardAction OpenFormLastAction { get; protected set; }

        #endregion

        #region  ------------------------------------------------------------Constructeurs-------------------------------------

        public FormStockPurchaseRequestManager()
        {
            // The number box is required, rejects HTML special characters and takes at most 15
            // characters.
            ChampObligatoire(Form.tbxPurchaseRequestNumber);
            Form.tbxPurchaseRequestNumber.ForbiddenChar = Constants.HtmlSpecialChars;
            Form.tbxPurchaseRequestNumber.MaxLength = 15;
            Form.gpInfos.Visible = false;
            Form.tsGeneral.SelectedTab = Form.tiGeneral;

            this.SetFirstControl(Form.tbxPurchaseRequestNumber);

            // The status group is bound to the list type at first, so its bindings have a shape
            // before SetDataBindings assigns the real _prStatus.
            Form.grpPurchaseRequestStatus.bsViewModel.DataSource =
                typeof(PurchaseRequestStatusViewModelList);

            _DataGridViewColonnesInitialisation();

            this.OpenFormLastAction = FormStandardAction.Undefined;
        }

        /// <summary>
        /// Needs a non-null context, because its StockMgrApiCaller is read before any null check.
        /// </summary>
        internal FormStockPurchaseRequestManager(IViewModelObjectBase currentFilterObject,
            StockPurchaseRequestContext stockPurchaseRequestContext) : this()
        {
            this._currentFilterObject = currentFilterObject;
            this._stockPurchaseRequestContext = stockPurchaseRequestContext;
            this._stockMgrApiCaller = stockPurchaseRequestContext.StockMgrApiCaller;

            // Only employees with the Present filter are offered in the status group.
            var bradavanEmployee =
                EmployeeViewModelList.ToViewModelObjectList(
                    _stockMgrApiCaller.GetEmployeesList(CpyId, null, null, EmployeeFilter.Present));

            Form.grpPurchaseRequestStatus.SetEmployees(bradavanEmployee);
            Form.grpPurchaseRequestStatus.ErrorProvider = Form.errorProviderForm;

            // Key text: the existing request number when the context carries one, otherwise a
            // translated automatic-numbering placeholder when a numbering pattern exists,
            // otherwise empty.
            var purchaseRequestCle = string.Empty;
            if (stockPurchaseRequestContext != null)
            {
                // Si la const d'une demande d'achat existe
               if (stockPurchaseRequestContext.PurchaseRequest != null)
               {
                   // On récupère le N° de DA dans le context
                   purchaseRequestCle = stockPurchaseRequestContext.PurchaseRequest.Number;
               } else if (stockPurchaseRequestContext.HasStockPurchaseRequestAutoNumPattern)
               {
                   // Calcul du n° de la DA
                   purchaseRequestCle = Traduction.TradWord("Numérotation automatique");
                   // With automatic numbering the placeholder is not a real number; the actual
                   // number comes back from the server in AfterSave.
                   FermetureSurAutreSaisie = true;
               }
                
            }

            SetCle1(purchaseRequestCle);
        }

        #endregion

        #region --------------------------------------------------------Event--------------------------------

        /// <summary>
        /// If edits are pending (Cancel enabled), the user is pushed to save first; the details
        /// form opens only when nothing is left unsaved afterwards.
        /// </summary>
        private void _ButtonPrDetailsClickk(object sender, EventArgs e)
        {
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            if (!Form.tsBtnCancel.Enabled)
            {
                // The details form reads the request from the shared context, so the current model
                // must be stored there before that form is built.
                _stockPurchaseRequestContext.PurchaseRequest = _pr.ModelObject;

                // The using block disposes the details form once the modal call returns;
                // OnOpenFormClosed handles the result.
                using (var prDetailsForm = new FormStockPurchaseRequestDetailsManager(_stockPurchaseRequestContext))
                {
                    if (_stockPurchaseRequestContext.CurrentFunction != null)
                    {
                        prDetailsForm.SetDroits(_stockPurchaseRequestContext.CurrentFunction);
                    }

                    prDetailsForm.CreationMode = false;

                    prDetailsForm.Load();

                    OpenModalManagedForm(prDetailsForm, null, true);
                    prDetailsForm.DisableBtnNextDbInput = true;
                }
            }
        }

        /// <summary>
        /// Supplies the project picker with active projects of the current company each time it
        /// asks for its list.
        /// </summary>
        private void _ECProjectEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var bradavanProjects = _stockMgrApiCaller.GetProjectsList(CpyId, ProjectStatusFilter.AnyActive);

            e.Entities = ProjectViewModelList.ToViewModelObjectList(bradavanProjects).Cast<IViewModelObjectBase>();
        }

        /// <summary>
        /// Supplies the contract picker with the company's contracts, without expanded data.
        /// </summary>
        private void _ECContractEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var bradavanContract = _stockMgrApiCaller.GetContractsList(CpyId, ContractExpandMode.None);

            e.Entities = ContractViewModelList.ToViewModelObjectList(bradavanContract).Cast<IViewModelObjectBase>();
        }

        // Lance l'appel récursif du disable des controles.
        private void _DisableControl(Control ct, bool constMode = false)
        {
            // Walks the child controls only; it descends into a child only when
            // ControlReadOnlyRecursif returns true for it.
            foreach (Control c in ct.Controls)
            {
                if (SP_Fonction_Form.ControlReadOnlyRecursif(constMode, c, null))
                {
                    _DisableControl(c, constMode);
                }
            }
        }

        #endregion

        #region --------------------------------------------------------Fonctions privees---------------------

        private void _DataGridViewColonnesInitialisation()
        {
            BuildStockColumns.PurchaseRequestStatuses(Form.dgvStatuses);
        }

        private void _EventHandlerAdd()
        {
            // Subscribed in AfterOpenAndNew and removed in BeforeClose; the null checks cover a
            // close before any request was loaded.
            if (_pr != null)
                _pr.PropertyChanged += _ViewModelPropertyChanged;

            if (_prStatus != null)
                _prStatus.PropertyChanged += _VMPSPrStatuPropertyChanged;
        }

        private void _EventHandlerRemove()
        {
            if (_pr != null)
                _pr.PropertyChanged -= _ViewModelPropertyChanged;

            if (_prStatus != null)
                _prStatus.PropertyChanged -= _VMPSPrStatuPropertyChanged;
        }

        /// <summary>
        /// Any change to the request refreshes which pickers are enabled and whether the save
        /// buttons are enabled.
        /// </summary>
        private void _ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _SetControlEnabled(e.PropertyName);
            EnableSaveButtons();
        }

        private void _VMPSPrStatuPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts only to the flag. When it turns false, as AfterSave and AfterCancel set it,
            // the handler prepares a fresh status entry at once: creation mode, flag back to true
            // and the default employee. If the model raises the event again for that set, the flag
            // is true and nothing more happens.
            if (e.PropertyName == nameof(_prStatus.IsStatusChanged))
            {
                if (!_prStatus.IsStatusChanged)
                {
                    Form.grpPurchaseRequestStatus.CreationMode = true;
                    _prStatus.IsStatusChanged = true;
                    _prStatus.Employee = _employeePrDefaut;
                    EnableSaveButtons();
                }
            }
        }

        /// <summary>
        /// Project and contract rule each other out: choosing a project disables the contract
        /// picker and the reverse. A request with a nesting number above 0 has both locked,
        /// whatever is chosen.
        /// </summary>
        private void _SetControlEnabled(string propertyName = null)
        {
            Control csc;
            

            // Each branch runs for its own property name; for a call with no name, as from
            // _OpenRef, whether a branch runs depends on how ToStringValue treats null.
            if (propertyName.ToStringValue(nameof(PurchaseRequestViewModel.Project)) == nameof(PurchaseRequestViewModel.Project))
            {
                csc = Form.stbcContract as Control;
                if (csc != null)
                    csc.Enabled = _pr.Project == null;
            }

            if (propertyName.ToStringValue(nameof(PurchaseRequestViewModel.Contract)) == nameof(PurchaseRequestViewModel.Contract))
            {
                csc = Form.stbcProject as Control;
                if (csc != null)
                    csc.Enabled = _pr.Contract == null;
            }

            if (_pr.NestingNumber != null)
            {
                if (_pr.NestingNumber > 0)
                {
                    Form.stbcContract.Enabled = false;
                    Form.stbcProject.Enabled = false;
                }
            }
        }
        
           /// <summary>
           /// Builds fresh view models from the DTO. The status group edits a clone of the last
           /// history entry, so a revert or an unsaved change never touches the stored history.
           /// </summary>
           private void _CloneReferential(PurchaseRequestDto pr)
        {
            _pr = new PurchaseRequestViewModel(pr);

            // J'affecte le dernier statut à la variable utilisée dans le GroupControl du dessus
            if (pr.Statuses?.Count > 0)
            {
                _prStatus = new PurchaseRequestStatusViewModel(pr.Statuses[pr.Statuses.Count - 1].Clone());
            }
            else
            {
                _prStatus = new PurchaseRequestStatusViewModel();
            }

            // The creation stamp is reset to now, to the second, with no user, because a saved
            // edit of this entry is stored as a new status record.
            _prStatus.CreationDateTime = System.DateTime.Now.RemoveMs();
            _prStatus.CreationUserName = null;
        }

        private void _OpenRef(int id)
        {
            // Open passes -1 when it has no second entity, so opening without one always lands
            // here.
            if (id <= 0)
            throw new ArgumentOutOfRangeException(
                "L'identifiant de la demande d'achat pour l'ouverture doit être supérieur à 0.");

            // On récupère la DA selon l'Id du Lien.
            var prDto = (PurchaseRequestDto)_stockMgrApiCaller.GetPurchaseRequest(id,
                PurchaseRequestExpandMode.All, PurchaseRequestDetailExpandMode.None, ImportStatus.All,
                StockArticleExpandMode.Nothing, ProductExpandMode.Nothing);

            _CloneReferential(prDto);

            Form.dgvStatuses.DataSource = _pr.PurchaseRequestStatuses;

            // cas ou la reference est null.
            if (_pr is null)
            {
                throw new ArgumentNullException($"Une demande d'achat doit être assignée à {nameof(_pr)}.");
            }

            // A Cleared request is read-only and cannot be deleted; the same three settings are
            // applied again in AfterSave and AfterCancel.
            SetReadOnly(_prStatus.Status == PurchaseRequestStatusValue.Cleared);

            DisableBtnDelete = _prStatus.Status == PurchaseRequestStatusValue.Cleared;

            // On rempli la liste des statuts
            var StatusWrapper = Jalvavel.Forms.Plm.Stock.TradCombos.PurchaseRequestStatusCollection.GetForPurchaseRequest(_pr.Status);

            // affecte la liste des statuts sur le Groupe
            Form.grpPurchaseRequestStatus.SetStatusCollection(StatusWrapper);

            Form.grpPurchaseRequestStatus.CreationMode = false;

            Form.grpPurchaseRequestStatus.ReadOnly = _prStatus.Status == PurchaseRequestStatusValue.Cleared;

            _SetControlEnabled();
        }

        public override void Load()
        {
            base.Load();

            Form.btnPurchaseRequestDetails.Enabled = !CreationMode;
        }

        #endregion

        #region -------------------------------------------------------Méthodes abstraites---------------------

        /// <summary>
        /// The base step runs first. An imported detail line blocks deletion with a warning,
        /// otherwise the cancel flag reflects whether the API delete succeeded.
        /// </summary>
        protected override void DoDelete(System.ComponentModel.CancelEventArgs e)
        {
            base.DoDelete(e);

            // Si une ligne de la DA est déjà importée, l'utilisateur n'a pas le droit de la supprimer.
            if (_pr.ModelObject.HasImportedDetails == true)
            {
                // message disant à l'utilisateur qu'une ligne de la DA est déjà importée.
                var appLocalisation = Traduction.TradWord(Form.Title);

                ElnoRa.MessageBox.Show(Traduction.TradWord("L'une des lignes de la demande d'achat est déjà importée dans l'ERP. Suppression impossible"),
                    appLocalisation, ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OK);

                e.Cancel = true;

                return;
            }

            e.Cancel = !_stockMgrApiCaller.DeletePurchaseRequestByIds(new HashSet<int> { _pr.Id });
        }

        protected override System.Func<Jalvavel.Processes.Api.Model.ViewModels.SaveResult> GetSaveFunction()
        {
            return _Save;
        }
        
        /// <summary>
        /// Supplies the key picker with at most one request: in creation mode without automatic
        /// numbering, the one the API finds for the typed number; when editing, the one in the
        /// context. An empty list is returned otherwise.
        /// </summary>
        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {            
            IPurchaseRequestDto entitie = null;
            
            if (CreationMode)
            {
                if (_stockPurchaseRequestContext == null || !_stockPurchaseRequestContext.HasStockPurchaseRequestAutoNumPattern)
                {
                    entitie = _stockMgrApiCaller.GetPurchaseRequestByNumber(CpyId, Form.ecCle1.Text, PurchaseRequestExpandMode.None, PurchaseRequestDetailExpandMode.None, ImportStatus.All, StockArticleExpandMode.Nothing,
                        ProductExpandMode.Nothing);
                }
            }
            else
            {
                if (_stockPurchaseRequestContext != null)
                {
                    entitie = _stockPurchaseRequestContext.PurchaseRequest;
                }                 
            }
            
            if (entitie != null)
                return PurchaseRequestViewModelList.ToViewModelObjectList(new List<IPurchaseRequestDto>() { entitie });
            
            return new PurchaseRequestViewModelList(false);
        }

        /// <summary>
        /// The two pickers' list handlers and the details button are wired here and removed in
        /// UnhandleEvents, so each subscription stays single.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnPurchaseRequestDetails.Click += _ButtonPrDetailsClickk;
            Form.stbcProject.EntitiesListRequired += _ECProjectEntitiesListRequired;
            Form.stbcContract.EntitiesListRequired += _ECContractEntitiesListRequired;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.stbcProject.EntitiesListRequired -= _ECProjectEntitiesListRequired;
            Form.btnPurchaseRequestDetails.Click -= _ButtonPrDetailsClickk;
            Form.stbcContract.EntitiesListRequired -= _ECContractEntitiesListRequired;
        }

        /// <summary>
        /// A new request and its first status both start as Pending, dated now to the second. The
        /// status is flagged changed, so the first save sends it as the initial history entry.
        /// </summary>
        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);

            SetCpyId(entity1);

            // Création du viewModel PR
            _pr = new PurchaseRequestViewModel();

            _pr.Number = newEntityName;

            _pr.CompanyId = CpyId;

            _pr.Status = PurchaseRequestStatusValue.Pending;

            _prStatus = new PurchaseRequestStatusViewModel();

            _prStatus.Status = PurchaseRequestStatusValue.Pending;

            _prStatus.StatusDateTime = System.DateTime.Now.RemoveMs();

            _prStatus.IsStatusChanged = true;

            var purchaseRequestStatusCollection = Jalvavel.Forms.Plm.Stock.TradCombos.PurchaseRequestStatusCollection.GetForPurchaseRequest(PurchaseRequestStatusValue.Pending);

            Form.grpPurchaseRequestStatus.SetStatusCollection(purchaseRequestStatusCollection);

            Form.grpPurchaseRequestStatus.CreationMode = true;
        }

        /// <summary>
        /// Only entity2 carries the request id; entity1 only sets the company.
        /// </summary>
        protected override void Open(IViewModelObjectBase entity1, IViewModelObjectBase entity2)
        {
            base.Open(entity1);

            SetCpyId(entity1);

            var id = entity2 is null ? -1 : entity2.Id;

            _OpenRef(id);
        }

        /// <summary>
        /// Each failed check only sets an error and cancels, with no early return. All checks
        /// therefore run and can flag several controls, and base.BeforeSave is always reached.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            Form.grpPurchaseRequestStatus.Verify(false);

            // Si la date d'enregistrement de la DA est supérieur à l'heure courante = erreur
            if ((DateTime)Form.grpPurchaseRequestStatus.StatusDate > System.DateTime.Now)
            {
                Form.errorProviderForm.SetError(Form.grpPurchaseRequestStatus.StatusDateControl,
                    Traduction.TradWord("La date d'enregistrement doit être antérieure ou égale à la date actuelle"));

                e.Cancel = true;
            }

            // A null NestingNumber compares as false with 0, so requests not tied to a nesting
            // skip this check.
            var nestingNum = _pr.NestingNumber;

            // Si la DA provient d'un nesting, que le statut choisi est LANCE et que le JF n'est pas fermé = erreur.
            if (nestingNum > 0)
            {
                if (Form.grpPurchaseRequestStatus.SelectedStatus == 2)
                {
                    if (_pr.FabJobStatus != FabjobStatusValue.Closed)
                    {
                        Form.grpPurchaseRequestStatus.EnableStatus(true);

                        Form.errorProviderForm.SetError(Form.grpPurchaseRequestStatus.StatusControl,  Traduction.TradWord("Impossible de modifier le statut à l'état LANCE car le JF est ouvert, fermez-le avant."));
                        e.Cancel = true;
                    }
                }
            }

            // Correction du bug de la date de la creation de demande d'achat.
            if (Form.grpPurchaseRequestStatus.CreationMode && _pr.Id <= 0)
            {
                _pr.CreationDateTime = (DateTime)Form.grpPurchaseRequestStatus.StatusDate;
            }

            base.BeforeSave(e);
        }

        /// <summary>
        /// Takes the saved DTO, copies a server-assigned number back into the model and key box,
        /// reloads the status history from the server, and resets the editable status and read-only
        /// state for the next edit.
        /// </summary>
        protected override void AfterSave(Jalvavel.Processes.Api.Model.ViewModels.SaveResult saveResult)
        {
            if (saveResult != null)
            {
                var prDto = saveResult.Dto as PurchaseRequestDto;

                // On met à jour le widget si le contexte a une règle de nommage & si le numéro de la demande n'est pas égale au numéro de DA
                if (!(prDto is null))
                {
                    if (_stockPurchaseRequestContext.HasStockPurchaseRequestAutoNumPattern)
                    {
                        if (!(_pr is null))
                        {
                            // Si le numéro de la DA et le numéro de DTO ne sont pas pareil, cela vient du widget (function), on affecte le numéro à la sauvegarde.
                            if(_pr.Number != prDto.Number)
                            {
                                try
                                {
                                    // The flag is cleared in finally, so a failure while updating
                                    // the number or key text cannot leave it set.
                                    suspendEnableSaveButtons = true;

                                    _pr.Number = prDto.Number;

                                    Form.ecCle1.Text = _pr.DisplayName;
                                }
                                finally
                                {
                                    suspendEnableSaveButtons = false;
                                }
                            }
                        }
                    }
                }

                // The history shown comes from the server result, not from the single entry _Save
                // sent.
                _pr.PurchaseRequestStatuses = PurchaseRequestStatusViewModelList.ToViewModelObjectList(prDto.Statuses);

                Form.dgvStatuses.DataSource = _pr.PurchaseRequestStatuses;

                _prStatus.PurchaseRequestId = prDto.Id;

                _prStatus.IsStatusChanged = false;

                _prStatus.CreationDateTime = System.DateTime.Now.RemoveMs();

                _prStatus.CreationUserName = null;

                SetReadOnly(_prStatus.Status == PurchaseRequestStatusValue.Cleared);

                DisableBtnDelete = _prStatus.Status == PurchaseRequestStatusValue.Cleared;

                var purchaseRequestStatusCollection = Jalvavel.Forms.Plm.Stock.TradCombos.PurchaseRequestStatusCollection.GetForPurchaseRequest(_pr.Status);

                Form.grpPurchaseRequestStatus.SetStatusCollection(purchaseRequestStatusCollection);

                // The status binding is set again because the status collection was just replaced.
                Form.grpPurchaseRequestStatus.SetStatusDatabinding(nameof(_prStatus.Status));

                Form.grpPurchaseRequestStatus.CreationMode = false;

                Form.grpPurchaseRequestStatus.ReadOnly = _prStatus.Status == PurchaseRequestStatusValue.Cleared;

                // Clearing both caches after save makes the saved values the new baseline for
                // later change tracking.
                _prStatus.ClearPropertyCache();

                _pr.ClearPropertyCache();
            }

            // null is passed on, so the base step gets no save result.
            base.AfterSave(null);
        }

        protected override void AfterCancel()
        {
            // The status edit is rolled back first, so the read-only checks below use the status
            // as it was.
            _prStatus.Revert();

            _prStatus.IsStatusChanged = false;

            Form.grpPurchaseRequestStatus.CreationMode = false;

            Form.grpPurchaseRequestStatus.ReadOnly = _prStatus.Status == PurchaseRequestStatusValue.Cleared;

            SetReadOnly(_prStatus.Status == PurchaseRequestStatusValue.Cleared);

            DisableBtnDelete = _prStatus.Status == PurchaseRequestStatusValue.Cleared;

            base.AfterCancel();
        }

        /// <summary>
        /// Bindings and model handlers are removed here, so the closing form no longer reacts to
        /// view model changes.
        /// </summary>
        protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeClose(e);

            base.ClearDataBindings();

            _EventHandlerRemove();
        }

        /// <summary>
        /// Runs after both New and Open: handlers are attached, a new request gets its filter
        /// contract or project with that picker locked, and a default employee is set on unsaved
        /// requests.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            _EventHandlerAdd();

            if (_currentFilterObject != null)
            {
                if (CreationMode)
                {
                    if (_currentFilterObject is ContractViewModel)
                    {
                        _pr.Contract = _currentFilterObject as ContractViewModel;
                        Form.stbcContract.Enabled = false;
                    }
                    else if (_currentFilterObject is ProjectViewModel)
                    {
                        _pr.Project = _currentFilterObject as ProjectViewModel;
                        Form.stbcProject.Enabled = false;
                    }
                }

            }

            if (_stockPurchaseRequestContext != null)
            {
                if (_stockPurchaseRequestContext.HasStockPurchaseRequestAutoNumPattern)
                {
                    // With automatic numbering the server assigns the number, so it cannot be
                    // typed.
                    Form.tbxPurchaseRequestNumber.Enabled = false;
                }
            }

            Form.tsGeneral.SelectedTab = Form.tiGeneral;

            var bradavanEmployee = Form.grpPurchaseRequestStatus.GetEmployees();

            if (bradavanEmployee != null)
            {
                if (bradavanEmployee.Count > 0)
                {
                    // Picks the first employee whose UserId equals the context user, if any.
                    _employeePrDefaut = bradavanEmployee.FirstOrDefault(em => em.ModelObject.UserId == _stockPurchaseRequestContext.UserId);

                    if(_employeePrDefaut != null)
                    {
                        if (_pr.Id <= 0)
                        {
                            _prStatus.Employee = _employeePrDefaut;
                        }
                    }
                }
            }
        }

        protected override void AfterNextInputWithSave()
        {
            base.AfterNextInputWithSave();

            // After a save-and-next that starts a new request, the details button is disabled
            // because the request has no id yet.
            if (CreationMode)
            {
                Form.btnPurchaseRequestDetails.Enabled = false;
            }
        }

        protected override void SetDataBindings()
        {
            // Old bindings are cleared first, so reopening or creating again does not bind the
            // same controls twice.
            base.ClearDataBindings();

            Form.bsViewModel.DataSource = _pr;
            AddViewModelDataBinding(Form.tbxPurchaseRequestNumber, nameof(PurchaseRequestViewModel.Number), nameof(PurchaseRequestViewModel.Number));
            AddViewModelDataBinding(Form.stbcContract, nameof(PurchaseRequestViewModel.Project), nameof(PurchaseRequestViewModel.Contract));
            AddViewModelDataBinding(Form.stbcProject, nameof(PurchaseRequestViewModel.Project), nameof(ProjectViewModel.Name));
            AddViewModelDataBinding( Form.tbxNesting, nameof(PurchaseRequestViewModel.Number), nameof(PurchaseRequestViewModel.NestingNumber));
            AddViewModelDataBinding(Form.commentControl1, nameof(PurchaseRequestViewModel.Comment1), nameof(PurchaseRequestViewModel.Comment1));
            AddViewModelDataBinding(Form.commentControl1, nameof(PurchaseRequestViewModel.Comment2), nameof(PurchaseRequestViewModel.Comment2));
            AddViewModelDataBinding(Form.commentControl1, nameof(PurchaseRequestViewModel.Comment3), nameof(PurchaseRequestViewModel.Comment3));
            // The status group has its own binding source, bound to _prStatus and not to the
            // request.
            Form.grpPurchaseRequestStatus.bsViewModel.DataSource = _prStatus;
            Form.grpPurchaseRequestStatus.SetStatusDatabinding(nameof(_prStatus.Status));
            Form.grpPurchaseRequestStatus.SetEmployeeDatabinding(nameof(_prStatus.Employee));
            // binding pour la date.
            Form.grpPurchaseRequestStatus.SetDateDatabinding(nameof(_prStatus.StatusDateTime));
            Form.dgvStatuses.DataSource = _pr.PurchaseRequestStatuses;
        }

        protected override void OnSaveButtonEnabledChanged()
        {
            base.OnSaveButtonEnabledChanged();

            // Details open only for a request that has an id above 0 and has nothing left to save;
            // a null _pr makes the lifted comparison false.
            this.Form.btnPurchaseRequestDetails.Enabled = 
                this.IsSaveButtonEnabled() == false &&
                this._pr?.Id > 0;
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm is FormStockPurchaseRequestDetailsManager)
            {
                var prDetailsForm = (FormStockPurchaseRequestDetailsManager)managedForm;

                // In technical debug mode the details form's title shows the current request id.
                if (Variables.IsModeDebugTech)
                {
                    formManager.SetTitleExtension(String.Format("ID : {0}",
                        (Form.bsViewModel.Current as PurchaseRequestViewModel).Id));
                }
            }            
        }

        /// <summary>
        /// Keeps the details form's last action, then ends this entry or reloads the request,
        /// depending on that action.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            // Si le formulaire ouvert est celui des détails de la DA
            if (managedForm is FormStockPurchaseRequestDetailsManager prDetailsForm)
            {
                if (prDetailsForm.LastAction != FormStandardAction.Undefined)
                {
                    OpenFormLastAction = prDetailsForm.LastAction;

                    // Si la DA provient d'un nesting et n'a plus de lignes, on quitte la saisie.
                    var nestingId = _stockPurchaseRequestContext.PurchaseRequest.NestingId;
                    if (nestingId > 0 && !prDetailsForm.HasDetails())
                    {
                        Action_Quit();
                        return;
                    }

                    // An update made in the details form while the request is Pending reloads it,
                    // so status and history match the server.
                    if (prDetailsForm.LastAction == FormStandardAction.Update && _pr.Status == PurchaseRequestStatusValue.Pending)
                    {
                        _OpenRef(_pr.Id);
                    }
                }
            }
        }

        //formvisible = le widget est prêt à être utilisé.
        protected override void FormVisible()
        {
            base.FormVisible();

            // Contract mode hides the project row and moves nesting up into it. Project mode first
            // moves nesting into the project row, then moves project into the hidden contract row;
            // that order matters because nesting copies lblProject.Top before it changes. Other
            // values leave the layout unchanged.
            switch (_stockPurchaseRequestContext.StockLevelManagement)
            {
                case StockLevelManagement.Contract:
                    Form.lblProject.Visible = false;
                    Form.stbcProject.Visible = false;
                    Form.lblNesting.Top = Form.lblProject.Top;
                    Form.tbxNesting.Top = Form.stbcProject.Top;
                    break;
                case StockLevelManagement.Project:
                    Form.lblNesting.Top = Form.lblProject.Top;
                    Form.tbxNesting.Top = Form.stbcProject.Top;
                    Form.lblProject.Top = Form.lblContract.Top;
                    Form.stbcProject.Top = Form.stbcContract.Top;
                    Form.lblContract.Visible = false;
                    Form.stbcContract.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Read-only disables the general panel and the status panel, and passes the opposite flag
        /// to the recursive walk over the comment and status controls.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            Form.pnlGeneral.Enabled = !value;

            _DisableControl(Form.commentControl1, !value);

            _DisableControl(Form.pnlStatus, !value);
            Form.pnlStatus.Enabled = !value;
        }

        #endregion

        #region --------------------------------------------------------------Méthodes protégées----------------------------------------------------
        
        /// <summary>
        /// When the status was edited, the request takes that status and sends it as its only
        /// status entry; otherwise it sends an empty list, so no status record is sent. The id of
        /// the returned DTO becomes the save result id.
        /// </summary>
        private SaveResult _Save()
        {
            IPurchaseRequestDto prDTO;

            if (_prStatus.IsStatusChanged)
            {
                _pr.Status = _prStatus.Status;

                _pr.PurchaseRequestStatuses = new PurchaseRequestStatusViewModelList(false) { _prStatus };
            }
            else
            {
                _pr.PurchaseRequestStatuses = new PurchaseRequestStatusViewModelList(false);
            }

            prDTO = _stockMgrApiCaller.SavePurchaseRequest(_pr.ModelObject as PurchaseRequestDto);
   
            return new SaveResult(prDTO, prDTO.Id);
        }

        #endregion
    }
}
