using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData
{
    [Serializable]
    [DebuggerDisplay("Type={this.type}")]
    public sealed class ExtrusionData : GraphicsData, ICloneable, IEquatable<ExtrusionData>
    {
        #region Private fields

        /// <summary>
        /// The extrusion.
        /// </summary>
        private Path3D extrusion;

        #endregion

        #region Public properties

        /// <summary>
        /// Sets or gets the extrusion.
        /// </summary>
        public Path3D Extrusion
        {
            // Gets or sets the extrusion
            get { return this.extrusion; }
            set { this.extrusion = value; }
        }

        /// <summary>
        /// Gets the StartPoint.
        /// </summary>
        public Point3D StartPoint
        {
            get
            {
                if (this.extrusion != null)
                    return this.extrusion.StartPoint;
                return Point3D.Origin;
            }
        }

        /// <summary>
        /// Gets end point of the extrusion.
        /// </summary>
        public Point3D EndPoint
        {
            get
            {
                if (this.extrusion != null)
                    return this.extrusion.EndPoint;
                return Point3D.Origin;
            }
            set
            {
                if (value != null)
                    this.extrusion = new Path3D(new Segment3D(Point3D.Origin, value), true);
                else
                    this.extrusion = new Path3D(new Segment3D(), true);
            }
        }

        /// <summary>
        /// Sets and gets the Vector.
        /// </summary>
        public Vector3D Vector
        {
            get
            {
                return new Vector3D(new Segment3D(StartPoint, EndPoint));
            }
            set
            {
                if (value != null)
                    extrusion = new Path3D(new Segment3D(Point3D.Origin, (Point3D)value), true);
                else
                    extrusion = new Path3D(new Segment3D(), true);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtrusionData"/> class.
        /// </summary>
        public ExtrusionData()
            : base()
        {
            this.type = GraphicsDataType.Extrusion;
            extrusion = new Path3D(new Segment3D(), true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtrusionData"/> class.
        /// </summary>
        /// <param name="solid3D">The solid3D.</param>
        public ExtrusionData(Solid3D solid3D)
            : this()
        {
            if (solid3D != null)
            {
                if(solid3D.Extrusion!=null)
                    this.extrusion = (Path3D)solid3D.Extrusion.Clone();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtrusionData"/> class.
        /// </summary>
        /// <param name="clone">The clone.</param>
        public ExtrusionData(ExtrusionData clone)
            : base(clone)
        {
            if (clone.Extrusion != null)
                this.extrusion = (Path3D)clone.Extrusion.Clone();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Is valid extrusion.
        /// </summary>
        /// <returns>Returns false if the extrusion is closed and not degenerated, else true.</returns>
        public bool IsValid()
        {
            if (this.extrusion != null)
            {
                if (this.extrusion.IsClosed())
                    return this.extrusion.IsDegenerated();
            }
            return true;
        }

        /// <summary>
        /// Is deformed extrusion.
        /// </summary>
        /// <returns>Returns true if the extrusion is deformed else false.</returns>
        public bool IsDeformedExtrusion()
        {
            if (this.extrusion != null)
            {
                if (!this.extrusion.IsMultiCurve)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Is undeformed extrusion.
        /// </summary>
        /// <returns>Returns true if the extrusion is undeformed else false.</returns>
        public bool IsUndeformedExtrusion()
        {
            if (this.extrusion != null)
            {
                if (this.extrusion.IsMultiCurve)
                    return true;
            }
            return false;
        }

        #endregion

        #region Protected internal methods

        /// <summary>
        /// Gets this object as byte array.
        /// </summary>
        /// <returns>The converted object.</returns>
        protected internal override byte[] GetBytes()
        {
            return SerializeToBytes(this);
        }

        /// <summary>
        /// Gets the graphics data from binary.
        /// </summary>
        /// <param name="binary">The binary.</param>
        /// <returns>The reverted <see cref="GraphicsData"/> instance.</returns>
        protected internal override GraphicsData GetData(byte[] binary)
        {
            return DeserializeFromBytes(binary);
        }

        #endregion

        #region Private, helper methods

        /// <summary>
        /// Gets this object as byte array.
        /// </summary>
        /// <param name="source">The source object.</param>
        /// <returns>The converted object.</returns>
        private static byte[] SerializeToBytes(ExtrusionData source)
        {
            byte[] data = null;
            try
            {
                if (source != null)
                {
                    using (var stream = new MemoryStream())
                    {
                        using (var gzip = new GZipStream(stream, CompressionMode.Compress))
                        {
                            new BinaryFormatter().Serialize(gzip, source);
                        }
                        data = stream.ToArray();
                    }
                }
            }
            catch
            { }
            return data;
        }

        /// <summary>
        /// Gets the graphics data from binary.
        /// </summary>
        /// <param name="binary">The binary.</param>
        /// <returns>The reverted <see cref="GraphicsData"/> instance.</returns>
        private static ExtrusionData DeserializeFromBytes(byte[] binary)
        {
            ExtrusionData data = null;
            try
            {
                if (binary != null)
                {
                    object p = null;
                    using (var stream = new MemoryStream(binary))
                    {
                        using (var gzip = new GZipStream(stream, CompressionMode.Decompress))
                        {
                            p = new BinaryFormatter()
                            {
                                Binder = new GraphicDataDeserializationBinder()
                            }.Deserialize(gzip);
                        }
                    }
                    if (p != null)
                    {
                        data = (ExtrusionData)p;
                    }
                }
            }
            catch
            { }
            return data;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets a cloned instance of this.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        public override object Clone()
        {
            return new ExtrusionData(this);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns>
        /// True if obj and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public bool Equals(ExtrusionData other)
        {
            return this == other;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns>
        /// True if obj and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public override bool Equals(object other)
        {
            return other is ExtrusionData && this == (ExtrusionData)other;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Operator overloads

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(ExtrusionData left, ExtrusionData right)
        {
            if (left is null && right is null)
            {
                return true;
            }
            if (left is null)
            {
                return false;
            }
            if (right is null)
            {
                return false;
            }
            byte[] leftBytes = left.GetBytes();
            byte[] rightBytes = right.GetBytes();
            if (leftBytes is null || rightBytes is null)
            {
                return ReferenceEquals(left, right);
            }
            return CompareFunctions.CompareByte(leftBytes, rightBytes);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(ExtrusionData left, ExtrusionData right)
        {
            return !(left == right);
        }

        #endregion
    }
}
