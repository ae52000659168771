/*
 * Converts IFC 2x3 geometry items into Eyeshot entities and works out placement matrices for
 * solids. CreateSolid for a boolean result builds both operands through the matching CreateSolid
 * overloads and joins them with an EyeshotHelper boolean operation. CreatePlane turns a
 * half-space's base plane into an Eyeshot planar surface, and CreateCompositeCurve converts a
 * polyline through a Path3D. GetSolidMatrix picks an overload by runtime type, and for boolean
 * results it follows the chain of first operands down to a leaf. Only the extruded-area overload
 * can yield a matrix other than the 4x4 identity.
 */
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using ValvoNia.Cad.Geometry.Geometry3D;
using Solid = devDept.Eyeshot.Entities.Solid;
using Entity = devDept.Eyeshot.Entities.Entity;
using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;
using CompositeCurve = devDept.Eyeshot.Entities.CompositeCurve;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using Plane = ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Plane;

namespace Jalvavel.Graphics.Cad.Ifc2x3
{
    public partial class IfcModeler : Ifc.IfcModeler, ICloneable
    {
        /// <summary>
        /// Returns null when the geometry or either operand is null; otherwise both operands are
        /// built first and the result depends on which of them converted.
        /// </summary>
        protected Solid CreateSolid(BooleanResult geometry)
        {
            if (geometry != null
                && geometry.FirstOperand != null
                && geometry.SecondOperand != null)
            {
                Entity entity1 = CreateSolid(geometry.FirstOperand);
                Entity entity2 = CreateSolid(geometry.SecondOperand);
                if (entity1 != null && entity2 != null)
                {
                    Solid sourceSolid = null;
                    Solid source1 = entity1 as Solid;
                    // A solid second operand is combined with the first by the operator; any
                    // operator other than the three cases leaves sourceSolid null, so null is
                    // returned.
                    if (entity2 is Solid)
                    {
                        Solid solid2 = CreateSolid(geometry.SecondOperand) as Solid;
                        switch (geometry.Operator)
                        {
                            case BooleanOperator.DIFFERENCE:
                                sourceSolid = EyeshotHelper.GetSolidByRemove(source1, solid2, false);
                                break;
                            case BooleanOperator.INTERSECTION:
                                sourceSolid = EyeshotHelper.GetSolidByIntersection(source1, solid2, false);
                                break;
                            case BooleanOperator.UNION:
                                sourceSolid = EyeshotHelper.GetSolidByUnion(source1, solid2, false);
                                break;
                        }
                        return sourceSolid;
                    }
                    else if (entity2 is PlanarSurface && geometry.Operator == BooleanOperator.DIFFERENCE)
                        return source1;
                }
                // Reached when an operand failed to convert, or when the second operand is neither
                // a Solid nor a planar surface under DIFFERENCE; "as" yields null when the entity
                // is not a Solid, so a non-solid first entity gives null even if the second is a
                // Solid.
                if (entity1 != null) return entity1 as Solid;
                if (entity2 != null) return entity2 as Solid;
            }
            return null;
        }

        /// <summary>
        /// Gives null for every input, so CSG solids produce no entity through this overload.
        /// </summary>
        protected Solid CreateSolid(CsgSolid geometry)
        {
            return null;
        }

        /// <summary>
        /// Returns null unless the half-space has a base surface of type Plane.
        /// </summary>
        protected PlanarSurface CreatePlane(HalfSpaceSolid geometry)
        {
            if (geometry != null
                && geometry.BaseSurface != null)
            {
                if (geometry.BaseSurface is Plane)
                {
                    Plane plane = (Plane)geometry.BaseSurface;
                    // The surface's origin and axes come from the plane's Axis2Placement.
                    ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface surface = GetAxis2PlacementPlane(plane.Position);
                    // When AgreementFlag is true, the surface is rebuilt with the same origin and
                    // X axis, and its third argument is the reversed normal crossed with X; for
                    // normal (0,0,1) and X (1,0,0) that argument is (0,-1,0).
                    if (geometry.AgreementFlag == true)
                    {
                        Point3D point = (Point3D)surface.Point.Clone();
                        Vector3D axisX = null, normal = null;
                        axisX = (Vector3D)surface.CS.AxisX.Clone();
                        normal = (Vector3D)surface.Normal.Clone();
                        surface = new ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface(point, axisX, Vector3D.Cross(normal * -1, axisX));
                    }
                    return surface.ToPlanarSurface();
                }
            }
            return null;
        }

        /// <summary>
        /// Gives null for every input, like the CsgSolid overload.
        /// </summary>
        protected Solid CreateSolid(CsgPrimitive3D geometry)
        {
            return null;
        }

        /// <summary>
        /// Returns null when the polyline is null or GetPolyLineCurve yields no path.
        /// </summary>
        protected CompositeCurve CreateCompositeCurve(PolyLine geometry)
        {
            if (geometry != null)
            {
                Path3D path = GetPolyLineCurve(geometry);
                if (path != null)
                    return path.ToCompositeCurve();
            }
            return null;
        }

        /// <summary>
        /// Every test also checks matrix == null, so the first matching type wins, in this order:
        /// boolean result, then the CsgSolid, FacetedBrep and ExtrudedAreaSolid solid models, then
        /// half-space, then CSG primitive; a non-null item of none of these types gives null, not
        /// identity.
        /// </summary>
        protected Matrix GetSolidMatrix(GeometricRepresentationItem geometry)
        {
            if (geometry != null)
            {
                Matrix matrix = null;
                if (matrix == null && geometry is BooleanResult)
                    matrix = GetSolidMatrix((BooleanResult)geometry);
                if (matrix == null && geometry is SolidModel)
                {
                    if (matrix == null && geometry is CsgSolid)
                        matrix = GetSolidMatrix((CsgSolid)geometry);
                    if (matrix == null && geometry is FacetedBrep)
                        matrix = GetSolidMatrix((FacetedBrep)geometry);
                    if (matrix == null && geometry is ExtrudedAreaSolid)
                        matrix = GetSolidMatrix((ExtrudedAreaSolid)geometry);
                }
                if (matrix == null && geometry is HalfSpaceSolid)
                    matrix = GetSolidMatrix((HalfSpaceSolid)geometry);
                if (matrix == null && geometry is CsgPrimitive3D)
                    matrix = GetSolidMatrix((CsgPrimitive3D)geometry);
                return matrix;
            }
            return null;
        }

        /// <summary>
        /// 布尔结果矩阵
        /// </summary>
        protected Matrix GetSolidMatrix(BooleanResult geometry)
        {
            // Each pass needs both operands to be non-null; when the first operand is itself a
            // boolean result the loop steps into it, so only the leftmost leaf decides the matrix
            // and second operands never do.
            bool jump = true;
            if (geometry != null)
            {
                while (jump)
                {
                    if (geometry.FirstOperand != null && geometry.SecondOperand != null)
                    {
                        if (geometry.FirstOperand is SolidModel)
                        {
                            if (geometry.FirstOperand is CsgSolid)
                                return GetSolidMatrix((CsgSolid)geometry.FirstOperand);
                            if (geometry.FirstOperand is FacetedBrep)
                                return GetSolidMatrix((FacetedBrep)geometry.FirstOperand);
                            if (geometry.FirstOperand is ExtrudedAreaSolid)
                                return GetSolidMatrix((ExtrudedAreaSolid)geometry.FirstOperand);
                            // A solid model that is none of the three handled subtypes ends the
                            // search, and the identity is returned.
                            jump = false;
                            break;
                        }
                        if (geometry.FirstOperand is CsgPrimitive3D)
                            return GetSolidMatrix((CsgPrimitive3D)geometry.FirstOperand);
                        if (geometry.FirstOperand is HalfSpaceSolid)
                            return GetSolidMatrix((HalfSpaceSolid)geometry.FirstOperand);
                        if (geometry.FirstOperand is BooleanResult)
                            geometry = (BooleanResult)geometry.FirstOperand;
                        else
                            jump = false;
                    }
                    else
                        jump = false;
                }
            }
            // Reached for a null input, a missing operand at any level, or an unhandled leaf type.
            return Matrix.Identity(4);
        }

        /// <summary>
        /// Csg矩阵
        /// </summary>
        protected Matrix GetSolidMatrix(CsgSolid geometry)
        {
            // Gives the identity whatever the input.
            return Matrix.Identity(4);
        }

        /// <summary>
        /// FacetedBrep矩阵
        /// </summary>
        protected Matrix GetSolidMatrix(FacetedBrep geometry)
        {
            // Gives the identity whatever the input.
            return Matrix.Identity(4);
        }

        /// <summary>
        /// ExtrudedArea矩阵
        /// </summary>
        protected Matrix GetSolidMatrix(ExtrudedAreaSolid geometry, bool getProfileMatrix = true)
        {
            // Returns the identity when the solid or its Position is null.
            if (geometry != null)
            {
                if (geometry.Position != null)
                {
                    // The default-constructed system is the target of every ToAnotherCS call, so
                    // each placement becomes a transform into that one frame.
                    CoordinateSystem3D ucs = new CoordinateSystem3D();
                    Transformation3D tSolid = null, tProfile = null, tParentProfile = null;
                    CoordinateSystem3D acs = null;
                    tSolid = null;
                    acs = GetAxis2PlacementCS(geometry.Position);
                    tProfile = null;
                    tParentProfile = null;
                    if (acs != null)
                    {
                        tSolid = acs.ToAnotherCS(ucs);
                        // Profile placements are read only when getProfileMatrix is true; with
                        // false the result holds the solid placement alone.
                        if (getProfileMatrix == true)
                        {
                            if (geometry.SweptArea != null)
                            {
                                // A parameterized profile uses its own Position, while a derived
                                // profile uses its parent's Position, and only when the parent is
                                // parameterized; other profile types add no transform.
                                if (geometry.SweptArea is ParameterizedProfileDef)
                                {
                                    ParameterizedProfileDef proFile = (ParameterizedProfileDef)geometry.SweptArea;
                                    CoordinateSystem3D acs1 = GetAxis2PlacementCS(proFile.Position);
                                    if (acs1 != null)
                                        tProfile = acs1.ToAnotherCS(ucs);
                                }
                                else if (geometry.SweptArea is DerivedProfileDef)
                                {
                                    DerivedProfileDef proFile = (DerivedProfileDef)geometry.SweptArea;
                                    if (proFile.ParentProfile != null)
                                    {
                                        if (proFile.ParentProfile is ParameterizedProfileDef)
                                        {
                                            ParameterizedProfileDef parentFile = (ParameterizedProfileDef)proFile.ParentProfile;
                                            CoordinateSystem3D acs1 = GetAxis2PlacementCS(parentFile.Position);
                                            if (acs1 != null)
                                                tParentProfile = acs1.ToAnotherCS(ucs);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The product runs identity, solid, profile, then parent profile, skipping
                    // null steps; the two profile branches exclude each other, so at most one
                    // profile transform joins the solid transform.
                    Transformation3D matrix = new Identity3D();
                    if (tSolid != null) matrix = matrix * tSolid;
                    if (tProfile != null) matrix = matrix * tProfile;
                    if (tParentProfile != null) matrix = matrix * tParentProfile;
                    return matrix.Matrix;
                }
            }
            return Matrix.Identity(4);
        }

        /// <summary>
        /// HalfSpaceSolid矩阵
        /// </summary>
        protected Matrix GetSolidMatrix(HalfSpaceSolid geometry)
        {
            // Gives the identity whatever the input.
            return Matrix.Identity(4);
        }

        /// <summary>
        /// CsgPrimitive3D矩阵
        /// </summary>
        protected Matrix GetSolidMatrix(CsgPrimitive3D geometry)
        {
            // Gives the identity whatever the input.
            return Matrix.Identity(4);
        }
    }
}
