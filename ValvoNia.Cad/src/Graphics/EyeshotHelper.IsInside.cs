/*
 * Tests whether a point lies on a 3D face and clips a path to a face, both by converting the
 * project's geometry into Eyeshot regions and composite curves. Each method validates its
 * arguments, clones the face, optionally offsets the clone by edgeGap along the normal through
 * ApplyOffsetAmount, and then queries or splits Eyeshot entities. TrimPathToFace first keeps the
 * path pieces inside the outline, then removes the pieces inside each inline, and converts the
 * survivors back to Path3D. Exceptions inside the work are logged: IsInside then returns false and
 * TrimPathToFace returns the untouched path.
 */
using System;
using System.Collections.Generic;
using Eyeshot = devDept.Geometry;

using ValvoNia.Base;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;


namespace ValvoNia.Cad.Graphics
{
	public static partial class EyeshotHelper
	{
		/// <summary>
		/// Returns true when the point is strictly inside the face region, or, with isOnEdges set,
		/// when it lies within tolerance of the region's contour. A face whose Outline is null
		/// passes the first check, because the null-conditional count compares null with 0, and
		/// ends with false.
		/// </summary>
		public static bool IsInside(Face3D face, Vector3D normal, Point3D point, double edgeGap = 0, bool isOnEdges = true, double tolerance = 0.5)
		{
			Eyeshot.Point3D ptEyeshot = default;
			devDept.Eyeshot.Entities.Region eyeRegion = default;

			if (face == null || face.Outline?.Curves?.Count == 0)
				throw new ArgumentNullException(ValvoNia.Base.Lang.Get("error_func_param_null", "face"));

			if (normal == null || normal.Length == 0)
				throw new ArgumentNullException(ValvoNia.Base.Lang.Get("error_func_param_null", "normal"));

			if (point == null)
				throw new ArgumentNullException(ValvoNia.Base.Lang.Get("error_func_param_null", "point"));

			try
			{
				// The offset runs on a clone, so the ref call can replace or alter _face without
				// reassigning the caller's face variable.
				Face3D _face = (Face3D)face.Clone();

				if (edgeGap > 0)
				{
					ApplyOffsetAmount(ref _face, normal, edgeGap);
				}

				// The offset may leave _face null or without outline curves; that case skips the
				// tests and returns false.
				if (_face != null && _face.Outline?.Curves?.Count > 0)
				{
					ptEyeshot = ToPoint3D(point);

					eyeRegion = ToRegion(_face);

					if (eyeRegion != null && ptEyeshot != null)
					{
						if (eyeRegion.IsPointInside(ptEyeshot))
						{
							return true;
						}
						else
						{
							// The contour test runs only after the interior test fails. For
							// example, a point exactly on an outline edge returns false when
							// isOnEdges is false and true when it is true.
							if (isOnEdges)
							{
								if (eyeRegion.IsPointOnContour(ptEyeshot, tolerance))
								{
									return true;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure in cloning, offsetting or conversion is only logged, and the method
				// answers false.
				Log.WriteLog(ex);
			}

			return false;
		}

		/// <summary>
		/// Returns the pieces of path that lie inside the (optionally offset) outline and outside
		/// every inline. It returns null when no piece survives. It returns a list holding only the
		/// original path when the face is unusable after the offset, a conversion yields null, the
		/// outline is not planar, or an exception is caught.
		/// </summary>
		public static List<Path3D> TrimPathToFace(Face3D face, Vector3D normal, Path3D path, double edgeGap = 0, bool unpolygonize = true)
		{
			double parameter1, parameter2;
			Eyeshot.Point3D middlePt1;

			//E获取path封闭区域中的offset后的path区域

			if (face == null || face.Outline?.Curves?.Count == 0)
				throw new ArgumentNullException(ValvoNia.Base.Lang.Get("error_func_param_null", "face"));

			if (normal == null || normal.Length == 0)
				throw new ArgumentNullException(ValvoNia.Base.Lang.Get("error_func_param_null", "normal"));

			if (path == null || path.Curves?.Count == 0)
				throw new ArgumentNullException(ValvoNia.Base.Lang.Get("error_func_param_null", "path"));

			//初始化
			List<Path3D> looper = new List<Path3D>();
			// Collects the surviving pieces; the outline stage fills it and each inline stage
			// rebuilds it from the previous stage's result.
			List<devDept.Eyeshot.Entities.CompositeCurve> composites = new List<devDept.Eyeshot.Entities.CompositeCurve>();

			try
			{
				Face3D _face = (Face3D)face.Clone();

				if (edgeGap > 0)
				{
					ApplyOffsetAmount(ref _face, normal, edgeGap);
				}

				if (_face != null && _face.Outline?.Curves?.Count > 0)
				{
					devDept.Eyeshot.Entities.CompositeCurve ccontour = ToCompositeCurve(_face.Outline);

					// Stays null when the face has no inlines; inlines whose conversion returns
					// null are skipped.
					List<devDept.Eyeshot.Entities.CompositeCurve> ccInlines = null;
					if (_face.Inlines != null && _face.Inlines.Count > 0)
					{
						ccInlines = new List<devDept.Eyeshot.Entities.CompositeCurve>();

						foreach (Path3D inline in _face.Inlines)
						{
							devDept.Eyeshot.Entities.CompositeCurve ccInline = ToCompositeCurve(inline);
							if (ccInline != null)
								ccInlines.Add(ccInline);
						}
					}

					devDept.Eyeshot.Entities.CompositeCurve ccinfill = ToCompositeCurve(path);

					if (ccontour != null && ccinfill != null)
					{
						// Splitting and trimming run only when the outline is planar within the
						// graphic tolerance; otherwise execution falls through to the fallback
						// return.
						if (ccontour.IsPlanar(LocalSettings.GraphicOptions.Tolerance, out devDept.Geometry.Plane plane))
						{
							var eyeRegion = new devDept.Eyeshot.Entities.Region(ccontour);

							// The crossing points of path and outline are where the path changes
							// between inside and outside.
							Eyeshot.Point3D[] pointArray = devDept.Geometry.Utility.Intersection(ccontour, ccinfill, LocalSettings.GraphicOptions.Tolerance);
							if (pointArray != null && pointArray.Length != 0)
							{
								devDept.Eyeshot.Entities.ICurve[] parts = null;
								if (ccinfill.SplitBy(pointArray, out parts))
								{
									List<devDept.Eyeshot.Entities.ICurve> tmpParts = new List<devDept.Eyeshot.Entities.ICurve>(parts);

									// Each piece's midpoint is found by averaging the parameters
									// of its end points and is tested against the outline region;
									// pieces whose midpoint is outside are dropped. The loop runs
									// backwards so RemoveAt does not shift pieces not yet visited.
									// For example, a line crossing the outline twice splits into
									// three pieces, and only the middle one is kept.
									for (int c = tmpParts.Count - 1; c >= 0; c--)
									{
										parameter1 = 0.0;
										tmpParts[c].ClosestPointTo(tmpParts[c].EndPoint, out parameter1);
										parameter2 = 0.0;
										tmpParts[c].ClosestPointTo(tmpParts[c].StartPoint, out parameter2);
										middlePt1 = tmpParts[c].PointAt((parameter2 + parameter1) / 2.0);
										if (!eyeRegion.IsPointInside(middlePt1))
											tmpParts.RemoveAt(c);
									}

									// When the first kept piece starts where the last one ends, a
									// closed path was cut across its own start point; the last
									// piece's curves are placed before the first's to rejoin them
									// into one curve.
									if (tmpParts.Count > 1 && tmpParts[0].StartPoint == tmpParts[tmpParts.Count - 1].EndPoint)
									{
										List<devDept.Eyeshot.Entities.ICurve> curves = new List<devDept.Eyeshot.Entities.ICurve>();
										foreach (devDept.Eyeshot.Entities.ICurve curve in (tmpParts[tmpParts.Count - 1] as devDept.Eyeshot.Entities.CompositeCurve).CurveList)
										{
											curves.Add(curve);
										}

										foreach (devDept.Eyeshot.Entities.ICurve curve in (tmpParts[0] as devDept.Eyeshot.Entities.CompositeCurve).CurveList)
										{
											curves.Add(curve);
										}

										tmpParts[0] = new devDept.Eyeshot.Entities.CompositeCurve(curves);
										tmpParts.RemoveAt(tmpParts.Count - 1);
									}

									// Only CompositeCurve pieces are carried forward; other curve
									// types returned by the split are discarded.
									foreach (devDept.Eyeshot.Entities.ICurve part in tmpParts)
									{
										if ((part is devDept.Eyeshot.Entities.CompositeCurve))
											composites.Add((devDept.Eyeshot.Entities.CompositeCurve)part);
									}
								}
								else
								{
									// When the split fails, the whole path is kept if any of its
									// sub-curves has an end point inside the outline.
									foreach (devDept.Eyeshot.Entities.ICurve curve in ccinfill.CurveList)
									{
										if (!eyeRegion.IsPointInside(curve.StartPoint) && !eyeRegion.IsPointInside(curve.EndPoint))
											continue;
										composites.Add(ccinfill);
										break;
									}
								}
							}
							else
							{
								// Without crossings the path lies wholly inside or wholly outside,
								// so one end point inside the outline is enough to keep all of it.
								foreach (devDept.Eyeshot.Entities.ICurve curve in ccinfill.CurveList)
								{
									if (!eyeRegion.IsPointInside(curve.StartPoint) && !eyeRegion.IsPointInside(curve.EndPoint))
										continue;
									composites.Add(ccinfill);
									break;
								}
							}
                            // Inlines are applied one after another: the current pieces are moved
                            // to resultCC, composites is cleared, and each piece is trimmed
                            // against this inline alone.
                            if (ccInlines != null && ccInlines.Count > 0)
                            {
                                if (composites != null && composites.Count > 0)
                                {
                                    foreach (var inlineCC in ccInlines)
                                    {
                                        var resultCC = new List<devDept.Eyeshot.Entities.CompositeCurve>();

                                        foreach (var composite in composites)
                                        {
                                            resultCC.Add(composite);
                                        }
                                        composites.Clear();

                                        var inlinRegion = new devDept.Eyeshot.Entities.Region(inlineCC);

                                        foreach (var composite in resultCC)
                                        {
                                            // Each piece is intersected with this inline only,
                                            // using a tolerance of 0.0 here.
                                            pointArray = devDept.Geometry.Utility.Intersection(inlineCC, composite, 0.0, true);
                                            if (pointArray != null && pointArray.Length != 0)
                                            {
                                                devDept.Eyeshot.Entities.ICurve[] tmps = null;
                                                if (composite.SplitBy(pointArray, out tmps))
                                                {
                                                    List<devDept.Eyeshot.Entities.ICurve> subs = new List<devDept.Eyeshot.Entities.ICurve>(tmps);

                                                    // This mirrors the outline test but removes the
                                                    // pieces whose midpoint falls inside the inline, so
                                                    // the parts running through the hole are cut away.
                                                    for (int c = subs.Count - 1; c >= 0; c--)
                                                    {
                                                        parameter1 = 0.0;
                                                        subs[c].ClosestPointTo(subs[c].EndPoint, out parameter1);
                                                        parameter2 = 0.0;
                                                        subs[c].ClosestPointTo(subs[c].StartPoint, out parameter2);
                                                        middlePt1 = subs[c].PointAt((parameter2 + parameter1) / 2.0);
                                                        if (inlinRegion.IsPointInside(middlePt1))
                                                            subs.RemoveAt(c);
                                                    }

                                                    if (subs.Count > 1 && subs[0].StartPoint == subs[subs.Count - 1].EndPoint)
                                                    {
                                                        List<devDept.Eyeshot.Entities.ICurve> curves = new List<devDept.Eyeshot.Entities.ICurve>();
                                                        foreach (devDept.Eyeshot.Entities.ICurve curve in (subs[subs.Count - 1] as devDept.Eyeshot.Entities.CompositeCurve).CurveList)
                                                        {
                                                            curves.Add(curve);
                                                        }

                                                        foreach (devDept.Eyeshot.Entities.ICurve curve in (subs[0] as devDept.Eyeshot.Entities.CompositeCurve).CurveList)
                                                        {
                                                            curves.Add(curve);
                                                        }

                                                        subs[0] = new devDept.Eyeshot.Entities.CompositeCurve(curves);
                                                        subs.RemoveAt(subs.Count - 1);
                                                    }

                                                    foreach (devDept.Eyeshot.Entities.ICurve sub in subs)
                                                    {
                                                        if ((sub is devDept.Eyeshot.Entities.CompositeCurve))
                                                            composites.Add((devDept.Eyeshot.Entities.CompositeCurve)sub);
                                                    }
                                                    continue;
                                                }
                                                // A piece that crosses the inline but cannot be
                                                // split is dropped rather than kept.
                                                continue;
                                            }
                                            // A piece with no crossing against this inline is kept
                                            // unchanged.
                                            composites.Add(composite);
                                        }
                                    }
                                }
                            }

							// Survivors are converted back to Path3D using the given normal;
							// conversions that return null are left out, so the list can be empty
							// even when pieces existed.
							if (composites != null && composites.Count > 0)
							{
								foreach (var compo in composites)
								{
									Path3D path3D = FromCompositeCurve(compo, ToVector3D(normal));
									if (path3D != null)
									{
										// Unpolygonize uses Param.UnpolygonizeArcChordal and runs
										// only when unpolygonize is set.
										if (unpolygonize)
										{
											path3D.Unpolygonize(Param.UnpolygonizeArcChordal);
										}
										looper.Add(path3D);
									}
								}
								return looper;
							}
							// Reached when no piece of the path lies inside the face.
							return null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex);
			}
			// Fallback for an unusable face, a null conversion, a non-planar outline, or a caught
			// exception.
			return new List<Path3D>() { path };
		}
	}
}
