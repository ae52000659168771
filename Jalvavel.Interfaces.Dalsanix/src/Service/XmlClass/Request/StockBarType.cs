/*
 * Describes a stock bar for XML as a bar element with profil, nuance and finition child elements.
 * All three values start empty, and a null assignment is stored as an empty string, so the getters
 * never return null.
 */
namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlRoot(ElementName = "bar")]
    [DebuggerDisplay("ProfileName = {this.ProfileName}, MaterialName = {this.MaterialName}, PaintingName = {this.PaintingName}")]
    public class StockBarType
    {
        // Fields
        private string profileName = string.Empty;
        private string materialName = string.Empty;
        private string paintingName = string.Empty;

        // Properties
        [XmlElement(ElementName = "profil")]
        public string ProfileName
        {
            get => this.profileName;
            // The inner assignment sets the field to empty and yields that value, which the outer
            // assignment then stores again.
            set => this.profileName = value ?? (this.profileName = string.Empty);
        }

        [XmlElement(ElementName = "nuance")]
        public string MaterialName
        {
            get => this.materialName;
            set => this.materialName = value ?? (this.materialName = string.Empty);
        }

        [XmlElement(ElementName = "finition")]
        public string PaintingName
        {
            get => this.paintingName;
            set => this.paintingName = value ?? (this.paintingName = string.Empty);
        }
    }
}
