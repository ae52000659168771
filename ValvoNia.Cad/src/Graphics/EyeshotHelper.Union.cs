/*
 * Converts the application's graphics entities into Eyeshot solids and meshes, merges overlapping
 * Breps, and removes scale from transformations. ToBrep builds a Brep from an extruded profile or
 * a parametric primitive, and ToMesh tessellates a Brep entity into a mesh entity. Neither
 * converter returns its result: each writes either the built entity or a GraphicsError into the
 * target it is given. Both share a guard order: a target that already has an error is left as it
 * is, while a target that already holds an entity, or a missing or failed source, gets an
 * InvalidGraphics error. Union works on plain Brep lists and hands back the input bodies if any
 * exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eyeshot = devDept.Eyeshot;
using EyeshotPlacement = devDept.Geometry.Transformation;
using Brep = devDept.Eyeshot.Entities.Brep;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Solid = devDept.Eyeshot.Entities.Solid;
using Vector3D = devDept.Geometry.Vector3D;
using Point3D = devDept.Geometry.Point3D;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        #region Brep
        /// <summary>
        /// Merges greedily. It takes the first remaining body, then scans the rest; whenever the
        /// two intersect and their union is a single body, that body replaces the current one and
        /// the scan restarts, because the grown body may now touch bodies it skipped. Example: A
        /// touches C, C touches B, A misses B: A–B is skipped, A–C gives AC, the restart then gives
        /// ABC, so one body is returned.
        /// </summary>
        public static List<Brep> Union(List<Brep> brepList)
        {
            var result = new List<Brep>();
            try
            {

                // Working on a copy keeps the removals below from changing the caller's list,
                // which the catch block falls back to.
                List<Brep> disjointList = brepList.ToList(); // create a copy of the list
                List<Brep> newUnionList = new List<Brep>();
                for (int i = 0; i < disjointList.Count; i += 1)
                {
                    Brep currentBrep = disjointList[i];
                    // Removing the current body and stepping i back means the loop's i++ returns i
                    // to 0, so the outer loop always takes index 0 until the copy is empty.
                    disjointList.RemoveAt(i);
                    i -= 1;
                    for (int j = 0; j < disjointList.Count; j += 1)
                    {
                        Brep otherBrep = disjointList[j];

                        bool intersect = Brep.Intersect(currentBrep, otherBrep, out _);
                        if (!intersect)
                            continue;

                        Brep[] unionResult = Brep.Union(currentBrep, otherBrep);
                        if (unionResult is null)
                            continue;

                        // A union that splits into several pieces is ignored, and otherBrep stays
                        // in the list to be picked up later as its own group.
                        if (unionResult.Length == 1)
                        {
                            currentBrep = unionResult[0];
                            disjointList.RemoveAt(j);
                            j = -1; // in c# it's going to perform j++ after
                        }

                    }
                    newUnionList.Add(currentBrep);
                }

                result.AddRange(newUnionList);
            }
            catch
            {
                // Partial merges are thrown away so the caller gets the original, unmerged bodies
                // rather than an incomplete list.
                result.Clear();
                result.AddRange(brepList);
            }


            return result;
        }
        #endregion

        #region Eyeshot Geometry

        /// <summary>
        /// Works in place on the upper-left 3x3 part of the matrix, treating each column as an axis
        /// vector and dividing it by its scale factor when that factor differs from 1 by more than
        /// tol. Example: column X (2,0,0) with ScaleFactorX 2 becomes (1,0,0). The translation
        /// column is not touched, and a null transformation does nothing.
        /// </summary>
        public static void Unscale(this EyeshotPlacement transformation, double tol)
        {
            if (transformation != null)
            {
                if (Math.Abs(1.0 - transformation.ScaleFactorX) > tol)
                {
                    var unscaledX = new Vector3D(transformation.Matrix[0, 0], transformation.Matrix[1, 0], transformation.Matrix[2, 0]);
                    unscaledX = unscaledX / transformation.ScaleFactorX;
                    transformation.Matrix[0, 0] = unscaledX.X;
                    transformation.Matrix[1, 0] = unscaledX.Y;
                    transformation.Matrix[2, 0] = unscaledX.Z;
                }
                if (Math.Abs(1.0 - transformation.ScaleFactorY) > tol)
                {
                    var unscaledY = new Vector3D(transformation.Matrix[0, 1], transformation.Matrix[1, 1], transformation.Matrix[2, 1]);
                    unscaledY = unscaledY / transformation.ScaleFactorY;
                    transformation.Matrix[0, 1] = unscaledY.X;
                    transformation.Matrix[1, 1] = unscaledY.Y;
                    transformation.Matrix[2, 1] = unscaledY.Z;
                }
                if (Math.Abs(1.0 - transformation.ScaleFactorZ) > tol)
                {
                    var unscaledZ = new Vector3D(transformation.Matrix[0, 2], transformation.Matrix[1, 2], transformation.Matrix[2, 2]);
                    unscaledZ = unscaledZ / transformation.ScaleFactorZ;
                    transformation.Matrix[0, 2] = unscaledZ.X;
                    transformation.Matrix[1, 2] = unscaledZ.Y;
                    transformation.Matrix[2, 2] = unscaledZ.Z;
                }
            }
        }


        #endregion


        #region Mesh
        public static void ToMesh(this BRepEntity brepEntity, MeshEntity meshEntity, bool optimize = true)
        {
            try
            {
                // Returning without writing keeps an error that is already on the target.
                if (meshEntity == null || meshEntity.HasError)
                    return;
                // A target that already holds a mesh is treated as a misuse rather than
                // overwritten.
                if (meshEntity.HasEntity || brepEntity == null || brepEntity.HasError)
                { meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ""); return; }
                Mesh mesh = null;


                var brep = brepEntity.Entity;
                if (!brepEntity.HasEntity || brepEntity.HasError)
                { meshEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ""); return; }
                if (!brep.IsValid())
                {
                    meshEntity.Error = new GraphicsError(ObjectErrorType.ModellingError, "");
                    return;
                }

                // Regenerating with the configured graphic tolerance first means the conversion
                // below works from geometry at that tolerance.
                brep.Regen(new Eyeshot.RegenParams(LocalSettings.GraphicOptions.Tolerance, null));
                mesh = brep.ConvertToMesh(0.0, 0.0, (Mesh.natureType)5, optimize);

                if (mesh == null)
                {
                    meshEntity.Error = new GraphicsError(ObjectErrorType.ModellingError, "");
                    return;
                }

                // Copying EntityData lets the mesh keep whatever data the source Brep carried.
                if (brep.EntityData != null)
                    mesh.EntityData = brep.EntityData;

                meshEntity.Entity = mesh;
            }
            catch (Exception ex)
            {
                // Any exception becomes a ModellingError whose message holds the exception's type
                // name and message.
                meshEntity.Error = new GraphicsError(ObjectErrorType.ModellingError, ex.GetType() + ": " + ex.Message);
            }
        }
        #endregion

        #region Brep
        public static void ToBrep(this ExtrudedEntity extrudedEntity, BRepEntity brepEntity)
        {
            try
            {
                if (brepEntity == null || brepEntity.HasError)
                    return;
                if (brepEntity.HasEntity || extrudedEntity == null || extrudedEntity.HasError)
                { brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ""); return; }
                Brep brep = null;


                var path = extrudedEntity.Geometry;
                if (path == null || !extrudedEntity.HasGeometry || extrudedEntity.HasError)
                {
                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                    return;
                }

                // A zero extrusion vector or a face whose outline has no curves cannot produce a
                // solid, so it is reported as bad geometry rather than bad graphics.
                if (path.Extrusion == null || path.Extrusion.IsZero || path.Face == null || path.Face?.Outline?.Curves?.Count == 0)
                {
                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    return;
                }

                var region = ToRegion(path.Face);
                var vec = ToVector3D(path.Extrusion);
                if (region == null || vec == null)
                    return;



                // The face region is swept along the extrusion vector, so its length and direction
                // set the solid's depth and direction.
                brep = region.ExtrudeAsBrep(vec, 0.0, 0.0);

                if (brep == null)
                {
                    brepEntity.Error = new GraphicsError(ObjectErrorType.ModellingError, "");
                    return;
                }


                // GraphicsMetadata is merged into the Brep through UpdateMetadata, while any other
                // object is stored as the Brep's EntityData directly.
                if (path.ObjectData != null)
                {
                    if (path.ObjectData is GraphicsMetadata)
                        brep.UpdateMetadata(path.ObjectData as GraphicsMetadata);
                    else
                        brep.EntityData = path.ObjectData;
                }



                brepEntity.Entity = brep;

            }
            catch (Exception ex)
            {
                brepEntity.Error = new GraphicsError(ObjectErrorType.ModellingError, ex.GetType() + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the primitive at the origin along +Z, rotates +Z onto the solid's Direction,
        /// moves it to Location and then shifts it 0.01 back along the axis. A primitive type with
        /// no case leaves brep null and ends in a ModellingError. If an `as` cast does not match,
        /// the NullReferenceException it causes is caught and reported the same way.
        /// </summary>
        public static void ToBrep(this PrimitiveEntity primitiveEntity, BRepEntity brepEntity)
        {
            try
            {
                if (brepEntity == null || brepEntity.HasError)
                    return;
                if (brepEntity.HasEntity || primitiveEntity == null || primitiveEntity.HasError)
                { brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ""); return; }
                Brep brep = null;


                var solid = primitiveEntity.Geometry;
                if (solid == null || !primitiveEntity.HasGeometry || primitiveEntity.HasError)
                {
                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                    return;
                }

                switch (solid.Primitive)
                {


                    case PrimitiveType.Box:
                        var boxSolid = solid as BoxSolid;
                        brep = Brep.CreateBox(boxSolid.Width, boxSolid.Depth, boxSolid.Height);
                        break;
                    case PrimitiveType.Sphere:
                        var sphereSolid = solid as SphereSolid;
                        brep = Brep.CreateSphere(sphereSolid.Radius);
                        break;
                    case PrimitiveType.Cylinder:
                        var cylinderSolid = solid as CylinderSolid;
                        brep = Brep.CreateCylinder(cylinderSolid.Radius, cylinderSolid.Height);
                        break;



                    case PrimitiveType.Cone:
                        var coneSolid = solid as ConeSolid;
                        // The 0.0001 threshold picks the shape. TopRadius 0 with BaseInnerRadius 0
                        // gives a full cone, and TopRadius 5 with BaseInnerRadius 0 gives a
                        // truncated one. Any inner radius at or above the threshold, or a
                        // TopRadius of exactly 0.0001, falls through to the holed form.
                        if (coneSolid.TopRadius < 0.0001 && coneSolid.BaseInnerRadius < 0.0001) // Full
                            brep = Brep.CreateCone(coneSolid.BaseRadius, coneSolid.Height);
                        else if (coneSolid.TopRadius > 0.0001 && coneSolid.BaseInnerRadius < 0.0001) // Truncated
                            brep = Brep.CreateCone(coneSolid.BaseRadius, coneSolid.TopRadius, coneSolid.Height);
                        else // Holed
                            brep = Brep.CreateCone(coneSolid.BaseRadius, coneSolid.BaseInnerRadius, coneSolid.TopRadius, coneSolid.TopInnerRadius, coneSolid.Height, coneSolid.Distance);
                        break;



                    case PrimitiveType.Torus:
                        var torusSolid = solid as TorusSolid;
                        brep = Brep.CreateTorus(torusSolid.MajorRadius, torusSolid.MinorRadius);
                        break;


                    case PrimitiveType.Spring:
                        var springSolid = solid as SpringSolid;

                        // Example: Height 50, WireRadius 2 and Pitch 5 give (50 - 4 - 0.1) / 5 =
                        // 9.18, which is passed after Pitch to CreateSpring.
                        double pitch = (springSolid.Height - 2 * springSolid.WireRadius - 0.1) / springSolid.Pitch;
                        // A height below the wire diameter would make the value negative, so it is
                        // set to 0.
                        if (springSolid.Height < 2 * springSolid.WireRadius)
                            pitch = 0;

                        Solid spring = null;
                        try
                        {
                            // If this call throws IndexOutOfRangeException, it is retried with
                            // both integer arguments ten times larger.
                            spring = Solid.CreateSpring(springSolid.Radius, springSolid.WireRadius, 12, 16, springSolid.Pitch, pitch, false);
                        }
                        catch (IndexOutOfRangeException)
                        {
                            spring = Solid.CreateSpring(springSolid.Radius, springSolid.WireRadius, 120, 160, springSolid.Pitch, pitch, false);
                        }

                        // The thrown exception is caught by the outer handler and reported as a
                        // ModellingError whose message ends in ": Spring".
                        if (spring == null)
                            throw new ArgumentException("Spring");

                        brep = spring.ToBrep();

                        break;
                }

                if (brep == null)
                {
                    brepEntity.Error = new GraphicsError(ObjectErrorType.ModellingError, "");
                    return;
                }


                // The angle between +Z and the direction is applied about their cross product.
                // Example: Direction (1,0,0) gives the cross product (0,1,0) and an angle of a
                // right angle.
                Vector3D axis = ToVector3D(solid.Direction);
                axis.Normalize();
                double angle = devDept.Geometry.Vector3D.AngleBetween(Vector3D.AxisZ, axis);


                Vector3D axis2 = Vector3D.Cross(Vector3D.AxisZ, axis);
                // A zero cross product means the direction is parallel to Z. Pointing up needs no
                // rotation, and pointing down, as with (0,0,-3), flips the body by the angle about
                // Y.
                if (axis2.Length == 0)
                {
                    if (axis.Z < 0)
                        brep.Rotate(angle, Vector3D.AxisY);
                }
                else
                {
                    brep.Rotate(angle, axis2);
                }


                Point3D location = ToPoint3D(solid.Location);

                // The translation comes after the rotation because the rotations turn about the
                // origin, which would otherwise move the body away from Location.
                brep.Translate(location.X, location.Y, location.Z);

                brep.Translate(axis * -0.01);

                if (solid.ObjectData != null)
                {
                    if (solid.ObjectData is GraphicsMetadata)
                        brep.UpdateMetadata(solid.ObjectData as GraphicsMetadata);
                    else
                        brep.EntityData = solid.ObjectData;
                }

                brepEntity.Entity = brep;
            }
            catch (Exception ex)
            {
                brepEntity.Error = new GraphicsError(ObjectErrorType.ModellingError, ex.GetType() + ": " + ex.Message);
            }
        }
        #endregion
    }

}
