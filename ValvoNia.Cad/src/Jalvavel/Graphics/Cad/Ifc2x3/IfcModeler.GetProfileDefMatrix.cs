/*
 * Builds the placement matrix and the 2D outline face for the swept profile of an extruded
 * geometry item. Both GetProfileDefMatrix and the geometry overload of GetProfileDef start from
 * the extrusion that GetProfileDefExtrusion finds for the item and read its SweptArea. The
 * ProfileDef overload of GetProfileDef hands the profile to one handler per profile kind, and
 * GetParameterizedProfileDef does the same for each parameterized shape. GetDerivedProfileDef
 * calls back into GetProfileDef for its parent profile, then moves the resulting face by the
 * derived profile's operator.
 */
using System;
using System.Collections.Generic;
namespace Jalvavel.Graphics.Cad.Ifc2x3
{
    using global::ValvoNia.Base;
    using global::ValvoNia.Cad;
    using global::ValvoNia.Cad.Geometry;
    using global::ValvoNia.Cad.Geometry.Array;
    using global::ValvoNia.Cad.Geometry.Geometry2D;
    using global::ValvoNia.Cad.Geometry.Geometry3D;
    using global::ValvoNia.Cad.Geometry.Modeling;
    using global::ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
    using global::ValvoNia.Cad.Macro;

    public partial class IfcModeler : global::Jalvavel.Graphics.Cad.Ifc.IfcModeler, ICloneable
    {
        // 3D
        protected Matrix GetProfileDefMatrix(GeometricRepresentationItem geometry)
        {
            // The matrix starts as the 4x4 identity, so a null geometry, a missing extrusion or an
            // unhandled profile kind leaves the placement unchanged. Each later step puts its new
            // factor on the left of the running product.
            Matrix matrix = Matrix.Identity(4);
            if(geometry != null)
            {
                var extrusion = GetProfileDefExtrusion(geometry);
                if(extrusion != null)
                {
                    var profileDef = extrusion.SweptArea;
                    if(profileDef != null)
                    {
                        // A derived profile is unwrapped one level: later type tests see its
                        // parent profile, while its operator still adds a transform here. If the
                        // parent is itself derived, it is not unwrapped further.
                        if(profileDef is DerivedProfileDef derivedProfileDef)
                        {
                            if(derivedProfileDef.ParentProfile != null)
                            {
                                profileDef = derivedProfileDef.ParentProfile;
                            }
                            if(derivedProfileDef.Operator != null)
                            {
                                // The operator adds a transform only when its origin and both axes
                                // are all set; if any one is null, this step adds nothing.
                                if(derivedProfileDef.Operator.LocalOrigin != null)
                                {
                                    if(derivedProfileDef.Operator.Axis1 != null)
                                    {
                                        if(derivedProfileDef.Operator.Axis2 != null)
                                        {
                                            var localOrigin = GetCartesianPoint(derivedProfileDef.Operator.LocalOrigin);
                                            var axis1 = GetDirection(derivedProfileDef.Operator.Axis1);
                                            var axis2 = GetDirection(derivedProfileDef.Operator.Axis2);
                                            var profileDefCoordinateSystem = new CoordinateSystem3D(localOrigin, axis1, axis2, Vector3D.AxisZ);
                                            // This uses FromGlobalToLocal, the opposite direction
                                            // of the FromLocalToGlobal that GetDerivedProfileDef
                                            // applies to the face outline.
                                            var profileDefTransformation = profileDefCoordinateSystem.FromGlobalToLocal();
                                            matrix = profileDefTransformation.Matrix * matrix;
                                        }
                                    }
                                }
                            }
                        }
                        if(profileDef is ParameterizedProfileDef parameterizedProfileDef)
                        {
                            // Each parameterized profile is first turned 90 degrees about Y. The
                            // turn becomes -90 degrees when the normalized extrusion direction
                            // equals negative Z exactly.
                            Transformation3D t = new Rotation3D(Vector3D.AxisY, Utility.DegreesToRadians(90));
                            var direction = GetDirection(extrusion.ExtrudedDirection);
                            direction.Normalize();
                            if(direction == Vector3D.NegativeAxisZ)
                            {
                                t = new Rotation3D(Vector3D.AxisY, Utility.DegreesToRadians(-90));
                            }
                            matrix = t.Matrix * matrix;
                            // The L, U and C branches apply the same two steps. By default the
                            // profile turns by pi about Z and then shifts by the extrusion depth
                            // along X. For a negative-Z extrusion it instead turns by pi about X,
                            // with no shift.
                            if(profileDef is LShapeProfileDef)
                            {
                                var p = (LShapeProfileDef)profileDef;
                                Transformation3D u1 = new Rotation3D(Vector3D.AxisZ, Math.PI);
                                Transformation3D u2 = new Translation3D(new Vector3D(extrusion.Depth, 0, 0));
                                if(direction == Vector3D.NegativeAxisZ)
                                {
                                    u2 = new Identity3D();
                                    u1 = new Rotation3D(Vector3D.AxisX, Math.PI);
                                }
                                matrix = u2.Matrix * u1.Matrix * matrix;
                            }
                            else if(profileDef is UShapeProfileDef)
                            {
                                var p = (UShapeProfileDef)profileDef;
                                Transformation3D u1 = new Rotation3D(Vector3D.AxisZ, Math.PI);
                                Transformation3D u2 = new Translation3D(new Vector3D(extrusion.Depth, 0, 0));
                                if(direction == Vector3D.NegativeAxisZ)
                                {
                                    u2 = new Identity3D();
                                    u1 = new Rotation3D(Vector3D.AxisX, Math.PI);
                                }
                                matrix = u2.Matrix * u1.Matrix * matrix;
                            }
                            else if(profileDef is CShapeProfileDef)
                            {
                                var p = (CShapeProfileDef)profileDef;
                                Transformation3D u1 = new Rotation3D(Vector3D.AxisZ, Math.PI);
                                Transformation3D u2 = new Translation3D(new Vector3D(extrusion.Depth, 0, 0));
                                if(direction == Vector3D.NegativeAxisZ)
                                {
                                    u2 = new Identity3D();
                                    u1 = new Rotation3D(Vector3D.AxisX, Math.PI);
                                }
                                matrix = u2.Matrix * u1.Matrix * matrix;
                            }
                            else if(profileDef is RectangleProfileDef)
                            {
                                // Only a plain rectangle, not a hollow or rounded one, is shifted
                                // by half its YDim along Y. For example, a YDim of 200 gives a
                                // shift of 100.
                                if(!(profileDef is RectangleHollowProfileDef))
                                {
                                    if(!(profileDef is RoundedRectangleProfileDef))
                                    {
                                        var p = (RectangleProfileDef)profileDef;
                                        Transformation3D u = new Translation3D(new Vector3D(0, p.YDim / 2, 0));
                                        matrix = u.Matrix * matrix;
                                    }
                                }
                            }
                            // This test stands apart from the chain above, so it also covers the
                            // hollow and rounded rectangles excluded there. The extra quarter turn
                            // about X applies only when XDim is strictly greater than YDim. For
                            // example, 300 by 200 turns, while 200 by 300 or 200 by 200 does not.
                            if(profileDef is RectangleProfileDef)
                            {
                                var p = (RectangleProfileDef)profileDef;
                                if(p.XDim > p.YDim)
                                {
                                    Transformation3D bt1 = new Rotation3D(Vector3D.AxisX, Math.PI / 2);
                                    matrix = bt1.Matrix * matrix;
                                }
                            }
                        }
                        else if(profileDef is ArbitraryClosedProfileDef || profileDef is ArbitraryOpenProfileDef)
                        {
                            // This calls the ProfileDef overload, which returns a Face3D outline.
                            // The placement then depends on that outline's bounding box.
                            var face = GetProfileDef(profileDef);
                            if(face != null)
                            {
                                if(face.Outline != null)
                                {
                                    var bb = face.Outline.BoundingBox;
                                    // The shift moves the outline's bounding-box minimum to the
                                    // origin and centres the extrusion depth on Z. For example, a
                                    // minimum of (2, 3, 0) and a depth of 10 give (-2, -3, -5).
                                    // For a negative-Z extrusion the Z part flips, giving (-2, -3,
                                    // 5).
                                    var tr = new Vector3D(-bb.Min.X, -bb.Min.Y, -bb.Min.Z);
                                    tr.Z -= (extrusion.Depth / 2);
                                    // Unlike the exact == test used for parameterized profiles,
                                    // this comparison allows a tolerance of 0.001.
                                    if(Vector3D.AreCoincident(GetDirection(extrusion.ExtrudedDirection), Vector3D.NegativeAxisZ, 0.001))
                                    {
                                        tr.Z *= -1;
                                    }
                                    var t1 = new Translation3D(tr);
                                    matrix = t1.Matrix * matrix;
                                }
                            }
                        }
                    }
                }
            }
            return matrix;
        }
        // Profile
        protected ProfileDef GetProfileDef(GeometricRepresentationItem geometry)
        {
            // Returns the swept area of the item's extrusion. The result is null when the item is
            // null, when no extrusion is found, or when the extrusion has no swept area.
            ProfileDef profileDef = null;
            if(geometry != null)
            {
                var extrusion = GetProfileDefExtrusion(geometry);
                if(extrusion != null)
                {
                    profileDef = extrusion.SweptArea;
                }
            }
            return profileDef;
        }

        protected Face3D GetProfileDef(ProfileDef profileDef)
        {
            var face = default(Face3D);
            if(profileDef != null)
            {
                // Only profiles whose ProfileType is AREA produce a face; any other type returns
                // null. The handlers are tried in the order written, and the first one that
                // returns a non-null face wins.
                if(profileDef.ProfileType == ProfileType.AREA)
                { 
                    if(face == null)
                    {
                        if(profileDef is ParameterizedProfileDef surfaceStyleRendering)
                        {
                            face = GetParameterizedProfileDef(surfaceStyleRendering);
                        }
                    }
                    if(face == null)
                    {
                        if(profileDef is ArbitraryClosedProfileDef)
                        {
                            face = GetArbitraryClosedProfileDef((ArbitraryClosedProfileDef)profileDef);
                        }
                    }
                    if(face == null)
                    {
                        if(profileDef is ArbitraryOpenProfileDef)
                        {
                            face = GetArbitraryOpenProfileDef((ArbitraryOpenProfileDef)profileDef);
                        }
                    }
                    if(face == null)
                    {
                        if(profileDef is CompositeProfileDef)
                        {
                            face = GetCompositeProfileDef((CompositeProfileDef)profileDef);
                        }
                    }
                    if(face == null)
                    {
                        // A derived profile goes through GetDerivedProfileDef, which calls this
                        // method again for its parent profile.
                        if(profileDef is DerivedProfileDef)
                        {
                            face = GetDerivedProfileDef((DerivedProfileDef)profileDef);
                        }
                    }
                }
            }
            return face;
        }

        /// <summary>
        /// Dispatches on the concrete parameterized shape, and the first handler that returns a
        /// face wins. If no listed shape matches, the result is null.
        /// </summary>
        protected Face3D GetParameterizedProfileDef(ParameterizedProfileDef profileDef)
        {
            var face = default(Face3D);
            if(profileDef != null)
            {
                if(face == null)
                {
                    if(profileDef is IShapeProfileDef)
                    {
                        face = GetIShapeProfileDef((IShapeProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is LShapeProfileDef)
                    {
                        face = GetLShapeProfileDef((LShapeProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is UShapeProfileDef)
                    {
                        face = GetUShapeProfileDef((UShapeProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is CShapeProfileDef)
                    {
                        face = GetCShapeProfileDef((CShapeProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is ZShapeProfileDef)
                    {
                        face = GetZShapeProfileDef((ZShapeProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is TShapeProfileDef)
                    {
                        face = GetTShapeProfileDef((TShapeProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is CircleProfileDef)
                    {
                        face = GetCircleProfileDef((CircleProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is EllipseProfileDef)
                    {
                        face = GetEllipseProfileDef((EllipseProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    // The rounded rectangle is tested before RectangleProfileDef. A rounded
                    // rectangle also passes an is RectangleProfileDef test, so checking it first
                    // gives it its own outline.
                    if(profileDef is RoundedRectangleProfileDef)
                    {
                        face = GetRoundedRectangleProfileDef((RoundedRectangleProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is RectangleProfileDef)
                    {
                        face = GetRectangleProfileDef((RectangleProfileDef)profileDef);
                    }
                }
                if(face == null)
                {
                    if(profileDef is TrapeziumProfileDef)
                    {
                        face = GetTrapeziumProfileDef((TrapeziumProfileDef)profileDef);
                    }
                }
            }
            return face;
        }

        protected Face3D GetArbitraryClosedProfileDef(ArbitraryClosedProfileDef profileDef)
        {
            Face3D face = default(Face3D);
            if(profileDef != null)
            {
                if(face == null)
                {
                    // A profile with voids is built entirely by GetArbitraryProfileDefWithVoids,
                    // and its result is returned as is, even when that result is null.
                    if(profileDef is ArbitraryProfileDefWithVoids)
                    {
                        face = GetArbitraryProfileDefWithVoids((ArbitraryProfileDefWithVoids)profileDef);
                        return face;
                    }
                }
                {
                    // Without an outer curve, no face is built and the result stays null.
                    if(profileDef.OuterCurve != null)
                    {
                        face = new Face3D(GetCurve(profileDef.OuterCurve));
                    }
                }
            }
            return face;
        }

        protected Face3D GetArbitraryProfileDefWithVoids(ArbitraryProfileDefWithVoids profileDef)
        {
            Face3D face = default(Face3D);
            if(profileDef != null)
            {
                // The face exists only when there is an outer curve. Otherwise the inner curves
                // are ignored and the result is null.
                if(profileDef.OuterCurve != null)
                {
                    face = new Face3D(GetCurve(profileDef.OuterCurve));
                }
                if(face != null)
                {
                    if(profileDef.InnerCurves != null)
                    {
                        // A new list replaces any inlines on the face. Each inner curve becomes
                        // one Path3D, added in the order of InnerCurves.
                        face.Inlines = new List<Path3D>();
                        foreach(var item in profileDef.InnerCurves)
                        {
                            var curve = GetCurve(item);
                            face.Inlines.Add(curve);
                        }
                    }
                }
            }
            return face;
        }

        protected Face3D GetArbitraryOpenProfileDef(ArbitraryOpenProfileDef profileDef)
        {
            return default(Face3D);
        }

        protected Face3D GetCompositeProfileDef(CompositeProfileDef profileDef)
        {
            return default(Face3D);
        }

        protected Face3D GetDerivedProfileDef(DerivedProfileDef profileDef)
        {
            Face3D face = default(Face3D);
            if(profileDef != null)
            {
                // The face comes from the parent profile through GetProfileDef. A null parent, or
                // a parent that yields no face, gives a null result.
                if(profileDef.ParentProfile != null)
                {
                    face = GetProfileDef(profileDef.ParentProfile);
                    if(face != null)
                    {
                        if(profileDef.Operator != null)
                        {
                            if(profileDef.Operator.LocalOrigin != null)
                            {
                                if(profileDef.Operator.Axis1 != null)
                                {
                                    if(profileDef.Operator.Axis2 != null)
                                    {
                                        var localOrigin = GetCartesianPoint(profileDef.Operator.LocalOrigin);
                                        var axis1 = GetDirection(profileDef.Operator.Axis1);
                                        var axis2 = GetDirection(profileDef.Operator.Axis2);
                                        var profileDefCoordinateSystem = new CoordinateSystem3D(localOrigin, axis1, axis2, Vector3D.AxisZ);
                                        // The operator's coordinate system maps the parent face
                                        // from local to global coordinates. As in
                                        // GetProfileDefMatrix, the origin and both axes must all
                                        // be set before it is applied.
                                        var profileDefTransformation = profileDefCoordinateSystem.FromLocalToGlobal();
                                        if(profileDefTransformation != null)
                                        {
                                            if(face.Outline != null)
                                            {
                                                // The outline and each inline are transformed in
                                                // place on the face returned for the parent.
                                                // UpdateCurves(true) runs after each transform, so
                                                // each path's curves are refreshed for its new
                                                // position.
                                                face.Outline.TransformBy(profileDefTransformation);
                                                face.Outline.UpdateCurves(true);
                                            }
                                            if(face.Inlines != null && face.Inlines.Count > 0)
                                            {
                                                foreach(var path in face.Inlines)
                                                {
                                                    path.TransformBy(profileDefTransformation);
                                                    path.UpdateCurves(true);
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
            return face;
        }
    }
}
