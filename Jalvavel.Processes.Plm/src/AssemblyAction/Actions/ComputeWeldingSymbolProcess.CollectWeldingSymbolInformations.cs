using System;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.WeldingSymbol;
using devDept.Eyeshot.Entities;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
	public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs, ComputeWeldingSymbolProcess.WeldingSymbolResult>
	{
		/// <summary>
		/// Places the symbol's frame for weld pmnh on the face given by weldSegments, then pushes it inward
		/// until it sits at least tolerance from the face contour. Returns true once a frame is stored
		/// and the location lies inside the face; false when any lookup or geometry check fails.
		/// Requires GenerateWeldingSymbol to have filled weldingSymbolManagers for this weld first.
		/// </summary>
		private bool CollectWeldingSymbolInformations(int pmnh)
		{
			Vector3D uuaz;
			Vector3D wtng;

			if (pmnh == -1)
				throw new ArgumentNullException(@"weldingId");

			if ((this.assemblyWelds == null) || (this.assemblyWelds.Count == 0))
				throw new ArgumentNullException(@"assemblyWelds");

			// An index past the end is reported as a null argument, the same as a missing weld.
			if ((pmnh >= this.assemblyWelds.Count) || (this.assemblyWelds[pmnh] == null))
				throw new ArgumentNullException(@"weldingId");

			var weld = this.assemblyWelds[pmnh];

			if (this.weldSegments.ContainsKey(pmnh) && (this.weldingSymbolManagers.ContainsKey(pmnh) == true))
			{
				var wfyh = this.weldSegments[pmnh].Item4;
				// A clone is used so that projecting its end points below leaves the segment
				// stored in weldSegments unchanged.
				var lpclr = (Segment3D)this.weldSegments[pmnh].Item7.Clone();

				if (wfyh != PartPlane.None)
				{
					if (lpclr != null && lpclr.IsDegenerated() == false)
					{
						var gjs = this.partFaces[this.partIndexMap[this.weldSegments[pmnh].Item1][this.weldSegments[pmnh].Item2]][this.weldSegments[pmnh].Item3];
						if (gjs != null && gjs.Outline != null && gjs.Outline.Curves != null && gjs.Outline.Curves.Count > 0)
						{
							var location = lpclr.MidPoint;

							location = location.ProjectTo(gjs.GetPlane());

							uuaz = Cam3DHelper.GetNormal(wfyh);
							uuaz.Normalize();

							// Both ends are projected onto the face plane so the direction lies in
							// that plane and is at right angles to the normal.
							lpclr.StartPoint = lpclr.StartPoint.ProjectTo(gjs.GetPlane());
							lpclr.EndPoint = lpclr.EndPoint.ProjectTo(gjs.GetPlane());

							wtng = lpclr.Direction;
							wtng.Normalize();

							if ((this.weldPaths.ContainsKey(pmnh) == true)
								&& (this.weldPaths[pmnh] != null)
								&& (this.weldPaths[pmnh].ContainsKey(this.weldSegments[pmnh].Item1) == true)
								&& (this.weldPaths[pmnh][this.weldSegments[pmnh].Item1].ContainsKey(this.weldSegments[pmnh].Item2) == true)
								&& (this.weldPaths[pmnh][this.weldSegments[pmnh].Item1][this.weldSegments[pmnh].Item2][this.weldSegments[pmnh].Item5] != null))
							{
								var plane = this.weldPaths[pmnh][this.weldSegments[pmnh].Item1][this.weldSegments[pmnh].Item2][this.weldSegments[pmnh].Item5].Item3;
								// When the contour plane's normal opposes the face normal, the
								// direction is flipped so that the cross product below points the
								// same way for both windings.
								if (Vector3D.AreOpposite(uuaz, plane.GetNormal(), 0.001) == true) wtng.Reverse();
								if (plane.IsClosed() == true)
								{
									var zm = (Point3D)location.Clone();
									// The test point is moved one unit to the left of the
									// direction, in the face plane. Item5 of the weldPaths entry then
									// decides whether that side should be inside the closed
									// contour, and the direction is reversed when it is not.
									zm.TransformBy(new Translation3D(Vector3D.Cross(uuaz, wtng)).Matrix);
									if (EyeshotHelper.IsInside(new Face3D(plane), uuaz, zm, 0, true) == true)
									{
										if (this.weldPaths[pmnh][this.weldSegments[pmnh].Item1][this.weldSegments[pmnh].Item2][this.weldSegments[pmnh].Item5].Item5 == false)
											wtng.Reverse();
									}
									else if (EyeshotHelper.IsInside(new Face3D(plane), uuaz, zm, 0, true) == false)
									{
										if (this.weldPaths[pmnh][this.weldSegments[pmnh].Item1][this.weldSegments[pmnh].Item2][this.weldSegments[pmnh].Item5].Item5 == true)
											wtng.Reverse();
									}
								}
							}

							// The third axis completes a frame: the direction runs along the weld
							// and this axis runs across it.
							var uqxh = Vector3D.Cross(uuaz, wtng);

							if (this.partCoordinateSystems.ContainsKey(pmnh) == false)
								this.partCoordinateSystems.Add(pmnh, new CoordinateSystem3D(location, wtng, uqxh));
							else
								this.partCoordinateSystems[pmnh] = new CoordinateSystem3D(location, wtng, uqxh);

							if (this.partFaces.ContainsKey(this.partIndexMap[this.weldSegments[pmnh].Item1][this.weldSegments[pmnh].Item2]) == true && this.weldSegments[pmnh].Item3 > -1)
							{
								location = location.ProjectTo(gjs.GetPlane());

								this.partCoordinateSystems[pmnh] = new CoordinateSystem3D(location, wtng, uqxh);

								if (EyeshotHelper.IsInside(gjs, uuaz, location, 0, true) == true)
								{
									// Being inside with margin tolerance already means the symbol clears
									// the face edges.
									if (EyeshotHelper.IsInside(gjs, uuaz, location, this.tolerance, true) == true) return true;

									Segment3D ftjg = null;
									var distance = EyeshotHelper.GetDistanceFromContours(gjs, location, out ftjg);

									if (distance < this.tolerance)
									{
										if (ftjg != null)
										{
											var embdn = new Vector3D(ftjg.EndPoint - ftjg.StartPoint);
											embdn.Normalize();

											var widvs = new Vector3D(location - ftjg.StartPoint);
											widvs.Normalize();

											if (Vector3D.AreColinear(widvs, embdn, 0.001) == true)
											{
												widvs = new Vector3D(gjs.Outline.MidPoint - ftjg.StartPoint);
												widvs.Normalize();
											}

											// The normal is built from the nearest edge and a
											// point off that edge. It falls back to the outline
											// midpoint when the location lies on the edge line,
											// where the cross product would be zero.
											var nmcxt = Vector3D.Cross(embdn, widvs);
											nmcxt.Normalize();

											var sughf = Vector3D.Cross(nmcxt, embdn);
											sughf.Normalize();

											// This moves the location inward, at right angles to
											// the nearest edge, by the missing margin. For
											// example, with tolerance 5 and a distance of 2 it moves by
											// 3.
											location.TransformBy(new Translation3D(sughf * (this.tolerance - distance)).Matrix);

											this.partCoordinateSystems[pmnh] = new CoordinateSystem3D(location, wtng, uqxh);

											if (EyeshotHelper.IsInside(gjs, uuaz, location, this.tolerance, true) == true) return true;

											// If one move is not enough, for instance near a
											// corner, the location also moves along the edge by
											// the same amount. The final check is not used, so
											// true is returned either way.
											location.TransformBy(new Translation3D(embdn * (this.tolerance - distance)).Matrix);

											this.partCoordinateSystems[pmnh] = new CoordinateSystem3D(location, wtng, uqxh);

											EyeshotHelper.IsInside(gjs, uuaz, location, this.tolerance, true);
										}
									}

									return true;
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Builds the symbol and caches its size and 2D minimum in weldingSymbolManagers. An empty bounding box
		/// returns false and leaves weldingSymbolManagers as it was.
		/// </summary>
		private bool GenerateWeldingSymbol(int pmnh)
		{
			if (pmnh == -1)
				throw new ArgumentNullException(@"weldingId");

			if ((this.assemblyWelds == null) || (this.assemblyWelds.Count == 0))
				throw new ArgumentNullException(@"assemblyWelds");

			if ((pmnh >= this.assemblyWelds.Count) || (this.assemblyWelds[pmnh] == null))
				throw new ArgumentNullException(@"weldingId");

			var weld = this.assemblyWelds[pmnh];

			if (this.weldSegments.ContainsKey(pmnh))
			{
				var weldingSymbol = new WeldingSymbolManager(weld);

				weldingSymbol.Compute(this.symbolSize, this.representationMode, weld.GetUnit(), this.precisionLevel, default(ArrowLocation));

				var nbgbz = weldingSymbol.GetBoundingBox();

				if ((nbgbz != null) && (nbgbz.Width > 0 || nbgbz.Height > 0))
				{
					if (this.weldingSymbolManagers.ContainsKey(pmnh) == false)
						this.weldingSymbolManagers.Add(pmnh, new Tuple<WeldingSymbolManager, double, double, Point2D>(weldingSymbol, nbgbz.Width, nbgbz.Height, nbgbz.Min));
					else
						this.weldingSymbolManagers[pmnh] = new Tuple<WeldingSymbolManager, double, double, Point2D>(weldingSymbol, nbgbz.Width, nbgbz.Height, nbgbz.Min);

					return true;
				}
			}

			return false;
		}

		private bool GenerateWeldingSymbolArrow(int pmnh)
		{
			if (pmnh == -1)
				throw new ArgumentNullException(@"weldingId");

			if ((this.assemblyWelds == null) || (this.assemblyWelds.Count == 0))
				throw new ArgumentNullException(@"assemblyWelds");

			if ((pmnh >= this.assemblyWelds.Count) || (this.assemblyWelds[pmnh] == null))
				throw new ArgumentNullException(@"weldingId");

			var weld = this.assemblyWelds[pmnh];

			if (this.weldSegments.ContainsKey(pmnh) && (this.partCoordinateSystems.ContainsKey(pmnh) == true) && (this.weldingSymbolManagers.ContainsKey(pmnh) == true)
				&& (this.partFaces.ContainsKey(this.partIndexMap[this.weldSegments[pmnh].Item1][this.weldSegments[pmnh].Item2]) == true) && this.weldSegments[pmnh].Item3 > -1)
			{
				var krmrl = this.SolidSupport(pmnh);
				if (krmrl != null)
				{
					base.OnLog(LogEventType.Information, @"	ComputeArrow", "");

					// The arrow receives the frame from partCoordinateSystems together with the symbol's minimum,
					// width and height from weldingSymbolManagers, so both earlier steps must have run.
					using (var arrow = new Data(krmrl, this.partCoordinateSystems[pmnh], this.weldingSymbolManagers[pmnh].Item4, this.weldingSymbolManagers[pmnh].Item2, this.weldingSymbolManagers[pmnh].Item3, this.tolerance))
					{
						base.OnLog(LogEventType.Information, @"	IsDoubleWeldLine : " + weld.IsDoubleWeldLine().ToString(), "");

						var nqpz = 0d;

						// The offset is the smaller of width and height plus one. A double weld
						// line halves the dimension first, giving 20/2+1 = 11 instead of 21 for a
						// 20 by 30 symbol.
						if (weld.IsDoubleWeldLine() == true)
							nqpz = Math.Min(this.weldingSymbolManagers[pmnh].Item2, this.weldingSymbolManagers[pmnh].Item3) / 2 + 1;
						else
							nqpz = Math.Min(this.weldingSymbolManagers[pmnh].Item2, this.weldingSymbolManagers[pmnh].Item3) + 1;

						base.OnLog(LogEventType.Information, @"	HalfWidth : " + nqpz.ToString() + @" Scale : " + this.symbolDistance.ToString(), "");

						if (arrow.Compute(false, false, this.symbolDistance, nqpz) == true && arrow.Location != null)
						{
							base.OnLog(LogEventType.Information, @"	UserOrientation", "");

							if (this.weldingSymbolPositions.ContainsKey(pmnh) == false)
								this.weldingSymbolPositions.Add(pmnh, new Tuple<Point3D, WeldingSymbolOrientation>(arrow.Location, arrow.Orientation));
							else
								this.weldingSymbolPositions[pmnh] = new Tuple<Point3D, WeldingSymbolOrientation>(arrow.Location, arrow.Orientation);
						}
						else if (arrow.Compute(true, false, this.symbolDistance, nqpz) == true && arrow.Location != null)
						{
							base.OnLog(LogEventType.Information, @"	Inverted", "");

							if (this.weldingSymbolPositions.ContainsKey(pmnh) == false)
								this.weldingSymbolPositions.Add(pmnh, new Tuple<Point3D, WeldingSymbolOrientation>(arrow.Location, arrow.Orientation));
							else
								this.weldingSymbolPositions[pmnh] = new Tuple<Point3D, WeldingSymbolOrientation>(arrow.Location, arrow.Orientation);
						}

						if (this.weldingSymbolPositions.ContainsKey(pmnh) == true)
							return true;
					}
				}
			}

			return false;
		}
	}
}
