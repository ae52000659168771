/*
 * Attaches chamfer toolings to a part from a set of cutting contours. ComputeSupportCuttingCamera
 * first turns the contours into lists of entries for each level, where each entry is a chamfer
 * with a start and an end point. I-shaped categories go through GetContourWithChamfer and keep
 * only the web level (AME). Other categories call FindContourChamfers once each for AME, AILE_SUP,
 * AILE_INF and AME_ARRIERE. Each list is then paired with one outline contour of the part on the
 * same plane, and each entry is matched to the curves whose ends equal its two points. Adjacent
 * matched curves whose chamfers have equal properties are grouped into one PartChamfer added to
 * the part, reading back the part's own chamfer list while it grows.
 */
using ValvoNia.Base;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Enums = ValvoNia.Base.Enums;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.Toolings;
using System;

namespace ValvoNia.Cad.Cam
{
	/// <summary>
	/// Renvoi la classe contourneuse pour un profilé quelconque à partir de contours que l'on lui passe en référence.
	/// </summary>
	public static partial class CamConverter
	{
		/// <summary>
		/// Calcul le contourneur de la piece sur toutes les coupes précédantes par rapport à des coupes passé en paramètres.
		/// </summary>
		/// <param name="p_objPart">Pièce.</param>
		/// <param name="p_bradavanCutContours">Liste des contours courants.</param>
		/// <param name="p_eProfileCategory">Catégorie de profilé du support.</param>
		/// <param name="p_bIsNotchWelding">Permet de savoir si c'est une entaille de soudage.</param>
		private static void ComputeSupportCuttingCamera(Part p_objPart, List<CamContour> p_bradavanCutContours, Enums.Profile_Category p_eProfileCategory, bool p_bIsNotchWelding)
		{
			// Maps each level to its lists of (chamfer, start point, end point) entries, one inner
			// list per contour. It stays null until a level yields a non-empty result, and while
			// it is null the second stage is skipped and the part is left untouched.
			Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>> objDicoContourWithChamfer = null;

			//Si les contours sont atypiques on prend en compte seulement ceux sur le plan Ame.
			if ((p_eProfileCategory == Profile_Category.IShapedStiffenerProfile) || (p_eProfileCategory == Profile_Category.IShapedProfile) ||
				(p_eProfileCategory == Profile_Category.IShapedAtypicalProfile))
			{
				ProfileItem objPartProfileItem = p_objPart.GetProfileItem();
				if (objPartProfileItem != null)
				{
					Profile objProfile = objPartProfileItem.GetProfile();
					// For I-shaped categories the profile item needs a positive length, width and
					// thickness; otherwise nothing is computed for the part.
					if (objProfile != null && objPartProfileItem.Length > 0 && objPartProfileItem.Width > 0 && objPartProfileItem.Thickness > 0)
					{
						//Calcul of all cutting contour identification on the opposite part.
						List<List<Tuple<PartChamfer, Point3D, Point3D>>> bradavanContoursByPlane = CamConverter.GetContourWithChamfer(p_bradavanCutContours, objProfile, p_bIsNotchWelding);

						// GetContourWithChamfer returns either null or a single list with at least
						// one entry, so this check only lets that one web list through.
						if (bradavanContoursByPlane != null && bradavanContoursByPlane.Count > 0 && bradavanContoursByPlane[0] != null && bradavanContoursByPlane[0].Count > 0)
						{
							if (objDicoContourWithChamfer == null)
								objDicoContourWithChamfer = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

							if (!objDicoContourWithChamfer.ContainsKey(Niveau.AME))
								objDicoContourWithChamfer.Add(Niveau.AME, bradavanContoursByPlane);
						}
					}
				}
			}
			else
			{
				ProfileItem objPartProfileItem = p_objPart.GetProfileItem();
				if (objPartProfileItem != null)
				{
					Profile objProfile = objPartProfileItem.GetProfile();
					// Other categories only require a positive length; width and thickness are not
					// checked on this path.
					if (objProfile != null && objPartProfileItem.Length > 0)
					{
						// Each level gets its own list of clones of the input contours, rather
						// than the caller's list or the list used for the previous level.
						List<CamContour> bradavanCutContours = new List<CamContour>();
						foreach (CamContour objContour in p_bradavanCutContours)
							bradavanCutContours.Add((CamContour)objContour.Clone());

						//Calcul of all cutting contours (Ame)
						List<List<Tuple<PartChamfer, Point3D, Point3D>>> objAmeContourWithChamfer = CamConverter.FindContourChamfers(bradavanCutContours, objProfile, Niveau.AME, 
							CCam.GetTrigo(CamHelper.GetContour(bradavanCutContours, Niveau.AME)));
						// A level is only recorded when it yields at least one list; a null or
						// empty result leaves that level out of the second stage.
						if (objAmeContourWithChamfer != null && objAmeContourWithChamfer.Count > 0)
						{
							if (objDicoContourWithChamfer == null)
								objDicoContourWithChamfer = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

							if (!objDicoContourWithChamfer.ContainsKey(Niveau.AME))
								objDicoContourWithChamfer.Add(Niveau.AME, objAmeContourWithChamfer);
						}

						//Calcul of all cutting contours (Aile Sup)
						bradavanCutContours = new List<CamContour>();
						foreach (CamContour objContour in p_bradavanCutContours)
							bradavanCutContours.Add((CamContour)objContour.Clone());

						// Unlike the other three levels, the upper flange passes the inverse of
						// the GetTrigo result for its contour.
						List<List<Tuple<PartChamfer, Point3D, Point3D>>> objAileSupContourWithChamfer = CamConverter.FindContourChamfers(bradavanCutContours, 
							objProfile, Niveau.AILE_SUP, !(CCam.GetTrigo(CamHelper.GetContour(bradavanCutContours, Niveau.AILE_SUP))));
						if (objAileSupContourWithChamfer != null && objAileSupContourWithChamfer.Count > 0)
						{
							if (objDicoContourWithChamfer == null)
								objDicoContourWithChamfer = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

							if (!objDicoContourWithChamfer.ContainsKey(Niveau.AILE_SUP))
								objDicoContourWithChamfer.Add(Niveau.AILE_SUP, objAileSupContourWithChamfer);
						}

						//Calcul of all cutting contours (Aile Inf)
						bradavanCutContours = new List<CamContour>();
						foreach (CamContour objContour in p_bradavanCutContours)
							bradavanCutContours.Add((CamContour)objContour.Clone());

						// Lower flange: same steps as the web, with the GetTrigo result passed
						// unchanged.
						List<List<Tuple<PartChamfer, Point3D, Point3D>>> objAileInfContourWithChamfer = CamConverter.FindContourChamfers(bradavanCutContours, 
							objProfile, Niveau.AILE_INF, CCam.GetTrigo(CamHelper.GetContour(bradavanCutContours, Niveau.AILE_INF)));
						if (objAileInfContourWithChamfer != null && objAileInfContourWithChamfer.Count > 0)
						{
							if (objDicoContourWithChamfer == null)
								objDicoContourWithChamfer = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

							if (!objDicoContourWithChamfer.ContainsKey(Niveau.AILE_INF))
								objDicoContourWithChamfer.Add(Niveau.AILE_INF, objAileInfContourWithChamfer);
						}

						//Calcul of all cutting contours (Ame arrière)
						bradavanCutContours = new List<CamContour>();
						foreach (CamContour objContour in p_bradavanCutContours)
							bradavanCutContours.Add((CamContour)objContour.Clone());

						// Back web: same steps again on AME_ARRIERE, with the GetTrigo result
						// passed unchanged.
						List<List<Tuple<PartChamfer, Point3D, Point3D>>> objAmeArriereContourWithChamfer = CamConverter.FindContourChamfers(bradavanCutContours, 
							objProfile, Niveau.AME_ARRIERE, CCam.GetTrigo(CamHelper.GetContour(bradavanCutContours, Niveau.AME_ARRIERE)));
						if (objAmeArriereContourWithChamfer != null && objAmeArriereContourWithChamfer.Count > 0)
						{
							if (objDicoContourWithChamfer == null)
								objDicoContourWithChamfer = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

							if (!objDicoContourWithChamfer.ContainsKey(Niveau.AME_ARRIERE))
								objDicoContourWithChamfer.Add(Niveau.AME_ARRIERE, objAmeArriereContourWithChamfer);
						}
					}
				}
			}

			// Second stage: for each recorded level, the computed lists are turned into chamfer
			// toolings on the part's matching outline contours.
			if (objDicoContourWithChamfer != null && objDicoContourWithChamfer.Count > 0)
			{
				foreach (Niveau objPlane in objDicoContourWithChamfer.Keys)
				{
					List<List<Tuple<PartChamfer, Point3D, Point3D>>> objContourByPlane = objDicoContourWithChamfer[objPlane];
					if (objContourByPlane != null && objContourByPlane.Count > 0)
					{
						// The part's contours are fetched again for each level; if the part has
						// none, that level adds nothing.
						List<PartContour> objContourPart = p_objPart.GetToolings().Contours;

						if (objContourPart != null && objContourPart.Count > 0)
						{
							// Counts only the outline (cut) contours lying on this level. The nth
							// such contour of the part is paired with the nth list computed for
							// the level, so both must come in the same order. Contours beyond the
							// length of the list are skipped.
							int iIndex = -1;
							foreach (PartContour objPartContour in objContourPart)
							{
								if (objPartContour.Type != Cam3D.PartContourType.Outline)
									continue;

								// CamHelper.GetPlane turns the level into the plane value that is
								// compared with the plane stored on each part contour.
								if (objPartContour.Plane != CamHelper.GetPlane(objPlane))
									continue;

								iIndex++;
								if (iIndex >= objContourByPlane.Count)
									break;

								// This is the same list as objContourByPlane[iIndex]; a null or
								// empty entry leaves this part contour without chamfers.
								List<Tuple<PartChamfer, Point3D, Point3D>> objChamferCuts = objDicoContourWithChamfer[objPlane][iIndex];
								if (objChamferCuts != null && objChamferCuts.Count > 0)
								{
									// Maps a curve index on this part contour to the chamfer
									// matched to it. The first entry that matches a curve keeps
									// it, and later entries matching the same curve are ignored.
									Dictionary<int, PartChamfer> dicoPartChamfer = new Dictionary<int, PartChamfer>();
									foreach (Tuple<PartChamfer, Point3D, Point3D> tupChamferCut in objChamferCuts)
									{
										// An entry missing either point cannot be matched and adds
										// nothing.
										if (tupChamferCut.Item2 != null && tupChamferCut.Item3 != null)
										{
											bool bChamferFind = false;
											// A curve matches when its ends equal the entry's two
											// points in either direction. The continue only moves
											// on to the next curve, so every curve matching at
											// this tolerance gets the chamfer, not just the first.
											for (int iIndexCurve = 0; iIndexCurve < objPartContour.Contour.Curves.Count; iIndexCurve++)
											{
												ICurve3D objCurve3D = objPartContour.Contour.Curves[iIndexCurve];
												if (objCurve3D.StartPoint.Equals(tupChamferCut.Item2, 0.0001) && objCurve3D.EndPoint.Equals(tupChamferCut.Item3, 0.0001))
												{
													bChamferFind = true;

													if (!dicoPartChamfer.ContainsKey(iIndexCurve))
														dicoPartChamfer.Add(iIndexCurve, tupChamferCut.Item1);

													continue;
												}

												if (objCurve3D.StartPoint.Equals(tupChamferCut.Item3, 0.0001) &&
													objCurve3D.EndPoint.Equals(tupChamferCut.Item2, 0.0001))
												{
													bChamferFind = true;

													if (!dicoPartChamfer.ContainsKey(iIndexCurve))
														dicoPartChamfer.Add(iIndexCurve, tupChamferCut.Item1);

													continue;
												}
											}

											// Only an entry with no match at the tighter tolerance
											// is retried, in the order 0.0001, 0.01, 0.1, then
											// 0.5. An entry matched at a tight tolerance therefore
											// never picks up extra curves at a looser one.
											if (!bChamferFind)
											{
												for (int iIndexCurve = 0; iIndexCurve < objPartContour.Contour.Curves.Count; iIndexCurve++)
												{
													ICurve3D objCurve3D = objPartContour.Contour.Curves[iIndexCurve];
													if (objCurve3D.StartPoint.Equals(tupChamferCut.Item2, 0.01) && objCurve3D.EndPoint.Equals(tupChamferCut.Item3, 0.01))
													{
														bChamferFind = true;
														if (!dicoPartChamfer.ContainsKey(iIndexCurve))
															dicoPartChamfer.Add(iIndexCurve, tupChamferCut.Item1);
														continue;
													}

													if (objCurve3D.StartPoint.Equals(tupChamferCut.Item3, 0.01) &&
														objCurve3D.EndPoint.Equals(tupChamferCut.Item2, 0.01))
													{
														bChamferFind = true;
														if (!dicoPartChamfer.ContainsKey(iIndexCurve))
															dicoPartChamfer.Add(iIndexCurve, tupChamferCut.Item1);
														continue;
													}
												}
											}

											if (!bChamferFind)
											{
												for (int iIndexCurve = 0; iIndexCurve < objPartContour.Contour.Curves.Count; iIndexCurve++)
												{
													ICurve3D objCurve3D = objPartContour.Contour.Curves[iIndexCurve];
													if (objCurve3D.StartPoint.Equals(tupChamferCut.Item2, 0.1) && objCurve3D.EndPoint.Equals(tupChamferCut.Item3, 0.1))
													{
														bChamferFind = true;
														if (!dicoPartChamfer.ContainsKey(iIndexCurve))
															dicoPartChamfer.Add(iIndexCurve, tupChamferCut.Item1);
														continue;
													}

													if (objCurve3D.StartPoint.Equals(tupChamferCut.Item3, 0.1) &&
														objCurve3D.EndPoint.Equals(tupChamferCut.Item2, 0.1))
													{
														bChamferFind = true;
														if (!dicoPartChamfer.ContainsKey(iIndexCurve))
															dicoPartChamfer.Add(iIndexCurve, tupChamferCut.Item1);
														continue;
													}
												}
											}

											if (!bChamferFind)
											{
												// Last pass, at 0.5; an entry still unmatched after
												// it adds no curve index.
												for (int iIndexCurve = 0; iIndexCurve < objPartContour.Contour.Curves.Count; iIndexCurve++)
												{
													ICurve3D objCurve3D = objPartContour.Contour.Curves[iIndexCurve];
													if (objCurve3D.StartPoint.Equals(tupChamferCut.Item2, 0.5) && objCurve3D.EndPoint.Equals(tupChamferCut.Item3, 0.5))
													{
														bChamferFind = true;
														if (!dicoPartChamfer.ContainsKey(iIndexCurve))
															dicoPartChamfer.Add(iIndexCurve, tupChamferCut.Item1);
														continue;
													}

													if (objCurve3D.StartPoint.Equals(tupChamferCut.Item3, 0.5) &&
														objCurve3D.EndPoint.Equals(tupChamferCut.Item2, 0.5))
													{
														bChamferFind = true;
														if (!dicoPartChamfer.ContainsKey(iIndexCurve))
															dicoPartChamfer.Add(iIndexCurve, tupChamferCut.Item1);
														continue;
													}
												}
											}
										}
									}

									// Curve indexes are sorted so that they follow the order of
									// the curves.
									List<int> bradavanCurveIndex = new List<int>(dicoPartChamfer.Keys);
									bradavanCurveIndex.Sort();
									// iFirstIndexToStart and iIndexTo are positions in
									// bradavanCurveIndex, not curve indexes. By default the walk
									// runs from the first position to the last.
									int iFirstIndexToStart = 0;
									int iIndexTo = bradavanCurveIndex.Count - 1;
									// When curve 0 carries a chamfer, a run of equal chamfers may
									// wrap from the contour's last curve to curve 0. Walking
									// positions backwards, a position belongs to that run in two
									// cases: it is the last curve with properties equal to curve
									// 0's chamfer, or it is the curve just before the next
									// position with equal properties. The first position that
									// fails becomes the end of the walk, and the walk starts just
									// after it. Example: indexes [0,1,5,6,7] on 8 curves, all
									// equal. Positions 4, 3 and 2 pass, position 1 fails, so the
									// walk runs 5, 6, 7, 0, 1.
									if (bradavanCurveIndex.Count > 1 && bradavanCurveIndex[0] == 0)
									{
										// If every position passes, the loop ends without a break
										// and the walk keeps its default bounds.
										for (int iCountFind = bradavanCurveIndex.Count - 1; iCountFind >= 0; iCountFind--)
										{
											bool bFind = false;
											if (bradavanCurveIndex[iCountFind] == objPartContour.Contour.Curves.Count - 1) //Last Element.
											{
												if (dicoPartChamfer[bradavanCurveIndex[iCountFind]].EqualsProperties(dicoPartChamfer[bradavanCurveIndex[0]]))
												{
													bFind = true;
													if (bFind)
														continue;
												}
											}

											if (iCountFind < bradavanCurveIndex.Count - 1)
											{
												if ((bradavanCurveIndex[iCountFind] == bradavanCurveIndex[iCountFind + 1] - 1) &&
													(dicoPartChamfer[bradavanCurveIndex[iCountFind]].EqualsProperties(dicoPartChamfer[bradavanCurveIndex[iCountFind + 1]])))
													bFind = true;
											}

											if (!bFind)
											{
												iFirstIndexToStart = iCountFind + 1;
												// If the very last position fails, the start wraps
												// to position 0 and the walk covers the list in
												// plain order.
												if (iFirstIndexToStart > bradavanCurveIndex.Count - 1)
													iFirstIndexToStart = 0;

												iIndexTo = iCountFind;
												break;
											}
										}
									}

									// Walks positions cyclically from iFirstIndexToStart to
									// iIndexTo, either opening a new PartChamfer or extending the
									// current one. iLastIndexDone is -1 until the first position
									// is processed, so the first position always opens a new
									// chamfer.
									bool bStop = false;
									int iLastIndexDone = -1;
									while (!bStop)
									{
										if (iFirstIndexToStart > bradavanCurveIndex.Count - 1)
											iFirstIndexToStart = 0;

										bool bContinue = true;
										if (iLastIndexDone > -1)
										{
											// After wrapping to position 0, the chamfer joins the
											// run when it equals the chamfer at the last position;
											// curve adjacency is not checked in this case.
											if (iFirstIndexToStart == 0)
											{
												if (dicoPartChamfer[bradavanCurveIndex[bradavanCurveIndex.Count - 1]].EqualsProperties(dicoPartChamfer[bradavanCurveIndex[iFirstIndexToStart]]))
													bContinue = false;
											}
											else if (bradavanCurveIndex[iFirstIndexToStart] == (bradavanCurveIndex[iFirstIndexToStart - 1] + 1) || bradavanCurveIndex[iFirstIndexToStart] == (bradavanCurveIndex[iFirstIndexToStart - 1] - 1))
											{
												// Elsewhere, a position joins the previous one only
												// if their curve indexes differ by one and
												// EqualsProperties reports their chamfers equal.
												if (dicoPartChamfer[bradavanCurveIndex[iFirstIndexToStart]].EqualsProperties(dicoPartChamfer[bradavanCurveIndex[iFirstIndexToStart - 1]]))
													bContinue = false;
											}
										}

										if (bContinue)
										{
											// A new run: the chamfer matched to this curve is tied
											// to this part contour's Id, records its curve index
											// and is added to the part.
											PartChamfer objChamfer = dicoPartChamfer[bradavanCurveIndex[iFirstIndexToStart]];

											objChamfer.ContourId = objPartContour.Id;

											objChamfer.CurvesId.Add(bradavanCurveIndex[iFirstIndexToStart]);

											p_objPart.AddTooling(objChamfer);

											iLastIndexDone = iFirstIndexToStart;
										}
										else
										{
											// Extending takes the last entry of the part's
											// Chamfers list as the open run, so that entry must be
											// the chamfer this loop added most recently.
											List<PartChamfer> objToolings = p_objPart.GetToolings().Chamfers;
											PartChamfer objChamferLast = objToolings[objToolings.Count - 1];
											if (objChamferLast != null)
											{
												objChamferLast.CurvesId.Add(bradavanCurveIndex[iFirstIndexToStart]);
												iLastIndexDone = iFirstIndexToStart;
											}
										}

										// The stop test runs after processing, so the position at
										// iIndexTo is included. In the example above, the result
										// is one chamfer with CurvesId 5, 6, 7, 0, 1.
										if (iFirstIndexToStart == iIndexTo)
										{
											bStop = true;
											break;
										}

										// The position may pass the end of the list; the check at
										// the top of the loop wraps it back to position 0.
										iFirstIndexToStart++;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Renvoi la liste des contours avec les chanfreins associées.
		/// </summary>
		/// <param name="p_bradavanCuts">Contours.</param>
		/// <param name="p_objProfile">Profilé.</param>
		/// <param name="p_bIsNotchWelding">Permet de savoir si c'est une entaille de soudage.</param>
		/// <returns>Liste des contours avec les chanfreins associées.</returns>
		private static List<List<Tuple<PartChamfer, Point3D, Point3D>>> GetContourWithChamfer(List<CamContour> p_bradavanCuts, Profile p_objProfile,
			bool p_bIsNotchWelding)
		{
			// Stays null unless GetContourChamfers, called for the web level only, returns exactly
			// one list with at least one entry. That list is then returned inside a new outer
			// list.
			List<List<Tuple<PartChamfer, Point3D, Point3D>>> returnValue = null;
			// An empty input list returns null without calling GetContourChamfers.
			if (p_bradavanCuts.Count > 0)
			{
				List<List<Tuple<PartChamfer, Point3D, Point3D>>> objContourCut = CamConverter.GetContourChamfers(p_bradavanCuts, p_objProfile, new Niveau?(Niveau.AME), false, p_bIsNotchWelding);
				if (objContourCut != null && objContourCut.Count == 1 && objContourCut[0].Count > 0)
				{
					returnValue = new List<List<Tuple<PartChamfer, Point3D, Point3D>>>();
					returnValue.Add(objContourCut[0]);
				}
			}

			return returnValue;
		}
	}
}
