/*
 * Represents a contour tooling: a 3D path on one part plane, tagged as an outline or an inline,
 * from which the class builds extruded solids and display models, reshapes itself for chamfers,
 * and can turn itself into a hole. Geometry starts from the stored path and goes through
 * Get3DGeometries, or through GetContourGeometry and GetDefaultOutlineGeometry. The deformed
 * variants then intersect those results with the faces of the part's deformed state. Chamfers are
 * not stored here; they are found on the owning part by comparing their contour with this one.
 * UpdateGeometryWithChamfers and SplitVariableChamfers rewrite both the path and the chamfers'
 * curve indices, so those indices must stay in step with Contour.Curves. Most methods need the
 * tooling to be attached to a part through GetPart and return null or an empty list when it is
 * not.
 */
using ValvoNia.Cad.Macro;
using MacroManager = ValvoNia.Cad.Macro.MacroManager;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Graphics;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Toolings
{
	[System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Plane={this.Plane}, Type={this.type}]")]
	public partial class PartContour : PartTooling, IEquatable<PartContour>
	{
		#region Fields

		/// <summary>
		/// Defaults to Outline in the parameterless constructor; it decides whether solids are
		/// tagged ContourOutline or ContourInline and which way chamfer offsets go.
		/// </summary>
		private PartContourType type;
		/// <summary>
		/// Chamfers refer to the curves of this path by their index in Curves, so inserting or
		/// removing curves must be matched by updating those indices.
		/// </summary>
		private Path3D contour;
		/// <summary>
		/// Compared by the equality operator and part of the hash, but not read by any geometry
		/// code in this class.
		/// </summary>
		private PartContourProcess process;
		/// <summary>
		/// Copied by the copy constructor but left out of both equality and the hash.
		/// </summary>
		private String toolCode;
		/// <summary>
		/// Selects the thickness source, the normal direction and the chamfer sides; Unknown,
		/// FrontSection and BackSection are refused by UpdateGeometryWithChamfers and
		/// MergeWithCuts.
		/// </summary>
		private PartPlane plane;
		#endregion

		#region Properties

		/// <summary>
		/// The setter stores the given path as is, so the caller and this tooling share one
		/// instance; the constructors clone instead.
		/// </summary>
		public Path3D Contour
		{
			get
			{
				//* out
				return contour;
			}
			set
			{
				//* in
				contour = value;
			}
		}

		public PartContourType Type
		{
			get
			{
				//* out
				return type;
			}
			set
			{
				//* in
				type = value;
			}
		}

		public PartContourProcess Process
		{
			get
			{
				//* out
				return process;
			}
			set
			{
				//* in
				process = value;
			}
		}

		public override PartPlane Plane
		{
			get
			{
				//* out
				return plane;
			}
			set
			{
				//* in
				plane = value;
			}
		}

		/// <summary>
		/// Aliases Contour, so base-class code reads and writes the same path.
		/// </summary>
		public override Path3D Path3D
		{
			get
			{
				//* out
				return Contour;
			}
			set
			{
				//* in
				Contour = value;
			}
		}

		public String ToolCode
		{
			get
			{
				//* out
				return toolCode;
			}
			set
			{
				//* in
				toolCode = value;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Starts with an empty path rather than null, so the geometry methods see a contour with
		/// zero curves and produce nothing.
		/// </summary>
		public PartContour() : base(ToolingType.Contour)
		{
			itemType = ItemType.PartContour;
			type = PartContourType.Outline;
			process = PartContourProcess.Undefined;
			contour = new Path3D();
			plane = PartPlane.Unknown;
		}

		/// <summary>
		/// A null contour keeps the empty path from the default constructor; a non-null one is
		/// cloned, so later edits by the caller do not reach this tooling.
		/// </summary>
		public PartContour(PartContourType type, PartPlane plane, Path3D contour) : this()
		{
			//* Checks
			if (contour != null) this.contour = (Path3D)contour.Clone();

			//* Initialize
			this.type = type;
			this.plane = plane;
		}

		/// <summary>
		/// Does not chain to the parameterless constructor, so when the source contour is null the
		/// copy's contour stays null rather than empty.
		/// </summary>
		public PartContour(PartContour clone) : base(clone)
		{
			type = clone.Type;
			process = clone.Process;
			plane = clone.Plane;
			toolCode = clone.ToolCode;
			if (clone.Contour != null) contour = (Path3D)clone.Contour.Clone();
		}
		
		public override object Clone()
		{
			return new PartContour(this);
		}

		#endregion

		#region Functions
		/// <summary>
		/// Two nulls are equal and a single null is not; otherwise Type, Contour, Process and Plane
		/// must all match, with Contour compared through the Path3D == operator and ToolCode
		/// ignored.
		/// </summary>
		public static bool operator ==(PartContour left, PartContour right)
		{
			if ((object)left == null && (object)right == null) return true;

			if ((object)left == null) return false;
			if ((object)right == null) return false;

			if (left.Type == right.Type &&
				(left.Contour == right.Contour) &&
				(left.Process == right.Process) &&
				(left.Plane == right.Plane)) return true;

			return false;
		}

		public static bool operator !=(PartContour left, PartContour right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Both Equals overloads route to the operator, so they share its null handling and its
		/// choice of fields.
		/// </summary>
		public bool Equals(PartContour other)
		{
			return (this == other);
		}

		public override bool Equals(object other)
		{
			return (other is PartContour) && (this == (PartContour)other);
		}

		/// <summary>
		/// The hash comes from type, plane and process, which are all compared.
		/// </summary>
		public override int GetHashCode()
		{
			// If each enum hashes to its underlying value, the shifts keep the three from
			// cancelling under XOR; for example, type 1, plane 2 and process 3 give 1 ^ 512 ^
			// 196608 = 197121.
			return type.GetHashCode() ^ (plane.GetHashCode() << 8) ^ (process.GetHashCode() << 16);
		}

		public override void UpdateMetadata()
		{
			// Base metadata is written first, then the contour type name is added under a key
			// taken from MacroManager.
			base.UpdateMetadata();

			#region Cam3D META DATA
			cam3DMetadata.Add(MacroManager.NLI09.bcm(60972), Type.ToString());
			#endregion
		}

		/// <summary>
		/// True as soon as one chamfer on the owning part is a contour chamfer whose contour equals
		/// this one. The match uses the operator == above, not reference identity, so another
		/// contour with equal type, path, process and plane also counts.
		/// </summary>
		public Boolean HasChamfers()
		{
			#region Check

			//* Part
			Part part = GetPart();
			if (part == null) return false;

			//* Contour is null
			if (this.Contour == null || this.Contour.Curves == null || this.Contour.Curves.Count == 0) return false;

			//* Check chamfers
			if (part.GetToolings().Chamfers == null || part.GetToolings().Chamfers.Count == 0) return false;

			#endregion

			foreach (var chamfer in part.GetToolings().Chamfers)
			{
				if (chamfer.IsContour() == false) continue;
				if (chamfer.GetContour() != this) continue;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns null, not an empty list, when HasChamfers finds nothing, so callers must check
		/// for null; otherwise it repeats the same scan and collects every match.
		/// </summary>
		public List<PartChamfer> GetChamfers()
		{
			List<PartChamfer> chamfers = null;

			if (HasChamfers() == false) return chamfers;
			else
			{
				Part part = this.GetPart();
				chamfers = new List<PartChamfer>();

				if (part != null && this.Contour != null && this.Contour.Curves != null && this.Contour.Curves.Count > 0 && part.GetToolings().Chamfers.Count > 0)
				{
					foreach (PartChamfer chamfer in part.GetToolings().Chamfers)
					{
						if (chamfer.IsContour() == false) continue;
						if (chamfer.GetContour() != this) continue;

						chamfers.Add(chamfer);
					}
				}
			}

			return chamfers;
		}

		/// <summary>
		/// Splits each segment of a variable chamfer whose two angles have opposite signs, so that
		/// each half carries one non-zero angle: the original chamfer keeps Angle on the first half
		/// and a copy keeps Angle2 on the inserted second half.
		/// </summary>
		public void SplitVariableChamfers()
		{
			//* Checks
			List<PartChamfer> chamfers = GetChamfers()?.Where(c => c.Type == PartChamferType.Variable).ToList();
			if (chamfers != null && chamfers.Count > 0)
			{
				foreach (PartChamfer chamfer in chamfers)
				{
					// Only a sign change counts: Angle 5 with Angle2 -5 is split, while Angle 5
					// with Angle2 0 or 3 is left alone.
					if(chamfer.Angle > 0 && chamfer.Angle2 < 0 || chamfer.Angle < 0 && chamfer.Angle2 > 0)
					{
						//* Init
						for (int i = 0; i < chamfer.CurvesId?.Count; i++)
						{
							// Later entries of this same chamfer's CurvesId can be shifted by the
							// renumbering below, because the chamfer is one of those returned by
							// GetChamfers.
							int curveId = chamfer.CurvesId[i];

							//* Append this curve
							ICurve3D curve = this.Contour.Curves[curveId];

							// The split parameter must lie strictly between 0 and 1; a curve whose
							// split falls at either end or outside it is skipped.
							Double split = chamfer.FindParametricPosition(0, 0.000001);
							if (split <= 0) continue;
							if (split >= 1) continue;

							Point3D point = curve.PointAt(split);
							// The clone is taken before the original is trimmed, so curveB still
							// spans the whole curve until its start is moved to the split point.
							ICurve3D curveB = curve.Clone() as ICurve3D;

							// only for segment, for now
							if (curve is Segment3D)
							{
								//* CurveA
								Segment3D segmentA = (Segment3D)curve;
								// The original curve object, still held in Curves at curveId,
								// becomes the first half ending at the split point.
								segmentA.EndPoint = point.Clone() as Point3D;

								//* CurveB
								Segment3D segmentB = (Segment3D)curveB;
								segmentB.StartPoint = point.Clone() as Point3D;
							}
							else continue;

							//* Update curve ids since we are adding a curve.
							foreach (var c in GetChamfers())
							{
								// Every index above curveId moves up by one to make room for the
								// inserted half; for example, after splitting curve 2, ids [1, 3,
								// 4] become [1, 4, 5], while 2 stays on the first half.
								for (int j = 0; j < c.CurvesId?.Count; j++)
								{
									if (c.CurvesId[j] > curveId) c.CurvesId[j]++;
								}
							}

							//* Finaly, add the curve.
							this.Contour.Curves.Insert(curveId + 1, curveB);

							// The copy takes every setting of the original, then points only at
							// the new second half (curveId + 1) and drops Angle, so it carries
							// just Angle2; it is added to the part with -1 as the id argument.
							PartChamfer chamferAngle2 = new PartChamfer(chamfer);
							chamferAngle2.CurvesId.Clear();
							chamferAngle2.CurvesId.Add(curveId + 1);
							chamferAngle2.Angle = 0;
							this.GetPart().AddTooling(chamferAngle2, -1);

							// Clearing Angle2 on the original leaves it describing only the first
							// half.
							chamfer.Angle2 = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// For plates it builds a default-outline solid plus the contour solid, both pushed along
		/// negative Z. For other sections it builds one contour solid along the reversed normal of
		/// the part plane. The list is empty when there is no profile, the section type is Unknown
		/// or the contour has no curves.
		/// </summary>
		protected override List<PartSolid3D> Get3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
		{
			Path3D contour_path3d;
			PartSolid3D solid;

			//* Output
			List<PartSolid3D> geometries = new List<PartSolid3D>();

			//* Checks
			if (profileItem == null)
			{
				// Without an explicit profile item, the owning part's profile item is used.
				Part part = this.GetPart();
				if (part != null) profileItem = part.GetProfileItem();
			}

			// With no profile item passed and no part, there is no profile and nothing is built.
			Profile profile = profileItem?.GetProfile();

			if (profile != null && profile.Type != SectionType.Unknown)
			{
				if (this.Contour != null && this.Contour.Curves != null && this.Contour.Curves.Count > 0)
				{
					//* Default
					if (profile.Type == SectionType.Plate)
					{
						using (PlateProfileItemGraphicsManager profileItemGraphicsManager = new PlateProfileItemGraphicsManager(profileItem))
						if (profileItemGraphicsManager != null)
						{
							// Plate solids always extrude along negative Z, with the vector's
							// length multiplied by the single plate thickness.
							Vector3D normal = Vector3D.NegativeAxisZ;
							normal.Length *= profile.GetThickness();

							#region Contour
							// Rounding is applied to a clone, so the stored contour keeps its
							// exact coordinates.
							contour_path3d = (Path3D)this.Contour.Clone();
							contour_path3d.Round(precision);
							BoundingBox3D contour_boundingbox = contour_path3d.BoundingBox;
							Face3D contour_face = null;

							//* Get ContourFace
							if (contour_boundingbox != null)
							{
								// The default-outline face is the rectangle on the max-Z side of
								// the contour's bounding box, so it encloses the whole contour
								// rather than following it; without a bounding box the manager's
								// default face is used.
								Path3D cf = contour_boundingbox.GetRectangle(BoundingBoxFace.MaxZ);
								cf.Round(precision);
								contour_face = new Face3D(cf);
							}
							else contour_face = profileItemGraphicsManager.GetDefaultContourFace(precision);

							//* Face
							solid = new PartSolid3D(GeometryType.DefaultOutline);
							solid.Id = this.id;
							solid.Solid.Face = contour_face;
							solid.Solid.Extrusion = new Path3D((Segment3D)normal, true);
							geometries.Add(solid);
							#endregion

							#region Inline/Outline
							//* Solid
							PartSolid3D contour_solid;

							// Outline versus Inline only changes the geometry type tag; the shape
							// and the extrusion are the same.
							if (this.type == PartContourType.Outline) contour_solid = new PartSolid3D(GeometryType.ContourOutline);
							else contour_solid = new PartSolid3D(GeometryType.ContourInline);

							contour_solid.Id = this.id;
							contour_solid.Solid.Face.Outline = contour_path3d;
							contour_solid.Solid.Extrusion = new Path3D((Segment3D)normal, true);
							geometries.Add(contour_solid);
							#endregion
						}
					}
					else
					{
						Vector3D normal;

						#region Contour
						normal = this.Contour.GetNormal();
						// The direction used is the part plane's normal from Cam3DHelper,
						// reversed; if that normal is null, no solid is made.
						normal = Cam3DHelper.GetNormal(this.plane);
						if (normal != null) normal.Reverse();

						if (normal != null) 
						{
							PartSolid3D part_solid = null;

							// Length comes from the profile thickness at the contour's midpoint on
							// this plane, and inline solids get 0.0001 extra; for example, a local
							// thickness of 8 gives 8 for an outline and 8.0001 for an inline.
							if (this.type == PartContourType.Outline) normal.Length *= profile.GetThickness(this.Contour.MidPoint, this.plane);
							else normal.Length *= profile.GetThickness(this.Contour.MidPoint, this.plane) + 0.0001;

							if (this.type == PartContourType.Outline) part_solid = new PartSolid3D(GeometryType.ContourOutline);
							else part_solid = new PartSolid3D(GeometryType.ContourInline);

							part_solid.Id = id;
							// The face takes a clone, so later edits to the solid do not reach the
							// stored contour.
							part_solid.Solid.Face = new Face3D(this.contour.Clone() as Path3D);
							part_solid.Solid.Extrusion = new Path3D((Segment3D)normal, true);
							geometries.Add(part_solid);
						}
						#endregion
					}
				}
			}

			return geometries;
		}

		/// <summary>
		/// Maps the undeformed solids onto a deformed part. Each solid outline is flattened and
		/// intersected with every face of the deformed state, and each single-piece result is
		/// lifted, offset and moved by that face's transformation. The list is empty unless the
		/// part is deformed and its deformation is valid.
		/// </summary>
		protected override List<PartSolid3D> GetDeformed3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
		{
			List<PartSolid3D> geometries = new List<PartSolid3D>();
			Part part = GetPart();

			if (part != null && part.IsDeformed() && part.HasValidDeformation())
			{
				List<PartSolid3D> halfGeometries = Get3DGeometries(1e-06, profileItem);

				if (halfGeometries != null && halfGeometries.Count > 0)
				{
					List<Face2D> deformedFaces = part.GetDeformedState().GetFaces();

					if (deformedFaces != null && deformedFaces.Count > 0)
					{
						foreach (PartSolid3D solid in halfGeometries)
						{
							if (solid.Solid.Face != null && solid.Solid.Face.Outline != null)
							{
								// Polygonizing with the display tolerance turns arcs into segments
								// before the 2D intersection.
								Path2D path2D = solid.Solid.Face.Outline.ToPath2D();
								path2D.Polygonize(LocalSettings.GraphicOptions.Tolerance);

								// The 2D result is placed 0.05 above the Z of the outline's first
								// start point, which serves as the reference height for the whole
								// outline.
								double z = solid.Solid.Face.Outline.Curves[0].StartPoint.Z + 0.05;

								if (path2D != null && path2D.Curves.Count > 0)
								{
									for (int i = 0; i < deformedFaces.Count; i++)
									{
										Face2D deformedFace = deformedFaces[i];

										if (deformedFace != null && deformedFace.Outline != null && deformedFace.Outline.Curves != null && deformedFace.Outline.Curves.Count > 0)
										{
											//* Try to intersect them
											try
											{
												Vector3D normal3d = null;
												if (solid.Solid.Extrusion != null && solid.Solid.Extrusion.Curves != null)
												{
													var extrusionLength = solid.Solid.Extrusion.Length;

													// Extrusion follows the reversed normal of deformed
													// face i, scaled by the original extrusion length
													// plus 0.1; with a unit normal, an extrusion of 10
													// becomes a vector of length 10.1.
													normal3d = part.GetDeformedState().GetNormal(i, true);
													if (normal3d != null)
													{
														normal3d.Reverse();
														normal3d *= (extrusionLength + 0.1);
													}
												}

												List<Path2D> path2Ds = null;
												bool returnUnion = true;
												// All the listed overlap results are handled alike;
												// a result with no path or with several paths, or
												// any other intersection type, adds nothing for this
												// face.
												switch (Path2D.Intersection(deformedFace.Outline, path2D, returnUnion, out path2Ds, 1e-06))
												{
													case PathIntersectionType.Coincide:
													case PathIntersectionType.Inside:
													case PathIntersectionType.Intersection:
													case PathIntersectionType.PartiallyInside:
													case PathIntersectionType.Include:
													case PathIntersectionType.PartiallyInclude:
													case PathIntersectionType.PartiallyIncludeAndInside:
														if (path2Ds != null && path2Ds.Count == 1)
														{
															Path3D path3D = path2Ds[0].ToPath3D(z);

															ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref path3D, Vector3D.AxisZ, 0.2, true, 0.5);

															Transformation3D transformation = part.GetDeformedState().GetTransformation(i);
															if (transformation != null)
															{
																//* Align with true z
																Vector3D offsetAmount = new Vector3D(part.GetDeformedState().GetFace(0).Outline.BoundingBox.Min.X, 0, 0);
																path3D.Translate(-1 * offsetAmount);
																path3D.TransformBy(transformation);
																path3D.Translate(offsetAmount);
															}

															PartSolid3D part_solid = new PartSolid3D(solid.Type);
															part_solid.Id = solid.Id;
															part_solid.Solid.Face = new Face3D(path3D);
															// Without a normal for this face, no extrusion is
															// assigned to the new solid.
															if (normal3d != null)
																part_solid.Solid.Extrusion = new Path3D((Segment3D)normal3d, true);

															geometries.Add(part_solid);
														}
														break;
												}
											}
											catch
											{
												// no intersection
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return geometries;
		}

		/// <summary>
		/// Used to update the contour geometry with chamfer definitions.
		/// </summary>
		/// <param name="shrink">should the geometry be shrinked or extended?</param>
		public void UpdateGeometryWithChamfers(bool shrink = false)
		{
			#region Checks
			// Requires an owning Cam3D and part, a web or flange plane and a non-empty contour;
			// each failure throws ArgumentException with the same message key. All work is done on
			// a clone in a 2D frame, and the result reaches the tooling only through
			// SetGeometryPlane2D.
			if (this.ItemCam3D == null || this.GetPart() == null) throw new ArgumentException(MacroManager.NLI09.bcm(60995));
			if (this.Plane == PartPlane.Unknown || this.Plane == PartPlane.FrontSection || this.Plane == PartPlane.BackSection) throw new ArgumentException(MacroManager.NLI09.bcm(60995));
			if (this.Contour == null || this.Contour.Curves == null || this.Contour.Curves.Count == 0) throw new ArgumentException(MacroManager.NLI09.bcm(60995));
			#endregion

			//* Needed Polygonizable, to avoid generating Arcs.
			Path3D contour = (Path3D)this.Contour.Clone();
			// Set when the contour is treated as a full circle, in which case a chamfer changes
			// the radius instead of moving segments.
			Boolean processIsCircle = false;
			PlanarSurface plane = Cam3DHelper.GetPlane(this.Plane);

			var chamfers = GetChamfers();
			if (chamfers != null && chamfers.Count > 0)
			{
				//* Init
				List<int> curveIds = Enumerable.Repeat(-1, this.Contour.Curves.Count).ToList();

				foreach (PartChamfer chamfer in chamfers)
				{
					if (chamfer.CurvesId != null && chamfer.CurvesId.Count > 0)
					{
						foreach (int i in chamfer.CurvesId)
						{
							curveIds[i] = chamfer.Id;
						}
					}
				}

				// The loop below reads each 2D curve's ObjectData as its chamfer id, and the last
				// section reads the path's ObjectData as the list of ids per curve.
				contour.ObjectData = curveIds;

				//* Handle Case 'Contour is a circle'
				if (this.Contour.IsCircle(0.1))
				{
					// A contour within 0.1 of a circle is replaced by a true circle, so later only
					// response.Curves[0] is changed.
					contour.ToCircle(0.1);
					processIsCircle = true;
				}

				//* Polygonize if necessary - We must decompose the Geometry to apply chamfer, then we can rebuild everything.
				if (this.Contour.ContainArcs())
				{
					if (processIsCircle == false)
					{
						// Arcs become segments at tolerance 0.1 because only segments are offset
						// below; if the winding relative to the plane then differs from the
						// original, the original winding is restored.
						contour.Polygonize(0.1);

						if (contour.IsTrigo(plane) != this.Contour.IsTrigo(plane)) contour.Orient(this.Contour.IsTrigo(plane));
					}
				}

				//* Inverse orientation for some planes to keep the general logic for sides and directions
				if (this.Plane != PartPlane.BackWeb && contour.IsTrigo(plane) == false || this.Plane == PartPlane.BackWeb && contour.IsTrigo(plane) == true)
				{
					// After this step, contours on every plane except BackWeb are trigonometric
					// relative to the plane and BackWeb contours are not, which the rotation
					// choice below relies on.
					contour.SwitchOrientation();
				}

				// Without a 2D transformation nothing is changed, and the chamfer ids keep their
				// old values.
				Transformation3D clockwise = this.GetTransformation2D(false);
				if (clockwise != null)
				{
					//* Transformation in 2d
					contour.TransformBy(clockwise);
					Path2D response = contour.ToPath2D();

					//* Chamfer for each curve
					if (response != null)
					{
						//* Each Curve
						for(Int32 i=0; i<response.Curves.Count; i++)
						{
							var curve = response.Curves[i];
							if (curve == null) continue;

							//* No entity
							if (curve.ObjectData == null) continue;

							//* Find associated chamfer
							Object curveData = curve.ObjectData;

							// An id that is not an Int32 is turned into text, two marker strings
							// from MacroManager are removed and the rest is parsed; if parsing
							// still fails, this curve is skipped.
							if (curveData is Int32 == false)
							{
								Int32 curveDataNumber = -1;
								curveData = curveData.ToString().Replace(MacroManager.NLI09.bcm(60996), "");
								curveData = curveData.ToString().Replace(MacroManager.NLI09.bcm(60997), "");
								if (Int32.TryParse(curveData.ToString(), out curveDataNumber)) curveData = curveDataNumber;
							}

							if (curveData is Int32 == false) continue;

							Int32 chamferId = (int)curveData;

							PartChamfer chamfer = chamfers.Where(c => c.Id == chamferId).FirstOrDefault();

							if (chamfer == null) continue;

							//* Init chamfer length.
							var chamferLenght = 0.0;

							var profile = this.GetPart().GetProfile();
							if(profile != null)
							{
								// A chamfer length is computed only for typed chamfers other than
								// BevelPrep and JPrep, and only on web or flange planes; any other
								// plane leaves the thickness at 0 and the curve unchanged.
								if (chamfer.Type != PartChamferType.Unknown && chamfer.Type != PartChamferType.BevelPrep && chamfer.Type != PartChamferType.JPrep)
								{
									Double profileThickness = 0.0;
									switch (this.plane)
									{
										case PartPlane.FrontWeb:
										case PartPlane.BackWeb:
											profileThickness = profile.GetWebThickness(false);
											break;
										case PartPlane.TopFlange:
										case PartPlane.BottomFlange:
											profileThickness = profile.GetFlangeThickness(false);
											break;
									}

									if (profileThickness > 0)
									{
										Double topChamferMaxBuffer = 0;
										Double topChamferOffsetExtent = 0;
										// Only top-side chamfers, plus every K and X chamfer,
										// widen the edge. V uses no heel, Y subtracts HeelHeight,
										// X subtracts HeelPosition and K subtracts both; other
										// types leave the extent at 0.
										if (chamfer.Side == PartChamferSide.Top || chamfer.Type == PartChamferType.K || chamfer.Type == PartChamferType.X)
										{
											switch (chamfer.Type)
											{
												case PartChamferType.V:
													topChamferOffsetExtent = chamfer.Angle;
													break;
												case PartChamferType.Y:
													topChamferOffsetExtent = chamfer.Angle;
													topChamferMaxBuffer = chamfer.HeelHeight;
													break;
												case PartChamferType.X:
													topChamferOffsetExtent = chamfer.Angle;
													topChamferMaxBuffer = chamfer.HeelPosition;
													break;
												case PartChamferType.K:
													topChamferOffsetExtent = chamfer.Angle;
													topChamferMaxBuffer = chamfer.HeelPosition + chamfer.HeelHeight;
													break;
											}

											if (topChamferOffsetExtent > 0 && topChamferMaxBuffer < profileThickness)
											{
												// The length is (thickness - buffer) * tan(angle);
												// for a Y chamfer with thickness 10, heel height 2
												// and angle 30°, that is 8 * 0.577, about 4.62.
												chamferLenght = (profileThickness - topChamferMaxBuffer) * Math.Tan(Utility.DegreesToRadians(topChamferOffsetExtent));
											}
										}
									}
								}
							}

							if (chamferLenght > 0)// there is chamfer
							{
								if (processIsCircle)
								{
									// For a circle, Inline with shrink grows the radius and
									// Outline with shrink reduces it, and the reverse holds
									// without shrink; for example, radius 50 with length 4.62
									// becomes 54.62 or 45.38.
									if (this.type == PartContourType.Inline)
									{
										if (shrink) ((Circle2D)response.Curves[0]).Radius += chamferLenght;
										else ((Circle2D)response.Curves[0]).Radius -= chamferLenght;
									}
									else
									{
										if (shrink) ((Circle2D)response.Curves[0]).Radius -= chamferLenght;
										else ((Circle2D)response.Curves[0]).Radius += chamferLenght;
									}
								}
								else
								{
									// The curve is taken as a segment because arcs were
									// polygonized; its unit direction, turned by ±90°, gives the
									// side it moves toward.
									Segment2D currentCurveAsLine = (response.Curves[i] as Segment2D);

									PartContourType pType = this.Type;

									Rotation2D rotation = null;

									Vector2D originalVectorNormalized = new Vector2D(currentCurveAsLine.EndPoint - currentCurveAsLine.StartPoint);
									originalVectorNormalized.Normalize();
									Vector2D vectorLeftOrRight = (Vector2D)originalVectorNormalized.Clone();

									// Inline with shrink and Outline without shrink turn by -90°,
									// while Inline without shrink and Outline with shrink turn by
									// +90°; BackWeb flips each sign, matching the opposite winding
									// set earlier.
									if (pType == PartContourType.Inline)
									{
										if (shrink)
										{
											rotation = new Rotation2D(-Math.PI / 2);
											if (this.Plane == PartPlane.BackWeb) rotation = new Rotation2D(Math.PI / 2);
										}
										else
										{
											rotation = new Rotation2D(Math.PI / 2);
											if (this.Plane == PartPlane.BackWeb) rotation = new Rotation2D(-Math.PI / 2);
										}
									}
									else if (pType == PartContourType.Outline)
									{
										if (shrink)
										{
											rotation = new Rotation2D(Math.PI / 2);
											if (this.Plane == PartPlane.BackWeb) rotation = new Rotation2D(-Math.PI / 2);
										}
										else
										{
											rotation = new Rotation2D(-Math.PI / 2);
											if (this.Plane == PartPlane.BackWeb) rotation = new Rotation2D(Math.PI / 2);
										}
									}

									if (rotation != null)
									{
										vectorLeftOrRight.TransformBy(rotation.Matrix);
										// Both endpoints move by the same perpendicular vector, so
										// the segment keeps its direction and length and lands on
										// a parallel line exactly chamferLenght away.
										Segment2D segment = new Segment2D(currentCurveAsLine.StartPoint + (Point2D)(vectorLeftOrRight * chamferLenght), currentCurveAsLine.EndPoint + (Point2D)(vectorLeftOrRight * chamferLenght));
										currentCurveAsLine.StartPoint = segment.StartPoint;
										currentCurveAsLine.EndPoint = segment.EndPoint;

										// j = 0 walks backwards from i to find the neighbour whose
										// end must meet this segment's new start, and j = 1 walks
										// forwards for the neighbour whose start must meet its new
										// end; indices wrap around the closed path.
										for (int j = 0; j <= 1; j++)
										{
											int horizontal = j == 0 ? -1 : 1; // horizontal
											bool init = false;
											int doNotAjustThis = i + horizontal;
											if (doNotAjustThis < 0)
											{
												doNotAjustThis = response.Curves.Count - 1;
											}
											if(doNotAjustThis == response.Curves.Count)
											{
												doNotAjustThis = 0;
											}
											// The walk stops at the first segment whose supporting
											// line meets this one at a single accepted point.
											// Non-segment curves are passed over, and coming back
											// round to i ends the search with no adjustment.
											while (init == false && doNotAjustThis != i)
											{
												Segment2D curveToAdjust = response.Curves[doNotAjustThis] as Segment2D;

												if (curveToAdjust != null)
												{
													Point2D connectionPoint = null;

													if (Line2D.Intersection(new Line2D(currentCurveAsLine), new Line2D(curveToAdjust), out connectionPoint) == LineIntersectionType.UniquePoint)
													{
														if(connectionPoint != null)
														{
															bool isCurveToAdjust = false;

															if (connectionPoint.IsOn(curveToAdjust, 0.01))
															{
																isCurveToAdjust = true;
															}
															else
															{
																// A point off the neighbour is still accepted when
																// its relative projected position lies in (0, 2] for
																// the previous neighbour or in [-2, 1e-06) for the
																// next one.
																double relativePosition = connectionPoint.GetRelativeProjectedPosition(curveToAdjust);

																if (j == 0)
																{
																	if (relativePosition > 0 && relativePosition <= 2) isCurveToAdjust = true;
																}
																else
																{
																	if (relativePosition < 1e-06 && relativePosition >= -2) isCurveToAdjust = true;
																}
															}

															if (isCurveToAdjust)
															{
																init = true;

																// Adjust what we need to adjust
																Vector2D debutLine = curveToAdjust.Direction;
																Vector2D splitLine = currentCurveAsLine.Direction;

																if (j > 0) // curve left
																{
																	currentCurveAsLine.EndPoint = connectionPoint;
																	curveToAdjust.StartPoint = connectionPoint;

																	// Curves strictly between i and the matched
																	// neighbour are dropped, counted with wrap-around.
																	// For example, with 6 curves, i = 5 and neighbour 1
																	// give 1 - 5 - 1 + 6 = 1 removal at index 0, and i
																	// drops to 4 because that index lay before it.
																	int numberOfRemove = doNotAjustThis - i - 1;
																	if (i > doNotAjustThis)
																		numberOfRemove += response.Curves.Count;

																	for (int k = 0; k < numberOfRemove; k++)
																	{
																		int indexOfCurveToRemove = (i + 1) % response.Curves.Count;
																		response.Curves.RemoveAt(indexOfCurveToRemove);
																		if (indexOfCurveToRemove < i)
																		{
																			i--;
																		}
																	}
																} else // curve right
																{
																	currentCurveAsLine.StartPoint = connectionPoint;
																	curveToAdjust.EndPoint = connectionPoint;

																	// remove from the otherCurve
																	int numberOfRemove = i - doNotAjustThis - 1;
																	if (doNotAjustThis > i)
																		numberOfRemove += response.Curves.Count;

																	for (int k = 0; k < numberOfRemove; k++)
																	{
																		int indexOfCurveToRemove = i - 1;
																		if (indexOfCurveToRemove < 0)
																		{
																			indexOfCurveToRemove = response.Curves.Count - 1;
																		}
																		response.Curves.RemoveAt(indexOfCurveToRemove);
																		if (indexOfCurveToRemove < i)
																		{
																			i--;
																		}
																	}
																}

																// Adjust to be sure its the same angle
																if (Vector2D.AreColinear(curveToAdjust.Direction, debutLine, 0.0001))
																{
																	if (Vector2D.AreOpposite(curveToAdjust.Direction, debutLine, 0.0001))
																	{
																		curveToAdjust.Reverse();
																	}
																}
																if (Vector2D.AreColinear(currentCurveAsLine.Direction, splitLine, 0.0001))
																{
																	if (Vector2D.AreOpposite(currentCurveAsLine.Direction, splitLine, 0.0001))
																	{
																		currentCurveAsLine.Reverse();
																	}
																}
															}
														}
													}
												}

												if (!init)
												{
													doNotAjustThis += horizontal;
													if (doNotAjustThis < 0)
													{
														doNotAjustThis = response.Curves.Count - 1;
													}
													if (doNotAjustThis == response.Curves.Count)
													{
														doNotAjustThis = 0;
													}
													if (doNotAjustThis == i)
													{
														break;
													}
												}
											}
										}
									}
								}
							}
						}

						// Arcs are rebuilt only when the original contour had arcs and the global
						// Unpolygonize parameter is on, using tolerance 2.
						if (response != null && response.Curves != null && response.Curves.Count > 0)
						{
							//* Unpolygonize if necessary
							if (Contour.ContainArcs())
							{
								if (ValvoNia.Base.Param.Unpolygonize)
								{
									response.Unpolygonize(2);
									response.UpdateCurves(true);
								}
							}

							//* Transformation to original world
							SetGeometryPlane2D(response);
						}

						#region Object Data

						//* Reset Chamfer ids!
						if (response.ObjectData != null)
						{
							if (response.ObjectData is System.Collections.IList)
							{
								var list = response.ObjectData as System.Collections.IList;

								if (list != null && list.Count > 0)
								{
									// Rebuilds each chamfer's CurvesId from the list of ids per
									// curve. A -1 entry, or an id with no matching chamfer, is
									// skipped without ending the current run, so [7, -1, 7] gives
									// chamfer 7 the indices 0 and 2; only a null entry resets the
									// run.
									int latestChamferId = -1;
									for (int i = 0; i <= list.Count - 1; i++)
									{
										var item = list[i];

										if (item == null)
										{
											latestChamferId = -1;
											continue;
										}

										if (!(item is Int32))
										{
											Int32 data = -1;
											item = item.ToString().Replace(MacroManager.NLI09.bcm(60996), "");
											item = item.ToString().Replace(MacroManager.NLI09.bcm(60997), "");
											if (Int32.TryParse(item.ToString(), out data)) item = data;
										}

										if (item is Int32)
										{
											var chamferId = (Int32)item;

											if (chamferId > -1)
											{
												var chamfer = chamfers.Where(c => c.Id == chamferId).FirstOrDefault();

												if (chamfer != null)
												{
													// A new run resets the list, so an id that shows up
													// again after a gap keeps only its last run. The
													// check is latestChamferId >= 0, so a chamfer with id
													// 0 gathers its whole run too.
													if ((latestChamferId >= 0) && (latestChamferId == chamferId))
													{
														if (chamfer.CurvesId == null || chamfer.CurvesId.Count == 0) chamfer.CurvesId = new List<Int32>();
														chamfer.CurvesId.Add(i);
													}
													else
													{
														chamfer.CurvesId = new List<Int32>();
														chamfer.CurvesId.Add(i);
														latestChamferId = chamferId;
													}
												}
											}
										}
									}
								}
							}
						}
						#endregion
					}
				}
			}
		}

		/// <summary>
		/// Tries two placements for each segment of the contour, one with the segment along X and
		/// one along Y, and records the rotation in degrees with the bounding width and height. A
		/// placement fits only when the width is strictly below maxLength and the height strictly
		/// below maxWidth. The method returns null, not an empty list, when nothing fits, while
		/// impossibleRotations still lists every rejected placement.
		/// </summary>
		public List<Tuple<Double, Double, Double>> GetRotations(Double maxLength, Double maxWidth, out List<Tuple<Double, Double, Double>> impossibleRotations)
		{
			List<Tuple<Double, Double, Double>> rotations = new List<Tuple<Double, Double, Double>>();
			impossibleRotations = new List<Tuple<Double, Double, Double>>();

			for (int curveIndex = 0; curveIndex < this.contour.Curves.Count; curveIndex++)
			{
				ICurve3D curve = this.contour.Curves[curveIndex];
				// Arcs and other non-segment curves offer no placement.
				if (curve.CurveType != CurveType.Segment) continue;

				#region Rotate to 0 grad

				Path3D normalizedPath = (Path3D)this.contour.Clone();
				Transformation3D transformationToZero3D;

				Vector3D X = new Vector3D(curve.EndPoint - curve.StartPoint);
				X.Normalize();
				Vector3D Y = Vector3D.Cross(Vector3D.AxisZ, X);
				Y.Normalize();

				// The local frame sits at the segment start with X along the segment, so the
				// bounding box of the transformed clone gives the contour's size in that
				// orientation.
				CoordinateSystem3D origin = new CoordinateSystem3D(curve.StartPoint, X, Y);
				transformationToZero3D = origin.FromGlobalToLocal();

				normalizedPath.TransformBy(transformationToZero3D);

				Double angle = Vector3D.SignedAngleBetween(Vector3D.AxisX, X, Vector3D.AxisZ);

				// The signed angle from world X to the segment is negated, giving the turn that
				// brings the segment onto X; a measured 90° is recorded as -90.
				Tuple<Double, Double, Double> rotation = new Tuple<Double, Double, Double>(-1 * Utility.RadiansToDegrees(angle), normalizedPath.BoundingBox.Width, normalizedPath.BoundingBox.Height);

				if (normalizedPath.BoundingBox.Width < maxLength && normalizedPath.BoundingBox.Height < maxWidth) rotations.Add(rotation);
				else impossibleRotations.Add(rotation);

				#endregion

				#region Rotate to 90 grad

				normalizedPath = (Path3D)this.contour.Clone();

				Y = new Vector3D(curve.EndPoint - curve.StartPoint);
				Y.Normalize();
				// Here the segment becomes local Y and X = Y × Z completes the frame, so the
				// second placement is a quarter turn from the first.
				X = Vector3D.Cross(Y, Vector3D.AxisZ);
				X.Normalize();

				origin = new CoordinateSystem3D(curve.StartPoint, X, Y);
				transformationToZero3D = origin.FromGlobalToLocal();

				normalizedPath.TransformBy(transformationToZero3D);

				angle = Vector3D.SignedAngleBetween(Vector3D.AxisY, Y, Vector3D.AxisZ);

				rotation = new Tuple<Double, Double, Double>(-1 * Utility.RadiansToDegrees(angle), normalizedPath.BoundingBox.Width, normalizedPath.BoundingBox.Height);

				if (normalizedPath.BoundingBox.Width < maxLength && normalizedPath.BoundingBox.Height < maxWidth) rotations.Add(rotation);
				else impossibleRotations.Add(rotation);

				#endregion
			}

			if (rotations.Count > 0) return rotations;

			return null;
		}

		/// <summary>
		/// Convert a 'inline optimized' PartContour to PartHole.
		/// </summary>
		public PartHole ConvertToDrilling()
		{
			PartHole outPartHole = null;

			if (this.contour != null)
			{
				if (this.type == PartContourType.Inline)
				{
					// Conversion runs on the part of the same name in a clone of the whole Cam3D.
					// That part is emptied of toolings and given a fresh copy of this contour, so
					// the helper sees only this contour.
					Cam3D cam3dClone = this.ItemCam3D.Clone() as Cam3D;
					Part part = cam3dClone.ProjectStructure.Parts.FindByName(this.Part.Name);
					part.ClearToolings();

					PartContour contournew = new PartContour(PartContourType.Inline, this.Plane, this.contour);
					part.AddTooling(contournew, -1);

					// The Double.MaxValue limits put no cap on size, and only the first resulting
					// hole is used.
					Cam3DHelper.ConvertInlineToDrilling(part, Double.MaxValue, Double.MaxValue, 1e-06);

					outPartHole = part.GetToolings()?.Holes?.FirstOrDefault();
					// On success, the hole replaces this contour on the real part under the same
					// id; if no hole comes out, the real part is not touched here and null is
					// returned.
					if (outPartHole != null)
					{
						outPartHole.Id = this.id;
						this.GetPart().RemoveTooling(this);
						this.GetPart().AddTooling(outPartHole, this.id);
					}
				}
			}

			return outPartHole;
		}

		public override Boolean HasSolidPrecision()
		{
			return false;
		}

		/// <summary>
		/// Wraps each solid built at precision 0.01 as ExtrudedSolid data tagged as a tooling, with
		/// the subtype picked from its geometry type; toolings marked DoNotMachine are flagged as
		/// virtual.
		/// </summary>
		protected override List<SolidData> GetSolids(Boolean deformed = false)
		{
			List<SolidData> data = new List<SolidData>();
			List<PartSolid3D> geometries = Get3DGeometries(0.01, null, deformed);

			if (geometries != null && geometries.Count > 0)
			{
				foreach (PartSolid3D part_solid in geometries)
				{
					SolidData d = new SolidData();
					ExtrudedSolid extrudedSolid = new ExtrudedSolid(part_solid.Solid);
					d.Solid = extrudedSolid;

					d.ElementData.Type = ElementType.Tooling;
					d.ElementData.Precision = PrecisionType.None;

					// Geometry types other than the three listed leave Subtype at its default
					// value.
					switch (part_solid.Type)
					{
						case GeometryType.DefaultOutline: d.ElementData.Subtype = ElementSubtype.DefaultContourTooling; break;
						case GeometryType.ContourOutline: d.ElementData.Subtype = ElementSubtype.OutlineContourTooling; break;
						case GeometryType.ContourInline: d.ElementData.Subtype = ElementSubtype.InlineContourTooling; break;
					}

					d.ElementData.Id = this.id;

					d.ElementData.Face = Face;

					d.ElementData.IsVirtual = status == ToolingStatus.DoNotMachine;

					data.Add(d);
				}
			}

			return data;
		}

		/// <summary>
		/// Collects models in a fixed order: default plate outline, contour, their deformed
		/// versions, then hidden-line curves in 2D mode. Passing outputs to GetDeformedGeometries
		/// lets it reuse the first two faces instead of building them again.
		/// </summary>
		public override List<Model3D> GetGeometryModels(double precision = 1e-06, Boolean useTransformations = true, Boolean get2DGeometries = false, Boolean reverseNegativeView = false)
		{
			List<Model3D> outputs = new List<Model3D>();

			//* Default outline.
			ExtrudedFace defaultContourFace = GetDefaultOutlineGeometry(precision);
			if (defaultContourFace != null)
				outputs.Add(defaultContourFace);

			//* Contour.
			ExtrudedFace contourFace = GetContourGeometry(precision, useTransformations, get2DGeometries, reverseNegativeView);
			if (contourFace != null)
				outputs.Add(contourFace);

			//* Deformed?
			List<ExtrudedFace> deformedContourFace = GetDeformedGeometries(precision, outputs);
			if (deformedContourFace != null && deformedContourFace.Count > 0)
				outputs.AddRange(deformedContourFace);

			List<Model3D> shapes = GetOptionsGeometries3D(precision, geometries: outputs, useTransformations: useTransformations, get2DGeometries: get2DGeometries, reverseNegativeView: reverseNegativeView);
			if (shapes != null && shapes.Count > 0)
				outputs.AddRange(shapes);

			return outputs;
		}

		/// <summary>
		/// Only plate parts get a default outline. Its face comes from the plate graphics manager,
		/// not from this contour, and is extruded along negative Z by the plate thickness; the
		/// contour only has to be non-empty, and null is returned otherwise.
		/// </summary>
		public ExtrudedFace GetDefaultOutlineGeometry(double precision = 1e-06, Boolean useTransformations = true, Boolean get2DGeometries = false, Boolean reverseNegativeView = false)
		{
			if (this.contour != null && this.contour.Curves != null && this.contour.Curves.Count > 0)
			{
				Part part = this.GetPart();
				if (part != null)
				{
					ProfileItem profileItem = part.GetProfileItem();

					if (profileItem != null && profileItem.Type == ProfileItemType.Part && profileItem.ProfileType == ProfileType.Plate)
					{
						Profile profile = profileItem.GetProfile();

						if (profile != null && profile.Type == SectionType.Plate)
						{
							if (profile != null && profile.Type != SectionType.Unknown)
							{
								using (PlateProfileItemGraphicsManager profileItemGraphicsManager = new PlateProfileItemGraphicsManager(profileItem))
								{
									Vector3D normal = Vector3D.NegativeAxisZ;
									normal.Length *= profile.GetThickness();

									#region Contour
									Face3D shape = profileItemGraphicsManager.GetDefaultContourFace(precision);

									return new ExtrudedFace(GeometryType.DefaultOutline, this.id, "")
									{
										Extrusion = normal,
										Face = shape
									};
									#endregion
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a model only for Outline contours; Inline contours, empty paths, parts without a
		/// part-type profile item and Unknown sections all return null.
		/// </summary>
		public ExtrudedFace GetContourGeometry(double precision = 1e-06, Boolean useTransformations = true, Boolean get2DGeometries = false, Boolean reverseNegativeView = false)
		{
			Path3D shape;
			if (this.contour != null && this.contour.Curves != null && this.contour.Curves.Count > 0)
			{
				if (this.Type == PartContourType.Outline)
				{
					Part part = this.GetPart();
					if (part != null)
					{
						ProfileItem profileItem = part.GetProfileItem();

						if (profileItem != null && profileItem.Type == ProfileItemType.Part)
						{
							Profile profile = profileItem.GetProfile();

							if (profile != null && profile.Type != SectionType.Unknown)
							{
								if (profile.Type == SectionType.Plate)
								{
									Vector3D normal = Vector3D.NegativeAxisZ;
									normal.Length *= profile.GetThickness();

									#region Contour
									shape = (Path3D)this.contour.Clone();

									// In 2D mode, the 3D path is replaced by the plane's 2D
									// geometry laid at Z = 0 whenever GetGeometryPlane2D returns
									// one.
									if (get2DGeometries == true)
									{
										Path2D path2d = GetGeometryPlane2D(useTransformations, reverseNegativeView);

										if (path2d != null)
										{
											shape = path2d.ToPath3D(0);
										}
									}

									shape.Round(precision);

									return new ExtrudedFace(this.Type == PartContourType.Outline ? GeometryType.ContourOutline : GeometryType.ContourInline, this.id, "")
									{
										Extrusion = normal,
										Face = new Face3D(shape)
									};
									#endregion
								}
								else
								{
									// Non-plate sections extrude along the contour's own normal,
									// scaled by the local thickness at its midpoint; when that
									// normal is null, no model is made and null is returned.
									Vector3D normal = this.Contour.GetNormal();
									if (normal != null)
									{
										normal.Length *= profile.GetThickness(this.Contour.MidPoint, this.plane);

										//* Wierd, but needed for now.
										if (this.type == PartContourType.Outline) normal.Length *= -1;

										#region Contour
										shape = (Path3D)this.Contour.Clone();

										if (get2DGeometries == true)
										{
											Path2D path2d = GetGeometryPlane2D(useTransformations, reverseNegativeView);

											if (path2d != null)
											{
												shape = path2d.ToPath3D(0);
											}
										}

										shape.Round(precision);

										return new ExtrudedFace(this.Type == PartContourType.Outline ? GeometryType.ContourOutline : GeometryType.ContourInline, this.id, "")
										{
											Extrusion = normal,
											Face = new Face3D(shape)
										};
										#endregion
									}
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Makes deformed copies for an Outline contour on a deformed plate part, using the given
		/// models or, when models is null, freshly built default-outline and contour faces. Each
		/// matching ExtrudedFace is intersected with every deformed face as in
		/// GetDeformed3DGeometries. The method returns null when a precondition fails and a list,
		/// possibly empty, otherwise.
		/// </summary>
		protected List<ExtrudedFace> GetDeformedGeometries(double precision = 1e-06, List<Model3D> models = null, Boolean useTransformations = true, Boolean get2DGeometries = false, Boolean reverseNegativeView = false)
		{
			if (models == null)
			{
				models = new List<Model3D>();
				var defaultOutlineFace = GetDefaultOutlineGeometry(precision, true);
				if (defaultOutlineFace != null)
					models.Add(defaultOutlineFace);

				var contourFace = GetContourGeometry(precision, true);
				if (contourFace != null)
					models.Add(contourFace);
			}

			if (this.contour != null && this.contour.Curves != null && this.contour.Curves.Count > 0)
			{
				if (this.Type == PartContourType.Outline)
				{
					Part part = this.GetPart();
					if (part != null)
					{
						if (part.IsDeformed() && part.HasValidDeformation())
						{
							ProfileItem profileItem = part.GetProfileItem();

							if (profileItem != null && profileItem.Type == ProfileItemType.Part && profileItem.ProfileType == ProfileType.Plate)
							{
								Profile profile = profileItem.GetProfile();

								if (profile != null && profile.Type == SectionType.Plate)
								{
									if (profile != null && profile.Type != SectionType.Unknown)
									{
										List<Face2D> deformedFaces = part.GetDeformedState().GetFaces();

										if (deformedFaces != null && deformedFaces.Count > 0)
										{
											List<ExtrudedFace> deformedFacesOutput = new List<ExtrudedFace>();

											foreach (Model3D model in models)
											{
												if (model is ExtrudedFace extrudedFace)
												{
													if (model.Type == GeometryType.DefaultOutline || model.Type == GeometryType.ContourOutline || model.Type == GeometryType.ContourInline)
													{
														ExtrudedFace face = (ExtrudedFace)model;
														if (face != null)
														{
															if (face.Face?.Outline?.Curves?.Count > 0)
															{
																Path2D path2D = ((ExtrudedFace)model).Face.Outline.ToPath2D();
																path2D.Polygonize(LocalSettings.GraphicOptions.Tolerance);

																double z = ((ExtrudedFace)model).Face.Outline.Curves[0].StartPoint.Z + 0.05;

																if (path2D != null && path2D.Curves.Count > 0)
																{
																	for (int i = 0; i < deformedFaces.Count; i++)
																	{
																		Face2D deformedFace = deformedFaces[i];

																		if (deformedFace != null && deformedFace.Outline?.Curves?.Count > 0)
																		{
																			//* Try to intersect them
																			try
																			{
																				Vector3D normal3d = null;
																				if (((ExtrudedFace)model).Extrusion != null)
																				{
																					var extrusionLength = ((ExtrudedFace)model).Extrusion.Length;

																					normal3d = part.GetDeformedState().GetNormal(i, true);
																					if (normal3d != null)
																					{
																						normal3d.Reverse();
																						normal3d *= (extrusionLength + 0.1);
																					}
																				}

																				List<Path2D> path2Ds = null;
																				bool returnUnion = true;
																				switch (Path2D.Intersection(deformedFace.Outline, path2D, returnUnion, out path2Ds, 1e-06))
																				{
																					case PathIntersectionType.Coincide:
																					case PathIntersectionType.Inside:
																					case PathIntersectionType.Intersection:
																					case PathIntersectionType.PartiallyInside:
																					case PathIntersectionType.Include:
																					case PathIntersectionType.PartiallyInclude:
																					case PathIntersectionType.PartiallyIncludeAndInside:
																						if (path2Ds != null && path2Ds.Count == 1)
																						{
																							Path3D path3D = path2Ds[0].ToPath3D(z);

																							ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref path3D, Vector3D.AxisZ, 0.2, true, 0.5);

																							Transformation3D transformation = part.GetDeformedState().GetTransformation(i);
																							if (transformation != null)
																							{
																								//* Align with true z
																								Vector3D offsetAmount = new Vector3D(part.GetDeformedState().GetFace(0).Outline.BoundingBox.Min.X, 0, 0);
																								path3D.Translate(-1 * offsetAmount);
																								path3D.TransformBy(transformation);
																								path3D.Translate(offsetAmount);
																							}

																							// The copy keeps the source model's type, id and
																							// guid; its extrusion is null when the source had
																							// none or the deformed face gave no normal.
																							deformedFacesOutput.Add(
																								new ExtrudedFace(extrudedFace.Type, extrudedFace.Id, extrudedFace.Guid)
																								{
																									Face = new Face3D(path3D),
																									Extrusion = normal3d
																								}
																							);
																						}
																						break;
																				}
																			}
																			catch
																			{
																				// no intersection
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}

											return deformedFacesOutput;
										}
									}
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Produces models only in 2D mode. Every hidden line the part reports for this plane
		/// becomes a planar curve in the plane's 2D frame, tagged with its line type under a
		/// MacroManager key; otherwise the list is empty.
		/// </summary>
		internal List<Model3D> GetOptionsGeometries3D(double precision = 1e-06, ProfileItem profileItem = null, List<Model3D> geometries = null, Boolean useTransformations = true, Boolean get2DGeometries = false, Boolean reverseNegativeView = false)
		{
			List<Model3D> outputs = new List<Model3D>();

			if (get2DGeometries == true)
			{
				Part part = GetPart();

				if (part != null)
				{
					List<Tuple<LineType, Segment3D>> taggedCurves = part.GetHiddenLines(plane);
					if (taggedCurves != null)
					{
						foreach (Tuple<LineType, Segment3D> taggedCurve in taggedCurves)
						{
							Path2D path2d = GetGeometryPlane2D(useTransformations, reverseNegativeView, taggedCurve.Item2.ToPath());

							PlanarCurve line = new PlanarCurve(GeometryType.ContourHiddenLines, Id, "");
							line.Contour = path2d.ToPath3D(0);

							GraphicsMetadata graphicsMetadata = new GraphicsMetadata();
							graphicsMetadata.Add(MacroManager.NLI09.bcm(60989), taggedCurve.Item1.ToString());
							line.ObjectData = graphicsMetadata;

							// The curve's plane passes through the curve's midpoint and uses this
							// part plane's normal.
							line.Plane = new PlanarSurface(line.Contour.MidPoint, Cam3DHelper.GetNormal(plane));

							outputs.Add(line);
						}
					}
				}
			}

			return outputs;
		}

		/// <summary>
		/// Turns outer and inner paths into Outline and Inline contours on one plane, with each
		/// path cloned by the constructor.
		/// </summary>
		public static List<PartContour> MergeWithCuts(PartPlane plane, List<Path3D> outers, List<Path3D> inners = null, List<Path3D> cuts = null)
		{
			//* Checks
			if (plane == PartPlane.Unknown || plane == PartPlane.FrontSection || plane == PartPlane.BackSection) throw new ArgumentException(MacroManager.NLI09.bcm(61000));
			// Only the first path of each list is checked for curves; later empty paths pass
			// through.
			if (outers == null || outers.Count == 0 || outers[0].Curves == null || outers[0].Curves.Count == 0) throw new ArgumentException(MacroManager.NLI09.bcm(61001));
			if (inners != null && inners.Count > 0 && (inners[0].Curves == null || inners[0].Curves.Count == 0)) throw new ArgumentException(MacroManager.NLI09.bcm(60998));
			if (cuts != null && cuts.Count > 0 && (cuts[0].Curves == null || cuts[0].Curves.Count == 0)) throw new ArgumentException(MacroManager.NLI09.bcm(60999));

			List<PartContour> output = new List<PartContour>();
			// With several outers, every outer and inner becomes a contour and cuts are not used.
			// With one outer, the same happens only when there are no cuts; one outer with cuts
			// yields an empty list.
			if (outers.Count > 1)
			{
				foreach (Path3D outer in outers)
				{
					output.Add(new PartContour(PartContourType.Outline, plane, outer));
				}
				if (inners != null && inners.Count > 0)
				{
					foreach (Path3D outer in inners)
					{
						output.Add(new PartContour(PartContourType.Inline, plane, outer));
					}
				}
			}
			else if (cuts == null || cuts.Count == 0)
			{
				foreach (Path3D outer in outers)
				{
					output.Add(new PartContour(PartContourType.Outline, plane, outer));
				}
				if (inners != null && inners.Count > 0)
				{
					foreach (Path3D outer in inners)
					{
						output.Add(new PartContour(PartContourType.Inline, plane, outer));
					}
				}
			}

			return output;
		}

		#endregion
	}
}
