/*
 * Abstract root of the 3D model geometries, holding a kind and a string guid; the XmlInclude
 * attributes let XmlSerializer handle Solid3D and Cad3D instances through this base type.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Modeling
{
    [XmlInclude(typeof(Solid3D))]
    [XmlInclude(typeof(Cad3D))]
    public abstract class Geometry3D : ICloneable
    {
        #region Fields
        protected Geometry3DType type;
        protected string guid;
        #endregion

        #region Properties
        /// <summary>
        /// Type has only a getter, so XmlSerializer skips it and the kind is set by constructors
        /// alone.
        /// </summary>
        [XmlAttribute("type")]
        public Geometry3DType Type
        {
            get { return type; }
        }

        [XmlAttribute("guid")]
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        #endregion

        #region Constructors
        public Geometry3D()
        {
            this.type = Geometry3DType.Unknown;
            this.guid = string.Empty;
        }

        /// <summary>
        /// This does not chain to the parameterless constructor, so guid stays null, not empty,
        /// when the source guid is null or empty.
        /// </summary>
        public Geometry3D(Geometry3D clone)
        {
            this.type = clone.Type;
            if (!string.IsNullOrEmpty(clone.Guid))
                this.guid = clone.Guid.Clone() as string;
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// Returns null at this level, so each concrete type has to override it to produce a copy.
        /// </summary>
        public virtual object Clone()
        {
            return null;
        }
        #endregion
    }
}
