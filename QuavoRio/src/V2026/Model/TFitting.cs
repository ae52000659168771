/*
 * Wraps a native Tekla Fitting behind the API IFitting interface. The Plane property converts
 * between the native plane and TPlane wrappers, and Delete, Insert, Modify and Select cast the
 * wrapped object to Fitting and return the native call's result.
 */
using System;
using System.Linq;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;
using QuavoRio.V2026.Solid;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// 切割类
    /// </summary>
    [Serializable]
    public class TFitting : QuavoRio.V2026.Model.TBoolean, QuavoRio.Api.Model.IFitting
    {
        #region 属性

        /// <summary>
        /// 切割板的位置
        /// </summary>
        public virtual QuavoRio.Api.Model.IPlane Plane
        {
            get
            {
                // With no native object there is no plane, so the getter returns null and builds
                // no wrapper.
                if (this.obj == null) return null;
                // A new TPlane wrapper is built on every read.
                return new TPlane(((global::Tekla.Structures.Model.Fitting)this.obj).Plane);
            }
            set
            {
                // Without a native object the assignment is dropped. Otherwise value.Obj must be a
                // Tekla Plane: a null value throws NullReferenceException and any other type
                // throws InvalidCastException.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Fitting)this.obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// The base constructor runs first, then obj is set to a new native Fitting.
        /// </summary>
        public TFitting() : base() { obj = new global::Tekla.Structures.Model.Fitting(); }
        public TFitting(object obj) : base(obj) { }

        #endregion

        #region 继承方法
        /// <summary>
        /// The cast of a null obj gives null, so calling this with no native object throws
        /// NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Fitting)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Fitting)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Fitting)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Fitting)obj).Select();
        }

        #endregion
    }
}
