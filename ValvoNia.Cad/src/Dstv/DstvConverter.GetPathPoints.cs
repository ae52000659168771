using AM = ValvoNia.Macro.MacroManager;
using SL = ValvoNia.Cad.Dstv.Export;
using System;
using System.Collections.Generic;
using System.Linq;
using GeK = ValvoNia.Cad.Geometry;
using GeH = ValvoNia.Cad.Geometry.Geometry3D.Path3D;
using F2 = ValvoNia.Cad.Geometry.Geometry2D;
using F3 = ValvoNia.Cad.Geometry.Geometry3D;
using Cam = ValvoNia.Cad.Cam3D;
using Too = ValvoNia.Cad.Cam3D.Toolings;
using BaD = ValvoNia.Cad.Cam3D.BaseData;

namespace ValvoNia.Cad.Dstv
{
	/// <summary>
	/// Contient des méthodes utilitaires pour convertir les objets 3D ExportDstvPart
	/// </summary>
	public static partial class DstvConverter
	{
		#region internal methods

		#region Contour & Holes
		/// <summary>
		/// Renvoi la liste des points qui constituent l'outil sous forme de points idéaux pour DSTV
		/// </summary>
		/// <param name="tooling">L'outil à traduire</param>
		/// <param name="orientCw">Vrai si les contours à l'extérieur sont orientés sens horaire, faux sinon</param>
		/// <param name="getChamfers">Vrai si l'on souhaite générer un fichier DSTV avec les outils de chanfreins</param>
		/// <param name="radius">Vrai si l'on souhaite ajouter les points des rayons de raccord dans le fichier d'export</param>
		/// <returns></returns>
		internal static List<SL::DstvExportPoint> GetPathPoints(Too::PartTooling tooling, bool orientCw = true, bool getChamfers = false, bool radius = false)
		{
			if (tooling == null)
				throw new ArgumentNullException(AM.fwd(new byte[] { 74, 25, 151, 51, 202, 126, 195, 195, 228, 242, 102, 56, 155, 9, 194, 138 }, new byte[] { 88, 127, 117, 83 }));

			if (tooling.Path3D == null)
				throw new ArgumentNullException(AM.fwd(new byte[] { 96, 238, 181, 31, 55, 186, 164, 169, 134, 160, 162, 12, 195, 155, 227, 132, 253, 59, 213, 21, 223, 17, 61, 164, 225, 108, 231, 109, 47, 49 }, new byte[] { 47, 222, 7, 45, 115, 15, 73, 13 }));

			if (tooling.Path3D.Curves == null)
				throw new ArgumentNullException(AM.fwd(new byte[] { 96, 238, 181, 31, 55, 186, 164, 169, 134, 160, 162, 12, 195, 155, 227, 132, 253, 59, 213, 21, 223, 17, 61, 164, 225, 108, 231, 109, 47, 49 }, new byte[] { 47, 222, 7, 45, 115, 15, 73, 13 }));

			List<SL::DstvExportPoint> points = new List<SL::DstvExportPoint>();

			List<Too::PartChamfer> chamfers = null;
			double profileThickness = 0;

			if (tooling.ToolingType == Cam::ToolingType.Contour && tooling.Part != null)
			{
				// Pour ça, il faut en amont récupérer les données d'usinage des outils
				Too::PartToolings partToolings = tooling.Part.GetToolings();
				if (partToolings != null && partToolings.Count > 0)
				{
					Too::PartContour pc = tooling as Too::PartContour;
					if (pc != null)
					{
						BaD::Profile profile = tooling.Part.GetProfile();
						if (profile != null)
						{
							// On gùeré le cas des plats dont seul le plan de feuille est détectable mais qu'ils sont en réalité sur l'âme
							if (pc.Plane == Cam::PartPlane.Unknown && profile.Type == Cam::SectionType.Plate)
								pc.Plane = Cam::PartPlane.FrontWeb;

							if (getChamfers)
							{
								List<Too::PartChamfer> pcs = tooling.Part.GetToolings().Chamfers;
								if (pcs != null && pcs.Count > 0)
								{
									chamfers = pc.GetChamfers();
									if (chamfers != null && chamfers.Count > 0)
									{
										switch (tooling.Plane)
										{
											case Cam::PartPlane.BackWeb:
											case Cam::PartPlane.FrontWeb:
												// The thickness is used only to offset chamfer
												// points and stays 0 on other planes.
												profileThickness = profile.GetWebThickness();
												break;
											case Cam::PartPlane.BottomFlange:
											case Cam::PartPlane.TopFlange:
												profileThickness = profile.GetFlangeThickness();
												break;
											default:
												break;
										}
									}

									// For sections other than plates, chamfers are merged into the
									// contour geometry before the points are read.
									if (profile.Type != Cam::SectionType.Plate)
										pc.UpdateGeometryWithChamfers(false);
								}
							}

							// Arcs are made trigonometric and cut at half circles, and curves
							// shorter than 0.1 are dropped. This gives the point loop only
							// segments, arcs of at most a half turn, and circles.
							Cam::Cam3DHelper.SimplifyPartTooling(tooling,
								new Cam::Cam3DSimplifyingOptions()
								{
									ArcOrientationMethod = Cam::SimplifiedArcOrientation.Trigo,
									ArcSplittingMethod = Cam::SimplifiedArcSplitting.HalfCircle,
									RemoveSmallCurves = true,
									MinimumCurveLength = 1E-1,
								});
						}
					}
				}
			}

			if (tooling.Path3D.Curves.Count > 0)
			{
				// On adapte le path en 2D pour le convertir en points
				F2::Path2D path = tooling.GetGeometryPlane2D();
				path?.AdjustCurves();
				if (path != null)
				{
					if (path.Curves?.Count > 0)
					{
						// On sauvegarde ici le plan original après orientation inverse éventuelle
						var planeBeforePlaneBasis = tooling.GetPlaneAfterAllTransformations();
						bool reversed = false;
						if (tooling.ToolingType == Cam::ToolingType.Contour &&
							tooling is Too::PartContour pc)
						{
							bool pcTrigo = path.IsTrigo();
							// Pour le moment, on inverse toujours les contours externes positifs de sens horaire
							// Etant donné qu'on parle ici de contours fermés, on peut utiliser la fonction IsTrigo du path
							bool processNeeded;
							// An outline must end up trigonometric and an inline clockwise. Only a
							// contour that breaks this rule is reoriented.
							if (pc.Type == Cam::PartContourType.Outline && !pcTrigo)
								processNeeded = true;
							else
								processNeeded = pc.Type == Cam::PartContourType.Inline && pcTrigo;
							// On the top flange and back web the view is mirrored, so the need to
							// reorient is inverted. When the export wants clockwise outer
							// contours, the start and end points are also taken the other way
							// round from here on.
							if (planeBeforePlaneBasis == Cam::PartPlane.TopFlange || planeBeforePlaneBasis == Cam::PartPlane.BackWeb)
							{
								processNeeded = !processNeeded;
								if (orientCw) // Si L'export est contour extérieur = sens horaire
									reversed = true;
							}
							
							if (processNeeded)
							{
								path.Orient(!pcTrigo);

								#region Compensation des points de chanfreins
								if (chamfers != null && chamfers.Count > 0)
								{
									foreach (Too::PartChamfer chamfer in chamfers)
									{
										if (chamfer.CurvesId?.Count > 0)
										{
											List<int> recupCurveId = chamfer.CurvesId;
											chamfer.CurvesId = new List<int>();
											foreach (int index in recupCurveId)
											{
												// Reversing the path reverses curve order, so each
												// chamfer curve index is mirrored: with 5 curves,
												// index 1 becomes 3 and index 4 becomes 0. The
												// chamfer objects are changed in place, so running
												// this twice on the same chamfers restores the old
												// indices.
												chamfer.CurvesId.Add(path.Curves.Count - index - 1);
											}
										}
									}
								}
								#endregion
							}
						}

						if (tooling is Too::PartHole ph)
						{
							// On place le perçage à son centre
							F2::Point2D c = path.BoundingBox.GetCenter();
							if (c != null)
							{
								double angle = ph.Angle;
								var pTooling = ph.GetPart().GetProfile();
								if (pTooling != null)
								{
									// On L, U and C sections the angle sign flips on the bottom
									// flange and front web. On other sections it flips on the top
									// flange and back web.
									if (pTooling.Type == Cam::SectionType.L || pTooling.Type == Cam::SectionType.U || pTooling.Type == Cam::SectionType.C)
									{
										if ((ph.Plane == Cam::PartPlane.BottomFlange || ph.Plane == Cam::PartPlane.FrontWeb) &&
											Math.Abs(angle) > 0)
										{
											angle *= -1d;
										}
									}
									else
									{
										if ((ph.Plane == Cam::PartPlane.TopFlange || ph.Plane == Cam::PartPlane.BackWeb) &&
											Math.Abs(angle) > 0)
										{
											angle *= -1d;
										}
									}
								}
								// On réinitialise l'angle pour qu'il soit compris entre 0 et 180 (éviter les angles négatifs)
								while (angle < 0)
									angle += 180D;
								while (angle > 180D) angle -= 180D;

								switch (ph.Geometry)
								{
									case Cam::PartHoleGeometry.Rectangle:
										{
											// A rectangle is referenced from a corner: half the
											// length back along the angle and half the width
											// across it. At 0° with length 40 and width 20, the
											// center moves by -20 in X and -10 in Y.
											c.X -= Math.Cos(Geometry.Utility.DegreesToRadians(angle)) * (ph.Length / 2);
											c.X += Math.Sin(Geometry.Utility.DegreesToRadians(angle)) * (ph.Width / 2);
											c.Y -= Math.Sin(Geometry.Utility.DegreesToRadians(angle)) * (ph.Length / 2);
											c.Y -= Math.Cos(Geometry.Utility.DegreesToRadians(angle)) * (ph.Width / 2);
											break;
										}
									case Cam::PartHoleGeometry.Slotted:
										{
											// A slot is referenced from one end: the center moves
											// back half its length along its axis.
											c.X -= Math.Cos(Geometry.Utility.DegreesToRadians(angle)) * (ph.Length / 2);
											c.Y -= Math.Sin(Geometry.Utility.DegreesToRadians(angle)) * (ph.Length / 2);
											break;
										}
									default:
										break;
								}
								// A hole becomes one zero-length segment, so it exports as a
								// single reference point.
								path = new F2::Path2D(new F2::Segment2D(c, c));
							}
						}

						SL::DstvExportPoint storedEP = null;

						// On traduit chaque segment en points;
						for (int i = 0; i < path.Curves.Count; i++)
						{
							F2::ICurve2D curve = path.Curves[i];
							bool getStart = reversed;

							// On inverse le sens de prise des points de départ pour les cercles
							if (path.IsCircle() && path.Curves.Count <= 2)
							{
								if (tooling is Too::PartContour pca && pca.Type != Cam::PartContourType.Outline ||
									tooling is Too::PartHole)
									getStart = !getStart;
							}

							Too::PartChamfer btlChamfer = null;

							// Si aucun outil ne nécessite de traduire les chanfreins, on ne cherche pas à en récupérer
							if ((chamfers?.Count > 0) && getChamfers)
							{
								List<Too::PartChamfer> matchingChamfers = chamfers.Where(x => x.CurvesId != null && x.CurvesId.Count > 0 && x.CurvesId.Contains(i)).ToList();
								if (matchingChamfers != null && matchingChamfers.Count > 0)
								{
									btlChamfer = matchingChamfers.First();
								}
							}

							bool pointInserted = true;
							if (storedEP != null)
							{
								// If the previous end point equals this curve's start, the curve
								// is read in the other direction and flagged so that no duplicate
								// point is written.
								SL::DstvExportPoint nextStartPoint = GetCurvePoint(curve, planeBeforePlaneBasis, false, btlChamfer, profileThickness, !getStart);
								if (storedEP == nextStartPoint)
								{
									// On ne doit pas faire de nouveau point, donc on inverse le sens de prise des points sur cette courbe
									pointInserted = false;
									getStart = !getStart;
								}
							}
							else
							{
								// Si le path est fermé
								if (tooling.Path3D.IsClosed() && path.Curves.Count > 2)
								{
									SL::DstvExportPoint pCurrent = GetCurvePoint(curve, planeBeforePlaneBasis, false, btlChamfer, profileThickness, !getStart);
									if (GetCurvePoint(path.Curves.Last(), planeBeforePlaneBasis, false, btlChamfer, profileThickness, !getStart) == pCurrent)
									{
										pointInserted = false;
										getStart = !getStart;
									}
								}
							}

							SL::DstvExportPoint pDef = GetCurvePoint(curve, planeBeforePlaneBasis, pointInserted, btlChamfer, profileThickness, !getStart);
							if (pDef != null)
								points.Add(pDef);

							// On inverse la prise de mesure pour le point de fin
							pointInserted = !pointInserted;
							

							SL::DstvExportPoint pEnd = GetCurvePoint(curve, planeBeforePlaneBasis, pointInserted, btlChamfer, profileThickness, !getStart);
							if (pEnd != null)
							{
								// The last end point is kept to detect shared vertices with the
								// next curve and to close an open path.
								storedEP = pEnd;
								// Si on a un cercle, on ajoute le deuxième point pour créer les demi cercles résultants du cercle
								if (curve.CurveType == ValvoNia.Cad.Geometry.CurveType.Circle)
									points.Add(pEnd);
							}

							if (tooling.ToolingType == Cam::ToolingType.Contour && radius && curve.CurveType == ValvoNia.Cad.Geometry.CurveType.Arc && Math.Abs(pDef.R) > 0.01)
							{
								try
								{
									// On ajoute le rayon des points de T
									F2::Arc2D cArc = (F2::Arc2D)curve;
									if (cArc != null)
									{
										// A tangent point is added only for arcs shorter than a
										// half turn on the front web or bottom flange, or longer
										// than a half turn on the top flange or back web. The 1E-2
										// margin keeps exact half circles out of both cases.
										if ((cArc.Domain.Length < Math.PI - 1E-2 && (tooling.Plane == Cam::PartPlane.FrontWeb || tooling.Plane == Cam::PartPlane.BottomFlange)) ||
											(cArc.Domain.Length > Math.PI - 1E-2 && (tooling.Plane == Cam::PartPlane.TopFlange || tooling.Plane == Cam::PartPlane.BackWeb))
											)
										{
											F2::Vector2D vStart = cArc.TangentAt(0);
											F2::Vector2D vEnd = cArc.TangentAt(1);
											// Colinear end tangents would give no single
											// intersection, so no T point is built.
											if (!F2::Vector2D.AreColinear(vStart, vEnd))
											{
												F2::Point2D arcStart = cArc.PointAt(0);
												F2::Point2D arcEnd = cArc.PointAt(1);
												// On recherche le point d'intersection des deux tangentes
												F2::Line2D l1 = new F2::Line2D(arcStart, arcStart + (F2::Point2D)vStart);
												F2::Line2D l2 = new F2::Line2D(arcEnd, arcEnd + (F2::Point2D)vEnd);
												F2::Point2D pIntersect = null;
												if (F2::Line2D.Intersection(l1, l2, out pIntersect) ==
													Geometry.LineIntersectionType.UniquePoint && pIntersect != null)
												{
													// Arcs whose ends are under 0.01 apart give no T
													// point.
													if (F2::Point2D.Distance(arcStart, arcEnd) > 0.01)
													{
														// On ajoute le point T intersection des tangentes
														SL::DstvExportPoint rPoint = new SL::DstvExportPoint()
														{
															X = pIntersect.X,
															Y = pIntersect.Y,
															R = pDef.R,
															Type = DstvContourType.T,
														};
														points.Add(rPoint);
													}
												}
											}
										}
									}
								}
								catch
								{ }
							}
						}

						if (points != null && points.Count > 0)
						{
							// A closed path repeats its first point, without radius, to close the
							// contour. An open path ends on the last stored end point.
							if (!tooling.Path3D.IsOpened)
							{
								points.Add(new SL::DstvExportPoint()
								{
									X = points[0].X,
									Y = points[0].Y,
								});
							}
							else if (storedEP != null)
							{
								points.Add(storedEP);
							}
						}
					}
				}
			}

			return points;
		}


		/// <summary>
		/// Obtient les informations d'un point pour une courbe donné, pour un plan
		/// </summary>
		/// <param name="curve">La courbe</param>
		/// <param name="face">Le plan</param>
		/// <param name="getStart">Vrai si l'on souhaite obtenir les coordonnées du début de la courbe</param>
		/// <param name="chamfer">Le chanfrein associé au point</param>
		/// <param name="thickness">L'épaisseur de l'âme ou de l'aile du profilé</param>
		/// <param name="ccw">Vrai si l'on souhaite des sens anti-horaires</param>
		/// <returns>Le point demandé</returns>
		internal static SL::DstvExportPoint GetCurvePoint(F2::ICurve2D curve, Cam::PartPlane face, bool getStart = true, Too::PartChamfer chamfer = null, double thickness = 0, bool ccw = true)
		{
			if (curve == null)
				throw new ArgumentNullException(AM.fwd(new byte[] { 118, 114, 85, 114, 87, 26, 27, 18, 175, 153, 98, 60, 15, 255, 126, 236, 76, 96, 161, 183, 182, 10, 168, 12, 210, 186, 107, 183 }, new byte[] { 159, 137, 197, 156, 147, 119, 126, 167 }));
			if (curve.StartPoint == null || curve.EndPoint == null)
				throw new ArgumentNullException(AM.fwd(new byte[] { 118, 114, 85, 114, 87, 26, 27, 18, 175, 153, 98, 60, 15, 255, 126, 236, 76, 96, 161, 183, 182, 10, 168, 12, 210, 186, 107, 183 }, new byte[] { 159, 137, 197, 156, 147, 119, 126, 167 }));

			// Curve types other than circle, segment and arc give null, and the caller skips them.
			SL::DstvExportPoint ep = null;

			switch (curve.CurveType)
			{
				case GeK.CurveType.Circle:
					Geometry.Geometry2D.Circle2D c2d = (Geometry.Geometry2D.Circle2D)curve;
					if (getStart)
						ep = new SL::DstvExportPoint()
						{
							// A circle's start is taken at parameter 0 and its other point at 0.5,
							// the opposite side.
							X = c2d.PointAt(0).X,
							Y = c2d.PointAt(0).Y,
							R = c2d.Radius,
						};
					else
						ep = new SL::DstvExportPoint()
						{
							X = c2d.PointAt(0.5).X,
							Y = c2d.PointAt(0.5).Y,
							R = c2d.Radius,
						};
					break;
				case GeK.CurveType.Segment:
					Geometry.Geometry2D.Segment2D s2d = (Geometry.Geometry2D.Segment2D)curve;
					if (getStart)
						ep = new SL::DstvExportPoint()
						{
							X = curve.StartPoint.X,
							Y = curve.StartPoint.Y,
						};
					else
						ep = new SL::DstvExportPoint()
						{
							X = curve.EndPoint.X,
							Y = curve.EndPoint.Y,
						};
					break;
				case GeK.CurveType.Arc:
					Geometry.Geometry2D.Arc2D a2d = (Geometry.Geometry2D.Arc2D)curve;
					if (getStart)
						ep = new SL::DstvExportPoint()
						{
							X = a2d.StartPoint.X,
							Y = a2d.StartPoint.Y,
							R = a2d.Radius,
						};
					else
						ep = new SL::DstvExportPoint()
						{
							X = a2d.EndPoint.X,
							Y = a2d.EndPoint.Y,
							R = a2d.Radius,
						};
					break;
				default:
					break;
			}

			if (ep != null)
			{
				// The chamfer offset is applied before the radius sign is set.
				if (chamfer != null)
					AddChamfer(ep, chamfer, thickness);

				// Clockwise output stores the radius as negative. The 1E-4 threshold leaves
				// segments with zero radius unsigned.
				if (!ccw && Math.Abs(ep.R) > 1E-4)
					ep.R = -ep.R;
			}

			return ep;
		}

		#endregion

		#endregion

	}
}
