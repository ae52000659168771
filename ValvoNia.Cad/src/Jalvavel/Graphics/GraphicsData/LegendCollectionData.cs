namespace Jalvavel.Graphics.GraphicsData
{
    using Newtonsoft.Json;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Class that represents a serializable collection of legends.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, NbLegends={this.legends.Count}")]
    public sealed class LegendCollectionData : GraphicsData, ICloneable, IEquatable<LegendCollectionData>
    {
        #region Attributes

        /// <summary>
        /// Storage of a list of legends.
        /// </summary>
        private List<LegendData> legends;

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the list of legends.
        /// </summary>
        public List<LegendData> Legends
        {
            get
            {
                return this.legends;
            }
            private set
            {
                this.legends = value;
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="LegendCollectionData"/> class.
        /// </summary>
        public LegendCollectionData(): base()
        {
            this.type = GraphicsDataType.LegendCollection;
            this.legends = new();
        }

        /// <summary>
        /// Initializes an instance of the <see cref="LegendCollectionData"/> class.
        /// </summary>
        /// <param name="clone">The clone of instance to clone.</param>
        public LegendCollectionData(LegendCollectionData clone) : base(clone)
        {
            if (clone.Legends is not null)
            {
                this.legends = new();
                foreach (var legend in clone.Legends)
                {
                    this.legends.Add((LegendData)legend.Clone());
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
        private static byte[] SerializeMethod(LegendCollectionData instance)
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
        private static LegendCollectionData DeserializeMethod(byte[] binary)
        {
            object result = default;

            try
            {
                if (binary != null)
                {
                    using (MemoryStream memory = new(binary))
                    {

                        using (GZipStream gzip = new(memory, System.IO.Compression.CompressionMode.Decompress))

                        result = new BinaryFormatter() { Binder = new LegendDataBinder() }.Deserialize(gzip);
                    }

                    if (result is not null)
                    {
                        return (LegendCollectionData)result;
                    }
                }
            }
            catch
            {
            }

            return default;
        }

        /// <summary>
        /// Binder that resolves only the types that legend bytes hold, of a legend collection or of a single legend.
        /// </summary>
        internal sealed class LegendDataBinder : SerializationBinder
        {
            private static readonly Type[] legendTypes =
            {
                typeof(LegendCollectionData), typeof(List<LegendData>), typeof(LegendData), typeof(LegendData[]), typeof(GraphicsDataType),
                typeof(Metadata.ItemData), typeof(ObjectType), typeof(EntityType), typeof(PrecisionType), typeof(DeformationState),
                typeof(Color), typeof(LegendSymbol),
            };

            /// <inheritdoc cref="SerializationBinder"/>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type result = new GraphicDataDeserializationBinder().BindToType(assemblyName, typeName) ?? System.Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(legendTypes, result) < 0)
                {
                    throw new SerializationException("Legend data cannot hold " + typeName + ".");
                }

                return result;
            }
        }
        #endregion

        #region ICloneable interface

        /// <inheritdoc cref="ICloneable"/>
        public override object Clone()
        {
            return new LegendCollectionData(this);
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
        public bool Equals(LegendCollectionData? other)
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
            return other is LegendCollectionData && this == (LegendCollectionData)other;
        }

        /// <summary>
        /// Method that obtain the hashcode of the current instance.
        /// </summary>
        /// <returns>
        /// Hashcode of the current instance.
        /// </returns>
        public override int GetHashCode()
        {
            byte[] bytes = this.GetBytes();
            if (bytes is null)
            {
                return 0;
            }

            int hash = 17;
            foreach (byte value in bytes)
            {
                hash = unchecked((hash * 31) + value);
            }

            return hash;
        }
        #endregion
        #region Operators

        /// <summary>
        /// Method that check if two instances are equals.
        /// </summary>
        /// <param name="left">
        /// First instance..
        /// </param>
        /// <param name="right">
        /// Second instance.
        /// </param>
        /// <returns>
        /// Return <see langword="true"/> if the instances are equals, 
        /// otherwise, returns <see langword="false"/>.
        /// </returns>
        public static bool operator ==(LegendCollectionData left, LegendCollectionData right)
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
        public static bool operator !=(LegendCollectionData left, LegendCollectionData right)
        {
            return !(left == right);
        }
        #endregion
    }
}
