/*
 * Holds the settings of one milling block as properties, filled by Read from a line of
 * space-separated tokens, each starting with a key such as MAC=, TS=, X, DNI or PALPM followed by
 * its value. The default constructor zeroes the numeric values and empties Mac. The copy
 * constructor duplicates an existing block, and Copy wraps that constructor. Read only overwrites
 * values whose keys appear in the line: on a fresh block, absent numeric keys stay zero, while on
 * a block already in use they keep their earlier values.
 */
using System;

namespace Jalvavel.Fnc.PartBlock
{
    public partial class MillBlock : PartBlockBase, IPartBlock
    {
        #region Property
        /// <summary>
        /// Backing fields for the properties below. The string fields behind Tsi and Palpm are not
        /// set by the default constructor, so they stay null until Read or the copy constructor
        /// assigns them.
        /// </summary>
        private string _mac;          // 11
        private double _x;            // 12
        private double _y;            // 13
        private double _dn;           // 14
        private double _dni;          // 15
        private string _tsi;          // 16
        private double _a;            // 17
        private double _b;            // 18
        private double _c;            // 19
        private double _d;            // 20
        private double _e;            // 21
        private double _f;            // 22
        private double _g;            // 23
        private double _h;            // 24
        private double _r;            // 25
        private double _alpha;        // 26
        private double _beta;         // 27
        private double _ec;           // 28
        private string _palpm;        // 29


        /// <summary>
        /// 絞り加工
        /// </summary>
        public string Mac
        {
            // Read fills this from a "MAC=" token with at least one character after the equals
            // sign; the bare token "MAC=" matches no branch and is ignored.
            get { return _mac; }
            set { _mac = value; }
        }
        /// <summary>
        /// X座標 ----------- [基本情報]
        /// </summary>
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        /// <summary>
        /// Y座標
        /// </summary>
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// 外径
        /// </summary>
        public double Dn
        {
            get { return _dn; }
            set { _dn = value; }
        }

        /// <summary>
        /// 切込深さ
        /// </summary>
        public double Dni
        {
            get { return _dni; }
            set { _dni = value; }
        }
        /// <summary>
        /// Filled by Read from a "TS=" token, which is tested before the plain "TS" prefix, so
        /// "TS=12" sets this property and not the base TS. The bare token "TS=" is too short for
        /// that branch and falls to the TS branch, which sets TS to "=".
        /// </summary>
        public string Tsi
        {
            get { return _tsi; }
            set { _tsi = value; }
        }
        /// <summary>Ａ ---------- [手動ブロック移動]</summary>
        public double A
        {
            get { return _a; }
            set { _a = value; }
        }
        /// <summary>Ｂ</summary>
        public double B
        {
            get { return _b; }
            set { _b = value; }
        }
        /// <summary>Ｃ</summary>
        public double C
        {
            get { return _c; }
            set { _c = value; }
        }
        /// <summary>Ｄ</summary>
        public double D
        {
            get { return _d; }
            set { _d = value; }
        }
        /// <summary>Ｅ</summary>
        public double E
        {
            get { return _e; }
            set { _e = value; }
        }
        /// <summary>Ｆ</summary>
        public double F
        {
            get { return _f; }
            set { _f = value; }
        }
        /// <summary>Ｇ</summary>
        public double G
        {
            get { return _g; }
            set { _g = value; }
        }
        /// <summary>Ｈ</summary>
        public double H
        {
            get { return _h; }
            set { _h = value; }
        }

        /// <summary>自動面取り</summary>
        public double R
        {
            get { return _r; }
            set { _r = value; }
        }
        /// <summary>角度補正</summary>
        public double Alpha
        {
            get { return _alpha; }
            set { _alpha = value; }
        }

        /// <summary>切込補正</summary>
        public double Beta
        {
            get { return _beta; }
            set { _beta = value; }
        }
        /// <summary>終りの数ミリ</summary>
        public double EC
        {
            get { return _ec; }
            set { _ec = value; }
        }

        /// <summary>ワーク搬出</summary>
        public string Palpm
        {
            // Filled by Read from a "PALPM" token, which is tested last. It stays reachable
            // because no single-letter key is P, so "PALPM1234" gives "123".
            get { return _palpm; }
            set { _palpm = value; }
        }
        #endregion
        /// <summary>
        /// Gives every numeric property zero and Mac an empty string, so a block built this way and
        /// then read from a line has zero for each numeric key the line lacks.
        /// </summary>
        public MillBlock()
            : base()
        {
            this.Mac = "";
            this.X = 0;
            this.Y = 0;
            this.Dn = 0;
            this.Dni = 0;
            this.A = 0;
            this.B = 0;
            this.C = 0;
            this.D = 0;
            this.E = 0;
            this.F = 0;
            this.G = 0;
            this.H = 0;
            this.R = 0;
            this.Alpha = 0;
            this.Beta = 0;
            this.EC = 0;
        }

        /// <summary>
        /// Copies field by field, including Tsi, Palpm and TS; other base-class state is not copied
        /// here, so a copy carries it only if the base constructor sets it.
        /// </summary>
        public MillBlock(MillBlock millBlock)
        {
            // Rejects null before any field is touched, so no partly filled block is produced.
            if (millBlock == null)
                throw new ArgumentNullException("millBlock");
            this.Mac = millBlock.Mac;
            this.X = millBlock.X;
            this.Y = millBlock.Y;
            this.Dn = millBlock.Dn;
            this.Dni = millBlock.Dni;
            this.A = millBlock.A;
            this.B = millBlock.B;
            this.C = millBlock.C;
            this.D = millBlock.D;
            this.E = millBlock.E;
            this.F = millBlock.F;
            this.G = millBlock.G;
            this.H = millBlock.H;
            this.R = millBlock.R;
            this.Alpha = millBlock.Alpha;
            this.Beta = millBlock.Beta;
            this.EC = millBlock.EC;
            this.Tsi = millBlock.Tsi;
            this.Palpm = millBlock.Palpm;
            this.TS = millBlock.TS;
        }
        /// <summary>
        /// Each token is tested against the prefixes in a fixed order, and only the first match is
        /// used. Tokens matching no prefix are ignored, and a key repeated in the line keeps its
        /// last value. For example, "X10.5 DNI2 DN30 D4" sets X to 10.5, Dni to 2, Dn to 30 and D
        /// to 4, and leaves everything else as it was. A null buffer throws, because Split is
        /// called on it.
        /// </summary>
        public void Read(string buffer)
        {
            double dummy;
            // Splitting on a single space yields empty tokens for runs of spaces; these fail every
            // length check and are skipped.
            string[] elements = buffer.Split(' ');
            string element;
            for (int i = 0; i < elements.Length; i++)
            {
                element = elements[i];
                // Longer keys are tested before the shorter keys they start with: "TS=" before
                // "TS", "EC" before "E", "DNI" before "DN" before "D", "RAD=" before "R", and
                // "ALF=" before "A". Moving a branch below its shorter key would send its tokens
                // to the wrong property.
                if (element.Length >= 5 && element.Substring(0, 4) == "MAC=")
                {
                    this.Mac = element.Substring(4);
                }
                else if (element.Length >= 4 && element.Substring(0, 3) == "TS=")
                {
                    // Takes at most two characters after "TS="; a token like "TS=1" yields the
                    // single character that is present.
                    this.Tsi = element.Substring(3, Math.Min(2, element.Length - 3));
                }
                else if (element.Length >= 3 && element.Substring(0, 2) == "TS")
                {
                    // Same two-character rule as above: "TS5" yields the single character present.
                    this.TS = element.Substring(2, Math.Min(2, element.Length - 2));
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "X")
                {
                    // Parsing uses double.TryParse with the current culture. A value that fails to
                    // parse sets the property to 0 rather than keeping its previous value, so
                    // "Xabc" leaves X at 0; every numeric branch below follows the same rule.
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.X = 0;
                    else
                        this.X = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "Y")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.Y = 0;
                    else
                        this.Y = dummy;
                }
                else if (element.Length >= 3 && element.Substring(0, 2) == "EC")
                {
                    // A token of three or more characters starting with "EC" always lands here, so
                    // "ECx" sets EC to 0 and never reaches the E branch. The bare "EC" is too
                    // short here, so it reaches the E branch, where parsing "C" fails and E
                    // becomes 0.
                    if ((!double.TryParse(element.Substring(2), out dummy)))
                        this.EC = 0;
                    else
                        this.EC = dummy;
                }
                else if (element.Length >= 4 && element.Substring(0, 3) == "DNI")
                {
                    // "DNI5" sets Dni to 5. The bare "DNI" is too short for this branch and
                    // reaches the DN branch, where parsing "I" fails and Dn becomes 0. Likewise, a
                    // bare "DN" reaches the D branch and sets D to 0.
                    if ((!double.TryParse(element.Substring(3), out dummy)))
                        this.Dni = 0;
                    else
                        this.Dni = dummy;
                }
                else if (element.Length >= 3 && element.Substring(0, 2) == "DN")
                {
                    if ((!double.TryParse(element.Substring(2), out dummy)))
                        this.Dn = 0;
                    else
                        this.Dn = dummy;
                }
                else if (element.Length >= 5 && element.Substring(0, 4) == "RAD=")
                {
                    // The "RAD=" key sets Beta, not R, so "RAD=0.5" gives Beta 0.5 and leaves R
                    // unchanged. The bare "RAD=" is too short here and reaches the R branch, where
                    // parsing "AD=" fails and R becomes 0.
                    if ((!double.TryParse(element.Substring(4), out dummy)))
                        this.Beta = 0;
                    else
                        this.Beta = dummy;
                }
                else if (element.Length >= 5 && element.Substring(0, 4) == "ALF=")
                {
                    // "ALF=2" sets Alpha to 2. The bare "ALF=" is too short here and reaches the A
                    // branch, where parsing "LF=" fails and A becomes 0.
                    if ((!double.TryParse(element.Substring(4), out dummy)))
                        this.Alpha = 0;
                    else
                        this.Alpha = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "A")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.A = 0;
                    else
                        this.A = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "H")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.H = 0;
                    else
                        this.H = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "F")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.F = 0;
                    else
                        this.F = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "B")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.B = 0;
                    else
                        this.B = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "G")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.G = 0;
                    else
                        this.G = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "C")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.C = 0;
                    else
                        this.C = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "E")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.E = 0;
                    else
                        this.E = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "D")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.D = 0;
                    else
                        this.D = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "R")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.R = 0;
                    else
                        this.R = dummy;
                }
                else if (element.Length >= 6 && element.Substring(0, 5) == "PALPM")
                {
                    // Reads at most three characters after "PALPM"; a shorter token yields the
                    // characters that are present.
                    this.Palpm = element.Substring(5, Math.Min(3, element.Length - 5));
                }
            }
        }

        /// <summary>
        /// Returns a new instance through the copy constructor, so it carries the same fields that
        /// constructor copies.
        /// </summary>
        public MillBlock Copy()
        {
            return new MillBlock(this);
        }
    }
}
