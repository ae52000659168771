using System;
using System.IO;
using System.Xml.Serialization;
using ValvoNia.Base;
using NormeLin;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor, which this class gets implicitly, so
    /// adding any constructor with parameters also requires declaring an empty one. The element
    /// names in the XmlElement attributes are the external file format's contract, so renaming them
    /// breaks reading and writing of existing files.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Name={this.Name} Code={this.Code} ProfileHeight={this.ProfileHeight} FlangeWidth={this.FlangeWidth} FlangeThickness={this.FlangeThickness} WebThickness={this.WebThickness}")]
    public class Profile
    {
        /// <summary>
        /// When an element is missing from the XML, the string fields stay null and the double
        /// fields stay 0, so readers must accept both.
        /// </summary>
        private string name;
        private string code;
        private double profileHeight;
        /// <summary>
        /// This field backs the FlangeWidth property and its "FlangeWidth" element.
        /// </summary>
        private double profileWidth;
        private double flangeThickness;
        private double webThickness;
        /// <summary>
        /// Returns or sets the 'name'
        /// </summary>
        /// <value>The name.</value>
        [XmlElement("Name")]
        public string Name { get { return this.name; } set { this.name = value; } }
        /// <summary>
        /// Returns or sets the 'code'
        /// </summary>
        /// <value>The code.</value>
        [XmlElement("Code")]
        public string Code { get { return this.code; } set { this.code = value; } }
        /// <summary>
        /// Returns or sets the 'profileHeight'
        /// </summary>
        /// <value>The profileHeight.</value>
        [XmlElement("ProfileHeight")]
        public double ProfileHeight { get { return this.profileHeight; } set { this.profileHeight = value; } }
        /// <summary>
        /// Returns or sets the 'flangeWidth'.
        /// </summary>
        /// <value>The flangeWidth.</value>
        [XmlElement("FlangeWidth")]
        public double FlangeWidth { get { return this.profileWidth; } set { this.profileWidth = value; } }
        /// <summary>
        /// Returns or sets the 'flangeThickness'.
        /// </summary>
        /// <value>The flangeThickness.</value>
        [XmlElement("FlangeThickness")]
        public double FlangeThickness { get { return this.flangeThickness; } set { this.flangeThickness = value; } }
        /// <summary>
        /// Returns or sets the 'webThickness'.
        /// </summary>
        /// <value>The webThickness.</value>
        [XmlElement("WebThickness")]
        public double WebThickness { get { return this.webThickness; } set { this.webThickness = value; } }
    }
}
