/*
 * Part-level wrappers around 3D model geometry, plus a container that groups them. PartGeometry3D
 * holds one Geometry3D alongside the id, guid and type it inherits. PartSolid3D narrows that
 * geometry to a Solid3D, serialized as a Solid element. PartGeometries3D buckets a list of parts
 * by GeometryType so callers can fetch one bucket or flatten them all.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Modeling
{
    [XmlInclude(typeof(PartSolid3D))]
    [XmlInclude(typeof(PartCad3D))]
    public abstract class PartGeometry3D : CadGeometry
    {
        #region Fields
        protected Geometry3D geometry;
        #endregion

        #region Properties
        [XmlIgnore]
        public Geometry3D Geometry
        {
            get { return geometry; }
            set { geometry = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Subclass constructors chain here and then set their own type and geometry.
        /// </summary>
        public PartGeometry3D()
        {
            this.id = -1;
            this.guid = string.Empty;
            this.type = GeometryType.Unknown;
            this.geometry = null;
        }

        /// <summary>
        /// Copies only id, guid and type; geometry stays null for the subclass to fill, and guid
        /// stays null when the source guid is null or empty.
        /// </summary>
        public PartGeometry3D(PartGeometry3D clone)
        {
            this.id = clone.Id;
            if (!string.IsNullOrEmpty(clone.Guid))
                this.guid = clone.Guid.Clone() as string;
            this.type = clone.Type;
        }
        #endregion

        #region ICloneable
        public override object Clone()
        {
            return null;
        }
        #endregion
    }

    public class PartGeometries3D
    {
        /// <summary>
        /// Null when the constructor received a null list, and then every lookup returns null;
        /// otherwise it holds one list per GeometryType present in the input.
        /// </summary>
        private Dictionary<GeometryType, List<PartGeometry3D>> dicGeometries;

        public List<PartGeometry3D> this[GeometryType type]
        {
            get { return this.GetGeometries(type); }
        }

        /// <summary>
        /// Parts keep their input order within each bucket: types Cad, Unknown, Cad give two keys,
        /// with the Cad list holding the first and third parts. An empty list yields an empty
        /// dictionary, and a null element throws when its Type is read.
        /// </summary>
        public PartGeometries3D(List<PartGeometry3D> geometryList)
        {
            if (geometryList != null)
            {
                this.dicGeometries = new Dictionary<GeometryType, List<PartGeometry3D>>();
                foreach (var geo in geometryList)
                {
                    if (!this.dicGeometries.ContainsKey(geo.Type))
                    {
                        this.dicGeometries.Add(geo.Type, new List<PartGeometry3D>());
                    }
                    if (this.dicGeometries.ContainsKey(geo.Type))
                        this.dicGeometries[geo.Type].Add(geo);
                }
            }
        }
        /// <summary>
        /// This is a separate overload because List&lt;PartSolid3D&gt; does not convert to
        /// List&lt;PartGeometry3D&gt;; the grouping is the same.
        /// </summary>
        public PartGeometries3D(List<PartSolid3D> geometryList)
        {
            if (geometryList != null)
            {
                this.dicGeometries = new Dictionary<GeometryType, List<PartGeometry3D>>();
                foreach (var geo in geometryList)
                {
                    if (!this.dicGeometries.ContainsKey(geo.Type))
                    {
                        this.dicGeometries.Add(geo.Type, new List<PartGeometry3D>());
                    }
                    if (this.dicGeometries.ContainsKey(geo.Type))
                        this.dicGeometries[geo.Type].Add(geo);
                }
            }
        }
        /// <summary>
        /// Builds a new flat list bucket by bucket, in the dictionary's key order; it returns an
        /// empty list for empty input and null only when built from a null list.
        /// </summary>
        public List<PartGeometry3D> GetAllGeometries()
        {
            if (this.dicGeometries != null)
            {
                List<PartGeometry3D> geometries = new List<PartGeometry3D>();
                foreach (var key in this.dicGeometries.Keys)
                {
                    var subList = this.dicGeometries[key];
                    if (subList != null && subList.Count > 0)
                        foreach (var geo in subList)
                            geometries.Add(geo);
                }
                return geometries;
            }
            return null;
        }
        /// <summary>
        /// Returns the stored bucket itself, so changes to the returned list change this container;
        /// returns null for a type with no parts.
        /// </summary>
        public List<PartGeometry3D> GetGeometries(GeometryType type)
        {
            if (this.dicGeometries != null)
            {
                if (this.dicGeometries.ContainsKey(type))
                    return this.dicGeometries[type];
            }

            return null;
        }
    }

    public class PartSolid3D : PartGeometry3D
    {
        #region Properties
        [XmlIgnore]
        public Solid3D Geometry
        {
            get { return (Solid3D)this.geometry; }
            set { this.geometry = value; }
        }

        [XmlElement("Solid")]
        public Solid3D Solid
        {
            get { return (Solid3D)this.geometry; }
            set { this.geometry = value; }
        }
        #endregion

        #region Constructors
        public PartSolid3D()
            : base()
        {
            // Starts with an empty Solid3D, which the solid-taking constructor then replaces, even
            // with null.
            this.geometry = new Solid3D();
        }
        public PartSolid3D(GeometryType geometryType)
            : this()
        {
            this.type = geometryType;

        }

        public PartSolid3D(GeometryType geometryType, Solid3D solid)
            : this(geometryType)
        {

            this.geometry = solid;
        }

        /// <summary>
        /// Accepts any part. The cast throws InvalidCastException if the source geometry's Clone
        /// returns something other than a Solid3D, while a null result leaves geometry null.
        /// </summary>
        public PartSolid3D(PartGeometry3D clone) : base(clone)
        {

            if (clone.Geometry != null)
                this.geometry = (Solid3D)clone.Geometry.Clone();
        }
        #endregion

        #region ICloneable
        public override object Clone()
        {
            return new PartSolid3D(this);
        }
        #endregion
    }
}
