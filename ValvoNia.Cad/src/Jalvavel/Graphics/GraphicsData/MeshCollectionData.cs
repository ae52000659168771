namespace Jalvavel.Graphics.GraphicsData
{
    using Newtonsoft.Json;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Class that represents a serializable collection of meshes.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, NbSolids={this.meshes.Count}")]
    public sealed class MeshCollectionData : GraphicsData, ICloneable, IEquatable<MeshCollectionData>
    {
        #region Attributes

        /// <summary>
        /// Storage of a list of meshes.
        /// </summary>
        private List<MeshData> meshes;

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the list of meshes.
        /// </summary>
        public List<MeshData> Meshes
        {
            get
            {
                return this.meshes;
            }
            private set
            {
                this.meshes = value;
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="MeshCollectionData"/> class.
        /// </summary>
        public MeshCollectionData() : base()
        {
            this.type = GraphicsDataType.MeshCollection;
            this.meshes = new();
        }

        /// <summary>
        /// Initializes an instance of the <see cref="MeshCollectionData"/> class.
        /// </summary>
        /// <param name="clone">The clone of instance to clone.</param>
        public MeshCollectionData(MeshCollectionData clone) : base(clone)
        {
            if (clone.Meshes is not null)
            {
                this.meshes = new();
                foreach (var mesh in clone.Meshes)
                {
                    this.meshes.Add((MeshData)mesh.Clone());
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
        private static byte[] SerializeMethod(MeshCollectionData instance)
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
        private static MeshCollectionData DeserializeMethod(byte[] binary)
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
                        return (MeshCollectionData)result;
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
            return new MeshCollectionData(this);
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
        public bool Equals(MeshCollectionData? other)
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
            return other is MeshCollectionData && this == (MeshCollectionData)other;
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
        public static bool operator ==(MeshCollectionData left, MeshCollectionData right)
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
        public static bool operator !=(MeshCollectionData left, MeshCollectionData right)
        {
            return !(left == right);
        }
        #endregion
    }
}
