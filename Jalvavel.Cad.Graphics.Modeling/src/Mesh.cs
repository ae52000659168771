/*
 * Stores a triangle mesh as a vertex list plus a list of integer arrays, where each array holds
 * positions in that vertex list. The copy constructor, used by Clone, clones every vertex, builds
 * a new triangle list and copies the metadata through the Metadata copy constructor.
 */
using System;
using System.Collections.Generic;

using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Graphics.Modeling
{
    public partial class Mesh : IObject3D, ICloneable
    {
        #region public properties

        private List<Point3D> vertexList;

        /// <summary>
        /// Each array names vertices by position in Vertices, so reordering the vertex list changes
        /// the triangles that refer to it.
        /// </summary>
        private List<int[]> triangleList;

        private Metadata metadata;

        public List<Point3D> Vertices
        {
            get => vertexList;

            set
            {
                vertexList = value;
            }
        }

        public List<int[]> Triangles
        {
            get => triangleList;

            set
            {
                triangleList = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Both lists are stored as given, without copying or checking triangle indices against the
        /// vertex count.
        /// </summary>
        public Mesh(List<Point3D> vertices, List<int[]> triangles)
            : this()
        {
            vertexList = vertices;

            triangleList = triangles;
        }

        /// <summary>
        /// Clones each vertex and builds a new triangle list with the same entries in the same
        /// order, so adding or removing triangles on the copy leaves the source list unchanged. A
        /// null list in the source copies nothing for that list.
        /// </summary>
        public Mesh(Mesh obj)
            : this()
        {
            if (obj != null)
            {
                if (obj.Vertices != null)
                {
                    vertexList = new List<Point3D>();

                    foreach (var item in obj.Vertices)
                    {
                        vertexList.Add((Point3D)item.Clone());
                    }
                }
                if (obj.Triangles != null)
                {
                    triangleList = new List<int[]>();

                    foreach (var item in obj.Triangles)
                    {
                        triangleList.Add(item);
                    }
                }
                if (obj.Metadata != null)
                {
                    metadata = new Metadata(obj.Metadata);
                }
            }


        }

        #endregion

        #region public virtual properties

        public ModelingType ModelingType => ModelingType.Mesh;

        public Metadata Metadata
        {
            get => metadata;

            set
            {
                metadata = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns the result of the copy constructor.
        /// </summary>
        public object Clone()
        {
            return new Mesh(this);
        }

        #endregion
    }
}
