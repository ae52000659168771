namespace Jalvavel.Pni
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using ValvoNia.Base.Enums;
    using Jalvavel.Pni.Base;

    /// <summary>
    /// Defines the <see cref="StartingPoint" />.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Location={this.Location}, LeadIn={this.LeadIn}, LeadOut={this.LeadOut}")]
    public class StartingPoint
    {
        #region Properties

        /// <summary>
        /// Gets or sets the Location.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Location")]
        public Point Location { get; set; }

        /// <summary>
        /// Gets or sets the LeadIn.
        /// </summary>
        [System.Xml.Serialization.XmlElement("LeadIn")]
        public StartingPointInfo LeadIn { get; set; }

        /// <summary>
        /// Gets or sets the LeadOut.
        /// </summary>
        [System.Xml.Serialization.XmlElement("LeadOut")]
        public StartingPointInfo LeadOut { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StartingPoint"/> class.
        /// </summary>
        public StartingPoint()
        {
            // Location, LeadIn and LeadOut are never null after construction, so each is written
            // even when left at its defaults.
            this.Location = new Point();
            this.LeadIn = new StartingPointInfo();
            this.LeadOut = new StartingPointInfo();
        }

        #endregion
    }

    /// <summary>
    /// Defines the <see cref="StartingPointInfo" />.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Type={this.Type}, Value={this.Value}")]
    public class StartingPointInfo
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StartingPointInfo"/> class.
        /// </summary>
        public StartingPointInfo()
        {
            // Lead-in and lead-out default to Point when no type is read from XML.
            this.Type = StartingPointType.Point;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Type")]
        public StartingPointType Type { get; set; }

        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Value")]
        public double Value { get; set; }

        #endregion
    }

    /// <summary>
    /// Defines the <see cref="SubAssemblyPart" />.
    /// </summary>
    [Serializable]
    public class SubAssemblyPart
    {       
        /// <summary>
        /// Gets or sets the ProjectForFabJobCreator.
        /// </summary>
        internal string ProjectForFabJobCreator { get; set; }

        /// <summary>
        /// Gets or sets the Quantity.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// Gets or sets the CutLengths.
        /// </summary>
        [System.Xml.Serialization.XmlElement("CuteLength")]
        public List<CutLength> CutLengths { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="Tool" />.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Type={this.Type}, Diameter={this.Diameter}, UOM={this.UOM}, Quantity={this.Quantity}")]
    public class Tool
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Tool"/> class.
        /// </summary>
        public Tool()
        {
            this.Type = ToolType.Unknow;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the UOM.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("UOM")]
        public UOM UOM { get; set; }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public ToolType Type { get; set; }

        /// <summary>
        /// Gets or sets the Diameter.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Diameter")]
        public double Diameter { get; set; }

        /// <summary>
        /// Gets or sets the Quantity.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Quantity")]
        public double Quantity { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [System.Xml.Serialization.XmlElement("Name")]
        public string Name { get; set; }


        #endregion

        /// <summary>
        /// Determines whether [should serialize uom].
        /// </summary>
        /// <returns><c>true</c> if [should serialize uom]; otherwise, <c>false</c>.</returns>
        public bool ShouldSerializeUOM()
        {
            // The UOM attribute is written only when it is neither millimetre nor inch, so those
            // two units never appear in the output.
            return this.UOM != UOM.mm && this.UOM != UOM.@in;
        }

        /// <summary>
        /// Determines whether [should serialize type].
        /// </summary>
        /// <returns><c>true</c> if [should serialize type]; otherwise, <c>false</c>.</returns>
        public bool ShouldSerializeType()
        {
            // A tool type of Unknow is not written, and reading a file without a Type element leaves
            // it at Unknow.
            return this.Type != ToolType.Unknow;
        }

        /// <summary>
        /// Determines whether [should serialize diameter].
        /// </summary>
        /// <returns><c>true</c> if [should serialize diameter]; otherwise, <c>false</c>.</returns>
        public bool ShouldSerializeDiameter()
        {
            // Zero or negative diameters are left out of the XML.
            return this.Diameter > 0;
        }

        /// <summary>
        /// Determines whether [should serialize quantity].
        /// </summary>
        /// <returns><c>true</c> if [should serialize quantity]; otherwise, <c>false</c>.</returns>
        public bool ShouldSerializeQuantity()
        {
            // Zero or negative quantities are left out of the XML.
            return this.Quantity > 0;
        }

        /// <summary>
        /// Determines whether [should serialize name].
        /// </summary>
        /// <returns><c>true</c> if [should serialize name]; otherwise, <c>false</c>.</returns>
        public bool ShouldSerializeName()
        {
            // Null, empty or whitespace-only names are not written.
            return !string.IsNullOrWhiteSpace(this.Name);
        }
    }

    /// <summary>
    /// Defines the <see cref="Tooling" />.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Name={this.Name}")]
    public class Tooling
    {
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [System.Xml.Serialization.XmlText]
        public string Name { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tooling"/> class.
        /// </summary>
        public Tooling()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tooling"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public Tooling(string name)
        {
            // Name is the element text, so a null name gives an empty Tooling element.
            this.Name = name;
        }
    }
}
