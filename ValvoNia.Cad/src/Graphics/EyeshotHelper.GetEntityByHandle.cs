/*
 * Helpers that link the application's graphics objects with Eyeshot: finding workspace entities by
 * handle, cutting a B-rep entity with a set of half-planes, turning a Matrix into a
 * Transformation, and rendering 3D paths to a bitmap. CutBy cuts a clone of the entity's Brep and
 * writes that clone back after every half-plane has been tried. It reports extra pieces and failed
 * planes through out lists that stay null when empty. GetBitmap renders off-screen on its own STA
 * thread and passes the image through the system clipboard, so it blocks its caller and replaces
 * whatever the clipboard held.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        // The form ElnoRa.Graphics' assembly preview (169) calls: the workspace entities that carry the given handle.
        public static List<Entity> GetEntityByHandle(Guid handle, Workspace workspace) => workspace.Entities.Where(e => e.Handle == handle).ToList();

        /// <summary>
        /// Returns the same baseEntity instance, or null when given null, and records failures on
        /// its Error property instead of throwing.
        /// </summary>
        public static BRepEntity CutBy(BRepEntity baseEntity, List<HalfPlaneEntity> halfPlaneEntities,
            out List<BRepEntity> leftOvers, out List<HalfPlaneEntity> unremovedItems)
        {
            // Both out lists are created only when something is added, so callers must read null
            // as "none" for leftover pieces and for planes that could not be applied.
            leftOvers = null;
            unremovedItems = null;
            try
            {
                if (baseEntity == null || baseEntity.HasError)
                    return baseEntity;

                // The cut runs on a copy, so the entity keeps its current Brep if the outer catch
                // fires before the write-back below.
                Brep brep = ((Brep)baseEntity.Entity).Clone() as Brep;

                foreach (var halfPlane in halfPlaneEntities)
                {
                    // A failure on one half-plane is caught here so the remaining half-planes are
                    // still tried. The entity's Error then holds the message of the last such
                    // exception.
                    try
                    {
                        // hafplane nin dediği taraf kesilmeyecek, bunun için hafplane objesini 
                        if (halfPlane.Entity == null || halfPlane.HasError)
                            continue;
                        // The surface is cloned before it is moved so the half-plane's own entity
                        // is not shifted. The shift is along X only, by a value Utility.Sign
                        // computes from 0.001 and the X component of the plane normal.
                        PlanarSurface plane = halfPlane.Entity.Clone() as PlanarSurface;
                        plane.Translate(ValvoNia.Cad.Geometry.Utility.Sign(0.001, plane.Plane.AxisZ.X), 0, 0);

                        if (halfPlane.HasEntity && !halfPlane.HasError)
                        {
                            Brep[] cutBreps = null;
                            // Only a Success result leads to the repair, rebuild and face
                            // relabelling below. Every other result leaves the solid as it is and
                            // queues the half-plane in unremovedItems.
                            switch (brep.CutBy(plane.Plane, out cutBreps))
                            {
                                case booleanFailureType.Success:
                                    {
                                        // Topology is repaired and the Brep rebuilt before its
                                        // Faces are read, so the loop below works on the faces as
                                        // they are after the cut.
                                        brep.FixTopology();

                                        brep.Rebuild();
                                        var newFaces = brep.Faces;
                                        // style bilgisini yeni Face a aktar

                                        for (int i = 0; i < newFaces.Length; i++)
                                        {
                                            // Faces that already have FaceData are left alone, and
                                            // only faces without data take the cutting plane's
                                            // EntityData.
                                            var newFace = newFaces[i];

                                            // yeni face, halfplane in üstünde ise data sını arkadakinden al
                                            if (newFace.FaceData == null)
                                                newFace.FaceData = plane.EntityData;
                                        }

                                        if (cutBreps != null && cutBreps.Length > 0)
                                        {
                                            if (leftOvers == null)
                                                leftOvers = new List<BRepEntity>();

                                            foreach (var leftBrep in cutBreps.ToList())
                                            {
                                                // Each extra piece gets a new BRepEntity built from
                                                // baseEntity with the piece as its Entity, so
                                                // leftovers carry whatever that constructor takes
                                                // from the original.
                                                var brepEntity = new BRepEntity(baseEntity);
                                                brepEntity.Entity = leftBrep;
                                                leftOvers.Add(brepEntity);
                                            }
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        if (unremovedItems == null)
                                            unremovedItems = new List<HalfPlaneEntity>();

                                        unremovedItems.Add(halfPlane);
                                        break;
                                    }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        baseEntity.Error = new GraphicsError(ObjectErrorType.Error, exc.GetType().ToString() + " : " + exc.Message);

                        if (unremovedItems == null)
                            unremovedItems = new List<HalfPlaneEntity>();

                        unremovedItems.Add(halfPlane);
                    }
                }

                // The cut solid replaces the entity's Brep even when some half-planes failed, and
                // Geometry is reset to null alongside it.
                baseEntity.Entity = brep;
                baseEntity.Geometry = null;
            }
            catch (Exception exc)
            {
                // Reached for errors outside the per-plane loop, such as a null halfPlaneEntities
                // list or an Entity that is not a Brep. The entity's Brep is then left unchanged.
                baseEntity.Error = new GraphicsError(ObjectErrorType.Error, exc.GetType().ToString() + " : " + exc.Message);
                return baseEntity;
            }
            return baseEntity;
        }

        /// <summary>
        /// Throws for a null matrix, but when the Transformation cannot be built from the matrix's
        /// array it logs the exception and returns null.
        /// </summary>
        public static Transformation ToTransformation(Matrix matrix)
        {
            if (matrix == null)
                throw new ArgumentNullException("matris parametresi null değer olamaz");

            Transformation t = null;
            try
            {
                t = new Transformation(matrix.ToArray());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return t;
        }

        public static Bitmap GetBitmap(List<Path3D> pathList, Size size)
        {
            Bitmap bmp = null;

            // The System.Windows.Forms clipboard calls need a single-threaded apartment, so
            // rendering and clipboard reading run on a dedicated STA thread that the caller joins.
            Thread thread = new Thread(() =>
            {
                try
                {

                // Clearing first means an empty path list, or a render that puts nothing on the
                // clipboard, yields null and not an image left there earlier.
                System.Windows.Forms.Clipboard.Clear();

                if (pathList != null && pathList.Count > 0)
                {
                    // The Design is disposed after the raster copy, and the image survives because
                    // it sits on the clipboard.
                    using (Design d = Build3DEnvironment())
                    {

                        d.Viewports.Add(new Viewport());

                        d.ActiveViewport.CoordinateSystemIcon.Visible = false;
                        d.ActiveViewport.Grid.Visible = false;
                        d.ActiveViewport.OriginSymbol.Visible = false;
                        d.HiddenLines.EdgeThickness = 2;
                        d.ActiveViewport.DisplayMode = displayType.HiddenLines;

                        foreach (var path in pathList)
                        {
                            // Paths that ToCompositeCurve turns into null are skipped and do not
                            // fail the whole image.
                            CompositeCurve compositeCurve = EyeshotHelper.ToCompositeCurve(path);

                            if (compositeCurve != null)
                                d.Entities.Add(compositeCurve, System.Drawing.Color.Black);
                        }

                        // The top view looks down the Z axis, so the paths appear as their XY
                        // projection.
                        d.Viewports[0].SetView(viewType.Top, true, false);

                        d.CopyToClipboardRaster(size, true, true);
                    }
                }

                if (System.Windows.Forms.Clipboard.ContainsImage())
                {
                    System.Drawing.Image img = System.Windows.Forms.Clipboard.GetImage();

                    // The clipboard image is cast to Bitmap, and any exception in this thread,
                    // including a failed cast, ends in a null result.
                    bmp = (Bitmap)img;
                }
                }
                catch
                {
                    bmp = null;
                }
            });

            try
            {
                // Exceptions thrown inside the thread are caught there, so this catch only covers
                // starting and joining the thread.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
            catch
            {
                bmp = null;
            }

            return bmp;
        }
    }
}
