/*
 * Holds one point line of a DSTV contour block and converts it in both directions. Read splits a
 * text line into a flag letter, x, reference character, y, contour-type character, radius and four
 * bevel values. WriteTo prints the same fields back as one line with fixed column positions. The
 * enum fields hold character codes, so Read looks up a letter's code and WriteTo casts the value
 * back to a char. WriteTo takes its number format and rounding digits from the Dstv object passed
 * to the constructor, while Read needs only the text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;

using ValvoNia.Base.Tools;


namespace ValvoNia.Cad.Dstv.Entity
{
    /// <summary>
    /// The debugger line shows Niv both as its enum name and as the character it encodes, because
    /// its numeric value is a character code.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Niv={this.Niv} ({(char)this.Niv}), Ref={this.Ref}, X={this.X}, Y={this.Y}, Fin={this.Fin}")]
    public class AkEntity
    {
        #region Private fields

        /// <summary>
        /// Supplies AkFloatFormat and AkDigitNumber to WriteTo. Read never touches it, so only
        /// writing needs a non-null instance.
        /// </summary>
        private Dstv dstv;

        // is start contour
        private bool start;

        //1st mandatory field
        private DstvNiv niv;

        //2nd Reference
        private DstvRef _ref;

        //3rd m   [mm] x-coordinate
        private double x;

        //4th m   [mm] y-coordinate
        private double y;

        //5th optional
        private DstvContourType typ;

        //6th radius of chamfer 
        private double r;

        //7th optional [mm] width of bevel
        private double w1;

        //8th optional [mm] height of bevel
        private double y1;

        //9th optional [mm] width of bevel
        private double w2;

        //10th optional [mm] height of bevel
        private double y2;

        //all last
        private bool fin;

        //the DSTV contour format specification sais that all entries till the next contour have to be stored
        //most files are generated with this feature disabled, so anyways, this extension is disabled by default
        private bool writeAllColumns;
        #endregion

        #region Public properties

        /// <summary>
        /// Decides whether WriteTo prints the flag letter and reference character or puts spaces in
        /// their place. Read does not set it.
        /// </summary>
        public bool Start
        {
            get { return this.start; }
            set { this.start = value; }
        }

        public DstvNiv Niv
        {
            get { return this.niv; }
            set { this.niv = value; }
        }

        public DstvRef Ref
        {
            get { return this._ref; }
            set { this._ref = value; }
        }

        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        public DstvContourType Typ
        {
            get { return this.typ; }
            set { this.typ = value; }
        }

        public double R
        {
            get { return this.r; }
            set { this.r = value; }
        }

        public double W1
        {
            get { return this.w1; }
            set { this.w1 = value; }
        }

        public double Y1
        {
            get { return this.y1; }
            set { this.y1 = value; }
        }

        public double W2
        {
            get { return this.w2; }
            set { this.w2 = value; }
        }

        public double Y2
        {
            get { return this.y2; }
            set { this.y2 = value; }
        }

        public bool Fin
        {
            get { return this.fin; }
            set { this.fin = value; }
        }

        /// <summary>
        /// When true, WriteTo prints the four bevel columns even if all of them are within 0.0001
        /// of zero.
        /// </summary>
        public bool WriteAllColumns
        {
            get { return this.writeAllColumns; }
            set { this.writeAllColumns = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Every number starts at 0, every character enum at UNKNOW and every flag at false, so a
        /// new entity writes no bevel columns.
        /// </summary>
        public AkEntity(Dstv dstv)
        {
            this.dstv = dstv;
            this.start = false;
            this.niv = DstvNiv.UNKNOW;
            this._ref = DstvRef.UNKNOW;
            this.x = 0.0;
            this.y = 0.0;
            this.typ = DstvContourType.UNKNOW;
            this.r = 0.0;
            this.w1 = 0.0;
            this.y1 = 0.0;
            this.w2 = 0.0;
            this.y2 = 0.0;
            this.fin = false;
            this.writeAllColumns = false;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Parses the line from left to right. Runs of digits, '.' and '-' build a number. Each
        /// letter, or each whitespace that follows a pending number, ends the current column: it
        /// stores the number in the field the counter points to and then advances the counter.
        /// Example: "  v  100.00u   50.00w   5.00" sets niv from 'v', x=100 and ref from 'u', y=50
        /// and typ from 'w' (each letter only if its code is defined), and the loop below places
        /// the trailing 5.00 in r. Fields in columns that are never reached keep their earlier
        /// values.
        /// </summary>
        public void Read(string buffer)
        {
            char readChar = ' ';

            DstvParameter parameter = DstvParameter.Niv;

            char[] buffArray = buffer.ToCharArray();

            string accept = string.Empty;

            // Becomes true at the first number character and is never reset. After that,
            // whitespace ends a column only through the accept.Length check.
            bool wasDigitRead = false;

            foreach (Char character in buffArray)
            {
                readChar = character;

                if ((char.IsDigit(readChar) || readChar == '.' || readChar == '-'))
                {
                    accept += readChar.ToString();
                    wasDigitRead = true;
                    continue;
                }

                // Whitespace counts as a separator only while a number is pending. This lets
                // space-separated radius and bevel values advance the counter, while padding
                // between a letter and the next number is skipped.
                if (!char.IsLetter(readChar) && !(char.IsWhiteSpace(readChar) && wasDigitRead && accept.Length > 0))
                {
                    continue;
                }

                // If the line starts with a number and has no flag letter, the Niv column is
                // skipped while the counter is still zero, so that number becomes x.
                if ((int)parameter == 0 && wasDigitRead && accept.Length > 0)
                {
                    parameter = DstvParameter.X;
                }

                switch (parameter)
                {
                    case DstvParameter.Niv:
                        // Flag letters are lowercased before the lookup, so upper and lower case
                        // give the same Niv. A letter that is not defined leaves niv unchanged.
                        if (Enum.IsDefined(typeof(DstvNiv), (int)char.ToLower(readChar)))
                        {
                            this.niv = (DstvNiv)Enum.ToObject(typeof(DstvNiv), (int)char.ToLower(readChar));
                        }

                        break;

                    case DstvParameter.X:
                        // The letter that ends x is read as the reference character. TryParse
                        // stores 0 in x when the number is empty or malformed, for example when a
                        // letter follows the flag directly.
                        double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.x);

                        // Unlike Niv, the Ref and Typ lookups are case-sensitive. A whitespace
                        // separator sets them only if its code is defined in the enum.
                        if (Enum.IsDefined(typeof(DstvRef), (int)readChar))
                        {
                            this._ref = (DstvRef)Enum.ToObject(typeof(DstvRef), (int)readChar);
                        }

                        break;

                    case DstvParameter.Y:
                        double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.y);

                        if (Enum.IsDefined(typeof(DstvContourType), (int)readChar))
                        {
                            this.typ = (DstvContourType)Enum.ToObject(typeof(DstvContourType), (int)readChar);
                        }

                        break;

                    case DstvParameter.R:
                        double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.r);
                        break;

                    case DstvParameter.W1:
                        double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.w1);
                        break;

                    case DstvParameter.Y1:
                        double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.y1);
                        break;

                    case DstvParameter.W2:
                        double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.w2);
                        break;

                    case DstvParameter.Y2:
                        double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.y2);
                        break;
                }

                // Every separator moves to the next column even when no number came before it, so
                // a stray letter shifts all following values one column along.
                parameter++;
                accept = string.Empty;
            }

            // Inside the loop a number is stored only when a separator follows it. A number at the
            // end of the line is stored here, in whichever column from y to y2 the counter has
            // reached.
            if (accept.Length > 0 && parameter == DstvParameter.Y)
            {
                double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.y);
            }

            else if (accept.Length > 0 && parameter == DstvParameter.R)
            {
                double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.r);
            }

            else if (accept.Length > 0 && parameter == DstvParameter.W1)
            {
                double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.w1);
            }

            else if (accept.Length > 0 && parameter == DstvParameter.Y1)
            {
                double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.y1);
            }

            else if (accept.Length > 0 && parameter == DstvParameter.W2)
            {
                double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.w2);
            }

            else if (accept.Length > 0 && parameter == DstvParameter.Y2)
            {
                double.TryParse(accept, NumberStyles.Float, CultureInfo.InvariantCulture, out this.y2);
            }
        }

        /// <summary>
        /// Collects (format, value) pairs, formats them with the invariant culture so decimals
        /// always use '.', and writes them as a single line. Numbers are rounded to AkDigitNumber
        /// digits and printed with AkFloatFormat, and character enums are cast back to their
        /// letters.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            List<Tuple<string, object>> sb = new List<Tuple<string, object>>();
            
            // A start line prints the flag letter and the reference character. Any other line
            // prints a single space in each of those places, so the numeric columns stay in the
            // same positions.
            if (start)
            {
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 2)));
                sb.Add(new Tuple<string, object>("{0}", (char)this.niv));
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.x, this.dstv.AkDigitNumber, false)));
                sb.Add(new Tuple<string, object>("{0}", (char)this._ref));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.y, this.dstv.AkDigitNumber, false)));
                sb.Add(new Tuple<string, object>("{0}", (char)this.typ));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.r, this.dstv.AkDigitNumber, false)));
            }
            else
            {
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 2)));
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.x, this.dstv.AkDigitNumber, false)));
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.y, this.dstv.AkDigitNumber, false)));
                sb.Add(new Tuple<string, object>("{0}", (char)this.typ));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.r, this.dstv.AkDigitNumber, false)));
            }

            // Bevel columns are added only when requested or when one of them exceeds 0.0001 in
            // magnitude. HasChamfer uses 0.001 instead, so a value such as 0.0005 is written but
            // does not count as a chamfer.
            if (this.writeAllColumns || System.Math.Abs(this.W1) > 0.0001 || System.Math.Abs(this.Y1) > 0.0001 || System.Math.Abs(this.W2) > 0.0001 || System.Math.Abs(this.Y2) > 0.0001)
            {
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.W1, this.dstv.AkDigitNumber, false)));
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.Y1, this.dstv.AkDigitNumber, false)));
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.W2, this.dstv.AkDigitNumber, false)));
                sb.Add(new Tuple<string, object>("{0}", new string(' ', 1)));
                sb.Add(new Tuple<string, object>(this.dstv.AkFloatFormat, ValvoNia.Base.Tools.Math.Round(this.Y2, this.dstv.AkDigitNumber, false)));
            }

            StringBuilder sbResult = new StringBuilder();

            foreach (var par in sb)
            {
                sbResult.AppendFormat(CultureInfo.InvariantCulture, par.Item1, par.Item2);
            }

            writer.WriteLine(sbResult.ToString());
        }

        /// <summary>
        /// Returns true when any bevel width or height exceeds 0.001 in magnitude. The radius r is
        /// not considered.
        /// </summary>
        public bool HasChamfer()
        {
            if (System.Math.Abs(this.W1) > 0.001 ||
                    System.Math.Abs(this.W2) > 0.001 ||
                    System.Math.Abs(this.Y1) > 0.001 ||
                    System.Math.Abs(this.Y2) > 0.001)
            {
                return true;
            }

            return false;
        }

        #endregion

    }
}
