/*
 * Turns a part's tooling contours and stored faces into XML point data for the export.
 * SetToolingContourPart is the entry point and runs only when the part has a profile. For plate
 * and closed profiles it first fills a plane section's Dimension from the part's right-plane
 * sawing contours. It then always fills FaceVertex on the accessory item from the faces
 * dictionary. Both paths rebuild each point in a local frame from the assembly, assembly item and
 * part arguments, and read faces without changing them.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public partial class Export : Processes.Base.Link.IProjectExport
    {
        /// <summary>
        /// Elaborazione della quota sezione del particolare
        /// </summary>
        private void SetToolingContourPart(Xml.TAccessoryItem profileItem, Xml.TAssemblyItem assemblyItem, Assembly assembly, AssemblyItem assemblyAssemblyItem, Part part, PartItem partPartItem)
        {
            // Each of the six arguments is checked in turn, and the exception names the first null
            // one; the two helpers below repeat the same checks so they can also be called
            // directly.
            if (profileItem is null)
            {
                throw new ArgumentNullException("profileItem");
            }
            if (assemblyItem is null)
            {
                throw new ArgumentNullException("assemblyItem");
            }
            if (assembly is null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (assemblyAssemblyItem is null)
            {
                throw new ArgumentNullException("assemblyAssemblyItem");
            }
            if (part is null)
            {
                throw new ArgumentNullException("part");
            }
            if (partPartItem is null)
            {
                throw new ArgumentNullException("partPartItem");
            }

            if (part.GetProfile() is not null)
            {
                // Only Plate and Closed profiles get the section dimension; any other type falls
                // through with nothing written to the section.
                switch (part.GetProfile().Type)
                {
                    case SectionType.Plate:
                    case SectionType.Closed:

                        SetToolingContourPartAsSectionSectionClosed(profileItem, assemblyItem, assembly, assemblyAssemblyItem, part, partPartItem);

                        break;

                }

                // The mesh export runs for every profile type, after the section step when that
                // step applies.
                SetToolingContourPartAsAccessoryWithMesh(profileItem, assemblyItem, assembly, assemblyAssemblyItem, part, partPartItem);
            }
        }

        private void SetToolingContourPartAsSectionSectionClosed(Xml.TAccessoryItem profileItem, Xml.TAssemblyItem assemblyItem, Assembly assembly, AssemblyItem assemblyAssemblyItem, Part part, PartItem partPartItem)
        {
            if (profileItem is null)
            {
                throw new ArgumentNullException("profileItem");
            }
            if (assemblyItem is null)
            {
                throw new ArgumentNullException("assemblyItem");
            }
            if (assembly is null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (assemblyAssemblyItem is null)
            {
                throw new ArgumentNullException("assemblyAssemblyItem");
            }
            if (part is null)
            {
                throw new ArgumentNullException("part");
            }
            if (partPartItem is null)
            {
                throw new ArgumentNullException("partPartItem");
            }

            // A null PartProfile, or one that is not a plane section, leaves Dimension untouched.
            if (profileItem.PartProfile is not null)
            {
                if (profileItem.PartProfile is Xml.TSection_Plane tSection_Plane)
                {
                    if (part.GetProfile() is not null)
                    {
                        // The type test is repeated here so the method keeps the same limits when
                        // called on its own.
                        if (part.GetProfile().Type == SectionType.Plate || part.GetProfile().Type == SectionType.Closed)
                        {
                            List<Xml.TPositionXYZ> listWithPoints = new List<Xml.TPositionXYZ>();

                            // Missing Toolings or Contours count as zero contours, so Dimension is
                            // set to an empty list rather than left unset.
                            if (part.GetToolings()?.Contours?.Count > 0)
                            {
                                foreach (PartContour partContour in part.GetToolings().Contours)
                                {
                                    // Only sawing contours on the right plane add points, and
                                    // points from several such contours are appended one after
                                    // another into the same list.
                                    if (partContour.Type == PartContourType.Sawing && partContour.Plane == PartPlane.Right)
                                    {
                                        if (partContour.Contour?.Curves?.Count > 0)
                                        {
                                            // The clone lets Polygonize and TransformBy run
                                            // without changing the contour stored on the part.
                                            Path3D path = partContour.Contour.Clone() as Path3D;

                                            // Polygonizing with a 0.01 tolerance turns arcs into
                                            // short straight segments, so the start points read
                                            // below follow the curve's shape.
                                            path.Polygonize(0.01);

                                            // The global-to-local transform is rebuilt for every
                                            // matching contour, so the points end up in the part's
                                            // local frame.
                                            path.TransformBy(GetTransformationGlobalFacingPartLocalZero(assemblyItem, assembly, assemblyAssemblyItem, part).FromGlobalToLocal());

                                            for (int i = 0; i < path.Curves.Count; i++)
                                            {
                                                // One point per curve is taken, its start point; the
                                                // end of each segment is the start of the next one.
                                                Point3D point3D = path.Curves[i].StartPoint;

                                                // X is set to 0, which projects every point onto the
                                                // local YZ plane; for example, local (125.3, 40,
                                                // -12) is written as (0, 40, -12).
                                                Xml.TPositionXYZ positionXYZ = new Xml.TPositionXYZ()
                                                {
                                                    X = 0,
                                                    Y = point3D.Y,
                                                    Z = point3D.Z,
                                                };

                                                listWithPoints.Add(positionXYZ);
                                            }
                                        }
                                        else
                                        {
                                            // A matching contour with no curves ends the scan, so
                                            // any later contours add no points.
                                            break;
                                        }
                                    }
                                }
                            }

                            // The list replaces any earlier Dimension value.
                            tSection_Plane.Dimension = listWithPoints;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes every face of the part held in faces as vertex arrays in the assembly's local
        /// system. Faces without holes become one polygon each. Faces with holes become triangles.
        /// </summary>
        private void SetToolingContourPartAsAccessoryWithMesh(Xml.TAccessoryItem profileItem, Xml.TAssemblyItem assemblyItem, Assembly assembly, AssemblyItem assemblyAssemblyItem, Part part, PartItem partPartItem)
        {
            if (profileItem is null)
            {
                throw new ArgumentNullException("profileItem");
            }
            if (assemblyItem is null)
            {
                throw new ArgumentNullException("assemblyItem");
            }
            if (assembly is null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (assemblyAssemblyItem is null)
            {
                throw new ArgumentNullException("assemblyAssemblyItem");
            }
            if (part is null)
            {
                throw new ArgumentNullException("part");
            }
            if (partPartItem is null)
            {
                throw new ArgumentNullException("partPartItem");
            }
            // A null faces dictionary leaves FaceVertex unchanged.
            if (this.faces is not null)
            {
                // Parts without an entry in faces get no FaceVertex.
                if (this.faces.ContainsKey(part.Id))
                {
                    // This coordinate system gives the global-to-local step that is combined with
                    // the part item's matrix below.
                    CoordinateSystem3D coordinateSystem3D = GetCoordinateGlobalFacingPartWithMatrix(assemblyItem, assembly, assemblyAssemblyItem);

                    // With no part item matrix, the identity is kept and face points are written
                    // in the coordinates they have in faces.
                    Matrix matrix = new Identity3D().Matrix;

                    if (partPartItem.Matrix is not null)
                    {
                        Matrix m1 = partPartItem.Matrix.Clone() as Matrix;

                        Transformation3D t2 = coordinateSystem3D.FromGlobalToLocal();

                        // Multiplying by the identity only copies m1 here.
                        matrix = m1 * matrix;

                        // The final matrix is the product of the global-to-local matrix and the
                        // part item's matrix, in that order, and each face below is moved with it.
                        matrix = t2.Matrix * matrix;
                    }

                    List<Xml.TPositionXYZ[]> faceVertex = new List<Xml.TPositionXYZ[]>();

                    foreach (Face3D face in this.faces[part.Id])
                    {
                        // Faces with a null outline or an outline with no curves add nothing to
                        // the result.
                        if (face.Outline is not null)
                        {
                            if (face.Outline.Curves is not null && face.Outline.Curves.Count > 0)
                            {
                                // A face with no inner loops is written as one polygon; a face
                                // with holes must be triangulated, because a single vertex list
                                // cannot show holes.
                                if (face.Inlines is null || face.Inlines.Count == 0)
                                {
                                    Path3D path = face.Outline.Clone() as Path3D;

                                    // The clone is transformed so that the face data in faces stays
                                    // in its own coordinates.
                                    path.TransformBy(new Transformation3D(matrix));

                                    List<Xml.TPositionXYZ> list = new List<Xml.TPositionXYZ>();

                                    // The outline is not polygonized, so each curve adds only its
                                    // start point, whatever its shape.
                                    for (int i = 0; i < path.Curves.Count; i++)
                                    {
                                        Point3D point3D = path.Curves[i].StartPoint;

                                        Xml.TPositionXYZ positionXYZ = new Xml.TPositionXYZ()
                                        {
                                            X = point3D.X,
                                            Y = point3D.Y,
                                            Z = point3D.Z,
                                        };

                                        list.Add(positionXYZ);
                                    }

                                    // Each polygon becomes one array, and its length is the
                                    // outline's curve count.
                                    faceVertex.Add(list.ToArray());
                                }
                                else
                                {
                                    // The outline and every inner loop are moved before
                                    // triangulation, so the mesh vertices are already in the
                                    // target frame.
                                    Path3D path = face.Outline.Clone() as Path3D;

                                    path.TransformBy(new Transformation3D(matrix));

                                    List<Path3D> inlines = new List<Path3D>();

                                    foreach (Path3D item in face.Inlines)
                                    {
                                        Path3D inline = item.Clone() as Path3D;

                                        inline.TransformBy(new Transformation3D(matrix));

                                        inlines.Add(inline);
                                    }

                                    // A new Face3D is built from the moved loops, and its ToMesh
                                    // result gives the triangles.
                                    devDept.Eyeshot.Entities.Mesh eyeshotMesh = new Face3D(path, inlines).ToMesh();

                                    // A null mesh, or one with no triangles or no vertices, adds
                                    // nothing for this face, and no error is raised.
                                    if (eyeshotMesh is not null)
                                    {
                                        if (eyeshotMesh.Triangles is not null && eyeshotMesh.Triangles.Length > 0)
                                        {
                                            if (eyeshotMesh.Vertices is not null && eyeshotMesh.Vertices.Length > 0)
                                            {
                                                // Each triangle becomes its own three-point array,
                                                // so a face with holes adds one array per triangle
                                                // instead of a single array.
                                                foreach (devDept.Geometry.IndexTriangle item in eyeshotMesh.Triangles)
                                                {
                                                    List<Xml.TPositionXYZ> list = new List<Xml.TPositionXYZ>();

                                                    for (int i = 0; i <= 2; i++)
                                                    {
                                                        {
                                                            // The triangle's index picks a shared vertex from
                                                            // the mesh, and FromPoint3D converts it to the
                                                            // Point3D used in this code.
                                                            Point3D location = eyeshotMesh.Vertices[item.ToArray()[i]].FromPoint3D();

                                                            // Riaggiungo il punto nell'elenco
                                                            Xml.TPositionXYZ positionXYZ = new Xml.TPositionXYZ()
                                                            {
                                                                X = location.X,
                                                                Y = location.Y,
                                                                Z = location.Z,
                                                            };

                                                            list.Add(positionXYZ);
                                                        }

                                                    }

                                                    faceVertex.Add(list.ToArray());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // FaceVertex is replaced even when no face added an array, which leaves an
                    // empty list for that part.
                    profileItem.FaceVertex = faceVertex;
                }
            }
        }
    }
}
