/*
 * Models a set of 3D paths lying on a plane, where the first path in the list acts as the outer
 * contour and any later paths as inner loops. Contour and Outline are two identical views of that
 * first element, and Inlines returns the rest. The default constructors start with an empty path
 * list and a new plane. The copy constructor, which Clone uses, clones the plane and every path.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// 平面曲线
    /// </summary>
    public class PlanarCurve : Model3D, ICloneable
    {
        #region 私有字段

        /// <summary>
        /// 曲线所在的平面
        /// </summary>
        private PlanarSurface surface;

        /// <summary>
        /// 曲线
        /// </summary>
        private List<Path3D> curve;

        #endregion
        #region 公共属性
        /// <summary>
        /// 曲线所在的平面
        /// </summary>
        public PlanarSurface Plane
        {
            get { return surface; }
            set { surface = value; }
        }

        /// <summary>
        /// 曲线
        /// </summary>
        public List<Path3D> Curves
        {
            get { return curve; }
            set { curve = value; }
        }

        /// <summary>
        /// 曲线
        /// </summary>
        public Path3D Contour
        {
            get
            {
                // Returns null rather than throwing when the list is null or empty.
                if (curve != null && curve.Count > 0)
                    return curve[0];
                return null;
            }
            set
            {
                // On a null or empty list the setter creates a one-element list; otherwise it
                // replaces only the first path and keeps the inner loops.
                if (curve == null || curve.Count == 0)
                    curve = new List<Path3D>() { value };
                else
                    curve[0] = value;
            }
        }
        /// <summary>
        /// Reads and writes the same first element as Contour, with identical rules.
        /// </summary>
        public Path3D Outline
        {
            get
            {
                if (curve != null && curve.Count > 0)
                    return curve[0];
                return null;
            }
            set
            {
                if (curve == null || curve.Count == 0)
                    curve = new List<Path3D>() { value };
                else
                    curve[0] = value;
            }
        }
        public List<Path3D> Inlines
        {
            get
            {
                // GetRange builds a new list holding the same path objects, so adding to it does
                // not change Curves; for paths [A, B, C] it returns [B, C], and with fewer than
                // two paths it returns null, not an empty list.
                if (curve != null && curve.Count > 1)
                    return curve.GetRange(1, curve.Count-1);
                return null;
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PlanarCurve() : base()
        {
            model3DType = Model3DType.HalfPlane;
            curve = new List<Path3D>();
            surface = new PlanarSurface();
        }
        /// <summary>
        /// 构造函数(带参数)
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="id"></param>
        /// <param name="guid"></param>
        public PlanarCurve(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid)
        {
            model3DType = Model3DType.HalfPlane;
            curve = new List<Path3D>();
            surface = new PlanarSurface();
        }
        /// <summary>
        /// 构造函数(带参数)
        /// </summary>
        /// <param name="curves"></param>
        /// <param name="plane"></param>
        public PlanarCurve(Path3D curves, PlanarSurface plane = null) : this()
        {
            curve = new List<Path3D>() { curves };
            // A null plane here replaces the PlanarSurface created by this(), leaving Plane null.
            surface = plane;
        }
        #endregion
        #region 拷贝构造函数
        /// <summary>
        /// 拷贝构造函数
        /// </summary>
        public PlanarCurve(PlanarCurve model) : base(model)
        {
            // Chained to base(model) rather than this(), so a null source or null parts leave the
            // plane or the path list null.
            if (model != null)
            {
                if (model.Plane != null)
                    this.surface = (PlanarSurface)model.Plane.Clone();

                if (model.Curves != null)
                {
                    this.curve = new List<Path3D>();
                    foreach (var path in model.Curves)
                    {
                        Curves.Add((Path3D)path.Clone());
                    }
                }
            }
        }
        #endregion
        #region Clone
        public override object Clone()
        {
            PlanarCurve model = new PlanarCurve(this);
            return model;
        }
        #endregion
    }
}
