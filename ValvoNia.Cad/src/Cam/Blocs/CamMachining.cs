/*
 * Holds one machining entry as a set of properties and converts it to and from a single
 * comma-separated text line. Scanf parses a line into the properties, and ToString (and Printf
 * through it) writes them back in the same field order with invariant-culture numbers. The three
 * text properties pass through the inherited encoder: with an ImportEncoder (or none) text is
 * stored as given and converted to Unicode on read. With an ExportEncoder it is converted to ASCII
 * on write and returned as stored. Equality is value-based over most fields.
 */
using System.Globalization;
using String = System.String;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamMachining : CamBase
    {
        private int quantity;
        private CamMachiningUnit unit;
        /// <summary>
        /// The text fields hold the encoder's stored form, so they can differ from what the getters
        /// return.
        /// </summary>
        private String name = String.Empty;
        private String comment = String.Empty;
        private String description = String.Empty;
        private double price;
        private Usinage correspondence;
        private double baseQuantity;
        private double quantity1;
        private double quantity2;
        private double quantity3;
        private double quantity4;
        private bool doNotMachine;

        public String Name
        {
            get 
            {
                // An ExportEncoder already converted the text when it was set, so only other
                // encoders need ToUnicode here.
                if (encoder == null || encoder is ExportEncoder)
                    return name;

                return encoder.ToUnicode(name);
            }
            set
            {
                if (encoder == null || encoder is ImportEncoder)
                    name = value;
                else
                    name = encoder.ToASCII(value);
            }
        }

        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public CamMachiningUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public String Comment
        {
            get 
            {
                if (encoder == null || encoder is ExportEncoder)
                    return comment;

                return encoder.ToUnicode(comment);
            }
            set
            {
                if (encoder == null || encoder is ImportEncoder)
                    comment = value;
                else
                    comment = encoder.ToASCII(value);
            }
        }

        public String Description
        {
            get
            {
                // Commas are replaced because the comma is the field separator of the line format;
                // a comma inside the description would shift every later field when Scanf splits
                // the line.
                if (encoder == null || encoder is ExportEncoder)
                    return description.Replace(',', ' ');

                return encoder.ToUnicode(description.Replace(',', ' '));
            }
            set
            {
                if (encoder == null || encoder is ImportEncoder)
                    description = value != null ? value.Replace(',', ' ') : value;
                else
                    description = encoder.ToASCII(value != null ? value.Replace(',', ' ') : value);
            }
        }

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        public Usinage Correspondence
        {
            get { return correspondence; }
            set { correspondence = value; }
        }

        public double BaseQuantity
        {
            get { return baseQuantity; }
            set { baseQuantity = value; }
        }

        public double Quantity1
        {
            get { return quantity1; }
            set { quantity1 = value; }
        }

        public double Quantity2
        {
            get { return quantity2; }
            set { quantity2 = value; }
        }

        public double Quantity3
        {
            get { return quantity3; }
            set { quantity3 = value; }
        }

        public double Quantity4
        {
            get { return quantity4; }
            set { quantity4 = value; }
        }

        public bool DoNotMachine
        {
            get { return doNotMachine; }
            set { doNotMachine = value; }
        }

        public CamMachining() : base()
        {
        }

        public CamMachining(CamMachining src) : base()
        {
            CopyFrom(src);
        }

        /// <summary>
        /// The encoder has to be assigned before Scanf, because every text setter Scanf calls
        /// checks it.
        /// </summary>
        public CamMachining(Encoder encoder, String buffer) : base()
        {
            this.encoder = encoder;
            Scanf(buffer);
        }

        public override void Scanf(string buffer)
        {
            char[] tmpChar = { ' ' };
            // The limit of 5 keeps the whole numeric tail, commas included, in the last part. For
            // example, "DRILL, 2 1, cmt, desc, 12.5000, 1.0000, 3" gives "DRILL", " 2 1", " cmt",
            // " desc" and " 12.5000, 1.0000, 3". A line with fewer than five parts, or a second
            // part without a space, throws IndexOutOfRangeException.
            String[] splittedBuffer = buffer.Split(new char[] { ',' }, 5);
            String[] splittedBufferName = splittedBuffer[1].Trim().Split(tmpChar, 2);
            // Numeric tail is space- or comma-separated; price, base quantity and correspondence are
            // required, the rest optional.
            String[] splittedBufferQuantityUnit = splittedBuffer[4].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            Name = splittedBuffer[0].Trim();
            // The second comma field holds the quantity and the unit code separated by a space; in
            // the example above, "2 1" gives quantity 2 and unit 1.
            Quantity = ConversionFunctions.StringToInt(splittedBufferName[0]);
            Unit = (CamMachiningUnit)System.Convert.ToInt32(splittedBufferName[1]);
            Comment = splittedBuffer[2].Trim();
            Description = splittedBuffer[3].Trim();
            Price = ConversionFunctions.StringToDouble(splittedBufferQuantityUnit[0]);
            BaseQuantity = ConversionFunctions.StringToDouble(splittedBufferQuantityUnit[1]);
            Correspondence = (Usinage)System.Convert.ToInt32(splittedBufferQuantityUnit[2]);
            // The four extra quantities are optional trailing entries and fall back to 0 when the
            // line stops early.
            if (splittedBufferQuantityUnit.Length > 3)
                Quantity1 = ConversionFunctions.StringToDouble(splittedBufferQuantityUnit[3]);
            else
                Quantity1 = 0;
            if (splittedBufferQuantityUnit.Length > 4)
                Quantity2 = ConversionFunctions.StringToDouble(splittedBufferQuantityUnit[4]);
            else
                Quantity2 = 0;
            if (splittedBufferQuantityUnit.Length > 5)
                Quantity3 = ConversionFunctions.StringToDouble(splittedBufferQuantityUnit[5]);
            else
                Quantity3 = 0;
            if (splittedBufferQuantityUnit.Length > 6)
                Quantity4 = ConversionFunctions.StringToDouble(splittedBufferQuantityUnit[6]);
            else
                Quantity4 = 0;
            // Length limits (15, 31, 30) are applied only when parsing; values set directly
            // through the properties are not truncated.
            if (Name.Length > 15)
                Name = Name.Substring(0, 15);
            if (Comment.Length > 31)
                Comment = Comment.Substring(0, 31);
            if (Description.Length > 30)
                Description = Description.Substring(0, 30);
            // The eighth numeric entry, when present, is read as an integer and turned into the
            // flag; older lines without it parse as false.
            if (splittedBufferQuantityUnit.Length > 7)
                DoNotMachine = ((object)ConversionFunctions.StringToInt(splittedBufferQuantityUnit[7])).ToBoolean(false);
            else
                DoNotMachine = false;
        }

        public override void Printf(ref string buffer)
        {
            buffer = ToString();
        }

        public override String ToString()
        {
            // These assignments change the object itself, so after ToString an empty or null text
            // property reads "??".
            if (Name == "" || Name == null)
                Name = "??";
            if (Comment == "" || Comment == null)
                Comment = "??";
            if (Description == "" || Description == null)
                Description = "??";
            // The format 0.###0 always prints four decimals, so a price of 12.5 is written as
            // 12.5000. Correspondence and the flag are written as whole numbers, and Name is
            // written through convertWithoutAccent.
            return String.Format(CultureInfo.InvariantCulture, "{0}, {1} {2}, {3}, {4}, {5:0.###0}, {6:0.###0}, {7:0}, {8:0.###0}, {9:0.###0}, {10:0.###0}, {11:0.###0}, {12:0}\r\n", ConversionFunctions.convertWithoutAccent(Name),
                Quantity, (int)Unit, Comment, Description, Price, BaseQuantity, (int)Correspondence, Quantity1, Quantity2, Quantity3, Quantity4, Convert.ToInt32(DoNotMachine));  
        }

        /// <summary>
        /// A constant hash stays consistent with Equals even though the compared fields are
        /// mutable; every instance falls into the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            CamMachining member1 = obj as CamMachining;
            if (member1 == null)
                return false;
            // Quantity1 to Quantity4 and DoNotMachine are not compared, so entries that differ
            // only in those fields are equal. Text comparison goes through the getters, so it uses
            // the decoded values.
            if (Name == member1.Name &&
                Quantity == member1.Quantity &&
                Unit == member1.Unit &&
                Comment == member1.Comment &&
                Description == member1.Description &&
                Price == member1.Price &&
                BaseQuantity == member1.BaseQuantity &&
                Correspondence == member1.Correspondence)
                return true;
            return false;
        }

        /// <summary>
        /// Copying goes through the setters, so text is re-encoded with this instance's encoder;
        /// the copy constructor does not take over the source's encoder.
        /// </summary>
        public void CopyFrom(CamMachining src)
        {
            Quantity = src.Quantity;
            Unit = src.Unit;
            Name = src.Name;
            Comment = src.Comment;
            Description = src.Description;
            Price = src.Price;
            BaseQuantity = src.BaseQuantity;
            Correspondence = src.Correspondence;
            Quantity1 = src.Quantity1;
            Quantity2 = src.Quantity2;
            Quantity3 = src.Quantity3;
            Quantity4 = src.Quantity4;
            DoNotMachine = src.DoNotMachine;
        }

        public static bool operator ==(CamMachining cmp1, CamMachining cmp2)
        {
            // The null check comes first so that cmp1.Equals is never called on null; two null
            // references compare equal.
            if (ReferenceEquals(cmp1, null))
                return ReferenceEquals(cmp2, null);
            return (cmp1.Equals((object)cmp2));
        }

        public static bool operator !=(CamMachining cmp1, CamMachining cmp2)
        {
            // This operator is defined through ==, so it inherits the same null handling.
            return !(cmp1 == cmp2);
        }
    }
}
