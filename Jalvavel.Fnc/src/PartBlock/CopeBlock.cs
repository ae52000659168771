/*
 * Holds one macro block's parameters as a flat set of fields: twenty lettered values A to T, two
 * angles, DA/DB/DC values, a DN size and six taper groups (B, C, D, I, E, F) that each carry a
 * nullable symbol number, a size and a code string. Read fills these fields from a space-separated
 * line of prefix-tagged words. Write turns them back into tokens appended to a StringBuilder,
 * converting lengths through FncHelper.ToUnit and leaving out values that are zero or not set.
 * GetConvertedProcessType reads the inherited TS symbol to choose a cutting process, and Copy
 * duplicates the block through the copy constructor. Read changes only the fields whose prefixes
 * appear, so calling it on a used instance merges new values over old ones.
 */
using System;
using System.Linq;
using System.Text;
using ValvoNia.Base.Extensions;
using Jalvavel.Fnc.BarBlock;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// 切掉す資訊をまとめたブロック
    /// </summary>
    public class CopeBlock : PartBlockBase, IPartMacroBlock, IPartBlock
    {
        #region プロパティ
        /// <summary>
        /// Every property here is a plain get/set over its backing field with no checks. Read and
        /// the copy constructor mostly write the fields directly, while some Read branches and
        /// Write go through the properties, so both paths see the same storage.
        /// </summary>
        public string Mac
        {
            get => mac;
            set => mac = value;
        }
        public string OriginMacroName
        {
            get => originMacroName;
            set => originMacroName = value;
        }
        public FncMacroType Type
        {
            get => macroType;
            set => macroType = value;
        }
        /// <summary>
        /// A to T hold the lettered parameters. Read fills each from a word starting with that
        /// letter, and Write emits it only when its magnitude is at least 0.01.
        /// </summary>
        public double A
        {
            get => valueA;
            set => valueA = value;
        }
        public double B
        {
            get => valueB;
            set => valueB = value;
        }
        public double C
        {
            get => valueC;
            set => valueC = value;
        }
        public double D
        {
            get => valueD;
            set => valueD = value;
        }
        public double E
        {
            get => valueE;
            set => valueE = value;
        }
        public double F
        {
            get => valueF;
            set => valueF = value;
        }
        public double G
        {
            get => valueG;
            set => valueG = value;
        }
        public double H
        {
            get => valueH;
            set => valueH = value;
        }
        public double I
        {
            get => valueI;
            set => valueI = value;
        }
        public double J
        {
            get => valueJ;
            set => valueJ = value;
        }
        public double K
        {
            get => valueK;
            set => valueK = value;
        }
        public double L
        {
            get => valueL;
            set => valueL = value;
        }
        public double M
        {
            get => valueM;
            set => valueM = value;
        }
        public double N
        {
            get => valueN;
            set => valueN = value;
        }
        public double O
        {
            get => valueO;
            set => valueO = value;
        }
        public double P
        {
            get => valueP;
            set => valueP = value;
        }
        public double Q
        {
            get => valueQ;
            set => valueQ = value;
        }
        public double R
        {
            get => valueR;
            set => valueR = value;
        }
        public double S
        {
            get => valueS;
            set => valueS = value;
        }
        public double T
        {
            get => valueT;
            set => valueT = value;
        }
        public double Alpha
        {
            get => alpha;
            set => alpha = value;
        }
        public double Beta
        {
            get => beta;
            set => beta = value;
        }
        public double Da
        {
            get => da;
            set => da = value;
        }
        public double Db
        {
            get => db;
            set => db = value;
        }
        public double Dc
        {
            get => dc;
            set => dc = value;
        }
        public double DN
        {
            get => dn;
            set => dn = value;
        }
        /// <summary>
        /// The TS_ values are nullable so that null can mean the symbol was never read. Write emits
        /// a TSB. token for any non-null value, zero included, whereas the DN_ sizes are written
        /// only when above zero and the COD_ codes only when non-empty.
        /// </summary>
        public int? TS_B
        {
            get => tsB;
            set => tsB = value;
        }
        public double DN_B
        {
            get => dnB;
            set => dnB = value;
        }
        public string COD_B
        {
            get => codB;
            set => codB = value;
        }
        public int? TS_C
        {
            get => tsC;
            set => tsC = value;
        }
        public double DN_C
        {
            get => dnC;
            set => dnC = value;
        }
        public string COD_C
        {
            get => codC;
            set => codC = value;
        }
        public int? TS_D
        {
            get => tsD;
            set => tsD = value;
        }
        public double DN_D
        {
            get => dnD;
            set => dnD = value;
        }
        public string COD_D
        {
            get => codD;
            set => codD = value;
        }
        public int? TSI
        {
            get => tsi;
            set => tsi = value;
        }
        public double DNI
        {
            get => dni;
            set => dni = value;
        }
        public string CODI
        {
            get => codi;
            set => codi = value;
        }
        public int? TS_E
        {
            get => tsE;
            set => tsE = value;
        }
        public double DN_E
        {
            get => dnE;
            set => dnE = value;
        }
        public string COD_E
        {
            get => codE;
            set => codE = value;
        }
        public int? TS_F
        {
            get => tsF;
            set => tsF = value;
        }
        public double DN_F
        {
            get => dnF;
            set => dnF = value;
        }
        public string COD_F
        {
            get => codF;
            set => codF = value;
        }
        #region メンバ変数
        /// <summary>
        /// mac starts as an empty string so a new block still gets a defined SMAC token from Write.
        /// The other strings start null, which Write accepts for the COD_ codes because it tests
        /// them with string.IsNullOrEmpty.
        /// </summary>
        private string mac = string.Empty;
        private string originMacroName;
        private FncMacroType macroType;
        private double valueA;
        private double valueB;
        private double valueC;
        private double valueD;
        private double valueE;
        private double valueF;
        private double valueG;
        private double valueH;
        private double valueI;
        private double valueJ;
        private double valueK;
        private double valueL;
        private double valueM;
        private double valueN;
        private double valueO;
        private double valueP;
        private double valueQ;
        private double valueR;
        private double valueS;
        private double valueT;
        private double dc;
        private double da;
        private double db;
        private double alpha;
        private double beta;
        private double dn;
        private int? tsB;
        private double dnB;
        private string codB;
        private int? tsC;
        private double dnC;
        private string codC;
        private int? tsD;
        private double dnD;
        private string codD;
        private int? tsi;
        private double dni;
        private string codi;
        private int? tsE;
        private double dnE;
        private string codE;
        private int? tsF;
        private double dnF;
        private string codF;
        #endregion
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CopeBlock() : base() 
        {
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        public CopeBlock(CopeBlock copeBlock)
        {
            // Rejects null with an ArgumentNullException naming the parameter, before any field is
            // read.
            if (copeBlock == null)
                throw new ArgumentNullException("copeBlock");
            // Copies every field this class declares; strings are immutable, so sharing their
            // references keeps the copy independent of the source.
            mac = copeBlock.mac;
            macroType = copeBlock.macroType;
            valueA = copeBlock.valueA;
            valueB = copeBlock.valueB;
            valueC = copeBlock.valueC;
            valueD = copeBlock.valueD;
            valueE = copeBlock.valueE;
            valueF = copeBlock.valueF;
            valueG = copeBlock.valueG;
            valueH = copeBlock.valueH;
            valueI = copeBlock.valueI;
            valueJ = copeBlock.valueJ;
            valueK = copeBlock.valueK;
            valueL = copeBlock.valueL;
            valueM = copeBlock.valueM;
            valueN = copeBlock.valueN;
            valueO = copeBlock.valueO;
            valueP = copeBlock.valueP;
            valueQ = copeBlock.valueQ;
            valueR = copeBlock.valueR;
            valueS = copeBlock.valueS;
            valueT = copeBlock.valueT;
            dc = copeBlock.dc;
            da = copeBlock.da;
            db = copeBlock.db;
            alpha = copeBlock.alpha;
            beta = copeBlock.beta;
            // TS and COD are assigned through their properties because this class does not declare
            // their storage.
            TS = copeBlock.TS;
            dn = copeBlock.dn;
            COD = copeBlock.COD;
            originMacroName = copeBlock.originMacroName;
            tsB = copeBlock.tsB;
            dnB = copeBlock.dnB;
            codB = copeBlock.codB;
            tsC = copeBlock.tsC;
            dnC = copeBlock.dnC;
            codC = copeBlock.codC;
            tsD = copeBlock.tsD;
            dnD = copeBlock.dnD;
            codD = copeBlock.codD;
            tsi = copeBlock.tsi;
            dni = copeBlock.dni;
            codi = copeBlock.codi;
            tsE = copeBlock.tsE;
            dnE = copeBlock.dnE;
            codE = copeBlock.codE;
            tsF = copeBlock.tsF;
            dnF = copeBlock.dnF;
            codF = copeBlock.codF;
        }
        /// <summary>
        /// Splits the buffer on single spaces and sends each word through one if/else chain keyed
        /// on its prefix. The first matching branch wins, so longer prefixes are tested before
        /// shorter ones that share their start: SMAC, ALPH and BETA before A and B; TSB... before
        /// TSB.; DNB. before DN; DC, DA, DB and DN before D; and TS before T. Words that match
        /// nothing, such as empty strings from doubled spaces or a bare letter with no value, are
        /// ignored. A null buffer throws NullReferenceException at Split.
        /// </summary>
        public void Read(string buffer)
        {
            /* 入力例
            SMAC0000
            A220
            B3300
            C0
            D0 
            E0
            F0
            G0
            H0
            I0
            J0
            K0
            L0
            M0
            N0
            O0
            P0
            Q0
            R0
            S0
            T0
            TS2250..
            */
            string[] words = buffer.Split(' ');

            // Worked example: the word DNB.12 fails every earlier test and matches the DNB.
            // branch, so DN_B is set from "12". If the DN branch were tested first, it would try
            // to parse "B.12" as dn, fail and store 0. The sample word TS2250.. does not start
            // with TS.., so it falls through to the TS branch and sets TS to "2250..".
            foreach (var word in words)
            {
                // A recognised word whose number will not parse stores 0 instead of keeping the
                // old value; for example, A12x gives valueA = 0. double.TryParse here follows the
                // current culture's number format. SMAC needs at least one character after the
                // prefix, so a bare SMAC word leaves mac unchanged.
                if (word.Length >= 5 && word.Substring(0, 4) == "SMAC")
                {
                    // SMAC マクロ名称 ---> 文字列
                    mac = word.Substring(4);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "ALPH")
                {
                    // ALPH α角度 ---> 実数
                    if (!double.TryParse(word.Substring(4), out alpha))
                        alpha = 0;
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "BETA")
                {
                    // BETA β角度 ---> 実数
                    if (!double.TryParse(word.Substring(4), out beta))
                        beta = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "A")
                {
                    // A 切込幅 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueA))
                        valueA = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "B")
                {
                    // B 切込高さ ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueB))
                        valueB = 0;
                }
                else if (word.Length >= 6 && word.Substring(0, 6) == "TSB...")
                {
                    // TSB... テーパBコード ---> 英数字
                    COD_B = word.Substring(6);
                }
                else if (word.Length >= 6 && word.Substring(0, 6) == "TSC...")
                {
                    // TSC... テーパCコード ---> 英数字
                    COD_C = word.Substring(6);
                }
                else if (word.Length >= 6 && word.Substring(0, 6) == "TSD...")
                {
                    // TSD... テーパDコード ---> 英数字
                    COD_D = word.Substring(6);
                }
                else if (word.Length >= 6 && word.Substring(0, 6) == "TSE...")
                {
                    // TSE... テーパEコード ---> 英数字
                    COD_E = word.Substring(6);
                }
                else if (word.Length >= 6 && word.Substring(0, 6) == "TSF...")
                {
                    // TSF... テーパFコード ---> 英数字
                    COD_F = word.Substring(6);
                }
                else if (word.Length >= 6 && word.Substring(0, 6) == "TSI...")
                {
                    // TSI... テーパIコード ---> 英数字
                    CODI = word.Substring(6);
                }
                else if (word.Length >= 4 && word.Substring(0, 4) == "TS..")
                {
                    // TS.. テーパIコード ---> 英数字
                    COD = word.Substring(4);
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "C")
                {
                    // C 切込長さ ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueC))
                        valueC = 0;
                }
                else if (word.Length >= 3 && word.Substring(0, 2) == "DC")
                {
                    // DC 切欠幅D3 ---> 実数
                    if (!double.TryParse(word.Substring(2), out dc))
                        dc = 0;
                }
                else if (word.Length >= 3 && word.Substring(0, 2) == "DA")
                {
                    // DA 切欠高さD1 ---> 実数
                    if (!double.TryParse(word.Substring(2), out da))
                        da = 0;
                }
                else if (word.Length >= 3 && word.Substring(0, 2) == "DB")
                {
                    // DB 切欠高さD2 ---> 実数
                    if (!double.TryParse(word.Substring(2), out db))
                        db = 0;
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "DNB.")
                {
                    // DNB. テーパBサイズ ---> 実数
                    DN_B = word.Substring(4).ToDouble(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "DNC.")
                {
                    // DNC. テーパCサイズ ---> 実数
                    DN_C = word.Substring(4).ToDouble(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "DND.")
                {
                    // DND. テーパDサイズ ---> 実数
                    DN_D = word.Substring(4).ToDouble(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "DNE.")
                {
                    // DNE. テーパEサイズ ---> 実数
                    DN_E = word.Substring(4).ToDouble(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "DNF.")
                {
                    // DNF. テーパFサイズ ---> 実数
                    DN_F = word.Substring(4).ToDouble(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "DNI.")
                {
                    // DNI. テーパIサイズ ---> 実数
                    DNI = word.Substring(4).ToDouble(0);
                }
                else if (word.Length >= 3 && word.Substring(0, 2) == "DN")
                {
                    // DN テーパIサイズ ---> 実数
                    if (!double.TryParse(word.Substring(2), out dn))
                        dn = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "D")
                {
                    // D 切欠幅D ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueD))
                        valueD = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "E")
                {
                    // E 切欠長さ ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueE))
                        valueE = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "F")
                {
                    // F 切欠補助点1 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueF))
                        valueF = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "G")
                {
                    // G 切欠補助点2 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueG))
                        valueG = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "H")
                {
                    // H 切欠補助点3 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueH))
                        valueH = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "I")
                {
                    // I 切欠補助点4 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueI))
                        valueI = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "J")
                {
                    // J 切欠補助点5 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueJ))
                        valueJ = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "K")
                {
                    // K 切欠補助点6 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueK))
                        valueK = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "L")
                {
                    // L 切欠補助点7 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueL))
                        valueL = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "M")
                {
                    // M 切欠補助点8 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueM))
                        valueM = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "N")
                {
                    // N 切欠補助点9 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueN))
                        valueN = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "O")
                {
                    // O 切欠補助点10 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueO))
                        valueO = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "P")
                {
                    // P 切欠補助点11 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueP))
                        valueP = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "Q")
                {
                    // Q 切欠補助点12 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueQ))
                        valueQ = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "R")
                {
                    // R 切欠補助点13 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueR))
                        valueR = 0;
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "S")
                {
                    // S 切欠補助点14 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueS))
                        valueS = 0;
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "TSB.")
                {
                    // TSB. テーパ記号B ---> 正整数
                    TS_B = word.Substring(4).ToInt32(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "TSC.")
                {
                    // TSC. テーパ記号C ---> 正整数
                    TS_C = word.Substring(4).ToInt32(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "TSD.")
                {
                    // TSD. テーパ記号D ---> 正整数
                    TS_D = word.Substring(4).ToInt32(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "TSE.")
                {
                    // TSE. テーパ記号E ---> 正整数
                    TS_E = word.Substring(4).ToInt32(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "TSF.")
                {
                    // TSF. テーパ記号F ---> 正整数
                    TS_F = word.Substring(4).ToInt32(0);
                }
                else if (word.Length >= 5 && word.Substring(0, 4) == "TSI.")
                {
                    // TSI. テーパ記号I ---> 正整数
                    TSI = word.Substring(4).ToInt32(0);
                }
                else if (word.Length >= 2 && word.Substring(0, 2) == "TS")
                {
                    // TS テーパ記号 ---> 英数字
                    TS = word.Substring(2);
                }
                else if (word.Length >= 2 && word.Substring(0, 1) == "T")
                {
                    // T 切欠角度 ---> 実数
                    if (!double.TryParse(word.Substring(1), out valueT))
                        valueT = 0;
                }
            }   // foreach (var word in words)
        }   // public void Read(string buffer)

        /// <summary>
        /// 出力の文字を作成します
        /// </summary>
        public void Write(StringBuilder sb, FncUnit unit)
        {
            // Shortcut that writes the full header with the macro type name and ends the line.
            Write(sb, true, true, unit);
        }

        /// <summary>
        /// Appends tokens directly one after another with no separator between them, in a fixed
        /// order: SMAC header, A to T, ALPH, BETA, DC, DB, DA, TS, DN, TS.., then the B, C, D, I, E
        /// and F taper groups.
        /// </summary>
        public void Write(StringBuilder sb, bool head, bool newLine, FncUnit unit)
        {
            // With head set, the header carries the macro type's enum name in upper case before
            // Mac. Without it, only SMAC and Mac are written.
            if (head)
            {
                // Fold blocks are written under the SpMacro name, so a Fold block with Mac "0000"
                // produces SMACSPMACRO0000, the same header as an SpMacro block.
                if (Type == FncMacroType.Fold)
                    sb.AppendFormat("SMAC" + Enum.GetName(typeof(FncMacroType), FncMacroType.SpMacro).ToUpperInvariant() + "{0}", Mac);
                else
                    sb.AppendFormat("SMAC" + Enum.GetName(typeof(FncMacroType), Type).ToUpperInvariant() + "{0}", Mac);
            }
            else
                sb.AppendFormat("SMAC{0}", Mac);
            // The 0.01 threshold drops near-zero values of either sign: 0.004 is omitted while
            // -0.5 is written. Lengths pass through FncHelper.ToUnit with the chosen unit, and the
            // number is formatted by AppendFormat in the current culture.
            if (Math.Abs(valueA) >= 0.01) sb.AppendFormat("A{0}", FncHelper.ToUnit(valueA, unit));
            if (Math.Abs(valueB) >= 0.01) sb.AppendFormat("B{0}", FncHelper.ToUnit(valueB, unit));
            if (Math.Abs(valueC) >= 0.01) sb.AppendFormat("C{0}", FncHelper.ToUnit(valueC, unit));
            if (Math.Abs(valueD) >= 0.01) sb.AppendFormat("D{0}", FncHelper.ToUnit(valueD, unit));
            if (Math.Abs(valueE) >= 0.01) sb.AppendFormat("E{0}", FncHelper.ToUnit(valueE, unit));
            if (Math.Abs(valueF) >= 0.01) sb.AppendFormat("F{0}", FncHelper.ToUnit(valueF, unit));
            if (Math.Abs(valueG) >= 0.01) sb.AppendFormat("G{0}", FncHelper.ToUnit(valueG, unit));
            if (Math.Abs(valueH) >= 0.01) sb.AppendFormat("H{0}", FncHelper.ToUnit(valueH, unit));
            if (Math.Abs(valueI) >= 0.01) sb.AppendFormat("I{0}", FncHelper.ToUnit(valueI, unit));
            if (Math.Abs(valueJ) >= 0.01) sb.AppendFormat("J{0}", FncHelper.ToUnit(valueJ, unit));
            if (Math.Abs(valueK) >= 0.01) sb.AppendFormat("K{0}", FncHelper.ToUnit(valueK, unit));
            if (Math.Abs(valueL) >= 0.01) sb.AppendFormat("L{0}", FncHelper.ToUnit(valueL, unit));
            if (Math.Abs(valueM) >= 0.01) sb.AppendFormat("M{0}", FncHelper.ToUnit(valueM, unit));
            if (Math.Abs(valueN) >= 0.01) sb.AppendFormat("N{0}", FncHelper.ToUnit(valueN, unit));
            if (Math.Abs(valueO) >= 0.01) sb.AppendFormat("O{0}", FncHelper.ToUnit(valueO, unit));
            if (Math.Abs(valueP) >= 0.01) sb.AppendFormat("P{0}", FncHelper.ToUnit(valueP, unit));
            if (Math.Abs(valueQ) >= 0.01) sb.AppendFormat("Q{0}", FncHelper.ToUnit(valueQ, unit));
            if (Math.Abs(valueR) >= 0.01) sb.AppendFormat("R{0}", FncHelper.ToUnit(valueR, unit));
            if (Math.Abs(valueS) >= 0.01) sb.AppendFormat("S{0}", FncHelper.ToUnit(valueS, unit));
            if (Math.Abs(valueT) >= 0.01) sb.AppendFormat("T{0}", FncHelper.ToUnit(valueT, unit));
            // The angles use the same threshold but are written as stored, without unit
            // conversion.
            if (Math.Abs(alpha) >= 0.01) sb.AppendFormat("ALPH{0}", alpha);
            if (Math.Abs(beta) >= 0.01) sb.AppendFormat("BETA{0}", beta);
            // DC, DB and DA are written when positive, and negative values are kept only for
            // SpMacro blocks. So da = -3 appears as a DA token for SpMacro and is dropped for any
            // other type, including Fold, even though Fold's header reads SPMACRO.
            if (dc > 0 || (Type == FncMacroType.SpMacro && dc != 0)) sb.AppendFormat("DC{0}", FncHelper.ToUnit(dc, unit));
            if (db > 0 || (Type == FncMacroType.SpMacro && db != 0)) sb.AppendFormat("DB{0}", FncHelper.ToUnit(db, unit));
            if (da > 0 || (Type == FncMacroType.SpMacro && da != 0)) sb.AppendFormat("DA{0}", FncHelper.ToUnit(da, unit));
            // TS and COD are tested through Length rather than string.IsNullOrEmpty, so they must
            // be non-null here or a NullReferenceException is thrown. TS is written after the TS
            // prefix and COD after the TS.. prefix.
            if (TS.Length > 0) sb.AppendFormat("TS{0}", this.TS);
            // dn is written only when positive, so zero and negative sizes are left out.
            if (dn > 0) sb.AppendFormat("DN{0}", FncHelper.ToUnit(dn, unit));
            if (COD.Length > 0) sb.AppendFormat("TS..{0}", this.COD);
            // Each taper group writes its symbol when set, its size when positive and its code
            // when non-empty, using the same prefixes that Read recognises.
            if (TS_B != null) sb.AppendFormat("TSB.{0}", TS_B.Value);
            if (DN_B > 0) sb.AppendFormat("DNB.{0}", FncHelper.ToUnit(DN_B, unit));
            if (!string.IsNullOrEmpty(COD_B)) sb.AppendFormat("TSB...{0}", this.COD_B);
            if (TS_C != null) sb.AppendFormat("TSC.{0}", TS_C.Value);
            if (DN_C > 0) sb.AppendFormat("DNC.{0}", FncHelper.ToUnit(DN_C, unit));
            if (!string.IsNullOrEmpty(COD_C)) sb.AppendFormat("TSC...{0}", this.COD_C);
            if (TS_D != null) sb.AppendFormat("TSD.{0}", TS_D.Value);
            if (DN_D > 0) sb.AppendFormat("DND.{0}", FncHelper.ToUnit(DN_D, unit));
            if (!string.IsNullOrEmpty(COD_D)) sb.AppendFormat("TSD...{0}", this.COD_D);
            if (TSI != null) sb.AppendFormat("TSI.{0}", TSI.Value);
            if (DNI > 0) sb.AppendFormat("DNI.{0}", FncHelper.ToUnit(DNI, unit));
            if (!string.IsNullOrEmpty(CODI)) sb.AppendFormat("TSI...{0}", CODI);
            if (TS_E != null) sb.AppendFormat("TSE.{0}", TS_E.Value);
            if (DN_E > 0) sb.AppendFormat("DNE.{0}", FncHelper.ToUnit(DN_E, unit));
            if (!string.IsNullOrEmpty(COD_E)) sb.AppendFormat("TSE...{0}", this.COD_E);
            if (TS_F != null) sb.AppendFormat("TSF.{0}", TS_F.Value);
            if (DN_F > 0) sb.AppendFormat("DNF.{0}", FncHelper.ToUnit(DN_F, unit));
            if (!string.IsNullOrEmpty(COD_F)) sb.AppendFormat("TSF...{0}", this.COD_F);
            // Passing newLine as false lets a caller keep appending to the same line.
            if (newLine)
                sb.Append(Environment.NewLine);
        }   // public void Write(StringBuilder sb, bool head, bool newLine, FncUnit unit)

        /// <summary>
        /// 切断種類の列挙値を得る
        /// </summary>
        /// <returns></returns>
        public ProcessType? GetConvertedProcessType()
        {
            // Maps the stored taper symbol to a cutting process: "TS" gives Oxycutting, "TS50" or
            // "50" gives Plasma and "TS55" or "55" gives Shear. Any other value, including an empty one, gives
            // null, so callers must handle the case where no process is known.
            switch (this.TS)
            {
                // The cases compare the value Read stored after stripping the TS prefix. The input
                // word TS50 stores "50" and maps to Plasma, while the "TS" case is reached only
                // when the stored value is literally TS, as from the word TSTS.
                case "TS":
                    return ProcessType.Oxycutting;
                case "TS50":
                case "50":
                    return ProcessType.Plasma;
                case "TS55":
                case "55":
                    return ProcessType.Shear;
                default:
                    return null;
            }
        }   // public ProcessType? GetConvertedProcessType()

        /// <summary>
        /// Returns a separate instance built by the copy constructor, so later setter calls on
        /// either block's own properties do not affect the other.
        /// </summary>
        public CopeBlock Copy()
        {
            return new CopeBlock(this);
        }
    }
}
