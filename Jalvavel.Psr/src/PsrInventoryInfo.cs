/*
 * Holds one inventory item for XML output: stock type, DSTV value, length, width, thickness,
 * weight, quantity, warehouse and location, three comments, name, item code and certificate. The
 * constructor sets starting values (StockType -1, Quantity 0, a null DSTV value and new
 * measurement and weight objects). XmlSerializer calls the ShouldSerialize methods by naming
 * convention, and each one compares its property against such empty values so that only populated
 * data is written.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Xml.Serialization;

namespace Jalvavel.Psr
{
    public class PsrInventoryInfo
    {

        #region private Fields

        private DstvProgarlaVel? _dTSVProgarlaVel;
        private int _stockType;
        private Measurement _length;
        private Measurement _width;
        private Measurement _thickness;
        private Weight _weight;
        private int _quantity;
        private string _warehouse;
        private string _location;
        private string _comment1;
        private string _comment2;
        private string _comment3;
        private string _name;
        private string _itemCode;
        private string _certificate;

        #endregion private Fields

        #region ctor

        public PsrInventoryInfo()
        {
            // These start as objects rather than null, so their ShouldSerialize checks go on to
            // test Value. Whether a fresh one is written depends on that Value being above zero.
            Length = new Measurement();
            Width = new Measurement();
            Thickness = new Measurement();
            Weight = new Weight();
            // Zero is still written, since ShouldSerializeQuantity accepts any value of zero or
            // more; only a negative quantity is omitted.
            Quantity = 0;
            // ShouldSerializeStockType writes only values above zero, so this -1 is left out of
            // the XML, as is 0.
            StockType = -1;
            DSTVProgarlaVel = null;
        }
        #endregion

        #region public Properties
        [XmlElement("DSTVProgarlaVel")]
        public DstvProgarlaVel? DSTVProgarlaVel
        {
            get { return this._dTSVProgarlaVel; }
            set { this._dTSVProgarlaVel = value; }
        }
        [XmlElement("StockType")]
        public int StockType
        {
            get { return this._stockType; }
            set { this._stockType = value; }
        }
        [XmlElement("Length")]
        public Measurement Length
        {
            get { return this._length; }
            set { this._length = value; }
        }
        [XmlElement("Width")]
        public Measurement Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        [XmlElement("Thickness")]
        public Measurement Thickness
        {
            get { return this._thickness; }
            set { this._thickness = value; }
        }
        [XmlElement("Weight")]
        public Weight Weight
        {
            get { return this._weight; }
            set { this._weight = value; }
        }
        [XmlElement("Quantity")]
        public int Quantity
        {
            get { return this._quantity; }
            set { this._quantity = value; }
        }
        [XmlElement("Warehouse")]
        public string Warehouse
        {
            get { return this._warehouse; }
            set { this._warehouse = value; }
        }
        [XmlElement("Location")]
        public string Location
        {
            get { return this._location; }
            set { this._location = value; }
        }
        [XmlElement("Comment1")]
        public string Comment1
        {
            get { return this._comment1; }
            set { this._comment1 = value; }
        }
        [XmlElement("Comment2")]
        public string Comment2
        {
            get { return this._comment2; }
            set { this._comment2 = value; }
        }
        [XmlElement("Comment3")]
        public string Comment3
        {
            get { return this._comment3; }
            set { this._comment3 = value; }
        }
        [XmlElement("Name")]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        [XmlElement("ItemCode")]
        public string ItemCode
        {
            get { return this._itemCode; }
            set { this._itemCode = value; }
        }
        [XmlElement("Certificate")]
        public string Certificate
        {
            get { return this._certificate; }
            set { this._certificate = value; }
        }
        #endregion public Properties

        #region public Methods

        /// <summary>
        /// The value is left out of the XML while it is null, which is how the constructor sets it;
        /// any assigned value is written.
        /// </summary>
        public bool ShouldSerializeDSTVProgarlaVel()
        {
            return DSTVProgarlaVel != null;
        }
        public bool ShouldSerializeStockType()
        {
            return StockType > 0;
        }
        public bool ShouldSerializeQuantity()
        {
            return Quantity >= 0;
        }
        /// <summary>
        /// Length, Width and Thickness are each written only when the object exists and its Value
        /// is strictly positive. A zero or negative size is omitted just like a null one.
        /// </summary>
        public bool ShouldSerializeLength()
        {
            return Length != null && Length.Value > 0;
        }
        public bool ShouldSerializeWidth()
        {
            return Width != null && Width.Value > 0;
        }

        public bool ShouldSerializeThickness()
        {
            return Thickness != null && Thickness.Value > 0;
        }
        /// <summary>
        /// Strings that are null, empty or only whitespace are omitted. For example, a Name of "  "
        /// produces no Name element, while "A" does; the following string checks use the same rule.
        /// </summary>
        public bool ShouldSerializeItemCode()
        {
            return !string.IsNullOrWhiteSpace(ItemCode);
        }
        public bool ShouldSerializeName()
        {
            return !string.IsNullOrWhiteSpace(Name);
        }
        public bool ShouldSerializeWarehouse()
        {
            return !string.IsNullOrWhiteSpace(Warehouse);
        }
        public bool ShouldSerializeLocation()
        {
            return !string.IsNullOrWhiteSpace(Location);
        }

        public bool ShouldSerializeComment1()
        {
            return !string.IsNullOrWhiteSpace(Comment1);
        }
        public bool ShouldSerializeComment2()
        {
            return !string.IsNullOrWhiteSpace(Comment2);
        }
        public bool ShouldSerializeComment3()
        {
            return !string.IsNullOrWhiteSpace(Comment3);
        }

        public bool ShouldSerializeWeight()
        {
            // The cast to object makes this a plain reference check, bypassing any == operator
            // that Weight defines. A null Weight is omitted, and so is one whose Value is zero or
            // negative.
            return (object)Weight != null && Weight.Value > 0;
        }
        public bool ShouldSerializeCertificate()
        {
            return !string.IsNullOrWhiteSpace(Certificate);
        }
        #endregion public Methods
    }
}
