using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using NormeLin.Base.Enums;
using NormeLin.Base.Link;
using NormeLin.Base.Site_Usergroup;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsLink;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Feedback;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.ProgressMonitor;
using ElnoRa;
using Directory = System.IO.Directory;
using ProgressBarLevel = NormeLin.Base.Enums.ProgressBarLevel;

namespace Jalvavel.Processes.Plm.Production
{
	/// <summary>
	/// Process d'export de la production (réalisation sous formes de DXF et CSV)
	/// </summary>
	public partial class ExportToProductionProcess : ApplicationProcess<ExportToProductionArgs, ExportToProductionResult>, IExportThreadingManager, IMethodInvoker
	{
		#region variables

		private RunParam<ExportToProductionArgs, ExportToProductionResult> _param;
		private bool _bInitializationDone = false;
		/// <summary>
		/// Indique si des feuilles de maratelage à exporter ont été trouvées
		/// </summary>
		private bool _nestingsFound = false;
		/// <summary>
		/// Indique si des exports passes et méthodes ont été trouvés
		/// </summary>
		private bool _fabJobExportsFound = false;
		private DataTable _dtRight;
		private Link_Table _linkTable;
		/// <summary>
		/// Control qui nous permet d'invoquer les méthodes dans le thread principal
		/// </summary>
		/// <remarks>
		/// Il est initialisé à la première utilisation
		/// </remarks>
		private Control methodInvoker;
		private IExportThreadingManager _localThreadingManager;

		/// <summary>
		/// Liste des entrées pour l'exports DXF(FAO) et CSV (Résumé de production) pour les feuilles de maratelage
		/// </summary>
		private List<NestingInfo> _bradavanNestings;

		/// <summary>
		/// Liste des entrées pour l'exports DXF(FAO) et CSV (Résumé de production) pour les stations de travail (group et les poste de la sation)
		/// </summary>
		private Dictionary<int, List<LinkInfo>> _dicWsExports;

		/// <summary>
		/// Liste des entrées pour l'exports DXF(FAO) et CSV (Résumé de production) pour les stations de travail (group et les poste de la sation)
		/// </summary>
		private Dictionary<int, List<int>> _dicWsNestingExports;

		/// <summary>
		/// Liste des entrées pour l'exports DXF(FAO) et CSV (Résumé de production) pour les passes et méthode (Je ne sais pas c'est qoi exactement)
		/// </summary>
		private List<LinkInfo> _bradavanFabJobExports;

		/// <summary>
		/// Indique si la liste des nestings a été filtré
		/// </summary>
		/// <remarks>Filtre les nestings dont le statut n'est pas 'En Production' ou 'Terminé'</remarks>
		private bool _nestingsFiltered;

		private bool _logEnabled;
		#endregion

		#region properties

		/// <summary>
		/// Manager d'export 
		/// </summary>
		private IExportThreadingManager ExportThreadingManager => _localThreadingManager ?? (_localThreadingManager = _param.Args.ExportThreadingManager ?? this);

		/// <summary>
		/// Nom de l'export
		/// </summary>
		public override string Name => "ExportToProductionProcess";
		/// <summary>
		/// Titre de l'export (traduit)
		/// </summary>
		public override string Text => "Export Production";
		/// <summary>
		/// Liste des entrées pour l'exports DXF(FAO) et CSV (Résumé de production) pour les feuilles de maratelage
		/// </summary>
		public List<NestingInfo> BradavanNestings {
			get => _bradavanNestings;
			private set => _bradavanNestings = value;
		}

		/// <summary>
		/// Liste des entrées pour l'exports DXF(FAO) et CSV (Résumé de production) pour les stations de travail (group et les poste de la sation)
		/// </summary>
		public Dictionary<int, List<LinkInfo>> DicWsExports {
			get => _dicWsExports;
			private set => _dicWsExports = value;
		}

		/// <summary>
		/// Liste des entrées pour l'exports DXF(FAO) et CSV (Résumé de production) pour les stations de travail (group et les poste de la sation)
		/// </summary>
		public Dictionary<int, List<int>> DicWsNestingExports {
			get => _dicWsNestingExports;
			private set => _dicWsNestingExports = value;
		}

		/// <summary>
		/// Liste des entrées pour l'exports DXF(FAO) et CSV (Résumé de production) pour les passes et méthode (Je ne sais pas c'est qoi exactement)
		/// </summary>
		public List<LinkInfo> BradavanFabJobExports {
			get => _bradavanFabJobExports;
			private set => _bradavanFabJobExports = value;
		}

		/// <summary>
		/// Liens de type passes et méthodes pour les exports
		/// </summary>
		public Link_Row[] FabricationJobExportLinks {
			get {
				if (_linkTable == null) {
					return null;
				}
				return _linkTable.Select("LNK_TYP=" + ((int)LinkType.ProcessAndMethod).ToString());
			}
		}

		/// <summary>
		/// Liens de type projet pour les exports
		/// </summary>
		public Link_Row[] ProjectExportLinks {
			get {
				if (_linkTable == null) {
					return null;
				}
				return _linkTable.Select("LNK_TYP=" + ((int)LinkType.WorkStation).ToString());
			}
		}

		/// <summary>
		/// Indique si la liste des nestings a été filtré
		/// </summary>
		/// <remarks>Filtre les nestings dont le statut n'est pas 'En Production' ou 'Terminé'</remarks>
		public bool NestingsFiltered {
			get => _nestingsFiltered;
			private set => _nestingsFiltered = value;
		}
		/// <summary>
		/// Param d'export
		/// </summary>
		public RunParam<ExportToProductionArgs, ExportToProductionResult> RunParam => _param;
		#endregion
		#region Constructors
		/// <summary>
		/// Constructeur de la classe ExportToProductionProcess
		/// </summary>
		public ExportToProductionProcess() : base()
		{
			CanCancel = true;
			TradStatus = false;
			LogEnabled = true;
		}


		#endregion
		#region Methods et Fonction
		/// <summary>
		/// Chargement des entrées pour l'export DXF et CSV des passes et méthode
		/// </summary>
		private void LoadFabJobExports()
		{
			LinkInfo linkInfo = null;

			OnLog(LogEventType.Information, "[ExportToProductionProcess : LoadFabJobExports]");

			this._linkTable = Link_Factory.GetLinkByTypForCompany(ValvoNia.Base.CurrentCompany.ID,
				new LinkType[] {
					LinkType.ProcessAndMethod,
					LinkType.WorkStation
				});

			if (this._linkTable is not null && this._linkTable.Count > 0) {
				foreach (var row in FabricationJobExportLinks) {
					linkInfo = new LinkInfo() {
						LinkId = row.LNK_ID.ToInt32(-1),
						LinkName = row.LNK_NAM.ToTrim(),
						LinkDirectory = row.LNK_DIR.ToTrim()
					};

					BradavanFabJobExports.Add(linkInfo);
				}
			}

			this._fabJobExportsFound = this.BradavanFabJobExports != null && this.BradavanFabJobExports.Count > 0;
		}

		/// <summary>
		/// Chargement des entrées pour l'export DXF et CSV des feuilles de maratelage
		/// </summary>
		private void LoadNestingsExports()
		{
			DrawingStatus nestingDrawingStatus;
			string message = null;

			OnLog(LogEventType.Information, "[ExportToProductionProcess : LoadNestingsExports]");

			BradavanNestings = new List<NestingInfo>();

			if ((_param.Args.NestingTable is not null && _param.Args.NestingTable.Count > 0) && (_param.Args.NestdetTable is not null && _param.Args.NestdetTable.Count > 0)) {
				foreach (Nesting_Row nestingRow in _param.Args.NestingTable) {
					message = String.Empty;
					// Only nestings that have detail rows in NestdetTable can produce an entry;
					// the others leave the message empty and are never added.
					if (_param.Args.NestdetTable.SelectDataRows("NES_ID=" + nestingRow.NES_ID.ToString()).Length != 0) {
						DrawingStatus currentNestingStatus = nestingRow.NES_STA.ToEnumType<DrawingStatus>((DrawingStatus)(-1));
						// A nesting is listed only when its drawing is reported as not up to date;
						// the message becomes its NestingStatusLabel. An unknown NestingType adds
						// nothing.
						switch (nestingRow.NES_TYP.ToEnumType<NestingType>()) {
							case NestingType.Nesting: {
									// With the drawing-status option off, every Nesting-type sheet
									// is flagged. With it on, only a minimum drawing status of
									// InProgress or Terminated flags it.
									if (Param.DrawingStatus) {
										nestingDrawingStatus = Nesting_Factory.GetMinStatusDrawingForNesting(nestingRow.NES_ID.ToInt32(0));
										switch (nestingDrawingStatus) {
											case DrawingStatus.InProgress:
											case DrawingStatus.Terminated:
												message = Traduction.TradWord("Le plan d'atelier du Maratelage n'est pas à jour.");
												break;
											default:
												break;
										}
									}
									else {
										message = Traduction.TradWord("Le plan d'atelier du Maratelage n'est pas à jour.");
									}
									break;
								}

							case NestingType.PrimaryNesting: {
									if (!Param.DrawingStatus || currentNestingStatus == DrawingStatus.InProgress || currentNestingStatus == DrawingStatus.Terminated) {
										message = Traduction.TradWord("Le dessin du Maratelage n'est pas à jour.") + " -> " + nestingRow.NES_BON.ToString();
									}
									else {
										// A primary nesting that is not flagged is left out of the
										// list, and NestingsFiltered records that some sheets were
										// dropped.
										this.NestingsFiltered = true;
									}
									break;
								}
							case NestingType.PrimaryNestingSplit: {
									if (!Param.DrawingStatus || currentNestingStatus == DrawingStatus.InProgress || currentNestingStatus == DrawingStatus.Terminated) {
										message = Traduction.TradWord("Le dessin du Maratelage Scindé n'est pas à jour.") + " -> " + nestingRow.NES_BON.ToString();
									}
									else {
										this.NestingsFiltered = true;
									}
									break;
								}
						}
					}
					if (!string.IsNullOrWhiteSpace(message)) {
						BradavanNestings.Add(new NestingInfo() {
							NestingId = nestingRow.NES_ID.ToInt32(0),
							NestingStatusLabel = message
						});
					}
				}
			}

			// This flag decides in Initialize whether workstation exports are loaded, and in
			// MasksToSaveExist whether the run goes on.
			this._nestingsFound = this.BradavanNestings != null && this.BradavanNestings.Count > 0;
		}

		/// <summary>
		/// Chargement des entrées pour l'export DXF et CSV des stations de travail pour les feuilles de maratelage sélectionnées donnnée
		/// </summary>
		/// <param name="nestingsList">Liste des identifiants des feuilles de maratelage sélectionnées</param>
		/// <param name="isSubContractExport">Indique si l'export est un export de sous traitance</param>
		public void LoadWsExports(List<int> nestingsList = null, bool isSubContractExport = false)
		{
			string[] _postList;

			OnLog(LogEventType.Information, "[ExportToProductionProcess : LoadWsExports]");

			// With no nesting list given, the nestings found by LoadNestingsExports are used.
			// BradavanNestings must already be loaded here or the Select throws.
			if (nestingsList == null || nestingsList.Count <= 0) {
				nestingsList = BradavanNestings.Select(nestInf => nestInf.NestingId).ToList();
			}

			DicWsExports = new Dictionary<int, List<LinkInfo>>();
			DicWsNestingExports = new Dictionary<int, List<int>>();

			var dataReader = Processing_Factory.GetWsWithExportOrFeedBack(_param.Args.MefId, nestingsList, isSubContractExport);

			try {
				while (dataReader.Read()) {
					// A link row is skipped only when a rights table is loaded and its "R_V" value
					// for that link is not 1. Rows with no link id, and all rows for
					// administrators (no rights table), are kept. A link id absent from the rights
					// table is skipped as well.
					if (dataReader["LNK_ID"] != DBNull.Value && _dtRight is not null && _dtRight.Rows.Find(dataReader["LNK_ID"].ToInt32(-1))?["R_V"].ToInt32(-1) != 1) {
						continue;
					}

					var linkInfo = new LinkInfo() {
						LinkId = dataReader["LNK_ID"].ToInt32(-1),
						LinkName = dataReader["WS_NAM"].ToTrim(),
						LinkDirectory = dataReader["LNK_DIR"].ToTrim(),
						WsName = dataReader["WS_NAM"].ToTrim(),
						// Identifiant du sous traitant (LinkInfo non null)
						SubContractingCpyId = dataReader["SUB_PAR_ID"].ToInt32(0)
					};

					if (Param.TestEnv) {
						// In the test environment every workstation link id becomes -1, so all
						// workstations share one link entry and the duplicate check below keeps
						// only the first one per workstation.
						linkInfo.LinkId = -1;
					}

					if (DicWsExports.ContainsKey(dataReader["WST_ID"].ToInt32(0))) {
						// A workstation can come back on several rows; a link is added to its list
						// only once, compared by LinkId.
						if (DicWsExports[dataReader["WST_ID"].ToInt32(0)].Exists(lnkInf => lnkInf.LinkId == linkInfo.LinkId) is false) {
							DicWsExports[dataReader["WST_ID"].ToInt32(0)].Add(linkInfo);
						}

					}
					else {
						DicWsExports[dataReader["WST_ID"].ToInt32(0)] = new List<LinkInfo> {
								linkInfo
							};
					}

					// NES_ID holds a comma-separated list of nesting ids, for example "12,15"
					// gives [12, 15]. Each row with a value replaces the workstation's whole list,
					// so the last such row wins. int.Parse throws on an empty or non-numeric item,
					// such as the one a trailing comma leaves.
					if (dataReader["NES_ID"].IsNullOrDbNull() is false && dataReader["NES_ID"].ToString().Length > 0) {
						DicWsNestingExports[dataReader["WST_ID"].ToInt32(0)] = new List<int>();
						_postList = dataReader["NES_ID"].ToString().Split(',');

						for (int i = 0; i < _postList.Length; i++) {
							string nestingId = _postList[i];

							DicWsNestingExports[dataReader["WST_ID"].ToInt32(0)].Add(int.Parse(nestingId));
						}
					}
				}
			}
			finally {
				dataReader.Close();
				dataReader.Dispose();
			}
		}

		/// <summary>
		/// Retourne la liste des identifiants des liens sélectionnés pour l'export
		/// </summary>
		/// <returns>Liste des identifiants des liens sélectionnés pour l'export</returns>
		private HashSet<int> GetLinkIdsToExport()
		{
			HashSet<int> selectedLinks = new HashSet<int>();

			// An explicit user selection always wins. With no selection, every known link is taken
			// only when the whole project is exported with exports on; otherwise the set stays
			// empty and nothing is exported.
			if (_param.Args.SelectedLinkIdsToExport is not null && _param.Args.SelectedLinkIdsToExport.Count > 0) {
				selectedLinks = new HashSet<int>(_param.Args.SelectedLinkIdsToExport);
			}
			else if (_param.Args.EntireMef && _param.Args.RunExports) {
				if (this.DicWsExports is not null && this.DicWsExports.Count > 0) {
					selectedLinks = new HashSet<int>(this.DicWsExports.SelectMany(kvp => kvp.Value.Select(lnkInf => lnkInf.LinkId)).ToList());
				}
				if (this.BradavanFabJobExports is not null && this.BradavanFabJobExports.Count > 0) {
					selectedLinks.UnionWith(this.BradavanFabJobExports.Select(lnkInf => lnkInf.LinkId));
				}
			}
			return selectedLinks;
		}

		/// <summary>
		/// Retourne la liste des identifiants des feuilles de maratelage à exporter
		/// </summary>
		/// <returns>Liste des identifiants des feuilles de maratelage à exporter</returns>
		private List<int> GetNestingsToExport()
		{

			// Order of precedence: the user's selected nestings, then the nestings found at load,
			// else null. Callers must handle null.
			if (_param.Args.SelectedNestings?.Count > 0) {
				return _param.Args.SelectedNestings;
			}
			else if (this.BradavanNestings?.Count > 0) {
				return BradavanNestings.Select(nestInf => nestInf.NestingId).ToList();
			}

			return null;

		}

		/// <summary>
		/// Exporte l'ensemble des liens passes et méthodes et projets sélectionnés dans l'export
		/// </summary>
		/// <returns>Liste des id des passes et méthodes exportées</returns>
		private HashSet<int> ExportFabricationJobLinks()
		{
			Link_Row linkRow;
			ProjectExportParameters mefExportParams = null;
			FabricationJobExportParameters fabJobExportParams = null;
			ILinkExportParameters exportParams;

			OnLog(LogEventType.Information, "[ExportToProductionProcess : ExportFabricationJobLinks]");

			Link_Row[] projLinkRowList = this.ProjectExportLinks;

			// ProjectExportLinks returns null when no link table was loaded, and Select then
			// throws. Both workstation and process-and-method links are exported here, no matter
			// what the user selected.
			HashSet<int> selectedLinks = new HashSet<int>(projLinkRowList.Select(lnkInf => lnkInf.LNK_ID.ToInt32(0)));
			selectedLinks.UnionWith(BradavanFabJobExports.Select(lnkInf => lnkInf.LinkId));

			/* Process validation file num */
			CamBuilderFabricationJob cambuild = new(_param.Args.MefId) {
				Bar = true
			};

			// The handler is detached after the build so a later build on the same events does not
			// report progress twice.
			cambuild.ProgressChanged += OnCamBuildProgressChanged;
			cambuild.Build(false, false);
			cambuild.ProgressChanged -= OnCamBuildProgressChanged;

			// NbTotal counts every selected id, but NbProcessed only counts the ids that resolve
			// to a link row, so progress may stop short of the total.
			base.NbTotal = selectedLinks.Count();

			foreach (int selectedLinkId in selectedLinks) {
				OnLog(LogEventType.Information, String.Format("Sélection du lien id: {0}.", selectedLinkId));
				linkRow = GetLinkById(selectedLinkId);

				if (linkRow is not null) {
					base.NbProcessed++;
					OnProgressChanged(NbProcessed);

					try {
						OnLog(LogEventType.Information, "Export du lien : " + linkRow.LNK_NAM.ToString().Trim());

						// The export parameters are built once, on first use of each link type,
						// and shared by all later links of that type. Any other link type is run
						// with null parameters.
						if (linkRow is not null && linkRow.LNK_TYP.ToInt32(0) is (int)LinkType.ProcessAndMethod) {
							if (fabJobExportParams is null) {
								fabJobExportParams = new FabricationJobExportParameters(_param.Args.MefId, _param.Args.MefName, _param.Args.SelectedNestings);
							}
							exportParams = fabJobExportParams;
						}
						else if (linkRow.LNK_TYP.ToInt32(0) is (int)LinkType.WorkStation) {
							if (mefExportParams is null) {
								mefExportParams = PrepareProjectExportParameters();
							}
							exportParams = mefExportParams;
						}
						else {
							exportParams = null;
						}

						LinkHelper.RunLinkExport(ExportThreadingManager, linkRow, exportParams, false);
					}
					catch (UserCanceledOperationException) {
						// Ne rien faire on continue
					}
					catch (Exception ex) {
						OnLog(ex);
					}
				}
			}

			// When drawing status is tracked, the link ids are passed to PrintNestings, which only
			// promotes nestings that need it. Otherwise every nesting to export is set to
			// production without checks.
			if (Param.DrawingStatus) {
				OnProgressChanged(-1, Traduction.TradWord("Export des plans de la planche à clouer"));
				PrintNestings(selectedLinks.ToList());
				return selectedLinks;
			}
			else {
				/* Get nestings selection */
				List<int> nestingList = GetNestingsToExport();
				/* Update fabjob and nesting production status */
				if (nestingList != null && nestingList.Count > 0) {
					foreach (int nestingId in nestingList) {
						OnLog(LogEventType.Information, "Update Nesting to Production [NES_ID] : " + nestingId.ToString());
						Nesting_Factory.UpdateNestingToProduction(nestingId);
					}
				}
			}

			return selectedLinks;
		}

		/// <summary>
		/// Exporte l'ensemble des liens workstations sélectionnés dans l'export
		/// </summary>
		/// <returns>Liste des id des workstations exportées</returns>
		private HashSet<int> ExportWorkstationLinks()
		{
			HashSet<int> exportedWsLinks = new HashSet<int>();

			OnLog(LogEventType.Information, "[ExportToProductionProcess : ExportWorkstationLinks]");

			HashSet<int> selectedLinks = GetLinkIdsToExport();

			base.NbTotal = selectedLinks.Count;

			foreach (int selectedLinkId in selectedLinks) {
				OnLog(LogEventType.Information, String.Format("Sélection du lien id: {0}.", selectedLinkId));
				Link_Row linkRow = GetLinkById(selectedLinkId);

				if (linkRow is not null) {
					// In the test environment only process-and-method links are exported;
					// workstation links are skipped and not counted in progress.
					if (Param.TestEnv && linkRow.LinkType != LinkType.ProcessAndMethod) {
						continue;
					}

					base.NbProcessed++;
					OnProgressChanged(NbProcessed);

					try {
						OnLog(LogEventType.Information, "Export du lien : " + linkRow.LNK_NAM.ToString().Trim());
						exportedWsLinks.UnionWith(ProcessExportLinkRow(linkRow));
					}
					catch (UserCanceledOperationException) {
						// Ne rien faire on continue
					}
					catch (Exception ex) {
						OnLog(ex);
					}
				}
			}

			OnProgressChanged(-1, Traduction.TradWord("Export des plans pour les opérateurs"));

			// Nestings are narrowed only for a whole-project export. Otherwise null is passed to
			// the status updates below.
			List<int> selectedNestings = null;
			if (_param.Args.EntireMef) {
				selectedNestings = GetNestingsToExport();
			}

			// When the caller gives no workstation list, it is resolved through link id -1, which
			// matches the entries forced to -1 in the test environment.
			List<int> selectedWorkstations = _param.Args.BradavanWsIdNoExport;
			if (_param.Args.BradavanWsIdNoExport is null) {
				selectedWorkstations = GetWsIdsForExport(-1);
			}

			// The feedback and bar statuses are updated for the whole selection after the links
			// run, whether or not a single link export failed.
			exportedWsLinks.UnionWith(FeedbackProcess.UpdateProcessingExport(selectedWorkstations, selectedNestings, _param.Args.MefId));

			/* Indique que les feuilles de maratelage et les bars sont OK */
			NestBar_Factory.UpdateNestbarExport(selectedWorkstations, selectedNestings, _param.Args.MefId);

			(new CalcProdProgress(ProgressBarLevel.Mef, null) { BradavanId = new List<int> { _param.Args.MefId } }).Run();

			// The link id set is passed as the list of exported workstations; the check in
			// PrintNestings compares nestings against it.
			if (Param.DrawingStatus) {
				OnProgressChanged(-1, Traduction.TradWord("Export des plans de débits"));
				PrintNestings(selectedLinks.ToList());
			}
			else {
				selectedNestings = GetNestingsToExport();
				if (selectedNestings is not null && selectedNestings.Count > 0) {
					foreach (int nestingId in selectedNestings) {
						OnLog(LogEventType.Information, "Update Nesting to Production [NES_ID] : " + nestingId.ToString());
						Nesting_Factory.UpdateNestingToProduction(nestingId);
					}
				}
			}

			return exportedWsLinks;

		}

		/// <summary>
		/// Exporte un lien workstations
		/// </summary>
		/// <param name="linkRow">Lien à exporter</param>
		/// <param name="subContractorExport">Informations d'export de sous traitance</param>
		/// <param name="internalSupplier">Indique si c'est un export à l'intérieur ou non</param>
		/// <returns>Liste des id des workstations exportées</returns>
		public HashSet<int> ProcessExportLinkRow(Link_Row linkRow, SubContractorExport subContractorExport = null, bool internalSupplier = false)
		{
			OnLog(LogEventType.Information, "[ExportToProductionProcess : ProcessExportLinkRow]");

			HashSet<int> exportedWsLinks = new();

			// Only process-and-method and workstation links are supported; any other type throws
			// NotSupportedException.
			switch (linkRow.LNK_TYP.ToInt32(0)) {
				case (int)LinkType.ProcessAndMethod: {
						LinkHelper.RunLinkExport(ExportThreadingManager, linkRow, new FabricationJobExportParameters(_param.Args.MefId, _param.Args.MefName, _param.Args.SelectedNestings));
					}
					break;
				case (int)LinkType.WorkStation: {
						List<int> wsIdList = GetWsIdsForExport(linkRow.LNK_ID.ToInt32(-1));
						List<Link_Row> exportLinkList = new List<Link_Row>();
						// Secondary exports of the workstations are collected only for in-house
						// exports; a subcontractor export runs the primary link alone.
						if (subContractorExport == null) {
							using (IDataReader dr = WsLink_Factory.GetSecondaryExportForWorkstations(wsIdList)) {
								if (dr != null) {
									while (dr.Read()) {
										Link_Row linkRowSecondary = Link_Factory.GetById(dr["LNK_ID"].ToInt32(-1), null).GetFirst();
										exportLinkList.Add(linkRowSecondary);
									}
								}
							}
						}

						var projectExportParams = PrepareProjectExportParameters(wsIdList, subContractorExport);
						bool cam = false;
						IProjectExport selectedExportLink = LinkHelper.GetLinkExport(linkRow) as IProjectExport;
						// CAM files are built when the main export needs them, or when it does not
						// but some secondary export does or cannot be read as a project export.
						if ((selectedExportLink is not null && selectedExportLink.CreateCAM is false)) {
							foreach (Link_Row linkRowSecondary in exportLinkList) {
								if ((LinkHelper.GetLinkExport(linkRowSecondary) as IProjectExport) is not { CreateCAM: false }) {
									cam = true;
									break;
								}
							}
						}
						else {
							cam = true;
						}


						CamBuilder camBuilderMefWorkstation = null;
						if (cam) {
							/* Indique si l'item provient d'un mélange de process spécifiques / process normaux (Gestion des planches à clouer) */
							var isMixedWSType = selectedExportLink is not null ? selectedExportLink.IsMixedWSType : false;
							/* Exclut les planches à clouer dans l'export station de fabrication */
							if (_param.Args.EntireMef) {
								if (subContractorExport is not null) {
									camBuilderMefWorkstation = new CamBuilderMefWorkstation(_param.Args.MefId, wsIdList, isMixedWSType, subContractorExport.SubcontractorID, internalSupplier);
								}
								else {
									camBuilderMefWorkstation = new CamBuilderMefWorkstation(_param.Args.MefId, wsIdList, isMixedWSType, -1, false);
								}
							}
							else {
								camBuilderMefWorkstation = new CamBuilderNestingWorkstation(_param.Args.MefId, _param.Args.SelectedNestings, wsIdList);
							}
							camBuilderMefWorkstation.ProgressChanged += OnCamBuildProgressChanged;
							camBuilderMefWorkstation.Build(false, false);
						}

						LinkHelper.RunLinkExport(ExportThreadingManager, linkRow, projectExportParams);

						// Exports additionnels (secondaire)
						foreach (Link_Row lnk in exportLinkList) {
							if (lnk is not null) {
								LinkHelper.RunLinkExport(ExportThreadingManager, lnk, projectExportParams);
							}
						}

						// The statuses are updated only when the link's folder exists. Otherwise
						// the user sees an error and the method throws after the exports have
						// already run, so the statuses stay unchanged and the CAM handler stays
						// attached.
						if (Directory.Exists(linkRow.LNK_DIR.ToString())) {
							List<int> nestingList = null;
							if (_param.Args.EntireMef) {
								// For a whole-project export the selected nestings win, then the
								// loaded ones. For a partial export null is passed.
								nestingList = (_param.Args.SelectedNestings ?? this.BradavanNestings.Select(nestInf => nestInf.NestingId).ToList());
							}
							/*
							 * Update feedback status
							 */
							exportedWsLinks.UnionWith(FeedbackProcess.UpdateProcessingExport(GetWsIdsForExport(linkRow.LNK_ID.ToInt32(-1)), nestingList, _param.Args.MefId));

							/*
							 * Update bar/nesting status
							 */
							// Indique que les feuilles de maratelage et les bars sont OK
							NestBar_Factory.UpdateNestbarExport(GetWsIdsForExport(linkRow.LNK_ID.ToInt32(-1)), nestingList, _param.Args.MefId);
						}
						else {
							string str = Traduction.TradWord("Le chemin de destination n'existe pas") + "\n" + linkRow.LNK_DIR.ToString();
							ElnoRa.MessageBox.Show(str, linkRow.LNK_NAM.ToString(), SP_Message_Image.Error, MessageBoxButtons.OK);
							throw new DirectoryNotFoundException(linkRow.LNK_NAM.ToString() + "\n" + str);
						}

						if (camBuilderMefWorkstation is not null) {
							camBuilderMefWorkstation.ProgressChanged -= OnCamBuildProgressChanged;
							camBuilderMefWorkstation = null;
						}
					}
					break;
				default:
					throw new NotSupportedException();
			}

			return exportedWsLinks;
		}

		/// <summary>
		/// Imprime les feuilles de maratelage
		/// </summary>
		/// <param name="bradavanWs">Liste des identifiants des stations de travail exportées</param>
		private void PrintNestings(List<int> bradavanWs)
		{
			OnLog(LogEventType.Information, "[ExportToProductionProcess : PrintNestings]");

			List<int> nestingList = GetNestingsToExport();
			if (nestingList != null && nestingList.Count > 0) {

				foreach (int nestingId in nestingList) {
					// Nestings the factory reports as needing no status update are skipped. The
					// job status is updated once after the loop, and only when there were nestings
					// to check.
					if (Nesting_Factory.NestingNeedUpdateStatus(nestingId, bradavanWs) is false) {
						continue;
					}

					OnLog(LogEventType.Information, "Update Nesting to Production [NES_ID] : " + nestingId.ToString());
					Nesting_Factory.UpdateNestingToProduction(nestingId);
				}
				/* Update production fabjob status */
				Fabjob_Factory.UpdateFabjobStatus(_param.Args.MefId);
			}
		}

		/// <summary>
		/// Gestion de l'événement de progression pour la création du build producion
		/// </summary>
		/// <param name="sender">Source de l'événement</param>
		/// <param name="e">Arguments d'états de la progression</param>
		private void OnCamBuildProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) => OnProgressChanged(sender, new ProgressChangedEventArgs(e.ProgressPercentage, null, e.UserState));

		/// <summary>
		/// Construit et imprime les fiches de débit des stations de travail du projet
		/// </summary>
		private void PrintCutSheet()
		{
			Ws_Row wsRow = null;
			int wstId;

			// NbTotal stays 1 while NbProcessed goes up once per printed workstation, so with
			// several workstations the progress goes past the total.
			NbProcessed = 0;
			NbTotal = 1;

			if (this.ExportThreadingManager is not null) {
				this.ExportThreadingManager.SetExportName(Traduction.TradWord("Export des fiches de débit"), false);
			}

			int mefId = this._param.Args.MefId;

			OnLog(LogEventType.Information, "[ExportToProductionProcess : PrintCutSheet]");

			using (IDataReader dataReader = Ws_Factory.GetReaderForWsProcessing(mefId)) {
				if (dataReader is not null) {
					try {
						while (dataReader.Read()) {
							OnProgressChanged(0);

							wstId = dataReader["WST_ID"].ToInt32(-1);
							// The company's workstation table is fetched again on every row read.
							wsRow = Ws_Factory.GetByCpyId(CurrentCompany.ID, true, false, true, false).FindPrimaryKey(new object[] { wstId });

							// Cutting sheets are built and printed only for workstations where
							// WS_CSH_TEMP is 1; the CAM build must finish before the print reads
							// from the CAM path.
							if (wsRow is not null && wsRow.WS_CSH_TEMP.ToInt32(0) == 1) {
								OnLog(LogEventType.Information, "Ecriture des fiches de débits job " + mefId.ToString() + " / ws " + wstId.ToString());
								new CamBuilderPartForMefAndWs(mefId, wstId).Build(false, false);
								NbProcessed++;
								OnProgressChanged(NbProcessed);
								FicheDebit.Print(CamBuilder.GetCamPath(), Param.MefRptCuttingSheet, wsRow.WS_NAM.ToString().Trim());
							}
						}
					}
					finally {
						dataReader.Close();
					}
				}
			}
			OnLog(LogEventType.Information, "[ExportToProductionProcess : PrintCutSheet] Terminé");
		}

		/// <summary>
		/// Determine si les conditions pour lancer le processus sont réunies.
		/// </summary>
		/// <returns>True si existe des feuilles de maratelage ou des passes et méthodes a exporter. Sert a activer ou désactiver le lancement de l'export.</returns>
		private bool MasksToSaveExist()
		{
			OnLog(LogEventType.Information, "[ExportToProductionProcess : MasksToSaveExist]");

			// The run goes on when either nesting sheets or process-and-method links were found,
			// and stops only when neither was.
			if (!this._nestingsFound) {
				if (!this._fabJobExportsFound) {
					OnLog(LogEventType.Information, "Masques à sauver non trouvés");
					return false;
				}
			}
			OnLog(LogEventType.Information, "Masques à sauver trouvés");
			return true;
		}

		/// <summary>
		/// Retourne le lien associé à l'identifiant passé en argument
		/// </summary>
		/// <param name="lnkId">Identifiant du lien</param>
		/// <returns>Première occurence de lien trouvé pour l'identifiant passé en argument</returns>
		private Link_Row GetLinkById(int lnkId)
		{
			Link_Row linkRow = null;

			if (this._linkTable is not null && this._linkTable.Count > 0) {
				// Links loaded for the company are searched first, workstation links before
				// process-and-method links. The fallback reads the link by id with no type or
				// company filter.
				linkRow = Array.Find(this.ProjectExportLinks, lnkRow => lnkRow.LNK_ID.ToInt32(0) == lnkId)
					?? Array.Find(this.FabricationJobExportLinks, lnkRow => lnkRow.LNK_ID.ToInt32(0) == lnkId);
			}

			if (linkRow is null) {
				/* Fallback sur liens sans filtres */
				linkRow = Link_Factory.GetById(lnkId).GetFirst();
			}

			return linkRow;
		}

		/// <summary>
		/// Prepare les paramètres d'export projet (fichiers maratelage, nesting primaire, station de travail ... )
		/// </summary>
		/// <param name="wsIdList">Liste des identifants des stations de travail concernées</param>
		/// <param name="subContractorExport">Informations d'export de sous traitance</param>
		/// <returns>Les paramètres d'export projet</returns>
		private ProjectExportParameters PrepareProjectExportParameters(List<int> wsIdList = null, SubContractorExport subContractorExport = null)
		{
			ProjectExportParameters projectExportParameters = new ProjectExportParameters();
			projectExportParameters.WsIdList = wsIdList;

			projectExportParameters.MefId = _param.Args.MefId;

			projectExportParameters.MefName = _param.Args.MefName;

			if (subContractorExport is not null) {
				projectExportParameters.SubContractorId = subContractorExport.SubcontractorID;
				projectExportParameters.SubContractorName = subContractorExport.SubcontractorName;
			}
			else {
				projectExportParameters.SubContractorId = -1;
			}
			/* Maratelages selection */
			if (!_param.Args.EntireMef && subContractorExport is not null) {
				_param.Args.EntireMef = true;
			}

			if (_param.Args.EntireMef) {
				projectExportParameters.NestingIdList = null;
			}
			else {
				projectExportParameters.NestingIdList = _param.Args.SelectedNestings;

				/* Ne garde que les feuilles de maratelage exportées avec la station de travail sélectionnée */
				if (wsIdList is not null && wsIdList.Count == 1 && this.DicWsNestingExports is not null && this.DicWsNestingExports.ContainsKey(wsIdList[0])) {
					projectExportParameters.NestingIdList = new List<int>();

					foreach (int nestingId in _param.Args.SelectedNestings) {
						if (DicWsNestingExports[wsIdList[0]].Contains(nestingId)) {
							projectExportParameters.NestingIdList.Add(nestingId);
						}
					}
				}
			}

			return projectExportParameters;
		}

		/// <summary>
		/// Prépare les filtres de pièces des stations de travail sous-traitées
		/// </summary>
		private void ExportSubContractParts()
		{
			List<int> bradavanSubContractingCpyId = null;
			ContractElement project = null;
			ContractElement contract = null;
			HashSet<ProcCopiePartFilter> bradavanPartFilter = null;
			int previousProjectId = -1;
			DataTable partInfoTable;

			// Only subcontracting company ids above 0 count; with none, nothing is prepared. Part
			// rows are grouped by project, so the filter set is flushed each time the project id
			// changes and once more at the end.
			if (_param.Args.ExportSubContractInfo is not null && _param.Args.ExportSubContractInfo.WsConInfoList?.Count > 0) {
				bradavanSubContractingCpyId = _param.Args.ExportSubContractInfo.WsConInfoList
					.Where(inf => inf.SubContractingCpyId > 0)
					.Select(inf => inf.SubContractingCpyId)
					.Distinct()
					.ToList();

				if (bradavanSubContractingCpyId.Count <= 0) {
					return;
				}

				partInfoTable = Processing_Factory.GetPartInfoFromWsSubContractor(_param.Args.MefId);

				if (partInfoTable is not null && partInfoTable.Rows.Count > 0) {
					string comment = _param.Args.ExportSubContractInfo.Comment;

					foreach (DataRow partRow in partInfoTable.Rows) {
						int projectId = partRow[""].ToInt32(0);

						if (projectId != previousProjectId) {
							if (bradavanPartFilter is not null) {
								FlushPartFilter();
							}
							previousProjectId = projectId;

							contract = new ContractElement(Level.Contract, partRow[""].ToInt32(0), ProjectGuid.Null, partRow[""].ToTrim());
							project = new ContractElement(Level.Project, projectId, ProjectGuid.Null, partRow[""].ToTrim());
							string projectName = (_param.Args.MefName + "" + project.Name).Left(31);
						}

						if (bradavanPartFilter is null) {
							bradavanPartFilter = new HashSet<ProcCopiePartFilter>();
						}
						bradavanPartFilter.Add(new ProcCopiePartFilter(partRow[""].ToInt32(0), partRow[""].ToInt32(0), partRow[""].ToInt32(0)));
					}

					if (bradavanPartFilter is not null) {
						FlushPartFilter();
					}
				}
			}

			void FlushPartFilter()
			{
				if (project != null && contract != null && bradavanPartFilter != null) {
					foreach (int subContractingCpyId in bradavanSubContractingCpyId) {
					}
				}
				bradavanPartFilter = null;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Implementation de ApplicationProcess.OnRun
		/// </summary>
		/// <param name="param">Paramètres d'export de la production</param>
		protected override void OnRun(RunParam<ExportToProductionArgs, ExportToProductionResult> param)
		{
			HashSet<int> exportedProjectLinks = null;

			// The arguments must be present before anything else, since Initialize and every
			// export step read them through _param.
			if (param.Args is null) {
				throw new ArgumentNullException("ExportParam");
			}

			_param = param;

			OnLog(LogEventType.Information, Text + "-> Run...");
			OnStarted(Traduction.TradWord("Démarrage..."));

			try {
				OnInitializing(Traduction.TradWord(Text));
				Initialize();

				// Workstation exports are used when the production manager module is present;
				// otherwise the process-and-method path runs. The result always carries the found
				// flags, while the exported link set stays null on the process-and-method path or
				// when no export runs.
				if (this.MasksToSaveExist()) {
					if (param.Args.RunExports) {
						if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager)) {
							/* Process validation worstations and update statuses */
							exportedProjectLinks = ExportWorkstationLinks();
						}
						else {
							ExportFabricationJobLinks();
						}
						ExportSubContractParts();
					}
					if (param.Args.PrintShopDrawing) {
						PrintCutSheet();
					}
				}
				/* 
				 * Retourne au worker la liste des liens exportés pour le projet courant (_param.Args.MefId).
				 * Retourne au loader les flags pour l'affichage des messages.
				 */
				_param.Result = new ExportToProductionResult(exportedProjectLinks, this._nestingsFound, this._fabJobExportsFound);

				OnLog(LogEventType.Information, Text + "-> TERMINE !!!");
				OnCompleted(Traduction.TradWord("Terminé"));
			}
			catch (Exception e) {
				OnLog(e, "ExportToProductionProcess.OnRun - " + Text);
				OnAborted(e);
			}
		}

		/// <summary>
		/// Implémentation de ApplicationProcess.Dispose
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			this.BradavanNestings = null;
			_dtRight = null;
			this.DicWsExports = null;
			this.BradavanFabJobExports = null;
			_param = null;
			if (methodInvoker is not null) {
				methodInvoker.Dispose();
				methodInvoker = null;
			}
		}

		/// <summary>
		/// Initialisation des paramètres d'export de la production
		/// </summary>
		/// <param name="force">Indique si on force l'initialisation en shuntant le flag d'initialisation</param>
		public void Initialize(bool force = false)
		{
			base.NbProcessed = 0;
			// A subcontract export skips all loading and only resets the workstation map; callers
			// fill it through LoadWsExports.
			if (!_param.Args.ExportSubContract) {
				// Loading happens once per instance unless force is true. Nestings must be loaded
				// first, because workstation exports are only read when nesting sheets were found
				// and are keyed on them.
				if (!(_bInitializationDone && !force)) {
					base.NbTotal = 1;

					this.BradavanFabJobExports = new List<LinkInfo>();
					this.BradavanNestings = new List<NestingInfo>();
					this.DicWsExports = new Dictionary<int, List<LinkInfo>>();

					OnLog(LogEventType.Information, "[ExportToProductionProcess : Initialize]");

					if (_param.Args.NestingTable is null) {
						_param.Args.NestingTable = Nesting_Factory.GetByMefId(_param.Args.MefId);
					}

					if (_param.Args.NestdetTable is null) {
						_param.Args.NestdetTable = Nestdet_Factory.GetByMefIdWithOtherFields(CurrentCompany.ID, _param.Args.MefId, null);
					}

					/* Liste des groupes de stations de travail sur lesquelles l'utilisateur est autorisé à exporter */
					if (ValvoNia.Base.CurrentUser.IsAdministrator is false
						&& ValvoNia.Base.CurrentUser.IsUserSelbeRel is false)
						_dtRight = Site_Usergroup_Factory.GetRightForUser(CurrentCompany.ID, CurrentUser.ID);
					else
						_dtRight = null;

					this.LoadNestingsExports();
					if (this._nestingsFound) {
						/* Récupération des exports primaires */
						this.LoadWsExports();
					}

					this.LoadFabJobExports();

					base.NbProcessed = 1;
					base.OnProgressChanged(-1);
					_bInitializationDone = true;
				}
			}
			else {
				this.DicWsExports = new Dictionary<int, List<LinkInfo>>();
			}
			base.NbProcessed = 0;
		}

		/// <summary>
		/// Récupère l'ensemble des stations de travail exportables pour un lien donné
		/// </summary>
		/// <param name="lnkId">Identifiant du lien</param>
		/// <returns>Liste des identifiants des stations de travails exportables pour lien donné</returns>
		public List<int> GetWsIdsForExport(int lnkId)
		{
			OnLog(LogEventType.Information, "[ExportToProductionProcess : GetWsIdsForExport]");

			HashSet<int> wsIdList = new HashSet<int>();

			/* Stations de travail avec exports primaires */
			if (this.DicWsExports is not null && this.DicWsExports.Count > 0) {
				foreach (var kv in DicWsExports) {
					// A workstation is returned when any of its export entries has this link id;
					// duplicates are removed by the set.
					if (kv.Value.Exists(lnkInf => lnkInf.LinkId == lnkId)) {
						wsIdList.Add(kv.Key);
					}
				}
			}
			OnLog(LogEventType.Information, "[ExportToProductionProcess : (END)GetWsIdsForExport]");
			return wsIdList.ToList();
		}
		#endregion

		#region IExportThreadingManager implementation
		public bool CancellationPending => Cancel;

		public bool CanLog => LogEnabled;

		/// <summary>
		/// The control is created on first access, on whichever thread reads it, and is disposed in
		/// Dispose.
		/// </summary>
		public Control Control
		{
			get
			{
				if (methodInvoker == null) {
					methodInvoker = new Control();
				}
				return methodInvoker;
			}
		}

		public bool LogEnabled { get => _logEnabled; set => _logEnabled = value; }

		public bool WorkerReportsProgress => true;

		public void AddLogMessage(string message) => OnLog(LogEventType.Success, message);

		public void AddLogMessage(Exception exception) => OnLog(exception);

		/// <summary>
		/// The delegate is called straight away on the current thread, not marshalled to the UI
		/// thread.
		/// </summary>
		public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
		{
			if (methodInvoker is not null) {
				methodInvoker();
			}
		}

		public void ReportProgress(int percentProgress) => OnProgressChanged(percentProgress);

		public void SetExportName(string exportName, bool reportProgress)
		{
			// Do nothing
		}

		public void ShowLog(bool autoclose)
		{
		}

		#endregion
	}
}
