/*
 * Abstract base shared by bar and plate nestings, holding identifiers, an order, a quantity and
 * two flags that both kinds serialize. The XmlInclude attributes register _BarNesting and
 * _PlateNesting with XmlSerializer, so a member typed as _CuttingNesting is written with an
 * xsi:type naming the concrete class and read back as that class. A new subclass needs its own
 * XmlInclude here, or XmlSerializer throws when it meets an instance of that subclass.
 */
using ValvoNia.Base.Enums;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
    [Serializable]
    [XmlInclude(typeof(_BarNesting))]
    [XmlInclude(typeof(_PlateNesting))]
    public abstract class _CuttingNesting
    {
        // Fields
        private int id;
        /// <summary>
        /// These fields are protected so subclasses can use them directly, while id stays private
        /// and is reached only through Id.
        /// </summary>
        protected int order;
        protected int nestingId;
        protected int stockId;
        protected int profileItemId;
        protected int quantity;
        protected bool isValid;
        protected bool isSubbar;


        // Constructors
        public _CuttingNesting()
        {
            // Every identifier and the order start at -1, while quantity starts at 1, isValid at
            // true and isSubbar at false; these values remain whenever the XML omits the matching
            // attribute or element.
            this.id = -1;
            this.order = -1;
            this.nestingId = -1;
            this.stockId = -1;
            this.profileItemId = -1;
            this.quantity = 1;
            this.isValid = true;
            this.isSubbar = false;
        }


        // Properties
        [XmlAttribute("id")]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        [XmlAttribute("order")]
        public int Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }

        [XmlAttribute("nestingId")]
        public int NestingId
        {
            get
            {
                return this.nestingId;
            }
            set
            {
                this.nestingId = value;
            }
        }

        [XmlAttribute("stockId")]
        public int StockId
        {
            get
            {
                return this.stockId;
            }
            set
            {
                this.stockId = value;
            }
        }

        [XmlAttribute("profileItemId")]
        public int ProfileItemId
        {
            get
            {
                return this.profileItemId;
            }
            set
            {
                this.profileItemId = value;
            }
        }

        /// <summary>
        /// Quantity, IsValid and IsSubbar are child elements, whereas the five integers above are
        /// attributes on the same element.
        /// </summary>
        [XmlElement("Quantity")]
        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }

        [XmlElement("IsValid")]
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }
            set
            {
                this.isValid = value;
            }
        }

        [XmlElement("IsSubbar")]
        public bool IsSubbar
        {
            get
            {
                return this.isSubbar;
            }
            set
            {
                this.isSubbar = value;
            }
        }


    }
}
