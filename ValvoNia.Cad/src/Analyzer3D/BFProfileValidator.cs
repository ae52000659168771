/*
 * Validates a solid as a BF section, measures it into a BF_Profile and computes the transformation
 * that moves the solid into a standard local pose. These overrides plug into the ProfileValidator
 * base: fixed minimum counts, a test pass over the recovered intersections, a measurement pass
 * over planar and cylindrical faces, a placement pass and a proportion check. All measurements
 * read the shared profileRecover state (frame, oriented box, MaxXY and MaxXZ face indices), which
 * must already be filled in. GetTransformation and IsProfileValid read profile, so it must be set
 * first, either by CalculateProfile or as a forced profile.
 */
namespace ValvoNia.Cad.Analyzer3D
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Graphics;
    using ValvoNia.Cad.Macro;
    using MacroManager = ValvoNia.Cad.Macro.MacroManager;

    using CADPlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;
    using CADPoint3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
    using CADVector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
    using CoordinateSystem3D = ValvoNia.Cad.Geometry.Geometry3D.CoordinateSystem3D;
    using Rotation3D = ValvoNia.Cad.Geometry.Geometry3D.Rotation3D;
    using Transformation3D = ValvoNia.Cad.Geometry.Geometry3D.Transformation3D;
    using Translation3D = ValvoNia.Cad.Geometry.Geometry3D.Translation3D;
    using EyeshotPlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;
    using EyeshotPoint3D = devDept.Geometry.Point3D; 
    #endregion
    /// <summary>
    /// Supplies the BF-specific thresholds and rules to ProfileValidator.
    /// </summary>
    internal class BFProfileValidator : ProfileValidator
    {
        #region Public Properties
        public override SectionType SectionType
        {
            get
            {
                return SectionType.BF;
            }
        }

        public override SectionSubType SectionSubType
        {
            get
            {
                return SectionSubType.Default;
            }
        }

        /// <summary>
        /// The base class receives fixed values: at least 7 faces, 4 planar surfaces, and 1 face
        /// each in MaxXY and MaxXZ.
        /// </summary>
        public override int MinimumFaceNumber
        {
            get
            {
                return 7;
            }
        }

        public override int MinimumPlanarSurfaceNumber
        {
            get
            {
                return 4;
            }
        }

        public override int MinimumMaxXY
        {
            get
            {
                return 1;
            }
        }

        public override int MinimumMaxXZ
        {
            get
            {
                return 1;
            }
        } 
        #endregion

        public BFProfileValidator(ProfileRecover profileRecover)
            : base(profileRecover)
        { 

        }

        #region Protected Methods 
        /// <summary>
        /// Rejects the solid unless exactly one XY and one XZ intersection was recovered and no
        /// X-axis intersection lies at the center. The first two checks return only when
        /// cancellationToken is set after Cancel, so a later check can still run after an earlier
        /// one failed.
        /// </summary>
        protected override void StartProfileTests()
        {
            if (profileRecover.XYIntersectionList.Count != 1)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, MacroManager.G1F22A.ban(154));
                if (cancellationToken)
                    return;
            }

            if (profileRecover.XZIntersectionList.Count != 1)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, MacroManager.G1F22A.ban(157));
                if (cancellationToken)
                    return;
            }

            // A center intersection always ends the tests, whatever cancellationToken holds.
            if (profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.Center] > 0)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, MacroManager.G1F22A.ban(160));
                return;
            }

        } 

        protected override void CalculateProfile()
        {
            double height = 0, width = 0, lengthWithNoWeb = 0,webThickness = 0, flangeThickness = 0;
            // Width is twice the center distance to the MaxXZ faces; for example, DistWithMaxXZ 40
            // gives width 80.
            width = 2.0 * profileRecover.DistWithMaxXZ;
            // Height is the dot product of NormXY with the oriented box vector, which is the box
            // extent along that normal.
            height = profileRecover.Frame.NormXY.X * profileRecover.OrientedBox.X + profileRecover.Frame.NormXY.Y * profileRecover.OrientedBox.Y + profileRecover.Frame.NormXY.Z * profileRecover.OrientedBox.Z;
            PlanarSurface webSurface = null;
            // The normal is perpendicular to both frame normals, so section edges that run along
            // the profile are parallel to it.
            Vector3D normal = Vector3D.Cross(profileRecover.Frame.NormXY, profileRecover.Frame.NormZX);  

            foreach (int i in profileRecover.ProfileAnalyzer.PlanarSurfaces)
            {
                PlanarSurface surface = profileRecover.ProfileAnalyzer.Surfaces[i] as PlanarSurface;

                // Faces outside MaxXZ are cut by the plane through the frame center with normal
                // NormZX. Only the first resulting curve is used, and only if it is a line
                // parallel to the normal.
                if (!profileRecover.MaxXZ.Contains(i))
                {
                    Plane tempPlane = new Plane(profileRecover.Frame.Center, profileRecover.Frame.NormZX);
                    List<ICurve> curves = surface.IntersectWith(tempPlane, profileRecover.ProfileAnalyzer.Options.Precision).ToList();

                    if (curves != null && curves.Count >= 1)
                    {
                        if (curves[0] is Line)
                        {
                            Line line = curves[0] as Line;
                            Vector3D vector = line.Direction;
                            vector.Normalize();

                            if (Vector3D.AreCoincident(vector, normal, 0.001) || Vector3D.AreOpposite(vector, normal, 0.001))
                            { 
                                // The line is stretched 99999 units both ways, so DistanceTo
                                // measures to the infinite line rather than to a finite edge.
                                Segment3D unlimitedLine = new Segment3D(line.StartPoint + vector * 99999.0, line.StartPoint + vector * (-99999.0));
                                double distance = profileRecover.Frame.Center.DistanceTo(unlimitedLine);
                                // This is the gap between this face and the MaxXY faces; for
                                // example, DistWithMaxXY 50 and distance 42 give 8. The face with
                                // the largest gap sets lengthWithNoWeb and is kept as webSurface.
                                double value = System.Math.Abs(profileRecover.DistWithMaxXY - distance);

                                if (value > lengthWithNoWeb)
                                {
                                    webSurface = profileRecover.ProfileAnalyzer.Surfaces[i].Clone() as EyeshotPlanarSurface;
                                    lengthWithNoWeb = value;
                                }
                            }
                        }
                    }
                }

                // Only when there are exactly two MaxXY faces are faces outside MaxXY cut by the
                // NormXY plane in the same way. The largest gap to DistWithMaxXZ becomes the raw
                // webThickness; otherwise it stays 0.
                if (profileRecover.MaxXY.Count == 2)
                    if (!profileRecover.MaxXY.Contains(i))
                    {
                        Plane tempPlane = new Plane(profileRecover.Frame.Center, profileRecover.Frame.NormXY);
                        List<ICurve> curves = surface.IntersectWith(tempPlane, profileRecover.ProfileAnalyzer.Options.Precision).ToList();

                        if (curves != null && curves.Count >= 1)
                        {
                            if (curves[0] is Line)
                            {
                                Line line = curves[0] as Line;
                                Vector3D vector = line.Direction;
                                vector.Normalize();

                                if (Vector3D.AreCoincident(vector, normal, 0.001) || Vector3D.AreOpposite(vector, normal, 0.001))
                                {
                                    Segment3D unlimitedLine = new Segment3D(line.StartPoint + vector * 99999.0, line.StartPoint + vector * (-99999.0));
                                    double width2 = profileRecover.Frame.Center.DistanceTo(unlimitedLine);
                                    double value = System.Math.Abs(profileRecover.DistWithMaxXZ - width2);

                                    if (value > webThickness)
                                        webThickness = value;
                                }
                            }
                        }
                    }
            }

            foreach (int i in profileRecover.ProfileAnalyzer.CylindricalSurfaces)
            {
                CylindricalSurface cylindricalSurface = profileRecover.ProfileAnalyzer.Surfaces[i].Clone() as CylindricalSurface;

                // Only cylinders whose axis is parallel to the profile direction (either sense)
                // count as section fillets. The vectors are compared with a 0.001 tolerance.
                if (!Vector3D.AreCoincident(cylindricalSurface.Plane.AxisZ, normal, 0.001))
                   if (!Vector3D.AreOpposite(cylindricalSurface.Plane.AxisZ, normal, 0.001))
                       continue;

                // With a nonzero webThickness, the radius comes from the first MaxXY face the
                // cylinder touches, if it is larger than the current value. The break leaves only
                // the MaxXY loop, so later cylinders are still checked. With no webThickness,
                // cylinders touching webSurface are used instead, and none count when webSurface
                // is null.
                if (webThickness > 0)
                {
                    foreach (int index in profileRecover.MaxXY)
                    {
                        PlanarSurface planarsurface = profileRecover.ProfileAnalyzer.Surfaces[index] as PlanarSurface;
                        ICurve[] curves = null;

                        cylindricalSurface.IntersectWith(planarsurface, profileRecover.Options.Precision, out curves);

                        if (curves != null)
                            if (curves.Length != 0)
                                if (cylindricalSurface.Radius > flangeThickness)
                                {
                                    flangeThickness = cylindricalSurface.Radius;
                                    break;
                                }
                    }
                }
                else
                {
                    if (webSurface != null)
                    {
                        ICurve[] curves = null;

                        cylindricalSurface.IntersectWith(webSurface, profileRecover.Options.Precision, out curves);

                        if (curves != null)
                            if (curves.Length != 0)
                                if (cylindricalSurface.Radius > flangeThickness)
                                    flangeThickness = cylindricalSurface.Radius;
                    }
                }
            }

            // The raw web gap includes one cylinder radius on each side, so twice flangeThickness
            // is subtracted; for example, 10 - 2*3 = 4, while a radius of 6 gives -2, which is
            // clamped to 0.
            webThickness = webThickness - 2.0 * flangeThickness;
            if (webThickness < 0)
                webThickness = 0;

            // The values go to BF_Profile in this order: width, height, lengthWithNoWeb,
            // flangeThickness, the constant 30.0, webThickness.
            profile = new BF_Profile(new double[] { width, height, lengthWithNoWeb, flangeThickness, 30.0, webThickness });
        }

        /// <summary>
        /// Builds the matrix that carries the solid from its analyzer position into a pose centered
        /// in Y and Z, flipped as needed. A cloned brep is moved through each step so later steps
        /// can read its bounding box. Only the product of the step matrices is returned. The
        /// profile height and web thickness size and place the test planes, so profile must be set.
        /// </summary>
        protected override Transformation GetTransformation()
        { 
            Transformation toGlobalTransformation;
            Plane planeXY,planeZX;
            Brep tempBrep;
            double h = 0, w = 0;

            // Inverting the analyzer transformation gives the map back to global coordinates. The
            // frame planes and the brep are cloned before transforming, so the recovered originals
            // are not moved.
            toGlobalTransformation = profileRecover.PositionAnalyzer.Transformation.Clone() as Transformation;
            toGlobalTransformation.Invert();
            planeXY = profileRecover.Frame.PlaneXY.Clone() as Plane;
            planeZX = profileRecover.Frame.PlaneZX.Clone() as Plane;
            planeXY.TransformBy(toGlobalTransformation);
            planeZX.TransformBy(toGlobalTransformation);

            tempBrep = ((Entity)profileRecover.ProfileAnalyzer.BrepItem).Clone() as Brep; 
            tempBrep.TransformBy(toGlobalTransformation);
            tempBrep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // on operere une premiere rotation pour que l'axe X devienne le vrai axe Z 
            CADPoint3D localBoxMin = EyeshotHelper.FromPoint3D(tempBrep.BoxMin);
            CADVector3D xAxe = EyeshotHelper.FromVector3D(planeXY.AxisZ);
            CADVector3D yAxe = EyeshotHelper.FromVector3D(planeZX.AxisZ);
            CADVector3D zAxe = CADVector3D.Cross(yAxe, xAxe);
            // The XY and ZX frame normals define the target axes. Only the Rotation part of the
            // global-to-local transform is kept, so the brep is turned but not moved by this step.
            CoordinateSystem3D transformSys = new CoordinateSystem3D(localBoxMin, zAxe, yAxe);


            Transformation3D firstRotationGlobalMatrix = (transformSys.FromGlobalToLocal()).Rotation;
            tempBrep.TransformBy(new Transformation(firstRotationGlobalMatrix.Matrix.ToArray()));
            tempBrep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Despite its name, this vector is the negated box minimum, so the translation puts
            // the box minimum at the origin.
            CADVector3D halfBoxSize = new CADVector3D(EyeshotHelper.FromPoint3D(tempBrep.BoxMin));
            halfBoxSize.Reverse();
            Transformation3D halfBoxSizeTranslation = new Translation3D(halfBoxSize);

            tempBrep.TransformBy(new Transformation(halfBoxSizeTranslation.Matrix.ToArray()));
            tempBrep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Moving by the negated half extents centers the section on Y=0 and Z=0 while X still
            // starts at 0; for example, sizes 200 and 100 move the box to Y -100..100 and Z
            // -50..50. A forced profile uses its own height and width instead.
            h = tempBrep.BoxSize.Y / 2.0;
            w = tempBrep.BoxSize.Z / 2.0;

            if (forcedProfile)
            {  
                h = profile.GetHeight() / 2.0;
                w = profile.GetWidth() / 2.0;
            }

            CADVector3D justBeforeVector = new CADVector3D(0, h, w);
            justBeforeVector.Reverse();
            Transformation3D justBefore3DTranslation = new Translation3D(justBeforeVector);
            tempBrep.TransformBy(new Transformation(justBefore3DTranslation.Matrix.ToArray()));
            tempBrep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // This is a plane with constant Z, sized from the profile height and shifted to
            // -height in Y so it spans Y=0. It sits 0.01 above the bottom of the box, so it cuts
            // the lowest part of the section.
            Surface positiveZSurface = EyeshotHelper.ToPlanarSurface(new CADPlanarSurface(new CADPoint3D(), CADVector3D.AxisX, CADVector3D.AxisY)); 
            positiveZSurface.Scale(2.0 * profile.GetHeight());
            positiveZSurface.Translate(0, -profile.GetHeight(), -tempBrep.BoxSize.Z / 2.0 + 0.01);
            ICurve[] intersectionCurves = null;
            intersectionCurves = tempBrep.Intersection(positiveZSurface);
            Transformation3D rotation180 = new Transformation3D();

            // Turn 180 degrees the body around the x axis if the whole section lies on one side
            if (intersectionCurves != null && intersectionCurves.Length > 0)
            {
                bool sameSide = true;

                // Only the first intersection curve is examined. A start point exactly on Y=0
                // skips both loops and leaves sameSide true, which also causes the flip.
                if (intersectionCurves[0].StartPoint.Y < 0)
                {
                    ICurve[] individualCurves = intersectionCurves[0].GetIndividualCurves();
                    for (int index = 0; index < individualCurves.Length; index++)
                    {
                        ICurve curve = individualCurves[index];
                        sameSide &= curve.StartPoint.Y < 0 && curve.EndPoint.Y < 0;
                        if (!sameSide)
                            break;
                    }
                }
                else if (intersectionCurves[0].StartPoint.Y > 0)
                {
                    ICurve[] individualCurves = intersectionCurves[0].GetIndividualCurves();
                    for (int index = 0; index < individualCurves.Length; index++)
                    {
                        ICurve curve = individualCurves[index];
                        sameSide &= curve.StartPoint.Y > 0 && curve.EndPoint.Y > 0;
                        if (!sameSide)
                            break;
                    }
                }

                if (sameSide)
                {
                    rotation180 = new Transformation3D(new Rotation3D(CADVector3D.AxisX, System.Math.PI).Matrix);
                    tempBrep.TransformBy(new Transformation(rotation180.Matrix.ToArray()));
                    tempBrep.Regen(LocalSettings.GraphicOptions.Tolerance);
                }
            }

            // Shifting up by half the box depth minus half the web thickness puts the box bottom
            // at minus half the web thickness, so a web lying on the bottom is centered on Z=0.
            // For example, depth 100 and web 10 give a shift of 45 and a box spanning Z -5..95.
            Transformation3D justAfter3DTranslation = new Translation3D(new CADVector3D(0, 0, tempBrep.BoxSize.Z / 2.0 - profile.GetWebThickness(false) / 2.0));
            tempBrep.TransformBy(new Transformation(justAfter3DTranslation.Matrix.ToArray()));
            tempBrep.Regen(LocalSettings.GraphicOptions.Tolerance);
            Surface webThicknessPositiveZSurface = EyeshotHelper.ToPlanarSurface(new CADPlanarSurface(new CADPoint3D(), CADVector3D.AxisX, CADVector3D.AxisY));
            webThicknessPositiveZSurface.Scale(2.0 * profile.GetHeight());

            // This test plane sits 0.001 above the web's upper face. A first curve starting below
            // Y=0 triggers the Z-axis flip about the box center.
            webThicknessPositiveZSurface.Translate(0, -profile.GetHeight(), profile.GetWebThickness(false) / 2 + 0.001);            
            intersectionCurves = tempBrep.Intersection(webThicknessPositiveZSurface);
            Transformation3D rotation3d = new Transformation3D();

            // Turn 180 degrees the body around the z axis if the web and flange order is incorrect
            if (intersectionCurves != null)
            { 
                if (intersectionCurves.Length > 0)
                {
                    if (intersectionCurves[0].StartPoint.Y < 0)
                    {
                        CADPoint3D center = EyeshotHelper.FromPoint3D(new Segment3D(((Entity)tempBrep).BoxMin, ((Entity)tempBrep).BoxMax).MidPoint);

                        rotation3d = new Transformation3D(new Rotation3D(CADVector3D.AxisZ, System.Math.PI, center).Matrix);
                        tempBrep.TransformBy(new Transformation(rotation3d.Matrix.ToArray()));
                        ((Entity)tempBrep).Regen(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                    }
                }
            }

            // The factors are listed in reverse of the order they were applied to the brep, so the
            // rightmost one, the first rotation, acts first. A flip that was not made keeps its
            // default-constructed Transformation3D.
            return new Transformation((rotation3d * justAfter3DTranslation * rotation180 * justBefore3DTranslation * halfBoxSizeTranslation * firstRotationGlobalMatrix).Matrix.ToArray());
             
        }
        #endregion

        /// <summary>
        /// Fails on a null profile. For a BF_Profile, A must exceed 0.0001, B and H must both
        /// exceed A, and B may be at most 0.33 of H; a non-null profile of another type passes. For
        /// example, with H 300 and A 10, B 90 passes (limit 99) and B 100 fails.
        /// </summary>
        protected override bool IsProfileValid()
        {
            bool valid = true;

            valid &= profile != null;

            if (profile != null && profile is BF_Profile)
            {
                valid &= (profile as BF_Profile).A > 0.0001;
                valid &= (profile as BF_Profile).B > ((BF_Profile)profile).A;
                valid &= (profile as BF_Profile).H > (profile as BF_Profile).A;
                valid &= (profile as BF_Profile).B <= (0.33 * (profile as BF_Profile).H);
            }
 
            return valid;
        }

    }
}
