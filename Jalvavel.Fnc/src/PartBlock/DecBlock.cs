/*
 * Parses and writes one space-separated line of prefixed tokens (PN, GC, GW, XS, X) held in five
 * fields. Read first passes the line to PartBlockBase.ReadBase, then scans each token and keeps
 * the text after its prefix. Write emits the same prefixes after a fixed header, and Copy
 * duplicates the five fields through the copy constructor.
 */
using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public class DecBlock : PartBlockBase, IPartBlock
    {
        // PN 個数
        int np;

        public int NP
        {
            get { return np; }
            set { np = value; }
        }

        // GC
        string contract = string.Empty;

        public string Contract
        {
            get { return contract; }
            set { contract = value; }
        }

        // GW
        string drawing = string.Empty;

        public string Drawing
        {
            get { return drawing; }
            set { drawing = value; }
        }

        // XS
        string mark = string.Empty;

        public string Mark
        {
            get { return mark; }
            set { mark = value; }
        }

        // X
        string position = string.Empty;

        public string Position
        {
            get { return position; }
            set { position = value; }
        }

        public DecBlock()
        {
            np = 0;
            contract = string.Empty;
            drawing = string.Empty;
            mark = string.Empty;
            position = string.Empty;
        }

        public DecBlock(DecBlock decBlock)
        {
            if (decBlock == null) throw new
                ArgumentNullException("decBlock");
            np = decBlock.np;
            contract = decBlock.contract;
            drawing = decBlock.drawing;
            mark = decBlock.mark;
            position = decBlock.position;
        }

        public void Read(string buffer)
        {
            Read(buffer, false);
        }

        /// <summary>
        /// Splitting on single spaces turns runs of spaces into empty tokens, which match no
        /// branch. A field whose prefix is absent keeps its earlier value, and when a prefix
        /// repeats, the last token wins.
        /// </summary>
        public void Read(string buffer, bool fraction)
        {
            string[] cList;

            base.ReadBase(buffer, fraction);

            cList = buffer.Split(" ".ToCharArray());
            for (int i = 0; i < cList.Length; i++)
            {
                string cstw = cList[i];
                // Each test needs at least one character after the prefix, so a bare "GC" is
                // skipped rather than clearing contract.
                if (cstw.Length >= 3 && cstw.Substring(0, 2) == "GC")
                {
                    contract = cstw.Substring(2);
                }
                else if (cstw.Length >= 3 && cstw.Substring(0, 2) == "GW")
                {
                    drawing = cstw.Substring(2);
                }
                else if (cstw.Length >= 3 && cstw.Substring(0, 2) == "XS")
                {
                    mark = cstw.Substring(2);
                }
                else if (cstw.Length >= 2 && cstw.Substring(0, 1) == "X")
                {
                    position = cstw.Substring(1);
                }
                else if (cstw.Length >= 3 && cstw.Substring(0, 2) == "PN")
                {
                    // A value that is not an integer, such as "PNab", leaves np at 0.
                    if ((!int.TryParse(cstw.Substring(2), out np)))
                    {
                        np = 0;
                    }
                }
            }
        }

        public void Write(StringBuilder sb, FncUnit unit)
        {
            sb.Append(String.Format("//書込み"));
            // An np of zero or below writes no PN token. An empty string field writes a bare
            // prefix, which Read skips, so reading such output back leaves those fields unchanged.
            if ((np > 0))
            {
                sb.AppendFormat(" PN{0}", np);
            }
            sb.AppendFormat(" GC{0}", contract);
            sb.AppendFormat(" GW{0}", drawing);
            sb.AppendFormat(" XS{0}", mark);
            // Together with the next line, this ends the block with two newlines, leaving an empty
            // line after it.
            sb.AppendFormat(" X{0}" + Environment.NewLine, position);
            sb.Append(Environment.NewLine);
        }

        public DecBlock Copy()
        {
            return new DecBlock(this);
        }
    }
}
