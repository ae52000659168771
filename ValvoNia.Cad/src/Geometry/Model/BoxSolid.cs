/*
 * Represents an axis-aligned box whose footprint is centred on location in X and Y and which rises
 * from location.Z by its height. The three dimensions are stored as plain fields, and Min and Max
 * work out the corner points from them on every read, so changing Width, Depth, Height or location
 * moves the corners at once. Copying goes through the copy constructor, which Clone calls.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// 长方体
    /// </summary>
    public class BoxSolid : PrimitiveSolid, ICloneable
    {
        #region 私有字段
        /// <summary>
        /// 方块宽度
        /// </summary>
        private double width;
        /// <summary>
        /// 方块深度
        /// </summary>
        private double depth;
        /// <summary>
        /// 方块高度
        /// </summary>
        private double height;
        #endregion
        #region 公共属性

        /// <summary>
        /// 方块宽度
        /// </summary>
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// 方块深度
        /// </summary>
        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        /// <summary>
        /// 方块高度
        /// </summary>
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Lower corner: half the width and depth below location in X and Y, with Z at location.Z
        /// itself; for width 4, depth 2 and location (10, 0, 5) this gives (8, -1, 5).
        /// </summary>
        public override Point3D Min
        {
            get
            {
                return new Point3D(-width / 2.0 + location.X,
                                   -depth / 2.0 + location.Y,
                                   location.Z);
            }
        }

        /// <summary>
        /// Upper corner: half the width and depth above location in X and Y, and the full height
        /// above location.Z; with the same values and height 3 this gives (12, 1, 8).
        /// </summary>
        public override Point3D Max
        {
            get
            {
                return new Point3D(width / 2.0 + location.X,
                                   depth / 2.0 + location.Y,
                                   height + location.Z);
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public BoxSolid() : base()
        {
            primitive = PrimitiveType.Box;
            width = 0;
            depth = 0;
            height = 0;
        }

        /// <summary>
        /// 构造函数(带参数) 
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="id"></param>
        /// <param name="guid"></param>
        public BoxSolid(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid)
        {
            primitive = PrimitiveType.Box;
            width = 0;
            depth = 0;
            height = 0;
        }
        /// <summary>
        /// 构造函数(带参数)
        /// </summary>
        /// <param name="width"></param>
        /// <param name="depth"></param>
        /// <param name="height"></param>
        /// <param name="location"></param>
        public BoxSolid(double width, double depth, double height, Point3D location = null) : this()
        {
            this.width = width;
            this.depth = depth;
            this.height = height;
            // A null location keeps whatever location the chained default constructor left in
            // place.
            if (location != null)
                this.location = location;
        }
        #endregion
        #region 拷贝构造函数
        /// <summary>
        /// 拷贝构造函数
        /// </summary>

        public BoxSolid(BoxSolid box) : base(box)
        {
            // The base copy constructor copies the inherited state; when box is null the
            // dimensions stay at the double default of zero.
            if (box != null)
            {
                this.width = box.Width;
                this.depth = box.Depth;
                this.height = box.Height;
            }
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            BoxSolid box = new BoxSolid(this);
            return box;
        }
        #endregion
    }
}
