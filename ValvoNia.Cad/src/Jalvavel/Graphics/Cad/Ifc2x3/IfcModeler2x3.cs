/*
 * Turns IFC 2x3 fastener and solid items into Eyeshot entities for the IFC modeler. BuildWelds
 * walks the fasteners among the modeler's geometries and converts their polyline items into
 * composite curves. It places each curve through the fastener's local placement and registers it
 * as weld tooling through AddCadSolid. GetProfileDefExtrusion digs an extrusion out of a chain of
 * boolean results. The CreateSolid overloads dispatch on the geometry's runtime type; the
 * extrusion overload builds a solid from a profile face, a direction and a depth, then applies the
 * geometry's solid matrix. Exceptions raised while building one weld item are collected on the
 * current cad object.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Jalvavel.Graphics.Cad.Ifc;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;

namespace Jalvavel.Graphics.Cad.Ifc2x3
{
    public partial class IfcModeler : Jalvavel.Graphics.Cad.Ifc.IfcModeler, System.ICloneable
    {
        #region Protected Fields


        #endregion Protected Fields

        #region Protected Methods

        /// <summary>
        /// Reads this.part and this.Geometries and does nothing unless a part is set and Geometries
        /// holds more than one entry. Its only effects are the Guid it copies onto each converted
        /// item and whatever AddCadSolid records for each curve.
        /// </summary>
        protected void BuildWelds()
        {
            Fastener fastener;

            if (this.part != null)
            {
                if (this.Geometries != null)
                {
                    if (this.Geometries.Count > 1)
                    {
                        CoordinateSystem3D part_cs = new CoordinateSystem3D();
                        if (this.part.ObjectPlacement != null)
                        {
                            if (this.part.ObjectPlacement is LocalPlacement)
                            {
                                if (((LocalPlacement)this.part.ObjectPlacement).RelativePlacement != null)
                                {
                                    if (((LocalPlacement)this.part.ObjectPlacement).RelativePlacement != null)
                                    {
                                        part_cs = this.GetAxis2PlacementCS(((LocalPlacement)this.part.ObjectPlacement).RelativePlacement);
                                        if (part_cs == null)
                                        {
                                            part_cs = new CoordinateSystem3D();
                                        }
                                    }
                                }
                            }
                        }

                        // The foreach casts every entry to IfcCad3D, so each entry in Geometries
                        // must be of that type. That cast sits outside the try block, so a
                        // mismatch is not caught here.
                        foreach (ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.IfcCad3D cadObject in this.Geometries)
                        {
                            if (cadObject.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcFastener)
                            {
                                // The cast relies on CadType matching the object's real type; the
                                // CadType check is the only guard before it.
                                fastener = (Fastener)cadObject;

                                // Only representations held in a ProductDefinitionShape are read.
                                // A fastener with any other representation, or an empty list,
                                // produces no weld.
                                if (fastener.Representation != null && fastener.Representation is ProductDefinitionShape)
                                {
                                    if ((((ProductDefinitionShape)(fastener.Representation)).Representations != null) && (((ProductDefinitionShape)(fastener.Representation)).Representations.Count > 0))
                                    {
                                        foreach (Representation rep in ((ProductDefinitionShape)(fastener.Representation)).Representations)
                                        {
                                            if (rep.Items != null && rep.Items.Count > 0)
                                            {
                                                // Only Body, Axis and Path representations carry
                                                // weld geometry here; all other identifiers are
                                                // skipped without inspecting their items.
                                                if ((rep.RepresentationIdentifier == RepresentationIdentifier.BODY) || (rep.RepresentationIdentifier == RepresentationIdentifier.AXIS) || (rep.RepresentationIdentifier == RepresentationIdentifier.PATH))
                                                {
                                                    foreach (RepresentationItem repI in rep.Items)
                                                    {
                                                        if (repI is GeometricRepresentationItem)
                                                        {
                                                            GeometricRepresentationItem geom = (GeometricRepresentationItem)repI;

                                                            if (geom != null)
                                                            {
                                                                // The try wraps a single item, so one failing item
                                                                // is recorded and the loop moves on to the remaining
                                                                // items and fasteners.
                                                                try
                                                                {
                                                                    devDept.Eyeshot.Entities.CompositeCurve curve = null;
                                                                    // Only polylines become curves. Any other geometric
                                                                    // item leaves curve null, so it is skipped without a
                                                                    // call to AddCadSolid.
                                                                    if (geom.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcPolyLine)
                                                                    {
                                                                        curve = CreateCompositeCurve((PolyLine)geom);
                                                                    }

                                                                    if (curve != null)
                                                                    {
                                                                        // If the fastener has no LocalPlacement with a
                                                                        // RelativePlacement, the curve is added in the
                                                                        // polyline's own coordinates, untransformed.
                                                                        if (fastener.ObjectPlacement != null)
                                                                        {
                                                                            if (fastener.ObjectPlacement is LocalPlacement)
                                                                            {
                                                                                if (((LocalPlacement)fastener.ObjectPlacement).RelativePlacement != null)
                                                                                {
                                                                                    var cs = GetAxis2PlacementCS(((LocalPlacement)fastener.ObjectPlacement).RelativePlacement);
                                                                                    if (cs != null)
                                                                                    {
                                                                                        // First step: the curve is mapped from the
                                                                                        // fastener's placement axes into global coordinates.
                                                                                        // The transform is skipped when it is the identity
                                                                                        // or cannot be built.
                                                                                        var fromLocalToGlobal = cs.FromLocalToGlobal();
                                                                                        if (fromLocalToGlobal != null)
                                                                                        {
                                                                                            if (!fromLocalToGlobal.IsIdentity)
                                                                                            {
                                                                                                curve.TransformBy(new devDept.Geometry.Transformation(fromLocalToGlobal.Matrix.ToArray()));
                                                                                            }
                                                                                        }

                                                                                        // Second step, only for a placement relative to
                                                                                        // another one: the curve is brought into the frame
                                                                                        // of the parent placement's axes. This order
                                                                                        // matters, because matrix products do not commute in
                                                                                        // general. Applying the global-to-local step first
                                                                                        // would give a different position.
                                                                                        if (((LocalPlacement)fastener.ObjectPlacement).PlacementRelTo != null)
                                                                                        {
                                                                                            CoordinateSystem3D part_cs2 = new CoordinateSystem3D();
                                                                                            if (((LocalPlacement)fastener.ObjectPlacement).PlacementRelTo != null)
                                                                                            {
                                                                                                if (((LocalPlacement)fastener.ObjectPlacement).PlacementRelTo.RelativePlacement != null)
                                                                                                {
                                                                                                    part_cs2 = GetAxis2PlacementCS(((LocalPlacement)fastener.ObjectPlacement).PlacementRelTo.RelativePlacement);
                                                                                                    if (part_cs2 == null)
                                                                                                    {
                                                                                                        // A parent placement whose axes cannot be resolved
                                                                                                        // falls back to a default CoordinateSystem3D for the
                                                                                                        // inverse mapping.
                                                                                                        part_cs2 = new CoordinateSystem3D();
                                                                                                    }
                                                                                                }
                                                                                            }

                                                                                            var globalToLocal = part_cs2.FromGlobalToLocal();
                                                                                            if (globalToLocal != null)
                                                                                            {
                                                                                                if (!globalToLocal.IsIdentity)
                                                                                                {
                                                                                                    curve.TransformBy(new devDept.Geometry.Transformation(globalToLocal.Matrix.ToArray()));
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        // The item takes the fastener's Guid, overwriting
                                                                        // its own, so the tooling entity can be traced back
                                                                        // to the fastener it came from.
                                                                        geom.Guid = fastener.Guid;
                                                                        // Each curve is registered as weld tooling. Several
                                                                        // polylines on one fastener therefore give several
                                                                        // tooling entries that share the fastener's Guid.
                                                                        this.AddCadSolid(curve, geom, ElementType.Tooling, ElementSubtype.WeldTooling);
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    // This is the modeler's cadObject field, not the
                                                                    // loop variable of the same name. When the field is
                                                                    // null, the exception is dropped without any record.
                                                                    if (this.cadObject != null)
                                                                    {
                                                                        this.cadObject.ToolingExceptions.Add(ex);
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

        /// <summary>
        /// Get the extruded area solid a geometry is based on.
        /// </summary>
        protected ExtrudedAreaSolid GetProfileDefExtrusion(GeometricRepresentationItem geometry)
        {
            ExtrudedAreaSolid result = null;

            if (geometry != null)
            {
                if (result == null && geometry is BooleanResult)
                {
                    // Follows the chain of first operands down through nested boolean results. For
                    // example, with Boolean(Boolean(Extrusion, A), B), the first pass descends
                    // into the inner boolean, and the second pass finds the extrusion and stops.
                    bool cont = true;

                    while (cont == true)
                    {
                        // The walk stops at any level where either operand is null. A boolean
                        // result missing its second operand therefore yields no extrusion, even
                        // when its first operand is one.
                        if (((BooleanResult)geometry).FirstOperand != null)
                        {
                            if (((BooleanResult)geometry).SecondOperand != null)
                            {
                                if (((BooleanResult)geometry).FirstOperand is ExtrudedAreaSolid)
                                {
                                    result = (ExtrudedAreaSolid)((BooleanResult)geometry).FirstOperand;
                                    cont = false;
                                }
                                else if (((BooleanResult)geometry).FirstOperand is BooleanResult)
                                {
                                    // Reassigning geometry moves the walk one level down; the loop
                                    // ends only when an extrusion is found or the chain stops.
                                    geometry = (BooleanResult)((BooleanResult)geometry).FirstOperand;
                                }

                                else
                                {
                                    // A first operand that is neither an extrusion nor another
                                    // boolean result, such as a CSG primitive, ends the search
                                    // with no result.
                                    cont = false;
                                }
                            }
                            else
                            {
                                cont = false;
                            }
                        }
                        else
                        {
                            cont = false;
                        }
                    }
                }

                // This check is reached for non-boolean input, and also after an unsuccessful
                // walk, when geometry holds the deepest boolean result it reached. An extrusion is
                // returned only when geometry is both a SolidModel and an ExtrudedAreaSolid.
                if (result == null && geometry is SolidModel)
                {
                    if (result == null && geometry is ExtrudedAreaSolid)
                    {
                        result = (ExtrudedAreaSolid)geometry;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Create solid.
        /// </summary>
        protected Entity CreateSolid(ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.GeometricRepresentationItem geometry)
        {
            if (geometry != null)
            {
                // The entity == null guards make the first converter that returns an entity win.
                // Later type checks run only when every earlier matching converter returned null.
                Entity entity = null;

                if (entity == null && geometry is BooleanResult)
                {
                    // The cast directs the call to the CreateSolid or CreatePlane overload
                    // declared for that specific type.
                    entity = CreateSolid((BooleanResult)geometry);
                }

                if (entity == null && geometry is SolidModel)
                {
                    if (entity == null && geometry is CsgSolid)
                    {
                        entity = CreateSolid((CsgSolid)geometry);
                    }

                    if (entity == null && geometry is FacetedBrep)
                    {
                        entity = CreateSolid((FacetedBrep)geometry);
                    }

                    if (entity == null && geometry is ExtrudedAreaSolid)
                    {
                        entity = CreateSolid((ExtrudedAreaSolid)geometry);
                    }
                }

                if (entity == null && geometry is HalfSpaceSolid)
                {
                    // A half-space solid is returned as a plane entity from CreatePlane rather
                    // than as a closed solid.
                    entity = CreatePlane((HalfSpaceSolid)geometry);
                }

                if (entity == null && geometry is CsgPrimitive3D)
                {
                    entity = CreateSolid((CsgPrimitive3D)geometry);
                }

                return entity;
            }

            // Null geometry gives null, the same result as a geometry whose type matches no
            // converter.
            return null;
        }

        /// <summary>
        /// Returns null when the swept area, its profile face, the outline or the outline's curves
        /// are missing, or when the depth is not positive. Otherwise the first solid built from the
        /// extruded profile is returned, transformed by the geometry's solid matrix.
        /// </summary>
        protected Solid CreateSolid(ExtrudedAreaSolid geometry)
        {
            if (geometry != null)
            {
                if (geometry.SweptArea != null)
                {
                    // The swept area is resolved to a Face3D whose outline curves define the
                    // cross-section to extrude.
                    Face3D profileDef = this.GetProfileDef(geometry.SweptArea);
                    if (profileDef != null)
                    {
                        if (profileDef.Outline != null)
                        {
                            if (profileDef.Outline.Curves != null)
                            {
                                if (profileDef.Outline.Curves.Count > 0)
                                {
                                    double depth = geometry.Depth;

                                    // When the item gives no direction, the extrusion runs along
                                    // +Z in the profile's frame.
                                    var extrudedDirection = Vector3D.AxisZ;
                                    if (geometry.ExtrudedDirection != null)
                                    {
                                        extrudedDirection = this.GetDirection(geometry.ExtrudedDirection);
                                    }

                                    // The unit direction is scaled to the full extrusion vector.
                                    // For example, direction (0, 0, 1) with depth 250 becomes (0,
                                    // 0, 250).
                                    extrudedDirection = extrudedDirection * depth;

                                    // Written as !(depth > 0) so that NaN, zero and negative
                                    // depths all return null before any extrusion is built.
                                    if (!(depth > 0d))
                                    {
                                        return null;
                                    }

                                    // ExtrudedSolid can return several solids; only the first is
                                    // used below, and any others are discarded.
                                    List<devDept.Eyeshot.Entities.Solid> solids = new Jalvavel.Graphics.Solids.ExtrudedSolid(profileDef, extrudedDirection).GetSolids3D(0.1, null);
                                    // The solid matrix places the extruded solid, which is built
                                    // in the profile's frame, into the geometry's position.
                                    ValvoNia.Cad.Geometry.Array.Matrix solidsMatrix = this.GetSolidMatrix(geometry, true);

                                    if (solids != null)
                                    {
                                        if (solids.Count > 0)
                                        {
                                            Solid entity = solids[0];

                                            if (solidsMatrix != null)
                                            {
                                                // The transform is skipped when the matrix compares
                                                // equal to the 4x4 identity, because applying it
                                                // would leave the solid unchanged.
                                                if (solidsMatrix != ValvoNia.Cad.Geometry.Array.Matrix.Identity(4))
                                                {
                                                    entity.TransformBy(new devDept.Geometry.Transformation(solidsMatrix.ToArray()));
                                                }
                                            }

                                            return entity;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null is returned for every failed precondition, so callers such as the CreateSolid
            // dispatcher treat it as "no entity" and try their next type.
            return null;
        }

        protected Solid CreateSolid(FacetedBrep geometry)
        {
            return null;
        }

        #endregion Protected Methods
    }
}
