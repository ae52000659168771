/*
 * Derives geometry for a hole tooling on a profile part: a reference line across a circular hole,
 * the vector that sets how far and in which direction the hole cuts, and the solids used to show
 * it. GetExtrusion takes the reversed plane normal, optionally tilts it by the slope angles, and
 * scales it by the set depth or by the profile thickness at the hole. Get3DGeometries pairs that
 * vector with the hole contour at each reference point, and GetRealSolids turns the result into
 * display solids, including option solids. TransformBy moves the reference points and keeps the
 * hole angle in step with rotations about the plane normal.
 */
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Xml;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry;
using Jalvavel.Graphics;


namespace ValvoNia.Cad.Cam3D.Toolings
{
	public sealed partial class PartHole : PartTooling, IEquatable<PartHole>
    {
		#region Methods

		/// <summary>
		/// Gets the reference line
		/// </summary>
		/// <returns></returns>
		public Line3D GetReferenceLine()
		{
			// Stays null unless the hole is circular and a point has a Middle, Top or Bottom
			// reference; each point overwrites it, so the line of the last point is returned.
			Line3D results = null;
			if (this.Geometry == PartHoleGeometry.Circle)
				foreach (Point3D p in this.GetPoints())
				{
					switch (this.refPoints.Reference)
					{
						case (PartHoleReference.Middle):
							// The line runs along X through the point and spans the diameter, e.g.
							// point (100,0,0) with diameter 20 gives (90,0,0) to (110,0,0).
							var rp1 = new Point3D(p.X - this.diameter / 2, p.Y, p.Z);
							var rp2 = new Point3D(p.X + this.diameter / 2, p.Y, p.Z);
							results = new Line3D(rp1, rp2);
							break;
						case (PartHoleReference.Top):
							// Top shifts that line by half the diameter along the plane's Y axis,
							// which is flipped on the top flange.
							var vTop = Cam3DHelper.GetPlane(this.Plane).CS.AxisY;
							if (this.Plane == PartPlane.TopFlange)
								vTop.Reverse();
							var pTop1 = new Point3D(p.X - this.diameter / 2, p.Y, p.Z);
							var pTop2 = new Point3D(p.X + this.diameter / 2, p.Y, p.Z);
							var lTop = new Line3D(pTop1, pTop2);
							lTop.Translate(vTop * this.diameter / 2);
							results = lTop;
							break;
						case (PartHoleReference.Bottom):
							var vBottom = Cam3DHelper.GetPlane(this.Plane).CS.AxisY;
							if (this.Plane == PartPlane.TopFlange)
								vBottom.Reverse();
							var pBottom1 = new Point3D(p.X - this.diameter / 2, p.Y, p.Z);
							var pBottom2 = new Point3D(p.X + this.diameter / 2, p.Y, p.Z);
							var lBottom = new Line3D(pBottom1, pBottom2);
							// Bottom uses the same axis with the opposite shift, so the Top and
							// Bottom lines lie one diameter apart.
							lBottom.Translate(vBottom * -this.diameter / 2);
							results = lBottom;
							break;
					}
				}
			return results;
		}
		/// <summary>
		/// Returns the cut vector for one hole point, or null when the profile is missing or of
		/// Unknown type; slopped enables tilting by the hole's slope angles.
		/// </summary>
		public Vector3D GetExtrusion(Point3D holePoint, bool slopped =  false, ProfileItem profileItem = null)
		{
            // Without a given profile item, the owning part's profile item is used.
            if (profileItem == null)
            {
                var qPart = this.GetPart();
                if (qPart != null)
                    profileItem = qPart.GetProfileItem();
            }
            // Only a known profile gives an extrusion; an Unknown profile type returns null.
            var profile = profileItem.GetProfile();
            if (profile != null)
               if (profile.Type != SectionType.Unknown)
				{
					// The vector starts as the reversed plane normal; normalOrig keeps this
					// untilted direction while normal gets the same tilt, so the applied angle can
					// be measured later.
					var extrusion = Cam3DHelper.GetNormal(this.refPoints.Plane);
					extrusion.Length *= -1;
					var normal = (Vector3D) extrusion.Clone();
					var normalOrig = (Vector3D) extrusion.Clone();
                    if (System.Math.Abs(this.slopedAngle) > 0.01 & slopped)
                    {
						// The tilt axis lies in the plane: the X axis, turned about the plane
						// normal by slopedAngleStart, crossed with the extrusion; the vectors are
						// then rotated by slopedAngle around it.
						var vPlane = Vector3D.AxisX;
						if (this.slopedAngleStart != 0)
							vPlane.TransformBy(new Rotation3D(Cam3DHelper.GetNormal(this.refPoints.Plane), Utility.DegreesToRadians(this.slopedAngleStart)).Matrix);
						var rAxis = Vector3D.Cross(vPlane, extrusion);
						extrusion.TransformBy(new Rotation3D(rAxis, Utility.DegreesToRadians(this.slopedAngle)).Matrix);
						normal.TransformBy(new Rotation3D(rAxis, Utility.DegreesToRadians(this.slopedAngle)).Matrix);
					}
                    // A set depth fixes the length directly without consulting the profile; the
                    // sign of depth is ignored.
                    if (System.Math.Abs(this.depth) > 0)
						extrusion.Length *= System.Math.Abs(this.depth);
                    else
					{
						// Otherwise the hole's half extent is found and passed to the profile's
						// thickness lookup.
						var holeDiameter = 0.0d;
                        switch (this.geometry)
						{
							case PartHoleGeometry.Circle:
								holeDiameter = this.diameter / 2;
								break;
							case PartHoleGeometry.Rectangle:
							case PartHoleGeometry.Slotted:
								var cos = System.Math.Cos(Utility.DegreesToRadians(this.angle));
								var sin = System.Math.Sin(Utility.DegreesToRadians(this.angle));
								// Half extents along length and width are mixed by the hole angle:
								// at 0° this gives (diameter + width) / 2, at 90° (diameter +
								// length) / 2.
								holeDiameter = (this.diameter + this.length) / 2 * sin + (this.diameter + this.width) / 2 * cos;
								break;
							case PartHoleGeometry.Trapezoid:
							case PartHoleGeometry.RectangularBanana:
							case PartHoleGeometry.SlottedBanana:
							case PartHoleGeometry.Mortise:
								holeDiameter = 0;
								break;
							default:
								holeDiameter = 0;
								break;
						}
                        // Options are applied in list order: a tapping replaces the value with its
                        // own radius, while countersinks and counterbores only enlarge it, so a
                        // tapping listed after a counterbore wins.
                        if (this.Options != null && this.Options.Count > 0)
							foreach (PartHoleOption option in Options)
                            {
								var optionType = option.Type;
                                switch (optionType)
								{
									case PartHoleOptionType.Tapping:
										holeDiameter = option.Diameter / 2;
										break;
									case PartHoleOptionType.Countersink:
									case PartHoleOptionType.Counterbore:
										holeDiameter = System.Math.Max(holeDiameter, option.Diameter / 2);
										break;
									case PartHoleOptionType.Deburring:
										break;
								}
							}

						// The thickness found at the hole point for that half extent and plane
						// becomes the length factor.
						var thickness = profile.GetThickness(holePoint, holeDiameter, this.RefPoints.Plane, true);
						extrusion *= thickness;
						if (System.Math.Abs(this.slopedAngle) > 0.01 & slopped)
                        {
							var vPlane = Vector3D.AxisX;
							if (this.slopedAngleStart != 0)
								vPlane.TransformBy(new Rotation3D(Cam3DHelper.GetNormal(this.refPoints.Plane), Utility.DegreesToRadians(this.slopedAngleStart)).Matrix);
							var rAxis = Vector3D.Cross(vPlane, normalOrig);
							// The tilt actually applied is measured between the untilted and
							// tilted normals; dividing by its cosine lets the slanted vector cross
							// the same thickness, e.g. thickness 10 at 30° gives about 11.55, and
							// angles of 0 or 90° are left unstretched, which also avoids dividing
							// by zero.
							var angle = Vector3D.AngleBetween(normalOrig, normal, rAxis);
							if (System.Math.Abs(angle) > 1e-6)
								if (System.Math.Abs(System.Math.Abs(angle) - System.Math.PI / 2) > 1e-6)
									extrusion /= System.Math.Cos(angle);
							// A margin is added: twice the sum of 0.01 and the half diameter times
							// the slope tangent, e.g. diameter 20 at 30° adds about 11.57.
							extrusion.Length += 2 * (0.01 + this.diameter / 2 * System.Math.Tan(Utility.DegreesToRadians(System.Math.Abs(this.slopedAngle))));
						}
					}

					return extrusion;
				}
			return null;
		}
		/// <summary>
		/// GetPoints is called first and its result discarded; the normal is read after the
		/// reference points are transformed.
		/// </summary>
		public override void TransformBy(Transformation3D transformation)
		{
			this.GetPoints();
			this.RefPoints.TransformBy(transformation);
            var rotation = transformation.Rotation;
            var normal = Cam3DHelper.GetNormal(this.RefPoints.Plane);
            var axis = rotation.GetAxis();
            // Only a rotation whose axis compares equal to the normal changes Angle, adding its
            // angle in degrees; any other rotation leaves Angle unchanged.
            if (normal == axis)
			{
				var angle = Utility.RadiansToDegrees(rotation.GetAngle(axis));
				this.Angle += angle;
			}
		}
        public override bool HasSolidPrecision()
        {
	        return true;
        }

        /// <summary>
        /// Builds the undeformed hole solids, one per reference point: the hole contour extruded
        /// along GetExtrusion (Pointing for point holes, BlindHole when a depth is set, else Hole),
        /// followed by the solids of the hole options built on it.
        /// </summary>
        protected override List<PartSolid3D> Get3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
        {
            List<PartSolid3D> solids = new List<PartSolid3D>();
            // Without a given profile item, the owning part's is used; with neither, no solids are
            // made.
            if (profileItem == null)
            {
                Part part = this.GetPart();
                if (part != null)
                    profileItem = part.GetProfileItem();
            }
            Profile profile = profileItem?.GetProfile();
            // A profile, a known geometry, at least one reference point and a known plane are all
            // required, otherwise the list is returned empty.
            if (profile != null && this.geometry != PartHoleGeometry.Unknown && this.refPoints != null
                && this.refPoints.NbPoints > 0 && this.refPoints.Plane != PartPlane.Unknown)
            {
                // PointList is two-dimensional and every cell yields its own hole.
                for (int i = 0; i < this.RefPoints.PointList.GetLength(0); i++)
                {
                    for (int j = 0; j < this.RefPoints.PointList.GetLength(1); j++)
                    {
                        var point = this.RefPoints.PointList[i, j];
                        var contour = this.GetContour(point, false);
                        var extrusion = this.GetExtrusion(point, false, profileItem);
                        // Points whose contour is empty or whose extrusion is null are skipped.
                        if (contour == null || contour.Curves.Count == 0 || extrusion == null)
                            continue;
                        contour.Round(precision);
                        // A depth of at least 0.0001 makes a blind hole; smaller or negative
                        // depths make a through hole, while point geometry makes a pointing mark.
                        GeometryType type = this.geometry == PartHoleGeometry.Point ? GeometryType.Pointing
                            : (this.depth >= 0.0001 ? GeometryType.BlindHole : GeometryType.Hole);
                        PartSolid3D hole = new PartSolid3D(type);
                        hole.Id = this.id;
                        hole.Solid.Face = new Face3D(contour);
                        // The extrusion vector is both the sweep path and the normal of the plane
                        // placed at the contour's midpoint.
                        hole.Solid.Extrusion = new Path3D((Segment3D)extrusion, true);
                        hole.Solid.Plane = new PlanarSurface(contour.MidPoint, extrusion);
                        solids.Add(hole);
                        // Option solids follow the hole they are built on; pointing marks get
                        // none.
                        if (type != GeometryType.Pointing && this.Options != null)
                            foreach (PartHoleOption option in this.Options)
                                solids.AddRange(option.GetGeometries(precision, hole));
                    }
                }
            }
            return solids;
        }

        /// <summary>
        /// Turns the hole solids, built at precision 0.01, into display solids marked as red hole
        /// tooling at high precision, virtual when the status is DoNotMachine.
        /// </summary>
        protected override List<SolidData> GetRealSolids(bool deformed = false)
        {
            var results = new List<SolidData>();
            List<PartSolid3D> solids = null;
            // The deformed flag selects the three-argument Get3DGeometries and is also passed on
            // to the option solids.
            if (deformed)
                solids = Get3DGeometries(0.01, null, true);
            else
                solids = this.Get3DGeometries(0.01, null, false);
            if (solids != null)
                if (solids.Count > 0) 
                    foreach (var solid in solids)
                    {
                        SolidData solidData = null;
                        switch (solid.Type)
                        {
                            case GeometryType.Hole:
                            case GeometryType.BlindHole:
                            {
	                            solidData = new SolidData();
	                            // Holes and blind holes are shown as their extruded contour.
	                            solidData.Solid = new ExtrudedSolid(solid.Solid);
	                            solidData.ElementData.Id = Id;
	                            solidData.ElementData.Subtype = ElementSubtype.HoleTooling;
	                            solidData.ElementData.Type = ElementType.Tooling;
	                            solidData.ElementData.Face = Face;
	                            solidData.ElementData.IsVirtual = status == ToolingStatus.DoNotMachine;
	                            solidData.ElementData.Color = System.Drawing.Color.Red;
	                            solidData.ElementData.Precision = PrecisionType.High;
	                            results.Add(solidData);
                            }
	                            break;
                            case GeometryType.Pointing:
							{
								solidData = new SolidData();
								// A pointing mark is shown as a cone of base radius 2 and height 3
								// tapering to a point, set at the outline's midpoint along the
								// extrusion direction.
								var cone = new ConeSolid();
								cone.Center = solid.Solid.Face.Outline.MidPoint;
								cone.BottomRadius = 2d;
								cone.TopRadius = 0.0d;
								cone.Height = 3;
								cone.Direction = solid.Solid.Extrusion.ToVector();
								solidData.Solid = cone;
								solidData.ElementData.Type = ElementType.Tooling;
								solidData.ElementData.Subtype = ElementSubtype.HoleTooling;
								solidData.ElementData.Precision = PrecisionType.High;
								solidData.ElementData.Id = Id;
								solidData.ElementData.Color = System.Drawing.Color.Red;
								solidData.ElementData.IsVirtual = status == ToolingStatus.DoNotMachine;
								solidData.ElementData.Face = Face;
								results.Add(solidData);
								break;
							}
                            case GeometryType.HoleOption:
                            {
								// Option solids are rebuilt by the option whose id matches the
								// solid's id; negative ids, unmatched ids and empty results add
								// nothing.
								if (Options != null)
									if (Options.Count > 0 && solid.Id > -1)
									{
										var option = Options.GetItemById(solid.Id);
										if (option != null)
										{
											var optionSolids = option.GetSolids(PrecisionType.High, deformed, solid);
											if (optionSolids != null) 
												if (optionSolids.Count > 0)
													foreach (var optionSolid in optionSolids)
													{
														results.Add(optionSolid);
													}
										}
									}
								break;
							}
							// Other solid types produce no display data.
							default:
	                            break;
						}
                    }
            return results;
        }
		#endregion
		
    }
}
