/*
 * Describes one piece placed in a bar nesting, adding Flange and Symmetry enums, a NestMacros
 * flag, and lists of linear positions and guid strings to the identifiers, order and quantity of
 * _NestingItem. Its properties only read and write their fields.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
    [Serializable]
    public class _BarNestingItem
        : _NestingItem
    {
        // Fields
        private NestingItemFlangePosition flange;
        private SymmetryType symmetry;
        private List<double> linearPositions;
        private bool nestMacros;
        private List<string> guids;


        // Constructors
        public _BarNestingItem()
            : base()
        {
            this.flange = NestingItemFlangePosition.Top;
            this.symmetry = SymmetryType.None;
            // Both lists are created here rather than left null, so readers can iterate without a
            // null check, and XmlSerializer appends deserialized entries to these existing
            // instances; an item with no entries still writes empty LinearPositions and Guids
            // wrappers.
            this.linearPositions = new List<double>();
            this.nestMacros = false;
            this.guids = new List<string>();
        }


        // Properties
        [XmlElement("Flange")]
        public NestingItemFlangePosition Flange
        {
            get
            {
                return this.flange;
            }
            set
            {
                this.flange = value;
            }
        }

        [XmlElement("Symmetry")]
        public SymmetryType Symmetry
        {
            get
            {
                return this.symmetry;
            }
            set
            {
                this.symmetry = value;
            }
        }

        [XmlElement("NestMacros")]
        public bool NestMacros
        {
            get
            {
                return this.nestMacros;
            }
            set
            {
                this.nestMacros = value;
            }
        }


        /// <summary>
        /// Each double becomes its own LinearPosition element inside the LinearPositions wrapper;
        /// assigning null here makes the serializer drop the wrapper entirely.
        /// </summary>
        [XmlArray("LinearPositions")]
        [XmlArrayItem("LinearPosition")]
        public List<double> LinearPositions
        {
            get
            {
                return this.linearPositions;
            }
            set
            {
                this.linearPositions = value;
            }
        }


        [XmlArray("Guids")]
        [XmlArrayItem("Guid")]
        public List<string> Guids
        {
            get
            {
                return this.guids;
            }
            set
            {
                this.guids = value;
            }
        }

    }
}
