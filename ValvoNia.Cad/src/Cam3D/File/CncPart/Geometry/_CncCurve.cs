using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.CncPart.Geometry
{
    /// <summary>
    /// Common base for CNC curves, holding the optional Id and the start and end points shared by
    /// segments, arcs and circles.
    /// </summary>
    public abstract class _CncCurve
    {
        #region Fields

        _CncPoint _start;

        _CncPoint _end;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the id
        /// </summary>
        [XmlAttribute("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the start point
        /// </summary>
        [XmlElement("Start")]
        public _CncPoint Start
        {
            set => this._start = value;

            get => this._start;
        }

        /// <summary>
        /// Gets or sets the end point
        /// </summary>
        [XmlElement("End")]
        public _CncPoint End
        {
            set => this._end = value;

            get => this._end;
        }

        /// <summary>
        /// Gets or sets the curve type
        /// </summary>
        protected internal ValvoNia.Cad.Geometry.CurveType CurveType { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="_CncCurve"/> class
        /// </summary>
        public _CncCurve()
        {
            // -1 means no id, and ShouldSerializeId then leaves the attribute out of the XML.
            this.Id = -1;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Determines if the Id property should be serialized
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeId()
        {
            // Ids from zero upward are written; any negative value is treated as unset.
            return this.Id >= 0;
        }

        /// <summary>
        /// Determines if the property Start should be serialized
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeStart()
        {
            // Leaves the Start element out when no point is set, as for a circle, instead of
            // writing an empty element.
            return _start != null;
        }

        /// <summary>
        /// Determines if the property End should be serialized
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeEnd()
        {
            // Same rule as Start: a null End produces no element.
            return this._end != null;
        }

        #endregion Methods
    }
}
