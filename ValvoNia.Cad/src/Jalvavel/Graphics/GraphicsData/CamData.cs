using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Jalvavel.Graphics.GraphicsData
{
    [Serializable]
    [DebuggerDisplay("Type={this.type}, Profile={this.profile}, Cam={this.camString}")]
    public sealed class CamData : GraphicsData, ICloneable, IEquatable<CamData>
    {
        #region Private fields

        /// <summary>
        /// The Cam string.
        /// </summary>
        private string camString;
        /// <summary>
        /// The profile.
        /// </summary>
        private Profile_Category profile;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the Cam string.
        /// </summary>
        public string CamString
        {
            get
            {
                return this.camString;
            }
            private set
            {
                this.camString = value;
            }
        }

        /// <summary>
        /// Gets the profile.
        /// </summary>
        public Profile_Category Profile
        {
            get
            {
                return this.profile;
            }
            private set
            {
                this.profile = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CamData"/> class.
        /// </summary>
        public CamData()
            : base()
        {
            this.type = GraphicsDataType.Cam;
            this.camString = string.Empty;
            this.profile = Profile_Category.Null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CamData"/> class.
        /// </summary>
        /// <param name="camString">The Cam string.</param>
        /// <param name="profile">The profile.</param>
        public CamData(string camString, Profile_Category profile = Profile_Category.Null)
            : this()
        {
            this.camString = camString;
            this.profile = profile;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CamData"/> class.
        /// </summary>
        /// <param name="clone">The clone value.</param>
        public CamData(CamData clone)
            : base(clone)
        {
            if (clone.CamString != null)
                this.camString = (string)clone.CamString.Clone();
            this.profile = clone.Profile;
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
        private static byte[] SerializeToBytes(CamData source)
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
        private static CamData DeserializeFromBytes(byte[] binary)
        {
            CamData data = null;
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
                        data = (CamData)p;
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
            return new CamData(this);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns>
        /// True if obj and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public bool Equals(CamData other)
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
            return other is CamData && this == (CamData)other;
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
        public static bool operator ==(CamData left, CamData right)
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
        public static bool operator !=(CamData left, CamData right)
        {
            return !(left == right);
        }

        #endregion
    }
}
