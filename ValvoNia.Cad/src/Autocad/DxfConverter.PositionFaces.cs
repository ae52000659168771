using devDept.Eyeshot.Translators;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Autocad
{
	public static partial class DxfConverter
	{
		#region Methods

		#region Private
		/// <summary>
		/// Positionne les lignes horizontales des face-parts
		/// </summary>
		/// <param name="part"></param>
		private static void PositionFaces(DxfPart part)
		{
			// Only faces with an outline (OutlineId > -1) are moved. All toolings of such a face
			// are moved along with it.
			if (part != null && part.Faces.Count > 0)
			{
				CoordinateSystem3D coords = new CoordinateSystem3D(new Point3D(0, 0, 0), Vector3D.AxisX, Vector3D.AxisY);
				if (part.Faces.Where(f => f.OutlineId > -1).Count() > 0)
				{
					// The common reference X is the smallest outline Xmin across all faces.
					double xmin = part.Faces.Where(f => f.OutlineId > -1).Min(t => t.Toolings[t.OutlineId].Path3D.BoundingBox.Xmin);
					CoordinateSystem3D csTo;
					Transformation3D matrix;
					int longestFaceId = -1;
					double lmax = 0;
					int i = 0;
					//Recherche du parcours externe le plus proche des lignes de référence
					while (i < part.Faces.Count)
					{
						if (part.Faces[i].OutlineId > -1)
						{
							double faceXmin = part.Faces[i].Toolings[part.Faces[i].OutlineId].Path3D.BoundingBox.Xmin;
							// Outlines that start within 0.01 of the reference X are candidates.
							// The one reaching the largest Xmax becomes the reference face.
							if (Math.Abs(faceXmin - xmin) < 0.01)
							{
								if (longestFaceId == -1)
								{
									longestFaceId = i;
								}
								else if (part.Faces[i].Toolings[part.Faces[i].OutlineId].Path3D.BoundingBox.Xmax - xmin > part.Faces[longestFaceId].Toolings[part.Faces[longestFaceId].OutlineId].Path3D.BoundingBox.Xmax)
								{
									longestFaceId = i;
								}
							}
							// Each face is shifted on its own, so that its outline Ymin and the
							// common xmin land on the origin.
							lmax = part.Faces[i].Toolings[part.Faces[i].OutlineId].Path3D.BoundingBox.Ymin;
							csTo = new CoordinateSystem3D(new Point3D(xmin, lmax, 0), Vector3D.AxisX, Vector3D.AxisY);

							matrix = coords.ToAnotherCS(csTo);

							int j = 0;
							while (j < part.Faces[i].Toolings.Count)
							{
								if (part.Faces[i].Toolings[j].Path3D != null)
								{
									if(part.Faces[i].Toolings[j].Path3D.Curves.Count > 0)
									{
										// Toolings with no curves are skipped, because an empty
										// path has no bounding box to move.
										part.Faces[i].Toolings[j].Path3D.TransformBy(matrix.Translation);
									}	
								}
								j++;
							}
						}
						i++;
					}
					
				
					//Déplacement des faces situées après le parcours le plus long pour les aligner sur le début de celui-ci.
					if(longestFaceId > -1)
	                {
						double lmin = part.Faces[longestFaceId].Toolings[part.Faces[longestFaceId].OutlineId].Path3D.BoundingBox.Xmin;
						double lmax2 = part.Faces[longestFaceId].Toolings[part.Faces[longestFaceId].OutlineId].Path3D.BoundingBox.Xmax;
						Vector3D diff;
						i = 0;
						while (i < part.Faces.Count)
						{
							if (i != longestFaceId && part.Faces[i].OutlineId > -1)
							{
								double lmin2 = part.Faces[i].Toolings[part.Faces[i].OutlineId].Path3D.BoundingBox.Xmin;
								// Only faces lying entirely to the right of the reference outline
								// are pulled back. Their outline start then lines up with the
								// start of the reference outline.
								if (lmin2 > lmax2)
								{
									diff = new Vector3D(lmin - lmin2, 0, 0);

									int j = 0;
									while (j < part.Faces[i].Toolings.Count)
									{
										if (part.Faces[i].Toolings[j].Path3D != null)
										{
											if (part.Faces[i].Toolings[j].Path3D.Curves.Count > 0)
											{
												part.Faces[i].Toolings[j].Path3D.Translate(diff);
											}
										}
										j++;
									}
								}
							}
							i++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds tooling.Path3D from the drawing entities listed in EntitiesId. Types left at
		/// the default value or set to Ignore are skipped, so their existing path is kept
		/// unchanged.
		/// </summary>
		private static void BuildToolingPath(DxfTooling tooling, double tolerance, double adjustmentDistance = 1e-6)
		{
			if (tooling.ToolingType != default(DxfToolingType) && tooling.ToolingType != DxfToolingType.Ignore)
			{
				bool foundSloppedHole = false;

				//On nettoie la courbe
				tooling.Path3D.Curves.Clear();

				//On renseigne les courbes
				tooling.Path3D.IsOpened = tooling.IsOpened;
				foreach (var entityOption in tooling.EntitiesId)
				{
					// A clone is scaled, so the entity stored in the drawing keeps its original
					// size across repeated calls.
					var entity = tooling.DxfFace.DxfPart.DxfFile.Entities[entityOption.Item1].EyeShotEntity.Clone() as devDept.Eyeshot.Entities.Entity;
					entity.Scale(tooling.DxfFace.DxfPart.Nomenclature.Scale);
					if (tooling.ToolingType == DxfToolingType.SloppedHole)
					{
						if (entity is devDept.Eyeshot.Entities.Ellipse || entity is devDept.Eyeshot.Entities.EllipticalArc)
						{
							devDept.Eyeshot.Entities.Ellipse eyEllipse = null;
							if (entity is devDept.Eyeshot.Entities.EllipticalArc arc)
							{
								// An elliptical arc is turned into an ellipse only when its domain
								// is a full turn. A partial arc falls through to the generic curve
								// handling.
								if (arc.Domain.IsTwoPI)
								{
									//Si l'arc fait 2pi, on le remplace par une ellipse complète
									double z = arc.Center.Z;
									eyEllipse = new devDept.Eyeshot.Entities.Ellipse(arc.Plane, arc.Center, arc.RadiusX, arc.RadiusY);
									eyEllipse.Translate(new devDept.Geometry.Vector3D(0, 0, z));
								}
							}
							else if (entity is devDept.Eyeshot.Entities.Ellipse)
							{
								eyEllipse = entity as devDept.Eyeshot.Entities.Ellipse;
							}
							if (eyEllipse != null)
							{
								// Once an ellipse is found, the path is replaced by that single
								// curve. Every later entity of the tooling is then left out, and
								// the closing, orientation and flattening steps below are skipped.
								foundSloppedHole = true;
								tooling.Path3D = new Path3D();
								tooling.Path3D.Curves.Add(EyeshotHelper.FromEllipse(eyEllipse));
							}
						}
					}

					if (!foundSloppedHole)
					{
						if (entity is devDept.Eyeshot.Entities.ICurve)
						{
							var curvesArray = EyeshotHelper.GetCurveArray(entity as devDept.Eyeshot.Entities.ICurve, tolerance, adjustmentDistance);
							for (int i = 0; i < curvesArray.Count(); i++)
							{
								var curveItem = curvesArray[i];
								//Eyeshot utilise des arcs de cercles dans des plans XY et XZ lors de la création de cercles. Il faut alors modifier ces arcs de cercle en arc de cercle classique.
								if (curveItem is devDept.Eyeshot.Entities.Arc arc)
								{
									var segment = new devDept.Geometry.Segment3D(arc.StartPoint, arc.EndPoint);
									// Within 1e-6, an arc whose midpoint lies on its chord is flat
									// and is replaced by a line.
									if (segment.MidPoint.DistanceTo(arc.MidPoint) < 1e-6)
                                    {
										//si l'arc est en fait une ligne on le transforme en ligne afin d'augmenter les performances du logiciel
										curvesArray[i] = new devDept.Eyeshot.Entities.Line(arc.StartPoint, arc.EndPoint);
									}
                                    else
                                    {
										// An arc whose normal points down is rebuilt in XY with
										// its start and end points swapped. This keeps the same
										// sweep once it is seen from +Z.
										if (arc.Plane.AxisZ == devDept.Geometry.Vector3D.AxisZ * -1)
										{
											double z = arc.Center.Z;
											var newArc = new devDept.Eyeshot.Entities.Arc(devDept.Geometry.Plane.XY, arc.Center, arc.EndPoint, arc.StartPoint);
											newArc.Translate(new devDept.Geometry.Vector3D(0, 0, z));

											//Si l'arc est représenté par un cercles car l'ouvretus est complet ou presque (07/04/2022)
											double circlelength = new devDept.Eyeshot.Entities.Circle(devDept.Geometry.Plane.XY, newArc.Center, arc.Radius).Length();
											// When the arc length is within 0.01 of the full
											// circle length, the arc is treated as a closed
											// circle.
											if (newArc.IsCircle || Math.Abs(circlelength - newArc.Length()) < 0.01)
											{
												//On redéfinit le cercle pour qu'il soit en Z=0
												curvesArray[i] = new devDept.Eyeshot.Entities.Circle(devDept.Geometry.Plane.XY, newArc.Center, arc.Radius);
											}
											else
											{
												curvesArray[i] = newArc;
											}
										}
										else
										{
											//Sinon on le convertit en arc dans le plan XY
											double z = arc.Center.Z;
											var newArc = new devDept.Eyeshot.Entities.Arc(devDept.Geometry.Plane.XY, arc.Center, arc.StartPoint, arc.EndPoint);
											newArc.Translate(new devDept.Geometry.Vector3D(0, 0, z));

											//Si l'arc est représenté par un cercles car l'ouvretus est complet ou presque (07/04/2022)
											double circlelength = new devDept.Eyeshot.Entities.Circle(devDept.Geometry.Plane.XY, newArc.Center, arc.Radius).Length();
											if (newArc.IsCircle || Math.Abs(circlelength - newArc.Length()) < 0.01)
											{
												//On redéfinit le cercle pour qu'il soit en Z=0
												curvesArray[i] = new devDept.Eyeshot.Entities.Circle(devDept.Geometry.Plane.XY, newArc.Center, arc.Radius);
											}
											else
											{
												curvesArray[i] = newArc;
											}
										}
									}	
								}
								//Les cercles sont parfois en plan XZ avec une hauteur non-nulle
								else if (curveItem is devDept.Eyeshot.Entities.Circle circle)
								{
									if (circle.Plane.AxisZ != devDept.Geometry.Vector3D.AxisZ)
									{
										double z = circle.Center.Z;
										var newCircle = new devDept.Eyeshot.Entities.Circle(devDept.Geometry.Plane.XY, circle.Center, circle.Radius);
										newCircle.Translate(new devDept.Geometry.Vector3D(0, 0, z));
										curvesArray[i] = newCircle;
									}
								}
							}

							// Item2 marks an entity drawn in the opposite direction. Its curves
							// are then added last to first.
							if (!entityOption.Item2)
							{
								for (int i = 0; i < curvesArray.Count(); i++)
								{
									var curve3D = EyeshotHelper.FromICurve(curvesArray[i]);
									if (curve3D != null)
									{
										tooling.Path3D.Curves.Add(curve3D);
									}
								}
							}
							else
							{
								//L'entité est inversée : on parcourt les courbes à l'envers et on retourne celles qui ne sont pas des arcs
								for (int i = curvesArray.Count() - 1; i >= 0; i--)
								{
									var curve3D = EyeshotHelper.FromICurve(curvesArray[i]);
									// Arcs are added without Reverse, so only lines and other
									// curves get flipped here.
									if (curve3D != null && !(curvesArray[i] is devDept.Eyeshot.Entities.Arc))
									{
										curve3D.Reverse();
									}
									if (curve3D != null)
									{
										tooling.Path3D.Curves.Add(curve3D);
									}
								}
							}
						}
						else if (entity is devDept.Eyeshot.Entities.Text)
						{
							var entityText = entity.Clone() as devDept.Eyeshot.Entities.Text;

							// A text entity becomes a single segment. It starts at the insertion
							// point and runs along the text X axis, with a length equal to the
							// text height. For example, height 5 on the X axis gives a segment
							// from (x, y) to (x+5, y).
							var translation = new Translation3D(new Vector3D(entityText.Plane.AxisX.X, entityText.Plane.AxisX.Y, entityText.Plane.AxisX.Z) * entityText.Height);
							var segment = new Segment3D(entityText.InsertionPoint.X, entityText.InsertionPoint.Y, entityText.InsertionPoint.Z, entityText.InsertionPoint.X, entityText.InsertionPoint.Y, entityText.InsertionPoint.Z);
							segment.P1.TransformBy(translation.Matrix);
							var segCurve = EyeshotHelper.FromICurve(new devDept.Eyeshot.Entities.Line(segment.P0.X, segment.P0.Y, segment.P0.Z, segment.P1.X, segment.P1.Y, segment.P1.Z));
							tooling.Path3D.Curves.Add(segCurve);
						}
					}
				}

				//Si le path3D a été construit par curves 2D, il est maintenant construit.
				if (!foundSloppedHole)
				{
					// Closing is attempted only for toolings that must be closed. Opened toolings
					// keep their gaps.
					if (!tooling.IsOpened)
					{
						//Si le parcours doit être fermé mais ne l'est pas, on ajuste les courbes
						if (!tooling.Path3D.IsClosed(1e-6))
						{
							tooling.Path3D.AdjustCurves(adjustmentDistance);
						}
					}

					PlanarSurface plane, planeBis;
					if (tooling.Path3D.IsPlanar(out plane))
					{
						// Paths running counterclockwise in XY are reversed, which always leaves
						// planar paths in the opposite turning direction. Arcs are left out of the
						// reversal.
						if (tooling.Path3D.IsTrigo(PlanarSurface.XY))
						{
							tooling.Path3D.ReverseWithoutArcs();

							planeBis = null;
							// After the reversal the plane is measured again. The path is then
							// moved down to Z=0 using that new plane when one is found.
							if (tooling.Path3D.IsPlanar(out planeBis))
							{
								tooling.Path3D.Translate(new Vector3D(0, 0, -planeBis.Point.Z));
							}
							else
							{
								tooling.Path3D.Translate(new Vector3D(0, 0, -plane.Point.Z));
							}
						}
						else
						{
							tooling.Path3D.Translate(new Vector3D(0, 0, -plane.Point.Z));
						}
					}
					else
					{
						// A path that is not planar is flattened onto XY instead of being
						// translated.
						tooling.Path3D.ProjectTo(PlanarSurface.XY);
					}
					tooling.Path3D.GetWithoutMultiArcs(adjustmentDistance);
				}
			}
		}
		#endregion

		#region Publics
		/// <summary>
		/// Permet de changement le type de tooling d'un DxfPart
		/// </summary>
		/// <param name="part"></param>
		/// <param name="options"></param>
		/// <param name="entitiesId"></param>
		/// <param name="toolingType"></param>
		/// <param name="plane"></param>
		/// <param name="toolingProperties"></param>
		public static void SetTooling(DxfPart part, AutocadImportOptions options, List<int> entitiesId, DxfToolingType toolingType, DxfPlane plane, DxfToolingProperties toolingProperties = null)
		{
			// A null part does nothing. A non-positive scale counts as 1, so the tolerance
			// division never divides by zero.
			if (part != null)
			{
				//Pour gérer le cas où on utilise autre chose que les millimètres.
				double scale = part.Nomenclature.Scale > 0 ? part.Nomenclature.Scale : 1;
				double tolerance = options.Precision / scale;
				AddSurface(part);
				entitiesId = ExtractLeadCut(part, entitiesId, toolingType);
				DeleteEntities(part, entitiesId);
				AddToTooling(part, entitiesId, toolingType, plane, toolingProperties);
				CreateAutomaticFaces(part, options, tolerance);
				double pathTolerance = tolerance;
				// Paths get a coarser tolerance than entity matching when the drawing scale is set
				// and the tolerance is below 1. The factor grows with the scale. For example, with
				// Precision 0.01 and Scale 25, pathTolerance = 0.01 * 100 = 1.
				if (tolerance < 1 && part.Nomenclature.Scale > 0)
				{
					if (part.Nomenclature.Scale < 10)
					{
						pathTolerance = options.Precision * 10;
					}
					else if (part.Nomenclature.Scale < 50)
					{
						pathTolerance = options.Precision * 100;
					}
					else if (part.Nomenclature.Scale < 100)
					{
						pathTolerance = options.Precision * 500;
					}
					else
					{
						pathTolerance = options.Precision * 1000;
					}
				}
				ConvertMoveExternalOutlines(part, options.ManageOpenedOutlines, pathTolerance);
				ConvertMoveLocalOutlines(part, pathTolerance);
				ToolingOperation(part);
				// Faces are aligned last, once every tooling path has been built.
				PositionFaces(part);
			}
		}
        #endregion
        #endregion
    }
}
