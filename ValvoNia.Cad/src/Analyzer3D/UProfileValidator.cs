/*
 * Recognizes a U (channel) section in an analyzed solid and turns it into a U1, U2 or U3 profile
 * object. StartProfileTests rejects the solid with a result code unless the intersection counts
 * and X-axis crossings stored in profileRecover fit a channel. CalculateProfile measures height,
 * width, thicknesses and root radius from the planar and cylindrical faces and chooses the
 * subtype, storing the result in profile. GetTransformation builds the transformation that moves
 * the solid into a standard position, reading profile when forcedProfile is set, and
 * IsProfileValid checks the dimensions of the stored profile.
 */
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Graphics;
using Geometry3D = ValvoNia.Cad.Geometry.Geometry3D;
using Plane = devDept.Geometry.Plane;
using Vector3D = devDept.Geometry.Vector3D;

namespace ValvoNia.Cad.Analyzer3D
{
    #region Using

    #endregion

    internal class UProfileValidator : ProfileValidator
    {
        #region Properties

        /// <summary>
        /// Starts as U1 in the constructor; CalculateProfile can change it to U2 when a flange face
        /// is inclined, or to U3 when a cylinder meets the web face. No other line in this class
        /// sets it back to U1.
        /// </summary>
        private SectionSubType subType;

        public override SectionType SectionType
        {
            get { return SectionType.U; }
        }

        public override SectionSubType SectionSubType
        {
            get { return subType; }
        }

        /// <summary>
        /// Thresholds read by the base validator: ten faces, six planar faces, one MaxXY face and
        /// two MaxXZ faces.
        /// </summary>
        public override int MinimumFaceNumber
        {
            get { return 10; }
        }

        public override int MinimumPlanarSurfaceNumber
        {
            get { return 6; }
        }

        public override int MinimumMaxXY
        {
            get { return 1; }
        }

        public override int MinimumMaxXZ
        {
            get { return 2; }
        }

        #endregion

        #region Constructor

        public UProfileValidator(ProfileRecover profileRecover) : base(profileRecover)
        {
            subType = SectionSubType.U1;
        }

        #endregion

        /// <summary>
        /// After each Cancel the method returns only if cancellationToken is now set, so with the
        /// flag clear the following checks still run and may call Cancel again.
        /// </summary>
        protected override void StartProfileTests()
        {
            //Calcula los normales del plano
            TestMaxXZNormals(2);

            if (cancellationToken)
                return;

            // A channel needs exactly two XY intersections, exactly one XZ intersection and no
            // X-axis entry with a count above zero.
            if (profileRecover.XYIntersectionList.Count != 2)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "u_06");
                if (cancellationToken)
                    return;
            }

            if (profileRecover.XZIntersectionList.Count != 1)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "u_07");
                if (cancellationToken)
                    return;
            }

            //Comprobación también de si hay alguna intersección o cruce en X
            if (profileRecover.NbXAxisIntersections.Any(i => i.Value > 0))
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "u_08");
                return;
            }
        }

        protected override void CalculateProfile()
        {
            // Both values are twice a distance from the frame centre; for example DistWithMaxXZ
            // 100 and DistWithMaxXY 40 give height 200 and width 80.
            double height = 2 * profileRecover.DistWithMaxXZ;
            double width = 2 * profileRecover.DistWithMaxXY;
            double tw = 0;
            double tf1 = 0;
            double r = 0;
            double base2;

            PlanarSurface maxXZFlangeSurface = null;
            PlanarSurface maxXYFlangeSurface = null;
            PlanarSurface maxXYWebSurface = null;

            // The cross product is perpendicular to both frame normals; a face is measured only
            // when its cut line runs along this direction.
            Vector3D xyNormal = Vector3D.Cross(profileRecover.Frame.NormXY, profileRecover.Frame.NormZX);

            for (int index = 0; index < profileRecover.ProfileAnalyzer.PlanarSurfaces.Count; index++)
            {
                int planarIndex = profileRecover.ProfileAnalyzer.PlanarSurfaces[index];

                PlanarSurface planar = profileRecover.ProfileAnalyzer.Surfaces[planarIndex] as PlanarSurface;

                // Faces in MaxXZ already set the height, so they are not thickness candidates.
                if (profileRecover.MaxXZ.Contains(planarIndex))
                    continue;

                // First cut uses a plane through the frame centre with normal NormXY; a face whose
                // cut is a line is treated as a flange candidate.
                Point3D maxPoint = profileRecover.Frame.Center.Clone() as Point3D;
                Plane planeXZ = new Plane(maxPoint, profileRecover.Frame.NormXY);
                List<ICurve> result = planar
                    .IntersectWith(planeXZ, profileRecover.ProfileAnalyzer.Options.Precision).ToList();

                if (result != null && result.Count >= 1 && result[0] is Line)
                {
                    Line line = result[0] as Line;
                    Vector3D dir = line.Direction;
                    dir.Normalize();

                    if (Vector3D.AreCoincident(dir, xyNormal, 0.001) || Vector3D.AreOpposite(dir, xyNormal, 0.001))
                    {
                        // A flange face whose normal is neither parallel nor antiparallel to
                        // NormZX within 0.0001 is inclined, which switches the subtype to U2.
                        if (!Vector3D.AreCoincident(profileRecover.Frame.NormZX, planar.Plane.AxisZ, 0.0001))
                        {
                            if (!Vector3D.AreOpposite(profileRecover.Frame.NormZX, planar.Plane.AxisZ, 0.0001))
                                subType = SectionSubType.U2;
                        }

                        Segment3D segment3D = new Segment3D(line.StartPoint + dir * 99999, line.StartPoint + dir * -99999);
                        double distanceStart = maxPoint.DistanceTo(segment3D);
                        double distance = System.Math.Abs(height / 2 - distanceStart);

                        // The largest value wins, so tf1 ends as the thickness of the candidate
                        // farthest from the outer flange face.
                        if (distance > tf1)
                        {
                            //the farthest surface to the x axis parallel plane is chosen
                            maxXZFlangeSurface = planar.Clone() as PlanarSurface;
                            tf1 = distance;
                        }
                    }

                    // Any face whose first cut starts with a line skips the second cut, even when
                    // that line does not run along xyNormal.
                    continue;
                }

                planeXZ = new Plane(profileRecover.Frame.Center, profileRecover.Frame.NormZX);
                result = planar.IntersectWith(planeXZ, profileRecover.ProfileAnalyzer.Options.Precision).ToList();

                if (result != null && result.Count >= 1 && result[0] is Line)
                {
                    Line line = result[0] as Line;
                    Vector3D dir = line.Direction;
                    dir.Normalize();

                    if (Vector3D.AreCoincident(dir, xyNormal, 0.001) || Vector3D.AreOpposite(dir, xyNormal, 0.001))
                    {
                        Segment3D segment3D = new Segment3D(line.StartPoint + dir * 99999, line.StartPoint + dir * -99999);
                        double distanceStart = profileRecover.Frame.Center.DistanceTo(segment3D);
                        double distance = System.Math.Abs(profileRecover.DistWithMaxXY - distanceStart);

                        if (distance > tw)
                        {
                            //the far right surface in the profile is chosen
                            maxXYFlangeSurface = profileRecover.ProfileAnalyzer.Surfaces[planarIndex].Clone() as PlanarSurface;
                            tw = distance;
                        }

                        // A distance below the precision means the line lies on the outer web face
                        // itself; that face is kept without cloning and is used for the U3 test.
                        if (System.Math.Abs(distance) < profileRecover.ProfileAnalyzer.Options.Precision)
                        {
                            maxXYWebSurface = profileRecover.ProfileAnalyzer.Surfaces[planarIndex] as PlanarSurface;
                        }
                    }
                }
            }

            //Intersect with MaxXY surface if it´s possible to get U3 or U1
            if (maxXYFlangeSurface != null)
            {
                // Only cylinders whose axis is parallel or antiparallel to xyNormal within 0.0001
                // radians count as root fillets.
                foreach (int cilindricSurface in profileRecover.ProfileAnalyzer.CylindricalSurfaces)
                {
                    CylindricalSurface cyl = profileRecover.ProfileAnalyzer.Surfaces[cilindricSurface].Clone() as CylindricalSurface;

                    if (Vector3D.AngleBetween(cyl.Plane.AxisZ, xyNormal) < 0.0001 || System.Math.Abs(Vector3D.AngleBetween(cyl.Plane.AxisZ, xyNormal) - System.Math.PI) < 0.0001)
                    {
                        ICurve[] curvesTemp = null;
                        cyl.IntersectWith(maxXYFlangeSurface, profileRecover.Options.Precision, out curvesTemp);

                        // A cylinder meeting the chosen MaxXY face gives the radius; when several
                        // do, the last one in the list sets r.
                        if (curvesTemp != null && curvesTemp.Length != 0)
                        {
                            r = cyl.Radius;
                            continue;
                        }

                        if (curvesTemp == null || curvesTemp.Length == 0)
                        {
                            // If the cylinder misses that face, equal web and flange thickness
                            // within 0.0001, a found outer web face and a still-U1 subtype are all
                            // needed before a cylinder touching the web face makes the section U3.
                            if (System.Math.Abs(tw - tf1) < 0.0001)
                            {
                                if (maxXYWebSurface != null && subType == SectionSubType.U1)
                                {
                                    curvesTemp = null;
                                    cyl.IntersectWith(maxXYWebSurface, profileRecover.Options.Precision, out curvesTemp);

                                    if (curvesTemp != null)
                                    {
                                        if (curvesTemp.Length != 0)
                                            subType = SectionSubType.U3;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (subType == SectionSubType.U2)
            {
                // For U2 sections over 300 high, the flange is cut again by a plane moved from the
                // centre by tw/2 against PlaneXY.AxisZ, and tf1 keeps the smaller of the two
                // measurements. The direction tests here use the default tolerances.
                if (height > 300 && maxXZFlangeSurface != null)
                {
                    Point3D posi = profileRecover.Frame.Center.Clone() as Point3D;
                    // The scaled axis is negated, so the offset runs opposite to PlaneXY.AxisZ.
                    Vector3D dirFlange = profileRecover.Frame.PlaneXY.AxisZ * -(tw / 2);

                    posi += dirFlange;
                    Plane planeFlang = new Plane(posi, profileRecover.Frame.NormXY);
                    List<ICurve> result = maxXZFlangeSurface.IntersectWith(planeFlang
                        , profileRecover.ProfileAnalyzer.Options.Precision).ToList();

                    if (result != null && result.Count >= 1 && result[0] is Line)
                    {
                        Line line = result[0] as Line;
                        Vector3D dir = line.Direction;
                        dir.Normalize();

                        if (Vector3D.AreCoincident(dir, xyNormal) || Vector3D.AreOpposite(dir, xyNormal))
                        {
                            if (!Vector3D.AreCoincident(profileRecover.Frame.NormZX, maxXZFlangeSurface.Plane.AxisZ))
                            {
                                if (!Vector3D.AreOpposite(profileRecover.Frame.NormZX, maxXZFlangeSurface.Plane.AxisZ))
                                    subType = SectionSubType.U2;
                            }

                            Segment3D segment3D = new Segment3D(line.StartPoint + dir * 99999, line.StartPoint + dir * -99999);
                            double distanceStart = posi.DistanceTo(segment3D);
                            double dist = System.Math.Abs(height / 2 - distanceStart);

                            if (dist < tf1)
                                tf1 = dist;
                        }
                    }
                }
            }

            ValvoNia.Cad.Cam3D.BaseData.U_Profile profileTemp = null;

            // subType only ever holds U1, U2 or U3 in this class, so every path assigns
            // profileTemp. U3 passes tw for both thicknesses and ignores tf1.
            switch (subType)
            {
                case SectionSubType.U1:
                    profileTemp = new U1_Profile(new double[] { //a,b,c,d,e
                        height,
                        width,
                        tw,
                        tf1,
                        r });
                    profileTemp.Unit = profileRecover.Options.Unite;
                    break;
                case SectionSubType.U2:
                    // The last U2 value is 8 for heights up to 300 and 5 above; r / 2 is passed as
                    // the second radius.
                    base2 = height <= 300 ? 8 : 5;

                    profileTemp = new U2_Profile(new double[] {
                        height,
                        width,
                        tw,
                        tf1,
                        r,
                        r / 2,
                        base2 });
                    profileTemp.Unit = profileRecover.Options.Unite;
                    break;
                case SectionSubType.U3:
                    profileTemp = new U3_Profile(new double[] { //a,b,c,c,e
                        height,
                        width,
                        tw,
                        tw,
                        r });
                    profileTemp.Unit = profileRecover.Options.Unite;
                    break;
            }

            // GetTransformation reads this field when forcedProfile is set, so CalculateProfile
            // must run first.
            profile = profileTemp;
        }

        /// <summary>
        /// Realiza la transformación necesaria para que el perfil esté alineado con los ejes globales
        /// </summary>
        protected override Transformation GetTransformation()
        {
            // The inverted position transformation is applied only to copies of the frame planes
            // and the solid; it is not part of the returned product.
            var transformation = profileRecover.PositionAnalyzer.Transformation.Clone() as Transformation;
            transformation.Invert();

            var polyface = profileRecover.Frame.PlaneXY.Clone() as Plane;
            var polyface2 = profileRecover.Frame.PlaneZX.Clone() as Plane;
            polyface.TransformBy(transformation);
            polyface2.TransformBy(transformation);

            // A clone of the solid is moved step by step so its bounding box can be measured;
            // Regen follows each move before the box is read again.
            Brep brep =
                    profileRecover.ProfileAnalyzer.BrepItem.Clone()
                        as Brep;
            brep.TransformBy(transformation);
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            //Obtenemos el sistema local del sólido respecto al global y lo invertimos para hacerlo coincidir
            Geometry3D.Point3D minPoint = EyeshotHelper.FromPoint3D(brep.BoxMin);
            // Axes of the two frame planes after the inverse move; their cross product together
            // with axisW sets a local system at the box minimum.
            Geometry3D.Vector3D axisUp = EyeshotHelper.FromVector3D(polyface.AxisZ);
            Geometry3D.Vector3D axisW = EyeshotHelper.FromVector3D(polyface2.AxisZ);

            Geometry3D.Vector3D normal = Geometry3D.Vector3D.Cross(axisW, axisUp);

            Geometry3D.CoordinateSystem3D coordinateSystem = new Geometry3D.CoordinateSystem3D(minPoint, normal, axisW);

            // Only the rotation of the global-to-local change is used here; the translation comes
            // from the box in the next step.
            Geometry3D.Transformation3D rotLoc = coordinateSystem.FromGlobalToLocal().Rotation;

            brep.TransformBy(new Transformation(rotLoc.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Negating the rotated box minimum gives the translation that puts the box corner at
            // the origin.
            Geometry3D.Vector3D toBoxOrigin = new Geometry3D.Vector3D(EyeshotHelper.FromPoint3D(brep.BoxMin));
            toBoxOrigin.Reverse();

            Geometry3D.Transformation3D traLoc = new Geometry3D.Translation3D(toBoxOrigin);

            brep.TransformBy(new Transformation(traLoc.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Half the box depth and height centre the section in Y and Z; with forcedProfile the
            // profile's height and width are used instead.
            var dimy = brep.BoxSize.Y / 2;
            var dimz = brep.BoxSize.Z / 2;

            if (forcedProfile)
            {
                dimy = profile.GetHeight() / 2d;
                dimz = profile.GetWidth() / 2d;
            }

            // Traslación perfil al origen
            Geometry3D.Vector3D v3 = new Geometry3D.Vector3D(0, dimy, dimz);
            // Reversed so the move subtracts the half sizes, placing the section centre on the X
            // axis.
            v3.Reverse();

            Geometry3D.Transformation3D translation = new Geometry3D.Translation3D(v3);

            brep.TransformBy(new Transformation(translation.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            //Generación del plano para la intersección del rotado, pues si no siempre hay planos que no se intersecan
            Surface plano = EyeshotHelper.ToPlanarSurface(new Geometry3D.PlanarSurface(new Geometry3D.Point3D(),
                    Geometry3D.Vector3D.AxisX, Geometry3D.Vector3D.AxisZ));
            // Scaled by 9999 so the cutting surface spans the whole solid.
            plano.Scale(9999);

            ICurve[] intersectedCurves = brep.Intersection(plano);

            Geometry3D.Transformation3D yReflection = new Geometry3D.Transformation3D();

            // When the cut finds no curves, the solid is rotated by pi about the X axis through
            // the midpoint of its box diagonal; otherwise yReflection stays as constructed.
            if (intersectedCurves == null || intersectedCurves.Length == 0)
            {
                Segment3D boxSide = new Segment3D(brep.BoxMin, brep.BoxMax);

                Geometry3D.Point3D midPoint = EyeshotHelper.FromPoint3D(boxSide.MidPoint);
                yReflection =
                    new Geometry3D.Transformation3D(new Geometry3D.Rotation3D(Geometry3D.Vector3D.AxisX, System.Math.PI, midPoint).Matrix);

                brep.TransformBy(new Transformation(yReflection.Matrix.ToArray()));
                brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            }

            // The result combines the rotation, box translation, centring and optional rotation,
            // in that order of steps, as one Eyeshot transformation.
            return new Transformation(
                (yReflection * translation * traLoc * rotLoc).Matrix
                    .ToArray());
        }

        /// <summary>
        /// Every check is combined with AND, so one failed condition makes the result false.
        /// </summary>
        protected override bool IsProfileValid()
        {
            bool optionProfileValid = true;

            // A missing profile makes the result false.
            optionProfileValid &= this.profile != null ? true : false;

            if (this.profile != null)
            {
                // A profile that is not a U_Profile passes on the null check alone. For a
                // U_Profile, A and E must exceed 0.0001 and both H and B must be greater than A.
                if (this.profile is U_Profile)
                {
                    optionProfileValid &= ((U_Profile)profile).A > 0.0001;

                    optionProfileValid &= (((U_Profile)profile).H > ((U_Profile)profile).A);

                    optionProfileValid &= ((U_Profile)profile).E > 0.0001;
                    optionProfileValid &= (((U_Profile)profile).B > ((U_Profile)profile).A);

                    // U2 profiles also need PRC above 0.0001.
                    if (this.profile is U2_Profile)
                    {
                        optionProfileValid &= ((U2_Profile)profile).PRC > 0.0001;
                    }
                }
                }

            return optionProfileValid;
        }
    }
}
