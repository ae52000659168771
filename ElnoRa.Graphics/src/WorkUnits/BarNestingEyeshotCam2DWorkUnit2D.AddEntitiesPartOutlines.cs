/*
 * Builds the 2D bar-nesting preview entities for a part and for the bar direction arrow. Outer
 * contours, inner contours and hidden lines are each filtered by visible face and profile, turned
 * from plane geometry into composite curves, tagged with contour metadata and passed to
 * addContourEntity. Each part method follows the same progress pattern: set the text, continue
 * only if RefreshProgressBar allows it, and stop early when UpdateProgressBar returns false.
 * Outline drawing also rebuilds pointsByPlane from the vertices of each outline curve it builds,
 * grouped by plane.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Entities;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;
using Line = devDept.Eyeshot.Entities.Line;
using ValvoNia.Base.Extensions;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;

namespace ElnoRa.Graphics.WorkUnits
{
	public partial class BarNestingEyeshotCam2DWorkUnit2D
		: PreviewWorkUnit2D
	{
		private void AddEntitiesPartOutlines(Part part)
		{
			Profile m;
			if (part.GetToolings().Contours != null && part.GetToolings().Contours.Count > 0)
			{
				// Cleared as soon as the part has any contour, before the progress check, so it
				// stays false even if drawing is then cancelled.
				firstDraw = false;

				SetProgressBarText(ValvoNia.Base.Traduction.TradWord(eu.bst(8767)));
				if (RefreshProgressBar())
				{
					if (outlines == null)
						outlines = new Dictionary<int, List<Entity>>();

					// Replaced on every call, so only this part's outline vertices remain, whereas
					// outlines is created once and kept.
					pointsByPlane = new Dictionary<PartPlane, List<Point3D>>();
					foreach (var contour in part.GetToolings().Contours)
					{
						if (contour.Contour.Curves.Count > 0)
						{
							if (contour.Type == PartContourType.Outline)
							{
								if (aom.FaceVisibility.VisibleFaces.ContainsKey(contour.Plane))
								{
									if (aom.FaceVisibility.VisibleFaces[contour.Plane])
									{
										// Formed and tubular sections pass even when HasFace
										// reports no face for this plane.
										if (profile.HasFace(contour.Plane) || profile.Type == SectionType.FORMED || profile.Type == SectionType.TUBULAR)
										{
											var g = contour.GetGeometryPlane2D(oi, oj);
											if (g != null)
											{
												var cm = g.ToPath3D(0).ToCompositeCurve();
												if (cm != null)
													if (cm.CurveList != null && cm.CurveList.Count > 0)
													{
														cm.EntityData = contour.Cam3DMetadata;
														// Regenerated here so that Vertices, read just
														// below, reflects the curve; inline curves skip this
														// step because they never read vertices.
														cm.Regen(0);

														if (!pointsByPlane.ContainsKey(contour.Plane))
															pointsByPlane.Add(contour.Plane, new List<Point3D>());

														// Vertices are collected before the Back-plane and
														// status checks, so outlines that end up not drawn
														// still contribute points.
														pointsByPlane[contour.Plane].AddRange(cm.Vertices);

														m = profileItem.GetProfile();
														// For a TUBULAR_FORMED profile the Back-plane
														// outline is not drawn; any other profile or plane
														// goes on to the status check.
														if (m.Type != SectionType.TUBULAR_FORMED || contour.Plane != PartPlane.Back)
														{
															// Only Undefined and DrilledIn are drawn, with the
															// flag argument true for drilled contours; any other
															// status adds nothing.
															if (contour.Status == ToolingStatus.Undefined)
															{
																addContourEntity(cm, contour.Id, ToolingType.BarNesting,
																	eu.bst(8709), contour.Plane, false, part);
															}
															else if (contour.Status == ToolingStatus.DrilledIn)
															{
																// Drilled-in outlines are drawn only while
																// ShowMachinedSolids is off.
																if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions
																	.ShowMachinedSolids)
																{
																	addContourEntity(cm, contour.Id, ToolingType.BarNesting,
																		eu.bst(8709), contour.Plane, true, part);
																}
															}
														}
													}

												// Progress advances once per contour whose plane
												// geometry is non-null, even when the curve turned
												// out empty; a false result abandons the remaining
												// contours.
												if (!UpdateProgressBar())
													return;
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

		private void AddEntitiesPartInlines(Part part)
		{
			if (part.GetToolings().Contours != null && part.GetToolings().Contours.Count > 0)
			{
				SetProgressBarText(ValvoNia.Base.Traduction.TradWord(eu.bst(9018)));
				if (RefreshProgressBar())
				{
					// Inline ids are a running index, not contour.Id: it grows for each contour
					// with a non-empty curve list, including ones whose status draws nothing. With
					// three inlines where the second has no curves, the first and third get ids 0
					// and 1.
					int id = 0;
					if (inlines == null)
						inlines = new Dictionary<int, List<Entity>>();

					foreach (PartContour contour in part.GetToolings().Contours)
					{
						if (contour.Type == PartContourType.Inline)
						{
							if (aom.FaceVisibility.VisibleFaces.ContainsKey(contour.Plane))
							{
								if (aom.FaceVisibility.VisibleFaces[contour.Plane])
								{
									if (profile.HasFace(contour.Plane))
									{
										var g = contour.GetGeometryPlane2D(oi, oj);
										if (g != null)
										{
											var cm = g.ToPath3D(0).ToCompositeCurve();
											if (cm != null)
											{
												if (cm.CurveList != null && cm.CurveList.Count > 0)
												{
													cm.EntityData = contour.Cam3DMetadata;
													if (contour.Status == ToolingStatus.Undefined)
													{
														addContourEntity(cm, id, ToolingType.BarNesting,
															eu.bst(9072), contour.Plane, false, part);
													}
													else if (contour.Status == ToolingStatus.DrilledIn)
													{
														if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions
															.ShowMachinedSolids)
														{
															// Unlike the Undefined case, the drilled-in inline
															// is added with no part.
															addContourEntity(cm, id, ToolingType.BarNesting,
																eu.bst(9072), contour.Plane, true, null);
														}
													}

													id++;
												}
											}

											if (!UpdateProgressBar())
												return;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		private void AddEntitiesPartHiddenLines(Part part, string toolingName, Transformation3D transformation = null)
		{
			if (part.GetToolings().Contours != null && part.GetToolings().Contours.Count > 0)
			{
				SetProgressBarText(ValvoNia.Base.Traduction.TradWord(eu.bst(7382)));
				if (RefreshProgressBar())
				{
					// Every plane of the enum is visited, whichever planes the contours use.
					foreach (PartPlane plane in Enum.GetValues(typeof(PartPlane)))
					{
						if (aom.FaceVisibility.VisibleFaces.ContainsKey(plane))
						{
							if (aom.FaceVisibility.VisibleFaces[plane])
							{
								if (profile.HasFace(plane))
								{
									List<
										Tuple<LineType, Segment3D>> hiddenLines = part.GetHiddenLines(plane);
									if (hiddenLines != null)
									{
										// The transformation moves the shared segments in place
										// only while the first outline contour on this plane is
										// handled; later outline contours on the same plane reuse
										// the already moved segments instead of moving them again.
										bool transformed = false;
										foreach (PartContour tooling in part.GetToolings().Contours)
										{
											if (tooling.Type == PartContourType.Outline && tooling.Plane == plane)
											{
												foreach (Tuple<LineType, Segment3D> hiddenLine in hiddenLines)
												{
													if (transformation != null && !transformed)
													{
														hiddenLine.Item2.TransformBy(transformation);
													}

													// The red-line flag fills the argument slot that the
													// contour methods use for drilled-in status.
													bool isRedLine = hiddenLine.Item1 == LineType.RedLine;

													// The segment path is cloned, so the projection is
													// given a copy rather than the stored hidden line.
													var markGeometry = tooling.GetGeometryPlane2D(oi, oj,
														hiddenLine.Item2.ToPath().Clone() as Path3D);
													// Segments that yield no geometry on this contour's
													// plane are skipped.
													if (markGeometry == null)
														continue;
													CompositeCurve mark = markGeometry.ToPath3D(0).ToCompositeCurve();

													mark.EntityData = tooling.Cam3DMetadata;
													addContourEntity(mark, -1, ToolingType.BarNesting, toolingName,
														plane, isRedLine, part);
												}
												transformed = true;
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

		private void AddArrowEntities(double length)
		{
			MachineType mType = MachineType.Other;
			// First() throws when barNestings is empty; the machine type is read from the first entry only.
			object objValue = this.barNestings.First().Cam3DMetadata[eu.bst(7484)];
			// When the metadata value is null, mType stays Other; otherwise its string form is
			// parsed into MachineType.
			if (objValue != null)
				Enum.TryParse(objValue.ToStringValue(eu.bst(7447)), out mType);

			if (mType == MachineType.Other)
			{
				// Other machines get the arrow at the origin: head strokes to (-10, 5) and (-10,
				// -5) and a shaft to (-50, 0), so the tip sits at x = 0.
				Line lineR = new Line(0, 0, 0, -10, 5, 0);
				lineR.ColorMethod = colorMethodType.byLayer;
				lineR.Color = Color.Purple;
				addContourEntity(lineR, -1, ToolingType.BarNesting, eu.bst(7449), PartPlane.Left, false, null);

				Line lineF = new Line(0, 0, 0, -10, -5, 0);
				lineF.ColorMethod = colorMethodType.byLayer;
				lineF.Color = Color.Purple;
				addContourEntity(lineF, -1, ToolingType.BarNesting, eu.bst(7449), PartPlane.Left, false, null);

				Line lineFWidth = new Line(0, 0, 0, -50, 0, 0);
				lineFWidth.ColorMethod = colorMethodType.byLayer;
				lineFWidth.Color = Color.Purple;
				addContourEntity(lineFWidth, -1, ToolingType.BarNesting, eu.bst(7449), PartPlane.Left, false, null);

				return;
			}

			// Any other machine gets the same arrow shifted to the bar end: for length 6000 the
			// tip is at (6000, 0), the head strokes reach (6010, ±5) and the shaft ends at (6050,
			// 0).
			Line lineR2 = new Line(length, 0, 0, length + 10, 5, 0);
			lineR2.ColorMethod = colorMethodType.byLayer;
			lineR2.Color = Color.Purple;
			addContourEntity(lineR2, -1, ToolingType.BarNesting, eu.bst(7449), PartPlane.Left, false, null);

			Line lineL2 = new Line(length, 0, 0, length + 10, -5, 0);
			lineL2.ColorMethod = colorMethodType.byLayer;
			lineL2.Color = Color.Purple;
			addContourEntity(lineL2, -1, ToolingType.BarNesting, eu.bst(7449), PartPlane.Left, false, null);

			Line lineFWidth2 = new Line(length, 0, 0, length + 50, 0, 0);
			lineFWidth2.ColorMethod = colorMethodType.byLayer;
			lineFWidth2.Color = Color.Purple;
			addContourEntity(lineFWidth2, -1, ToolingType.BarNesting, eu.bst(7449), PartPlane.Left, false, null);
		}
	}
}
