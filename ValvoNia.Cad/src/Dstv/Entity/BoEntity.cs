/*
 * Holds one row of position, hole and slot values (Niv, X, Ref, Y, Typ, D, T, Slot, B, H, W). Read
 * parses these values from a text line and WriteTo writes them back as a formatted line. Read
 * splits the line into positional tokens and hands each token to ObtainDataValue, which picks the
 * field by token index and takes the enum values from the character that closes the token. WriteTo
 * formats the same fields with the FloatFormat and DigitNumber of the Dstv given to the
 * constructor, so that object must be set before writing. Clone and the copy constructor duplicate
 * every field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace ValvoNia.Cad.Dstv.Entity
{
    /// <summary>
    /// Shows Niv both as its number and as a character, since the enum values are used as character
    /// codes when reading and writing.
    /// </summary>
    [DebuggerDisplay("Niv={this.Niv} ({(char)this.Niv}), Ref={this.Ref}, X={this.X}, Y={this.Y}")]
    public class BoEntity : ICloneable
    {
        /// <summary>
        /// Supplies FloatFormat and DigitNumber to WriteTo; Read does not use it, and clones take
        /// the same one.
        /// </summary>
        private Dstv dstv;

        /// <summary>
        /// Each enum field starts as UNKNOW and keeps that value when Read finds no matching
        /// character; numeric fields start at 0.
        /// </summary>
        private DstvNiv niv = DstvNiv.UNKNOW;
        private double x = 0;
        private DstvRef _ref = DstvRef.UNKNOW;
        private double y = 0;
        private DstvHoleType typ = DstvHoleType.UNKNOW;
        private double d = 0;
        private double t = 0;
        private DstvSlotType slot = DstvSlotType.UNKNOW;
        private double b = 0;
        private double h = 0;
        private double w = 0;
        private bool isScribing = false;
        /// <summary>
        /// When true, WriteTo always adds the Slot, B, H and W columns, whatever the slot or hole
        /// type.
        /// </summary>
        private bool writeAllColumns = false;

        public DstvNiv Niv
        {
            get { return niv; }
            set { niv = value; }
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public DstvRef Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public DstvHoleType Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        public double D
        {
            get { return d; }
            set { d = value; }
        }

        public double T
        {
            get { return t; }
            set { t = value; }
        }

        public DstvSlotType Slot
        {
            get { return slot; }
            set { slot = value; }
        }

        public double B
        {
            get { return b; }
            set { b = value; }
        }

        public double H
        {
            get { return h; }
            set { h = value; }
        }

        public double W
        {
            get { return w; }
            set { w = value; }
        }

        public bool IsScribing
        {
            get { return isScribing; }
            set { isScribing = value; }
        }

        public bool WriteAllColumns
        {
            get { return writeAllColumns; }
            set { writeAllColumns = value; }
        }

        public BoEntity(Dstv dstv)
        {
            this.dstv = dstv;
        }

        /// <summary>
        /// Copies every field, including IsScribing and WriteAllColumns, and keeps the same dstv,
        /// so a clone writes with the same format settings.
        /// </summary>
        public BoEntity(BoEntity clone)
        {            
            this.dstv = clone.dstv;

            this.niv = clone.niv;
            this.x = clone.x;
            this._ref = clone._ref;
            this.y = clone.y;
            this.typ = clone.typ;
            this.d = clone.d;
            this.t = clone.t;
            this.slot = clone.slot;
            this.b = clone.b;
            this.h = clone.h;
            this.w = clone.w;
            this.isScribing = clone.isScribing;
            this.writeAllColumns = clone.writeAllColumns;
        }

        /// <summary>
        /// Walks the line one character at a time. Digits, '.' and '-' build up the current number,
        /// and a letter, or whitespace after a number, closes a token; its closing character and
        /// index go to ObtainDataValue. Any other character is dropped. Example: "v 10.5s 20u 22 0"
        /// gives token 0 = 'v' with no number (Niv), token 1 = 10.5 closed by 's' (X and Ref),
        /// token 2 = 20 closed by 'u' (Y and Typ), token 3 = 22 closed by a space (D), and the
        /// trailing 0 becomes token 4 (T).
        /// </summary>
        public void Read(string buffer)
        {
            char[] chars = buffer.ToCharArray();
            int wordIndex = 0;
            string value = string.Empty;
            // Set by the first number character and never cleared, so whitespace before any number
            // does not close a token.
            bool endValue = false;
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                //Read each char
                if (c == '.' || c == '-' || char.IsDigit(c))
                {
                    value += c;
                    endValue = true;
                }
                else if (char.IsLetter(c) || (char.IsWhiteSpace(c) && endValue && value.Length > 0))
                {
                    ObtainDataValue(c, wordIndex, value);
                    value = string.Empty;
                    ++wordIndex;
                }
            }
            // A number that runs to the end of the line has no closing character, so it is passed
            // on with a space as its closing character.
            if (value.Length <= 0)
                return;
            ObtainDataValue(' ', wordIndex, value);
        }

        /// <summary>
        /// Maps the token at charIndex to its field. Index 0 sets only Niv, from the lower-cased
        /// letter. Indexes 1 to 7 parse foundValue into X, Y, D, T, B, H and W in that order, and
        /// indexes 1, 2 and 4 also take Ref, Typ and Slot from the closing character. Tokens past
        /// index 7 are ignored.
        /// </summary>
        private void ObtainDataValue(char mainChar, int charIndex, string foundValue)
        {
            switch (charIndex)
            {
                case 0:
                    // The enum is set only when the character code is one of its defined values;
                    // otherwise the earlier value stays.
                    if (Enum.IsDefined(typeof(DstvNiv), (int)char.ToLower(mainChar)))
                    {
                        this.niv = (DstvNiv)Enum.ToObject(typeof(DstvNiv), (int)char.ToLower(mainChar));
                    }
                    break;
                case 1:
                    // TryParse writes 0 to the field on failure. It uses the invariant culture, so
                    // "10.5" is read the same on every system.
                    double.TryParse(foundValue, NumberStyles.Float, CultureInfo.InvariantCulture, out x);
                    // Unlike Niv, the Ref, Typ and Slot characters are matched as they are,
                    // without lower-casing.
                    if (Enum.IsDefined(typeof(DstvRef), (int)mainChar))
                    {
                        this._ref = (DstvRef)Enum.ToObject(typeof(DstvRef), (int)mainChar);
                    }
                    break;
                case 2:
                    double.TryParse(foundValue, NumberStyles.Float, CultureInfo.InvariantCulture, out y);
                    if (Enum.IsDefined(typeof(DstvHoleType), (int)mainChar))
                    {
                        this.typ = (DstvHoleType)Enum.ToObject(typeof(DstvHoleType), (int)mainChar);
                    }
                    break;
                case 3:
                    double.TryParse(foundValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                    break;
                case 4:
                    double.TryParse(foundValue, NumberStyles.Float, CultureInfo.InvariantCulture, out t);
                    if (Enum.IsDefined(typeof(DstvSlotType), (int)mainChar))
                    {
                        this.slot = (DstvSlotType)Enum.ToObject(typeof(DstvSlotType), (int)mainChar);
                    }
                    break;
                case 5:
                    double.TryParse(foundValue, NumberStyles.Float, CultureInfo.InvariantCulture, out b);
                    break;
                case 6:
                    double.TryParse(foundValue, NumberStyles.Float, CultureInfo.InvariantCulture, out h);
                    break;
                case 7:
                    double.TryParse(foundValue, NumberStyles.Float, CultureInfo.InvariantCulture, out w);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes nothing unless the condition below holds.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            //If hole exist
            if (Math.Abs(d) > 0.0 ^ (Math.Abs(d) < 0.0001 && (this.typ == DstvHoleType.POINTING || this.w > 0)))
            {
                // Base columns in order: two spaces, the Niv character, a space, X, the Ref
                // character, Y, the Typ character, D, a space and T. Each number goes through
                // Round with DigitNumber and then FloatFormat. Enum fields are written as the same
                // character codes that Read accepts.
                List<Tuple<string, object>> items = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("{0}", new string(' ', 2)),
                    new Tuple<string, object>("{0}", (char)this.niv),
                    new Tuple<string, object>("{0}", new string(' ', 1)),
                    new Tuple<string, object>(this.dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(x, this.dstv.DigitNumber)),
                    new Tuple<string, object>("{0}", (char)this._ref),
                    new Tuple<string, object>(this.dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(y, this.dstv.DigitNumber)),
                    new Tuple<string, object>("{0}", (char)this.typ),
                    new Tuple<string, object>(this.dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(d, this.dstv.DigitNumber)),
                    new Tuple<string, object>("{0}", new string(' ', 1)),
                    new Tuple<string, object>(this.dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(t, this.dstv.DigitNumber))
                };
                // Slot, B, H and W are added only for slots, for flare holes with a nonzero W, or
                // when WriteAllColumns is set; otherwise the line ends after T.
                if (this.Slot == DstvSlotType.SLOT || (this.typ == DstvHoleType.FLARE && Math.Abs(w) > 0) ||
                    this.writeAllColumns)
                {
                    items.AddRange(new List<Tuple<string, object>>
                    {
                        new Tuple<string, object>("{0}", (char)this.slot),
                        new Tuple<string, object>(this.dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(b, this.dstv.DigitNumber)),
                        new Tuple<string, object>("{0}", new string(' ', 1)),
                        new Tuple<string, object>(this.dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(h, this.dstv.DigitNumber)),
                        new Tuple<string, object>("{0}", new string(' ', 1)),
                        new Tuple<string, object>(this.dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(w, this.dstv.DigitNumber))
                    });
                }
                StringBuilder valueString = new StringBuilder();
                foreach (var value in items)
                {
                    // The invariant culture keeps '.' as the decimal separator, which matches the
                    // invariant parsing in ObtainDataValue.
                    valueString.AppendFormat(CultureInfo.InvariantCulture, value.Item1, value.Item2);
                }
                writer.WriteLine(valueString.ToString());
            }
        }

        /// <summary>
        /// Returns a new instance built by the copy constructor, typed as object as ICloneable
        /// requires.
        /// </summary>
        public object Clone()
        {
            return new BoEntity(this);
        }
    }
}
