/*
 * Converts parsed DXF parts into Cam3D import objects. The file-level entry first converts every
 * part in place through the per-part overload. It then merges the per-part Cam3D results into one
 * new import Cam3D, or returns the single part's own Cam3D. The per-part conversion updates the
 * header and measures the part's X length from tooling bounding boxes. It then optionally rebuilds
 * arcs, converts toolings on faces with a resolved plane into the first project part, mirrors
 * L-section toolings when the angle is reversed, and realigns folds. Finally it refreshes the
 * profile dimensions and adds missing contours.
 */
using System;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {
        /// <summary>
        /// Returns an empty import Cam3D when dxf or its part list is null or empty. Each part's
        /// Cam3D is filled by the per-part conversion before it is read back below.
        /// </summary>
        public static Cam3D.Cam3D ToCam3D(DxfFile dxf)
        {
            if (dxf != null && dxf.Parts != null)
            {
                foreach (DxfPart part in dxf.Parts)
                {
                    ToCam3D(part, Param.Unpolygonize);
                }

                // With several parts, a fresh import Cam3D collects each part's Cam3D in list
                // order.
                if (dxf.Parts.Count > 1)
                {
                    var result = new Cam3D.Cam3D(Cam3DType.Import);

                    for (var i = 0; i < dxf.Parts.Count; i++)
                    {
                        result.AddCam3D(dxf.Parts[i].Cam3D);
                    }

                    return result;
                }

                if (dxf.Parts.Count == 1)
                {
                    return dxf.Parts[0].Cam3D;
                }
            }

            return new Cam3D.Cam3D(Cam3DType.Import);
        }

        public static void ToCam3D(DxfPart part, bool unpolygonize)
        {
            #region Header

            UpdateCam3DHeader(part);

            #endregion Header

            #region Part Length

            // The part length is the largest X among all bounding-box maxima minus the smallest X
            // among all minima. For example, toolings spanning X 10..40 and 25..120 give 110. It
            // stays 0 when the part has no toolings.
            var partMinX = part?.Faces?.SelectMany(f => f.Toolings)?.Select(t => t.Path3D.BoundingBox.Min)?.ToList();
            var partMaxX = part?.Faces?.SelectMany(f => f.Toolings)?.Select(t => t.Path3D.BoundingBox.Max)?.ToList();
            var partLength = 0.0;
            if (partMaxX != null && partMaxX.Count > 0 && partMinX != null && partMinX.Count > 0) partLength = partMaxX.Max(p => p.X) - partMinX.Min(p => p.X);

            #endregion Part Length

            foreach (var face in part.Faces)
            {
                // Faces whose plane is the default value or Auto are skipped, so none of their
                // toolings are converted.
                if (face.Plane != default(DxfPlane) && face.Plane != DxfPlane.Auto)
                {
                    foreach (var tool in face.Toolings)
                    {
                        if (unpolygonize)
                        {
                            // Coordinates are rounded to 1E-06 before arcs are rebuilt with the
                            // chordal tolerance. They are rounded again only if the rebuilt path
                            // contains arcs.
                            tool.Path3D.Round(1E-06);
                            tool.Path3D.Unpolygonize(Param.UnpolygonizeArcChordal);
                            if (tool.Path3D.ContainArcs())
                                tool.Path3D.Round(1E-06);
                        }

                        // ConvertTooling may return null or a list holding null entries, and both
                        // are skipped. Each converted tooling is added to the first part of the
                        // project structure.
                        var partToolings = ConvertTooling(tool);
                        if (partToolings != null) for (var i = 0; i < partToolings.Count; i++)
                            if (partToolings[i] != null)
                            {
                                part.Cam3D.ProjectStructure.Parts.GetFirst().AddTooling(partToolings[i]);

                                // A marking tooling receives a clone of its own converted path as
                                // its plane geometry. Other toolings take the DXF tooling's source
                                // path.
                                if (tool.ToolingType == DxfToolingType.Marking)
                                    partToolings[i].SetGeometryPlane2D(partToolings[i].Path3D.Clone() as Path3D);
                                else
                                    partToolings[i].SetGeometryPlane2D(tool.Path3D);

                                #region Adjust Toolings

                                // For an L section with ReverseAngle, toolings are turned 180°
                                // about Z and shifted by the part length in X. Top-flange toolings
                                // also shift by the profile height in Y. Toolings on other faces
                                // are first flipped about X and lifted by the height minus the web
                                // thickness.
                                if (part.Nomenclature.Profile.Item.Type == SectionType.L)
                                    if (part.ReverseAngle)
                                    {
                                        if (face.Plane == DxfPlane.FrontWeb || face.Plane == DxfPlane.BackWeb)
                                        {
                                            partToolings[i].Path3D.TransformBy(new Rotation3D(Vector3D.AxisZ, Math.PI));
                                            partToolings[i].Path3D.Translate(new Vector3D(partLength, 0, 0));
                                        }
                                        else if (face.Plane == DxfPlane.TopFlange)
                                        {
                                            partToolings[i].Path3D.TransformBy(new Rotation3D(Vector3D.AxisZ, Math.PI));
                                            partToolings[i].Path3D.Translate(new Vector3D(partLength, 0, 0));
                                            partToolings[i].Path3D.Translate(new Vector3D(0, part.Nomenclature.Profile.Item.GetHeight(), 0));
                                        }
                                        else
                                        {
                                            partToolings[i].Path3D.TransformBy(new Rotation3D(Vector3D.AxisX, Math.PI));
                                            partToolings[i].Path3D.Translate(new Vector3D(0, part.Nomenclature.Profile.Item.GetHeight() - part.Nomenclature.Profile.Item.GetWebThickness(false), 0));
                                            partToolings[i].Path3D.TransformBy(new Rotation3D(Vector3D.AxisZ, Math.PI));
                                            partToolings[i].Path3D.Translate(new Vector3D(partLength, 0, 0));
                                            partToolings[i].Path3D.Translate(new Vector3D(0, part.Nomenclature.Profile.Item.GetHeight(), 0));
                                        }
                                    }

                                // A fold is moved toward the source DXF start point. The offset
                                // from its converted start keeps neither X nor Y on web faces, and
                                // neither X nor Z on other faces. For example, an offset of (5, 2,
                                // 3) on a web face moves it by (0, 0, 3).
                                if (tool.ToolingType == DxfToolingType.Fold)
                                {
                                    var move = new Vector3D(new Segment3D(partToolings[i].Path3D.StartPoint, tool.Path3D.StartPoint));

                                    move.X = 0;

                                    if (face.Plane == DxfPlane.FrontWeb || face.Plane == DxfPlane.BackWeb)
                                        move.Y = 0;
                                    else
                                        move.Z = 0;

                                    partToolings[i].Path3D.Translate(move);
                                }

                                #endregion Adjust Toolings
                            }
                    }
                }
            }

            // Profile dimensions are refreshed only when the project structure holds at least one
            // part. Missing contours are added last.
            if (part.Cam3D.ProjectStructure.Parts != null && part.Cam3D.ProjectStructure.Parts.Count > 0) part.Cam3D.ProjectStructure.Parts.GetFirst().UpdatePartProfileDimensions();
            AddMissingContours(part.Cam3D);
        }
    }
}
