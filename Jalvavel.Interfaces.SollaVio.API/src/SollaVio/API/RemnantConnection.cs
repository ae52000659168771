/*
 * Pairs two remnant IDs and turns them into the RemnantConnection element with FsRemnantID and
 * SpRemnantID attributes. CommonTools writes this element into bar ext IDs and reads it back.
 */
namespace Jalvavel.Interfaces.SollaVio.API
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Class RemnantConnection.
    /// </summary>
    /// <seealso cref="System.IEquatable{Jalvavel.Interfaces.SollaVio.API.RemnantConnection}" />
    public class RemnantConnection : IEquatable<RemnantConnection>
    {
        private string fS_RemnantID;
        [System.Xml.Serialization.XmlAttribute]
        public string FsRemnantID { get => fS_RemnantID; set => fS_RemnantID = value; }

        private string sP_RemnantID;
        [System.Xml.Serialization.XmlAttribute]
        public string SpRemnantID { get => sP_RemnantID; set => sP_RemnantID = value; }

        /// <summary>
        /// Compares both IDs after trimming, using ordinal, case-sensitive string equality.
        /// </summary>
        public bool Equals(RemnantConnection other)
        {
            return FsRemnantID.Trim().Equals(other.FsRemnantID.Trim()) && SpRemnantID.Trim().Equals(other.SpRemnantID.Trim());
        }

        public string ToXmlString()
        {
            return new XElement(nameof(RemnantConnection), new XAttribute(nameof(FsRemnantID), FsRemnantID), new XAttribute(nameof(SpRemnantID), SpRemnantID)).ToString();
        }

        /// <summary>
        /// Builds the same element as ToXmlString, but as an XElement that can be added to a
        /// document.
        /// </summary>
        public XElement ToXml() { return new XElement(nameof(RemnantConnection), new XAttribute(nameof(FsRemnantID), FsRemnantID), new XAttribute(nameof(SpRemnantID), SpRemnantID)); }
    }
}
