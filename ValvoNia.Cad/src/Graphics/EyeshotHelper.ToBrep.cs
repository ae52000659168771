/*
 * Converts the program's model objects into Eyeshot entities and provides helpers around that
 * conversion. A text object becomes an Eyeshot Text or MultilineText that is oriented on its
 * plane, rotated by its angle and moved to its location; the text ToBrep then moves that entity
 * back along the plane normal, turns it into regions and extrudes each region into a Brep that
 * carries the text's metadata. The private vertex and edge helpers share a point list, an edge
 * list and two lookup dictionaries, so a point or vertex pair already recorded returns its earlier
 * index instead of being added again. ExtractMainSurfaces sorts planar surfaces by the profile
 * face they lie on, and GetArea subtracts hole areas from an outline's area.
 */
using System.Linq;
using Eyeshot = devDept.Eyeshot;
using Eyeshot_Entities = devDept.Eyeshot.Entities;
using Eyeshot_Geometry = devDept.Geometry;
using Eyeshot_Graphics = devDept.Graphics;
using ValvoNia_CAM3D = ValvoNia.Cad.Cam3D;
using ValvoNia_Geom = ValvoNia.Cad.Geometry;
using ValvoNia_Geom3D = ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        /// <summary>
        /// Rejects a null swept face with ArgumentNullException; the face's ObjectData is copied to
        /// EntityData only when the result is non-null and ObjectData is set.
        /// </summary>
        public static Eyeshot_Entities.Brep ToBrep(ValvoNia_Geom.Model.SweptFace sweptFace)
        {
            if (sweptFace == null)
            {
                throw new System.ArgumentNullException("Attempted to dereference a null reference.");
            }

            Eyeshot_Entities.Brep result = null;

            if (result != null)
            {
                if (sweptFace.ObjectData != null)
                {
                    result.EntityData = sweptFace.ObjectData;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the position of the vertex in the shared list, appending it only when the
        /// dictionary has no entry for it, so the dictionary value always equals the list position;
        /// for example, with three points already stored, a new point is appended and gets index 3.
        /// Matching uses Point3D's own dictionary equality, not any tolerance test in this code.
        /// </summary>
        private static int AddVertex
                            (
                                System.Collections.Generic.List<Eyeshot_Geometry.Point3D> vertexes,
                                Eyeshot_Geometry.Point3D vertex,
                                System.Collections.Generic.Dictionary<Eyeshot_Geometry.Point3D, ValvoNia_Geom.Index> vertexIndexes
                            )
        {
            int index = GetVertexIndex(vertexes, vertex, vertexIndexes);
            if (index > -1)
            {
                return index;
            }

            vertexes.Add(vertex);
            vertexIndexes.Add(vertex, new ValvoNia_Geom.Index(vertexes.Count - 1));

            return vertexes.Count - 1;
        }

        /// <summary>
        /// Looks only in the dictionary and never scans the list, so a point put into the list
        /// without a dictionary entry is reported as -1, meaning unknown.
        /// </summary>
        private static int GetVertexIndex
                                (
                                    System.Collections.Generic.List<Eyeshot_Geometry.Point3D> vertexes,
                                    Eyeshot_Geometry.Point3D vertex,
                                    System.Collections.Generic.Dictionary<Eyeshot_Geometry.Point3D, ValvoNia_Geom.Index> vertexIndexes
                                )
        {
            if (vertexIndexes.ContainsKey(vertex))
            {
                return vertexIndexes[vertex].Ind;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Resolves the line's V1 and V2 through creaseVertexes to points, adds any missing
        /// endpoint to the shared vertex list, then stores a straight edge between them and records
        /// its vertex pair; if that pair is already recorded, the existing edge index is returned
        /// and nothing is added.
        /// </summary>
        private static int AddEdge
                             (
                                 System.Collections.Generic.List<Eyeshot_Entities.Brep.Edge> edges,
                                 System.Collections.Generic.List<Eyeshot_Geometry.Point3D> vertexes,
                                 Eyeshot_Geometry.IndexLine line,
                                 Eyeshot_Geometry.Point3D[] creaseVertexes,
                                 System.Collections.Generic.Dictionary<Eyeshot_Geometry.Point3D, ValvoNia_Geom.Index> vertexIndexes,
                                 System.Collections.Generic.Dictionary<ValvoNia_Geom.BiIndex, ValvoNia_Geom.Index> edgeIndexs
                             )
        {
            int index = GetEdgeIndex(edges, vertexes, line, creaseVertexes, vertexIndexes, edgeIndexs);

            if (index > -1)
            {
                return index;
            }

            // Both endpoints must be in the vertex list before the edge is built, otherwise the
            // lookups below return -1 and indexing vertexes with -1 throws.
            if (GetVertexIndex(vertexes, creaseVertexes[line.V1], vertexIndexes) == -1)
            {
                AddVertex(vertexes, creaseVertexes[line.V1], vertexIndexes);
            }
            if (GetVertexIndex(vertexes, creaseVertexes[line.V2], vertexIndexes) == -1)
            {
                AddVertex(vertexes, creaseVertexes[line.V2], vertexIndexes);
            }

            // The edge's curve runs from the V1 point to the V2 point, and its vertex indexes are
            // given in the same order.
            var edge = new Eyeshot_Entities.Brep.Edge
                        (
                            new Eyeshot_Entities.Line
                                (
                                    vertexes[GetVertexIndex(vertexes, creaseVertexes[line.V1], vertexIndexes)],
                                    vertexes[GetVertexIndex(vertexes, creaseVertexes[line.V2], vertexIndexes)]
                                ),
                                GetVertexIndex(vertexes, creaseVertexes[line.V1], vertexIndexes),
                                GetVertexIndex(vertexes, creaseVertexes[line.V2], vertexIndexes)
                        );

            edges.Add(edge);

            // The key is built in the same V1, V2 order that GetEdgeIndex uses, so whether a
            // reversed line counts as the same edge rests on BiIndex equality.
            edgeIndexs.Add
            (
                new ValvoNia_Geom.BiIndex
                    (
                        GetVertexIndex(vertexes, creaseVertexes[line.V1], vertexIndexes),
                        GetVertexIndex(vertexes, creaseVertexes[line.V2], vertexIndexes)
                    ),
                new ValvoNia_Geom.Index(edges.Count - 1)
            );

            return edges.Count - 1;
        }

        /// <summary>
        /// Builds the lookup key from the shared-list indexes of the line's two points, taken from
        /// vertex3Ds through V1 and V2, and returns the recorded edge index or -1.
        /// </summary>
        private static int GetEdgeIndex
        (
            System.Collections.Generic.List<Eyeshot_Entities.Brep.Edge> edges,
            System.Collections.Generic.List<Eyeshot_Geometry.Point3D> vertexes,
            Eyeshot_Geometry.IndexLine line,
            Eyeshot_Geometry.Point3D[] vertex3Ds,
            System.Collections.Generic.Dictionary<Eyeshot_Geometry.Point3D, ValvoNia_Geom.Index> vertexIndexes,
            System.Collections.Generic.Dictionary<ValvoNia_Geom.BiIndex, ValvoNia_Geom.Index> edgeIndexs
        )
        {
            var indexs = new ValvoNia_Geom.BiIndex(GetVertexIndex(vertexes, vertex3Ds[line.V1], vertexIndexes), GetVertexIndex(vertexes, vertex3Ds[line.V2], vertexIndexes));

            if (edgeIndexs.ContainsKey(indexs))
            {
                return edgeIndexs[indexs].Ind;
            }

            return -1;
        }

        /// <summary>
        /// Same lookup for a curve, keyed by the indexes of its StartPoint and EndPoint, so a curve
        /// finds an edge recorded from a line whose points match in the same order.
        /// </summary>
        private static int GetEdgeIndex
        (
            System.Collections.Generic.List<Eyeshot_Entities.Brep.Edge> edges,
            System.Collections.Generic.List<Eyeshot_Geometry.Point3D> vertexes,
            Eyeshot_Entities.ICurve curve,
            System.Collections.Generic.Dictionary<Eyeshot_Geometry.Point3D, ValvoNia_Geom.Index> vertexIndexes,
            System.Collections.Generic.Dictionary<ValvoNia_Geom.BiIndex, ValvoNia_Geom.Index> edgeIndexs
        )
        {
            var indexs = new ValvoNia_Geom.BiIndex(GetVertexIndex(vertexes, curve.StartPoint, vertexIndexes), GetVertexIndex(vertexes, curve.EndPoint, vertexIndexes));

            if (edgeIndexs.ContainsKey(indexs))
            {
                return edgeIndexs[indexs].Ind;
            }

            return -1;
        }

        /// <summary>
        /// Groups planar surfaces by the profile face they lie on: a surface matches a face when
        /// its plane has that face's orientation, XY for the webs and XZ for the flanges, and the
        /// midpoint of the face outline is closer than precision to that plane. Faces are tested in
        /// the order front web, top flange, bottom flange, back web and the first match wins, so
        /// each surface lands in at most one list. Non-planar and unmatched surfaces are dropped,
        /// and a key exists only for a plane with at least one surface, so empty input gives an
        /// empty dictionary.
        /// </summary>
        public static System.Collections.Generic.Dictionary<ValvoNia_CAM3D.PartPlane, System.Collections.Generic.List<Eyeshot_Entities.Surface>> ExtractMainSurfaces(ValvoNia_CAM3D.ProfileItems.PartProfileItem profileItem, System.Collections.Generic.List<Eyeshot_Entities.Surface> surfaces, double precision = 1E-06)
        {
            Eyeshot_Geometry.Plane plane = null;

            var results = new System.Collections.Generic.Dictionary<ValvoNia_CAM3D.PartPlane, System.Collections.Generic.List<Eyeshot_Entities.Surface>>();

            ValvoNia_Geom3D.Face3D face3DFrontWeb;
            ValvoNia_Geom3D.Face3D face3DTopFlange;
            ValvoNia_Geom3D.Face3D face3DBottomFlange;
            ValvoNia_Geom3D.Face3D face3DBackWeb;

            ValvoNia_Geom3D.PlanarSurface planarSurface;

            ValvoNia_CAM3D.BaseData.Profile profile;

            ValvoNia_CAM3D.PartPlane partPlane;

            profile = profileItem.GetProfile();

            face3DFrontWeb = profileItem.GetFace(ValvoNia_CAM3D.PartPlane.FrontWeb);
            face3DTopFlange = profileItem.GetFace(ValvoNia_CAM3D.PartPlane.TopFlange);
            face3DBottomFlange = profileItem.GetFace(ValvoNia_CAM3D.PartPlane.BottomFlange);
            face3DBackWeb = profileItem.GetFace(ValvoNia_CAM3D.PartPlane.BackWeb);

            var index = 0;
            while (index < surfaces.Count)
            {
                var surface = surfaces[index];

                // The planarity test uses a fixed tolerance of 0.0001, separate from the precision
                // argument used for the distance checks below.
                if (surface.IsPlanar(0.0001, out plane) == true)
                {
                    planarSurface = FromPlane(plane);

                    partPlane = ValvoNia_CAM3D.PartPlane.Unknown;

                    // For example, with precision 1E-06, an XY surface 0.5 away from the front web
                    // outline midpoint fails here, also fails both flange checks because they need
                    // XZ, and is kept only if the section type is M and it lies on the back web.
                    if
                    (
                        profile.HasFace(ValvoNia_CAM3D.PartPlane.FrontWeb) == true && 
                        face3DFrontWeb != null && 
                        planarSurface.IsXY() == true && 
                        face3DFrontWeb.Outline.MidPoint.DistanceTo(planarSurface) < precision
                    )
                    {
                        partPlane = ValvoNia_CAM3D.PartPlane.FrontWeb;
                    }
                    else if
                    (
                        profile.HasFace(ValvoNia_CAM3D.PartPlane.TopFlange) == true && 
                        face3DTopFlange != null && 
                        planarSurface.IsXZ() == true && 
                        face3DTopFlange.Outline.MidPoint.DistanceTo(planarSurface) < precision
                    )
                    {
                        partPlane = ValvoNia_CAM3D.PartPlane.TopFlange;
                    }
                    else if
                    (
                        profile.HasFace(ValvoNia_CAM3D.PartPlane.BottomFlange) == true && 
                        face3DBottomFlange != null && 
                        planarSurface.IsXZ() == true && 
                        face3DBottomFlange.Outline.MidPoint.DistanceTo(planarSurface) < precision
                    )
                    {
                        partPlane = ValvoNia_CAM3D.PartPlane.BottomFlange;
                    }
                    else if
                    (
                        profile.Type == ValvoNia_CAM3D.SectionType.M && 
                        face3DBackWeb != null && 
                        planarSurface.IsXY() == true && 
                        face3DBackWeb.Outline.MidPoint.DistanceTo(planarSurface) < precision
                    )
                    {
                        partPlane = ValvoNia_CAM3D.PartPlane.BackWeb;
                    }

                    if (partPlane != ValvoNia_CAM3D.PartPlane.Unknown)
                    {
                        // Lists are created on first use so each key in the result has at least
                        // one surface.
                        if (results.ContainsKey(partPlane) == false)
                        {
                            results.Add(partPlane, new System.Collections.Generic.List<Eyeshot_Entities.Surface>());
                        }

                        results[partPlane].Add(surface);
                    }
                }

                index++;
            }

            return results;
        }

        /// <summary>
        /// Puts the same metadata object on the Brep and on each of its faces; a null Brep throws,
        /// and a Brep with no faces only gets its EntityData set.
        /// </summary>
        public static void UpdateMetadata(this Eyeshot_Entities.Brep brep, object metadata)
        {
            if (brep == null)
            {
                throw new System.ArgumentNullException("Attempted to dereference a null reference.");
            }

            brep.EntityData = metadata;

            if (brep.Faces != null && brep.Faces.Count() > 0)
            {
                var faces = brep.Faces;
                int i = 0;

                while (i < faces.Length)
                {
                    faces[i].FaceData = metadata;

                    i++;
                }
            }
        }

        /// <summary>
        /// Requires a non-empty Extrusion array and a non-empty label, then builds the text on the
        /// object's plane and applies, in order, the orientation step, a 0.5 offset along the
        /// normal and the move to Location. Errors after validation are logged and swallowed, so
        /// the result can be null, or an entity that was created but only partly transformed.
        /// </summary>
        public static Eyeshot_Entities.Text ToText(ValvoNia_Geom.Model.Text text)
        {
            if (text == null)
            {
                throw new System.ArgumentNullException("Attempted to dereference a null reference.");
            }

            if (text.Extrusion == null || text.Extrusion.Length == 0)
            {
                throw new System.ArgumentException("Attempted to dereference a null reference.");
            }

            if (string.IsNullOrEmpty(text.Label) == true)
            {
                throw new System.ArgumentException("Attempted to dereference a null reference.");
            }

            Eyeshot_Entities.Text eyeshotText = null;

            try
            {
                // Only the exact Environment.NewLine sequence selects the multiline entity; a
                // label broken only by a different line-break sequence still becomes a single-line
                // Text.
                if (text.Label.Contains(System.Environment.NewLine) == false)
                {
                    eyeshotText = new Eyeshot_Entities.Text
                                             (
                                                 ToPlane(text.Plane),
                                                 Eyeshot_Geometry.Point3D.Origin,
                                                 text.Label,
                                                 text.Height
                                             );
                }
                else
                {
                    eyeshotText = new Eyeshot_Entities.MultilineText
                            (
                                ToPlane(text.Plane),
                                Eyeshot_Geometry.Point3D.Origin,
                                text.Label,
                                5D,
                                text.Height,
                                20D,
                                Eyeshot_Entities.Text.alignmentType.TopLeft
                            );
                }

                if (eyeshotText != null)
                {
                    Eyeshot_Geometry.Vector3D axis = ToVector3D(text.Plane.Normal);

                    axis.Normalize();

                    // For a normal pointing along negative Z, the text is first moved by its
                    // height along negative Y and then rotated by 180 minus Angle about the
                    // normal; for example, Angle 30 gives a 150 degree turn and Angle 180 gives
                    // none.
                    if (axis == -1.0 * Eyeshot_Geometry.Vector3D.AxisZ)
                    {
                        eyeshotText.Translate(-1.0 * Eyeshot_Geometry.Vector3D.AxisY * text.Height);

                        if (text.Angle != 180.0)
                        {
                            eyeshotText.Rotate(Eyeshot_Geometry.Utility.DegToRad(180.0 - text.Angle), axis);
                        }                        
                    }
                    else
                    {
                        // Any other normal rotates the text by Angle, converted from degrees to
                        // radians, about the normal; an angle of exactly 0 skips the rotation.
                        if (text.Angle != 0.0)
                        {
                            eyeshotText.Rotate(Eyeshot_Geometry.Utility.DegToRad(text.Angle), axis);
                        }                        
                    }

                    // The half-unit shift along the normal is undone by the text ToBrep before
                    // extrusion, so extruded text starts from the plane while a plain Text entity
                    // sits just off it.
                    eyeshotText.Translate(axis * 0.5);

                    // The move to Location comes after the rotations and offsets, so those earlier
                    // steps do not depend on where the text is placed.
                    var translate = ToPoint3D(text.Location);

                    eyeshotText.Translate(translate.X, translate.Y, translate.Z);
                }
            }
            catch (System.Exception exception)
            {
                ValvoNia.Base.Log.WriteLog(exception);
            }

            // Runs outside the try, so metadata is attached even to an entity whose transforms
            // failed partway.
            if (eyeshotText != null)
            {
                if (text.ObjectData != null)
                {
                    eyeshotText.EntityData = text.ObjectData;
                }
            }

            return eyeshotText;
        }

        /// <summary>
        /// Builds the text entity with ToText, undoes its normal offset, converts it to regions and
        /// extrudes each region with a contour by the text's Extrusion vector, giving one Brep per
        /// region. Invalid input throws before the try. Later failures are logged and give null,
        /// which is also returned when no regions come back; the list can be empty when every
        /// region is skipped.
        /// </summary>
        public static System.Collections.Generic.List<Eyeshot_Entities.Brep> ToBrep(ValvoNia_Geom.Model.Text text, Eyeshot.Control.Design viewport = null)
        {
            if (text == null)
            {
                throw new System.ArgumentNullException("Attempted to dereference a null reference.");
            }

            if (text.Extrusion == null || text.Extrusion.Length == 0)
            {
                throw new System.ArgumentException("Attempted to dereference a null reference.");
            }

            if (string.IsNullOrEmpty(text.Label) == true)
            {
                throw new System.ArgumentException("Attempted to dereference a null reference.");
            }


            System.Collections.Generic.List<Eyeshot_Entities.Brep> breps = null;

            try
            {
                var eyeshotText = ToText(text);

                if (eyeshotText != null)
                {
                    // The normal is normalized so the shift below is exactly 0.5 units; for
                    // example, text at z 10 on a plane with normal +Z sits at 10.5 after ToText
                    // and returns to 10 here.
                    Eyeshot_Geometry.Vector3D extrusion = ToVector3D(text.Plane.Normal);

                    extrusion.Normalize();

                    eyeshotText.Translate(-1.0 * extrusion * 0.5);

                    Eyeshot_Entities.Region[] regions = null;

                    if (viewport != null)
                    {
                        // A given viewport is used for the region conversion; otherwise a
                        // temporary environment is built and disposed as soon as the regions
                        // exist.
                        regions = eyeshotText.ConvertToRegions(viewport);
                    }
                    else
                    {
                        using (var design = Build3DEnvironment())
                        {
                            regions = eyeshotText.ConvertToRegions(design);
                        }
                    }

                    if (regions != null && regions.Count() > 0)
                    {
                        breps = new System.Collections.Generic.List<Eyeshot_Entities.Brep>();

                        var index = 0;
                        while (index < regions.Length)
                        {
                            var region = regions[index];

                            if (region.ContourList != null && region.ContourList.Count > 0)
                            {
                                // The extrusion direction and length come from text.Extrusion, not
                                // from the plane normal used for the offsets.
                                var brep = region.ExtrudeAsBrep(ToVector3D(text.Extrusion));

                                if (brep != null)
                                {
                                    // Only valid Breps are regenerated with the configured graphic
                                    // tolerance, but invalid ones are still added to the result
                                    // below.
                                    if (brep.IsValid() == true)
                                    {
                                        brep.Regen(new Eyeshot.RegenParams(LocalSettings.GraphicOptions.Tolerance));
                                    }

                                    if (text.ObjectData != null)
                                    {
                                        // GraphicsMetadata goes onto the Brep and every face
                                        // through UpdateMetadata; any other ObjectData goes only
                                        // onto the Brep's EntityData.
                                        if (text.ObjectData is GraphicsMetadata)
                                        {
                                            UpdateMetadata(brep, text.ObjectData as GraphicsMetadata);
                                        }
                                        else
                                        {
                                            brep.EntityData = text.ObjectData;
                                        }
                                    }

                                    breps.Add(brep);
                                }
                            }

                            index++;
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                ValvoNia.Base.Log.WriteLog(exception);
            }

            return breps;
        }

        /// <summary>
        /// Returns the outline area minus the area of each inner outline, or 0 when the outline
        /// area is not positive, when the holes exceed the outline, or when a step throws and is
        /// logged. For example, an outline of 100 with holes of 30 and 20 gives 50, while holes of
        /// 80 and 40 give -20 and so return 0. A null face throws before the try.
        /// </summary>
        public static double GetArea(ValvoNia_Geom3D.Face3D face3D)
        {
            if (face3D == null)
            {
                throw new System.ArgumentNullException("Attempted to dereference a null reference.");
            }

            try
            {
                var area = GetArea(face3D.Outline);

                if (area > 0.0)
                {
                    if (face3D.Inlines != null && face3D.Inlines.Count > 0)
                    {
                        foreach (var inline in face3D.Inlines)
                        {
                            var inlineArea = GetArea(inline);

                            area -= inlineArea;
                        }
                    }

                    if (area >= 0.0)
                    {
                        return area;
                    }
                }
            }
            catch (System.Exception exception)
            {
                ValvoNia.Base.Log.WriteLog(exception);
            }

            return 0.0;
        }
    }
}
