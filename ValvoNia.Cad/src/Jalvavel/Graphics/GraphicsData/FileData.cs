namespace Jalvavel.Graphics.GraphicsData
{
    using Newtonsoft.Json;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    
    /// <summary>
    /// Class that storage the file location.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, Path={this.path}")]
    public sealed class FileData : GraphicsData, ICloneable, IEquatable<FileData>
    {
        #region Attributes

        /// <summary>
        /// Storage the file location.
        /// </summary>
        string path;
        #endregion
        #region Properties

        /// <summary>
        /// Get or set the file location.
        /// </summary>
        public string Path
        {
            get
            {
                return this.path;
            }
            private set
            {
                this.path = value;
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="FileData"/> class.
        /// </summary>
        public FileData() : base()
        {
            this.type = GraphicsDataType.File;
            this.path = string.Empty;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FileData"/> class.
        /// </summary>
        /// <param name="path">
        /// Path of the model.
        /// </param>
        public FileData(string path) : this()
        {
            this.path = path;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FileData"/> class.
        /// </summary>
        /// <param name="clone">The clone of instance to clone.</param>
        public FileData(FileData clone) : base(clone)
        {
            if (clone.Path is not null)
            {
                this.path = (string)clone.Path.Clone();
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
        private static byte[] SerializeMethod(FileData instance)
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
        private static FileData DeserializeMethod(byte[] binary)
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
                        return (FileData)result;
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
            return new FileData(this);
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
        public bool Equals(FileData? other)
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
            return other is FileData && this == (FileData)other;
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
        public static bool operator ==(FileData left, FileData right)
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
        public static bool operator !=(FileData left, FileData right)
        {
            return !(left == right);
        }
        #endregion
    }
}
