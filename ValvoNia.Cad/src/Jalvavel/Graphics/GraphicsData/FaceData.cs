namespace Jalvavel.Graphics.GraphicsData
{
    using Newtonsoft.Json;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    
    
    /// <summary>
    /// Represents a serializable collection of faces.
    /// </summary>
    [Serializable]
    public sealed class FaceData : GraphicsData, ICloneable, IEquatable<FaceData>
    {
        #region Attributes

        /// <summary>
        /// Storage of a list of faces.
        /// </summary>
        private List<Face3D> faces;

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the list of faces that will be drawn on the 3D View.
        /// </summary>
        public List<Face3D> Faces
        {
            get
            {
                return this.faces;
            }
            private set
            {
                this.faces = value;
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="FaceData"/> class.
        /// </summary>
        public FaceData()
        {
            this.type = GraphicsDataType.Faces;
            this.faces = new();
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FaceData"/> class.
        /// </summary>
        /// <param name="clone">The clone of instance to clone.</param>
        public FaceData(FaceData clone) : base(clone)
        {
            if (clone.Faces != null)
            {
                this.faces = new();
                foreach (var face in clone.Faces)
                {
                    this.faces.Add((Face3D)face.Clone());
                }
            }
        }
        #endregion
        #region Protected methods

        /// <summary>
        /// Method that serialize the current instance.
        /// </summary>
        /// <returns>
        /// Array of bytes of the current instance.
        /// </returns>
        protected internal override byte[] GetBytes()
        {
            return SerializeMethod(this);
        }

        /// <summary>
        /// Method deserialize a current instance of <see cref="GraphicsData"/>.
        /// </summary>
        /// <param name="binary">
        /// Array of bytes that serialize the instance.
        /// </param>
        /// <returns>
        /// A current instance of data.
        /// </returns>
        protected internal override GraphicsData GetData(byte[] binary)
        {
            return DeserializeMethod(binary);
        }
        #endregion
        #region Calculus Methods

        /// <summary>
        /// Method that convert a current instance in array of bytes.
        /// </summary>
        /// <param name="instance">
        /// Instance to be serialize.
        /// </param>
        /// <returns>
        /// Array of bytes of the entry.
        /// </returns>
        private static byte[] SerializeMethod(FaceData instance)
        {
            byte[] result = default;

            try
            {
                if (instance != null)
                {
                    using MemoryStream memory = new MemoryStream();

                    using (GZipStream gzip = new GZipStream(memory, System.IO.Compression.CompressionMode.Compress))

                    new BinaryFormatter().Serialize(gzip, instance);
                    result = memory.ToArray();
                }
                else
                {
                    result = default;
                }
            }
            catch
            {
            }

            return result;
        }


        /// <summary>
        /// Method that convert from array of bytes to a unique instance.
        /// </summary>
        /// <param name="binary">
        /// Array of bytes to be converted.
        /// </param>
        /// <returns>
        /// An instance of the obtain by the array of bytes.
        /// </returns>
        private static FaceData DeserializeMethod(byte[] binary)
        {
            object result = default;

            try
            {
                if (binary != null)
                {
                    using (MemoryStream memory = new(binary))
                    {

                        using (GZipStream gzip = new(memory, System.IO.Compression.CompressionMode.Decompress))

                        result = new BinaryFormatter() { Binder = new GraphicDataDeserializationBinder() }.Deserialize(gzip);
                    }

                    if (result is not null)
                    {
                        return (FaceData)result;
                    }
                }
            }
            catch
            {
            }

            return default;
        }
        #endregion

        #region ICloneable interface

        /// <inheritdoc cref="ICloneable"/>
        public override object Clone()
        {
            return new FaceData(this);
        }
        #endregion

        #region IEquatable

        /// <summary>
        /// Method that check if the current instance is equal to other instance.
        /// </summary>
        /// <param name="other">
        /// Other instance.
        /// </param>
        /// <returns>
        /// Return <see langword="true"/> if the current instance is equal to other instance,
        /// otherwise, returns <see langword="false"/>.
        /// </returns>
        public bool Equals(FaceData? other)
        {
            return this == other;
        }

        /// <summary>
        /// Method that check if the current instance is equal to other instance.
        /// </summary>
        /// <param name="other">
        /// Other instance.
        /// </param>
        /// <returns>
        /// Return <see langword="true"/> if the current instance is equal to other instance,
        /// otherwise, returns <see langword="false"/>.
        /// </returns>
        public override bool Equals(object? other)
        {
            return other is FaceData && this == (FaceData)other;
        }

        /// <summary>
        /// Method that obtain the hashcode of the current instance.
        /// </summary>
        /// <returns>
        /// Hashcode of the current instance.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
        #region Operators

        /// <summary>
        /// Method that check if two instances are equals.
        /// </summary>
        /// <param name="left">
        /// First instance.
        /// </param>
        /// <param name="right">
        /// Second instance.
        /// </param>
        /// <returns>
        /// Return <see langword="true"/> if the instances are equals, 
        /// otherwise, returns <see langword="false"/>.
        /// </returns>
        public static bool operator ==(FaceData left, FaceData right)
        {
            if (left is not null && right is not null)
            {
                byte[] lhs = left.GetBytes();
                byte[] rhs = right.GetBytes();
                if (lhs is null || rhs is null)
                {
                    return ReferenceEquals(left, right);
                }

                return CompareFunctions.CompareByte(lhs, rhs);
            }
            else if (left is null && right is not null)
            {
                return false;
            }
            else if (left is not null && right is null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Method that check if two instances are differents.
        /// </summary>
        /// <param name="left">
        /// First instance.
        /// </param>
        /// <param name="right">
        /// Second instance.
        /// </param>
        /// <returns>
        /// Return <see langword="true"/> if the instances are differents, 
        /// otherwise, returns <see langword="false"/>.
        /// </returns>
        public static bool operator !=(FaceData left, FaceData right)
        {
            return !(left == right);
        }
        #endregion
    }
}
