using ValvoNia.Base.Tools;
using Jalvavel.Graphics.Metadata;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData
{
    [Serializable]
    [DebuggerDisplay("Type={this.type}, Value={this.value}")]
    public sealed class DoubleData : GraphicsData, ICloneable, IEquatable<DoubleData>
    {
        #region Private fields

        /// <summary>
        /// The value.
        /// </summary>
        private double value;
        /// <summary>
        /// The element data.
        /// </summary>
        private ElementData elementData;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the value.
        /// </summary>
        public double Value
        {
            get { return this.value; }
            private set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets the element data.
        /// </summary>
        public ElementData ElementData
        {
            get { return this.elementData; }
            set { this.elementData = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleData"/> class.
        /// </summary>
        public DoubleData()
            : base()
        {
            this.type = GraphicsDataType.Double;
            this.value = 0;
            this.elementData = new ElementData();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleData"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public DoubleData(double value)
            : this()
        {
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleData"/> class.
        /// </summary>
        /// <param name="clone">The clone value.</param>
        public DoubleData(DoubleData clone)
           : base(clone)
        {
            this.value = clone.Value;
            if (clone.ElementData != null)
                this.elementData = (ElementData)clone.ElementData.Clone();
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
        private static byte[] SerializeToBytes(DoubleData source)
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
        private static DoubleData DeserializeFromBytes(byte[] binary)
        {
            DoubleData data = null;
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
                        data = (DoubleData)p;
                    }
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "DoubleData.DeserializeFromBytes", "DoubleData.DeserializeFromBytes", false);
            }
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
            return new DoubleData(this);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns>
        /// True if obj and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public bool Equals(DoubleData other)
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
            return other is DoubleData && this == (DoubleData)other;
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
        public static bool operator ==(DoubleData left, DoubleData right)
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
        public static bool operator !=(DoubleData left, DoubleData right)
        {
            return !(left == right);
        }

        #endregion
    }
}
