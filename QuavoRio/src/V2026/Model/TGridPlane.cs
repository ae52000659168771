/*
 * Wraps a native Tekla GridPlane behind the API IGridPlane interface. Most properties read and
 * write the matching property of the wrapped plane, giving false, zero, empty string or null when
 * no native object exists and dropping writes in that case. Father and Plane convert between
 * native objects and the TGrid and TPlane wrappers. Delete, Insert, Modify and Select cast the
 * wrapped object to GridPlane and return the native result.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// 网格线
    /// </summary>
    [Serializable]
    public class TGridPlane : TModelObject, QuavoRio.Api.Model.IGridPlane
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
        /// 获取或设置用于定义可见性的属性值
        /// </summary>
        public virtual bool DrawingVisibility
        {
            get
            {
                // With no native grid plane, visibility reads as false, the same as a hidden
                // plane.
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility;
            }
            set
            {
                // The flag is written only when a native grid plane is present.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility = value;
            }
        }
        /// <summary>
        /// 获取或设置用于定义上方的扩展值的属性值
        /// </summary>
        public virtual double ExtensionAbove
        {
            get
            {
                // The extension getters here and below return 0 with no native plane, which
                // matches a real zero extension.
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义下方的扩展值的属性值
        /// </summary>
        public virtual double ExtensionBelow
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow;
            }
            set
            {
                // Without a native plane the value is dropped and a later read still gives 0.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义磁性区域内的向量扩展值的属性值
        /// </summary>
        public virtual double ExtensionForMagneticArea
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 获取或设置用于定义左侧的扩展值的属性值
        /// </summary>
        public virtual double ExtensionLeft
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义右侧的扩展值的属性值
        /// </summary>
        public virtual double ExtensionRight
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义父类对象的属性值
        /// </summary>
        public virtual QuavoRio.Api.Model.IGrid Father
        {
            get
            {
                // No native plane means no parent, so null is returned.
                if (this.obj == null) return null;
                // A new TGrid is built on every read and wraps whatever Parent holds, even null.
                // The cast to GridSurface throws InvalidCastException if the wrapped object is not
                // one.
                return new QuavoRio.V2026.Model.TGrid(((global::Tekla.Structures.Model.GridSurface)this.obj).Parent);
            }
            set
            {
                // value.Obj must be a native Grid, cast through GridBase to match Parent's type; a
                // null value throws NullReferenceException.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridSurface)this.obj).Parent = (global::Tekla.Structures.Model.GridBase)(global::Tekla.Structures.Model.Grid)value.Obj;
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
                // Unlike TGrid, the flag is read directly from the GridPlane without a GridBase
                // cast.
                return ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义标签的属性值
        /// </summary>
        public virtual string Label
        {
            get
            {
                if (this.obj == null) return string.Empty;
                // Returns string.Empty, not null, when no native plane is present.
                return ((global::Tekla.Structures.Model.GridPlane)this.obj).Label;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).Label = value;
            }
        }

        /// <summary>
        /// 获取或设置用于定义当前平面的属性值
        /// </summary>
        public virtual QuavoRio.Api.Model.IPlane Plane
        {
            get
            {
                if (this.obj == null) return null;
                // A new TPlane wrapper around the native plane is built on each read.
                return new QuavoRio.V2026.Model.TPlane(((global::Tekla.Structures.Model.GridPlane)this.obj).Plane);
            }
            set
            {
                // value.Obj must be a native Plane; a null value throws NullReferenceException and
                // any other type throws InvalidCastException.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)this.obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 创建网格线
        /// </summary>
        public TGridPlane()
        {
            // Owns a new native GridPlane with the native defaults.
            this.obj = new global::Tekla.Structures.Model.GridPlane();
        }

        /// <summary>
        /// 使用平面和标签创建网格线
        /// </summary>
        public TGridPlane(QuavoRio.Api.Model.IPlane Plane, string Label)
        {
            // Passes the native plane from Plane.Obj and the label to the native constructor; a
            // null Plane throws NullReferenceException before any native object is set.
            this.obj = new global::Tekla.Structures.Model.GridPlane((global::Tekla.Structures.Model.Plane)Plane.Obj, Label);
        }
        /// <summary>
        /// Wraps an existing object handed to the base class; the properties and methods here
        /// expect it to be a Tekla GridPlane.
        /// </summary>
        public TGridPlane(object obj) : base(obj) { }
        #endregion

        #region 继承方法

        /// <summary>
        /// With no native object this throws NullReferenceException; otherwise it returns the
        /// native GridPlane result.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Delete();
        }

        /// <summary>
        /// The native Insert result is returned unchanged; false is not turned into an exception.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Select();
        }

        #endregion
    }
}
