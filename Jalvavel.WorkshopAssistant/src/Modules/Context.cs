using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.Company;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Plm.Api.Service;

namespace Jalvavel.WorkshopAssistant.Modules
{

	//*=========================================================================================*
	/// <summary>
	/// Contexte des modules pour la tablette
	/// </summary>
	//*-----------------------------------------------------------------------------------------*
	public class Context : IWAContext, IContext, IStockValidationContext, IFormContext
	{
		#region Propriétés

		#region Employé

		#region Company

		/// <summary>
		/// Cached company row; it stays null when there is no company or the supplies module is
		/// absent, so the stock flag is looked up again on each read until a row is found.
		/// </summary>
		private Company_Row mCompanyRow;
		private bool mCompanyStockManagement;
		private Company mCompany;
		/// <summary>
		/// Entreprise connectée
		/// </summary>
		public Company Company
		{
			get { return mCompany; }
			set { mCompany = value; }
		}



		#endregion


		#region Employee

		/// <summary>
		/// The employee's Id, badge, name, supervisor flag and mood values are all read from this
		/// one field, so replacing it changes every one of them at once.
		/// </summary>
		private Employee mEmployee;
		/// <summary>
		/// Employé connecté
		/// </summary>
		public Employee Employee
		{
			get { return mEmployee; }
			set { mEmployee = value; }
		}


		/// <summary>
		/// Identifiant de l'employé connecté
		/// </summary>
		public int EmpId
		{
			get
			{
				// -1 means no employee is signed in; the workstation list is still requested with
				// this value when no one is signed in.
				if (Employee == null)
					return -1;
				return Employee.Id;
			}
		}

		#endregion

		#region Badge


		/// <summary>
		/// Badge de l'employé connecté
		/// </summary>
		public string Badge
		{
			get
			{
				// Null means no employee is signed in, while an empty string means the employee
				// has no badge; callers can tell the two apart.
				if (Employee == null)
					return null;
				var badge = Employee.Badge;
				if (badge == null)
					badge = string.Empty;
				return badge;
			}
		}

		#endregion


		#region Nom

		/// <summary>
		/// Nom de l'employé connecté
		/// </summary>
		public string EmpName
		{
			get
			{
				// Same rule as the badge: null when no employee is signed in, empty when the
				// employee has no full name.
				if (Employee == null)
					return null;
				var name = Employee.GetFullName();
				if (name == null)
					name = string.Empty;
				return name;
			}
		}

		#endregion

		/// <summary>
		/// Identifiant de l'entreprise
		/// </summary>
		public int CpyId
		{
			get
			{
				// -1 means no company is set; the workstation table throws in that case instead of
				// querying.
				if (Company == null)
					return -1;
				return Company.Id;
			}
		}


		#region Superviseur


		/// <summary>
		/// Employé superviseur
		/// </summary>
		public bool EmpSuper
		{
			get
			{
				if (Employee == null)
					return false;
				return Employee.IsSupervisor;
			}
		}

		#endregion

		#region Humeur

		/// <summary>
		/// Valeur d'humeur du jour pour l'employé connecté
		/// </summary>
		public int EmpTodayMoodParam => (int) (Employee?.TodayMoodParam).Value;

		/// <summary>
		/// Valeur numérique d'humeur du jour pour l'employé connecté
		/// </summary>
		public int EmpTodayMoodValue => (int) (Employee?.TodayMoodValue).Value;

		#endregion

		#endregion

		#region Form Manager

		private IFormMainManager mFormManager;
		
		/// <summary>
		/// Gestionnaire de fe formulaire
		/// </summary>
		public IFormMainManager FormMainManager
		{
			get { return mFormManager; }
		}
		#endregion

		#region Mode de sélection

		private bool mMenuSelection;
		/// <summary>
		/// Le programme est en mode choix des modules
		/// </summary>
		public bool MenuSelection
		{
			get { return mMenuSelection; }
			set { mMenuSelection = value; }
		}

		#endregion

		#region Poste de travail

		#region Identifiant

		private int mWsId;
		/// <summary>
		/// Identifiant du poste de travail sélectionné (-1 = non sélectionné)
		/// </summary>
		public int WsId
		{
			// Only a real change clears the cached row, so setting the same id again does not
			// force a reload.
			get { return mWsId; }
			set
			{
				if (value != mWsId)
				{
					mWsId = value;
					ResetWsRow();
				}
			}
		}


		#endregion


		#region Mode CNC

		private bool mCncMode;
		/// <summary>
		/// Mode CNC activé
		/// </summary>
		public bool CncMode
		{
			get { return mCncMode; }
			set { mCncMode = value; }
		}

		#endregion

		#region Ligne

		private Ws_Row mWsRow;
		/// <summary>
		/// Data row du poste de travail courant
		/// </summary>
		public Ws_Row WsRow
		{
			get
			{
				// An id of zero or below never loads a row; a row cached earlier is still returned
				// until ResetWsRow or a change of WsId clears it.
				if (mWsId > 0)
				{
					if (mWsRow == null)
						mWsRow = Ws_Factory.GetById(mWsId).GetFirst();
				}
				return mWsRow;
			}
		}
		#endregion


		#region Flag Stock

		/// <summary>
		/// Gestion des stock en activé pour l'entreprise de l'employé actif
		/// </summary>
		public bool CompanyStockManagement
		{
			get
			{
				// Once the row is loaded, the flag is frozen for the life of this context; a later
				// change of Company does not reload it.
				if (mCompanyRow == null)
				{
					if ((Company != null) && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.SuppliesManagement))
					{

						mCompanyRow = Company_Factory.GetById(Company.Id).GetFirst();
						if (mCompanyRow != null)
						{
							// Only a column value of exactly 1 turns stock management on; any
							// other value, or one that cannot be converted, falls back to 0, which
							// means off.
							mCompanyStockManagement = mCompanyRow.CPY_STOCK_MANAGEMENT.ToInt32(0) == 1;
						}
					}
				}
				return mCompanyStockManagement;
			}
		}
		#endregion
		
		#region Liste des ws sélectionnable

		private WorkstationList mSelectableWorkstations;
		/// <summary>
		/// Liste des data row de poste sélectionnable
		/// </summary>
		public WorkstationList SelectableWorkstations
		{
			get
			{
				// Built once with the employee and company ids current at the first read; a later
				// sign-in does not rebuild it.
				if (mSelectableWorkstations == null)
				{
					var service = new WorkstationService();
					mSelectableWorkstations = service.GetSelectableWorkstationList(EmpId, CpyId, true, false, false, false);
				}

				return mSelectableWorkstations;
			}
		}

		#endregion

		#region WsTable
		private Ws_Table mWsTable;

		/// <summary>
		/// Liste des postes de travail
		/// </summary>
		public Ws_Table WsTable
		{
			get
			{
				if (mWsTable == null)
				{
					// Cached on the first read; a later change of company does not reload it.
					if (CpyId > 0)
						mWsTable = Ws_Factory.GetByCpyId(CpyId, false, false, false,
							false);
					else
						throw new ArgumentOutOfRangeException(nameof(WsRow));
				}
				return mWsTable;
			}
		}
		#endregion

		#region Usiness (unité de mesure)

		private Unite mUnit;
		/// <summary>
		/// Unité de mesure utilisée pour les remontés de fabrication et les saisies d'usinage
		/// </summary>
		public Unite Unit
		{
			get { return mUnit; }
			internal set { mUnit = value; }
		}

		#endregion

		#endregion

		#endregion

		#region Constructeur

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="parentFormManager">Gestionnaire du formulaire principal</param>
		public Context(IFormMainManager parentFormManager)
		{
			if (parentFormManager == null)
				throw new ArgumentNullException(nameof(parentFormManager));
			mFormManager = parentFormManager;
			// The unit comes from the local settings once, at construction; later setting changes
			// need the internal setter.
			Unit = (Unite)Variables.LocalSettings.ProductionFeedbackOptions.Unit;
		}

		#endregion

		#region IWAContext

		#region IContext

		#region Login

		/// <summary>
		/// Login de l'opérateur pour le service de veille de simulation
		/// </summary>
		public string Login
		{
			// The badge doubles as the login; it is null when no employee is signed in.
			get { return this.Badge; }
		}

		/// <summary>
		/// Pwd de l'opérateur pour le service de veille de simulation
		/// </summary>
		public string Password
		{
			get { return null; }
		}

		/// <summary>
		/// Domaine pour le service de veille de simulation
		/// </summary>
		public string Domain
		{
			get { return null; }
		}


		/// <summary>
		/// Met à jour le contexte courant, le contexte sera construit si nécessaire
		/// </summary>
		/// <param name="host">le Host associé</param>
		/// <param name="port">le port associé</param>
		/// <param name="userName">le user name associé</param>
		/// <param name="passWord">le mot de passe associé</param>
		void IContext.UpdateContext(string host, string userName, int port, string passWord)
		{
			// This context is never rebuilt from connection details; its state comes from the
			// tablet session.
			throw new NotSupportedException();
		}


		#endregion

		#endregion
		#region Methods

		/// <summary>
		/// Réinitialise le ws row actuel (force le reload du poste de travail)
		/// </summary>
		public void ResetWsRow()
		{
			mWsRow = null;
		}
		#endregion

		#endregion

		#region tools

		#region not found


		
		/// <summary>
		/// Gestion de l'affichage de l'écran not found
		/// </summary>
		/// <param name="trackingId">Id de tracking pour le RabbitMQ</param>
		/// <param name="nestingFeedbackInfo">Feedback de fabrication associé</param>
		public void ShowNotFoundWarning(string trackingId, INestingFeedbackInfo nestingFeedbackInfo)
		{
			using (var formStockRefSumm = new FormStockRefSummManager(this))
			{
				// A feedback that is not this row type reaches the form as null.
				formStockRefSumm.ViewFbkRow = nestingFeedbackInfo as View_Feedback_Man.View_Feedback_Man_Row;
				formStockRefSumm.TrackId = trackingId;
				formStockRefSumm.BadStockInfo = null;
				// With no stock info, this screen always reports the error as BadStep.
				formStockRefSumm.BadCheckResult = ValidationError.BadStep;
				formStockRefSumm.Load();
				formStockRefSumm.ShowModal();
			}
		}

		
		/// <summary>
		/// Gestion de l'affichage de l'écran de gestion de stock
		/// </summary>
		/// <param name="trackingId">Id de tracking pour le RabbitMQ</param>
		/// <param name="nestingFeedbackInfo">Feedback de fabrication associé</param>
		/// <param name="badStockInfo">informations du stock utilisé</param>
		/// <param name="validationError">Code d'erreur</param>
		public DialogResult ShowValidationError(string trackingId, INestingFeedbackInfo nestingFeedbackInfo, StockInfo badStockInfo, ValidationError validationError)
		{
			DialogResult res;
			using (var formStockRefSumm = new FormStockRefSummManager(this))
			{
				// Same setup as the not-found screen, except that the caller's stock info and
				// error code are passed through and the dialog result is returned.
				formStockRefSumm.ViewFbkRow = nestingFeedbackInfo as View_Feedback_Man.View_Feedback_Man_Row;
				formStockRefSumm.TrackId = trackingId;
				formStockRefSumm.BadStockInfo = badStockInfo;
				formStockRefSumm.BadCheckResult = validationError;
				formStockRefSumm.Load();
				res = formStockRefSumm.ShowModal();
			}
			return res;
		}
		#endregion
		
		#endregion

	}
}
