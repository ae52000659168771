#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using ValvoNia.Base;

#endregion

namespace Jalvavel.Psr
{
    /// <summary>
    /// Record for one bundle in the report; XmlSerializer needs the parameterless constructor, and
    /// the ShouldSerialize methods drop empty members from the output.
    /// </summary>
    [Serializable()]
    public class PsrBundleInfo
    {
        #region Private Fields

        // NOT NULL; xml: e.g NestingsName="SP_0271" / NG_0332_2.xml
        // Format: [Str4][x]_[nnnn], x = A .. Z
        private string _nestingsName;
        // NOT NULL
        private int _bundleId;
        // NULL or NOT NULL; xml: Order e.g. "029"
        private string _order;
        // not null; xml: attribute of element Height in e.g. <Height value="250" unit="000010" CalculatedValue="true"/>
        // is null or value null if not in use
        private Measurement _height; // mm in data base, inch in xml
        // not null; xml: attribute of element Width in e.g. <Width value="250" unit="000010" CalculatedValue="true"/>
        // is null or value null if not in use
        private Measurement _width; // mm in data base, inch in xml
        // NOT NULL; xml: Duration="0"
        private string _duration;

        #endregion Private Fields
        #region Public Properties

        [XmlElement("NestingsName")]
        public string NestingsName
        {
            get { return _nestingsName; }
            set { _nestingsName = value; }
        }

        /// <summary>
        /// Not written to or read from XML, so a deserialized bundle always has BundleId 0.
        /// </summary>
        [XmlIgnore()]
        public int BundleId
        {
            get { return _bundleId; }
            set { _bundleId = value; }
        }

        [XmlElement("Order")]
        public string Order
        {
            get { return _order; }
            set { _order = value; }
        }

        [XmlElement("Height")]
        public Measurement Height
        {
            get { return _height; }
            set { _height = value; }
        }

        [XmlElement("Width")]
        public Measurement Width
        {
            get { return _width; }
            set { _width = value; }
        }

        [XmlElement("Duration")]
        public string Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// Auto property with no backing field; the constructors always set it, so it is never null
        /// after construction, but a deserializer or caller may still assign null.
        /// </summary>
        [XmlArray("Bars"), XmlArrayItem("Bar")]
        public List<BarInfo> Bars { get; set; }


        /// <summary>
        /// Ignored by XML; reads and writes the Duration string, so an empty Duration gives
        /// TimeSpan.Zero and text that does not match the duration pattern throws.
        /// </summary>
        [XmlIgnore()]
        public System.TimeSpan DurationTimeSpan
        {
            get
            {
                return Helper.TimeSpanFromDurationString(this.Duration);
            }
            set
            {
                // Setting this replaces Duration with the fixed-width form, e.g. 8h 12m 18s
                // becomes "P0000DT0008H12M18S".
                this.Duration = Helper.TimeSpanToDurationString(value);
            }

        }
        #endregion Public Properties
        #region Constructors

        public PsrBundleInfo()
        {
            Bars = new List<BarInfo>();
        }

        /// <summary>
        /// Copy constructor; Width and Height are copied by reference, so both bundles share the
        /// same Measurement instances.
        /// </summary>
        public PsrBundleInfo(PsrBundleInfo bundleInfo, bool addNesting = true)
        {
            this.Bars = new List<BarInfo>();

            this.BundleId = bundleInfo.BundleId;
            this.Duration = bundleInfo.Duration;             // sample: P0Y0M0DT8H12M18S
            this.Width = bundleInfo.Width;                   // sample: 900
            this.Order = bundleInfo.Order;
            this.Height = bundleInfo.Height;                 // sample: 200
            this.NestingsName = bundleInfo.NestingsName;     // e.g. NG_007_1.xml
            // Bars are added as the same BarInfo objects, not copies; with addNesting false the
            // copy starts with an empty list.
            if (addNesting) this.Bars.AddRange(bundleInfo.Bars);
        }

        #endregion Constructors
        #region Public Methods
        public bool ShouldSerializeOrder()
        {
            return !string.IsNullOrEmpty(this.Order);
        }

        /// <summary>
        /// Zero, negative or missing heights are left out of the XML rather than written as 0.
        /// </summary>
        public bool ShouldSerializeHeight()
        {
            return (this.Height != null && this.Height.Value > 0.0);
        }

        public bool ShouldSerializeWidth()
        {
            return (this.Width != null && this.Width.Value > 0.0);
        }

        public bool ShouldSerializeNestingsName()
        {
            return !string.IsNullOrWhiteSpace(this.NestingsName);
        }

        public bool ShouldSerializeDuration()
        {
            return !string.IsNullOrWhiteSpace(this.Duration);
        }
        #endregion Public Methods
    }
}
