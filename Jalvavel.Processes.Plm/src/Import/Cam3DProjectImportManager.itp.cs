/*
 * Builds import objects from CAM3D project data: ImportProjectDrawings turns each drawing of every
 * entry in _link.Cam3D into a Drawing_Import, and ImportAssemblies turns each assembly into an
 * Assembly_Import plus key-drawing and item entries, both reporting progress across the whole
 * list. Each object is attached to a Project_Import taken from _projectImports, indexed by the
 * entry's position in the list and then by project Id, so that structure must already hold entries
 * for every project reached. When import.BradavanProjectConversion has entries, only elements
 * whose normalised project and drawing names appear in it are imported, under the equivalent names
 * it gives. Otherwise everything goes to the first Project_Import of its project under its own
 * name. Names are always normalised the same way: FormatStringName(31, true), trimmed, commas
 * replaced by underscores.
 */
namespace Jalvavel.Processes.Plm.Import
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using ValvoNia.Base.Extensions;

	using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
	using Cam3DProject = ValvoNia.Cad.Cam3D.ProjectStructure.Project;
	using Cam3DProjectDrawing = ValvoNia.Cad.Cam3D.ProjectStructure.Drawing;
	using Cam3DAssembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
	using Cam3DAssemblyDrawing = ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyDrawing;
	using Cam3DAssemblyItem = ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyItem;

	using Traduction = ValvoNia.Base.Traduction;

	public partial class Cam3DProjectImportManager : FileProjectImportManager
	{
		#region PROJECT
		/// <summary>Méthode permettant d'importer les dessins</summary>
		private void ImportProjectDrawings()
		{
			// Initialise la barre de progression
			this.import.ReportProgress(0);

			//--------------------------------------------------------------------------
			// Initialisation des variables & traitements préalables

			#region Initialisation des variables & traitements préalables
			// Variables
			List<Cam3D> bradavanCam3D = _link.Cam3D;
			// Summed over all entries, so the percentage runs once from 0 to 100 across the whole
			// list rather than once per entry.
			int iNbTotal = 0;                          // Nombre de dessins total
			int iNbTraitementEffectue = 0;             // Nombre de dessins ayant été traités
			// Last percentage sent; starting at 0 means a first computed 0 is not sent again after
			// the initial ReportProgress(0).
			int iFormerPacentage = 0;

			#endregion Initialisation des variables & traitements préalables

			//--------------------------------------------------------------------------
			// - Initialise la barre de progression
			//    - Récupère le nombre de dessins total

			#region - Initialise la barre de progression

			this.AddLogMessage(Traduction.TradWord("CAM3D_IMPORT_PROJECT_START") + ".ImportProject" + Environment.NewLine);

			if (bradavanCam3D != null)
			{
				foreach (Cam3D c3d in bradavanCam3D)
					iNbTotal += c3d.ProjectStructure.Drawings.Count;     // Ajout du nombre de dessins pour le calcul pourcentage de la barre de progression
			}
			#endregion - Initialise la barre de progression

			//--------------------------------------------------------------------------
			// - Pour chaque drawing
			//- Affiche une progression si le pourcentage a changé

			if (bradavanCam3D != null && bradavanCam3D.Count > 0)
			{
				// - Pour chaque drawing
				for (int iCam3D = 0; iCam3D < bradavanCam3D.Count; iCam3D++)
				{
					foreach (Cam3DProjectDrawing prjdwg in bradavanCam3D[iCam3D].ProjectStructure.Drawings)
					{
						#region - Affiche une progression si le pourcentage a changé

						// Pourcentage d'importation
						iNbTraitementEffectue += 1;
						// Math.Round uses banker's rounding by default: with 8 drawings the first
						// gives 12.5 and reports 12, the third gives 37.5 and reports 38. iNbTotal
						// is at least 1 here, since this loop only runs when some drawing exists.
						int iPourcentage = (int)System.Math.Round(iNbTraitementEffectue / (double)iNbTotal * 100);

						// Only changes are reported: with 300 drawings the first gives 0 and is
						// not sent, so ReportProgress is called about 100 times rather than 300.
						if (iFormerPacentage != iPourcentage)
						{
							iFormerPacentage = iPourcentage;
							this.import.ReportProgress(iFormerPacentage);
						}
						#endregion - Affiche une progression si le pourcentage a changé

						// - Création des éléments d'import
						// Un dessin d'import est associé au dessin CAM3D

						#region Importation des éléments
						Cam3DProject cur_prj = prjdwg.GetProject();
						if (cur_prj != null)
						{
							// A non-empty conversion table acts as a filter: a drawing whose names
							// have no entry in it is skipped entirely.
							if (import.BradavanProjectConversion.Count > 0)
							{
								string name_prj = cur_prj.Name.FormatStringName(31, true).Trim().Replace(',', '_');
								string name_dwg = prjdwg.Name.FormatStringName(31, true).Trim().Replace(',', '_');
								// The Conversion built from the normalised names is located with
								// IndexOf, so the equality of the Conversion type decides what
								// matches.
								int icheck = import.BradavanProjectConversion.IndexOf(new Objects.Conversion(name_prj, name_dwg));
								if (icheck >= 0)
								{
									var _check = new
									{
										projectNameEquiv = import.BradavanProjectConversion[icheck].COM_EQUI.FormatStringName(31, true).Trim().Replace(',', '_'),
										dwgNameEquiv = import.BradavanProjectConversion[icheck].DWG_EQUI.FormatStringName(31, true).Trim().Replace(',', '_'),
									};
									// Picks the Project_Import of this project whose COM_NAM
									// equals the equivalent project name; FirstOrDefault gives
									// null when none matches, which AddDrawingImport rejects with
									// ArgumentNullException.
									Jalvavel.Processes.Plm.Import.Objects.Project_Import _current_project = _projectImports[iCam3D][cur_prj.Id].Where(c => c.COM_NAM == _check.projectNameEquiv).FirstOrDefault();
									this.AddDrawingImport(prjdwg, _current_project, _check.dwgNameEquiv);
								}
							}
							else
								this.AddDrawingImport(prjdwg, _projectImports[iCam3D][cur_prj.Id][0]);
						}

						#endregion Importation des éléments
					}
				}
			}

			// Barre de progression terminée
			import.ReportProgress(100);
		}
		/// <summary>
		/// Returns the Drawing_Import for a drawing under a project import, creating it only when
		/// no equal entry exists. equi defaults to the normalised drawing name, and any name
		/// starting with "-000" becomes empty. SetWithCam3D fills a new entry only, so a later call
		/// that yields an equal entry gets the first one back unchanged.
		/// </summary>
		private Objects.Drawing_Import AddDrawingImport(Cam3DProjectDrawing projectDrawing, Objects.Project_Import projectImport, string equi = "")
		{
			#region Verifications

			if (projectDrawing == null)
				throw new ArgumentNullException("projectDrawing");

			if (projectImport == null)
				throw new ArgumentNullException("projectImport");

			if (string.IsNullOrEmpty(equi))
				equi = projectDrawing.Name.FormatStringName(31, true).Trim().Replace(',', '_');

			if (equi.StartsWith("-000"))
				equi = "";

			#endregion Verifications
			// Built first as a search key: IndexOf against BradavanDrawing relies on the equality
			// of Drawing_Import, and only when nothing is found is the object filled and added.
			Objects.Drawing_Import drawingImport = new Jalvavel.Processes.Plm.Import.Objects.Drawing_Import(projectImport.COM_NAM.ToString(), equi);
			int idx = projectImport.BradavanDrawing.IndexOf(drawingImport);
			if (idx < 0)
			{
				drawingImport.SetWithCam3D(projectDrawing);
				projectImport.BradavanDrawing.Add(drawingImport);
				return drawingImport;
			}
			else
				return projectImport.BradavanDrawing[idx];
		}

		#endregion

		#region ASSEMBLY
		/// <summary>Méthode permettant d'importer les ensemble</summary>
		private void ImportAssemblies()
		{
			// Initialise la barre de progression
			this.import.ReportProgress(0);

			//--------------------------------------------------------------------------
			// Variables
			List<Cam3D> bradavanCam3D = _link.Cam3D;
			// Total assemblies over all entries, the denominator of the percentage below.
			int iNbTotal = 0;                          // Nombre d'ensembles total
			int iNbTraitementEffectue = 0;             // Nombre d'ensembles ayant été traités
			int iFormerPacentage = 0;

			this.AddLogMessage(Traduction.TradWord("CAM3D_IMPORT_ASSEMBLY_START") + ".ImportAssembly" + Environment.NewLine);

			if (bradavanCam3D != null)
			{
				foreach (Cam3D cam3d in bradavanCam3D)
					iNbTotal += cam3d.ProjectStructure.Assemblies.Count;
			}

			//--------------------------------------------------------------------------
			if (bradavanCam3D != null && bradavanCam3D.Count > 0)
			{
				for (int iCam3D = 0; iCam3D < bradavanCam3D.Count; iCam3D++)
				#region  pour chaque ensemble cam3d
				{
					foreach (Cam3DAssembly prjAssembly in bradavanCam3D[iCam3D].ProjectStructure.Assemblies)
					{
						#region Affichage de la progression
						// Affichage si le pourcentage a changé
						iNbTraitementEffectue++;

						// Same rounded, change-only reporting as for drawings; for example 2 of 3
						// assemblies gives 66.67 and reports 67.
						int iPourcentage = (int)System.Math.Round(iNbTraitementEffectue / (double)iNbTotal * 100);
						if (iFormerPacentage != iPourcentage)
						{
							iFormerPacentage = iPourcentage;
							this.import.ReportProgress(iFormerPacentage);
						}
						#endregion Affichage de la progression


						//--------------------------------------------------------------------------
						// - Création de l'ensemble d'import
						// - Pour chaque dessin de l'ensemble CAM3D
						//     - Création du dessin d'import
						// - Pour chaque article de l'ensemble CAM3D
						//     - Création de l'article d'import

						#region Importation des éléments
						Cam3DProject cur_prj = prjAssembly.GetProject();
						if (cur_prj != null)
						{
							// With a conversion table, work is driven per assembly drawing: each
							// drawing whose names match an entry brings the assembly, that key
							// drawing and its items into the matched project import.
							if (import.BradavanProjectConversion.Count > 0)
							{
								// - Pour chaque dessins de l'ensemble CAM3D
								if (prjAssembly.Drawings != null && prjAssembly.Drawings.Count > 0)
								{
									foreach (Cam3DAssemblyDrawing item in prjAssembly.Drawings)
									{
										var drawingcam3d = item.GetDrawing();
										string name_prj = cur_prj.Name.FormatStringName(31, true).Trim().Replace(',', '_');
										string name_dwg = drawingcam3d.Name.FormatStringName(31, true).Trim().Replace(',', '_');
										int icheck = import.BradavanProjectConversion.IndexOf(new Objects.Conversion(name_prj, name_dwg));
										if (icheck >= 0)
										{
											var _check = new
											{
												projectNameEquiv = import.BradavanProjectConversion[icheck].COM_EQUI.FormatStringName(31, true).Trim().Replace(',', '_'),
												dwgNameEquiv = import.BradavanProjectConversion[icheck].DWG_EQUI.FormatStringName(31, true).Trim().Replace(',', '_'),
											};
											Jalvavel.Processes.Plm.Import.Objects.Project_Import _current_project = _projectImports[iCam3D][cur_prj.Id].Where(c => c.COM_NAM == _check.projectNameEquiv).FirstOrDefault();
											// Called once per matched drawing, so the same
											// assembly can arrive several times; AddAssemblyImport
											// hands back the existing entry when an equal one is
											// already listed, and its result is not used here.
											this.AddAssemblyImport(prjAssembly, _current_project);
											// This key-drawing import supplies ASS_QTY, converted
											// with ToInt32(0) and passed as the quantity of each
											// item below.
											Jalvavel.Processes.Plm.Import.Objects.KeyDwg_Import dessin_objet = GetImportKeydwg(item, _current_project, _check.dwgNameEquiv);
											if (prjAssembly.AssemblyItems != null && prjAssembly.AssemblyItems.Count > 0)
											{
												// Only items attached to this drawing, with
												// AssemblyDrawingId equal to its Id, are imported,
												// under the drawing's equivalent name.
												foreach (Cam3DAssemblyItem prjAssemblyItem in prjAssembly.AssemblyItems)
													if (prjAssemblyItem.AssemblyDrawingId == item.Id)
														GetImportKeydwgItem(prjAssemblyItem, _current_project, dessin_objet.ASS_QTY.ToInt32(0), _check.dwgNameEquiv);
											}
										}
									}
								}
							}
							else
							{
								// - Traitement de l'ensemble
								this.AddAssemblyImport(prjAssembly, _projectImports[iCam3D][cur_prj.Id][0]);


								// - Traitement des dessins
								if (prjAssembly.Drawings != null && prjAssembly.Drawings.Count > 0)
								{
									// Without a table every drawing and item goes to the first
									// Project_Import of the project, under its own name.
									foreach (Cam3DAssemblyDrawing item in prjAssembly.Drawings)
										GetImportKeydwg(item, _projectImports[iCam3D][cur_prj.Id][0]);
								}

								// - Traitement des articles
								if (prjAssembly.AssemblyItems != null && prjAssembly.AssemblyItems.Count > 0)
								{
									foreach (Cam3DAssemblyItem prjAssemblyItem in prjAssembly.AssemblyItems)
									{
										// Items with AssemblyDrawingId of -1 or less are skipped;
										// the others fetch their drawing's key-drawing import
										// again to read its ASS_QTY.
										if (prjAssemblyItem.AssemblyDrawingId > -1)
										{
											Jalvavel.Processes.Plm.Import.Objects.KeyDwg_Import dessin_objet = GetImportKeydwg(prjAssemblyItem.GetAssemblyDrawing(), _projectImports[iCam3D][cur_prj.Id][0]);

											GetImportKeydwgItem(prjAssemblyItem, _projectImports[iCam3D][cur_prj.Id][0], dessin_objet.ASS_QTY.ToInt32(0));
										}
									}
								}
							}
						}
					}
					#endregion Importation des éléments
				}
				#endregion pour chaque ensemble cam3d
			}

			// Barre de progression terminée
			import.ReportProgress(100);
		}
		/// <summary>
		/// Returns the Assembly_Import for an assembly, added only when no equal entry exists. An
		/// assembly whose normalised name starts with "-000" is flagged as main and renamed after
		/// its first drawing, using that drawing's equivalent name when the table has an entry for
		/// the project and first drawing. If that name also starts with "-000", it becomes empty.
		/// </summary>
		private Objects.Assembly_Import AddAssemblyImport(Cam3DAssembly projectAssembly, Objects.Project_Import projectImport)
		{
			#region Verifications

			if (projectAssembly == null)
				throw new System.ArgumentNullException("projectAssembly");

			if (projectImport == null)
				throw new System.ArgumentNullException("projectImport");

			#endregion Verifications
			string name = projectAssembly.Name.FormatStringName(31, true).Trim().Replace(',', '_');
			bool ismain = false;
			if (name.StartsWith("-000"))
			{
				// Like the other lookups, these names are normalised before matching the table
				// entries.
				int iconv = import.BradavanProjectConversion.IndexOf(new Objects.Conversion(projectAssembly.GetProject().Name.FormatStringName(31, true).Trim().Replace(',', '_'), projectAssembly.GetFirstDrawing().Name.FormatStringName(31, true).Trim().Replace(',', '_')));
				if (iconv >= 0)
					name = import.BradavanProjectConversion[iconv].DWG_EQUI.FormatStringName(31, true).Trim().Replace(',', '_');
				else
					name = projectAssembly.GetFirstDrawing().Name.FormatStringName(31, true).Trim().Replace(',', '_');

				if (name.StartsWith("-000"))
					name = "";
				ismain = true;
			}
			// Built from COM_NAM, the name and the main flag, this object serves as the search key
			// for IndexOf; what counts as equal is decided by Assembly_Import.
			Objects.Assembly_Import assemblyImport = new Objects.Assembly_Import(projectImport.COM_NAM.ToString(), name, ismain);
			int idx = projectImport.BradavanAssembly.IndexOf(assemblyImport);
			if (idx < 0)
			{
				// Filled from the assembly only when new; an existing entry is returned as it
				// stands.
				assemblyImport.SetWithCam3D(projectAssembly);
				projectImport.BradavanAssembly.Add(assemblyImport);
				return assemblyImport;
			}
			else
				return projectImport.BradavanAssembly[idx];
		}

		#endregion
	}
}
