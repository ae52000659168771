/*
 * Holds one ST header block of a DSTV file and converts it between a list of text lines and a
 * written stream. Read takes the block as already-split lines and assigns each line by its
 * position. It upper-cases the identifier fields, parses numbers with the invariant culture and
 * maps the profile letter to DstvProfil. WriteTo emits the same fields in the same sequence, each
 * indented by two blanks, using the formatting settings of the Dstv instance given to the
 * constructor. Read never touches that instance, but WriteTo dereferences it, so an entity must be
 * built with a non-null Dstv before it is written.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using ValvoNia.Base.Tools;
using Convert = System.Convert;

namespace ValvoNia.Cad.Dstv.Entity
{
    /// <summary>
    /// Plain data holder whose fields map one to one onto the 24 positions of an ST block; the
    /// debugger display shows the identifying fields and the quantity.
    /// </summary>
    [DebuggerDisplay("Affaire={this.Affaire}, Plan={this.Plan}, Assemblage={this.Assemblage}, Piece={this.Piece}, Qty={this.Qty}")]
    public class StEntity
    {
        /// <summary>
        /// Supplies NordaVanFormating, StFloatFormat and AkDigitNumber to WriteTo; only the
        /// constructor assigns it.
        /// </summary>
        private Dstv dstv;

        private string affaire;
        private string plan;
        private string assemblage;
        private string piece;
        private string nuance;
        private int qty;
        /// <summary>
        /// Profile text from position 6, kept apart from the enumerated code that position 7
        /// yields.
        /// </summary>
        private string prf;
        private DstvProfil code_prf;
        private double length;
        /// <summary>
        /// Second value of the length line, after the ",S" marker; zero means none, and WriteTo
        /// then omits the marker entirely.
        /// </summary>
        private double length_saw;
        private double profil_height;
        private double flange_width;
        private double flange_thick;
        private double web_thick;
        private double radius;
        private double weight;
        private double paint;
        private double web_startcut;
        private double web_endcut;
        private double flange_startcut;
        private double flange_endcut;
        private string cmt1;
        private string cmt2;
        private string cmt3;
        private string cmt4;

        #region Accessors

        public string Affaire { get => affaire; set => affaire = value; }

        public string Plan { get => plan; set => plan = value; }

        public string Assemblage { get => assemblage; set => assemblage = value; }

        public string Piece { get => piece; set => piece = value; }

        public string Nuance { get => nuance; set => nuance = value; }

        public int Qty { get => qty; set => qty = value; }

        public string Prf { get => prf; set => prf = value; }

        public DstvProfil Code_prf { get => code_prf; set => code_prf = value; }

        public double Length { get => length; set => length = value; }

        public double Length_saw { get => length_saw; set => length_saw = value; }

        public double Profil_height { get => profil_height; set => profil_height = value; }

        public double Flange_width { get => flange_width; set => flange_width = value; }

        public double Flange_thick { get => flange_thick; set => flange_thick = value; }

        public double Web_thick { get => web_thick; set => web_thick = value; }

        public double Radius { get => radius; set => radius = value; }

        public double Weight { get => weight; set => weight = value; }

        public double Paint { get => paint; set => paint = value; }

        public double Web_startcut { get => web_startcut; set => web_startcut = value; }

        public double Web_endcut { get => web_endcut; set => web_endcut = value; }

        public double Flange_startcut { get => flange_startcut; set => flange_startcut = value; }

        public double Flange_endcut { get => flange_endcut; set => flange_endcut = value; }

        public string Cmt1 { get => cmt1; set => cmt1 = value; }

        public string Cmt2 { get => cmt2; set => cmt2 = value; }

        public string Cmt3 { get => cmt3; set => cmt3 = value; }

        public string Cmt4 { get => cmt4; set => cmt4 = value; }

        #endregion Accessors

        #region Public method

        /// <summary>
        /// Starts every string at empty, every number at zero and the profile code at PRF_UNKNOW.
        /// Fields missing from a short block keep these values, and WriteTo can trim the strings of
        /// an entity that was never read.
        /// </summary>
        public StEntity(Dstv dstv)
        {
            this.dstv = dstv;

            this.Length = 0.0;
            this.Length_saw = 0.0;
            this.affaire = string.Empty;
            this.plan = string.Empty;
            this.assemblage = string.Empty;
            this.piece = string.Empty;
            this.nuance = string.Empty;
            this.qty = 0;
            this.prf = string.Empty;
            this.code_prf = DstvProfil.PRF_UNKNOW;
            this.profil_height = 0.0;
            this.flange_width = 0.0;
            this.flange_thick = 0.0;
            this.web_thick = 0.0;
            this.radius = 0.0;
            this.weight = 0.0;
            this.paint = 0.0;
            this.web_startcut = 0.0;
            this.web_endcut = 0.0;
            this.flange_startcut = 0.0;
            this.flange_endcut = 0.0;
            this.cmt1 = string.Empty;
            this.cmt2 = string.Empty;
            this.cmt3 = string.Empty;
            this.cmt4 = string.Empty;
        }

        public void Read(List<string> linesBuffer)
        {
            // The list index alone decides the field. A list shorter than 24 leaves the later
            // fields at their prior values, and lines beyond index 23 are ignored.
            for (int i = 0; i < linesBuffer.Count; i++)
            {
                string s = linesBuffer[i];

                switch (i)
                {
                    case 0:
                        // Identifier fields at positions 0 to 4 and 6 are stored upper-cased,
                        // while the comments at 20 to 23 keep their case.
                        this.affaire = s.ToUpper();
                        break;

                    case 1:
                        this.plan = s.ToUpper();
                        break;

                    case 2:
                        this.assemblage = s.ToUpper();
                        break;

                    case 3:
                        this.piece = s.ToUpper();
                        break;

                    case 4:
                        this.nuance = s.ToUpper();
                        break;

                    case 5:
                        // A failed parse sets qty to 0 rather than keeping the earlier value; the
                        // same holds for every double parsed further down.
                        int.TryParse(s, out this.qty);
                        break;

                    case 6:
                        this.prf = s.ToUpper();
                        break;

                    case 7:
                        // An empty line leaves the profile code unchanged. A code starting with
                        // 'E' is rewritten so that its first character becomes 'P'.
                        if (s.Length == 0)
                            break;
                        if (s[0] == 'E')
                            s = "PRF_U";
                        // The first character's code is tested as a DstvProfil value; a letter
                        // with no matching member leaves code_prf unchanged.
                        if (System.Enum.IsDefined(typeof(DstvProfil), (int)s[0]))
                        {
                            // Enum.ToObject turns the character code into the member that
                            // IsDefined has just confirmed exists.
                            this.code_prf = (DstvProfil)System.Enum.ToObject(typeof(DstvProfil), (int)s[0]);

                            // A leading 'R' whose second character maps to PRF_RO selects PRF_RO.
                            // WriteTo writes that case back as 'R' followed by the PRF_RO
                            // character, so the pair reads back the same way.
                            if (s[0] == 'R' && (DstvProfil)System.Enum.ToObject(typeof(DstvProfil), (int)s[1]) == DstvProfil.PRF_RO)
                                this.code_prf = DstvProfil.PRF_RO;
                        }
                        break;

                    case 8:
                        // Example: "6000,S12.5" splits into two parts, giving length 6000 and,
                        // after trimming and dropping the leading S, length_saw 12.5. Three or
                        // more parts leave both values unchanged, and a single part leaves
                        // length_saw as it was.
                        string[] v = s.Split(',');
                        if (v.Length == 1)
                        {
                            // Parsing uses the invariant culture, so a comma decimal separator in
                            // the file would be read as the length/saw split above instead.
                            double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.length);
                        } else
                        {
                            if (v.Length == 2)
                            {
                                double.TryParse(v[0], NumberStyles.Float, CultureInfo.InvariantCulture, out this.length);
                                double.TryParse(v[1].Trim().TrimStart('S'), NumberStyles.Float, CultureInfo.InvariantCulture, out this.length_saw);
                            }
                            break;
                        }break;

                    case 9:
                        // Positions 9 to 19 are plain invariant-culture numbers; text that does
                        // not parse becomes 0.
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.profil_height);
                        break;

                    case 10:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.flange_width);
                        break;

                    case 11:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.flange_thick);
                        break;

                    case 12:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.web_thick);
                        break;

                    case 13:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.radius);
                        break;

                    case 14:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.weight);
                        break;

                    case 15:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.paint);
                        break;

                    case 16:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.web_startcut);
                        break;

                    case 17:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.web_endcut);
                        break;

                    case 18:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.flange_startcut);
                        break;

                    case 19:
                        double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out this.flange_endcut);
                        break;

                    case 20:
                        // Comment lines are stored verbatim; quote swapping and truncation happen
                        // only when writing.
                        this.cmt1 = s;
                        break;

                    case 21:
                        this.cmt2 = s;
                        break;

                    case 22:
                        this.cmt3 = s;
                        break;

                    case 23:
                        this.cmt4 = s;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the "ST" marker and then one line, indented by two blanks, per field. The loop index selects
        /// the output order, which differs from the read order in Read: there, indices 2, 3 and 5
        /// carry fields, while here they write nothing. Changing either numbering shifts every
        /// later field.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            // Every block opens with the ST marker. With NordaVanFormating an extra blank line
            // follows it, so the output then has one more line than the 24 positions Read
            // consumes.
            writer.WriteLine("ST");

            if (dstv.NordaVanFormating)
            {
                writer.WriteLine("  ");
            }

            // The first field is written before the loop, which is why loop index 0 has no case
            // and the later fields sit at higher indices than in Read.
            writer.WriteLine("  " + Convert.ToString(this.affaire).Trim());

            // Together with the line above, the loop writes exactly 24 lines, four of them from
            // index 23, matching the 24 positions Read handles.
            for (int i = 0; i < 24; i++)
            {
                switch (i)
                {
                    case 1:
                        writer.WriteLine("  " + Convert.ToString(this.plan).Trim());
                        break;

                    case 2:
                        //
                        // NOP
                        //
                        break;

                    case 3:
                        //
                        // NOP
                        //
                        break;

                    case 4:
                        writer.WriteLine("  " + Convert.ToString(this.assemblage).Trim());
                        break;

                    case 5:
                        //
                        // NOP
                        //
                        break;

                    case 6:
                        writer.WriteLine("  " + Convert.ToString(this.piece).Trim());
                        break;

                    case 7:
                        writer.WriteLine("  " + Convert.ToString(this.nuance).Trim());
                        break;

                    case 8:
                        // The integer goes through Convert.ToString without the explicit invariant
                        // culture that the doubles below use.
                        writer.WriteLine("  " + Convert.ToString(this.qty).Trim());
                        break;

                    case 9:
                        writer.WriteLine("  " + Convert.ToString(this.prf).Trim());
                        break;

                    case 10:
                        // The profile code is written as the character its enum value encodes, the
                        // inverse of Read's (int)s[0] lookup; three codes get different text.
                        if (this.code_prf == DstvProfil.PRF_RO)
                        {
                            writer.WriteLine("  R" + Convert.ToString((char)(int)this.code_prf).Trim());
                        }
                        else
                        {
                            if (this.code_prf == DstvProfil.PRF_RU)
                            {
                                // PRF_RU is written as the fixed text REU1 instead of its own
                                // character.
                                writer.WriteLine("  REU1");
                            }
                            else if (this.code_prf == DstvProfil.PRF_SO)
                            {
                                // PRF_SO gets an 'O' appended after its character.
                                writer.WriteLine("  " + Convert.ToString((char)(int)this.code_prf).Trim() + "O");
                            }
                            else
                            {
                                writer.WriteLine("  " + Convert.ToString((char)(int)this.code_prf).Trim());
                            }
                        }
                        break;

                    case 11:
                        // Length goes through Math.Round with dstv.AkDigitNumber and is formatted
                        // with StFloatFormat in the invariant culture. A nonzero saw length is
                        // appended as ",S" plus its rounded value using a plain invariant ToString
                        // rather than StFloatFormat, which produces the two-part form that Read
                        // splits.
                        writer.Write(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.length, dstv.AkDigitNumber, false)));
                        if (this.length_saw != 0)
                            writer.Write(",S" + Math.Round(this.length_saw, dstv.AkDigitNumber, false).ToString(CultureInfo.InvariantCulture));
                        // Ends the length line whether or not the saw part was added.
                        writer.WriteLine("");

                        break;

                    case 12:
                        // Each remaining measure uses the same rounding and format, so changing
                        // StFloatFormat or AkDigitNumber changes all of them together.
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.profil_height, dstv.AkDigitNumber, false)));
                        break;

                    case 13:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.flange_width, dstv.AkDigitNumber, false)));
                        break;

                    case 14:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.flange_thick, dstv.AkDigitNumber, false)));
                        break;

                    case 15:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.web_thick, dstv.AkDigitNumber, false)));
                        break;

                    case 16:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.radius, dstv.AkDigitNumber, false)));
                        break;

                    case 17:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.weight, dstv.AkDigitNumber, false)));
                        break;

                    case 18:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.paint, dstv.AkDigitNumber, false)));
                        break;

                    case 19:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.web_startcut, dstv.AkDigitNumber, false)));
                        break;

                    case 20:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.web_endcut, dstv.AkDigitNumber, false)));
                        break;

                    case 21:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.flange_startcut, dstv.AkDigitNumber, false)));
                        break;

                    case 22:
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  " + dstv.StFloatFormat, Math.Round(this.flange_endcut, dstv.AkDigitNumber, false)));
                        break;

                    case 23:
                        // Each of the four comments becomes one line. Null or empty text gives a
                        // line of two blanks; otherwise single quotes become double quotes and the
                        // result is cut to 80 characters. Example: an 85-character comment keeps
                        // its first 80 characters, and since the swap replaces one character with
                        // one, the cut point is unaffected.
                        if (!string.IsNullOrEmpty(this.cmt1))
                        {
                            if (cmt1.Length > 80)
                            {
                                writer.WriteLine("  " + Convert.ToString(this.cmt1).Replace("'", "\"").Substring(0, 80));
                            }
                            else
                            {
                                writer.WriteLine("  " + Convert.ToString(this.cmt1).Replace("'", "\""));
                            }
                        }
                        else
                            writer.WriteLine("  ");

                        if (!string.IsNullOrEmpty(this.cmt2))
                        {
                            if (cmt2.Length > 80)
                            {
                                writer.WriteLine("  " + Convert.ToString(this.cmt2).Replace("'", "\"").Substring(0, 80));
                            }
                            else
                            {
                                writer.WriteLine("  " + Convert.ToString(this.cmt2).Replace("'", "\""));
                            }
                        }
                        else
                            writer.WriteLine("  ");

                        if (!string.IsNullOrEmpty(this.cmt3))
                        {
                            if (cmt3.Length > 80)
                            {
                                writer.WriteLine("  " + Convert.ToString(this.cmt3).Replace("'", "\"").Substring(0, 80));
                            }
                            else
                            {
                                writer.WriteLine("  " + Convert.ToString(this.cmt3).Replace("'", "\""));
                            }
                        }
                        else
                            writer.WriteLine("  ");

                        // The fourth comment line is the last line of the block; no end marker is
                        // written here.
                        if (!string.IsNullOrEmpty(this.cmt4))
                        {
                            if (cmt4.Length > 80)
                            {
                                writer.WriteLine("  " + Convert.ToString(this.cmt4).Replace("'", "\"").Substring(0, 80));
                            }
                            else
                            {
                                writer.WriteLine("  " + Convert.ToString(this.cmt4).Replace("'", "\""));
                            }
                        }
                        else
                            writer.WriteLine("  ");

                        break;
                }
            }
        }
        #endregion Public method
    }
}
