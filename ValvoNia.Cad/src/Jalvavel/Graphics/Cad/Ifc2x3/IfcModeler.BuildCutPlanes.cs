/*
 * Builds tooling solids for the current part from its IFC model data, in two independent passes
 * that share the part, shapeGeometry, Geometries and cadObject fields. BuildCutPlanes walks a
 * nested chain of boolean results down through their first operands. At each level whose operator
 * is DIFFERENCE and whose second operand is a half-space solid, it turns that half-space into a
 * planar surface with CreatePlane, then registers the surfaces innermost first as cut planes.
 * BuildOpenings scans Geometries for opening elements, extrudes their body items (given directly
 * or through mapped items), places each solid with the opening's local placement and registers it
 * as a solid to remove. Exceptions raised while building one tooling item are stored in
 * cadObject.ToolingExceptions instead of being rethrown, so the remaining items are still built.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro.MacroManager;
using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;

namespace Jalvavel.Graphics.Cad.Ifc2x3
{
    public partial class IfcModeler : Jalvavel.Graphics.Cad.Ifc.IfcModeler, ICloneable
    {
        /// <summary>
        /// Collects cut planes from a boolean chain. Example: for
        /// DIFFERENCE(DIFFERENCE(DIFFERENCE(body, H1), H2), H3), the first pass takes H3 from the
        /// outer result and descends into its first operand. It then takes H2 and H1. It stops when
        /// the first operand, body, is not a BooleanResult. The list [H3, H2, H1] is reversed to
        /// [H1, H2, H3] before the planes are added.
        /// </summary>
        protected void BuildCutPlanes()
        {
            // Both the part and its shape geometry must be set; if either is null the method does
            // nothing and records nothing.
            if (part != null && shapeGeometry != null)
            {
                // Only boolean clipping results and plain boolean results are walked. The cast on
                // the following lines is outside the try block, so an exception from it is not
                // added to ToolingExceptions.
                if (shapeGeometry.CadType == CadGeometryType.IfcBooleanClippingResult ||
                    shapeGeometry.CadType == CadGeometryType.IfcBooleanResult)
                {
                    // The loop runs until a level fails the half-space difference test, the first
                    // operand is not another BooleanResult, or an exception is caught. Each of
                    // these cases clears the flag.
                    bool flag = true;
                    BooleanResult result = (BooleanResult)this.shapeGeometry;
                    
                    // Each entry keeps the source half-space entity together with its surface, so
                    // AddCadSolid can associate the generated cut plane with the IFC item it came
                    // from.
                    var planes = new List<Tuple<IfcCad3D, PlanarSurface>>();
                    
                    while (flag)
                    {
                        // The walk stops at the first level that is not a DIFFERENCE with a
                        // half-space second operand, and deeper levels are never visited. For
                        // example, a UNION at the top yields no planes at all, even if it wraps
                        // qualifying differences.
                        if (result.SecondOperand is HalfSpaceSolid &&
                            result.Operator == BooleanOperator.DIFFERENCE)
                        {
                            try
                            {
                                // The second operand is held both as IfcCad3D, for the association
                                // in AddCadSolid, and as HalfSpaceSolid, for building the surface.
                                var ifc3d = (IfcCad3D) result.SecondOperand; //IfcHalfSpaceSolid
                                var plane = this.CreatePlane((HalfSpaceSolid) result.SecondOperand);
                                // A null surface from CreatePlane is skipped, but the walk still
                                // continues to the next level.
                                if (plane != null)
                                {
                                    var item = new Tuple<IfcCad3D, PlanarSurface>(ifc3d, plane);
                                    planes.Add(item);
                                }

                                // Descend one level. Only the first operand carries the rest of
                                // the chain, because the second operand at each level is the
                                // half-space being subtracted.
                                if (result.FirstOperand is BooleanResult)
                                {
                                    result = (BooleanResult) result.FirstOperand;
                                }
                                else
                                {
                                    flag = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Without a cadObject the exception is discarded. In either case
                                // the planes already collected before the failure are still added
                                // below.
                                if (cadObject != null)
                                {
                                    cadObject.ToolingExceptions.Add(ex);
                                }

                                flag = false;
                            }
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                    
                    // Nothing is added when no qualifying half-space was found.
                    if (planes.Count > 0)
                    {
                        // Collection ran from the outermost result inward, so reversing yields the
                        // innermost difference first.
                        planes.Reverse();
                        foreach (var item in planes)
                        {
                            // An entry is added only when both the source entity and its surface
                            // are present.
                            if (item.Item1 != null)
                            {
                                if (item.Item2 != null)
                                {
                                    // Each surface is registered as tooling of subtype CutPlane,
                                    // linked to its half-space entity.
                                    this.AddCadSolid(item.Item2, item.Item1,
                                        Jalvavel.Graphics.ElementType.Tooling,
                                        Jalvavel.Graphics.ElementSubtype.CutPlane);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds removal solids for the part's openings. Nothing happens unless the part is set
        /// and Geometries holds more than one entry, so with zero or one entry no opening is
        /// processed. Each opening body item of type extruded area solid becomes a solid, is placed
        /// by the opening's local placement and is added as tooling of subtype
        /// BooleanSolidToRemove.
        /// </summary>
        protected void BuildOpenings()
        {
            if (part != null)
            {
                if(Geometries != null)
                {
                    if (Geometries.Count > 1)
                    {
                        // Starts as a default-constructed system and is replaced by the part's own
                        // relative placement when that placement is local and resolves to a
                        // coordinate system.
                        CoordinateSystem3D objectCS = new CoordinateSystem3D();
                        if (part.ObjectPlacement != null)
                        {
                            if (part.ObjectPlacement is LocalPlacement)
                            {
                                if (((LocalPlacement)part.ObjectPlacement).RelativePlacement != null)
                                {
                                    objectCS = this.GetAxis2PlacementCS(((LocalPlacement)part.ObjectPlacement).RelativePlacement);
                                    // An unresolvable placement falls back to a default system
                                    // rather than leaving the variable null.
                                    if (objectCS == null)
                                    {
                                        objectCS = new CoordinateSystem3D();
                                    }
                                }
                            }
                        }

                        // Every entry of Geometries is visited, and only opening elements get past
                        // the switch below.
                        foreach (IfcCad3D g in this.Geometries)
                        {
                            OpeningElement opening = null;
                            // The switch selects opening elements by CadType and casts them. Any
                            // other geometry type continues with the next entry.
                            switch (g.CadType)
                            {
                                case CadGeometryType.IfcOpeningElement:
                                    opening = (OpeningElement) g;
                                    break;
                                default:
                                    continue;
                            }

                            // The opening must have a ProductDefinitionShape with at least one
                            // representation before any item is examined.
                            if (opening.Representation != null)
                            {
                                if (opening.Representation is ProductDefinitionShape)
                                {
                                    if (opening.Representation.Representations != null)
                                    {
                                        if (opening.Representation.Representations.Count > 0)
                                        {
                                            foreach (var r in opening.Representation.Representations)
                                            {
                                                // Only BODY representations that have items are
                                                // used, so other representation identifiers are
                                                // skipped.
                                                if (r.Items != null && r.Items.Count > 0 && r.RepresentationIdentifier == RepresentationIdentifier.BODY)
                                                {
                                                    foreach (var i in r.Items)
                                                    {
                                                        // Two item kinds are handled: geometric
                                                        // representation items used directly, and mapped
                                                        // items whose source representation supplies the
                                                        // items. Any other item type is ignored.
                                                        if (i is GeometricRepresentationItem)
                                                        {
                                                            GeometricRepresentationItem g1 = (GeometricRepresentationItem) i;
                                                            if (g1 != null)
                                                            {
                                                                // Each item gets its own try block, so a failure on
                                                                // one item does not stop the rest of the opening or
                                                                // the remaining openings.
                                                                try
                                                                {
                                                                    devDept.Eyeshot.Entities.Solid solid = null;

                                                                    // Only extruded area solids produce a solid. Other
                                                                    // geometric items leave solid null and are skipped
                                                                    // without any exception being recorded.
                                                                    if (g1.CadType == CadGeometryType.IfcExtrudedAreaSolid)
                                                                    {
                                                                        solid = this.CreateSolid((ExtrudedAreaSolid) g1);
                                                                    }

                                                                    if (solid != null)
                                                                    {
                                                                        // Placement is applied only when the opening has a
                                                                        // local placement whose relative placement resolves.
                                                                        // Otherwise the solid is added in the coordinates
                                                                        // that CreateSolid produced.
                                                                        if (opening.ObjectPlacement != null)
                                                                        {
                                                                            if (opening.ObjectPlacement is LocalPlacement)
                                                                            {
                                                                                if (((LocalPlacement)opening.ObjectPlacement).RelativePlacement != null)
                                                                                {
                                                                                    var cs =
                                                                                        this.GetAxis2PlacementCS(((LocalPlacement)
                                                                                            opening.ObjectPlacement).RelativePlacement);

                                                                                    if (cs != null)
                                                                                    {
                                                                                        // With a parent placement, the opening system is
                                                                                        // expressed relative to that parent. Without one,
                                                                                        // the opening system is mapped from local to global
                                                                                        // on its own.
                                                                                        if (((LocalPlacement) opening.ObjectPlacement)
                                                                                            .PlacementRelTo != null)
                                                                                        {
                                                                                            // The default-constructed system remains as the
                                                                                            // parent when the parent's relative placement is
                                                                                            // missing or cannot be resolved.
                                                                                            CoordinateSystem3D relativeCS =
                                                                                                new CoordinateSystem3D();
                                                                                            if (((LocalPlacement) opening.ObjectPlacement)
                                                                                                .PlacementRelTo != null)
                                                                                            {
                                                                                                if (((LocalPlacement)opening.ObjectPlacement)
                                                                                                    .PlacementRelTo.RelativePlacement != null)
                                                                                                {
                                                                                                    relativeCS = this.GetAxis2PlacementCS(
                                                                                                        ((LocalPlacement) opening
                                                                                                            .ObjectPlacement).PlacementRelTo
                                                                                                        .RelativePlacement);
                                                                                                    if (relativeCS == null)
                                                                                                    {
                                                                                                        relativeCS = new CoordinateSystem3D();
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        
                                                                        
                                                                                            // Only one parent level is used: the parent's
                                                                                            // RelativePlacement. Any PlacementRelTo of the
                                                                                            // parent itself is not followed here.
                                                                                            Transformation3D t = cs.ToAnotherCS(relativeCS);
                                                                                            if (t != (Transformation3D)null)
                                                                                            {
                                                                                                // The matrix is flattened with ToArray and passed to
                                                                                                // the Eyeshot Transformation constructor. That
                                                                                                // transformation is then applied to the solid.
                                                                                                solid.TransformBy(new devDept.Geometry.Transformation(t.Matrix.ToArray()));
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // No parent placement, so the opening's system is
                                                                                            // taken as local and converted to global coordinates
                                                                                            // directly.
                                                                                            Transformation3D t = cs.FromLocalToGlobal();
                                                                                            if (t != (Transformation3D)null)
                                                                                            {
                                                                                                solid.TransformBy(new devDept.Geometry.Transformation(t.Matrix.ToArray()));
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        // The solid is added whether or not a placement
                                                                        // transform was applied. It is linked to the
                                                                        // extruded item g1 rather than to the opening
                                                                        // element.
                                                                        this.AddCadSolid(solid, g1,
                                                                            Jalvavel.Graphics.ElementType.Tooling,
                                                                            Jalvavel.Graphics.ElementSubtype
                                                                                .BooleanSolidToRemove);
                                                                    }
                                                                }
                                                                catch (Exception ex1)
                                                                {
                                                                    // Without a cadObject the exception is discarded,
                                                                    // and the loop goes on to the next item.
                                                                    if (cadObject != null)
                                                                    {
                                                                        cadObject.ToolingExceptions.Add(ex1);
                                                                    }
                                                                }
                                                            }
                                                        } else if (i is MappedItem)
                                                        {
                                                            // A mapped item goes through the same extrusion and
                                                            // opening placement steps, preceded by the transform
                                                            // of its mapping target.
                                                            MappedItem map = (MappedItem)i;
                                                            if (map != null)
                                                            {
                                                                   // Both the mapping source and the mapping target
                                                                   // must be present before any mapped geometry is
                                                                   // considered.
                                                                   if (map.MappingSource != null)
                                                                {
                                                                    if (map.MappingTarget != null)
                                                                    {
                                                                        if (map.MappingSource.MappedRepresentation != null)
                                                                        {                                                                  
                                                                            // The mapped representation must be a
                                                                            // ShapeRepresentation with the BODY identifier and
                                                                            // at least one item, the same filter used for direct
                                                                            // items.
                                                                            if (map.MappingSource.MappedRepresentation is ShapeRepresentation)
                                                                            {
                                                                                if (map.MappingSource.MappedRepresentation.Items != null)
                                                                                {
                                                                                    if (map.MappingSource.MappedRepresentation.Items
                                                                                            .Count > 0 && map.MappingSource.MappedRepresentation
                                                                                            .RepresentationIdentifier == RepresentationIdentifier.BODY)
                                                                                    {
                                                                                        // Each item of the mapped representation is handled
                                                                                        // like a direct item. Its own try block keeps one
                                                                                        // failure from stopping the others.
                                                                                        foreach (var i1 in map.MappingSource.MappedRepresentation.Items)
                                                                                        {
                                                                                            if (i1 is GeometricRepresentationItem)
                                                                                            {
                                                                                                GeometricRepresentationItem g1 =
                                                                                                    (GeometricRepresentationItem) i1;
                                                                                                if (g1 != null)
                                                                                                {
                                                                                                    try
                                                                                                    {
                                                                                                        devDept.Eyeshot.Entities.Solid
                                                                                                            solid = null;
                                                                                                        // As in the direct branch, only extruded area solids
                                                                                                        // yield a solid, and other geometric items are
                                                                                                        // skipped without a record.
                                                                                                        if (g1.CadType == CadGeometryType
                                                                                                            .IfcExtrudedAreaSolid)
                                                                                                        {
                                                                                                            solid = this.CreateSolid(
                                                                                                                (ExtrudedAreaSolid) g1);
                                                                                                        }

                                                                                                        if (solid != null)
                                                                                                        {
                                                                                                            // Two transforms are applied in sequence: first the
                                                                                                            // mapping target's local-to-global transform, then
                                                                                                            // the opening placement. Example, with translations
                                                                                                            // only: a target offset of (0, 0, 100) and an
                                                                                                            // opening origin of (500, 0, 0) with no parent move
                                                                                                            // the solid's origin to (0, 0, 100) and then to
                                                                                                            // (500, 0, 100).
                                                                                                            if (map.MappingTarget != null)
                                                                                                            {
                                                                                                                CoordinateSystem3D
                                                                                                                    cs =
                                                                                                                        this
                                                                                                                            .GetMappingTargetCS(
                                                                                                                                map.MappingTarget);
                                                                                                                // A mapping target that does not resolve to a
                                                                                                                // coordinate system leaves the solid untransformed
                                                                                                                // at this step. The opening placement below still
                                                                                                                // applies.
                                                                                                                if (cs != null)
                                                                                                                {
                                                                                                                    var t = cs
                                                                                                                        .FromLocalToGlobal();
                                                                                                                    if (t != (Transformation3D)null)
                                                                                                                    {
                                                                                                                        // Identity transforms are skipped here, which leaves
                                                                                                                        // the solid exactly as the direct branch would leave
                                                                                                                        // it after an identity transform.
                                                                                                                        if (!t.IsIdentity)
                                                                                                                        {
                                                                                                                            solid.TransformBy(
                                                                                                                                new devDept.Geometry
                                                                                                                                    .Transformation(
                                                                                                                                        t.Matrix.ToArray()));
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }

                                                                                                            // This step repeats the opening placement logic of
                                                                                                            // the direct-item branch, now applied on top of the
                                                                                                            // mapping transform.
                                                                                                            if (opening.ObjectPlacement !=
                                                                                                                null)
                                                                                                            {
                                                                                                                if (opening
                                                                                                                    .ObjectPlacement is
                                                                                                                    LocalPlacement)
                                                                                                                {
                                                                                                                    if (((LocalPlacement) opening
                                                                                                                        .ObjectPlacement)
                                                                                                                        .RelativePlacement != null)
                                                                                                                    {
                                                                                                                        var cs =
                                                                                                                            this
                                                                                                                                .GetAxis2PlacementCS(
                                                                                                                                    ((LocalPlacement) opening
                                                                                                                                        .ObjectPlacement)
                                                                                                                                    .RelativePlacement);

                                                                                                                        if (cs != null)
                                                                                                                        {
                                                                                                                            // With a parent placement, the opening system is
                                                                                                                            // expressed relative to that parent. Otherwise it is
                                                                                                                            // converted from local to global on its own.
                                                                                                                            if (((LocalPlacement)opening
                                                                                                                                .ObjectPlacement)
                                                                                                                                .PlacementRelTo != null)
                                                                                                                            {
                                                                                                                                CoordinateSystem3D
                                                                                                                                    relativeCS =
                                                                                                                                        this
                                                                                                                                            .GetAxis2PlacementCS(
                                                                                                                                                ((LocalPlacement)
                                                                                                                                                    opening
                                                                                                                                                        .ObjectPlacement)
                                                                                                                                                .PlacementRelTo
                                                                                                                                                .RelativePlacement);

                                                                                                                                // As in the direct-item branch, an unreadable parent
                                                                                                                                // system falls back to a default parent.
                                                                                                                                if (relativeCS == null)
                                                                                                                                {
                                                                                                                                    relativeCS = new CoordinateSystem3D();
                                                                                                                                }

                                                                                                                                if (relativeCS !=
                                                                                                                                    null)
                                                                                                                                {
                                                                                                                                    // The opening system is expressed in the parent's
                                                                                                                                    // frame, using only the parent's RelativePlacement,
                                                                                                                                    // as in the direct-item branch.
                                                                                                                                    var t = cs
                                                                                                                                        .ToAnotherCS(
                                                                                                                                            relativeCS);
                                                                                                                                    if (t != (Transformation3D)null)
                                                                                                                                    {
                                                                                                                                        // As with the mapping transform, an identity result
                                                                                                                                        // is not applied.
                                                                                                                                        if (!t
                                                                                                                                            .IsIdentity)
                                                                                                                                        {
                                                                                                                                            solid
                                                                                                                                                .TransformBy(
                                                                                                                                                    new
                                                                                                                                                        devDept
                                                                                                                                                            .Geometry
                                                                                                                                                            .Transformation(
                                                                                                                                                                t
                                                                                                                                                                    .Matrix
                                                                                                                                                                    .ToArray()));
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                // No parent placement: the opening system alone is
                                                                                                                                // converted to global coordinates.
                                                                                                                                var t = cs
                                                                                                                                    .FromLocalToGlobal();
                                                                                                                                if (t != (Transformation3D)null)
                                                                                                                                {
                                                                                                                                    if (!t.IsIdentity)
                                                                                                                                    {
                                                                                                                                        solid
                                                                                                                                            .TransformBy(
                                                                                                                                                new
                                                                                                                                                    devDept
                                                                                                                                                        .Geometry
                                                                                                                                                        .Transformation(
                                                                                                                                                            t
                                                                                                                                                                .Matrix
                                                                                                                                                                .ToArray()));
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        
                                                                                                            // The mapped solid is registered like a direct one,
                                                                                                            // as a solid to remove, and is linked to the mapped
                                                                                                            // extruded item g1.
                                                                                                            this.AddCadSolid(solid, g1,
                                                                                                                Jalvavel.Graphics
                                                                                                                    .ElementType.Tooling,
                                                                                                                Jalvavel.Graphics
                                                                                                                    .ElementSubtype
                                                                                                                    .BooleanSolidToRemove);
                                                                                                        }
                                                                                                    }
                                                                                                    catch (Exception ex1)
                                                                                                    {
                                                                                                        // Without a cadObject the exception is dropped, and
                                                                                                        // processing continues with the next mapped item.
                                                                                                        if (cadObject != null)
                                                                                                        {
                                                                                                            cadObject.ToolingExceptions.Add(ex1);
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
                        }
                    }
                }
            }
        }
    }
}
