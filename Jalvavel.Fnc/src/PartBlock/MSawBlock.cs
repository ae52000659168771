/*
 * Holds a saw NC block's five dimension values (A to E) and two integer location values, parses
 * them from a space-separated buffer of prefixed tokens and writes them back into a StringBuilder.
 * Read fills the fields from the tokens. The Write overloads all end in the five-argument version,
 * which emits header and location text from WsMacro format strings, then each nonzero dimension
 * converted by FncHelper.ToUnit. Copy goes through the copy constructor, so any new field must
 * also be copied there. Because zero dimensions are never written and failed parses store zero, a
 * zero value and an absent token look the same after a round trip.
 */
using System;
using System.Text;
using Jalvavel.Fnc.Parameters;
using Jalvavel.Fnc.Entity;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// 鋸 NCセット
    /// </summary>
    public class MSawBlock : PartBlockBase, IPartMacroBlock
    {
        /// <summary>
        /// The dimension fields start at 0, and Write treats 0 as "not set" and leaves the token
        /// out.
        /// </summary>
        private double a;
        private double b;
        private double c;
        private double d;
        private double e;
        /// <summary>
        /// vxi feeds the MSAW and BF header formats, and vxf feeds the BT format, and only when
        /// location output is requested.
        /// </summary>
        private int vxi;
        private int vxf;

        /// <summary>先端カット</summary>
        public double A
        {
            get { return this.a; }
            set { this.a = value; }
        }
        /// <summary>後端カット</summary>
        public double B
        {
            get { return this.b; }
            set { this.b = value; }
        }
        /// <summary>カット長</summary>
        public double C
        {
            get { return this.c; }
            set { this.c = value; }
        }
        /// <summary>カット幅</summary>
        public double D
        {
            get { return this.d; }
            set { this.d = value; }
        }
        /// <summary>切り屑厚</summary>
        public double E
        {
            get { return this.e; }
            set { this.e = value; }
        }
        /// <summary>Vxi</summary>
        public int Vxi { get { return this.vxi; } set { this.vxi = value; } }
        /// <summary>Vxf</summary>
        public int Vxf { get { return this.vxf; } set { this.vxf = value; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MSawBlock() : base()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="block">鋸 NC. <see cref="MSawBlock"/></param>
        /// <exception cref="ArgumentNullException">引数が null の場合</exception>
        public MSawBlock(MSawBlock block) : base()
        {
            // Rejecting null here stops the field copies below from failing partway.
            if (block is null)
            {
                throw new ArgumentNullException(nameof(block));
            }

            // Every field is copied, so the new block is independent of the source for these
            // values.
            this.a = block.A;
            this.b = block.B;
            this.d = block.D;
            this.vxi = block.Vxi;
            this.vxf = block.Vxf;
            this.e = block.E;
            this.c = block.C;
        }

        #region IPartBlockMacro メンバ

        /// <summary>
        /// バッファ文字列より ツールNC のプロパティを取得
        /// </summary>
        /// <param name="buffer">ツールNCを表すバッファ文字列</param>
        public void Read(string buffer)
        {
            // Splitting on a single space turns runs of spaces into empty tokens, which fail every
            // length test and are skipped, as are tokens with an unknown prefix. Fields not named
            // in the buffer keep their current values, and if a prefix repeats, the last token
            // wins. buffer must not be null.
            var ary = buffer.Split(new char[] { ' ' });
            for (int ii = 0; ii < ary.Length; ii++)
            {
                var value = ary[ii];
                // The length test of 2 makes sure at least one character follows the letter. For
                // example, "A12.5" sets a to 12.5, while "Axyz" sets a to 0.
                if (value.Length >= 2 && value.Substring(0, 1) == "A")
                {
                    if (!double.TryParse(value.Substring(1), out this.a))
                    {
                        this.a = 0;
                    }
                }
                else if (value.Length >= 2 && value.Substring(0, 1) == "B")
                {
                    if (!double.TryParse(value.Substring(1), out this.b))
                    {
                        this.b = 0;
                    }
                }
                else if (value.Length >= 2 && value.Substring(0, 1) == "C")
                {
                    if (!double.TryParse(value.Substring(1), out this.c))
                    {
                        this.c = 0;
                    }
                }
                else if (value.Length >= 2 && value.Substring(0, 1) == "D")
                {
                    if (!double.TryParse(value.Substring(1), out this.d))
                    {
                        this.d = 0;
                    }
                }
                else if (value.Length >= 2 && value.Substring(0, 1) == "E")
                {
                    if (!double.TryParse(value.Substring(1), out this.e))
                    {
                        this.e = 0;
                    }
                }
                else if (value.Length >= 3 && value.Substring(0, 3) == WsMacro.VXI)
                {
                    // The prefix is taken as exactly three characters, so this branch matches only
                    // a three-character constant. The rest must be an integer, so a value such as
                    // "1.5" after the prefix stores 0.
                    if (!int.TryParse(value.Substring(3), out this.vxi))
                    {
                        this.vxi = 0;
                    }
                }
                else if (value.Length >= 3 && value.Substring(0, 3) == WsMacro.VXF)
                {
                    if (!int.TryParse(value.Substring(3), out this.vxf))
                    {
                        this.vxf = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 鋸 NCの値を文字列化して StringBuilder に追加
        /// <para>ヘッダ、フッダ 有り</para>
        /// </summary>
        /// <param name="sb">編集中の文字列</param>
        /// <param name="unit">加工寸法出力単位指定</param>
        public void Write(StringBuilder sb, FncUnit unit)
        {
            // Writes both the header and a trailing newline.
            this.Write(sb, true, true, unit);
        }

        /// <summary>
        /// 鋸 NCの値を文字列化して StringBuilder に追加
        /// </summary>
        /// <param name="sb">編集中の文字列</param>
        /// <param name="head">true:ヘッダテキスト出力 有り、 false:ヘッダ出力 無し</param>
        /// <param name="newLine">true:末尾に New Line 有り, false:無し</param>
        /// <param name="unit">加工寸法出力単位指定</param>
        public void Write(StringBuilder sb, bool head, bool newLine, FncUnit unit)
        {
            // Turns location output on, so the header carries vxi and BT carries vxf.
            this.Write(sb, head, newLine, true, unit);
        }

        /// <summary>
        /// 鋸 NCの値を文字列化して StringBuilder に追加
        /// </summary>
        /// <param name="sb">編集中の文字列</param>
        /// <param name="head">true:ヘッダテキスト出力 有り、 false:ヘッダ出力 無し</param>
        /// <param name="newLine">true:末尾に New Line 有り, false:無し</param>
        /// <param name="location">true:加工位置情報の出力有り, false:加工位置情報の出力無し</param>
        /// <param name="unit">加工寸法出力単位指定</param>
        public void Write(StringBuilder sb, bool head, bool newLine, bool location, FncUnit unit)
        {
            // With head and location, MSAW is written with vxi. With head alone, MSAW_BF is
            // written with no value. With location alone, BF is written with vxi. With neither, no
            // header text is written.
            if (head)
            {
                if (location)
                {
                    sb.AppendFormat(WsMacro.MSAW, this.vxi);
                }
                else
                {
                    // The empty argument array means this format string is used without
                    // substituting any value.
                    sb.AppendFormat(WsMacro.MSAW_BF, new object[] { });
                }
            }
            else
            {
                if (location)
                {
                    sb.AppendFormat(WsMacro.BF, this.vxi);
                }
            }
            if (location)
            {
                // BT with vxf follows whichever header was chosen, whenever location is true.
                sb.AppendFormat(WsMacro.BT, this.vxf);
            }

            // The test is for exact zero, and each token ends with a space. For example, a = 5
            // with the other dimensions 0 writes only "A" plus ToUnit(5, unit) plus a space.
            if (this.a != 0.0)
            {
                sb.AppendFormat("A{0} ", FncHelper.ToUnit(this.a, unit));
            }
            if (this.b != 0.0)
            {
                sb.AppendFormat("B{0} ", FncHelper.ToUnit(this.b, unit));
            }
            if (this.c != 0.0)
            {
                sb.AppendFormat("C{0} ", FncHelper.ToUnit(this.c, unit));
            }
            if (this.d != 0.0)
            {
                sb.AppendFormat("D{0} ", FncHelper.ToUnit(this.d, unit));
            }
            if (this.e != 0.0)
            {
                sb.AppendFormat("E{0} ", FncHelper.ToUnit(this.e, unit));
            }

            // Without the newline, the next block's text continues on the same line.
            if (newLine)
            {
                sb.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// マクロブロックの値をコピー
        /// </summary>
        public MSawBlock Copy()
        {
            // Copy goes through the copy constructor, so the returned block shares no fields with
            // this one.
            return new MSawBlock(this);
        }

        #endregion
    }
}
