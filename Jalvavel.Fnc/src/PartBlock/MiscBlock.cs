/*
 * Holds a block of X, Y, M, T and G values. Read fills it from space-separated tokens that each
 * start with one of those letters, and Write turns it back into a "MISC" line. Write emits only T,
 * X and Y, and only when T is nonzero, so M and G are read and copied but never written. Copy
 * returns a new block through the copy constructor.
 */
using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public class MiscBlock : PartBlockBase, IPartBlock
    {
        #region Property
        private double _x;
        private double _y;
        private double _m;
        private double _t;
        private double _g;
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

        public double M
        {
            get { return _m; }
            set { _m = value; }
        }
        /// <summary>
        /// ベースブロック ----- [基本情報]
        /// </summary>
        public double T
        {
            get { return _t; }
            set { _t = value; }
        }
        /// <summary>
        /// グループ ----------- [基本情報]
        /// </summary>
        public double G
        {
            get { return _g; }
            set { _g = value; }
        }
        #endregion

        public MiscBlock()
            : base()
        {
            this.X = 0;
            this.Y = 0;
            this.M = 0;
            this.T = 0;
            this.G = 0;
        }

        /// <summary>
        /// Copies only the five values of this class; base-class state is whatever the implicit
        /// base constructor sets.
        /// </summary>
        public MiscBlock(MiscBlock block)
        {
            if (block == null)
                throw new ArgumentNullException("block");
            this.X = block.X;
            this.Y = block.Y;
            this.M = block.M;
            this.T = block.T;
            this.G = block.G;
        }
        /// <summary>
        /// Each key is a single distinct letter, so the order of the branches does not affect the
        /// result. Tokens shorter than two characters or with another first letter are ignored,
        /// including the empty tokens left by runs of spaces. A value that fails double.TryParse
        /// sets its property to 0, and a repeated key keeps its last value.
        /// </summary>
        public void Read(string buffer)
        {
            double dummy;
            string[] elements = buffer.Split(' ');
            string element;
            for (int i = 0; i < elements.Length; i++)
            {
                element = elements[i];
                if (element.Length >= 2 && element.Substring(0, 1) == "X")
                {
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
                else if (element.Length >= 2 && element.Substring(0, 1) == "M")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.M = 0;
                    else
                        this.M = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "T")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.T = 0;
                    else
                        this.T = dummy;
                }
                else if (element.Length >= 2 && element.Substring(0, 1) == "G")
                {
                    if ((!double.TryParse(element.Substring(1), out dummy)))
                        this.G = 0;
                    else
                        this.G = dummy;
                }
            }
        }

        public void Write(StringBuilder sb, FncUnit unit)
        {
            // A block whose T is 0 writes nothing at all, so a T token that is absent or fails to
            // parse in Read suppresses the whole block.
            if (this.T != 0)
            {
                sb.AppendFormat("MISC");

                // T is written as stored, without unit conversion, while X and Y below pass
                // through FncHelper.ToUnit with the given unit and are omitted when zero. For
                // example, T=2, X=0 and Y=5 give "MISC T2.000 Y", followed by the converted Y in
                // three-decimal format and a newline.
                sb.AppendFormat(" T{0:F3}", this.T);

                if (this.X != 0)
                {
                    sb.AppendFormat(" X{0:F3}", FncHelper.ToUnit(this.X, unit));
                }

                if (this.Y != 0)
                {
                    sb.AppendFormat(" Y{0:F3}", FncHelper.ToUnit(this.Y, unit));
                }

                sb.Append(Environment.NewLine);
            }

        }

        public MiscBlock Copy()
        {
            return new MiscBlock(this);
        }
    }
}
