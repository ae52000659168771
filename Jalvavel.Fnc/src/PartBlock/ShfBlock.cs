/*
 * Holds X, Y, Cr and Cc, read from a space-separated text line and written back as one line
 * starting with SHF. Read first hands the whole line to the base reader, then scans its tokens by
 * prefix. Write passes each value through FncHelper.ToUnit for the requested unit. A new instance
 * starts with all four values at zero, and Copy duplicates them through the copy constructor.
 */
using System;
using System.Linq;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public class ShfBlock : PartBlockBase, IPartBlock
    {
        private double _X;
        private double _Y;
        private double _Cr;
        private double _Cc;

        public double X { get => _X; set => _X = value; }

        public double Y { get => _Y; set => _Y = value; }

        public double Cr { get => _Cr; set => _Cr = value; }

        public double Cc { get => _Cc; set => _Cc = value; }

        public ShfBlock()
            : base()
        {
            _X = 0;
            _Y = 0;
            _Cr = 0;
            _Cc = 0;
        }

        public ShfBlock(ShfBlock shfBlock)
        {
            if (shfBlock == null)
            {
                throw new ArgumentNullException("shfBlock");
            }

            _X = shfBlock._X;
            _Y = shfBlock._Y;
            _Cr = shfBlock._Cr;
            _Cc = shfBlock._Cc;
        }

        public void Read(string buffer)
        {
            Read(buffer, false);
        }

        public void Read(string buffer, bool fraction)
        {
            ReadBase(buffer, fraction);
            // Splitting is on single spaces, so runs of spaces give empty tokens, which the length
            // check below drops; if a key appears twice, the last value wins.
            string[] lines = buffer.Split(' ');

            for (int i = 0; i < lines.Length; i++)
            {
                string sub = lines[i];
                if (sub.Length < 2)
                {
                    continue;
                }

                // Single-letter keys match on the first character alone, so any token starting
                // with X, such as X12.5, sets _X. Text that does not parse with the current
                // culture sets it to 0.
                if (sub.Substring(0, 1) == "X")
                {
                    if (!double.TryParse(sub.Substring(1), out _X))
                    {
                        _X = 0;
                    }
                    continue;
                }
                if (sub.Substring(0, 1) == "Y")
                {
                    if (!double.TryParse(sub.Substring(1), out _Y))
                    {
                        _Y = 0;
                    }
                    continue;
                }
                // Two-letter keys need at least one character after the prefix, so a bare Cr
                // passes every test without a match and is ignored.
                if (sub.Length >= 3 && sub.Substring(0, 2) == "Cr")
                {
                    if (!double.TryParse(sub.Substring(2), out _Cr))
                    {
                        _Cr = 0;
                    }
                    continue;
                }
                if (sub.Length >= 3 && sub.Substring(0, 2) == "Cc")
                {
                    if (!double.TryParse(sub.Substring(2), out _Cc))
                    {
                        _Cc = 0;
                    }
                }
            }
        }

        public void Write(StringBuilder sb, FncUnit unit)
        {
            sb.Append(string.Format("SHF"));

            // The values are formatted with the current culture, in the fixed order X, Y, Cr, Cc.
            sb.Append(string.Format("X{0} Y{1} Cr{2} Cc{3}", 
                FncHelper.ToUnit(X, unit),
                FncHelper.ToUnit(Y, unit), 
                FncHelper.ToUnit(Cr, unit), 
                FncHelper.ToUnit(Cc, unit)));

            sb.Append(Environment.NewLine);
        }

        public ShfBlock Copy()
        {
            return new ShfBlock(this);
        }
    }
}
