/*
 * Holds one point record: a level letter, X closed by a reference character, Y closed by a
 * contour-type character, and R. Read fills these from a text line by stepping through the fields,
 * and WriteTo writes them back in the same order, using the owning Dstv's float format and digit
 * count. Block, Start and Fin change only through the constructors and properties, because Read
 * and WriteTo never touch them.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace ValvoNia.Cad.Dstv.Entity
{
    [DebuggerDisplay("Niv={this.Niv} ({(char)this.Niv}), Ref={this.Ref}, X={this.X}, Y={this.Y}, R={this.R}, Fin={this.Fin}")]
    public class KoEntity
    {
        /// <summary>
        /// Only WriteTo uses this, for FloatFormat and DigitNumber, so it must be set before
        /// writing.
        /// </summary>
        private Dstv dstv;

        private DstvKoType block;
        public DstvKoType Block
        {
            get { return block; }
            set { block = value; }
        }

        private bool start;
        public bool Start
        {
            get { return start; }
            set { start = value; }
        }

        private DstvNiv niv;
        public DstvNiv Niv
        {
            get { return niv; }
            set { niv = value; }
        }

        private DstvRef _ref;
        public DstvRef Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        private double x;
        public double X
        {
            get { return x; }
            set { x = value; }
        }

        private double y;
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        private DstvContourType typ;
        public DstvContourType Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        private double r;
        public double R
        {
            get { return r; }
            set { r = value; }
        }

        private bool fin;
        public bool Fin
        {
            get { return fin; }
            set { fin = value; }
        }

        public KoEntity(Dstv dstv)
        {
            this.dstv = dstv;
            this.block = DstvKoType.UNKNOWN;
            this.start = false;
            this.fin = false;
            this.niv = DstvNiv.UNKNOW;
            this._ref = DstvRef.UNKNOW;
            this.x = 0;
            this.y = 0;
            this.typ = DstvContourType.UNKNOW;
            this.r = 0;
        }
        public KoEntity(Dstv dstv, DstvKoType block) : this(dstv)
        {
            this.block = block;
        }

        /// <summary>
        /// Reads the line once. Digits, '.' and '-' build up a number, and any letter, or a
        /// whitespace after a number, ends a field, with actif counting the finished fields.
        /// Example: "  o 120.5s 35 0" takes niv from 'o', sets x=120.5 ended by 's' and y=35 ended
        /// by the space, and the tail after the loop gives r=0. Each character is stored only if
        /// its code is defined in its enum.
        /// </summary>
        public void Read(string buffer)
        {
            int actif = 0;
            string value = string.Empty;
            // This local hides the Start field, so parsing never changes the Start property.
            bool start = false;

            char[] buf = buffer.ToCharArray();
            for (int cursor = 0; cursor < buf.Length; cursor++)
            {
                char c = buf[cursor];
                if ((char.IsDigit(c) || c == '.' || c == '-'))
                {
                    value += c;
                    start = true;
                    continue;
                }

                // Other punctuation is skipped. Whitespace counts only while a number is pending,
                // so a run of spaces ends a field once.
                if (!char.IsLetter(c) && !(char.IsWhiteSpace(c) && start && value.Length > 0))
                    continue;

                // A line that opens with a number has no level letter, so parsing jumps straight
                // to X.
                if (actif == 0 && start && value.Length > 0)
                    actif = 1;

                switch (actif)
                {
                    case 0:
                        if(Enum.IsDefined(typeof(DstvNiv), (int)char.ToLower(c)))
                            niv = (DstvNiv)Enum.ToObject(typeof(DstvNiv), (int)char.ToLower(c));
                        break;
                    case 1:
                        // double.TryParse writes 0 on failure, so an empty or malformed value sets
                        // x, y or r to 0 and does not keep the old value.
                        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out x);
                        if (Enum.IsDefined(typeof(DstvRef), (int)c))
                            _ref = (DstvRef)Enum.ToObject(typeof(DstvRef), (int)c);
                        break;
                    case 2:
                        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out y);
                        if (Enum.IsDefined(typeof(DstvContourType), (int)c))
                            typ = (DstvContourType)Enum.ToObject(typeof(DstvContourType), (int)c);
                        break;
                    case 3:
                        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out r);
                        break;
                }
                // Steps past 3 still advance but store nothing, so text after R is ignored.
                actif++;
                value = string.Empty;
            }
            // R is often the last token, with nothing after it to end it, so the pending number is
            // parsed here.
            if (value.Length > 0 && actif == 3)
                double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out r);
        }
        public void WriteTo(StreamWriter writer)
        {
            List<Tuple<string, object>> ll = new List<Tuple<string, object>>();

            // The format " " has no placeholder, so this writes one space whatever the argument.
            ll.Add(new Tuple<string, object>(" ", new string(' ', 2)));

            // Enum values are written as the character with their numeric code, the reverse of the
            // mapping in Read.
            ll.Add(new Tuple<string, object>("{0}", (char)this.Niv));

            ll.Add(new Tuple<string, object>(" ", new string(' ', 1)));

            // Rounded to dstv.DigitNumber places, then formatted with the invariant culture. The
            // following reference character comes right after it, with no separator.
            ll.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(this.X, dstv.DigitNumber, false)));

            ll.Add(new Tuple<string, object>("{0}", (char)this.Ref));

            ll.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(this.Y, dstv.DigitNumber, false)));

            ll.Add(new Tuple<string, object>("{0}", (char)this.Typ));

            ll.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(this.R, dstv.DigitNumber, false)));

            StringBuilder sb = new StringBuilder();
            foreach (var item in ll)
                sb.AppendFormat(CultureInfo.InvariantCulture, item.Item1, item.Item2);

            writer.WriteLine(sb.ToString());
        }
    }
}
