/*
 * Sets up the hole toolings on the top face of a CAM part and assigns processes and tools to them
 * from the WS parameter service. CreateHoles walks the top-face holes that are not yet used. Round
 * holes get milling or slot drilling. Arc slots and other shapes are handed to CreateArcSlot or
 * CreateHole, and the holes those return are collected for deletion. A non-round hole whose
 * PartHoleProperties match an earlier hole copies that hole's process, quality and tool code.
 * After the loop, the toolings under notch holes are removed, LevelHoles removes the collected
 * holes, and milled holes whose depth differs from the target get male toolings.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;
using System.Linq;
using static Jalvavel.Processes.Plm.ProductionTree.Serialization.Profiles;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Processes.Plm.Met
{
	public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
	{
		/// <summary>
		/// Multi-arcs in the path are flattened on the milling plane before the bean-slot test,
		/// which also yields the diameter. Only a bean slot changes the milling. A zero depth turns
		/// it into XYZ, and the tool description is copied only when a milling tool of that
		/// diameter is found.
		/// </summary>
		private void SetMillingProperties(int schemaId, string wsConnectionString, PartMilling milling)
		{
			var pathWithoutArcs = milling.Path3D.GetWithoutMultiArcs(Cam3DHelper.GetPlane(milling.Plane));
			var diameter = 0.0;

			var isSlot = pathWithoutArcs.IsBeanSlot(out diameter);

			if (isSlot)
			{
				int multiplicity = 3;
				if (milling.Depth == 0)
				{
					multiplicity = 2;
					milling.Type = PartMillingType.XYZ;
				}
				GenericTool gt = WsParamGetter.GetTool(schemaId, wsConnectionString, ToolType.Milling, diameter);
				if (gt != null)
				{
					milling.ToolDescription = gt.Description;
				}
			}
		}

		/// <summary>
		/// Setta le properties degli holes
		/// </summary>
		/// <param name="schemaId"></param>
		/// <param name="wsConnectionString"></param>
		/// <param name="cam3d"></param>
		/// <param name="toolingSolrozoGrants"></param>
		private void CreateHoles(int schemaId, string wsConnectionString, Cam3D cam3d,
			ref SolrozoCamDrafterToolingGrants toolingSolrozoGrants,
			double depth, DprGenerationMethod oldMethod)
		{
			var holes = cam3d.Toolings.Parts.Holes;
			if (holes != null && holes.Count > 0)
			{
				List<PartHole> toBeDeleted = new List<PartHole>();
				List<PartHole> notchHoles = new List<PartHole>();
				// Computed once and passed to every CreateArcSlot call.
				bool isMaster = IsMaster(schemaId, wsConnectionString);
				// Item1 is the first hole processed with a given set of properties. Item2 is the
				// list of holes CreateHole generated for it, or null if it generated none.
				Dictionary<PartHoleProperties, Tuple<PartHole, List<PartHole>>> holeFromSign = new Dictionary<PartHoleProperties, Tuple<PartHole, List<PartHole>>>();
				foreach (var hole in holes)
				{
					// Holes off the XY plane, or already marked Used, are only logged.
					if (hole.RefPoints.Plane == PartPlane.XY && hole.Status != ToolingStatus.Used)
					{
						/***
						 * Siamo in top (XY)
						 */
						if (hole.Options?.Any(opt=>opt.Side==PartHoleOptionSide.Side2)==true)
                        {
							base.OnLog(LogEventType.Debug, "Drafter.CreateHoles.HoleSkipped: " + hole.ToString(), "");
							continue;
						}

						var temp = new PartHoleProperties(hole);
						// Round holes and arc slots are never matched against earlier holes, so
						// each is processed on its own.
						if (hole.Geometry != PartHoleGeometry.Round && hole.Geometry != PartHoleGeometry.ArcSlot)
						{
							Tuple<PartHole, List<PartHole>> value = null;
							// A matching earlier hole means this one creates no geometry: that
							// hole's generated holes are added to the deletion list, and its
							// process, quality and tool code are copied here.
							if (holeFromSign.TryGetValue(temp, out value))
							{
								if (value != null)
								{
									if (value.Item2 != null && value.Item2.Count() > 0)
									{
										toBeDeleted.AddRange(value.Item2);
										if (hole.Geometry == PartHoleGeometry.ArcSlot)
										{
											notchHoles.Add(hole);
										}
									}
								}
								hole.Process = value.Item1.Process;
								hole.Quality = value.Item1.Quality;
								hole.ToolCode = value.Item1.ToolCode;
								continue;
							}
						}

						switch (hole.Geometry)
						{
							case PartHoleGeometry.Round:
                                {
									// A milling tool is tried only for an unprocessed hole with
									// zero depth. The diameter is taken as twice the radius, so a
									// radius of 4 gives 8.
									if (hole.Process == PartHoleProcess.NONE && temp.Depth == 0)
									{
										temp.Diameter = temp.Radius * 2;
										var gt = GetTool(schemaId, wsConnectionString, hole, ToolType.Milling, temp, 2, true);
										// Milling needs both a tool and a diameter no larger than
										// the maximum milling diameter in the parameters.
										if (gt != null && temp.Diameter <= WsParamGetter.GetMillingMaxDiameter(schemaId, wsConnectionString))
										{
											hole.Process = PartHoleProcess.Milling;
										}
										// Without a milling tool, a drilling tool is looked up by
										// width, length and positive angle. If one is found, the
										// hole becomes slot drilling with lower-left reference
										// points at its contour midpoint, and the round case ends.
										if (gt == null)
										{
											gt = WsParamGetter.GetTool(schemaId, wsConnectionString, ToolType.Drilling, hole.Width, null, null, false, 52,
												hole.Length, Utility.GetPositiveAngleDegree(hole.Angle), true);
											if (gt != null)
											{
												hole.Process = PartHoleProcess.SlotDrilling;
												hole.ToolCode = gt.Description;
												hole.RefPoints = new PartHoleRefPoints(hole, hole.Plane, PartHoleReference.LowerLeft, hole.GetContour().MidPoint);
												break;
											}
										}
									}
									// CreateProcess is reached only when the process is Milling,
									// or when it is NONE with a positive depth.
									if ((hole.Process != PartHoleProcess.Milling) && (hole.Process != PartHoleProcess.NONE || temp.Depth <= 0.0))
									{
										break;
									}
									temp.Diameter = hole.Diameter;

									CreateProcess(schemaId, wsConnectionString, hole, temp);
									break;
								}
							case PartHoleGeometry.ArcSlot:
								{
									// The arc slot becomes a notch hole, so its child toolings are
									// removed after the loop.
									var holesNet = CreateArcSlot(schemaId, wsConnectionString, hole, ref toolingSolrozoGrants, depth, isMaster, oldMethod);
									if (holesNet != null && holesNet.Count() > 0)
									{
										toBeDeleted.AddRange(holesNet);
										notchHoles.Add(hole);
									}
								}
								break;
							default:
								{
									// The result is stored even when nothing was generated, so
									// later matching holes still copy this process. A duplicate
									// key cannot reach this point, because the lookup above would
									// already have continued.
									var holesNet = CreateHole(schemaId, wsConnectionString, hole, ref toolingSolrozoGrants, depth);
									if (holesNet != null && holesNet.Count > 0)
									{
										toBeDeleted.AddRange(holesNet);
										var keyVal = new Tuple<PartHole, List<PartHole>>(hole, holesNet);
										holeFromSign.Add(temp, keyVal);
									}
									else
									{
										var keyVal = new Tuple<PartHole, List<PartHole>>(hole, null);
										holeFromSign.Add(temp, keyVal);
									}
									break;
								}
						}
					}
					else
					{
						base.OnLog(LogEventType.Debug, "Drafter.CreateHoles.HoleSkipped: " + hole.ToString(), "");
					}
				}
				if (notchHoles.Count > 0)
				{
					foreach (var toolings in cam3d.Toolings.Parts)
					{
						// The index advances only when nothing is removed, because removing an
						// item shifts the next one into position i.
						for (int i = 0; i < toolings.Count;)
						{
							var tooling = toolings.Items[i];

							if (notchHoles.Exists(hol => tooling.ItemParent != null && hol.Id == tooling.ItemParent.Id))
							{
								toolings.Remove(tooling);
							}
							else
							{
								i++;
							}
						}
					}
				}
				if (toBeDeleted.Count > 0)
				{
					LevelHoles(cam3d, toBeDeleted);
				}
				// The male tooling is built only from the first curve of the path. An arc gives a
				// full circle with the same centre and radius, while lines and splines add
				// nothing.
				if (holes.Any(hol => hol.Process == PartHoleProcess.Milling))
				{
					// The male toolings go to the first part of the project structure.
					PartToolings tooling = cam3d.ProjectStructure.Parts.GetFirst().GetToolings();
					foreach (var hole in holes)
					{
						if (hole.Process == PartHoleProcess.Milling && Math.Abs(hole.Depth - depth) > 0.0001)
						{
							Circle3D circle = null;
							var curve = hole.Path3D.Curves.First();
							if (curve != null)
							{
								switch (curve.CurveType)
								{
									case CurveType.Line:
										break;
									case CurveType.Arc:
										var arc = (Arc3D)curve;
										circle = new Circle3D(arc.Center, arc.Radius);
										break;
									case CurveType.Circle:
										circle = (Circle3D)curve;
										break;
									case CurveType.Spline:
										break;
									default:
										break;
								}
								if (circle != null)
								{
									AddMaleToolings(ref toolingSolrozoGrants, tooling, circle);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the first PartToolingList is used before returning. If it has items, each hole is
		/// removed from its first item. If it is empty, a new PartToolings with the list's Id has
		/// the holes removed and is then added. Nothing happens when Parts is null or empty.
		/// </summary>
		private static void LevelHoles(Cam3D cam3d, List<PartHole> holesToBeDeleted)
		{
			if (cam3d.Toolings.Parts != null && cam3d.Toolings.Parts.Count > 0)
			{
				foreach (var item in cam3d.Toolings)
				{
					var toolings = item as PartToolingList;
					if (toolings != null)
					{
						if (toolings.Count > 0)
						{
							var temp = toolings.Items[0];
							holesToBeDeleted.ForEach(hole => temp.Remove(hole));
							return;
						}
						else
						{
							var par = new PartToolings(item.Id);
							holesToBeDeleted.ForEach(hole => par.Remove(hole));
							((PartToolingList)item).Add(par);
							return;
						}
					}
				}
			}
		}
	}
}
