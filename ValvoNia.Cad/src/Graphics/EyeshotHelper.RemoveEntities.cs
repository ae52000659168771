/*
 * Builds and edits Eyeshot Brep solids held in BRepEntity wrappers. ToBrep turns a swept entity
 * into a Brep: it places the face region at the start of the rail, facing along it, then sweeps it
 * along the rail. RemoveEntities subtracts other breps from a clone of a base brep and collects
 * leftover pieces and items it could not remove. CutBy is the half-plane counterpart, and its
 * timeout path matches RemoveEntities. Failures are stored as a GraphicsError on the wrapper
 * instead of being thrown. With a positive timeout in seconds, both edits run through
 * RunOnWorkCopy, which copies the results back only if the run finishes in time.
 */
namespace ValvoNia.Cad.Graphics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Graphics.Entities;
    using ValvoNia.Cad.Graphics.Model;

    public static partial class EyeshotHelper
    {
        /// <summary>
        /// Fills brepEntity in place and returns nothing. Checks run in order: a missing or failed
        /// target is left alone; a target that already has an entity, or a missing or failed
        /// source, gets InvalidGraphics; missing rail, face outline or plane gets InvalidGeometry.
        /// </summary>
        public static void ToBrep(SweptEntity sweptEntity, BRepEntity brepEntity)
        {
            devDept.Eyeshot.Entities.Brep brep = null;
            try
            {
                if (brepEntity == null || brepEntity.HasError)
                    return;

                if (brepEntity.HasEntity == true || sweptEntity == null || sweptEntity.HasError)
                {
                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                    return;
                }

                var surface = sweptEntity.Geometry;
                if (surface == null || sweptEntity.HasGeometry == false || sweptEntity.HasError)
                {
                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                    return;
                }

                if (surface.Rail == null || surface.Rail.Curves?.Count == 0
                    || surface.Face == null || surface.Face.Outline?.Curves?.Count == 0 
                    || surface.Plane == null)
                {
                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    return;
                }

                // The face becomes an Eyeshot region and the rail a composite curve. The curve's
                // start point and start tangent set where the sweep begins and which way it runs.
                var region = ToRegion(surface.Face);
                var curve = ToCompositeCurve(surface.Rail);
                if (region == null || curve == null || curve.StartTangent == null)
                {
                    // Returns with an error recorded on brepEntity.
                    brepEntity.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                    return;
                }

                devDept.Geometry.Vector3D normal1 = ToVector3D(surface.Face.Normal);
                // refX is a reference direction across the face normal. For normal1 = Z, X × Z =
                // -Y. When normal1 is parallel to X the cross product is near zero, so Z is used
                // instead.
                devDept.Geometry.Vector3D refX = devDept.Geometry.Vector3D.Cross(devDept.Geometry.Vector3D.AxisX, normal1);
                if (refX.Length < 0.0001)
                    refX = devDept.Geometry.Vector3D.AxisZ;

                devDept.Geometry.Vector3D normal2 = ToVector3D(surface.Plane.Normal);
                // This is the axis that turns the face normal onto the rail's start tangent. It is
                // normalized for Region.Rotate, and when the two are parallel the cross product
                // vanishes and Z is used.
                devDept.Geometry.Vector3D rotationAxis = devDept.Geometry.Vector3D.Cross(normal1, curve.StartTangent);
                if (rotationAxis.Length > 0.0001)
                    rotationAxis.Normalize();
                else
                    rotationAxis = devDept.Geometry.Vector3D.AxisZ;

                devDept.Geometry.Plane plane = null;
                region.ContourList[0].IsPlanar(0.1, out plane);

                double distanceToPlane = 0;

                // The first branch maps the region into a frame built from the rail and the plane.
                // The else branch only rotates the face normal onto the start tangent.
                if ((normal2 != refX && normal1 != devDept.Geometry.Vector3D.AxisX
                        && !devDept.Geometry.Vector3D.AreCoincident(refX, normal2) && !devDept.Geometry.Vector3D.AreOpposite(refX, normal2))
                    || (devDept.Geometry.Vector3D.AreOpposite(normal2, devDept.Geometry.Vector3D.AxisZ) && normal1 != devDept.Geometry.Vector3D.AxisX))
                {
                    var faceNormal = (devDept.Geometry.Vector3D)normal1.Clone();
                    var faceAxis = devDept.Geometry.Vector3D.Cross(faceNormal, refX);
                    faceAxis.Normalize();

                    var tangent = (devDept.Geometry.Vector3D)curve.StartTangent.Clone();
                    var planeNormal = (devDept.Geometry.Vector3D)normal2.Clone();
                    var side = devDept.Geometry.Vector3D.Cross(tangent, planeNormal);
                    side.Normalize();

                    // The frame's axes are side, the start tangent and the plane normal. The face
                    // axis and face normal are mapped too, so the check below can see where the
                    // face ended up.
                    var transformation = new devDept.Geometry.Transformation(devDept.Geometry.Point3D.Origin, side, tangent, planeNormal);
                    faceAxis.TransformBy(transformation);
                    faceNormal.TransformBy(transformation);

                    // When the mapped face normal lands on the side axis, a quarter turn about the
                    // plane normal is added to the transformation before it is applied.
                    if (faceAxis != side && faceNormal == side)
                        transformation = new devDept.Geometry.Rotation(-Math.PI / 2, planeNormal) * transformation;

                    region.TransformBy(transformation);
                }
                else
                {
                    // AngleBetween gives 0 to π. At 0 the normal already points along the tangent
                    // and nothing is rotated.
                    double angle = devDept.Geometry.Vector3D.AngleBetween(normal1, curve.StartTangent);
                    if (angle != 0 && rotationAxis != null)
                    {
                        // At angle π the normal and tangent are antiparallel, so their cross
                        // product gives no usable axis. For example, normal1 = Z and tangent = -Z
                        // take the second path: the region turns π about X × Z = -Y, which flips Z
                        // to -Z.
                        if (rotationAxis.Length > 0.0001 && Math.Abs(angle - Math.PI) >= 0.0001)
                            region.Rotate(angle, rotationAxis);
                        else if (Math.Abs(angle - Math.PI) < 0.0001)
                        {
                            rotationAxis = devDept.Geometry.Vector3D.Cross(devDept.Geometry.Vector3D.AxisX, normal1);
                            if (rotationAxis.Length > 0.0001)
                                region.Rotate(angle, rotationAxis);
                            else
                                region.Rotate(angle, devDept.Geometry.Vector3D.AxisZ);
                        }
                    }
                }

                // The rotations above act about the origin, so the region is moved to the rail's
                // start point only after it has been oriented.
                region.Translate(new devDept.Geometry.Vector3D(curve.StartPoint.ToArray()));

                // The contour's plane is found again after the move. The region is then shifted
                // along that plane's Z axis by the start point's distance to it. The shift is
                // skipped at zero distance, and also when the distance is above 0.01 and the start
                // tangent is the X axis.
                region.ContourList[0].IsPlanar(0.1, out plane);
                distanceToPlane = curve.StartPoint.DistanceTo(plane);

                if (distanceToPlane != 0
                    && (!(Math.Abs(distanceToPlane) > 0.01) || curve.StartTangent != devDept.Geometry.Vector3D.AxisX))
                {
                    region.Translate(plane.AxisZ * distanceToPlane);
                }

                // The sweep uses tolerance 0.1 and the Bishop method, a rotation-minimizing frame
                // along the rail.
                brep = region.SweepAsBrep(curve, 0.1, devDept.Eyeshot.Entities.sweepMethodType.Bishop);

                if (brep != null)
                {
                    // GraphicsMetadata goes through UpdateMetadata. Any other object is stored as
                    // the brep's EntityData unchanged.
                    if (surface.ObjectData != null)
                    {
                        if (surface.ObjectData is GraphicsMetadata o)
                            UpdateMetadata(brep, o);
                        else
                            brep.EntityData = surface.ObjectData;
                    }

                    brepEntity.Entity = brep;
                }
                else
                    brepEntity.Error = new GraphicsError(ObjectErrorType.ModellingError, "");
            }
            catch (Exception ex)
            {
                // Any exception, including one from Eyeshot, ends up as NotHandled with its type
                // and message, so callers must check brepEntity.Error and not rely on an
                // exception.
                brepEntity.Error = new GraphicsError(ObjectErrorType.NotHandled, $"{ex.GetType()}:: {ex.Message}");
            }
        }

        /// <param name="timeout">In Seconds</param>
        public static BRepEntity RemoveEntities(BRepEntity baseEntity, IEnumerable<IBRepEntity> otherEntities, int timeout = 0)
        {
            try
            {
                if (baseEntity == null || baseEntity.HasError == true || otherEntities?.Count() == 0)
                    return baseEntity;

                // A timeout of zero or less runs the removal directly and returns its result. A
                // positive timeout runs it on a work copy and returns baseEntity after
                // RunOnWorkCopy has copied back the copy's error and entity.
                if (timeout > 0)
                {
                    RunOnWorkCopy(baseEntity, work => RemoveEntities(work, otherEntities), timeout);
                }
                else
                    return RemoveEntities(baseEntity, otherEntities);
            }
            catch (TaskCanceledException ex)
            {
                // A timeout arrives as the TaskCanceledException thrown by RunOnWorkCopy. It is
                // recorded like any other failure.
                baseEntity.Error = new GraphicsError(ObjectErrorType.NotHandled, $"{ex.GetType()}:: {ex.Message}");
            }
            catch (Exception ex)
            {
                baseEntity.Error = new GraphicsError(ObjectErrorType.NotHandled, $"{ex.GetType()}:: {ex.Message}");
            }

            return baseEntity;
        }

        /// <summary>
        /// Runs the full removal and discards the leftover and unremoved lists.
        /// </summary>
        public static BRepEntity RemoveEntities(BRepEntity baseEntity, IEnumerable<IBRepEntity> otherEntities)
        {
            List<BRepEntity> _ = null;
            List<BRepEntity> __ = null;

            return RemoveEntities(baseEntity, otherEntities, out __, out _);
        }

        /// <summary>
        /// Each other entity is removed in turn from a clone of the base brep. The out lists stay
        /// null until something is added to them. The clone is written back to baseEntity only
        /// after the loop completes, so an exception outside the per-item try keeps the old entity
        /// and records an error.
        /// </summary>
        public static BRepEntity RemoveEntities(BRepEntity baseEntity, IEnumerable<IBRepEntity> otherEntities, out List<BRepEntity> leftOvers, out List<BRepEntity> unremovedItems)
        {
            leftOvers = null;
            unremovedItems = null;

            try
            {
                if (baseEntity == null || baseEntity.HasError == true)
                {
                    return baseEntity;
                }

                var baseBrep = (devDept.Eyeshot.Entities.Brep)baseEntity.Entity.Clone();
                foreach (var oe in otherEntities)
                {
                    // Items that are not BRepEntity fail this cast outside the inner try, so the
                    // outer catch ends the whole loop.
                    var otherEntity = (BRepEntity)oe;
                    try
                    {
                        if (otherEntity.HasEntity == false || otherEntity.HasError == true)
                            continue;

                        devDept.Eyeshot.Entities.Brep[] results = null;
                        // Each extra brep that a successful Remove returns is wrapped in a copy of
                        // baseEntity and added to leftovers. The item then counts as removed.
                        if (baseBrep.Remove(new List<devDept.Eyeshot.Entities.Brep>() { otherEntity.Entity }, out results))
                        {
                            if (results != null && results.Length > 0)
                            {
                                if (leftOvers == null)
                                    leftOvers = new List<BRepEntity>();

                                foreach (var r in results.ToList())
                                {
                                    var o = new BRepEntity(baseEntity)
                                    {
                                        Entity = r
                                    };
                                    leftOvers.Add(o);
                                }
                            }

                            continue;
                        }

                        // When the base brep rejects the removal, each existing leftover is tried
                        // instead. Every leftover that accepts it is repaired with FixTopology and
                        // Rebuild, and its extra pieces join leftovers.
                        var succeeded = false;
                        if (leftOvers?.Count > 0)
                        {
                            try
                            {
                                // The loop walks a snapshot, so pieces added during this pass are
                                // not tried for the same item.
                                foreach (var l in leftOvers.ToList())
                                {
                                    if (l.HasEntity == false || l.HasError == true)
                                        continue;

                                    var e = l.Entity;
                                    if (e.Remove(new List<devDept.Eyeshot.Entities.Brep>() { otherEntity.Entity }, out results))
                                    {
                                        succeeded = true;

                                        e.FixTopology();
                                        e.Rebuild(0, false);

                                        if (results != null && results.Length > 0)
                                        {
                                            if (leftOvers == null)
                                                leftOvers = new List<BRepEntity>();

                                            foreach (var r in results.ToList())
                                            {
                                                var o = new BRepEntity(baseEntity)
                                                {
                                                    Entity = r
                                                };
                                                leftOvers.Add(o);
                                            }
                                        }
                                    }
                                }
                            }
                            catch { }
                        }

                        // An item that no brep accepted is reported back through unremovedItems.
                        if (succeeded == false)
                        {
                            if (unremovedItems == null)
                                unremovedItems = new List<BRepEntity>();

                            unremovedItems.Add(otherEntity);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one item records an error on baseEntity and marks that item
                        // unremoved, but the loop goes on with the rest.
                        baseEntity.Error = new GraphicsError(ObjectErrorType.NotHandled, $"{ex.GetType()}:: {ex.Message}");
                        if (unremovedItems == null)
                            unremovedItems = new List<BRepEntity>();

                        unremovedItems.Add(otherEntity);
                    }
                }

                baseEntity.Entity = baseBrep;
                // Geometry is cleared because it described the brep before the removals.
                baseEntity.Geometry = null;
                return baseEntity;
            }
            catch (Exception ex)
            {
                baseEntity.Error = new GraphicsError(ObjectErrorType.NotHandled, $"{ex.GetType()}:: {ex.Message}");
            }

            return baseEntity;
        }

        /// <summary>
        /// Runs the operation on the thread pool on a copy of the base entity, so that a run that
        /// outlasts the timeout in seconds (TaskCanceledException) leaves the base entity alone.
        /// Otherwise the copy's error and entity go to the base entity.
        /// </summary>
        private static void RunOnWorkCopy(BRepEntity baseEntity, Func<BRepEntity, BRepEntity> operation, int timeout)
        {
            // The copy starts with the same brep reference. Both operations clone that brep before
            // editing it and then assign the result to the copy's Entity.
            var work = new BRepEntity(baseEntity) { Entity = baseEntity.Entity };
            var task = Task.Run(() => operation(work));
            // If the operation throws, Task.Wait throws an AggregateException, which the public
            // callers record as NotHandled.
            if (task.Wait(TimeSpan.FromSeconds(timeout)) == false)
                throw new TaskCanceledException();
            if (work.HasError)
                baseEntity.Error = work.Error;
            // Entity and Geometry are replaced only when the operation has put a different brep on
            // the copy.
            if (work.Entity != baseEntity.Entity)
            {
                baseEntity.Entity = work.Entity;
                baseEntity.Geometry = null;
            }
        }

        /// <param name="timeout">In Seconds</param>
        public static BRepEntity CutBy(BRepEntity baseEntity, List<HalfPlaneEntity> halfPlaneEntities, int timeout = 0)
        {
            try
            {
                if (baseEntity == null || baseEntity.HasError == true)
                {
                    return baseEntity;
                }

                // An empty half-plane list returns the base entity untouched. The timeout handling
                // below matches RemoveEntities.
                if (halfPlaneEntities?.Count == 0)
                    return baseEntity;

                if (timeout > 0)
                {
                    RunOnWorkCopy(baseEntity, work => CutBy(work, halfPlaneEntities), timeout);
                }
                else
                    return CutBy(baseEntity, halfPlaneEntities);

            }
            catch (Exception ex)
            {
                baseEntity.Error = new GraphicsError(ObjectErrorType.NotHandled, $"{ex.GetType()}:: {ex.Message}");
            }

            return baseEntity;
        }

        /// <summary>
        /// Runs the full cut and discards both out lists it returns.
        /// </summary>
        public static BRepEntity CutBy(BRepEntity baseEntity, List<HalfPlaneEntity> halfPlaneEntities)
        {
            List<HalfPlaneEntity> _ = null;
            List<BRepEntity> __ = null;

            return CutBy(baseEntity, halfPlaneEntities, out __, out _);
        }
    }
}
