/*
 * Parses a space-separated text buffer into this block's face, diameter and numeric fields. Each
 * token is matched by its leading characters and the remainder parsed as a number. Read does not
 * reset fields first, so values not found in the buffer keep whatever they held before, which is
 * zero after construction.
 */
using System;
using ValvoNia.Cad;
using ValvoNia.Base.Extensions;


namespace Jalvavel.Fnc.PartBlock
{
    public partial class FlaBlock : PartBlockBase, IPartBlock
    {
        private FncFace face;
        private double diametre;
        private double x;
        private double y;
        private double r;
        private double ai;
        private double rp;
        private double pp;
        private double g;
        public double Diametre { get => diametre; set => diametre = value; }
        public FncFace Face { get => face; set => face = value; }
        public double X { get => x; set => x = value; }
        public double Y { get => y; set => y = value; }
        public double R { get => r; set => r = value; }
        public double AI { get => ai; set => ai = value; }
        public double PP { get => pp; set => pp = value; }
        public double RP { get => rp; set => rp = value; }
        public double G { get => g; set => g = value; }

        /// <summary>
        /// Sets all numbers to zero and the face to Unknow, the values a fresh instance keeps for
        /// any token Read never finds.
        /// </summary>
        public FlaBlock()
        {
            diametre = 0;
            face = FncFace.Unknow;
            x = 0;
            y = 0;
            r = 0;
            ai = 0;
            pp = 0;
            rp = 0;
            g = 0;
        }

        public void Read(string buffer)
        {
            // Splitting on single spaces turns doubled spaces into empty tokens; for "a  b" this
            // gives "a", "", "b", and the empty one fails every length check and is skipped.
            var ifs = buffer.Split(' ');
            int n = 0;
            string s = string.Empty;
            while (n < ifs.Length)
            {
                s = ifs[n];
                if (s.Length >= 3 && (s.Substring(0, 2) == l.tk(39294) || s.Substring(0, 2) == l.tk(39283) || s.Substring(0, 2) == l.tk(39280) || s.Substring(0, 2) == l.tk(39285)))
                {
                    this.face = FncHelper.ToFncFace(s.Substring(0, 2));
                    this.diametre = s.Substring(2).ToDouble(0d);
                }
                else if (s.Length >= 3 && s.Substring(0, 2) == l.tk(39306))
                {
                    // A malformed number leaves this field at 0 rather than its earlier value;
                    // TryParse here uses the current culture.
                    if (!double.TryParse(s.Substring(2), out pp))
                    {
                        pp = 0;
                    }
                }
                else if (s.Length >= 3 && s.Substring(0, 2) == l.tk(39311))
                {
                    if (!double.TryParse(s.Substring(2), out rp))
                    {
                        rp = 0;
                    }
                }
                else if (s.Length >= 3 && s.Substring(0, 2) == l.tk(39308))
                {
                    if (!double.TryParse(s.Substring(2), out ai))
                    {
                        ai = 0;
                    }
                }
                else if (s.Length >= 2 && s.Substring(0, 1) == l.tk(39297))
                {
                    if (!double.TryParse(s.Substring(1), out x))
                    {
                        x = 0;
                    }
                }
                else if (s.Length >= 2 && s.Substring(0, 1) == l.tk(39303))
                {
                    if (!double.TryParse(s.Substring(1), out y))
                    {
                        y = 0;
                    }
                }
                else if (s.Length >= 2 && s.Substring(0, 1) == l.tk(39301))
                {
                    if (!double.TryParse(s.Substring(1), out g))
                    {
                        g = 0;
                    }
                }
                else if (s.Length >= 2 && s.Substring(0, 1) == l.tk(39323))
                {
                    if (!double.TryParse(s.Substring(1), out r))
                    {
                        r = 0;
                    }
                }
                // Tokens are handled in order, so a repeated prefix overwrites the earlier value.
                n++;
            }
        }
    }
}
