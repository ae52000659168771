using System;
using System.Xml.Serialization;
using ValvoNia.Base;
using System.Diagnostics;

namespace Jalvavel.Pni
{
    /// <summary>
    /// Holds bundle dimensions, quantities and finish options for XML output. XmlSerializer calls
    /// each ShouldSerialize method by property name, so these methods choose which elements are
    /// written. Apart from the two quantities, the XML members depend on HasBundle.
    /// </summary>
    [Serializable()]
    public class PniBundleInfo
    {
        private Measurement _height;

        private Measurement _width;

        private Int32 _type;

        private bool _isManual;

        private Int32 _qtyHeight;

        private Int32 _qtyWidth;

        private String _painting;

        private String _treatment;

        /// <summary>
        /// HasBundle is worked out from Height and Width rather than stored, and XmlIgnore keeps it
        /// out of the XML. It is true only when both Value readings are above zero, so Height 500
        /// with Width 0 gives false.
        /// </summary>
        [XmlIgnore]
        public bool HasBundle
        {
            get
            {
                if (this.Height.Value > 0.0)
                {
                    if (this.Width.Value > 0.0)
                    {
                        return true;
                    }
                }
                return false;
            }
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

        [XmlIgnore]
        public Int32 Type
        {
            get { return _type; }
            set { _type = value; }
        }
        [XmlIgnore]
        public bool IsManual
        {
            get { return _isManual; }
            set { _isManual = value; }
        }
        [XmlElement("QtyHeight")]
        public Int32 QtyHeight
        {
            get { return _qtyHeight; }
            set { _qtyHeight = value; }
        }
        [XmlElement("QtyWidth")]
        public Int32 QtyWidth
        {
            get { return _qtyWidth; }
            set { _qtyWidth = value; }
        }
        [XmlElement("Painting")]
        public String Painting
        {
            get { return _painting; }
            set { _painting = value; }
        }
        [XmlElement("Treatment")]
        public String Treatment
        {
            get { return _treatment; }
            set { _treatment = value; }
        }

        /// <summary>
        /// Fresh Measurement objects let HasBundle and the ShouldSerialize methods read Value at
        /// once. With these defaults HasBundle is false and both quantities are zero, so none of
        /// the optional elements is written.
        /// </summary>
        public PniBundleInfo()
        {
            this.Height = new Measurement();
            this.Width = new Measurement();
            this.Type = 0;
            this.IsManual = false;
            this.QtyHeight = 0;
            this.QtyWidth = 0;
            this.Painting = null;
            this.Treatment = null;
        }

        /// <summary>
        /// HasBundle is tested before Height itself, so a positive Height on its own is still left
        /// out. For example, Height 300 with Width 0 makes HasBundle false and skips the element.
        /// </summary>
        public bool ShouldSerializeHeight()
        {
            if (HasBundle==true && Height != null)
            {
                return Height.Value > 0.0;
            }
            return false;
        }

        public bool ShouldSerializeWidth()
        {
            if (HasBundle == true && Width != null)
            {
                return Width.Value > 0.0;
            }
            return false;
        }

        public Boolean ShouldSerializeType()
        {
            return HasBundle;
        }

        public Boolean ShouldSerializeIsManual()
        {
            return HasBundle;
        }

        /// <summary>
        /// An empty string counts the same as null here. Painting is written only when a bundle
        /// exists and the text is non-empty, and ShouldSerializeTreatment uses the same rule.
        /// </summary>
        public Boolean ShouldSerializePainting()
        {
            if (HasBundle == true)
            {
                return !String.IsNullOrEmpty(Painting);
            }
            return false;
        }

        public Boolean ShouldSerializeTreatment()
        {
            if (HasBundle == true)
            {
                return !String.IsNullOrEmpty(Treatment);
            }
            return false;
        }

        /// <summary>
        /// The quantities do not depend on HasBundle. QtyWidth 2 is written even when both
        /// dimensions are zero, while zero or negative counts are left out.
        /// </summary>
        public Boolean ShouldSerializeQtyWidth()
        {
            return QtyWidth > 0;
        }

        public Boolean ShouldSerializeQtyHeight()
        {
            return QtyHeight > 0;
        }
    }

    /// <summary>
    /// Holds one inventory item id, which is written as an XML attribute instead of a child
    /// element.
    /// </summary>
    [DebuggerDisplay("InventoryItemId={this.InventoryItemId}")]
    public class ButtWelding
    {
        private Int32 _inventoryItemId;

        [XmlAttribute("InventoryItemId")]
        public Int32 InventoryItemId
        {
            get { return _inventoryItemId; }
            set { _inventoryItemId = value; }
        }

        /// <summary>
        /// The value -1 marks an id that has not been set, and ShouldSerializeInventoryItemId
        /// leaves the attribute out for it.
        /// </summary>
        public ButtWelding()
        {
            this.InventoryItemId = -1;
        }

        /// <summary>
        /// Zero is treated as a real id and written, so only negative values are left out.
        /// </summary>
        public Boolean ShouldSerializeInventoryItemId()
        {
            return InventoryItemId >= 0;
        }
    }

    /// <summary>
    /// Holds a clamp position and an on/off flag. It has no constructor, so Position stays null
    /// until it is assigned, unlike the dimensions of PniBundleInfo, which start as new Measurement
    /// objects.
    /// </summary>
    [Serializable()]
    public class Clamp
    {
        private Measurement _position;

        private Boolean _state;

        [XmlElement("Position")]
        public Measurement Position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// The flag is stored in _state and written under the element name IsActive.
        /// </summary>
        [XmlElement("IsActive")]
        public Boolean IsActive
        {
            get { return _state; }
            set { _state = value; }
        }
    }
}
