/*
 * Abstract base for 3D models that adds a model kind and an untyped application payload to the
 * shared geometry fields type, id and guid. Every constructor first runs the default one, which
 * resets these to unknown, -1, an empty string and null. The other constructors then overwrite
 * them from their arguments or from a source model.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Model3D
    /// </summary>
    [Serializable]
    [XmlRoot("Model3D")]
    [XmlInclude(typeof(BRep))]
    public abstract class Model3D : CadGeometry
    {
        #region 保护字段
        /// <summary>
        /// 模型类型
        /// </summary>
        protected Model3DType model3DType;
        /// <summary>
        /// 应用数据(不进行序列化)
        /// </summary>
        [NonSerialized]
        protected object objectData;

        #endregion
        #region 公共属性
        /// <summary>
        /// 模型类型
        /// </summary>
        [XmlIgnore]
        public Model3DType Model3DType
        {
            // Because the property is excluded from XML serialization, after XML deserialization
            // the kind is whatever the derived type's constructor set.
            get { return model3DType; }
            set { model3DType = value; }
        }


        #endregion
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Model3D() : base()
        {
            model3DType = Model3DType.Unknown;
            type = GeometryType.Unknown;
            id = -1;
            guid = string.Empty;
            objectData = null;
        }
        /// <summary>
        /// 构造函数(带参数)
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="id"></param>
        /// <param name="guid"></param>
        public Model3D(GeometryType geometry, int id = -1, string guid = "") : this()
        {
            this.type = geometry;
            this.id = id;
            this.guid = guid;
        }

        #endregion
        #region 拷贝构造函数
        /// <summary>
        /// 拷贝构造函数
        /// </summary>
        /// <param name="model"></param>
        public Model3D(Model3D model) : this()
        {
            if (model != null)
            {
                model3DType = model.Model3DType;
                type = model.Type;
                id = model.Id;
                if (model.Guid != null)
                    guid = (string)model.Guid.Clone();
                if (model.ObjectData != null)
                {
                    // The payload is assigned by reference, so the copy and the source share the
                    // same application object.
                    ObjectData = model.ObjectData;
                }
            }
        }

        #endregion
        #region 公共属性
        [XmlElement("ObjectData",Order = 0)]
        public object ObjectData
        {
            get { return objectData; }
            set { objectData = value; }
        }
        #endregion
    }
}
