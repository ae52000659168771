/*
 * Holds the settings and contents of one bar nesting as a plain XML-serializable record, adding
 * bar-specific values to the identifiers and quantity inherited from _CuttingNesting. Every
 * property passes straight through to its backing field, with no validation or derived values, so
 * whatever the XML or the caller supplies is stored as is. XmlSerializer builds an instance
 * through the parameterless constructor and then overwrites only the members present in the
 * document, so the constructor values act as defaults for missing elements. The Breaks and Items
 * lists hold _NestingBreak and _BarNestingItem records and start out null rather than empty.
 */
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{

    /// <summary>
    /// It is serialized through the _CuttingNesting base, whose XmlInclude lets a reference typed
    /// as the base be written and read back as this class.
    /// </summary>
    public class _BarNesting
        : _CuttingNesting
    {
        // Fields
        private BarState _State;
        private bool _Rotation;
        /// <summary>
        /// _UManagement is not assigned in the constructor, so it keeps the default value of its
        /// enum type until it is set.
        /// </summary>
        private UManagement _UManagement;
        private double _ScrapLength;
        private double _LinearPosition;
        private double _FirstCut;
        private double _EndScrap;
        private double _SawThickness;
        private double _CutsDistance;
        private bool _SawInFirstCut;
        private bool _ScrapOnLeadingEdge;
        private bool _CheckAngle;
        private double _AngleMin;
        private double _AngleMax;

        private List<_NestingBreak> _Breaks;
        private List<_BarNestingItem> _Items;

        public _BarNesting()
        {
            this._State = BarState.Default;
            this._Rotation = false;
            this._ScrapLength = 0;
            this._LinearPosition = 0;
            this._FirstCut = 0;
            this._EndScrap = 0;
            this._SawThickness = 0;
            this._CutsDistance = 0;
            this._SawInFirstCut = false;
            this._ScrapOnLeadingEdge = false;
            this._CheckAngle = false;
            // With no AngleMin or AngleMax in the XML, the range stays -90 to 90; nothing here
            // checks that AngleMin is below AngleMax, so a document giving 30 and 10 is kept as
            // given.
            this._AngleMin = -90;
            this._AngleMax = 90;

            // Left null so that XmlSerializer omits the Breaks and Items wrappers when nothing was
            // assigned; reading XML with an empty Breaks element creates an empty list, while an
            // absent one leaves null, so readers must test for null before iterating.
            this._Breaks = null;
            this._Items = null;
        }


        // Properties

        [XmlElement("State")]
        public BarState State
        {
            get
            {
                return this._State;
            }
            set
            {
                this._State = value;
            }
        }

        [XmlElement("Rotation")]
        public bool Rotation
        {
            get
            {
                return this._Rotation;
            }
            set
            {
                this._Rotation = value;
            }
        }

        [XmlElement("UManagement")]
        public UManagement UManagement
        {
            get
            {
                return this._UManagement;
            }
            set
            {
                this._UManagement = value;
            }
        }

        [XmlElement("ScrapLength")]
        public double ScrapLength
        {
            get
            {
                return this._ScrapLength;
            }
            set
            {
                this._ScrapLength = value;
            }
        }

        [XmlElement("LinearPosition")]
        public double LinearPosition
        {
            get
            {
                return this._LinearPosition;
            }
            set
            {
                this._LinearPosition = value;
            }
        }

        [XmlElement("FirstCut")]
        public double FirstCut
        {
            get
            {
                return this._FirstCut;
            }
            set
            {
                this._FirstCut = value;
            }
        }

        [XmlElement("EndScrap")]
        public double EndScrap
        {
            get
            {
                return this._EndScrap;
            }
            set
            {
                this._EndScrap = value;
            }
        }

        [XmlElement("SawThickness")]
        public double SawThickness
        {
            get
            {
                return this._SawThickness;
            }
            set
            {
                this._SawThickness = value;
            }
        }

        [XmlElement("CutsDistance")]
        public double CutsDistance
        {
            get
            {
                return this._CutsDistance;
            }
            set
            {
                this._CutsDistance = value;
            }
        }

        [XmlElement("SawInFirstCut")]
        public bool SawInFirstCut
        {
            get
            {
                return this._SawInFirstCut;
            }
            set
            {
                this._SawInFirstCut = value;
            }
        }

        [XmlElement("ScrapOnLeadingEdge")]
        public bool ScrapOnLeadingEdge
        {
            get
            {
                return this._ScrapOnLeadingEdge;
            }
            set
            {
                this._ScrapOnLeadingEdge = value;
            }
        }

        [XmlElement("CheckAngle")]
        public bool CheckAngle
        {
            get
            {
                return this._CheckAngle;
            }
            set
            {
                this._CheckAngle = value;
            }
        }

        [XmlElement("AngleMin")]
        public double AngleMin
        {
            get
            {
                return this._AngleMin;
            }
            set
            {
                this._AngleMin = value;
            }
        }
        [XmlElement("AngleMax")]
        public double AngleMax
        {
            get
            {
                return this._AngleMax;
            }
            set
            {
                this._AngleMax = value;
            }
        }

        /// <summary>
        /// Serialized as a Breaks element wrapping one Break element per entry; the setter stores
        /// the caller's list reference itself, so later changes to that list show up here.
        /// </summary>
        [XmlArray("Breaks")]
        [XmlArrayItem("Break")]
        public List<_NestingBreak> Breaks
        {
            get
            {
                return this._Breaks;
            }
            set
            {
                this._Breaks = value;
            }
        }


        /// <summary>
        /// Same wrapping as Breaks, with Item elements; because the declared item type is the
        /// concrete _BarNestingItem, entries of exactly that type are written without an xsi:type
        /// attribute.
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<_BarNestingItem> Items
        {
            get
            {
                return this._Items;
            }
            set
            {
                this._Items = value;
            }
        }


    }

}
