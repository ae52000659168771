/*
 * Imports a temporary CAM file into the shared import state, one entity at a time, then saves the
 * project table. RunImport can first make a pre-pass over the file. That pass collects project
 * conversions for drawing dispatching and profile units for plate, checker plate and grating
 * profiles, and shows them to the user for confirmation. The file is then reopened at position 0
 * for the main pass. In the main pass, part entities build project, drawing, assembly, part and
 * key records in a fixed order, job entities feed jobs and phases, and qualifying bolt entities
 * become numbered weld parts. Categories are then added for every collected project.
 */
using ValvoNia;
using NormeLin;
using ValvoNia.UI;
using System;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using System.IO;
using System.Linq;
using System.Data;
using ValvoNia.Base;
using System.Collections.Generic;
using NormeLin.Plm.Import;
using NormeLin.Plm.Import.Bridador_Project;
using NormeLin.Base.Contract;
using NormeLin.Base.MacroTechnologies;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.AutoProcessing;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;


using Math = System.Math;
namespace Jalvavel.Processes.Plm.Import
{
	public partial class CamProjectImportManager : FileProjectImportManager
	{
		#region Constructor

		/// <summary>
		/// The macro table is kept on this instance, and the import state and auto-processing
		/// configuration go to the base class.
		/// </summary>
		public CamProjectImportManager(ImportFillingManager import, NormeLin.Base.MacroTechnologies.IMacroTechnologiesList macroTable = null, AutoProcessingConfiguration autoProcessingConfiguration = null) : base(import, autoProcessingConfiguration)
		{
			this.macroTable = macroTable;
		}
		#endregion Constructor

		#region Fields

		const string LogHeaderPrefix = "=== ";
		/// <summary>
		/// Passed through Traduction.TradWord, so the log header shows the translated text rather
		/// than this key.
		/// </summary>
		const string ImportStartKey = "Import start";

		IMacroTechnologiesList macroTable;
		ProbingAssignOptions probingAssignOptions;
		/// <summary>
		/// Gives each weld part a unique "Weld_N" label; it is only ever incremented, never reset
		/// in RunImport, so numbering carries on across runs of the same manager.
		/// </summary>
		int weldCounter;
		/// <summary>
		/// Returned as this same instance by GetListPartHoleError, so callers share it with the
		/// manager.
		/// </summary>
		HashSet<string> listPartHoleError = new HashSet<string>();
		HashSet<string> listPartMarkError = new HashSet<string>();

		#endregion Fields

		#region Performing Action

		/// <summary>
		/// No separate reading step here: RunImport opens and parses the CAM file itself.
		/// </summary>
		public override void RunReading()
		{
		}

		public override void RunAnalysis()
		{
		}

		/// <summary>
		/// Returns false only when a pre-pass dialog is declined; any exception is logged with the
		/// current project, drawing, assembly and profile and then rethrown, and the CAM file is
		/// closed in every case.
		/// </summary>
		public override bool RunImport()
		{
			// Declared outside the try block so the catch handler can log the last values read.
			string oldAffaire = "";
			string affaire = "";
			string assembly = "";
			string piece = "";
			string client = "";
			string matherial = "";
			string profil = "";

			AddLogMessage(LogHeaderPrefix + ValvoNia.Base.Traduction.TradWord(ImportStartKey) + CBTR.Import.SUPER_BOTTOM1 + Environment.NewLine);

			CCam k = new CCam(Path.Combine(ValvoNia.Base.Variables.TempDirectory, ValvoNia.Base.Variables.TempImportCamFileName));
			k.Encoder = import.Encoder;
			int total_Passages = k.Compte_Entites();
			int total;

			// A pre-pass doubles the progress total. For example, with 500 entities total becomes
			// 1000; nCpt is not reset between passes, so the pre-pass ends at 50% and the main
			// pass runs from 501 up to 1000.
			if (import.DrawingDispatching || import.Prefixe)
			{
				total = (int)Math.Round((double)(total_Passages * 2));
			}
			else
			{
				total = total_Passages;
			}

			k.SetPos(0);
			k.Open();

			try
			{
				int nCpt = 0;
				bool bOk = true;
				ImportManager.SelectProfileUnitList bradavanProfileUnit = null;

				// True only with Prefixe set and, for at least one of plate, checker plate or
				// grating, both the metric and the imperial default profile ids greater than zero.
				bool bPARAM_IMPOPTSALIAGE = import.Prefixe && ((Param.DefaultPrfAutoPlateMetricId > 0 && Param.DefaultPrfAutoPlateImperialId > 0) ||
                    (Param.DefaultPrfAutoCheckerPlateMetricId > 0 && Param.DefaultPrfAutoCheckerPlateImperialId > 0) ||
                    (Param.DefaultPrfAutoGratingMetricId > 0 && Param.DefaultPrfAutoGratingImperialId > 0));

				if (import.DrawingDispatching || bPARAM_IMPOPTSALIAGE)
				{
					DataTable currentContractProjects = null;
					// Contract projects are loaded only with contracts enabled; otherwise
					// drAffaire stays null and the material always comes from the CAM header.
					if (import.DrawingDispatching && Param.Contract)
					{
						currentContractProjects = Contract_Factory.GetDataTableContractProjectForCompany(CurrentCompany.ID);
					}

					while (k.LitNextEntite())
					{
						if (k.type == CamEntitee.CAM_PIECE || k.type == CamEntitee.CAM_BOLT)
						{
							if (import.DrawingDispatching)
							{
								DataRow drAffaire = null;
								if (currentContractProjects != null)
								{
									drAffaire = currentContractProjects.Rows.Find(k.ReadHead(EntitePiece.Cctapp, 31, true));
								}

								client = k.ReadHead(CCam.iCustomer, 31, true).Trim();
								// Commas become underscores, so a header value of "A,1" is stored
								// as "A_1".
								affaire = k.ReadHead(EntitePiece.Cctapp, 31, true).Trim().Replace(",", "_");

								matherial = "";
								if (drAffaire != null)
								{
									matherial = drAffaire["APP_MAT"].ToString().Trim();
								}
								else
								{
									matherial = k.ReadHead(CCam.iMaterialName, 31, true).Trim().Replace(",", "_");
								}

								if (string.IsNullOrEmpty(affaire)) affaire = CBTR.Import.UndefinedLabelForSegmentIsEmpty;

								piece = k.ReadHead(CCam.iPart, 31, true);
								if (string.IsNullOrEmpty(piece)) piece = CBTR.Import.UndefinedLabelForSegmentIsEmpty;

								Conversion oConv = null;
								if (matherial.Length > 0)
								{
									oConv = new Conversion(affaire, piece, matherial);
								}
								else
								{
									oConv = new Conversion(affaire, piece);
								}
								if (client.Length > 0 && affaire.Length > 0)
								{
									oConv.COM_NAM = client;
									oConv.COM_EQUI = affaire;
								}
								// IndexOf relies on Conversion equality, so a conversion already
								// in the list is not added again.
								if (import.BradavanProjectConversion.IndexOf(oConv) < 0)
								{ // ajout si non trouvé
									import.BradavanProjectConversion.Add(oConv);
								}
							}

							if (k.type == CamEntitee.CAM_PIECE && bPARAM_IMPOPTSALIAGE)
							{
								// Only Q, Angle and S profiles are recorded, keyed by material
								// label, and the first entity with a given label wins. The values
								// kept are A,E for Angle, H,B,A,E for S and A for Q.
								if (k.Shape.Category == Profile_Category.Q || k.Shape.Category == Profile_Category.Angle || k.Shape.Category == Profile_Category.S)
								{
									// sauvegarde des profils de B1
									if (bradavanProfileUnit == null) bradavanProfileUnit = new ImportManager.SelectProfileUnitList();

									string lab = k.ReadHead(CCam.iMaterialName);
									if (!bradavanProfileUnit.Contains(lab))
									{
										List<double> pExce = new List<double>();
										switch (k.Shape.Category)
										{
											case Profile_Category.Angle:
												pExce.Add(k.Shape.A);
												pExce.Add(k.Shape.E);
												bradavanProfileUnit.Add(new ImportManager.SelectProfileUnit(lab, Profile_Category.Angle, pExce));

												break;
											case Profile_Category.S:
												pExce.Add(k.Shape.H);
												pExce.Add(k.Shape.B);
												pExce.Add(k.Shape.A);
												pExce.Add(k.Shape.E);
												bradavanProfileUnit.Add(new ImportManager.SelectProfileUnit(lab, Profile_Category.S, pExce));

												break;
											case Profile_Category.Q:
												pExce.Add(k.Shape.A);
												bradavanProfileUnit.Add(new ImportManager.SelectProfileUnit(lab, Profile_Category.Q, pExce));
												break;

										}

									}
								}



							}
						}

						nCpt++;
						int pos = 0;
						if (total > 0)
						{
							pos = (int)Math.Round(nCpt / (double)total * 100);
						}
						import.ReportProgress(pos);
					}
					//Teste si doit import en masse ou pas
					if (bOk)
					{
						if (import.DrawingDispatching)
						{
							// If the user declines the dispatching dialog, bOk turns false and
							// RunImport returns false before the main pass.
							bOk = import.ShowDrawingDispatching(currentContractProjects);
						}
					}

					if (bOk && bPARAM_IMPOPTSALIAGE)
					{
						if (bradavanProfileUnit != null)
						{
							bOk = import.ShowProfilAutoUnit(bradavanProfileUnit);
						}
					}

					// Closing, rewinding and reopening makes the main pass start again from the
					// first entity.
					k.CloseFile();
					k.SetPos(0);
					k.Open();
				}

				if (bOk)
				{
                    // Set when a tooling correspondence exists for assembly machining, meaning the
                    // lookup returned an id of 0 or more.
                    haveUsiCorAssembly = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Assemblage) > -1;

                    // Reassigned for each part or bolt entity; it always holds the project of the
                    // entity being processed.
                    Project_Import projectIUserevue = null; // projet courant

                    while (k.LitNextEntite())
					{
						switch (k.type)
						{
							case CamEntitee.CAM_PIECE:
								affaire = k.ReadHead(EntitePiece.Cctapp, 31, true).Trim().Replace(',', '_');
								client = k.ReadHead(CCam.iCustomer, 60, true).Trim();
								// Read untrimmed and unreplaced; AddProject uses it as the source
								// name when the project has none.
								oldAffaire = k.ReadHead(EntitePiece.Cctapp, 32, false);
								piece = k.ReadHead(CCam.iPart, 31, true).Trim().Replace(',', '_');
								matherial = k.ReadHead(CCam.iMaterialName, 31, true).Trim().Replace(',', '_');

								if (string.IsNullOrEmpty(affaire))
								{
									affaire = CBTR.Import.UndefinedLabelForSegmentIsEmpty;
									oldAffaire = CBTR.Import.UndefinedLabelForSegmentIsEmpty;
								}

								if (string.IsNullOrEmpty(piece)) piece = CBTR.Import.UndefinedLabelForSegmentIsEmpty;

								import.GetProjectConversionInfos(ref affaire, ref client, ref piece, ref matherial);
								// GetProjectConversionInfos may rewrite these values; an empty
								// project name after conversion makes the entity skipped.
								if (affaire != String.Empty)
								{
									projectIUserevue = AddProject(matherial, affaire, oldAffaire, k);
									_manageDrawing(projectIUserevue, affaire, piece, k);

									assembly = k.ReadHead(CCam.iAssembly, 31, true).Trim().Replace(',', '_');

									profil = k.ReadHead(EntitePiece.Cctpro, 31, true).Trim().Replace(',', '_');
									if (string.IsNullOrEmpty(assembly)) assembly = CBTR.Import.UndefinedLabelForSegmentIsEmpty;

									_manageAssembly(projectIUserevue, affaire, assembly, profil, k);
                                    // The matrix of this part, if any, is passed to
                                    // SetProjectKeyAss below, so this call must come first.
                                    Part_Import oPartWeave = AddPartForWeave(projectIUserevue, affaire, profil, k, bradavanProfileUnit);
                                    
                                    Matrix matrix = null;
                                    if (oPartWeave != null)
                                        matrix = oPartWeave.Matrix;

                                    SetProjectKeyDwg(projectIUserevue, affaire, piece, assembly, k);
									ParcoursCamAssemblyTool(projectIUserevue, affaire, assembly, k);
                                    //Ajout du poste SetMatrixHead

                                    SetProjectKeyAss(projectIUserevue, affaire, piece, assembly, profil, k, matrix);

                                }
								break;
							case CamEntitee.CAM_JOB:
								// Job entities are used only when phases are enabled. Phases and
								// job details are always set, while SetJobs needs a non-empty job
								// ident.
								if (Param.bPhase)
								{
									affaire = k.ReadHead(EntitePiece.Ccgapp, 31, true).Trim();
									string ident = k.ReadHead(EntitePiece.Ccgjob, 15, true).Trim();
									string cpt = k.ReadHead(EntitePiece.Ccgrefcpt, 15, true).Trim();
									import.GetProjectConversionInfos(ref affaire, ref client, ref piece, ref matherial);
									if (ident.Trim().Length > 0)
									{
										SetJobs(affaire, ident, k);
									}

									SetPhases(affaire, cpt, k);
									SetJobdet(affaire, cpt, k.Job);
								}
								break;
							case CamEntitee.CAM_BOLT:
								// A bolt entity is imported only with product management on and a
								// non-blank grid or part header field.
								if (Param.GestionProduit && (k.ReadHead(EntitePiece.Gesgrille).Trim() != String.Empty || k.ReadHead(EntitePiece.Gesmpie).Trim() != String.Empty))
								{
									affaire = k.ReadHead(EntitePiece.Cctapp, 31, true).Trim().Replace(',', '_');
									client = k.ReadHead(CCam.iCustomer, 31, true).Trim();
									oldAffaire = k.ReadHead(EntitePiece.Cctapp, 32, false);
									piece = k.ReadHead(CCam.iPart, 31, true).Trim().Replace(',', '_');
									assembly = k.ReadHead(CCam.iAssembly, 31, true).Trim().Replace(',', '_');
									import.GetProjectConversionInfos(ref affaire, ref client, ref piece, ref matherial);

									if (affaire != String.Empty)
									{
										// ProjectHeader is used here instead of AddProject, so an
										// existing project is not recreated for a bolt entry.
										projectIUserevue = ProjectHeader(matherial, affaire, oldAffaire, k);

										// With no drawing on the entity, the drawing of an
										// existing key with the same project and assembly is used;
										// if none is found, the assembly is cleared so the label
										// falls back to the drawing or to the bare number.
										if (piece == String.Empty)
										{
											KeyDwg_Import keyDwg = projectIUserevue.BradavanKeyDwg.FirstOrDefault(dwg => dwg.COM_NAM == affaire && dwg.ASS_NAM == assembly);
											if (keyDwg != null)
											{
												piece = keyDwg.DWG_NAM;
											}
											else
											{
												assembly = String.Empty;
											}
										}

										DrawingHeader(projectIUserevue, affaire, piece);

										// With weldCounter 0 and assembly "A1" the label is
										// "Weld_0_A1"; with no assembly and drawing "D5" it is
										// "Weld_0_D5"; with neither it is "Weld_0".
										string lab = string.Format("Weld_{0}", weldCounter++);
										if (!string.IsNullOrEmpty(assembly)) lab += "_" + assembly;
										else if (!string.IsNullOrEmpty(piece)) lab += "_" + piece;

										string sMacroId = Process_Sec(k).Replace(',', '_');

										AssemblyHeader(projectIUserevue, affaire, piece, assembly, lab);
										PartHeader(projectIUserevue, affaire, lab, sMacroId, k);
										KeyDwgHeader(projectIUserevue, affaire, piece, assembly, k);
										AssemblyItemHeader(projectIUserevue, affaire, piece, assembly, lab, k);

									}
								}
								break;
						}

						//Pour la barre de progression
						nCpt++;
						int pos = 0;
						if (total > 0)
						{
							pos = (int)Math.Round(nCpt / (double)total * 100);
						}
						import.ReportProgress(pos);

					} // fin while

					//Pour ajouter les catégories dans les tables categories_assemblage
					if (bOk)
					{
						// Categories are added only after every entity is read, so each project is
						// handled once.
						if (import.BradavanProject is object && import.BradavanProject.Count > 0)
						{
							foreach (Project_Import currentProject in import.BradavanProject)
							{
								AddCategories(currentProject);
							}
						}
					}
				}
				else
				{
					return false;
				}

                import.ReportProgress(100);
                AddLogMessage(Environment.NewLine);
                AddLogMessage(LogHeaderPrefix + ValvoNia.Base.Traduction.TradWord(CBTR.Import.BOTTOM) + CBTR.Import.SUPER_BOTTOM1 + Environment.NewLine);

                import.BridadorProjectTable.BeginSave();
                Bridador_Project_Factory.Save(import.BridadorProjectTable);
            }
            catch (Exception ex)
			{
				// Only logs and rethrows; the finally block still closes the CAM file.
				AddLogMessage(affaire + " - " + piece + " - " + assembly + " - " + profil + " : " + ex.Message + Environment.NewLine);
				throw;
			}
			finally
			{
				k.CloseFile();
			}

			return true;
		}


		/// <summary>
		/// Returns the field itself, so changes made by the caller also change the manager's set.
		/// </summary>
		public override HashSet<string> GetListPartHoleError()
		{
			return this.listPartHoleError;
		}

		public override HashSet<string> GetListPartMarkError()
		{
			return this.listPartMarkError;
		}


		/// <summary>
		/// Projects are matched by Project_Import equality on the project name. An existing project
		/// with BOO_BOLT 1 is removed from the list and from the project table, then rebuilt from
		/// the CAM data with BOO_BOLT 0. Any other existing project is returned unchanged. A new
		/// project is filled from the CAM entity, added to the list, and has its material,
		/// treatment, painting, customer, typology and category registered before its table row is
		/// added.
		/// </summary>
		Project_Import AddProject(string sMat, string sAffaire, string sOldAffaire, CCam camFile)
		{
			var oProject = new Project_Import(sAffaire);
			int index = import.BradavanProject.IndexOf(oProject);

			bool createProject = index < 0;
			if (!createProject && import.BradavanProject[index].BOO_BOLT == 1)
			{
				//si boulon projet déjà existent dans le cas d'un import INI, on le supprime pour qu'il soit reimporté
				createProject = true;
				oProject = import.BradavanProject[index];
				oProject.BOO_BOLT = 0;
				import.BradavanProject.RemoveAt(index);
				// The table row is looked up by project name, so the list entry and its row are
				// removed together before the project is rebuilt.
				var row = import.BridadorProjectTable.FindPrimaryKey(sAffaire);
				import.BridadorProjectTable.Remove(row);
			}

			if (createProject)
			{
				oProject.SetWithCam(camFile);
				oProject.CNT_NAM = sMat;
				// The raw header project name becomes the source name only when SetWithCam left
				// none.
				if (string.IsNullOrEmpty(oProject.COM_SRC) && !string.IsNullOrEmpty(sOldAffaire)) oProject.COM_SRC = sOldAffaire;

				import.BradavanProject.Add(oProject);
				_manageMaterial(oProject.COM_MAT, camFile);
				AddTreatment(oProject.COM_TRT, camFile);
				_managePainting(oProject.COM_PNT, camFile);
				SetCustomer(oProject.COM_CLI, camFile);
				_manageTypology(oProject.COM_TYP_ID, camFile);
				AddCategorie(oProject.COM_CAT_ID, camFile, Category_Import.CategoryDestination.Project);
				import.AddBridadorProjectRow(oProject);

				return oProject;
			}
			else
			{
				//si projet déjà existe on retourne cet objet là
				return import.BradavanProject[index];
			}

		}

		/// <summary>
		/// A blank or whitespace-only label is ignored, and a null label throws on Trim. The
		/// Assembly destination goes to the assembly category list and every other destination to
		/// the project list. SetWithCam runs only for a category not already in its list.
		/// </summary>
		void AddCategorie(string label, CCam camFile, Category_Import.CategoryDestination dest = Category_Import.CategoryDestination.Project)
		{
			if (label.Trim() != "")

			{
				Category_Import oCategory = new Category_Import(label);
				if (dest == Category_Import.CategoryDestination.Assembly)
				{
					if (import.BradavanAssCategories.IndexOf(oCategory) < 0)
					{ // ajout si non trouvé
						oCategory.SetWithCam(camFile, dest);
						import.BradavanAssCategories.Add(oCategory);
					}
				}
				else
				{
					if (import.BradavanCategories.IndexOf(oCategory) < 0)
					{ // ajout si non trouvé
						oCategory.SetWithCam(camFile, dest);
						import.BradavanCategories.Add(oCategory);
					}
				}
			}
		}

		#endregion Performing Action
    }
}
