/*
 * Holds a point X, Y and an optional R as doubles, read from and written to one space-separated
 * line of letter-prefixed tokens. Read parses the number after each X, Y or R token. Write
 * converts each value through FncHelper.ToUnit for the given unit and leaves out R when it is
 * zero.
 */
using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public class ShapeBlock : PartBlockBase, IPartBlock
    {
        double x;

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        double y;

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        double r;

        public double R
        {
            get { return r; }
            set { r = value; }
        }

        public ShapeBlock()
        {
            x = 0.0;
            y = 0.0;
            r = 0.0;
        }

        public ShapeBlock(ShapeBlock shapeBlock)
        {
            if (shapeBlock == null) throw new
                ArgumentNullException("shapeBlock");
            x = shapeBlock.x;
            y = shapeBlock.y;
            r = shapeBlock.r;
        }

        public void Read(string buffer)
        {
            string[] wList = buffer.Split(" ".ToCharArray());

            for (int i = 0; i < wList.Length; i++)
            {
                string stw = wList[i];
                // Matching uses only the first letter and is case-sensitive, and a lone letter is
                // skipped. double.TryParse uses the current culture here, so the decimal separator
                // follows that culture, and a failed parse stores 0.0.
                if (stw.Length >= 2 && stw.Substring(0, 1) == "X")
                {
                    if ((!double.TryParse(stw.Substring(1), out x)))
                    {
                        x = 0.0;
                    }
                }
                else if (stw.Length >= 2 && stw.Substring(0, 1) == "Y")
                {
                    if ((!double.TryParse(stw.Substring(1), out y)))
                    {
                        y = 0.0;
                    }
                }
                else if (stw.Length >= 2 && stw.Substring(0, 1) == "R")
                {
                    if ((!double.TryParse(stw.Substring(1), out r)))
                    {
                        r = 0.0;
                    }
                }
            }
        }

        public void Write(StringBuilder sb, FncUnit unit)
        {
            // Only an exact 0.0 drops the R token: x=1, y=2, r=0 writes just the X and Y tokens,
            // while r=0.0001 writes all three.
            if ((r == 0.0))
            {
                sb.Append(String.Format("X{0} Y{1}", FncHelper.ToUnit(x, unit), FncHelper.ToUnit(y, unit)));
            }
            else {
                sb.Append(String.Format("X{0} Y{1} R{2}", FncHelper.ToUnit(x, unit), FncHelper.ToUnit(y, unit), FncHelper.ToUnit(r, unit)));
            }
            sb.Append(Environment.NewLine);
        }

        public ShapeBlock Copy()
        {
            return new ShapeBlock(this);
        }
    }
}
