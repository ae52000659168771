/*
 * Holds one record: a level letter, X closed by a reference character, Y, W, H, a type letter and
 * the trailing free text Lib. Read splits a text line into these fields with the same
 * character-stepping scheme as KoEntity but in six steps, the last of which copies the rest of the
 * line as it stands. WriteTo writes the fields back using the owning Dstv's float and integer
 * formats and its digit count.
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
    [DebuggerDisplay("Niv={this.Niv} ({(char)this.Niv}), Ref={this.Ref}, X={this.X}, Y={this.Y}, Typ={this.Typ}, Lib={this.Lib}")]
    public class SiEntity
    {
        private Dstv dstv;

        private DstvNiv niv;
        public DstvNiv Niv
        {
            get { return niv; }
            set { niv = value; }
        }

        private double x;
        public double X
        {
            get { return x; }
            set { x = value; }
        }

        private DstvRef _ref;
        public DstvRef Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        private double y;
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        private double w;
        public double W
        {
            get { return w; }
            set { w = value; }
        }

        private double h;
        public double H
        {
            get { return h; }
            set { h = value; }
        }

        private char typ;
        public char Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        private string lib;
        public string Lib
        {
            get { return lib; }
            set { lib = value; }
        }

        public SiEntity(Dstv dstv)
        {
            this.dstv = dstv;
            this.x = 0;
            // Typ starts as a space, which WriteTo writes as is when no type letter was read.
            this.typ = ' ';
            this.niv = DstvNiv.UNKNOW;
            this._ref = DstvRef.UNKNOW;
            this.w = 0;
            this.h = 0;
            this.y = 0;
            this.lib = string.Empty;
        }

        /// <summary>
        /// Example: "  v 10o 20 30 40t ab" sets niv from 'v', x=10 with ref from 'o', y=20, w=30
        /// and h=40 with typ 't', and then lib=" ab". There is no check after the loop, so a number
        /// that ends the line without a following letter or space is dropped.
        /// </summary>
        public void Read(string buffer)
        {
            int actif = 0;
            string value = string.Empty;
            bool start = false;

            char[] buf = buffer.ToCharArray();
            for (int cursor = 0; cursor < buf.Length; cursor++)
            {
                char c = buf[cursor];

                // Once H is read, every remaining character, digits and spaces included, is
                // appended to lib. Lib is not cleared first, so a second Read adds to the earlier
                // text.
                if (actif == 5)
                {
                    lib += c.ToString();
                    continue;
                }
                if ((char.IsDigit(c) || c == '.' || c == '-'))
                {
                    value += c;
                    start = true;
                    continue;
                }

                if (!char.IsLetter(c) && !(char.IsWhiteSpace(c) && start && value.Length > 0))
                    continue;

                switch (actif)
                {
                    // Unlike KoEntity, a number before the first letter is not moved to X. This
                    // step discards it.
                    case 0:
                        if (Enum.IsDefined(typeof(DstvNiv), (int)char.ToLower(c)))
                            niv = (DstvNiv)Enum.ToObject(typeof(DstvNiv), (int)char.ToLower(c));
                        break;
                    case 1:
                        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out x);
                        if (Enum.IsDefined(typeof(DstvRef), (int)c))
                            _ref = (DstvRef)Enum.ToObject(typeof(DstvRef), (int)c);
                        break;
                    case 2:
                        // Y and W can be ended by a space or by any letter, and that letter is not
                        // stored.
                        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out y);
                        break;
                    case 3:
                        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out w);
                        break;
                    case 4:
                        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out h);
                        // Only a letter becomes the type. If H is ended by a space, typ stays
                        // unchanged and all the text after it goes into lib.
                        if (char.IsLetter(c))
                            typ = c;
                        break;
                }
                actif++;
                value = string.Empty;
            }
        }
        /// <summary>
        /// Each " " entry has no placeholder and writes one space. The reference character follows
        /// X directly, and Typ and Lib follow H directly.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            List<Tuple<string, object>> ll = new List<Tuple<string, object>>();

            ll.Add(new Tuple<string, object>(" ", new string(' ', 2)));

            ll.Add(new Tuple<string, object>("{0}", (char)Niv));

            ll.Add(new Tuple<string, object>(" ", new string(' ', 1)));

            ll.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(X, dstv.DigitNumber, false)));

            ll.Add(new Tuple<string, object>("{0}", (char)_ref));

            ll.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(Y, dstv.DigitNumber, false)));

            ll.Add(new Tuple<string, object>(" ", new string(' ', 1)));

            ll.Add(new Tuple<string, object>(dstv.FloatFormat, ValvoNia.Base.Tools.Math.Round(W, dstv.DigitNumber, false)));

            ll.Add(new Tuple<string, object>(" ", new string(' ', 1)));

            // H is rounded like the other numbers but formatted with dstv.IntFormat.
            ll.Add(new Tuple<string, object>(dstv.IntFormat, ValvoNia.Base.Tools.Math.Round(H, dstv.DigitNumber, false)));

            ll.Add(new Tuple<string, object>("{0}", Typ));

            ll.Add(new Tuple<string, object>("{0}", Lib));

            StringBuilder sb = new StringBuilder();
            foreach (var item in ll)
                sb.AppendFormat(CultureInfo.InvariantCulture, item.Item1, item.Item2);

            writer.WriteLine(sb.ToString());
        }
    }
}
