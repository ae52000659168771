/*
 * Holds the dimensions of a steel profile section and converts them to and from one
 * space-separated text line of prefixed tokens. Read splits the line, matches each token by its
 * prefix (unit keyword, CPR class, PN name or a numeric key such as SA, TBA or WL) and stores the
 * value. It then swaps SA and SB for class "S". Write emits the unit, class and name, then only
 * the numeric fields that are above zero; ToString wraps Write. Read overwrites only the fields
 * named in the line, so earlier values stay for absent keys.
 */
using System;
using System.Text;
using ValvoNia.Base;

namespace Jalvavel.Fnc.Entity
{
    public class PrfEntity
    {
        #region Private fields
        /// <summary>
        /// Read sets 0 for the token "MM" and 1 for "IN". Write emits "IN" only for 1, so any other
        /// value is written as "MM".
        /// </summary>
        private int unite /* Type d'unité (mm ou pouce) */;
        private string cp /* Classe de profil, colonne PRFIL_CP de BD PIS, exemple "IPE|IPN" */;
        private string p /* Nom db profil, sous champ " P" ou "PA" de BD PIS .  exemple  : "300" */;
        private double sa /* longueur section de l'axe des X */;
        private double ta /* épaisseur section de l'axe des X */;
        private double sb /* longueur section de l'axe des Y */;
        private double tb /* épaisseur section de l'axe des Y */;
        private double sba /* diametre exterieur profil rond */;
        private double tba /* épaisseur profil rond */;
        private double sbb /* complement à sBA */;
        private double sab /* complement à tBA */;
        private double tbb /* complement à tBB */;
        private double dsa /* Doublé en X */;
        private double dsb /* Doublé en Y */;
        private double r /* Rayon d'acier */;
        private double wl /* Length */;
        private double sl /* Y-size (width) */;
        private double sw /* X-size (height) */;
        #endregion /* Private fields */

        #region Public properties

        public int Unite
        {
            get => unite;
            set => unite = value;
        }

        public string CP
        {
            get => cp;
            set => cp = value;
        }

        public string P
        {
            get => p;
            set => p = value;
        }

        public double SA
        { 
            get => sa;
            set => sa = value;
        }

        public double TA 
        { 
            get => ta;
            set => ta = value;
        }

        public double SB 
        { 
            get => sb;
            set => sb = value;
        }

        public double TB 
        { 
            get => tb;
            set => tb = value;
        }

        public double SBA 
        { 
            get => sba;
            set => sba = value;
        }

        public double TBA 
        { 
            get => tba;
            set => tba = value;
        }

        public double SBB 
        { 
            get => sbb;
            set => sbb = value;
        }

        public double SAB 
        { 
            get => sab;
            set => sab = value;
        }

        public double TBB 
        { 
            get => tbb;
            set => tbb = value;
        }

        public double DSA 
        { 
            get => dsa;
            set => dsa = value;
        }

        public double DSB 
        { 
            get => dsb;
            set => dsb = value;
        }

        public double R 
        { 
            get => r;
            set => r = value;
        }

        public double WL 
        { 
            get => wl;
            set => wl = value;
        }

        public double SL 
        { 
            get => sl;
            set => sl = value;
        }

        public double SW 
        { 
            get => sw;
            set => sw = value;
        }
        #endregion Public properties
        #region Pulic methodes
        /// <summary>
        /// Sets every property to zero or an empty string except DSA and DSB, which keep the
        /// default 0 of their fields.
        /// </summary>
        public PrfEntity()
        {
            Unite = 0; /* millimeters */
            CP = "";
            P = "";
            SA = 0d;
            TA = 0d;
            SB = 0d;
            TB = 0d;
            SBA = 0d;
            TBA = 0d;
            SBB = 0d;
            SAB = 0d;
            TBB = 0d;
            R = 0d;
            WL = 0d;
            SL = 0d;
            SW = 0d;
        }
        /// <summary>
        /// Needs a non-null buffer. Tokens are matched case-sensitively and unknown tokens are
        /// ignored. Because the line is split on single spaces, repeated spaces give empty tokens,
        /// and these fail every length test and are skipped. Fields not named keep their current
        /// values, so calling Read twice merges both lines.
        /// </summary>
        public void Read(string buffer)
        {
            var i = 0;
            var h = string.Empty;
            var t = 0d;
            var bufferParams = buffer.Split(' ');
            {
                while (i < bufferParams.Length)
                {
                    {
                        h = bufferParams[i];
                    }
                    // Exact match only, so "mm" or "Mm" falls through every branch and leaves
                    // Unite unchanged.
                    if (h == "MM")
                    {
                        Unite = 0;
                    }
                    else if (h == "IN")
                    {
                        Unite = 1;
                    }
                    else if (h.Length >= 4 && h.Substring(0, 3) == "CPR")
                    {
                        // The length test requires at least one character after "CPR", so a bare
                        // "CPR" is ignored and CP keeps its value. "CPRipe" yields CP "IPE".
                        CP = h.Substring(3).ToUpper();
                    }
                    else if (h.Length >= 3 && h.Substring(0, 2) == "PN")
                    {
                        // As with CPR, "PN300" gives P "300", and a bare "PN" is ignored.
                        P = h.Substring(2).ToUpper();
                    }
                    else if (h.Length >= 4 && h.Substring(0, 3) == "SBA")
                    {
                        // The three-letter keys must be tested before the two-letter ones.
                        // Otherwise "SBA120" would reach the SB branch, where "A120" fails to
                        // parse and SB would be reset to 0. TryParse writes straight into the
                        // backing field, parses with the current culture, and leaves the field at
                        // 0 when the text after the prefix is not a number.
                        if (!double.TryParse(h.Substring(3), out sba))
                        {
                            SBA = 0d;
                        }
                    }
                    else if (h.Length >= 4 && h.Substring(0, 3) == "TBA")
                    {
                        if (!double.TryParse(h.Substring(3), out tba))
                        {
                            TBA = 0d;
                        }
                    }
                    else if (h.Length >= 4 && h.Substring(0, 3) == "SBB")
                    {
                        if (!double.TryParse(h.Substring(3), out sbb))
                        {
                            SBB = 0d;
                        }
                    }
                    else if (h.Length >= 4 && h.Substring(0, 3) == "SAB")
                    {
                        if (!double.TryParse(h.Substring(3), out sab))
                        {
                            SAB = 0d;
                        }
                    }
                    else if (h.Length >= 4 && h.Substring(0, 3) == "TBB")
                    {
                        if (!double.TryParse(h.Substring(3), out tbb))
                        {
                            TBB = 0d;
                        }
                    }
                    else if (h.Length >= 4 && h.Substring(0, 3) == "DSA")
                    {
                        if (!double.TryParse(h.Substring(3), out dsa))
                        {
                            DSA = 0d;
                        }
                    }
                    else if (h.Length >= 4 && h.Substring(0, 3) == "DSB")
                    {
                        if (!double.TryParse(h.Substring(3), out dsb))
                        {
                            DSB = 0d;
                        }
                    }
                    else if (h.Length >= 3 && h.Substring(0, 2) == "SA")
                    {
                        // With a culture that uses a dot as decimal separator, "SA12.5" sets SA to
                        // 12.5, while "SAx" sets it to 0.
                        if (!double.TryParse(h.Substring(2), out sa))
                        {
                            SA = 0d;
                        }
                    }
                    else if (h.Length >= 3 && h.Substring(0, 2) == "TA")
                    {
                        if (!double.TryParse(h.Substring(2), out ta))
                        {
                            TA = 0d;
                        }
                    }
                    else if (h.Length >= 3 && h.Substring(0, 2) == "SB")
                    {
                        if (!double.TryParse(h.Substring(2), out sb))
                        {
                            SB = 0d;
                        }
                    }
                    else if (h.Length >= 3 && h.Substring(0, 2) == "TB")
                    {
                        if (!double.TryParse(h.Substring(2), out tb))
                        {
                            TB = 0d;
                        }
                    }
                    else if (h.Length >= 2 && h.Substring(0, 1) == "R")
                    {
                        // The one-letter prefix is tested after all two- and three-letter keys
                        // that could also start with R. Any other token beginning with R, such as
                        // "R5", is read as the radius.
                        if (!double.TryParse(h.Substring(1), out r))
                        {
                            R = 0d;
                        }
                    }
                    else if (h.Length >= 3 && h.Substring(0, 2) == "WL")
                    {
                        // WL, SL and SW follow the same pattern. "WL2500" sets WL to 2500.
                        if (!double.TryParse(h.Substring(2), out wl))
                        {
                            WL = 0d;
                        }
                    }
                    else if (h.Length >= 3 && h.Substring(0, 2) == "SL")
                    {
                        if (!double.TryParse(h.Substring(2), out sl))
                        {
                            SL = 0d;
                        }
                    }
                    else if (h.Length >= 3 && h.Substring(0, 2) == "SW")
                    {
                        if (!double.TryParse(h.Substring(2), out sw))
                        {
                            SW = 0d;
                        }
                    }
                    // Every token is visited once, whether or not it matched.
                    i++;
                }
            }
            // The swap runs after all tokens, so it does not depend on token order. CP may also be
            // left over from an earlier Read. For example, "CPRS SA100 SB50" ends with SA 50 and
            // SB 100. Because CP is upper-cased, "CPRs" triggers the swap too.
            if (CP == "S")
            {
                t = SA;
                SA = SB;
                SB = t;
            }
        }
        /// <summary>
        /// Appends one line to the caller's builder without clearing it, so several profiles can be
        /// written in sequence.
        /// </summary>
        public void Write(StringBuilder sb)
        {
            var t = "MM";
            if (Unite == 1)
            {
                t = "IN";
            }
            // The unit, class and name are written even when empty, producing " CPR" and " PN".
            // Read ignores these bare tokens.
            sb.Append(t);
            sb.AppendFormat(Variables.Culture, " CPR{0}", CP);
            sb.AppendFormat(Variables.Culture, " PN{0}", P);
            // Zero or negative values are omitted. Reading the line back into an existing instance
            // therefore leaves those fields at whatever they already held.
            if (SA > 0d)
            {
                // "0.###" gives at most three decimals and drops trailing zeros: 12.5 prints
                // "SA12.5", 10 prints "SA10" and 1.23456 prints "SA1.235".
                sb.AppendFormat(Variables.Culture, " SA{0:0.###}", SA);
            }
            if (TA > 0d)
            {
                sb.AppendFormat(Variables.Culture, " TA{0:0.###}", TA);
            }
            if (SB > 0d)
            {
                sb.AppendFormat(Variables.Culture, " SB{0:0.###}", SB);
            }
            if (TB > 0d)
            {
                sb.AppendFormat(Variables.Culture, " TB{0:0.###}", TB);
            }
            if (WL > 0d)
            {
                // Unlike the other fields, WL always shows three decimals, so 2500 prints
                // "WL2500.000".
                sb.AppendFormat(Variables.Culture, " WL{0:0.000}", WL);
            }
            // The output order differs from the branch order in Read. Read does not depend on
            // token order except for the final swap.
            if (SBA > 0d)
            {
                sb.AppendFormat(Variables.Culture, " SBA{0:0.###}", SBA);
            }
            if (TBA > 0d)
            {
                sb.AppendFormat(Variables.Culture, " TBA{0:0.###}", TBA);
            }
            if (SBB > 0d)
            {
                sb.AppendFormat(Variables.Culture, " SBB{0:0.###}", SBB);
            }
            if (SAB > 0d)
            {
                sb.AppendFormat(Variables.Culture, " SAB{0:0.###}", SAB);
            }
            if (TBB > 0d)
            {
                sb.AppendFormat(Variables.Culture, " TBB{0:0.###}", TBB);
            }
            if (DSA > 0d)
            {
                sb.AppendFormat(Variables.Culture, " DSA{0:0.###}", DSA);
            }
            if (DSB > 0d)
            {
                sb.AppendFormat(Variables.Culture, " DSB{0:0.###}", DSB);
            }
            if (R > 0d)
            {
                sb.AppendFormat(Variables.Culture, " R{0:0.###}", R);
            }
            if (SL > 0d)
            {
                sb.AppendFormat(Variables.Culture, " SL{0:0.###}", SL);
            }
            if (SW > 0d)
            {
                sb.AppendFormat(Variables.Culture, " SW{0:0.###}", SW);
            }
            // Every written line ends with the platform newline, which is also part of what
            // ToString returns.
            sb.Append(Environment.NewLine);
        }
        /// <summary>
        /// Returns the same single line that Write produces, including its trailing newline.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }
        #endregion Public methodes
    }
}
