/*
 * Reads and writes one line holding a double X and an integer SKT. Read passes the line to
 * PartBlockBase.ReadBase, then scans the space-separated tokens for an X or SKT prefix. Write
 * emits a fixed header followed by X converted through FncHelper.ToUnit and SKT as a plain
 * integer.
 */
using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public class SkelBlock : PartBlockBase, IPartBlock
    {
        double x;

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        int skt;

        public int Skt
        {
            get { return skt; }
            set { skt = value; }
        }

        public SkelBlock()
        {
            x = 0.0;
            skt = 0;
        }

        public SkelBlock(SkelBlock skelBlock)
        {
            if (skelBlock == null) throw new
                ArgumentNullException("skelBlock");
            x = skelBlock.x;
            skt = skelBlock.skt;
        }

        public void Read(string buffer)
        {
            Read(buffer, false);
        }

        public void Read(string buffer, bool fraction)
        {
            string[] wList;
            base.ReadBase(buffer, fraction);

            wList = buffer.Split(" ".ToCharArray());
            for (int i = 0; i < wList.Length; i++)
            {
                string stw = wList[i];
                // The X and SKT prefixes begin with different letters, so the order of the
                // branches does not matter. A token needs at least one character after its prefix,
                // and a value that cannot be parsed stores 0, so "SKTab" sets skt to 0.
                if (stw.Length >= 2 && stw.Substring(0, 1) == "X")
                {
                    if ((!double.TryParse(stw.Substring(1), out x)))
                    {
                        x = 0.0;
                    }
                }
                else if (stw.Length >= 4 && stw.Substring(0, 3) == "SKT")
                {
                    if ((!int.TryParse(stw.Substring(3), out skt)))
                    {
                        skt = 0;
                    }
                }
            }
        }

        public void Write(StringBuilder sb, FncUnit unit)
        {
            sb.Append(String.Format("//骨格キー"));
            // Only X goes through the unit conversion, while Skt is written as stored.
            sb.Append(String.Format("X{0} SKT{1}", FncHelper.ToUnit(X, unit), Skt));
            sb.Append(Environment.NewLine);
        }

        public SkelBlock Copy()
        {
            return new SkelBlock(this);
        }
    }
}
