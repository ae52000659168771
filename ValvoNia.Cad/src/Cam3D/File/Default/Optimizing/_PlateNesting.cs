/*
 * Counterpart of _BarNesting under the same _CuttingNesting base: adds a Guid string and a list of
 * _PlateNestingItem entries, both exposed as plain pass-through properties.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{

    public class _PlateNesting
        : _CuttingNesting
    {
        // Fields
        private string _Guid;
        private List<_PlateNestingItem> _Items;


        public _PlateNesting()
        {
            this._Guid = string.Empty;
            // Items starts null, so the Items wrapper is omitted on output until a list is
            // assigned, and readers must handle null when the XML has no Items element.
            this._Items = null;
        }


        // Properties

        [XmlElement("Guid")]
        public string Guid
        {
            get
            {
                return this._Guid;
            }
            set
            {
                this._Guid = value;
            }
        }


        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<_PlateNestingItem> Items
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
