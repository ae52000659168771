/*
 * Maps one pce element of a reply, a piece with a length and a quantity. The serializer sees only
 * the string properties longueur and qte, which format and parse the numeric fields with
 * ServiceResponse.Culture. Length and Quantity give typed access to the same fields and are
 * ignored in XML.
 */
namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response
{
    using ValvoNia.Base;
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml.Serialization;

    [DebuggerDisplay("Quantity = {this.Quantity}, Length = {this.Length}"), Serializable, XmlRoot("pce")]
    public class StockBarItem
    {
        private double length;
        /// <summary>
        /// Quantity defaults to 1, so a pce without a qte element counts as one piece.
        /// </summary>
        private int quantity = 1;

        public StockBarItem()
        {
        }

        [XmlElement(ElementName="longueur")]
        public string LengthString
        {
            get
            {
                return string.Format(ServiceResponse.Culture, c.ae(21868), new object[] { this.length });
            }
            set
            {
                double result;
                // An unparseable or null value sets length to 0.0, not to the previous value; for
                // example, in a culture whose decimal separator is a comma, 12,5 gives 12.5 and
                // abc gives 0.
                if (double.TryParse(value, NumberStyles.Number, ServiceResponse.Culture, out result))
                {
                    this.length = result;
                }
                else
                {
                    this.length = 0.0;
                }
            }
        }

        [XmlElement(ElementName="qte")]
        public string QuantityString
        {
            get
            {
                return string.Format(ServiceResponse.Culture, c.ae(21861), new object[] { this.quantity });
            }
            set
            {
                int parsedQuantity;
                // NumberStyles.Number lets int parsing accept a sign, thousands separators and a
                // decimal part of only zeros, so 3.00 gives 3 where the separator is a point,
                // while 3.5, null or text fail and give the default 1.
                if (int.TryParse(value, NumberStyles.Number, ServiceResponse.Culture, out parsedQuantity))
                {
                    this.quantity = parsedQuantity;
                }
                else
                {
                    this.quantity = 1;
                }
            }
        }

        [XmlIgnore]
        public double Length
        {
            get
            {
                return this.length;
            }
            set
            {
                this.length = value;
            }
        }

        [XmlIgnore]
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
