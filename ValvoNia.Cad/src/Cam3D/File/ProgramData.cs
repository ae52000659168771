using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.File
{
    /// <summary>
    /// Provides a way to store program parameters.
    /// </summary>
    [Serializable]
    [XmlRoot("ProgramData")]
    public class ProgramData : IXmlSerializable, ICloneable
    {
        #region Private fields

        private Dictionary<string, string> parameters;

        #endregion

        #region Public properties

        /// <summary>
        /// A collection of parameters.
        /// </summary>
        public Dictionary<string, string> Parameters => parameters;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramData"/> class.
        /// </summary>
        public ProgramData()
        {
            parameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramData"/> class by copying from another object.
        /// </summary>
        /// <param name="clone">The data source.</param>
        public ProgramData(ProgramData clone) : this()
        {
            // The this() call has already created an empty dictionary; it is replaced with a fresh
            // one so the copy never shares the source's dictionary.
            if (clone.Parameters != null)
            {
                parameters = new Dictionary<string, string>();
                foreach (var pair in clone.Parameters.Keys)
                {
                    // Null or empty values are added as they are, since calling Clone on a null
                    // string would throw; a key whose value is null is still copied.
                    if (!string.IsNullOrEmpty(clone.Parameters[pair]))
                        parameters.Add(pair, (string)clone.Parameters[pair].Clone());
                    else
                        parameters.Add(pair, clone.Parameters[pair]);
                }
            }
        }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads nothing unless the reader is positioned on a Parameters element; any other
            // position leaves the dictionary unchanged and the reader where it was.
            if (reader.Name == "Parameters")
            {
                if (reader.IsStartElement())
                {
                    if (reader.IsEmptyElement)
                    {
                        reader.Read();
                        return;
                    }
                    reader.Read();
                    // Each child element name becomes a key and its text the value. The loop stops
                    // at the Parameters end tag. A repeated child name throws from Dictionary.Add.
                    while (reader.Name != "Parameters")
                    {
                        string name = reader.Name;
                        string content = reader.ReadElementString();
                        if (!string.IsNullOrEmpty(name))
                        {
                            parameters.Add(name, content);
                        }
                    }
                    // Moves past the closing Parameters tag so the caller's reader continues after
                    // this element.
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Writes each parameter as an element named after its key. Keys must therefore be valid
        /// XML names, otherwise the writer throws. No Parameters wrapper is written here, while
        /// ReadXml expects one.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (parameters != null && parameters.Count > 0)
            {
                foreach (var key in parameters.Keys)
                {
                    writer.WriteElementString(key, parameters[key]);
                }
            }
        }

        #endregion

        #region ICloneable implementation

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Delegates to the copy constructor, so the clone has its own dictionary.
            return new ProgramData(this);
        }

        #endregion
    }
}
