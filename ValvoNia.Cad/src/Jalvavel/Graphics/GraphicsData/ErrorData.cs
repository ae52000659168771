using ValvoNia.Base.Tools;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData
{
    [Serializable]
    [DebuggerDisplay("Type={this.type}, ErrorType={this.errorType}")]
    public sealed class ErrorData : GraphicsData, ICloneable, IEquatable<ErrorData>
    {
        #region Private fields

        /// <summary>
        /// The entity error type.
        /// </summary>
        private EntityErrorType errorType;
        /// <summary>
        /// The details.
        /// </summary>
        private string details;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the error type.
        /// </summary>
        public EntityErrorType ErrorType
        {
            get
            {
                return this.errorType;
            }
            private set
            {
                this.errorType = value;
            }
        }

        /// <summary>
        /// Gets the details.
        /// </summary>
        public string Details
        {
            get
            {
                return this.details;
            }
            private set
            {
                this.details = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorData"/> class.
        /// </summary>
        public ErrorData()
            : base()
        {
            this.type = GraphicsDataType.Error;
            this.errorType = EntityErrorType.None;
            this.details = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorData"/> class.
        /// </summary>
        /// <param name="errorType">The error type.</param>
        public ErrorData(EntityErrorType errorType)
            : this()
        {
            this.errorType = errorType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorData"/> class.
        /// </summary>
        /// <param name="errorType">The error type.</param>
        /// <param name="details">The details.</param>
        public ErrorData(EntityErrorType errorType, string details)
            : this()
        {
            this.errorType = errorType;
            this.details = details;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorData"/> class.
        /// </summary>
        /// <param name="clone">The clone value.</param>
        public ErrorData(ErrorData clone)
            : base(clone)
        {
            if (clone.Details != null)
                this.details = (string)clone.Details.Clone();
            this.errorType = clone.ErrorType;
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
        private static byte[] SerializeToBytes(ErrorData source)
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
        private static ErrorData DeserializeFromBytes(byte[] binary)
        {
            ErrorData data = null;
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
                        data = (ErrorData)p;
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
            return new ErrorData(this);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns>
        /// True if obj and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public bool Equals(ErrorData other)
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
            return other is ErrorData && this == (ErrorData)other;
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
        public static bool operator ==(ErrorData left, ErrorData right)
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
        public static bool operator !=(ErrorData left, ErrorData right)
        {
            return !(left == right);
        }

        #endregion
    }
}
