using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Base;
using NormeLin.Base.Profile;
using NormeLin.Plm.FlatStd;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Production;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.PartView
{
	/// <summary>
	/// Classe table des pièces dans la visionneuse des pièces.
	/// Chaque ligne de la table est une pièce ou un sous-ensemble.
	/// Référence principale <see cref="PartData.PRJ_ID"/>
	/// Utilisation : Réalisé pour la visionneuse des pièces <see cref="F_PartView"/>
	/// Il est préférable de ne pas utiliser se type de table pour d'autres implémentation
	/// car il peut être modifié pour les effets de la visionneuse des pièces.
	/// </summary>
	public partial class PartView_Table : SortableBindingList<PartView_Row>
	{
		/// <summary>
		/// Coupe une pièce Cam en fonction des paramètres passée par l'utilisateur.
		/// </summary>
		/// <param name="row">La ligne à couper.</param>
		/// <param name="cuts">Liste des coupes en fonction de la première plaque de la pièce.</param>
		/// <param name="openNewSubassembly">Ouverture des sous-ensembles à la suite du sous-ensemble actuel.</param>
		/// <param name="addedRows">Retourne les paramètres référencés aux pièces de sous-ensemble ajoutées après la fonction.</param>
		/// <returns>Retourne <see langword="true"/> si l'ajout a fonctionné.
		///	Sinon <see langword="false"/></returns>
		/// <param name="fromEnd">Copie les marquages dans le bon sens si coupe depuis fond de train</param>
		public bool BuildSplittedProfileSubAssembly(PartView_Row row, double[] cuts, bool openNewSubassembly, SubAssemblyOptions options, string cmt1, out PartView_Row[] addedRows, bool fromEnd = false)
		{
			addedRows = null;
			if (CanBuildSplittedProfileSubAssembly(row))
			{
				//Objet
				PartView_Row parentRow = null;
				if (row.RowIsPartOfSubAssembly) parentRow = row.ParentRow;

				Profile_Row profile = Profile_Factory.GetById(Convert.ToInt32(row.PRF_ID)).GetFirst();
				if (profile != null)
				{
					//Ouverture du sous-ensemble actuel
					if (parentRow != null) parentRow.Expand = GCS.Part;
					else row.Expand = GCS.Part;

					//Get Part Cam
					CCam inputCam = row.GetPartRow().GetManager().Cam;
					// A part without a computed Cam gets one built and saved before it is split.
					// When part checking is on, the part is marked as unchecked again because its
					// Cam changed.
					if (inputCam.type == CamEntitee.CAM_UNKNOW)
					{
						inputCam = row.GetPartRow().BuildCam();
						row.GetPartRow().UpdateCam3DWithCam(inputCam);
						if (Param.PartChecking)
						{
							row.GetPartRow().PCE_CHK = 0;
						}
					}

					//Split part Cam
					var parts = new CCam[cuts.Length + 1];
					var tmpCam = inputCam;

					var marking = default(CamMark);
					if (!options.MarkingAfterAssembly)
					{
						if (CCam.HaveAutoMarks(tmpCam))
						{
							marking = tmpCam.Mark.FirstOrDefault(m => m.Status == MarkStatus.Auto);
						}
					}

					// Each cut position is applied to the remainder left by the previous cut,
					// never to the original Cam.
					for (int i = 0; i < cuts.Length; i++)
					{
						CCam[] cams = SplitCamWithWelding(tmpCam, cuts[i], options.WeldingThickness);

						// One failed split aborts the whole operation. Rows and tooling are not
						// touched before this point, but the Expand change above has already been
						// applied.
						if (cams == null) return false;
						if (cams[0] != null)
						{
							if (CCam.HaveAutoMarks(cams[0]))
							{
								if (options.MarkingAfterAssembly)
									CCam.DeleteAutoMark(cams[0]);
								else
									cams[1].Mark.Add(marking);
							}
						}
						// With fromEnd the right piece fills the array from the end and the left
						// piece is cut next. With two cuts the right pieces go to parts[2] and
						// parts[1] and the remainder to parts[0], so pieces stay in order from the
						// start of the profile.
						if (fromEnd) //Renverse l'ordre des CAD dans le tableau
						{
							parts[parts.Length - 1 - i] = cams[1];
							tmpCam = cams[0];
						}
						else
						{
							parts[i] = cams[0];
							tmpCam = cams[1];

						}
					}

					//Ajuste le dernier CAD sur la fin si Sens de coupe depuis fond de train
					if (fromEnd) parts[0] = tmpCam;
					else parts[parts.Length - 1] = tmpCam;

					//CheckCam
					foreach (var p in parts)
					{
						CheckCamHoles(p, options);
						CheckCamMarks(p, options);
						CheckCamNotches(p, options);
						CheckCamWeldings(p, options);
						CheckCamContour(p);
					}

					// parts is never null at this point and always holds cuts.Length + 1 entries,
					// so this test only applies once the check loop has already run on every
					// piece.
					if (parts == null || parts.Length == 0) return false;
					// Message pour renommer les nouvelles pièces créées.
					var rsaea = new RenameSubAssemblyElementEventArgs(row.PCE_NAM.ToString().Trim());
					GlobalRenameNumberPart(rsaea, parts.Length);
					//Variable pour stocker le premier nom. Le reste des noms suivront dans l'ordre alphabétique. (A) (B)...
					var tmpName = rsaea.ElementName;
					// When the rename handler leaves no name, the trimmed name of the source row
					// is used as the base for the new piece names.
					if (tmpName == null)
					{
						tmpName = row.PCE_NAM.ToString().Trim();
					}

					//Variable pour gérer les lettres à l'arriere de la pièce
					string abc = row.PCE_NAM.ToString().Substring(row.PCE_NAM.ToString().IndexOf('~') + 1);

					//Ajout des pièces dans le tableau.
					int idx = 0;
					PartView_Row[] initRows = new PartView_Row[parts.Length];
					// New pieces are named base~0, base~1 and so on, in the order of parts. This
					// is why parts is reordered when cutting from the end.
					while (idx < parts.Length)
					{
						initRows[idx] =
							NewSubAssemblyElement(parentRow == null ? row : row.ParentRow,
								String.Format(@"{0}~{1}", tmpName, idx),
								profile, parts[idx],
								String.Format(GCS.CutterSubAssTitre17, cmt1, abc, idx),
								String.Format(GCS.CutterSubAssAdd2, cmt1, abc), null);
						idx += 1;
					}

					//Ajuste le ou le sous-assemlby et met le bon PARTTOOL sur ID final
					if (parentRow != null)
					{
						PartTool_Row[] tList = null;
						if (options.AddManualTooling) tList = row.GetParttoolWithoutCor();
						Usinage cor1 = Usinage.Soudure;
						// The default weld comment is replaced by the first tooling of the row
						// whose correction is a punch mark, weld or cut type. The lookup only runs
						// when the parent has a saved id.
						if (parentRow.PCE_ID.ToInt32(0) > 0)
						{
							int pceID = row.PCE_ID.ToInt32(0);
							var tList1 = PartTool_Factory.GetByPceIdList(new HashSet<int> { pceID }, true);
							if (tList1 != null)
							{
								if (tList1.Any())
								{
									var otherCor = new Usinage[] { Usinage.POINTEAU, Usinage.Soudure, Usinage.COUPE_A_FACON, Usinage.COUPE_CHALUMEAU };
									var tList2 = tList1.SelectDataRows(PartTool_TableDefinition.PCE_ID + "=" + pceID.ToString());
									if (tList2.Length > 0)
									{
										foreach (var v in tList2.Select(dr => dr.ToSpRow<PartTool_Row>()).ToList())
										{
											var vCor = v.TOL_COR.ToEnumType<Usinage>();
											if (otherCor.Contains(vCor))
											{
												cor1 = vCor;
												break;
											}
										}
									}
								}
							}
						}
						foreach (var i in initRows)
						{
							i.AddParttool(tList);
							AddCommentParttool(i, cor1, ComNbRev);
						}
						// The cut part leaves the parent subassembly once its pieces have been
						// added under that parent.
						parentRow.SubAssemblyRowCollection.Remove(row);
					}
					else
					{
						// This branch only runs when parentRow is null, so the row itself becomes
						// the subassembly. The tests on parentRow below therefore always take the
						// null path.
						OnUnfoldSubassemblyCutLength(row, options);
						OnUnfoldSubassemblyPerform(row, options);
						OnUnfoldSubassemblyInitHoles(row, options);

						//Ouverture du nouveau sous-ensemble
						if (openNewSubassembly)
						{
							if (parentRow != null)
								parentRow.Expand = GCS.SubAssembly;
							else
								row.Expand = GCS.SubAssembly;
						}
						else
							row.OnPropertyChanged("PCE_NAM");

						//Remet la quantité à 1
						if (options.CutToLength)
							row.PCE_DORREVIK = 1;

						//Set Partools
						PartTool_Row[] tList = null;
						if (options.AddManualTooling) tList = row.GetParttoolWithoutCor();

						if (parentRow == null)
						{
							AddCommentParttool(row, Usinage.Soudure, ComNbRev);
						}

						//Add PartTool
						foreach (var i in initRows)
						{
							i.AddParttool(tList);
							AddCommentParttool(i, Usinage.Soudure, ComNbRev);
						}
					}
					addedRows = initRows.ToArray();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Coupe une CAM en deux en retirant l'épaisseur de soudure autour de la coupe.
		/// </summary>
		private CCam[] SplitCamWithWelding(CCam cam, double cutCoord, double weldingThickness)
		{
			CCam[] splitCams = null;
			// The cut is made at two positions half a weld apart, and only the outer pieces are
			// kept. A cut at 1000 with a 4 mm weld keeps the left of 998 and the right of 1002,
			// removing 4 mm of material.
			if (weldingThickness > 0)
			{
				double halfWelding = weldingThickness / 2D;
				var leftCams = cam.SplitPart(cutCoord - halfWelding);
				// Both splits must return exactly two pieces. Otherwise null is returned and the
				// caller stops.
				if (leftCams == null || leftCams.Length != 2) return null;
				var rightCams = cam.SplitPart(cutCoord + halfWelding);
				if (rightCams == null || rightCams.Length != 2) return null;
				splitCams = new CCam[2];
				splitCams[0] = leftCams[0];
				splitCams[1] = rightCams[1];
			}
			else
			{
				// With a zero or negative weld thickness the split result is returned as is, and
				// null is returned when it does not hold exactly two pieces.
				splitCams = cam.SplitPart(cutCoord);
				if (splitCams == null || splitCams.Length != 2) return null;
			}

			return splitCams;
		}

		#region Split Subassy profiles

		/// <summary>
		/// Function uses for checking if Row is a Profil to be splitted (if yes you can build a new subassembly with it)
		/// </summary>
		/// <param name="row">The selected row for building a subassembly</param>
		/// <returns></returns>
		public bool CanBuildSplittedProfileSubAssembly(PartView_Row row)
		{
			// The row null test comes after row.RowIsSubAssembly is read, so a null row throws
			// here instead of returning false.
			return row.RowIsSubAssembly == false && // C'est pas un sous-ensemble profil en position ouverte
				   row != null &&                   // C'est pas un nouveau sous-ensemble vide en cours de construction
				   row.PRF_ID != null &&
				   row.PRF_ID != DBNull.Value; // C'est une pièce profil ou fabrication HEAVY, ça va se vérifier côté client suite à ce retour.
		}

		#endregion Split Subassy profiles

		/// <summary>
		/// Unfold a part CAD in current subassy
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public bool CanUnfoldSubAssembly(PartView_Row row)
		{
			// Same order as above: row members are read before the null test, so a null row throws
			// rather than returning false.
			return row.RowIsSubAssembly == false && //is not an open subassy 
				   row.RowIsPartOfSubAssembly == false && // Prevent to apply on an isolated part
				   Param.DefaultPrfAutoPlateMetricId > 0 &&// need a fold part setting defailt plate
				   row != null &&                   // Is not a subassy in on process
				   row.PRF_ID != null &&
				   row.PRF_ID != DBNull.Value && //is a profile part
				   row.PCE_CAM != null && //row has a cam
				   row.PCE_CAM != DBNull.Value &&
				   row.PRF_ID != null &&
				   row.PRF_ID != DBNull.Value &&
						(row.PRF_CAT.ToString() == GCS.Folded ||
						row.PRF_CAT.ToString() == GCS.Forge ||
						row.PRF_CAT.ToString() == GCS.Trans);
			// is a forged or folded or trans part
		}

		/// <summary>
		/// Unfold a part within current assembly
		/// </summary>
		/// <param name="row"></param>
		/// <param name="openNewSubassembly"></param>
		/// <returns></returns>
		public void BuildFoldedPlateSubAssembly(PartView_Row row, bool openNewSubassembly)
		{
			if (CanUnfoldSubAssembly(row))
			{
				CPostCam previousCamInfo;
				Profile_Row profile = Profile_Factory.GetById(Convert.ToInt32(row.PRF_ID)).GetFirst();
				if (profile != null)
				{
					FlatStd_Table defaultPltAutoStd = FlatStd.FlatStd_Factory.GetForCompany(CurrentCompany.ID);

					// Ouverture du sous-ensemble actuel
					row.Expand = GCS.SubAssemblyFlatPart;

					Profile_Row flat = RecoverPltFromFoldedPart(row, defaultPltAutoStd, out previousCamInfo);

					// The build quietly does nothing if no flat plate or Cam information can be
					// recovered from the folded part.
					if (flat != null && previousCamInfo != null)
					{
						// Message pour renommer les nouvelles pièces créées.
						var rsaea = new RenameSubAssemblyElementEventArgs(row.PCE_NAM.ToString().Trim());
						GlobalRenameNumberPart(rsaea, 1);

						//Ajout de la pièce dans le tableau.
						var initRow = NewSubAssemblyElement(row, flat, previousCamInfo, rsaea.ElementName);

						//Ouverture du nouveau sous-ensemble
						if (openNewSubassembly)
						{
							row.Expand = GCS.OpenNew;
						}
						else
						{
							row.OnPropertyChanged("PCE_NAM");
						}

						//Remet la quantité à 1
						row.PCE_DORREVIK = 1;

						//Set Partools
						PartTool_Row[] tList = null;
						if (Param.BreakSubassToolingAdd) tList = row.GetParttoolWithoutCor();

						// Add Partools
						initRow.AddParttool(tList);
						// Both the source row and the new flat plate get a shaped-cut comment.
						AddCommentParttool(row, Usinage.COUPE_A_FACON, ComNbRev);
						AddCommentParttool(initRow, Usinage.COUPE_A_FACON, ComNbRev);
					}
				}
			}
		}


		#region Angle SubAssembly

		/// <summary>
		/// Build Angle
		/// </summary>
		/// <param name="row"></param>
		/// <param name="openNewSubassembly"></param>
		/// <returns></returns>
		public bool BuildAngle(PartView_Row row, bool openNewSubassembly)
		{
			if (!CanBuildAngle(row)) return false;
			CCam previousCamInfo;
			Profile_Row profile = Profile_Factory.GetById(Convert.ToInt32(row.PRF_ID)).GetFirst();
			if (profile != null)
			{
				row.Expand = GCS.AngleTitle;
				Profile_Row flat = RecoverPltFromAngle(row, out previousCamInfo);

				if (flat != null && previousCamInfo != null)
				{
					// Message pour renommer les nouvelles pièces créées.
					var rsaea = new RenameSubAssemblyElementEventArgs(row.PCE_NAM.ToString().Trim());
					GlobalRenameNumberPart(rsaea, 1);

					//Ajout de la pièce dans le tableau.
					var initRow = NewSubAssemblyElement(row, flat, previousCamInfo, rsaea.ElementName);

					//Ouverture du nouveau sous-ensemble
					if (openNewSubassembly)
					{
						row.Expand = GCS.SubAssemblyAngle;
					}
					else
					{
						row.OnPropertyChanged("PCE_NAM");
					}

					//Remet la quantité à 1
					row.PCE_DORREVIK = 1;

					//Set Partools
					PartTool_Row[] tList = null;
					if (Param.BreakSubassToolingAdd) tList = row.GetParttoolWithoutCor();

					// Add Partools
					initRow.AddParttool(tList);
					// Here only the source row gets the comment, unlike the folded-plate build,
					// where the new row also gets one.
					AddCommentParttool(row, Usinage.COUPE_A_FACON, ComNbRev);
					return true;
				}
			}
			// This method returns false when the angle could not be built.
			return false;
		}

		#endregion Angle SubAssembly
	}
}
