namespace Jalvavel.Graphics.GraphicsData
{
    using Newtonsoft.Json;
    using Jalvavel.Graphics.Metadata;
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Internal class that implements the binder.
    /// </summary>
    internal sealed class GraphicDataDeserializationBinder : SerializationBinder
    {
        #region Override methods

        /// <inheritdoc cref="SerializationBinder"/>
        public override Type BindToType(string? assemblyName, string? typeName)
        {
            string? _TypeName = typeName;
            string? _AssemblyName = assemblyName;
            Type? result = default;

            if (typeName.Contains(","))
            {
                int nLength = typeName.IndexOf(",");
                _TypeName = typeName.Substring(0, nLength) + ",";
            }

            if (assemblyName.Contains(","))
            {
                int nLength = assemblyName.IndexOf(",");
                _AssemblyName = assemblyName.Substring(0, nLength);
            }

            if (_TypeName.Contains(", Version=") || _TypeName.Contains(", Version=1.26.0.24094"))
            {
                _TypeName = _TypeName.Replace(", Version=1.26.0.24094", ", Version=1.26.0.24073");
                result = Type.GetType(string.Format("{0}", _TypeName));
            }
            else
            {
                result = Type.GetType(string.Format("{0}, {1}", _TypeName, _AssemblyName));
                if (result != null)
                {
                    return result;
                }

                if (_TypeName.Contains("Identity16Bytes"))
                {
                    _TypeName = _TypeName.Replace("Identity16Bytes", "ResponderID");
                }

                if (_TypeName.Contains("OcspObjectIdentifiers"))
                {
                    _TypeName = _TypeName.Replace("OcspObjectIdentifiers", "DerObjectIdentifier");
                }
                result = Type.GetType(string.Format("{0}", _TypeName));
            }

            if (result == null)
            {
                result = Type.GetType(string.Format("{0}, {1}", _TypeName, _AssemblyName));
            }

            return result;
        }
        #endregion
    }

    /// <summary>
    /// Class that represetns the data to be stored in the metadata.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Type={this.type}")]
    public abstract class GraphicsData : ICloneable, IDisposable
    {
        #region Attributes

        /// <summary>
        /// Storage the type of data.
        /// </summary>
        protected GraphicsDataType type;

        /// <summary>
        /// Storgae the scope of the data.
        /// </summary>
        protected ItemData itemData;
        #endregion

        #region Properties

        /// <summary>
        /// Get the type of data.
        /// </summary>
        public GraphicsDataType Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary>
        /// Get or set the scope ot the data.
        /// </summary>
        public ItemData ItemData
        {
            get
            {
                return this.itemData;
            }
            set
            {
                this.itemData = value;
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <seealso cref="GraphicsData"/> class.
        /// </summary>
        public GraphicsData()
        {
            this.type = GraphicsDataType.Unknown;
            this.itemData = new();
        }

        /// <summary>
        /// Initializes a new instance of the <seealso cref="GraphicsData"/> class.
        /// </summary>
        /// <param name="clone">
        /// Class to be cloned.
        /// </param>
        public GraphicsData(GraphicsData clone)
        {
            this.type = clone.Type;
            if (clone.ItemData is not null)
            {
                this.itemData = (ItemData)clone.ItemData.Clone();
            }
        }
        #endregion
        #region IDisposable methods

        /// <inheritdoc cref="IDisposable"/>
        public virtual void Dispose()
        {
            this.itemData = null;
        }
        #endregion
        #region Protected methods

        /// <summary>
        /// Method that serialize the current instance.
        /// </summary>
        /// <returns>
        /// Array of bytes of the current instance.
        /// </returns>
        protected internal virtual byte[] GetBytes()
        {
            return default;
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
        protected internal virtual GraphicsData GetData(byte[] binary)
        {
            return default;
        }
        #endregion
        #region Virtual methods

        /// <inheritdoc cref="ICloneable"/>
        public virtual object Clone()
        {
            return default;
        }
        #endregion
    }
}
