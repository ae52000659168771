using ValvoNia.Base;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Pni
{
    /// <summary>
    /// Measurements are written only when they hold a positive value, so a zone read back from an
    /// omitted element keeps a null measurement.
    /// </summary>
    [System.Serializable]
    public class Zone
    {
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        [XmlElement("Position")]
        public Measurement Position { get; set; }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        /// <value>The length.</value>
        [XmlElement("Length")]
        public Measurement Length { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        [XmlElement("Width")]
        public Measurement Width { get; set; }

        /// <summary>
        /// Gets or sets the clamps.
        /// </summary>
        /// <value>The clamps.</value>
        [XmlArray("Clamps")]
        [XmlArrayItem("Clamp")]
        public List<Clamp> Clamps { get; set; }

        /// <summary>
        /// Determines whether [should serialize position].
        /// </summary>
        /// <returns>True if [should serialize position]; otherwise, false.</returns>
        public bool ShouldSerializePosition()
        {
            // XmlSerializer calls this by name; a null or non-positive position is left out of the
            // output instead of being written as zero.
            return Position is object && Position.Value > 0;
        }

        /// <summary>
        /// Determines whether [should serialize length].
        /// </summary>
        /// <returns>True if [should serialize length]; otherwise, false.</returns>
        public bool ShouldSerializeLength()
        {
            // A null or non-positive length is omitted from the XML, so zero and negative values
            // never appear in a saved file.
            return Length is object && Length.Value > 0;
        }

        /// <summary>
        /// Determines whether [should serialize width].
        /// </summary>
        /// <returns>True if [should serialize width]; otherwise, false.</returns>
        public bool ShouldSerializeWidth()
        {
            // Same rule as length: only a width above zero is written.
            return Width is object && Width.Value > 0;
        }
    }
}
