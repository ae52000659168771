/*
 * Adds default cutting contours to a part that lacks them for some faces of its profile, and
 * writes debug copies of the part's Cam3D data. AddMissingContours reads the first part profile
 * item and the first part's contour list. Where a face has none, it either copies the contours
 * from the opposite face or calls CreateContour to build a full-face rectangle. Copied contours
 * are also appended to the shared list, so later face checks treat those faces as covered.
 * UpdateCam3DHeader and WriteCam3DFile are separate public entry points that do not depend on the
 * contour logic.
 */
using devDept.Eyeshot.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Import;

namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {
        #region Private methods

        /// <summary>
        /// Does nothing when cam3D is null, when there is no part profile item, or when its length
        /// is not positive.
        /// </summary>
        private static void AddMissingContours(Cam3D.Cam3D cam3D)
        {
            if (cam3D != null)
            {
                var profileItem = cam3D.ProfileItems.PartProfileItems.FirstOrDefault();

                if (profileItem != null && profileItem.Length > 0)
                {
                    // The same list is read and extended below, so each face check sees the copies
                    // added by the earlier steps.
                    List<PartContour> contours = cam3D.ProjectStructure.Parts.First().GetToolings().Contours;

                    if (contours != null)
                    {
                        // For any profile type other than M, a missing front web is filled by
                        // mirroring the back web contours; type M goes straight to the rectangle
                        // steps.
                        if (profileItem.GetProfile().Type != SectionType.M)
                        {
                            if (contours.Where(e => e.Plane == PartPlane.FrontWeb).Count() == 0)
                            {
                                if (contours.Where(e => e.Plane == PartPlane.BackWeb).Count() > 0)
                                {
                                    // ToList takes a snapshot, because the loop adds to the list
                                    // it is filtering.
                                    foreach (PartContour contour in contours.Where(e => e.Plane == PartPlane.BackWeb).ToList())
                                    {
                                        var newContour = contour.Clone() as PartContour;

                                        // A half turn about an X-parallel axis through the path
                                        // midpoint flips the contour's Y and Z about that point,
                                        // so the copy faces the other way.
                                        newContour.TransformBy(new Geometry.Geometry3D.Rotation3D(Geometry.Geometry3D.Vector3D.AxisX, Math.PI, newContour.Path3D.MidPoint));

                                        // The copy is then shifted along Z by the web thickness,
                                        // onto the opposite web surface.
                                        newContour.TransformBy(new Geometry.Geometry3D.Translation3D(Geometry.Geometry3D.Vector3D.AxisZ * profileItem.GetProfile().GetWebThickness(false)));

                                        newContour.Plane = PartPlane.FrontWeb;

                                        cam3D.ProjectStructure.Parts.First().AddTooling(newContour);

                                        contours.Add(newContour);
                                    }
                                }
                            }
                        }

                        // Only L profiles get their top flange filled by copying the bottom flange
                        // contours; the copies are shifted along Y by the web thickness and are
                        // not rotated.
                        if (profileItem.GetProfile().Type == SectionType.L)
                        {
                            if (contours.Where(e => e.Plane == PartPlane.TopFlange).Count() == 0)
                            {
                                if (contours.Where(e => e.Plane == PartPlane.BottomFlange).Count() > 0)
                                {
                                    foreach (PartContour contour in contours.Where(e => e.Plane == PartPlane.BottomFlange).ToList())
                                    {
                                        var newContour = contour.Clone() as PartContour;

                                        newContour.TransformBy(new Geometry.Geometry3D.Translation3D(Geometry.Geometry3D.Vector3D.AxisY * profileItem.GetProfile().GetWebThickness(false)));

                                        newContour.Plane = PartPlane.TopFlange;

                                        cam3D.ProjectStructure.Parts.First().AddTooling(newContour);

                                        contours.Add(newContour);
                                    }
                                }
                            }
                        }

                        // From here on, any face the profile has that still has no contour gets a
                        // full-face rectangle. CreateContour does not add it to the local list,
                        // but each face is checked only once.
                        if (profileItem.GetProfile().HasFace(PartPlane.FrontWeb))
                        {
                            if (contours.Where(e => e.Plane == PartPlane.FrontWeb).Count() == 0)
                            {
                                CreateContour(PartPlane.FrontWeb, profileItem);
                            }
                        }

                        if (profileItem.GetProfile().HasFace(PartPlane.TopFlange))
                        {
                            if (contours.Where(e => e.Plane == PartPlane.TopFlange).Count() == 0)
                            {
                                CreateContour(PartPlane.TopFlange, profileItem);
                            }
                        }

                        if (profileItem.GetProfile().HasFace(PartPlane.BottomFlange))
                        {
                            if (contours.Where(e => e.Plane == PartPlane.BottomFlange).Count() == 0)
                            {
                                CreateContour(PartPlane.BottomFlange, profileItem);
                            }
                        }

                        // A rectangle for the back web is created only for M profiles; other types
                        // never get a generated back web contour.
                        if (profileItem.GetProfile().Type == SectionType.M)
                        {
                            if (profileItem.GetProfile().HasFace(PartPlane.BackWeb))
                            {
                                if (contours.Where(e => e.Plane == PartPlane.BackWeb).Count() == 0)
                                {
                                    CreateContour(PartPlane.BackWeb, profileItem);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a closed rectangular outline covering the whole face and adds it to the first
        /// part of the item's own Cam3D. Nothing happens when the item has no profile.
        /// </summary>
        private static void CreateContour(PartPlane partPlane, ProfileItem profileItem)
        {
            double width = 0;

            var profile = profileItem.GetProfile();

            if (profile != null)
            {
                var partContour = new PartContour();

                partContour.Origin = ToolingOrigin.Imported;
                partContour.Type = PartContourType.Outline;
                partContour.Plane = partPlane;

                // Sets the face width: the profile height for either web, and the top or bottom
                // width for a flange. Any other plane leaves width at 0, which gives a flat
                // rectangle.
                switch (partPlane)
                {
                    case PartPlane.FrontWeb:

                        width = profile.GetHeight();

                        break;

                    case PartPlane.BackWeb:

                        width = profile.GetHeight();

                        break;

                    case PartPlane.TopFlange:

                        width = profile.GetTopWidth();

                        break;

                    case PartPlane.BottomFlange:

                        width = profile.GetBottomWidth();

                        break;
                }

                var path3D = new Geometry.Geometry3D.Path3D();

                // Four segments go counter-clockwise from the origin. For example, length 1000 and
                // height 200 give corners (0,0), (1000,0), (1000,200) and (0,200), all at Z = 0.
                path3D.Curves.Add(new Geometry.Geometry3D.Segment3D(new Geometry.Geometry3D.Point3D(0, 0, 0), new Geometry.Geometry3D.Point3D(profileItem.Length, 0, 0)));
                path3D.Curves.Add(new Geometry.Geometry3D.Segment3D(new Geometry.Geometry3D.Point3D(profileItem.Length, 0, 0), new Geometry.Geometry3D.Point3D(profileItem.Length, width, 0)));
                path3D.Curves.Add(new Geometry.Geometry3D.Segment3D(new Geometry.Geometry3D.Point3D(profileItem.Length, width, 0), new Geometry.Geometry3D.Point3D(0, width, 0)));
                path3D.Curves.Add(new Geometry.Geometry3D.Segment3D(new Geometry.Geometry3D.Point3D(0, width, 0), new Geometry.Geometry3D.Point3D(0, 0, 0)));
                path3D.IsOpened = false;

                // The contour is added to the part first, and its geometry is set from the path
                // afterwards.
                profileItem.ItemCam3D.ProjectStructure.Parts.First().AddTooling(partContour);

                partContour.SetGeometryPlane2D(path3D);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Passes the nomenclature to the Cam3D header and links the DXF file to the first part. It
        /// does nothing when there is no nomenclature.
        /// </summary>
        public static void UpdateCam3DHeader(DxfPart part)
        {
            if (part.Nomenclature != null)
            {
                part.Nomenclature.UpdateCam3DHeader(part.Cam3D);

                if (part.Cam3D.ProjectStructure.Parts.Count > 0)
                {
                    part.Cam3D.ProjectStructure.Parts[0].SetCadFile(part.DxfFile);
                }
            }
        }

        /// <summary>
        /// Saves a debug copy of cam3D only in tech debug mode with WriteCam3D set. Any exception
        /// is caught and ignored, so the caller never sees a failure.
        /// </summary>
        public static void WriteCam3DFile(Autocad.DxfFile dxfFile, Cam3D.Cam3D cam3D, AutocadImportOptions options = null)
        {
            string fileName;

            try
            {
                if (Variables.IsModeDebugTech && options.WriteCam3D)
                {
                    // The output takes the DXF file's name with the Extension_SP extension and is
                    // placed in the temp directory. For example, beam.dxf becomes beam plus that
                    // extension. Nothing is written if that directory does not exist.
                    fileName = Path.ChangeExtension(dxfFile.FileName, CadFile.Extension_SP);

                    if (System.IO.Directory.Exists(Variables.TempDirectory))
                    {
                        fileName = Path.Combine(Variables.TempDirectory, Path.GetFileName(fileName));

                        // A file left by an earlier run with the same name is deleted before
                        // saving.
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }

                        Cam3DFile cam3DFile = new Cam3DFile(cam3D);

                        if (dxfFile != null)
                        {
                            // The source file name (empty if null) and the DXF file's part count
                            // are stored as parameters. This is skipped when dxfFile is null.
                            cam3DFile.ProgramData = new ProgramData();
                            
                            cam3DFile.ProgramData.Parameters.Add("FILENAME", dxfFile.FileName != null ? dxfFile.FileName : string.Empty);
                            cam3DFile.ProgramData.Parameters.Add("QUANTITY_PARTS", dxfFile.Parts.Count.ToString());
                        }

                        cam3DFile.SaveToDebug(fileName);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
