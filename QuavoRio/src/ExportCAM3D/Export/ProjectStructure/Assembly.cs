using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using QuavoRio.Api.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cam3DLotting = ValvoNia.Cad.Cam3D.Lotting;
using Cam3DProjectStructure = ValvoNia.Cad.Cam3D.ProjectStructure;
using Math = System.Math;

namespace QuavoRio.ExportCAM3D.Export.ProjectStructure
{
	/// <summary>
	/// Assemblage.
	/// </summary>
	public class Assembly : ExportCAM3DBase
	{
		#region ATTRIBUTES

		/// <summary>
		/// Assemblage cam3D associé.
		/// </summary>
		private Cam3DProjectStructure.Assembly assembly;

		#region SUR EXPORTFILE
		/// <summary>
		/// Assemblage cam3D normalisé associé.
		/// </summary>
		public Cam3DProjectStructure.Assembly AssemblyCam3d { get { return assembly; } }

		/// <summary>
		/// LA pièce principale de l'assemblage.
		/// </summary>
		private Part mainPart;
		public Part MainPart { get { return mainPart; } set { mainPart = value; } }

		#endregion SUR EXPORTFILE

		/// <summary>
		/// Assemblage Api associé.
		/// </summary>
		private QuavoRio.Api.Model.IAssembly iAssembly;
		public QuavoRio.Api.Model.IAssembly IAssembly { get { return iAssembly; } }

		/// <summary>
		/// Ligne du log d'export correspondante.
		/// </summary>
		private ExportLogAssemblyRow assRow;
		internal ExportLogAssemblyRow AssRow { get { return assRow; } set { assRow = value; } }

		/// <summary>
		/// Id de l'assemblage.
		/// </summary>
		private int assId;
		public int AssId { get { return assId; } set { assId = value; } }

		private bool isAssError;
		public bool IsAssError { get { return isAssError; } set { isAssError = value; } }

		/// <summary>
		/// Nom de l'assemblage.
		/// </summary>
		public string Name { get { return assembly.Number; } set { assembly.Number = Encoding.ToUnicode(value); } }

		/// <summary>
		/// Guid de l'assemblage.
		/// </summary>
		public string Guid { get { return assembly.Name; } set { assembly.Name = value; } }

		private double width;
		/// <summary>
		/// Largeur de l'assemblage.
		/// </summary>
		public double Width { get { return width; } }

		private double length;
		/// <summary>
		/// Longueur (profondeur?).
		/// </summary>
		public double Length { get { return length; } }

		private double depth;
		/// <summary>
		/// Profondeur (hauteur?).
		/// </summary>
		public double Depth { get { return depth; } }

		/// <summary>
		/// Commentaire de l'assemblage.
		/// </summary>
		public string AssComment { get { return assembly.Comment1; } set { assembly.Comment1 = Encoding.ToUnicode(value); } }

		/// <summary>
		/// Temps de traitement de l'assemblage.
		/// </summary>
		public TimeSpan AssTreatmentTime { get; set; }

		/// <summary>
		/// Phase associée à l'assemblage.
		/// </summary>
		private IPhase phase;
		public IPhase Phase { get { return phase; } }
		#endregion ATTRIBUTES

		internal Assembly(ExportCAM3D exportCAM3D, int assId) : base(exportCAM3D)
		{
			assembly = new Cam3DProjectStructure.Assembly();
			this.assId = assId;
			assRow = new ExportLogAssemblyRow();
			isAssError = false;
			width = 0;
			length = 0;
			depth = 0;
			AssTreatmentTime = TimeSpan.Zero;
			// Placeholder phase so Phase is not null before InitializeAssembly; it is replaced by
			// the looked-up phase or set to null there.
			phase = (IPhase)ExportCAM3D.Api.CreateNewInstance(typeof(IPhase), new object[0]);
		}

		#region METHODS
		/// <summary>
		/// Récupération de l'assemblage Tekla e à partir de son Id.
		/// </summary>
		public void InitializeAssembly()
		{

			#region ASSEMBLAGE
			QuavoRio.Api.IIdentifier identifier = (QuavoRio.Api.IIdentifier)ExportCAM3D.Api.CreateNewInstance(typeof(QuavoRio.Api.IIdentifier), new object[] { assId });
			IModelObject modelObject = ExportCAM3D.Api.CurrentModel.SelectModelObject(identifier);
			// Wraps the selected Tekla object; InitializeAssembly must run before GetAssembly,
			// which dereferences iAssembly.
			iAssembly = (QuavoRio.Api.Model.IAssembly)ExportCAM3D.Api.CreateInstanceFrom(modelObject.Obj);

			// Phase
			if (ExportCAM3D.AssPhases.Any(a => a.Key == iAssembly.Identifier.ID))
				this.phase = ExportCAM3D.AssPhases.First(b => b.Key == iAssembly.Identifier.ID).Value;
			else
			{
				phase = null;
				string error = Traduction.TradWord("OBJET DE TYPE") + " " + Traduction.TradWord("INCONNU") +
					" (" + iAssembly.Identifier.ID + ") " + Traduction.TradWord("RENCONTRÉ") + " " + Traduction.TradWord("À PLUSIEURS REPRISES");
				// ErrorsLog deduplicates messages so the same text is shown only once per export.
				if (!ExportCAM3D.ErrorsLog.Contains(error))
				{ ExportCAM3D.BgwfApplication.AddLogMessage(error); ExportCAM3D.ErrorsLog.Add(error); }
			}

			#endregion ASSEMBLAGE
		}

		/// <summary>
		/// Retourne l'objet Assembly CAM3D.
		/// </summary>
		/// <param name="assGuids">Guids de tous les assemblages (contient deja les guids des preassembly)</param>
		/// <returns></returns>
		public Cam3DProjectStructure.Assembly GetAssembly(out List<string> assGuids)
		{
			var stopWatch = new Stopwatch();

			assGuids = new List<string>();
			assRow.PhaseName = "AssemblyAssociatedToPhase";
			assRow.AssemblyId = assId;
			ExportCAM3D.LogFile.AddRow(assRow);
			stopWatch.Start();

			// Get du Guid de l'assemblage
			string stringValue = string.Empty;
			iAssembly.GetReportProperty("GUID", ref stringValue);
			// The GUID must be read before the name because Guid is stored in assembly.Name and
			// both feed the log row and the assGuids list.
			Guid = stringValue;

			// Get du nom de l'assemblage.
			GetAssemblyName(iAssembly);
			// assGuids only ever receives this assembly's own GUID here; any pre-assembly GUIDs
			// come from the caller.
			assGuids.Add(Guid);
			assRow.AssemblyName = Name;
			assRow.AssemblyGuid = Guid;

			if (ExportCAM3D.Application.Trace)
			{
				Console.WriteLine("ASSEMBLAGE COURANT : " + Name);
				Console.WriteLine("GUID ASSEMBLAGE COURANT : " + Guid);
				Log.WriteLog(LogEventType.Info, Name, "Assemblage en cours de traitement", "");
				Log.WriteLog(LogEventType.Info, Guid, "Guid de l'assemblage en cours de traitement", "");
			}

			// An empty name stops the export of this assembly; a name containing '*' is still
			// exported but flagged as invalid numbering.
			if (!isNameValid(stopWatch)) { return null; }

			// An assembly that has a parent assembly is a sub-assembly; it is skipped and logged
			// as PreAssembly, and the parent is exported instead.
			if (iAssembly.GetAssembly().Obj != null)
			{
				// On passe sur l'assemblage pré assemblage qui est le parent.
				string error = "L'assemblage parent de " + Traduction.TradWord("L'ASSEMBLAGE") + " " + Name + " " + Traduction.TradWord("EST NULL");
				if (!ExportCAM3D.ErrorsLog.Contains(error))
				{ ExportCAM3D.BgwfApplication.AddLogMessage(error); ExportCAM3D.ErrorsLog.Add(error); }

				assRow.AddProcessTime(stopWatch.Elapsed);
				AssTreatmentTime = stopWatch.Elapsed;

				// On sort la ligne du log d'export en Pré assemblage.
				assRow.Status = AssemblyExportStatus.PreAssembly;
				return null; // Sauter l'assemblage
			}

			// Dimensions de l'assemblage.
			GetAssemblyDimensions(iAssembly);
			// Recherche des composants.
			GetComponentBoudingBox(iAssembly);
			// Must follow GetAssemblyDimensions, because validation here reads the width, length
			// and depth fields it sets; zero dimensions mark the row as Error, yet the assembly is
			// still returned.
			FillCam3dAssembly(iAssembly);

			int lotNumber = -1;
			string productionNotes = string.Empty;

			GetAssemblyLot(iAssembly, out lotNumber, out productionNotes);

			// A lot number of zero or less, including the -1 default when LOT_NUMBER is missing,
			// means the assembly is left out of any lot.
			if (lotNumber > 0)
			{
				Cam3DLotting.Job lot = ExportCAM3D.Converter.ConvertJob(lotNumber, productionNotes);
				if (lot != null)
				{
					// Lots are keyed by name, so several assemblies with the same lot share one
					// Job and each adds its id to the link list.
					if (!ExportCAM3D.Lots.ContainsKey(lot.Name)) { ExportCAM3D.Lots.Add(lot.Name, lot); }
					if (!ExportCAM3D.LotAssemblyIdsLinks.ContainsKey(lot.Name)) { ExportCAM3D.LotAssemblyIdsLinks.Add(lot.Name, new List<int>()); }
					ExportCAM3D.LotAssemblyIdsLinks[lot.Name].Add(assId);
				}
			}

			// Fill asssemblage CAM3D.

			assembly.AssemblyItems.Add(new Cam3DProjectStructure.AssemblyItem());
			// Assumes GetAssemblyPhase ran first and added a drawing; when the phase was null no
			// drawing exists and this index throws, so GetAssemblyPhase must be called before
			// GetAssembly.
			assembly.AssemblyItems[0].AssemblyDrawingId = assembly.Drawings[0].Id;
			assembly.AssemblyItems[0].Order = 0;
			assembly.AssemblyItems[0].Matrix = Matrix.Identity(4);
			assembly.AssemblyItems[0].Guids = new Cam3DProjectStructure.AssemblyGuids();
			assembly.AssemblyItems[0].Guids.Add(new Cam3DProjectStructure.AssemblyGuid());
			assembly.AssemblyItems[0].Guids[0].ExternalGuid = Guid;
			assembly.AssemblyItems[0].Guids[0].ExternalId = iAssembly.Identifier.ID.ToString();
			// Runs after FillCam3dAssembly so configured user attributes override the description
			// and the NOTES_PRODUCTION comment.
			GetAssemblyUserAttributes();

			// Elapsed is read while the stopwatch is still running; the last reading is the total
			// time spent in this method.
			assRow.AddProcessTime(stopWatch.Elapsed);
			AssTreatmentTime = stopWatch.Elapsed;

			return assembly;
		}

		/// <summary>
		/// Ajoute le document de la phase de l'assemblage au projet CAM3D.
		/// </summary>
		/// <param name="cam3d">Objet cam3d du projet.</param>
		/// <param name="project">Projet CAM3D.</param>
		public void GetAssemblyPhase(ValvoNia.Cad.Cam3D.Cam3D cam3d, Project project)
		{
			Cam3DProjectStructure.Drawing drawing = null;
			// Get de la phase de l'assemblage.
			if (phase != null)
			{
				int phaseNumber = phase.PhaseNumber;

				// The log row shows the phase number, replacing the placeholder text set in
				// GetAssembly.
				assRow.PhaseName = phase.PhaseNumber.ToString();

				// Add phase for export base document.
				drawing = new Cam3DProjectStructure.Drawing(phaseNumber.ToString());
				drawing.Description = Encoding.ToUnicode(phase.PhaseName);
				drawing.Quantity = 1;
				drawing.ProjectId = project.Cam3DProject.Id;
				drawing.Designer = Encoding.ToUnicode(project.ProjectInfo.Designer);
				drawing.Comment1 = Encoding.ToUnicode(phase.PhaseComment);
				// A project-level designer overrides the designer taken from the project info.
				if (!string.IsNullOrEmpty(project.Designer))
				{ drawing.Designer = project.Designer; }

				// Assembly user attributes are applied to the phase drawing as well, so the first
				// assembly of a phase to create the drawing sets its description and comments.
				GetDrawingUserAttributes(drawing);
				// Drawings are shared by phase number: if one already exists, the existing
				// instance is reused so that its Id is referenced instead of the new object's.
				if (!cam3d.ProjectStructure.Drawings.Contains(drawing))
				{ cam3d.ProjectStructure.Drawings.Add(drawing); }
				else { drawing = cam3d.ProjectStructure.Drawings.FindByName(drawing.Name); }

				// Each assembly references exactly one drawing, at index 0, with quantity 1.
				assembly.Drawings.Add(new Cam3DProjectStructure.AssemblyDrawing());
				assembly.Drawings[0].DrawingId = drawing.Id;
				assembly.Drawings[0].Quantity = 1;
			}
		}
		#region PRIVATE

		/// <summary>
		/// Set assemblage name from model.
		/// </summary>
		/// <param name="iAssembly">Assembly.</param>
		private void GetAssemblyName(IAssembly iAssembly)
		{
			string stringValue = string.Empty;

			if (assembly != null)
			{
				ArrayList names = new ArrayList();
				Hashtable assReports = new Hashtable();

				names.Add("ASSEMBLY_POS");
				iAssembly.GetStringReportProperties(names, ref assReports);

				// If ASSEMBLY_POS is missing or empty, Name keeps its previous value, which is
				// empty for a new assembly and then fails isNameValid.
				if (assReports.ContainsKey("ASSEMBLY_POS"))
				{
					stringValue = assReports["ASSEMBLY_POS"].ToString();
					if (!string.IsNullOrEmpty(stringValue))
						Name = Encoding.ToUnicode(stringValue);
				}
			}
		}

		private bool isNameValid(Stopwatch stopwatch)
		{

			if (string.IsNullOrEmpty(Name))
			{
				string error = Traduction.TradWord("LE NOM DE L'ASSEMBLAGE") + " " + assId + " " + Traduction.TradWord("EST NULL");
				if (!ExportCAM3D.ErrorsLog.Contains(error))
				{ ExportCAM3D.BgwfApplication.AddLogMessage(error); ExportCAM3D.ErrorsLog.Add(error); }

				assRow.AddProcessTime(stopwatch.Elapsed);
				AssTreatmentTime = stopwatch.Elapsed;
				assRow.Status = AssemblyExportStatus.InvalidName;
				// Error overwrites InvalidName straight away, so only Error remains in the log
				// row.
				assRow.Status = AssemblyExportStatus.Error;
				isAssError = true;
				return false;
			}

			// A '*' in the position number is reported once per number through InvalidNumberAss,
			// while every assembly carrying it still gets the status and a '#' in its error text.
			if (Name.Contains("*"))
			{
				if (!ExportCAM3D.InvalidNumberAss.Contains(assembly.Number))
				{
					string error = Traduction.TradWord("LE NOM DE L'ASSEMBLAGE") + " " + Name + " " + Traduction.TradWord("N'EST PAS VALIDE");
					if (!ExportCAM3D.ErrorsLog.Contains(error))
					{ ExportCAM3D.BgwfApplication.AddLogMessage(error); ExportCAM3D.ErrorsLog.Add(error); }

					ExportCAM3D.InvalidNumberAss.Add(assembly.Number);
				}

				assRow.Status = AssemblyExportStatus.InvalidNumbering;
				// Appends rather than assigns, so each call adds one '#' to whatever error text
				// the row already holds.
				assRow.Error += "#";
			}

			return true;
		}
		/// <summary>
		/// Set and verify assemblage properties from model to CAM3D assembly.
		/// </summary>
		/// <param name="iAssembly">Assembly.</param>
		private Cam3DProjectStructure.Assembly FillCam3dAssembly(IAssembly iAssembly)
		{ // Vérifier que le nom de l'objet est valide.
			if (Guid == null || Name == null) { return null; }
			assembly.Description = Encoding.ToUnicode(iAssembly.Name);
			#region DIMENSIONS

			if (isDimensionsValid())
			{
				assembly.Width = width;
				assembly.Length = length;
				assembly.Depth = depth;
			}

			#endregion DIMENSIONS

			#region REMARQUE
			// Get de la remarque contenue dans les commentaires (userProperty).
			string strRemark = string.Empty;
			if (iAssembly.GetUserProperty("NOTES_PRODUCTION", ref strRemark))
			{ AssComment = Encoding.ToUnicode(strRemark); }

			#endregion REMARQUE

			return assembly;
		}

		/// <summary>
		/// Set and verify dimensions from model and calculate length, width and depth of CAM3D assembly.
		/// </summary>
		/// <param name="iAssembly">Assembly.</param>
		/// <param name="precision">Precision in mm.</param>
		private void GetAssemblyDimensions(IAssembly iAssembly, double precision = 0.000001)
		{
			width = 0;
			length = 0;
			depth = 0;

			// Each dimension stays 0 when its report property cannot be read, and
			// isDimensionsValid then reports it.
			if (iAssembly.GetReportProperty("CAST_UNIT_WIDTH", ref width))
				width = Math.Round(width / precision) * precision;

			if (iAssembly.GetReportProperty("CAST_UNIT_LENGTH", ref length))
				length = Math.Round(length / precision) * precision;

			if (iAssembly.GetReportProperty("CAST_UNIT_HEIGHT", ref depth))
				depth = Math.Round(depth / precision) * precision;
		}

		private bool isDimensionsValid()
		{
			#region LES DIMENSIONS DE L'ASSEMBLAGE

			List<string> errorDim = new List<string>();
			// The same 0.000001 tolerance as the default rounding precision is used, so a value
			// rounded to zero always counts as missing.
			if (Math.Abs(length) < 0.000001)
				errorDim.Add("Longueur");
			if (Math.Abs(width) < 0.000001)
				errorDim.Add("Largeur");
			if (Math.Abs(depth) < 0.000001)
				errorDim.Add("Epaisseur");

			if (errorDim.Count > 0)
			{
				// One missing dimension gives the singular message and several give the plural,
				// for example "Longueur, Largeur".
				assRow.Error = errorDim.Count > 1 ? "LES ATTRIBUTS DE L'" + " " + string.Join(", ", errorDim) + " " + "SONT NULS" : "L'ATTRIBUT DE LA" + ' ' + string.Join(", ", errorDim) + ' ' + "EST NULL";
				assRow.Status = AssemblyExportStatus.Error;
				isAssError = true;

				return false;
			}

			#endregion LES DIMENSIONS DE L'ASSEMBLAGE

			return true;
		}

		/// <summary>
		/// Get and verify BoundingBox of an IModelObject.
		/// </summary>
		/// <param name="modelObject">Model object.</param>
		/// <returns>Return the bounding box.</returns>
		private BoundingBox3D GetComponentBoudingBox(IModelObject modelObject)
		{
			BoundingBox3D bdx = new BoundingBox3D();
			if (modelObject != null)
			{
				// Get bounding box de l'assemblage. On applique le max et le min.
				// Pas possible d'utiliser les Tekla boundingbox car ils ne prennent pas en compte les éléments couchés.
				double left = 0;
				double bottom = 0;
				double behind = 0;
				double right = 0;
				double top = 0;
				double front = 0;

				// Get left point.
				if (modelObject.GetReportProperty("CAST_UNIT_BOTTOM_X", ref left))
				{
					// Get bottom point.
					if (modelObject.GetReportProperty("CAST_UNIT_BOTTOM_Y", ref bottom))
					{
						// Get behind point.
						if (modelObject.GetReportProperty("CAST_UNIT_BOTTOM_Z", ref behind))
						{
							// Get right point.
							if (modelObject.GetReportProperty("CAST_UNIT_TOP_X", ref right))
							{
								// Get top point.
								if (modelObject.GetReportProperty("CAST_UNIT_TOP_Y", ref top))
								{
									// Get front point.
									if (modelObject.GetReportProperty("CAST_UNIT_TOP_Z", ref front))
									{
										// Argument order here is left, behind, top, bottom, right,
										// front, not the order in which the values are read.
										bdx = new BoundingBox3D(left, behind, top, bottom, right, front);
									}
								}
							}
						}
					}
				}
			}
			return bdx;
		}

		/// <summary>
		/// Récupération du numéro de lot de l'assemblage.
		/// </summary>
		/// <param name="iAssembly">Assemblage tekla.</param>
		/// <param name="lotNumber">Numéro de lot.</param>
		/// <param name="productionNotes">Notes de production.</param>
		private void GetAssemblyLot(IAssembly iAssembly, out int lotNumber, out string productionNotes)
		{
			// Numero de lot par assemblage.
			lotNumber = -1;
			productionNotes = string.Empty;

			if (iAssembly == null)
				return;

			Dictionary<string, object> assemblyReport = new Dictionary<string, object>();

			ArrayList names = new ArrayList();
			Hashtable assReports = new Hashtable();

			// Récupération des notes de production.
			names.Clear();
			assReports.Clear();
			names.Add("NOTES_PRODUCTION");
			// Notes are read through the string report properties and the lot through the integer
			// ones, so the two are fetched in separate calls.
			iAssembly.GetStringReportProperties(names, ref assReports);

			if (assReports.Count > 0)
			{
				foreach (string key in assReports.Keys)
					assemblyReport.Add(key, assReports[key]);
			}

			// Récupération du lot.
			names.Clear();
			assReports.Clear();
			names.Add("LOT_NUMBER");
			iAssembly.GetIntegerReportProperties(names, ref assReports);

			if (assReports.Count > 0)
			{
				foreach (string key in assReports.Keys)
					assemblyReport.Add(key, assReports[key]);
			}

			if (assemblyReport.ContainsKey("LOT_NUMBER")) { lotNumber = Convert.ToInt32(assemblyReport["LOT_NUMBER"]); }

			// Production notes are kept only when the assembly belongs to a lot.
			if (lotNumber > 0)
			{ if (assemblyReport.ContainsKey("NOTES_PRODUCTION")) { productionNotes = assemblyReport["NOTES_PRODUCTION"].ToString(); } }

			if (!string.IsNullOrEmpty(productionNotes)) productionNotes = Encoding.ToUnicode(productionNotes);
		}

		private void GetAssemblyUserAttributes()
		{
			if (assembly != null)
			{ // Vérifier que le nom de l'objet est valide.
				if (iAssembly != null)
				{
					var atts = ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties;
					if (atts != null && atts.Count > 0)
					{
						// Only settings mapped to the Assembly entity are applied; a setting with
						// no UDA name, or whose report and user property are both empty, leaves
						// the field unchanged.
						var readValues = atts.Where(att => att.PlmEntity.Value == PlmEntity.Assembly).ToList();
						if (readValues != null && readValues.Count > 0)
						{
							string strValue;
							foreach (var value in readValues)
							{
								string udaName = ExportCAM3D.Application.Settings.UserOptions.TryGetUDA(value.PlmEntity.Value, value.PlmProperty.Value);
								if (!string.IsNullOrEmpty(udaName))
								{
									strValue = string.Empty;
									iAssembly.GetReportProperty(udaName, ref strValue);

									// The report property is read first, and the user property of
									// the same name is only a fallback when the report value is
									// empty.
									if (string.IsNullOrEmpty(strValue))
										iAssembly.GetUserProperty(udaName, ref strValue);

									if (!string.IsNullOrEmpty(strValue))
									{
										switch (value.PlmProperty.Value)
										{
											case PlmProperty.Description:
												assembly.Description = Encoding.ToUnicode(strValue);
												break;
											case PlmProperty.Comment1:
												assembly.Comment1 = Encoding.ToUnicode(strValue);
												break;
											case PlmProperty.Comment2:
												assembly.Comment2 = Encoding.ToUnicode(strValue);
												break;
											case PlmProperty.Comment3:
												assembly.Comment3 = Encoding.ToUnicode(strValue);
												break;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		private void GetDrawingUserAttributes(Cam3DProjectStructure.Drawing drawing)
		{
			if (drawing != null)
			{ // Vérifier que le nom de l'objet est valide.
				if (assembly != null)
				{
					if (iAssembly != null)
					{
						var atts = ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties;
						if (atts != null && atts.Count > 0)
						{
							// The same Assembly-entity attributes are used as in
							// GetAssemblyUserAttributes, but here they are written to the phase
							// drawing.
							var readValues = atts.Where(att => att.PlmEntity.Value == PlmEntity.Assembly).ToList();
							if (readValues != null && readValues.Count > 0)
							{
								string strValue;
								foreach (var value in readValues)
								{
									string udaName = ExportCAM3D.Application.Settings.UserOptions.TryGetUDA(value.PlmEntity.Value, value.PlmProperty.Value);
									if (!string.IsNullOrEmpty(udaName))
									{
										strValue = string.Empty;
										iAssembly.GetReportProperty(udaName, ref strValue);
										
										if (string.IsNullOrEmpty(strValue))
											iAssembly.GetUserProperty(udaName, ref strValue);

										if (!string.IsNullOrEmpty(strValue))
										{
											switch (value.PlmProperty.Value)
											{
												case PlmProperty.Description:
													drawing.Description = Encoding.ToUnicode(strValue);
													break;
												case PlmProperty.Comment1:
													drawing.Comment1 = Encoding.ToUnicode(strValue);
													break;
												case PlmProperty.Comment2:
													drawing.Comment2 = Encoding.ToUnicode(strValue);
													break;
												case PlmProperty.Comment3:
													drawing.Comment3 = Encoding.ToUnicode(strValue);
													break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion PRIVATE
		#endregion METHODS

	}
}
