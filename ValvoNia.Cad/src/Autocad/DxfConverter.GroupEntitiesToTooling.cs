/*
 * Groups selected DXF entities into toolings and then sorts those toolings between faces.
 * GroupEntitiesToTooling chains curves end to end into open or closed toolings on one face, gives
 * each text and each closed curve its own tooling, and builds every tooling's path.
 * ConvertMoveExternalOutlines marks one closed contour per planar face as its outline and records
 * its index in OutlineId. ConvertMoveLocalOutlines moves toolings only onto faces whose OutlineId
 * is above -1, so it relies on the outline pass having run first.
 */
using devDept.Serialization;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {
	    /// <summary>
	    /// Scans the entity list repeatedly. Each time an entity is consumed or the tolerance
	    /// changes, i is set to -1, so the loop's ++i restarts the scan from the first remaining
	    /// entity. A tooling is finished when its ends meet or when a scan reaches the last entity
	    /// without extending it.
	    /// </summary>
	    private static List<DxfTooling> GroupEntitiesToTooling(DxfPart dxfPart, AutocadImportOptions importOptions, List<int> geoToConvert, double precision, DxfToolingType toolingType, DxfPlane plane, DxfToolingProperties toolingProperties)
	    {
		    List<DxfTooling> out_tooling = new List<DxfTooling>();
		    // When false, joins use a fixed 0.01 tolerance. When true, they use the caller's
		    // precision. It is switched on for one retry pass after a scan finds nothing to join.
		    bool persoTooling = false;

		    DxfFace face = dxfPart.GetFace(plane, true);
		    DxfTooling tooling = new DxfTooling(face, toolingType, toolingProperties);
		    // work on a copy so the caller's list is left untouched
		    geoToConvert = new List<int>(geoToConvert);
		    int i;
			for (i = 0; i < geoToConvert.Count; ++i)
            {
                // For example, with precision 0.001, a gap of 0.005 joins in the first pass, but
                // only gaps under 0.001 join during a retry.
                double tol = persoTooling ? precision : 0.01;
                DxfEntity entity = dxfPart.DxfFile.Entities[geoToConvert[i]];
				if (entity.EyeShotEntity is ICurve)
				{
					if (entity.EyeShotEntity is EllipticalArc arc)
					{
                      // A full-circle arc gets its domain reset to start at angle 0, so its start
                      // and end points are computed from a fixed angle.
                      if (Math.Abs(arc.AngleInRadians - 2 * Math.PI) < 1e-06)
							arc.Domain = new devDept.Geometry.Interval(0.0, 2 * Math.PI);
					}
					else if (entity.EyeShotEntity is Arc arcs && Math.Abs(arcs.AngleInRadians - 2 * Math.PI) < 1e-06)
						arcs.Domain = new devDept.Geometry.Interval(0.0, 2 * Math.PI);
                    // Curves shorter than the current tolerance are skipped but stay in the list.
                    // A 0.005-long curve is ignored while tol is 0.01 and becomes usable once tol
                    // drops to a precision of 0.001.
                    if ((double)((ICurve)entity.EyeShotEntity).Length() < tol)
						continue;
				}

				// single texts are separated
				if (entity.EyeShotEntity is Text)
				{
					DxfTooling textTooling = new DxfTooling(face, toolingType, toolingProperties);
					textTooling.EntitiesId.Add(new System.Tuple<int, bool>(entity.Id, false));
					out_tooling.Add(textTooling);
					textTooling.IsOpened = false;
					geoToConvert.RemoveAt(i);
					// The text is removed from the list, so the restarted scan cannot pick it up
					// again.
					i = -1;
					continue;
				}

				if (!(entity.EyeShotEntity is ICurve))
					continue;

				ICurve uCurve = (ICurve)entity.EyeShotEntity;
				Point2D cStart = EyeshotHelper.FromPoint3D(uCurve.StartPoint);
				Point2D cEnd = EyeshotHelper.FromPoint3D(uCurve.EndPoint);
				if (cStart != null && cEnd != null)
				{
					//closed contours are fully converted
					if (uCurve.IsClosed || (cStart.DistanceTo(cEnd) <= precision && uCurve.Length() > precision))
					{
						// A curve whose gap is within precision also counts as closed. With
						// precision 0.01, a 40-long curve with a 0.005 gap qualifies, while the
						// length test keeps stubs no longer than precision out.
						DxfTooling closedTooling = new DxfTooling(face, toolingType, toolingProperties);
						closedTooling.EntitiesId.Add(new System.Tuple<int, bool>(entity.Id, false));
						out_tooling.Add(closedTooling);
						closedTooling.IsOpened = false;
						geoToConvert.RemoveAt(i);
						i = -1;
						continue;
					}
					else if (tooling.EntitiesId.Count == 0)
					{
						// An empty tooling is seeded with the first open curve found. Every later
						// curve is compared against this chain's two ends.
						tooling.EntitiesId.Add(new System.Tuple<int, bool>(entity.Id, false));
						geoToConvert.RemoveAt(i);
						persoTooling = false;
						i = -1;
						continue;
					}

					//grouping entities
					if (!tooling.Contains(entity.Id, tol))
					{
						// Tries four joins in turn: tooling end to curve start, tooling start to
						// curve end, end to end, and start to start. Only the first match is
						// applied.
						Point2D tooStart = tooling.GetStartPoint();
						Point2D tooEnd = tooling.GetEndPoint();
						if (cStart != null && cEnd != null && cStart.DistanceTo(cEnd) > tol)//may be useless
						{
							if (tooEnd.DistanceTo(cStart) < tol)
							{
								tooling.EntitiesId.Add(new System.Tuple<int, bool>(entity.Id, false));
								geoToConvert.RemoveAt(i);
								persoTooling = false;
								i = -1;
							}
							else if (tooStart.DistanceTo(cEnd) < tol)
							{
								// The curve's end meets the chain's start, so it is prepended in
								// its stored direction.
								tooling.EntitiesId.Insert(0, new System.Tuple<int, bool>(entity.Id, false));
								geoToConvert.RemoveAt(i);
								persoTooling = false;
								i = -1;
							}
							else if (tooEnd.DistanceTo(cEnd) < tol)
							{
								// Ends meet end to end, so the curve normally joins reversed, with
								// Item2 set to true. When both the last entity and this one are
								// arcs, the last arc's traversal start is compared first.
								ICurve uLast = tooling.DxfFace.DxfPart.DxfFile.Entities[tooling.EntitiesId.Last().Item1].EyeShotEntity as ICurve;
								if (uLast != null)
								{
									if (uLast is Arc)
									{
										if (entity.EyeShotEntity is Arc)
										{
											Point2D start = null;
											// Item2 tells which stored point is where the last
											// entity begins along the chain.
											if (tooling.EntitiesId.Last().Item2 == false)
												start = EyeshotHelper.FromPoint3D(uLast.StartPoint);
											else
												start = EyeshotHelper.FromPoint3D(uLast.EndPoint);

											if (start.DistanceTo(cStart) < tol)
											{
												// The new arc starts where the last arc starts, so
												// it goes before that arc, unreversed.
												tooling.EntitiesId.Insert(tooling.EntitiesId.Count - 1, new System.Tuple<int, bool>(entity.Id, false));
											}
											else
											{
												tooling.EntitiesId.Add(new System.Tuple<int, bool>(entity.Id, true));
											}
										}
										else
										{
											tooling.EntitiesId.Add(new System.Tuple<int, bool>(entity.Id, true));
										}
									}
									else
									{
										tooling.EntitiesId.Add(new System.Tuple<int, bool>(entity.Id, true));
									}
								}
								else
								{
									tooling.EntitiesId.Add(new System.Tuple<int, bool>(entity.Id, true));
								}
								geoToConvert.RemoveAt(i);
								persoTooling = false;
								i = -1;
							}
							else if (tooStart.DistanceTo(cStart) < tol)
							{
								// Starts meet, so the curve is prepended reversed.
								tooling.EntitiesId.Insert(0, new System.Tuple<int, bool>(entity.Id, true));
								geoToConvert.RemoveAt(i);
								persoTooling = false;
								i = -1;
							}

							tooStart = tooling.GetStartPoint();
							tooEnd = tooling.GetEndPoint();
							// After a join i is -1, so this runs then only on closure. Without a
							// join it runs when the scan is at the last entity.
							if (tooling.GetStartPoint().DistanceTo(tooling.GetEndPoint()) < tol || i == geoToConvert.Count - 1)
							{
								if (tooling.GetStartPoint().DistanceTo(tooling.GetEndPoint()) < tol)
									tooling.IsOpened = false;
								else
								{
									// Before leaving a chain open, the whole list is rescanned
									// once with the finer precision tolerance.
									if (persoTooling == false && i == geoToConvert.Count - 1)
									{
										persoTooling = true;
										i = -1;
										continue;
									}
									// Open ends are stored flat at z = 0, taken from the chain's
									// 2D start and end.
									tooling.OpenedPoints = new System.Tuple<Geometry.Geometry3D.Point3D, Geometry.Geometry3D.Point3D>(
										new Geometry.Geometry3D.Point3D(tooStart.X, tooStart.Y, 0.0),
										new Geometry.Geometry3D.Point3D(tooEnd.X, tooEnd.Y, 0.0));
								}
								out_tooling.Add(tooling);
								tooling = new DxfTooling(face, toolingType, toolingProperties);
								persoTooling = false;
								i = -1;
							}
						}
						else if (persoTooling == false)
						{
							// The entity's own ends lie within tol. The first time, the scan
							// restarts under the precision tolerance.
							i = -1;
							persoTooling = true;
						}
						else if (i == geoToConvert.Count - 1)
						{
							// Still unresolved at the last entity during the retry, so the current
							// chain is emitted as closed.
							tooling.IsOpened = false;
							out_tooling.Add(tooling);
							tooling = new DxfTooling(face, toolingType, toolingProperties);
							persoTooling = false;
							i = -1;
						}
					}
					else
					{
						// An entity the tooling already contains is dropped from the list, so it
						// is not joined twice.
						geoToConvert.RemoveAt(i);
						i = -1;
					}
				}
			}

			//Add the last tooling if needed
			if (tooling.EntitiesId.Count > 0)
			{
				Point2D tooStart = tooling.GetStartPoint();
				Point2D tooEnd = tooling.GetEndPoint();
				// The closure check for the leftover chain uses precision, not the 0.01 first-pass
				// tolerance.
				if (tooStart.DistanceTo(tooEnd) < precision)
					tooling.IsOpened = false;
				else
					tooling.OpenedPoints = new System.Tuple<Geometry.Geometry3D.Point3D, Geometry.Geometry3D.Point3D>(new Geometry.Geometry3D.Point3D(tooStart.X, tooStart.Y, 0.0), new Geometry.Geometry3D.Point3D(tooEnd.X, tooEnd.Y, 0.0));
				out_tooling.Add(tooling);
			}

			//3D conversion
			foreach (var t in out_tooling)
			{
				// Paths are built with the import options' NurbsLength and Precision, not the
				// precision argument.
				BuildToolingPath(t, importOptions.NurbsLength, importOptions.Precision);
			}
			return out_tooling;
        }

        /// <summary>
        /// Defines storage tooling to outline, and converts others
        /// </summary>
        private static void ConvertMoveExternalOutlines(DxfPart dxfPart, bool allAsLeadcut, double precision)
        {
	        //defines external outlines
	        if (dxfPart != null)
	        {
		        int i;
		        // Declared outside the face loop, so the box found on one face carries into the
		        // containment test on the next.
		        BoundingBox2D outline_bbox = new BoundingBox2D();
		        foreach (DxfFace facee in dxfPart.Faces.Where(f => f.Plane != DxfPlane.Auto))
		        {
			        bool DefinitelyExternal = false;
			        for (i = 0; i < facee.Toolings.Count; ++i)
			        {
				        if (facee.Toolings[i].IsOpened)
					        continue;

				        // Only closed contours are outline candidates. Open toolings were already
				        // skipped above, and open or non-contour ones fall to the retyping branch
				        // below.
				        if (facee.Toolings[i].Path3D.IsClosed(precision) && facee.Toolings[i].ToolingType == DxfToolingType.Contour)
				        {
					        BoundingBox2D comp_bbox = facee.Toolings[i].Path3D.BoundingBox?.GetPlaneBoundingBox2D();
					        if (comp_bbox == null)
						        continue;

					        if (DefinitelyExternal)
					        {
						        facee.Toolings[i].IsExternalOutline = true;
                                outline_bbox = comp_bbox;
						        facee.OutlineId = i;
						        break;
					        }
					        else if (comp_bbox.IsInside(outline_bbox, 1e-06))
					        {
						        facee.Toolings[i].IsExternalOutline = false;
					        }
					        else
					        {
						        // The first closed contour not inside the running box becomes this
						        // face's outline. All flags on the face are cleared first, so only
						        // it stays marked.
						        outline_bbox = comp_bbox;
						        foreach (var t in facee.Toolings)
							        t.IsExternalOutline = false;

						        facee.OutlineId = i;
						        facee.Toolings[i].IsExternalOutline = true;
				                // The scan stops here, so toolings after the outline are neither
				                // flagged nor retyped.
				                break;
					        }
				        }
				        else
				        {
					        // Open contours that precede the outline become Leadcut or Undefined,
					        // depending on allAsLeadcut.
					        if (facee.Toolings[i].ToolingType == DxfToolingType.Contour)
						        facee.Toolings[i].ToolingType = allAsLeadcut ? DxfToolingType.Leadcut : DxfToolingType.Undefined;
				        }
			        }
		        }
	        }
        }
        /// <summary>
        /// Moves the toolings of automatic-plane faces onto the planar faces whose outline they overlap, then removes emptied toolings and faces.
        /// </summary>
        static void ConvertMoveLocalOutlines(DxfPart dxfPart, double precision)
        {
            //defines and moves local or external outlines
            if (dxfPart != null)
            {
                int i;
                for (i = 0; i < dxfPart.Faces.Count; ++i)
                {
                    if (dxfPart.Faces[i].Plane == DxfPlane.Auto)
                    {
                        int k;
                        for (k = 0; k < dxfPart.Faces[i].Toolings.Count; ++k)
                        {
                            // Each tooling of an automatic-plane face is tested against the
                            // outline box of every planar face that has one.
                            BoundingBox2D faceAutobb = dxfPart.Faces[i].Toolings[k].Path3D.BoundingBox.GetPlaneBoundingBox2D();
                            if (faceAutobb == null)
                                continue;
                            int j;
                            for (j = 0; j < dxfPart.Faces.Count; ++j)
                            {
                                if (dxfPart.Faces[j].Plane != DxfPlane.Auto && dxfPart.Faces[j].OutlineId > -1)
                                {
                                    BoundingBox2D facebb = dxfPart.Faces[j].Toolings[dxfPart.Faces[j].OutlineId].Path3D.BoundingBox.GetPlaneBoundingBox2D();
                                    // A tooling whose box is completely outside the outline,
                                    // within precision, is not moved to that face.
                                    if (faceAutobb.IsCompletelyOutside(facebb, precision))
                                    continue;
                                    // The copy keeps the source's type, properties, entity order
                                    // with reversal flags, and Path3D, so no path rebuild happens
                                    // here.
                                    DxfTooling movedTooling = new DxfTooling(dxfPart.Faces[j], dxfPart.Faces[i].Toolings[k].ToolingType, dxfPart.Faces[i].Toolings[k].ToolingProperties);
                                    movedTooling.EntitiesId = new System.Collections.Generic.List<System.Tuple<int, bool>>();
                                    int l = 0;
                                    while (l < dxfPart.Faces[i].Toolings[k].EntitiesId.Count)
                                    {
                                        movedTooling.EntitiesId.Add(dxfPart.Faces[i].Toolings[k].EntitiesId[l]);
                                        ++l;
                                    }

                                    movedTooling.Path3D = dxfPart.Faces[i].Toolings[k].Path3D;

                                    // Emptying the source marks it for the RemoveAll below. The
                                    // break then stops it from moving to a second face.
                                    dxfPart.Faces[i].Toolings[k].EntitiesId.Clear();
                                    dxfPart.Faces[j].Toolings.Add(movedTooling);
                                    break;
                                }
                            }
                        }

                        // This only removes toolings that were moved. Toolings overlapping no
                        // outline stay on the automatic face.
                        dxfPart.Faces[i].Toolings.RemoveAll(t => t.EntitiesId.Count == 0);
                    }
                }

                // Every face left without toolings is dropped, planar faces included, so indices
                // into Faces change after this call.
                dxfPart.Faces.RemoveAll(f => f.Toolings.Count == 0);
            }
        }
    }
}
