/*
 * Abstract base for the pieces placed in a nesting, holding an id, an order, a NestingPartId, a
 * CuttingSubbarId and a quantity. XmlInclude registers _BarNestingItem and _PlateNestingItem, so
 * members declared with this base type round-trip as either concrete class through xsi:type.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
    [Serializable]
    [XmlInclude(typeof(_BarNestingItem))]
    [XmlInclude(typeof(_PlateNestingItem))]
    public abstract class _NestingItem
    {
        // Fields
        protected int id;
        protected int order;
        protected int nestingPartId;
        protected int cuttingSubbarId;
        protected int quantity;


        // Constructors
        public _NestingItem()
        {
            // id is not set here and starts at 0, while order, nestingPartId and cuttingSubbarId
            // start at -1 and quantity starts at 1.
            this.order = -1;
            this.nestingPartId = -1;
            this.cuttingSubbarId = -1;
            this.quantity = 1;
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

        [XmlAttribute("nestingPartId")]
        public int NestingPartId
        {
            get
            {
                return this.nestingPartId;
            }
            set
            {
                this.nestingPartId = value;
            }
        }

        [XmlAttribute("cuttingSubbarId")]
        public int CuttingSubbarId
        {
            get
            {
                return this.cuttingSubbarId;
            }
            set
            {
                this.cuttingSubbarId = value;
            }
        }

        /// <summary>
        /// Unlike the order attribute of _CuttingNesting, Order here is written as a child element,
        /// so the two XML shapes are not interchangeable.
        /// </summary>
        [XmlElement("Order")]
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


    }
}
