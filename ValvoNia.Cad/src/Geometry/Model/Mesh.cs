/*
 * Holds a triangle mesh as a list of vertices plus a list of int arrays that index into it. The
 * constructor that takes vertices and triangles stores the caller's lists directly. The copy
 * constructor, which Clone uses, builds new lists with cloned points.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Mesh class
    /// </summary>
    public class Mesh : Model3D, ICloneable
    {
        #region 私有字段

        /// <summary>
        /// Mesh的顶点
        /// </summary>
        private List<Point3D> vertices;
        /// <summary>
        /// 三角索引数
        /// </summary>
        private List<int[]> triangles;

        #endregion
        #region 公共属性

        /// <summary>
        /// Mesh的顶点
        /// </summary>
        public List<Point3D> Vertices
        {
            get { return vertices; }
            set { vertices = value; }
        }
        /// <summary>
        /// 三角索引数
        /// </summary>
        public List<int[]> Triangles
        {
            get { return triangles; }
            set { triangles = value; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Mesh()
            : base()
        {
            model3DType = Model3DType.Mesh;
            this.vertices = new List<Point3D>();
            this.triangles = new List<int[]>();
        }

        /// <summary>
        /// 构造函数(带参数)
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="id"></param>
        /// <param name="guid"></param>
        public Mesh(GeometryType geometry, int id = -1, string guid = "")
            : base(geometry, id, guid)
        {
            this.model3DType = Model3DType.Mesh;
            this.vertices = new List<Point3D>();
            this.triangles = new List<int[]>();
        }

        /// <summary>
        /// 构造函数(带参数)
        /// </summary>
        /// <param name="vertices"></param>
        /// <param name="triangles"></param>
        public Mesh(List<Point3D> vertices, List<int[]> triangles)
            : this()
        {
            // Both lists are kept by reference, so later changes the caller makes to them show up
            // in the mesh; passing null leaves the property null instead of the empty list set by
            // this().
            this.vertices = vertices;
            this.triangles = triangles;
        }

        #endregion
        #region 拷贝构造函数
        /// <summary>
        /// 拷贝构造函数
        /// </summary>

        public Mesh(Mesh model) : base(model)
        {
            // This chains to base(model) rather than this(), so when model or either of its lists
            // is null, the matching list here stays null.
            if (model != null)
            {
                if (model.Vertices != null)
                {
                    this.vertices = new List<Point3D>();
                    foreach (var point in model.Vertices)
                    {
                        // Each vertex is cloned, so moving points in the copy leaves the source
                        // mesh untouched.
                        this.vertices.Add((Point3D)point.Clone());
                    }
                }
                if (model.Triangles != null)
                {
                    this.triangles = new List<int[]>();
                    foreach (var triangle in model.Triangles)
                    {
                        // The index array itself is added, not copied, so both meshes hold the
                        // same int[] objects and editing an entry in one is seen by the other.
                        this.triangles.Add(triangle);
                    }
                }
            }
        }
        #endregion
        #region Clone
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            Mesh model = new Mesh(this);
            return model;
        }
        #endregion
    }
}
