namespace Jalvavel.Processes.Plm.Import
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.ComponentModel;
	using ElnoRa.Graphics;
	using ValvoNia.Base;
	using ValvoNia.Base.Tools;
	using ValvoNia.Base.Collections;
	using ValvoNia.Base.Data;
	using ValvoNia.Base.Enums;
	using ValvoNia.Cad;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Services.Cad;
	using NormeLin;
	using NormeLin.Base;
	using NormeLin.Base.Project;
	using NormeLin.Plm;
	using NormeLin.Base.Tooling;
	using NormeLin.Plm.Assembly;
	using NormeLin.Plm.Analysis;
	using NormeLin.Plm.FlatStd;
	using NormeLin.Plm.Import.Bridador_Project;
	using Jalvavel.Processes.Base;
	using Jalvavel.Processes.Plm.Import.Objects;
	using Jalvavel.Processes.Plm.NotchTool;
	using Jalvavel.Processes.Plm.NotchTool.Macros;
	using Jalvavel.Processes.Plm.ProductionTree.Serialization;

	#region Class ImportFillingManager
	public class ImportFillingManager
	{
		#region Attributes

		public bool DrawingDispatching { get { return drawingDispatching; } }

		private bool drawingDispatching = false;

		public bool DrillChecking { get { return drillChecking; } }

		private bool drillChecking = false;

		public double DrillCheckingGap { get; set; }

		public ValvoNia.Base.Tools.Encoder Encoder { get; set; }

		/// <summary>
		/// Starts empty, which turns project conversion off until rows are loaded.
		/// </summary>
		public ValvoNia.Base.Collections.SortableBindingList<Jalvavel.Processes.Plm.Import.Objects.Conversion> BradavanProjectConversion { get; set; } = new ValvoNia.Base.Collections.SortableBindingList<Jalvavel.Processes.Plm.Import.Objects.Conversion>();

		public NormeLin.Plm.FlatStd.FlatStd_Table FlatStdTable { get; set; }

		public ValvoNia.Cad.Cam.FlatStdConverter FlatStdConverter { get; set; }

		public NormeLin.Base.Tooling.Tooling_Table ToolingTable { get; set; }

		public NormeLin.Plm.Import.Bridador_Project.Bridador_Project_Table BridadorProjectTable { get; set; }

		public List<Jalvavel.Processes.Plm.Import.Objects.Material_Import> BradavanMaterial { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Material_Type_Import> BradavanMaterialType { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Treatment_Import> BradavanTreatment { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Painting_Import> BradavanPainting { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Profile_Import> BradavanProfile { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Project_Import> BradavanProject { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Tooling_Import> BradavanTooling { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Customer_Import> BradavanCustomer { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Product_Import> BradavanProduct { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Phase_Import> BradavanPhase { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Job_Import> BradavanJob { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.JobDet_Import> BradavanJobDet { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Address_Import> BradavanAddresses { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Typology_Import> BradavanTypologies { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Category_Import> BradavanCategories { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Category_Import> BradavanAssCategories { get; set; }
		public List<Jalvavel.Processes.Plm.Import.Objects.Employee_Import> BradavanEmployees { get; set; }
		/// <summary>
		/// Starts empty so profile names without a shape can be added without a null check.
		/// </summary>
		public List<string> BradavanProfileSansShape { get; set; } = new List<string>();

		/// <summary>
		/// numéro de l'import, s'il a 0 ce 'est pas un import mais une importation
		/// </summary>
		public int NoImport { get; set; } = 0;

		public bool Prefixe { get; set; } = false;

		/// <summary>
		/// Chiffre avec lequel sera arrondi tous les montants lors de leur importation dans l'instance actuelle.
		/// </summary>
		public int NbUnitRnd { get; set; } = 2;

		public bool Restitution { get; set; } = false;

		/// <summary>
		/// Indicate if an analysis has to be ran after importing a project.
		/// </summary>
		public bool RunAnalysis { get; set; } = true;
		#endregion

		#region Events

		public event ProgressChangedEventHandler ProgressChanged;
		public event LogMessageAddedEventHandler LogMessageAdded;
		public event DrawingDispatchingEventHandler DrawingDispatchingLoad;
		public event SelectProfileUnitEventHandler SelectProfileUnit;

		#endregion

		#region Constructor

		public ImportFillingManager()
		{
			// The dispatching and drill-checking flags have no setters, so they can only be set
			// through the three-argument constructor.
			this.drawingDispatching = false;

			BradavanMaterial = new List<Jalvavel.Processes.Plm.Import.Objects.Material_Import>();
			BradavanProject = new List<Jalvavel.Processes.Plm.Import.Objects.Project_Import>();
			BradavanTreatment = new List<Jalvavel.Processes.Plm.Import.Objects.Treatment_Import>();
			BradavanCustomer = new List<Jalvavel.Processes.Plm.Import.Objects.Customer_Import>();
			BradavanCategories = new List<Jalvavel.Processes.Plm.Import.Objects.Category_Import>();

			BradavanProduct = new List<Jalvavel.Processes.Plm.Import.Objects.Product_Import>();

			// The phase, job and job detail lists exist only when the phase option is on;
			// otherwise BradavanPhase, BradavanJob and BradavanJobDet stay null and must be checked before use.
			if (ValvoNia.Base.Param.bPhase)
			{
				BradavanPhase = new List<Jalvavel.Processes.Plm.Import.Objects.Phase_Import>();
				BradavanJob = new List<Jalvavel.Processes.Plm.Import.Objects.Job_Import>();
				BradavanJobDet = new List<Jalvavel.Processes.Plm.Import.Objects.JobDet_Import>();
			}

			BradavanMaterialType = new List<Jalvavel.Processes.Plm.Import.Objects.Material_Type_Import>();
			BradavanPainting = new List<Jalvavel.Processes.Plm.Import.Objects.Painting_Import>();
			BradavanAddresses = new List<Jalvavel.Processes.Plm.Import.Objects.Address_Import>();

			BradavanProfile = new List<Jalvavel.Processes.Plm.Import.Objects.Profile_Import>();

			BradavanTypologies = new List<Jalvavel.Processes.Plm.Import.Objects.Typology_Import>();
			BradavanTooling = new List<Jalvavel.Processes.Plm.Import.Objects.Tooling_Import>();
			BradavanAssCategories = new List<Jalvavel.Processes.Plm.Import.Objects.Category_Import>();
			BradavanEmployees = new List<Jalvavel.Processes.Plm.Import.Objects.Employee_Import>();

			// Source text is decoded with the Windows-1252 code page unless a caller assigns
			// another encoder.
			Encoder = new ValvoNia.Base.Tools.ImportEncoder(ValvoNia.Base.Enums.CodePage.Ansi_1252);
		}

		public ImportFillingManager(bool drawingDispatching, bool drillChecking, double drillCheckingGap)
			: this()
		{
			this.drawingDispatching = drawingDispatching;
			this.drillChecking = drillChecking;
			this.DrillCheckingGap = drillCheckingGap;

			// Only this constructor copies the rounding digits from the global parameter; the
			// parameterless one keeps the default of 2.
			this.NbUnitRnd = ValvoNia.Base.Param.UnitRnd;
		}

		#endregion

		#region Event Invoker

		public void ReportProgress(int percentValue)
		{
			// Raise the ProgressChanged event.
			if (ProgressChanged != null)
			{
				// No user state is passed with the percentage; handlers get only the value.
				ProgressChanged(this, new ProgressChangedEventArgs(percentValue, null));
			}
		}

		// event raiser
		public void AddLogMessage(string logMessage)
		{
			if (LogMessageAdded != null)
				LogMessageAdded(this, new LogMessageAddedEventArgs(logMessage));
		}

		// event raiser
		public bool ShowDrawingDispatching(System.Data.DataTable contractProjectTable)
		{
			// The first handler's answer is returned; with no subscriber the dispatch counts as
			// not shown and false is returned.
			if (DrawingDispatchingLoad != null)
				return DrawingDispatchingLoad(this, new DrawingDispatchingEventArgs(contractProjectTable));

			return false;
		}

		public bool ShowProfilAutoUnit(ImportManager.SelectProfileUnitList profileAutoMetricImperial)
		{
			// With no subscriber the profile unit choice is reported as not made and false is
			// returned.
			if (SelectProfileUnit != null)
				return SelectProfileUnit(this, new SelectProfileUnitEventArgs(profileAutoMetricImperial));

			return false;
		}
		#endregion

		
		/// <summary>
		/// Ajoute un projet dans la table bridador_project à partir des informations d'un objet Project_Import
		/// </summary>
		/// <param name="ProjectImp">Objet Project_Import contenant les informations à ajouter</param>
		public void AddBridadorProjectRow(Project_Import ProjectImp)
		{
			// BridadorProjectTable must be assigned before this call; the constructors never create it.
			Bridador_Project_Row bridador_project_Row = new Bridador_Project_Row(BridadorProjectTable.GetTable());

			// With NoImport left at 0 the row is written with BRIDADOR_ID 0.
			bridador_project_Row.BRIDADOR_ID = NoImport;

			bridador_project_Row.COM_NAM = ProjectImp.COM_NAM;
			bridador_project_Row.CPY_ID = CurrentCompany.ID;

			// SetInRow runs after BRIDADOR_ID, COM_NAM and CPY_ID are set, so any of those it writes
			// will override the values above; the flags set below it always keep their own values.
			ProjectImp.SetInRow(bridador_project_Row);

			// Each row added here is flagged as an addition and not as a revision.
			bridador_project_Row.BOO_ADD = 1;

			bridador_project_Row.BOO_REV = 0;

			BridadorProjectTable.NewRow(bridador_project_Row);
		}

		/// <summary>
		/// Opens the file containing the conversion information and returns the informations associated with the given project
		/// </summary>
		/// <param name="sAffaire">sAffaire / Dossier / Commande</param>
		/// <param name="sAffaireSrc">src sAffaire / Dossier / Commande</param>
		/// <param name="sDrawing">Drawing</param>
		/// <param name="sContrat">sContrat</param>
		public void GetProjectConversionInfos(ref string sAffaire, ref string sAffaireSrc, ref string sDrawing, ref string sContrat)
		{
			// An empty conversion list leaves every argument untouched, including a null or empty
			// sAffaireSrc.
			if (BradavanProjectConversion.Count > 0)
			{
				// When no source project code is given, the target code doubles as the source, and
				// the caller's sAffaireSrc is overwritten through the ref parameter even if no
				// conversion row matches.
				if (string.IsNullOrEmpty(sAffaireSrc))
					sAffaireSrc = sAffaire;

				// IndexOf relies on Conversion's own equality, so the lookup matches on the source
				// project code and drawing pair; a new Conversion instance finds a row only if
				// that equality compares those values rather than references.
				int nLine = BradavanProjectConversion.IndexOf(new Conversion(sAffaireSrc, sDrawing));

				// With no match, sAffaire, sDrawing and sContrat keep the values passed in, so
				// callers can always use them afterwards.
				if (nLine >= 0)
				{
					sDrawing = BradavanProjectConversion[nLine].DWG_EQUI;
					sAffaire = BradavanProjectConversion[nLine].COM_EQUI;
					sContrat = BradavanProjectConversion[nLine].CNT_EQUI;
				}
			}
		}

	}
	#endregion
}
