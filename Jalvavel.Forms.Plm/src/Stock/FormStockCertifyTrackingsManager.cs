using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Documents;
using ElnoRa.Data.Alridex.Stock.HeatListEditor;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums.Documents;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
	/// <summary>
	/// Gestion des certificats.
	/// </summary>
	public sealed class FormStockCertifyTrackingsManager : FormStandardForApiManager<FormStockCertifyTrackings>
	{
		/// <summary>
		/// Certificat utilisé pour la création multiple des certificats.
		/// </summary>
		private CertificateViewModel certificate;

		/// <summary>
		/// Suivis des certificats à créer.
		/// </summary>
		private TrackingViewModelList viewModelList;

		/// <summary>
		/// Contexte.
		/// </summary>
		private StockCertificateContext context;

		/// <summary>
		/// Certificat retourné par la sauvegarde.
		/// </summary>
		private ICertificateDto saveCertify;

		/// <summary>
		/// Certificats en cours d'utilisation par l'utilisateur.
		/// </summary>
		private List<CertificateDto> certificates;

		/// <summary>
		/// Certificat courant.
		/// </summary>
		private CertificateDto currentCertificate;

		/// <summary>
		/// Indiquer si on met à jour tous les suivis.
		/// </summary>
		private bool updateAll = false;

		/// <summary>
		/// Indique si la saisie est validée.
		/// </summary>
		private bool validated = false;

		/// <summary>
		/// Transaction en cours
		/// </summary>
		private TransactionScope transactionScope;

		/// <summary>
		/// Clefs transactions pour la création des documents.
		/// </summary>
		private byte[] transmitterPropagationToken = null;

		#region Constructeur

		/// <summary>
		/// Constructeur.
		/// </summary>
		public FormStockCertifyTrackingsManager()
		{
			this.Form.stbcSupplier.MandatoryField = false;
			this.Form.stbcSupplier.Enabled = false;
			this.Form.btnApply.Enabled = false;

			this.Form.dgvTrackings.MultiSelect = false;

			this.Form.tbxNumber.MaxLength = 31;

			this.Form.tiInfo.Visible = false;

			this.Form.dtiShippingDate.Format = eDateTimePickerFormat.Custom;
			this.Form.dtiShippingDate.CustomFormat = $"{Variables.Culture.DateTimeFormat.ShortDatePattern} {Variables.Culture.DateTimeFormat.ShortTimePattern}";
			this.Form.dtiShippingDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;

			this.Form.dtiControlDate.Format = eDateTimePickerFormat.Custom;
			this.Form.dtiControlDate.CustomFormat = $"{Variables.Culture.DateTimeFormat.ShortDatePattern} {Variables.Culture.DateTimeFormat.ShortTimePattern}";
			this.Form.dtiControlDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;

			this.Form.dtiShippingDate.CausesValidation = true;
			this.Form.dtiControlDate.CausesValidation = true;

			this.Form.documentListControl1.Enabled = false;

			//Pas de suppression car il n'y a pas de sous formulaire
			this.DisableBtnDelete = true;

			//On commence toujours par la generale
			this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;

			this.SetFirstControl(this.Form.tbxNumber);//Premier controle
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="stockCertificateContext">Contexte.</param>
		internal FormStockCertifyTrackingsManager(StockCertificateContext stockCertificateContext) : this()
		{
			this.context = stockCertificateContext;
			// With no supplier in the context the supplier becomes mandatory and editable;
			// otherwise it stays disabled and optional.
			if (this.context.Supplier == null)
			{
				this.Form.stbcSupplier.MandatoryField = true;
				champObligatoire.Add(this.Form.stbcSupplier);
				this.Form.stbcSupplier.Enabled = this.context.Supplier == null;
			}

			//Conversion du modele en view models
			this.viewModelList = TrackingViewModelList.ToViewModelObjectList(stockCertificateContext.Trackings,
				isValuationEnabled: this.context.IsValuationEnabled, displayUnit: this.context.DisplayUnit);
			this.BuildTrackingColumns();
		}

		#endregion Constructeur

		#region Evennements

		/// <summary>
		/// Inverser la sélection des lignes.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void BtnInvert_Click(object sender, EventArgs e)
		{
			if (this.viewModelList != null)
			{
				// updateAll must be reset after the concat; setting it first mutes the per-row
				// ListChanged handling during the bulk change.
				this.updateAll = true;

				this.viewModelList.InvertAll();

				this.ConcatCertificateValuesOfTrackings(true);
				this.updateAll = false;
			}
		}

		/// <summary>
		/// Cocher sur les lignes à false.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void BtnUnSelect_Click(object sender, EventArgs e)
		{
			if (this.viewModelList != null)
			{
				this.updateAll = true;

				this.viewModelList.UnselectAll();

				this.ConcatCertificateValuesOfTrackings(true);
				this.updateAll = false;
			}
		}

		/// <summary>
		/// Cocher sur les lignes à true.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void BtnSelect_Click(object sender, EventArgs e)
		{
			if (this.viewModelList != null)
			{
				this.updateAll = true;

				this.viewModelList.SelectAll();

				this.ConcatCertificateValuesOfTrackings(true);
				this.updateAll = false;
			}
		}

		/// <summary>
		/// Appliquer les paramètres aux suivis cochés.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void BtnApply_Click(object sender, EventArgs e)
		{
			//si pas de lignes au départ on ne fait rien
			if (this.viewModelList.Count > 0)
			{
				foreach (var trk in this.viewModelList)
				{
					if (trk.Selected)
					{
						// Only selected lines receive values, and only when a certificate number
						// is entered; without a number the click changes nothing.
						if (string.IsNullOrWhiteSpace(this.certificate.Number) == false)
						{
							trk.CertificateNumber = this.certificate.Number;
							// Milliseconds are removed from the dates applied to the lines.
							trk.ShippingDateTime = this.certificate.ShippingDateTime?.RemoveMs();
							trk.ControlDateTime = this.certificate.ControlDateTime?.RemoveMs();
							if (string.IsNullOrWhiteSpace(this.certificate.HeatNumbers) == false)
							{
								// Heat numbers are one per line; blank lines are dropped and the
								// rest trimmed and deduplicated, and the text box is rewritten
								// with the cleaned list.
								string[] tabHeatNumbers = this.certificate.HeatNumbers.Split(new string[] { Environment.NewLine },
								StringSplitOptions.RemoveEmptyEntries);
								var distinctHeatNumbers = tabHeatNumbers.Select(s => s.ToTrimNullable()).Distinct();
								this.Form.tbxHeats.Text = string.Join(Environment.NewLine, distinctHeatNumbers);
								trk.HeatValueList = new HeatValueList(distinctHeatNumbers.Select(str => new HeatValue { Number = str }));
							}
							else
							{
								// An empty heat field clears the heat numbers on the applied
								// lines.
								trk.HeatValueList = null;
							}

							trk.CertificateType = this.certificate.CertificateType?.ModelObject as EnumValueDto;
							trk.Country = this.certificate.Country?.ModelObject as CountryDto;
						}
					}
				}
			}
		}

		/// <summary>
		/// Demande de chargement d'une liste fournisseurs.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void StbcSupplier_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
		{
			SupplierViewModelList sList = null;
			try
			{
				sList = SupplierViewModelList.ToViewModelObjectList(this.context.StockMgrApiCaller.GetSuppliersList(this.CpyId));
			}
			catch (ApiException ex)
			{
				// A 404 means no data and yields an empty list silently; other errors are shown,
				// and the selector still gets an empty list.
				if (ex.StatusCode != HttpStatusCode.NotFound)
				{
					MessageBox.Show(ex);
				}
			}
			catch (System.Exception exc)
			{
				MessageBox.Show(exc);
			}

			e.Entities = sList ?? new SupplierViewModelList();
		}

		/// <summary>
		/// Demande de chargement de la liste des genre.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void StbcCertificateType_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
		{
			EnumValueViewModelList sList = null;
			try
			{
				sList = EnumValueViewModelList.ToViewModelObjectList(this.context.BaseInfoApiCaller.GetEnumValuesByEnumIds(new HashSet<int> { 87 }));
			}
			catch (ApiException ex)
			{
				if (ex.StatusCode != HttpStatusCode.NotFound)
				{
					MessageBox.Show(ex);
				}
			}
			catch (System.Exception exc)
			{
				MessageBox.Show(exc);
			}

			e.Entities = sList ?? new EnumValueViewModelList();
		}

		/// <summary>
		/// Demande de chargement de la liste des pays.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void StbcCountry_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
		{
			CountryViewModelList sList = null;
			try
			{
				sList = CountryViewModelList.ToViewModelObjectList(this.context.BaseInfoApiCaller.GetCountries());
			}
			catch (ApiException ex)
			{
				if (ex.StatusCode != HttpStatusCode.NotFound)
				{
					MessageBox.Show(ex);
				}
			}
			catch (System.Exception exc)
			{
				MessageBox.Show(exc);
			}

			e.Entities = sList ?? new CountryViewModelList();
		}

		/// <summary>
		/// Changement d'onglet.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void TslAll_TabItemClick(object sender, EventArgs e)
		{
			this.UpdateControlsState();
		}

		/// <summary>
		/// Avant chargement de la liste des suivi du dgv.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void DgvTrackings_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			if (this.viewModelList != null)
			{
				// Detached during loading so rebinding does not flag the form as modified;
				// reattached in LoadDataAutoCompleted.
				this.viewModelList.ListChanged -= ViewModelList_ListChanged;
			}

			this.UpdateControlsState();
		}

		/// <summary>
		/// Chargement de la liste des suivi du dgv.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void DgvTrackings_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			ISortableBindingList sList = this.LoadTrackingList();
			e.DataSource = sList;
		}

		/// <summary>
		/// Fin chargement de la liste des suivi du dgv.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void DgvTrackings_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
			}
			else
			{
				this.viewModelList = e.DataSource as TrackingViewModelList;
			}
			if (this.Form.bsTracking.DataSource != null)
			{
				this.Form.bsTracking.ResetCurrentItem();
			}
			if (this.viewModelList != null)
			{
				this.viewModelList.ListChanged += ViewModelList_ListChanged;

			}
			this.UpdateControlsState();
			this.DisplayTrackingsCount();
		}

		/// <summary>
		/// Evenement modification du model view list.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void ViewModelList_ListChanged(object sender, ListChangedEventArgs e)
		{
			// The first change to the list switches the form into creation mode and enables the
			// save buttons.
			if (this.CreationMode == false)
			{
				this.CreationMode = true;//s'il n'est pas fait en mode creation de base
				this.EnableSaveButtons();
			}

			//Uniquement quand il n'y a pas de selection to all
			if (this.updateAll)
			{
				return;
			}

			if (e.ListChangedType == ListChangedType.ItemChanged)
			{
				string propertyName = e.PropertyDescriptor?.Name;
				this.OnListChanged(propertyName);//activer ou pas les boutons

				if (propertyName == "Selected")
				{
					this.ConcatCertificateValuesOfTrackings(false);
				}
			}
		}

		/// <summary>
		/// Reprend dans la saisie les valeurs communes des suivis sélectionnés
		/// (numéro, coulées, dates), uniquement si elles sont identiques pour tous.
		/// </summary>
		/// <param name="updateButtons">Met à jour l'état des boutons.</param>
		private void ConcatCertificateValuesOfTrackings(bool updateButtons = true)
		{
			if (updateButtons)
			{
				this.OnListChanged(nameof(TrackingViewModel.Selected));
			}
			List<string> lNumber = new List<string>();
			List<string> lHeatNumbers = new List<string>();
			List<DateTime> lShippinDateTime = new List<DateTime>(),
				lControlDateTime = new List<DateTime>();
			string certificateNumber = null,//par défaut aucun numero et aucune reception
				heatNumbers = null;
			DateTime? shippingDateTime = null,
				controlDateTime = null;
			if (this.viewModelList.HasSelected)
			{
				foreach (TrackingViewModel trk in this.viewModelList)
				{
					if (trk.Selected)
					{
						if (!string.IsNullOrWhiteSpace(trk.CertificateNumber))
						{
							lNumber.Add(trk.CertificateNumber);
						}
						if (!string.IsNullOrWhiteSpace(trk.HeatNumbers))
						{
							lHeatNumbers.Add(trk.HeatNumbers);
						}
						if (trk.ShippingDateTime.HasValue)
						{
							lShippinDateTime.Add(trk.ShippingDateTime.Value);
						}
						if (trk.ControlDateTime.HasValue)
						{
							lControlDateTime.Add(trk.ControlDateTime.Value);
						}
					}
				}
				if (lNumber.Count > 0)
				{
					// Example: selected numbers A, A, B give two distinct values, so the number
					// becomes null; A, A gives A. Blank numbers are ignored.
					certificateNumber = lNumber.Distinct().Count() > 1 ? null : lNumber.Distinct().First();
					this.certificate.Number = certificateNumber;
				}
				if (lHeatNumbers.Count > 0)
				{
					heatNumbers = lHeatNumbers.Distinct().Count() > 1 ? null : lHeatNumbers.Distinct().First();
					this.certificate.HeatNumbers = heatNumbers;
				}
				if (lShippinDateTime.Count > 0 && lShippinDateTime.Distinct().Count() == 1)
				{
					shippingDateTime = lShippinDateTime.Distinct().First();
					this.certificate.ShippingDateTime = shippingDateTime;
				}
				if (lControlDateTime.Count > 0 && lControlDateTime.Distinct().Count() == 1)
				{
					controlDateTime = lControlDateTime.Distinct().First();
					this.certificate.ControlDateTime = controlDateTime;
				}
			}
			else
			{
				this.certificate.Number = certificateNumber;
				this.certificate.HeatNumbers = heatNumbers;
				this.certificate.ShippingDateTime = shippingDateTime;
				this.certificate.ControlDateTime = controlDateTime;
			}
		}

		#endregion Evennements

		#region Fonctions

		/// <summary>
		/// Creation des columns.
		/// </summary>
		private void BuildTrackingColumns()
		{
			BuildStockColumns.CertificateTrackings(this.Form.dgvTrackings
				, isProductManagementEnabled: this.context.IsProductManagementEnabled, displayUnit: this.context.DisplayUnit, ilCheckBoxImages: this.Form.ilCheckBoxImages);
		}

		/// <summary>
		/// Récupérer la liste des suivis.
		/// </summary>
		/// <returns>Liste trié</returns>
		private ISortableBindingList LoadTrackingList()
		{
			return viewModelList;
		}

		/// <summary>
		/// Indique si un chargement de données est en cours.
		/// </summary>
		/// <returns>Indique si un chargement de données est en cours.</returns>
		private bool IsLoadingUnderWay()
		{
			return this.Form.dgvTrackings.EnableWaitAnim || this.Form.documentListControl1.IsBusy;
		}

		/// <summary>
		/// Active ou désactive les contrôles selon qu'un chargement est en cours.
		/// </summary>
		private void UpdateControlsState()
		{
			bool enabled = !this.IsLoadingUnderWay();
			this.Form.InvokeMethod(() =>
			{
				this.Form.tsGeneral.Enabled = enabled;
				this.SwitchValuationControls(enabled);
				this.RibbonToolPanel.TabEnabled = enabled;
			});
		}

		/// <summary>
		/// Affiche le nombre de suivis dans la barre d'état.
		/// </summary>
		private void DisplayTrackingsCount()
		{
			string label = Traduction.TradWord("suivis");
			string state = string.Format("{0} {1}", this.Form.bsTracking.Count, label);
			this.SetStateString(state);
		}

		private void ActivateModelObjectEvents()
		{
			if (this.certificate != null)
			{
				this.certificate.PropertyChanged += ViewModelObject_PropertyChanged;
			}
		}

		private void DeactivateModelObjectEvents()
		{
			if (this.certificate != null)
			{
				this.certificate.PropertyChanged -= ViewModelObject_PropertyChanged;
			}
		}

		/// <summary>
		/// Changement sur le model objet.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void ViewModelObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.CreationMode == false)
			{
				this.CreationMode = true;//s'il n'est pas fait en mode creation de base
			}

			OnListChanged(e.PropertyName);

			this.EnableSaveButtons();
		}

		/// <summary>
		/// Activation ou désactivation des boutons des listes en fonction de ce qui est sélectionné.
		/// </summary>
		/// <param name="propertyName">Propriété modifiée.</param>
		private void OnListChanged(string propertyName = null)
		{
			// A null property name defaults to Selected, so a call with no name also refreshes the
			// Apply button.
			if (propertyName.ToStringValue(nameof(TrackingViewModel.Selected)) == nameof(TrackingViewModel.Selected))
			{
				this.Form.btnApply.Enabled = this.viewModelList?.HasSelected == true;
			}
		}

		/// <summary>
		/// Activation ou désactivation des controles liés au valorisation.
		/// </summary>
		/// <param name="value">Affiche ou pas les controles.</param>
		private void SwitchValuationControls(bool value = true)
		{
			bool isGeneralTab = value && this.Form.tsGeneral.SelectedTab == this.Form.tiGeneral;
		}

		/// <summary>
		/// Appelé quand on change de tabpage.
		/// </summary>
		/// <param name="sender">Composant qui a levé l'événement.</param>
		/// <param name="e">Argument de l'événement.</param>
		private void TsGeneral_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			if (e.NewTab == this.Form.tiDocuments)
			{
				this.BuildCertificatesComboBox();
			}
		}


		/// <summary>
		/// Chargement des documents d'un certificat.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void DocumentListControl1_LoadingDocumentsRequired(object sender, DocumentListEventArgs e)
		{
			if (this.certificates != null)
			{
				if (this.currentCertificate != null)
				{
					e.Documents = this.currentCertificate.Documents;
				}
			}
		}

		/// <summary>
		/// Quand il y a des changement dans la liste de document.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void DocumentListControl1_DocumentListChanged(object sender, ListChangedEventArgs e)
		{
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemChanged:
				case ListChangedType.ItemAdded:
				case ListChangedType.ItemDeleted:
					if (this.currentCertificate != null)
					{
						// Once a save result exists, document list changes are no longer copied
						// into the certificate, so the saved documents stay what FinalSave and
						// AfterSave match against.
						if (this.saveCertify == null)
						{
							DocumentViewModelList list = this.Form.documentListControl1.GetDocumentViewModelList();
							if (list != null && list.Count > 0)
							{
								// The certificate's documents are replaced by the current list
								// contents; an empty list stores null, so NeedToSaveDocuments
								// treats it as having no documents.
								this.currentCertificate.Documents = new List<DocumentDto>(list.ToModelList().OfType<DocumentDto>());
							}
							else
							{
								this.currentCertificate.Documents = null;
							}
						}
					}
					this.EnableSaveButtons();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Avant chargement des documents.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void DocumentListControl1_BeforeStartWork(object sender, BeforeStartWorkEventArgs e)
		{
			this.UpdateControlsState();
		}

		/// <summary>
		/// Quand tous les documents sont chargés.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void DocumentListControl1_WorkCompleted(object sender, WorkCompletedEventArgs e)
		{
			this.UpdateControlsState();
		}

		/// <summary>
		/// Changement de la selection du certificat.
		/// </summary>
		/// <param name="sender">Control qui a déclenché l'evenement.</param>
		/// <param name="e">Paramètre de l'evennement.</param>
		private void CbCertificates_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.Form.cbCertificates.SelectedItem is CertificateDto certif)
			{
				this.currentCertificate = certif;

				this.Form.documentListControl1.StartLoadDocuments();
			}
		}

		/// <summary>
		/// Construction de la liste des certificats à partir des numéros saisis dans les suivis.
		/// </summary>
		private void BuildCertificatesComboBox()
		{
			if (this.viewModelList.Count > 0)
			{
				bool isUpdate = false;
				//Certificats correspondant aux numéros renseignés dans les suivis
				var numberCertificates = this.viewModelList
					.Where(trk => !string.IsNullOrWhiteSpace(trk.CertificateNumber))
					.Select(trk => trk.CertificateNumber)
					.Distinct()
					.Select(num => new CertificateDto { Number = num });
				foreach (var newCertificate in numberCertificates)
				{
					// certificates is created only when EDM is enabled; the documents tab is only
					// visible then.
					if (this.certificates.FirstOrDefault(cert => cert.Number == newCertificate.Number) == null)
					{
						isUpdate = true;
						this.certificates.Add(newCertificate);
					}
				}
				//Supprime les anciens s'ils ne sont plus utilisés
				foreach (var oldCertificate in this.certificates.ToList())
				{
					// numberCertificates is a lazy query, so each lookup re-reads the current
					// tracking numbers.
					if (numberCertificates.FirstOrDefault(cert => cert.Number == oldCertificate.Number) == null)
					{
						isUpdate = true;
						this.certificates.Remove(oldCertificate);
					}
				}
				if (isUpdate)
				{
					// The handler is detached while items are replaced so the programmatic
					// selection does not trigger a second document load; it is reattached only
					// when items remain.
					this.Form.cbCertificates.SelectedIndexChanged -= CbCertificates_SelectedIndexChanged;

					this.Form.cbCertificates.Items.Clear();
					this.Form.cbCertificates.Items.AddRange(this.certificates.ToArray());
					if (this.Form.cbCertificates.Items.Count > 0)
					{
						this.Form.documentListControl1.Enabled = true;
						this.Form.cbCertificates.SelectedIndex = 0;
						this.currentCertificate = this.Form.cbCertificates.SelectedItem as CertificateDto;
						this.Form.cbCertificates.SelectedIndexChanged += CbCertificates_SelectedIndexChanged;
						if (this.currentCertificate != null)
						{
							this.Form.documentListControl1.StartLoadDocuments();
						}
					}
					else
					{
						this.currentCertificate = null;
						this.Form.documentListControl1.Enabled = false;
					}
				}
			}
			else
			{
				this.Form.cbCertificates.Items.Clear();
				this.currentCertificate = null;
				this.Form.documentListControl1.Enabled = false;
			}
		}

		private bool NeedToSaveDocuments()
		{
			return this.certificates?.Any(cert => cert.Documents?.Count > 0) == true;
		}

		#endregion Fonctions

		#region surcharge

		/// <summary>
		/// Evènement lors de l'annulation.
		/// </summary>
		/// <param name="e">Data de l'annulation.</param>
		protected override void BeforeCancel(CancelEventArgs e)
		{
			this.viewModelList.ShowErrors = false;

			this.Form.errorProviderForm.ClearError();
			base.BeforeCancel(e);
		}

		/// <summary>
		/// Suppression.
		/// </summary>
		/// <param name="e">Date de suppression.</param>
		protected override void DoDelete(CancelEventArgs e)
		{
			base.DoDelete(e);
			// The delete is cancelled when the API reports failure.
			e.Cancel = this.context.StockMgrApiCaller.DeleteCertificate(this.certificate.Id) == false;
		}

		/// <summary>
		/// Crée un nouvelle certificat.
		/// </summary>
		/// <param name="entity1">Certificat utilisé pour la création de masse.</param>
		protected override void New(IViewModelObjectBase entity1)
		{
			base.New(entity1);
			this.SetCpyId(entity1);
			this.certificate = new CertificateViewModel(this.context.IsValuationEnabled);
			this.certificate.Supplier = this.context.Supplier;
			this.certificate.CompanyId = this.CpyId;
			this.Form.documentListControl1.DocumentOrigin = DocumentOrigins.Certificate;
		}

		protected override Task<bool> GetFinalSaveTask()
		{
			return new Task<bool>(FinalSave);
		}

		protected override Func<SaveResult> GetSaveFunction()
		{
			return SaveCertificate;
		}

		/// <summary>
		/// Handle form events.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			this.Form.dgvTrackings.LoadDataAutoCompleted += this.DgvTrackings_LoadDataAutoCompleted;
			this.Form.dgvTrackings.BeginLoadDataAuto += this.DgvTrackings_BeginLoadDataAuto;
			this.Form.dgvTrackings.LoadingDataAuto += this.DgvTrackings_LoadingDataAuto;
			this.Form.documentListControl1.DocumentListChanged += this.DocumentListControl1_DocumentListChanged;

			this.Form.stbcCertificateType.EntitiesListRequired += StbcCertificateType_EntitiesListRequired;
			this.Form.stbcSupplier.EntitiesListRequired += StbcSupplier_EntitiesListRequired;
			this.Form.tsGeneral.SelectedTabChanged += TsGeneral_SelectedTabChanged;

			this.Form.btnSelect.Click += BtnSelect_Click;
			this.Form.btnApply.Click += BtnApply_Click;
			this.Form.btnUnSelect.Click += BtnUnSelect_Click;
			this.Form.btnInvert.Click += BtnInvert_Click;

			this.Form.stbcCountry.EntitiesListRequired += StbcCountry_EntitiesListRequired;
			this.Form.documentListControl1.LoadingDocumentsRequired += DocumentListControl1_LoadingDocumentsRequired;

			this.Form.documentListControl1.BeforeStartWork += DocumentListControl1_BeforeStartWork;
			this.Form.documentListControl1.WorkCompleted += DocumentListControl1_WorkCompleted;
		}

		/// <summary>
		/// Unhandle from events.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.dgvTrackings.LoadDataAutoCompleted -= this.DgvTrackings_LoadDataAutoCompleted;
			this.Form.dgvTrackings.BeginLoadDataAuto -= this.DgvTrackings_BeginLoadDataAuto;
			this.Form.dgvTrackings.LoadingDataAuto -= this.DgvTrackings_LoadingDataAuto;
			this.Form.documentListControl1.DocumentListChanged -= this.DocumentListControl1_DocumentListChanged;

			this.Form.stbcCertificateType.EntitiesListRequired -= StbcCertificateType_EntitiesListRequired;
			this.Form.stbcSupplier.EntitiesListRequired -= StbcSupplier_EntitiesListRequired;
			this.Form.tsGeneral.SelectedTabChanged -= TsGeneral_SelectedTabChanged;

			this.Form.btnSelect.Click -= BtnSelect_Click;
			this.Form.btnApply.Click -= BtnApply_Click;
			this.Form.btnUnSelect.Click -= BtnUnSelect_Click;
			this.Form.btnInvert.Click -= BtnInvert_Click;

			this.Form.stbcCountry.EntitiesListRequired -= StbcCountry_EntitiesListRequired;
			this.Form.documentListControl1.LoadingDocumentsRequired -= DocumentListControl1_LoadingDocumentsRequired;

			this.Form.documentListControl1.BeforeStartWork -= DocumentListControl1_BeforeStartWork;
			this.Form.documentListControl1.WorkCompleted -= DocumentListControl1_WorkCompleted;
		}
		#region Closing

		/// <summary>
		/// Appelé avant la fermeture du formulaire.
		/// </summary>
		/// <param name="e">CancelEventArgs passé en paramètre pour pouvoir annuler la fermeture de la boîte de dialogue.</param>
		protected override void BeforeClose(CancelEventArgs e)
		{
			// The quit confirmation is asked only when nothing was saved and no cancel was
			// confirmed.
			if (this.hasSaved == false)
			{
				if (this.validated == false)
				{
					string title = Traduction.TradWord(this.Form.Title);

					if (MessageBox.Show(Traduction.TradWord("Voulez-vous quitter le suivi de certification sans sauvegarder?"),
						title, SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
					{
						e.Cancel = true;
					}
				}
			}
			base.BeforeClose(e);
			if (e.Cancel == false)
			{
				this.ClearDataBindings();
				this.DeactivateModelObjectEvents();
			}
		}
		#endregion Closing

		#region New

		/// <summary>
		/// Evènement après l'ouverture ou la création.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();
			this.ActivateModelObjectEvents();
			this.Form.tiDocuments.Visible = this.context.EdmEnabled;
			if (this.context.EdmEnabled)
			{
				this.certificates = new List<CertificateDto>();
			}
			// Disables Apply at start, since no line is selected yet.
			this.OnListChanged(null);
			this.Form.dgvTrackings.LoadDataAuto();
			this.CreationMode = false;
		}

		/// <summary>
		/// Evènement avant l'annulation d'un nouvel enregistrement.
		/// </summary>
		/// <param name="e">CancelEventArgs passé en paramètre pour pouvoir annuler l'annulation de l'enregistrement.</param>
		protected override void BeforeCancelNew(CancelEventArgs e)
		{
			if (this.hasSaved == false)
			{
				if (this.context.ResetAfterCancel)
				{
					// When a reset is requested the entries are cleared but the form stays open
					// unless it is closing.
					e.Cancel = !this.IsClosing;

					//Suppression des information de date de certificat
					foreach (var tracking in this.viewModelList)
					{
						tracking.CertificateNumber = null;
						tracking.ShippingDateTime = null;
						tracking.ControlDateTime = null;
						tracking.HeatValueList = null;
					}
					this.viewModelList.ShowErrors = false;

					this.Form.errorProviderForm.ClearError();
					this.Form.dgvTrackings.Refresh();

					this.certificate.Number = null;

					//Date d'expédition
					this.certificate.ShippingDateTime = null;

					//Date de contrôle
					this.certificate.ControlDateTime = null;

					//Coulées
					this.certificate.HeatNumbers = null;
				}
			}

			if (e.Cancel == false)
			{
				string title = Traduction.TradWord(this.Form.Title);
				if (MessageBox.Show(Traduction.TradWord("Voulez-vous annuler la création de certificat sans sauvegarder?"),
					title, SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
			// validated lets BeforeClose skip its own confirmation after a confirmed cancel.
			this.validated = !e.Cancel;
			base.BeforeCancelNew(e);
		}
		#endregion New

		#region Save

		/// <summary>
		/// Avant sauvegarde, contrôle de la saisie et ouverture de la transaction si des documents sont à enregistrer.
		/// </summary>
		/// <param name="e">Me signale si l'évènement a été annulé.</param>
		protected override void BeforeSave(CancelEventArgs e)
		{
			string title = Traduction.TradWord(this.Form.Title);

			this.Form.errorProviderForm.ClearError();
			// Any scope left open by a previous save attempt is disposed first, so a retry starts
			// a new transaction and never reuses a stale token.
			this.transmitterPropagationToken = null;
			if (this.transactionScope != null)
			{
				this.transactionScope.Dispose();
				this.transactionScope = null;
			}

			// At least one line must have a certificate number; the other checks still run so all
			// errors show at once.
			if (this.viewModelList?.Any(trk => !string.IsNullOrEmpty(trk.CertificateNumber)) != true)
			{
				//Il faut au moins un certificat
				MessageBox.Show(Traduction.TradWord("Il faut au moins une ligne renseignée pour valider"),
						title, SP_Message_Image.Question, MessageBoxButtons.OK);
				e.Cancel = true;
			}

			this.viewModelList.ShowErrors = true;
			this.Form.dgvTrackings.Refresh();

			if (this.viewModelList.Count > 0 && this.viewModelList.HasError)
			{
				if (this.Form.tsGeneral.SelectedTab != this.Form.tiGeneral)
				{
					this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;
				}

				e.Cancel = true;
			}

			// Supplier is required only when the context gave none, which is when the selector is
			// enabled.
			if (this.Form.stbcSupplier.Enabled == true && this.certificate.Supplier == null)
			{
				this.Form.errorProviderForm.SetError(this.Form.stbcSupplier, Traduction.TradWord("Vous devez renseigner un fournisseur pour valider"));
				e.Cancel = true;
			}

			//Fait au derniers seulement si toutes les conditions sont validées
			if (e.Cancel == false && MessageBox.Show(Traduction.TradWord("Les certificats ont-ils déjà étés envoyés?"), title, SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				e.Cancel = true;
			}
			if (e.Cancel == false)
			{
				// Cleared before blanking the number so the text box does not repaint empty or
				// push a value back.
				this.Form.tbxNumber.DataBindings.Clear();
				this.certificate.Trackings = viewModelList;
				// The number is blanked once its binding is cleared, so the typed value is not
				// sent as the certificate's own number; each tracking keeps its own number.
				this.certificate.Number = string.Empty;
				foreach (TrackingViewModel trackingViewModel in this.certificate.Trackings)
				{
					if (trackingViewModel.Certificate != null)
					{
						if (trackingViewModel.Certificate.ModelObject.Supplier == null)
						{
							// Trackings whose certificate has no supplier inherit the supplier
							// chosen on the form; a null supplier stays null.
							trackingViewModel.Certificate.ModelObject.Supplier = this.certificate.Supplier?.ModelObject as SupplierDto;
						}
					}
				}
				if (this.NeedToSaveDocuments())
				{
					this.Form.cbCertificates.Enabled = false;
					if (this.Form.tsGeneral.SelectedTab != this.Form.tiDocuments)
					{
						this.Form.tsGeneral.SelectedTab = this.Form.tiDocuments;
					}

					var transactionOptions = new TransactionOptions();
					transactionOptions.Timeout = TimeSpan.FromMinutes(2);
					transactionOptions.IsolationLevel = IsolationLevel.Serializable;
					// Opened here, before base.BeforeSave, so that the certificate save and the
					// document uploads can enlist in the same ambient transaction. Serializable
					// isolation and a two-minute timeout apply to the whole sequence.
					this.transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions);
					if (Transaction.Current != null)
					{
						// The propagation token is passed to the API calls of both SaveCertificate
						// and FinalSave; it stays null when no documents are to be saved, and the
						// calls then run without it.
						this.transmitterPropagationToken = TransactionInterop.GetTransmitterPropagationToken(Transaction.Current);

					}
				}
				else
				{
					// Without any document to save, documents are cleared from the certificate so
					// none are sent.
					this.certificate.ClearDocuments();
				}

			}
			base.BeforeSave(e);
		}

		/// <summary>
		/// Passe le formulaire en lecture seule et met à jour les identifiants après la sauvegarde.
		/// </summary>
		/// <param name="saveResult">Résultat de la sauvegarde.</param>
		protected override void AfterSave(SaveResult saveResult = null)
		{
			base.AfterSave(saveResult);
			this.transmitterPropagationToken = null;
			this.Form.dgvTrackings.Function = Function.ReadOnlyFunction();
			this.Form.pnlGeneral.Enabled = false;
			this.Form.pnlInfo.Enabled = false;
			//mise a jour des id des suivis dans les certificats
			CertificateDto savedCertificate = saveResult.Dto as CertificateDto;
			if (savedCertificate != null)
			{
				foreach (var tracking in this.viewModelList)
				{
					// Tracking lines absent from the saved certificate, such as those without a
					// number, get a null CertificateId.
					tracking.CertificateId = savedCertificate.Trackings.FirstOrDefault(x => x.Id == tracking.Id)?.CertificateId;
				}
			}
			this.viewModelList.IsReadOnly = true;
			this.Form.documentListControl1.ViewOnly = true;
			this.Form.dgvTrackings.Refresh();
			//pour enregistrer un nouveau document, il a fallut recréer les docs des certificats ce qui change l'id en base du document
			//on donne la bonne aux certificats pour pouvoir charger le bon document lors du changement de certificats
			if (this.NeedToSaveDocuments())
			{
				// After the save, documents get the server ids matched by Guid, so switching
				// certificates loads the recreated documents.
				foreach (var cert in this.certificates)
				{
					foreach (var certDoc in cert.Documents ?? Enumerable.Empty<DocumentDto>())
					{
						var resDoc = this.saveCertify.Trackings
							.SelectMany(trk => trk.Certificate.Documents)
							.FirstOrDefault(doc => doc.Guid == certDoc.Guid);
						if (resDoc != null)
						{
							certDoc.Id = resDoc.Id;
						}
					}
				}
			}

			if (this.context.CloseAfterSave)
			{
				this.Action_Quit();
			}
		}

		/// <summary>
		/// Appelé pour enable les autres boutons de sauvegarde en cours de saisie
		/// si la sauvegarde est impossible.
		/// </summary>
		protected override void EndSaveEnableOtherControls()
		{
			base.EndSaveEnableOtherControls();
			this.Form.cbCertificates.Enabled = true;
		}

		/// <summary>
		/// Mets à jour le databinding.
		/// </summary>
		protected override void SetDataBindings()
		{
			this.ClearDataBindings();//clear pour éviter les doublons
			this.Form.bsViewModel.DataSource = this.certificate;
			this.AddViewModelDataBinding(this.Form.stbcSupplier, "SelectedEntity", nameof(this.certificate.Supplier.ModelObject.Name));
			this.AddViewModelDataBinding(this.Form.tbxNumber, "Text", nameof(CertificateDto.Number));
			this.AddViewModelDataBinding(this.Form.dtiControlDate, "Value", nameof(this.certificate.ControlDateTime));
			this.AddViewModelDataBinding(this.Form.dtiShippingDate, "Value", nameof(this.certificate.ShippingDateTime));
			this.AddViewModelDataBinding(this.Form.tbxHeats, "Text", nameof(this.certificate.HeatNumbers));
			this.AddViewModelDataBinding(this.Form.stbcCertificateType, "SelectedEntity", nameof(this.certificate.CertificateType));
			this.AddViewModelDataBinding(this.Form.stbcCountry, "SelectedEntity", nameof(this.certificate.Country));
			this.Form.cbCertificates.DisplayMember = nameof(CertificateDto.Number);
			this.Form.cbCertificates.ValueMember = nameof(CertificateDto.Id);
		}

		/// <summary>
		/// Runs as the final save task after the certificate save; uploads every attached file
		/// against the server document with the same Guid, then completes the transaction scope
		/// only when all uploads succeed. Any exception shows the error, clears saveCertify and
		/// returns false, so the scope is left uncompleted.
		/// </summary>
		private bool FinalSave()
		{
			bool allOk = false;
			if (this.NeedToSaveDocuments())
			{
				try
				{
					int index = 0;
					string path = null;
					int nbDocs = this.certificates.Sum(cert => cert.Documents?.Count ?? 0);
					foreach (var cert in this.certificates)
					{
						foreach (var documentDto in cert.Documents ?? Enumerable.Empty<DocumentDto>())
						{
							// Documents are matched by Guid because the save recreates them on the
							// server with new ids; a missing match aborts the whole upload.
							var resDoc = this.saveCertify.Trackings.SelectMany(trk => trk.Certificate.Documents).FirstOrDefault(doc => doc.Guid == documentDto.Guid);
							if (resDoc == null)
							{
								throw new ArgumentNullException(nameof(resDoc));
							}

							path = documentDto.FullPath;
							if (!string.IsNullOrWhiteSpace(path))
							{
								// Progress is reported through InvokeMethod because the final save
								// runs in a Task, off the UI thread.
								this.InvokeMethod(() =>
								{
									this.Form.documentListControl1.ReportProgress(-1, string.Format("Fichier {0} : {1}",
										ValvoNia.Base.Traduction.TradWord("Stocker généralités"), resDoc.Number));
								});
								using (var f = new StreamReader(path))
								{
									FileParameter fileParameter = new FileParameter(f.BaseStream);
									this.context.BaseInfoApiCaller.UploadDocument(resDoc.Id, fileParameter, this.transmitterPropagationToken);
									// Percentage of uploaded files, e.g. the 2nd of 4 documents
									// gives 2 * 100 / 4 = 50. nbDocs is at least 1 here because
									// NeedToSaveDocuments returned true.
									this.InvokeMethod(() => this.Form.documentListControl1.ReportProgress(++index * 100 / nbDocs, null));
								}
							}
							else
							{
								// A document without a file path cannot be uploaded and aborts the
								// final save.
								throw new ArgumentNullException($"{nameof(documentDto)}-{nameof(path)}");
							}
						}
					}
					allOk = true;
					this.InvokeMethod(() =>
					{
						if (this.transactionScope != null)
						{
							// Disposing the scope after Complete commits; disposing without
							// Complete, as happens when an exception skips this block, leaves the
							// transaction uncommitted.
							using (this.transactionScope)
							{
								if (allOk)
								{
									this.transactionScope.Complete();
								}
							}
						}
					});
				}
				catch (Exception ex)
				{
					this.InvokeMethod(() => MessageBox.Show(ex));
					this.InvokeMethod(() =>
					{
						this.transactionScope?.Dispose();
						this.transactionScope = null;
					});
					this.saveCertify = null;
				}
				return allOk;
			}

			allOk = true;
			return allOk;
		}

		/// <summary>
		/// Saves one certificate carrying only the tracking lines that have a certificate number;
		/// lines without a number are removed from the DTO before sending.
		/// </summary>
		private SaveResult SaveCertificate()
		{
			this.saveCertify = null;
			CertificateDto saveCertif = this.certificate.ModelObject as CertificateDto;
			//on supprime les lignes sans numéro de certificat
			this.certificate.Trackings.Where(trk => string.IsNullOrEmpty(trk.CertificateNumber)).ToList().ForEach(lis =>
			{
				saveCertif.Trackings.RemoveAll(trk => trk.Id == lis.Id);
			});
			bool needToSaveDocuments = this.NeedToSaveDocuments();
			foreach (TrackingDto tracking in saveCertif.Trackings)
			{
				// OnlyAddDocuments is set on every tracking certificate, whether or not documents
				// are attached.
				tracking.Certificate.OnlyAddDocuments = true;
				if (needToSaveDocuments)
				{
					// Documents are attached by matching the tracking's certificate number to the
					// certificates built on the documents tab; trackings whose number has no entry
					// get none.
					var cert = this.certificates.FirstOrDefault(c => c.Number == tracking.CertificateNumber);
					if (cert != null)
					{
						tracking.Certificate.Documents = cert.Documents;
					}
				}
			}
			this.saveCertify = this.context.StockMgrApiCaller.SaveCertificate(saveCertif, this.transmitterPropagationToken);
			// saveCertify is kept for FinalSave and AfterSave, which look up the server document
			// ids in it.
			return new SaveResult(this.saveCertify, this.saveCertify.Id);
		}
		
		#endregion Save

		#endregion surcharge
	}
}
