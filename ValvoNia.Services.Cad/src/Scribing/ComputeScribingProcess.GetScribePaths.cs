/*
 * Trims a set of 3D curves to a face to produce scribe paths, and computes a 2D rectangle on one
 * side of a profile that keeps clear of flanges and fillets. The trimming normal comes from the
 * part plane. When isTeklaCurve is set it can be replaced by the normal of the deformed part's
 * face, and it falls back to the face outline's own normal. ScribingResult stores scribing entries
 * grouped by part name and then by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Services.Cad.AutoMark;
using ValvoNia.Services.Cad.Plate;
using Jalvavel.Processes;

namespace ValvoNia.Services.Cad.Scribing
{
	public partial class ComputeScribingProcess :
		ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
	{
		/// <summary>
		/// Requires a face with an outline and a non-empty curve list, plus partDeformation when
		/// isTeklaCurve is set. The offset reaches the trimming step only when useCurves is false.
		/// With useCurves, gaps between consecutive segments are bridged, and an empty trim result
		/// falls back to the raw curves or to a copy of the face outline.
		/// </summary>
		private static List<Path3D> GetScribePaths(
			Face3D face,
			PartPlane plane,
			List<ICurve3D> curves,
			bool useCurves = false,
			bool isTeklaCurve = false,
			PartDeformation partDeformation = null,
			double offset = 0)
		{
			if (face?.Outline == null)
			{
				throw new ArgumentNullException(nameof(face));
			}

			// A null list and an empty list both throw ArgumentNullException.
			if (curves == null || curves.Count == 0)
			{
				throw new ArgumentNullException(nameof(curves));
			}

			if (isTeklaCurve)
			{
				if (partDeformation == null)
				{
					throw new ArgumentNullException(nameof(partDeformation));
				}
			}

			var n = Cam3DHelper.GetNormal(plane);

			if (isTeklaCurve)
			{
				// The normal is overridden only when the deformation is valid and the outline
				// midpoint maps to a face index other than -1.
				if (partDeformation.IsValid())
				{
					int faceIndex = partDeformation.GetFaceIndex(face.Outline.MidPoint);
					if (faceIndex > -1)
					{
						n = partDeformation.GetNormal(faceIndex, plane == PartPlane.Top);
					}
				}
			}

			// Covers a null from either the plane lookup or the deformation lookup.
			if (n == null)
			{
				n = face.Outline.GetNormal();
			}

			var path = EyeshotHelper.TrimPathToFace(face, n, new Path3D(curves, !useCurves), useCurves ? 0 : offset);

			if (useCurves)
			{
				if (path != null && path.Count > 0)
				{
					foreach (var p in path)
					{
						if (p != null)
						{
							if (p.Curves != null)
							{
								if (p.Curves.Count > 1)
								{
									// Paths that are closed and not flagged as opened are left
									// unchanged.
									if (p.IsClosed() && !p.IsOpened)
									{
										continue;
									}

									// The loop runs to Count inclusive so the last pair wraps to
									// the first curve. With three curves it checks (0,1), (1,2)
									// and (2,0). A bridge inserted at i is seen as seg1 on the
									// next pass, and it is skipped because its end equals seg2's
									// start.
									for (var i = 1; i < p.Curves.Count + 1; i++)
									{
										Segment3D seg2;
										if (i < p.Curves.Count)
										{
											seg2 = p.Curves[i] as Segment3D;
										}
										else
										{
											seg2 = p.Curves[0] as Segment3D;
										}

										// Curves that are not Segment3D, such as arcs, give null
										// here and their pair is not bridged.
										Segment3D seg1 = p.Curves[i - 1] as Segment3D;

										if (seg1 != null && seg2 != null)
										{
											double dist1 = Point3D.Distance(seg1.StartPoint, seg2.EndPoint);
											double dist2 = Point3D.Distance(seg1.EndPoint, seg2.StartPoint);
											double dist3 = Point3D.Distance(seg1.StartPoint, seg2.StartPoint);
											double dist4 = Point3D.Distance(seg1.EndPoint, seg2.EndPoint);

											// Any pair of endpoints within 1e-6, in either
											// orientation, counts as already connected.
											if (dist1 <= 1e-6)
											{
												continue;
											}

											if (dist2 <= 1e-6)
											{
												continue;
											}

											if (dist3 <= 1e-6)
											{
												continue;
											}

											if (dist4 <= 1e-6)
											{
												continue;
											}

											// The points are cloned so that the bridge shares no
											// point objects with its neighbours.
											p.Curves.Insert(i, new Segment3D(seg1.EndPoint.Clone() as Point3D, seg2.StartPoint.Clone() as Point3D));
										}
									}

									p.UpdateCurves();
								}
							}
						}
					}
				}
				else
				{
					// The trim produced nothing. If the curves form a closed loop of more than one
					// curve and every start point of the face outline lies inside it, the face
					// outline is used. Otherwise the untrimmed curves are used.
					path = new List<Path3D>();
					Path3D p = new Path3D(curves);

					bool isInside = false;
					if (p.Curves.Count > 1 && p.IsClosed())
					{
						isInside = true;
						foreach (var curve in face.Outline.Curves)
						{
							if (EyeshotHelper.IsInside(new Face3D(new Path3D(curves)), n, curve.StartPoint, 0, true) == false)
							{
								isInside = false;
								break;
							}
						}
					}

					if (!isInside)
					{
						path.Add(new Path3D(curves));
					}
					else
					{
						path.Add(face.Outline.Clone() as Path3D);
					}
				}
			}

			return path;
		}

		/// <summary>
		/// Returns a box built from clearance, distance, length and width. It returns null when the
		/// profile is missing, when length minus clearance is below clearance, or when width ends
		/// below distance. Example: a plain section of height 200 on Top with clearance 1 gives
		/// width 99, distance -99 and length Length-1.
		/// </summary>
		private static BoundingBox2D GetProfileBoundingBox(PartProfileItem profile, PartPlane plane, double clearance = 1, double fillet = 15)
		{
			if (profile != null && profile.Length > 0)
			{
				if (profile.GetProfile() != null)
				{
					Profile pro = profile.GetProfile();
					// The radius used below is never smaller than fillet.
					double r = pro.GetWebRadius() > fillet ? pro.GetWebRadius() : fillet;

					double width = pro.GetHeight() / 2;
					double length = 0;
					double distance = -width;

					if (pro.Type == SectionType.H)
					{
						width = profile.Width;
						distance = 0;
					}

					// Front and Back override the H-section values set just above.
					if (plane == PartPlane.Back || plane == PartPlane.Front)
					{
						width = pro.GetWidth() / 2;
						distance = -width;
					}

					// These flags keep the clearance from being subtracted twice when a flange
					// branch has already applied it.
					bool widthIsClear = false;
					bool distanceIsClear = false;

					if ((pro.Type == SectionType.WITH_WEBPLATE && (plane == PartPlane.Top || plane == PartPlane.Bottom))
						|| (pro.Type == SectionType.WITH_CHANNELPLATE && (plane == PartPlane.Top || plane == PartPlane.Bottom))
						|| (pro.Type == SectionType.WITH_BOXFLANGE && plane == PartPlane.Bottom)
						|| (pro.Type == SectionType.WITH_TBEAMFLANGE && (plane == PartPlane.Front || plane == PartPlane.Bottom)))
					{
						if (pro.Type == SectionType.WITH_WEBPLATE || pro.Type == SectionType.WITH_CHANNELPLATE || ((pro.Type == SectionType.WITH_BOXFLANGE || pro.Type == SectionType.WITH_TBEAMFLANGE) && plane == PartPlane.Bottom))
						{
							width -= (pro.GetTopFlangeThickness() + r);
							width -= clearance;

							widthIsClear = true;
						}

						if (pro.Type == SectionType.WITH_WEBPLATE || (pro.Type == SectionType.WITH_BOXFLANGE && plane == PartPlane.Bottom))
						{
							distance += (pro.GetBottomFlangeThickness() + r);
							distance += clearance;

							distanceIsClear = true;
						}

						if (pro.Type == SectionType.WITH_TBEAMFLANGE && plane == PartPlane.Front)
						{
							width -= (pro.GetWebThickness() + r);
							width -= clearance;

							widthIsClear = true;
						}
					}

					// These reductions use the raw web radius, not r, and add no clearance.
					if (pro.Type == SectionType.WITH_TBEAMFLANGE || pro.Type == SectionType.WITH_BOXFLANGE)
					{
						if ((pro.Type == SectionType.WITH_TBEAMFLANGE && plane == PartPlane.Back) ||
							(pro.Type == SectionType.WITH_BOXFLANGE && (plane == PartPlane.Front || plane == PartPlane.Back)))
						{
							width -= pro.GetWebRadius();
						}

						if (plane == PartPlane.Top)
						{
							width -= pro.GetWebRadius();

							if (pro.Type == SectionType.WITH_BOXFLANGE)
							{
								distance += pro.GetWebRadius();
							}
						}
					}

					if (pro.Type == SectionType.WITH_TBEAM)
					{
						width -= pro.GetWebRadius();
						distance += pro.GetWebRadius();
					}

					if (widthIsClear == false)
					{
						width -= clearance;
					}

					if (distanceIsClear == false)
					{
						distance += clearance;
					}

					// Example: Length 1.5 with clearance 1 gives 0.5, which is below 1, so null is
					// returned.
					length = profile.Length - clearance;

					if (length >= clearance)
					{
						if (width >= distance)
						{
							return new BoundingBox2D(clearance, distance, length, width);
						}
					}
				}
			}

			return null;
		}

		public partial class ScribingResult
		{
			private ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly;

			/// <summary>
			/// Keyed by part name, then id. Per AddScribing, each tuple holds partId, otherPartId,
			/// faceId, plane, path, canScribe and reference.
			/// </summary>
			private Dictionary<string, Dictionary<int, List<Tuple<int, int, int, PartPlane, Path3D, bool, ToolingReference>>>>
				scribingsByPart;

			private Dictionary<string, Dictionary<int, List<Tuple<int, string, int, int, PartPlane, Point3D, double>>>>
				markingsByPart;

			public Assembly Assembly => assembly;

			public Dictionary<string, Dictionary<int, List<Tuple<int, int, int, PartPlane, Path3D, bool, ToolingReference>>>> Scribings => scribingsByPart;


			public Dictionary<string, Dictionary<int, List<Tuple<int, string, int, int, PartPlane, Point3D, double>>>> Markings => markingsByPart;

			public ScribingResult(ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly)
			{
				this.assembly = assembly;
				scribingsByPart = new Dictionary<string, Dictionary<int, List<Tuple<int, int, int, PartPlane, Path3D, bool, ToolingReference>>>>();
				markingsByPart = new Dictionary<string, Dictionary<int, List<Tuple<int, string, int, int, PartPlane, Point3D, double>>>>();
			}

			/// <summary>
			/// The nested dictionary and list are created before validation, so a rejected call can
			/// still leave an empty list under the id.
			/// </summary>
			public void AddScribing(string partName, int id, int partId, int otherPartId, int faceId, PartPlane plane, Path3D path, bool canScribe, ToolingReference reference)
			{
				if (!scribingsByPart.ContainsKey(partName))
				{
					scribingsByPart.Add(partName, new Dictionary<int, List<Tuple<int, int, int, PartPlane, Path3D, bool, ToolingReference>>>());
				}

				if (!scribingsByPart[partName].ContainsKey(id))
				{
					scribingsByPart[partName].Add(id, new List<Tuple<int, int, int, PartPlane, Path3D, bool, ToolingReference>>());
				}

				// Entries with a negative partId, otherPartId or faceId are dropped without an
				// error.
				if (partId > -1)
				{
					if (otherPartId > -1 && faceId > -1)
					{
						// The first entry stored under an id fixes its partId, and later entries
						// with a different partId are ignored.
						if (scribingsByPart[partName][id].Count == 0 || scribingsByPart[partName][id][0].Item1 == partId)
						{
							scribingsByPart[partName][id].Add(new Tuple<int, int, int, PartPlane, Path3D, bool, ToolingReference>(partId, otherPartId, faceId, plane, path, canScribe, reference));
						}
					}
				}
			}
		}
	}
}
