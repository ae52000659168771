/*
 * Wraps a native Tekla Grid behind the API IGrid interface. Most properties read and write the
 * matching property of the wrapped Grid. When no native object is present, getters return an empty
 * string, zero or false, and setters drop the value. Delete, Insert, Modify and Select cast the
 * wrapped object to Grid and return the native result.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// 网格
    /// </summary>
    [Serializable]
    public class TGrid : TModelObject, QuavoRio.Api.Model.IGrid
    {
        #region 属性

        /// <summary>
        /// 获取或设置颜色属性的值
        /// </summary>
        public virtual int Color
        {
            get { return 0; }
            set { }
        }
        /// <summary>
        /// 获取或设置用于定义X方向网格线坐标的属性值
        /// </summary>
        public virtual string CoordinateX
        {
            get
            {
                // With no native grid the getter returns string.Empty instead of null, so callers
                // can use the result as text without a null check in that case.
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX;
            }
            set
            {
                // With no native grid the new coordinates are dropped without any error, so a
                // later read still gives string.Empty.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义Y方向网格线坐标的属性值
        /// </summary>
        public virtual string CoordinateY
        {
            // Y coordinates follow the same rule as X: string.Empty with no native grid, otherwise
            // the native string as it is.
            get
            {
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY;
            }
            set
            {
                // The string goes to the native grid unchecked; any parsing or validation happens
                // on the Tekla side.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义Z方向网格线坐标的属性值
        /// </summary>
        public virtual string CoordinateZ
        {
            // Z coordinates follow the same rule: string.Empty with no native grid, otherwise the
            // native string.
            get
            {
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义磁性区域扩展值的属性值
        /// </summary>
        public virtual double ExtensionForMagneticArea
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 获取或设置用于定义左侧X的扩展值的属性值
        /// </summary>
        public virtual double ExtensionLeftX
        {
            // The extension getters here and below return 0 with no native grid, which a caller
            // cannot tell apart from a real zero extension.
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX;
            }
            set
            {
                // Setting an extension with no native grid has no effect, so the value is lost.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义左侧Y的扩展值的属性值
        /// </summary>
        public virtual double ExtensionLeftY
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义左侧Z的扩展值的属性值
        /// </summary>
        public virtual double ExtensionLeftZ
        {
            // Like the other left extensions: 0 with no native grid, otherwise the native value.
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义右侧X的扩展值的属性值
        /// </summary>
        public virtual double ExtensionRightX
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX;
            }
            set
            {
                // Right extensions use the same rule: the value is written only when a native grid
                // is present.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义右侧Y的扩展值的属性值
        /// </summary>
        public virtual double ExtensionRightY
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义右侧Z的扩展值的属性值
        /// </summary>
        public virtual double ExtensionRightZ
        {
            // As with the other extensions, a missing native grid reads as 0.
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义是否具有磁性的属性值
        /// </summary>
        public virtual bool IsMagnetic
        {
            get
            {
                if (this.obj == null) return false;
                // The value is read through the GridBase view of the grid; the first cast to Grid
                // throws InvalidCastException if the wrapped object is not a Grid.
                return ((global::Tekla.Structures.Model.GridBase)(global::Tekla.Structures.Model.Grid)this.obj).IsMagnetic;
            }
            set
            {
                // The write also goes through the GridBase view and is dropped when no native grid
                // is present.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridBase)(global::Tekla.Structures.Model.Grid)this.obj).IsMagnetic = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义X方向标签的属性值
        /// </summary>
        public virtual string LabelX
        {
            get
            {
                // Label getters return string.Empty with no native grid, otherwise the native
                // label.
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Grid)this.obj).LabelX;
            }
            set
            {
                // The label is written only when a native grid is present; it is not checked here.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).LabelX = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义Y方向标签的属性值
        /// </summary>
        public virtual string LabelY
        {
            get
            {
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Grid)this.obj).LabelY;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).LabelY = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义Z方向标签的属性值
        /// </summary>
        public virtual string LabelZ
        {
            get
            {
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ;
            }
            set
            {
                // Same rule as the X and Y labels: written only when a native grid exists.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义名称的属性值
        /// </summary>
        public virtual string Name
        {
            get
            {
                if (this.obj == null) return string.Empty;
                // Name is read through the GridBase view, like IsMagnetic, and gives string.Empty
                // when no native grid is present.
                return ((global::Tekla.Structures.Model.GridBase)(global::Tekla.Structures.Model.Grid)this.obj).Name;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridBase)(global::Tekla.Structures.Model.Grid)this.obj).Name = value;
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 创建网格
        /// </summary>
        public TGrid()
        {
            // The base constructor runs first, then this wrapper gets its own new native Grid.
            this.obj = new global::Tekla.Structures.Model.Grid();
        }
        /// <summary>
        /// 创建网格
        /// </summary>
        public TGrid(object obj) : base(obj) { }

        #endregion

        #region 继承方法

        /// <summary>
        /// Each call casts obj to Grid; with no native object the call throws
        /// NullReferenceException, and any other wrapped type throws InvalidCastException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Select();
        }

        #endregion
    }
}
