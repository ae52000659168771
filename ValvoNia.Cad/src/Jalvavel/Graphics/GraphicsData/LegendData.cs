namespace Jalvavel.Graphics.GraphicsData
{
    using Newtonsoft.Json;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using System;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;


    /// <summary>
    /// Class that defines a single legend.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, Label={this.label}, Color={this.color}")]
    public sealed class LegendData : GraphicsData, ICloneable, IEquatable<LegendData>
    {
        #region Attributes

        /// <summary>
        /// Storage the label of the legend.
        /// </summary>
        private string label;

        /// <summary>
        /// Storage the color of the legend.
        /// </summary>
        private Color color;

        /// <summary>
        /// Symbol of the legend.
        /// </summary>
        private LegendSymbol symbol;

        /// <summary>
        /// Option of the legend.
        /// </summary>
        private string? option;

        /// <summary>
        /// Additional information of the legend.
        /// </summary>
        private string? process;

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the label from the legend.
        /// </summary>
        public string Label
        {
            get
            {
                return this.label;
            }
            set
            {
                this.label = value;
            }
        }

        /// <summary>
        /// Get or set the <see cref="System.Drawing.Color"/> of legend.
        /// </summary>
        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        /// <summary>
        /// Get or set the <seealso cref="LegendSymbol"/> af the legend.
        /// </summary>
        public LegendSymbol Symbol
        {
            get
            {
                return this.symbol;
            }
            set
            {
                this.symbol = value;
            }
        }

        /// <summary>
        /// Get or set the additional information.
        /// </summary>
        public string? Process
        {
            get
            {
                return this.process;
            }
            set
            {
                this.process = value;
            }
        }

        /// <summary>
        /// Get or set the current option.
        /// </summary>
        public string? Option
        {
            get
            {
                return this.option;
            }
            set
            {
                this.option = value;
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="LegendData"/> class.
        /// </summary>
        public LegendData() : base()
        {
            this.type = GraphicsDataType.Legend;
            this.label = string.Empty;
            this.color = Color.Empty;
            this.symbol = LegendSymbol.None;
            this.process = string.Empty;
            this.option = string.Empty;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="LegendData"/> class.
        /// </summary>
        /// <param name="label">
        /// Label of legend.
        /// </param>
        public LegendData(string label) : this()
        {
            this.label = label;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="LegendData"/> class.
        /// </summary>
        /// <param name="clone">The clone of instance to clone.</param>
        public LegendData(LegendData clone) : base(clone)
        {
            if (clone.Label is not null)
            {
                this.label = (string)clone.Label.Clone();
            }

            this.color = clone.Color;
            this.symbol = clone.Symbol;

            if (clone.Process is not null)
            {
                this.process = (string)clone.Process.Clone();
            }

            if (clone.Option is not null)
            {
                this.option = (string)clone.Option.Clone();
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
        private static byte[] SerializeMethod(LegendData instance)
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
        private static LegendData DeserializeMethod(byte[] binary)
        {
            object result = default;

            try
            {
                if (binary != null)
                {
                    using (MemoryStream memory = new(binary))
                    {

                        using (GZipStream gzip = new(memory, System.IO.Compression.CompressionMode.Decompress))

                        result = new BinaryFormatter() { Binder = new LegendCollectionData.LegendDataBinder() }.Deserialize(gzip);
                    }

                    if (result is not null)
                    {
                        return (LegendData)result;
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
            return new LegendData(this);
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
        public bool Equals(LegendData? other)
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
            return other is LegendData && this == (LegendData)other;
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
        public static bool operator ==(LegendData left, LegendData right)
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
        public static bool operator !=(LegendData left, LegendData right)
        {
            return !(left == right);
        }
        #endregion
    }
}
