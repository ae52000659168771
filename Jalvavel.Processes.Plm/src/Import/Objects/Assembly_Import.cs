/*
 * Collects one assembly's header values as strings and nullable dates, filled either from a 2D CAM
 * header by SetWithCam or from a 3D project assembly by SetWithCam3D, and then written into a
 * database row by SetInRow. The constructor fixes the identity that Equals compares (COM_NAM,
 * ASS_NAM and the bolt flag), while the Set methods fill only the descriptive properties. Numbers
 * travel between the two steps as text: SetInRow parses them back and writes a column only for
 * positive values or non-empty strings. SetInRow reads whatever the Set calls left, so calling it
 * first writes only constructor defaults.
 */
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class Assembly_Import : System.IEquatable<Assembly_Import>
    {
        public string COM_NAM
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_NAM
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_DES
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_PRI
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_TRT
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_CAT
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_MAT
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_PNT
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_TYP
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_ENC
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_CMT3
        {
            get;
            set;
        } = string.Empty;

        public System.DateTime? ASS_DATC { get; set; }

        public System.DateTime? ASS_DATM
        {
            get;
            private set;
        }

        public System.DateTime? ASS_LIV
        {
            get;
            private set;
        }

        public string ASS_MAN
        {
            get;
            private set;
        } = string.Empty;

        public string EXC_CLS_ID
        {
            get;
            private set;
        } = string.Empty;

        public System.Collections.Generic.List<string> Part
        {
            get;
            private set;
        }

        public int WeldNumber
        {
            get;
            set;
        }

        public double WeldLength
        {
            get;
            set;
        }

        public string ASS_LEN
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_WDT
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_DEPTH
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_PDS_CUST
        {
            get;
            private set;
        } = string.Empty;

        public string ASS_DEG
        {
            get;
            private set;
        } = string.Empty;

        /// <summary>
        /// Set to 1 by the constructor when bolt is true and left at 0 otherwise; it is part of the
        /// identity Equals checks.
        /// </summary>
        public int BOO_BOLT { get; set; }

        /// <summary>
        /// Starts as CheckedAndValid; only SetWithCam3D lowers it, and SetInRow writes it to the
        /// row as its integer value.
        /// </summary>
        public ValvoNia.Base.Enums.PartCheckState ASS_CHK
        {
            get;
            set;
        } = ValvoNia.Base.Enums.PartCheckState.CheckedAndValid;

        /// <summary>
        /// ASS_MAN gets a default here, and both SetWithCam and SetWithCam3D overwrite it on every
        /// call.
        /// </summary>
        internal Assembly_Import(string sCOM_NAM, string sASS_NAM, bool bolt = false)
        {
            COM_NAM = sCOM_NAM;
            ASS_NAM = sASS_NAM;
            ASS_MAN = global::abc.lch(96059);
            bool flag = bolt;
            if (flag)
            {
                BOO_BOLT = 1;
            }
            Part = new System.Collections.Generic.List<string>();
        }

        public void SetWithCam(ValvoNia.Cad.Cam.CCam cam)
        {
            System.DateTime? nullable = default(System.DateTime?);
            // The numeric limit and the trailing true passed to ReadHead per field match the
            // arguments SetWithCam3D gives FormatStringName for the same properties: 31 with true
            // for ASS_PRI, ASS_TRT and ASS_PNT, and 512 for the comment fields.
            ASS_DES = cam.ReadHead(global::abc.lch(166732), 31);
            ASS_PRI = cam.ReadHead(global::abc.lch(166751), 31, true);
            ASS_TRT = cam.ReadHead(global::abc.lch(166681), 31, true);
            ASS_MAT = cam.ReadHead(global::abc.lch(166743), 31, true);
            ASS_PNT = cam.ReadHead(global::abc.lch(166768), 31, true);
            ASS_TYP = cam.ReadHead(global::abc.lch(166664), 512);
            ASS_ENC = cam.ReadHead(global::abc.lch(166767), 512);
            ASS_CMT3 = cam.ReadHead(global::abc.lch(166656), 512);
            // The creation timestamp is a date header plus an optional time header. A date D with
            // a time of 14:30 gives D at 14:30, and a date alone gives midnight of D. A missing
            // date makes ASS_DATC null even when a time is present.
            nullable = cam.ReadDateHead(global::abc.lch(166759), null);
            bool flag = nullable != null;
            if (flag)
            {
                global::System.TimeSpan? nullable2 = cam.ReadTimeHead(global::abc.lch(166673), null);
                bool flag2 = nullable2 != null;
                if (flag2)
                {
                    ASS_DATC = nullable.Value + nullable2;
                }
                else
                {
                    ASS_DATC = nullable.Value;
                }
            }
            else
            {
                ASS_DATC = null;
            }
            // Same date-plus-optional-time rule, applied to ASS_DATM with its own pair of headers.
            global::System.DateTime? nullable3 = cam.ReadDateHead(global::abc.lch(166698), null);
            bool flag3 = nullable3 != null;
            if (flag3)
            {
                global::System.TimeSpan? nullable4 = cam.ReadTimeHead(global::abc.lch(166691), null);
                bool flag4 = nullable4 != null;
                if (flag4)
                {
                    ASS_DATM = nullable3.Value + nullable4;
                }
                else
                {
                    ASS_DATM = nullable3.Value;
                }
            }
            else
            {
                ASS_DATM = null;
            }
            // ASS_LIV takes the date header alone; no time part is added.
            ASS_LIV = cam.ReadDateHead(global::abc.lch(166609), null);
            ASS_MAN = cam.ReadHead(global::abc.lch(167606));
            ASS_LEN = cam.ReadHead(global::abc.lch(167632));
            ASS_WDT = cam.ReadHead(global::abc.lch(166506));
            ASS_DEPTH = cam.ReadHead(global::abc.lch(167584));
            ASS_CAT = cam.ReadHead(global::abc.lch(167620));
            ASS_PDS_CUST = cam.ReadHead(global::abc.lch(167655));
            // An empty ASS_MAN header is replaced by a fixed fallback, so SetInRow still gets a
            // value to convert when the header lacks one.
            bool flag5 = ASS_MAN == string.Empty;
            if (flag5)
            {
                ASS_MAN = global::abc.lch(167444);
            }
            string text = cam.ReadHead(global::abc.lch(167457));
            // Cleared first so a value from an earlier call can't survive; it is set only for an
            // integer from 1 to 4. int.TryParse accepts surrounding whitespace and leading zeros,
            // so " 03" is stored as "3". Inputs such as "7", "2.5" or "x" leave it empty, which
            // SetInRow turns into DBNull.
            EXC_CLS_ID = string.Empty;
            bool flag6 = !string.IsNullOrWhiteSpace(text);
            if (flag6)
            {
                int num;
                bool flag7 = int.TryParse(text, out num);
                if (flag7)
                {
                    bool flag8 = num >= 1 && num <= 4;
                    if (flag8)
                    {
                        EXC_CLS_ID = num.ToString();
                    }
                }
            }
            // Kept as raw text; SetInRow only uses it if it parses to a positive integer.
            ASS_DEG = cam.ReadHead(global::abc.lch(167481), 31);
        }

        public void SetWithCam3D(ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly)
        {
            // A model without a main part still imports: ASS_PRI keeps its prior value, and
            // ASS_MAN gets a different fixed value than when a main part exists.
            ValvoNia.Cad.Cam3D.ProjectStructure.Part mainPart = assembly.GetMainPart();
            bool flag = mainPart != null;
            if (flag)
            {
                ASS_PRI = mainPart.Name.FormatStringName(31, true);
                ASS_MAN = global::abc.lch(167412);
            }
            else
            {
                ASS_MAN = global::abc.lch(167414);
            }
            ASS_DES = assembly.Description.FormatStringName(31, false);
            // The comment fields overwrite their properties only when non-null, so otherwise an
            // earlier value or the empty default remains. ASS_DES above has no such check.
            bool flag2 = assembly.Comment1 != null;
            if (flag2)
            {
                ASS_TYP = assembly.Comment1.FormatStringName(512, false);
            }
            bool flag3 = assembly.Comment3 != null;
            if (flag3)
            {
                ASS_CMT3 = assembly.Comment3.FormatStringName(512, false);
            }
            // -1 marks no treatment and leaves ASS_TRT unchanged; an id whose lookup returns
            // nothing sets ASS_TRT to null rather than to an empty string.
            bool flag4 = assembly.TreatmentId > -1;
            if (flag4)
            {
                ValvoNia.Cad.Cam3D.BaseData.Treatment treatment = assembly.GetTreatment();
                bool flag5 = treatment != null;
                string name;
                if (flag5)
                {
                    name = treatment.Name.FormatStringName(31, true);
                }
                else
                {
                    name = null;
                }
                ASS_TRT = name;
            }
            bool flag6 = assembly.Comment2 != null;
            if (flag6)
            {
                ASS_ENC = assembly.Comment2.FormatStringName(512, false);
            }
            bool flag7 = assembly.PaintingId > -1;
            if (flag7)
            {
                ValvoNia.Cad.Cam3D.BaseData.Painting painting = assembly.GetPainting();
                bool flag8 = painting != null;
                string name2;
                if (flag8)
                {
                    name2 = painting.Name.FormatStringName(31, true);
                }
                else
                {
                    name2 = null;
                }
                ASS_PNT = name2;
            }
            // Dimensions and weight use -1 as unset, so any value above it, including 0, is stored
            // as text by double.ToString(), which formats with the current culture. SetInRow later
            // skips 0 because it writes only positive values.
            bool flag9 = assembly.Length > -1.0;
            if (flag9)
            {
                double length = assembly.Length;
                ASS_LEN = length.ToString();
            }
            bool flag10 = assembly.Width > -1.0;
            if (flag10)
            {
                double width = assembly.Width;
                ASS_WDT = width.ToString();
            }
            bool flag11 = assembly.Depth > -1.0;
            if (flag11)
            {
                double depth = assembly.Depth;
                ASS_DEPTH = depth.ToString();
            }
            bool flag12 = assembly.Weight > -1.0;
            if (flag12)
            {
                double weight = assembly.Weight;
                ASS_PDS_CUST = weight.ToString();
            }
            // Each execution class maps to a fixed string code, and any other enum value clears
            // EXC_CLS_ID. SetInRow stores the code as an integer only if it parses to a positive
            // number.
            switch (assembly.ExecutionClass)
            {
                case ValvoNia.Cad.Cam3D.ExecutionClass.Exc1:
                    EXC_CLS_ID = global::abc.lch(167412);
                    break;
                case ValvoNia.Cad.Cam3D.ExecutionClass.Exc2:
                    EXC_CLS_ID = global::abc.lch(167309);
                    break;
                case ValvoNia.Cad.Cam3D.ExecutionClass.Exc3:
                    EXC_CLS_ID = global::abc.lch(167329);
                    break;
                case ValvoNia.Cad.Cam3D.ExecutionClass.Exc4:
                    EXC_CLS_ID = global::abc.lch(167358);
                    break;
                default:
                    EXC_CLS_ID = string.Empty;
                    break;
            }
            // ASS_DEG is overwritten on every call, unlike the null-checked comment fields;
            // unknown grades clear it, so SetInRow writes DBNull to ASS_DEG_PREP.
            switch (assembly.PreparationGrade)
            {
                case ValvoNia.Base.Enums.PreparationDegree.Low:
                    ASS_DEG = global::abc.lch(167344);
                    break;
                case ValvoNia.Base.Enums.PreparationDegree.High:
                    ASS_DEG = global::abc.lch(167256);
                    break;
                case ValvoNia.Base.Enums.PreparationDegree.VeryHigh:
                    ASS_DEG = global::abc.lch(164833);
                    break;
                default:
                    ASS_DEG = string.Empty;
                    break;
            }
            // An invalid model assembly only downgrades the check state to Warning; it is never
            // reset to CheckedAndValid here.
            bool flag13 = !assembly.IsValid;
            if (flag13)
            {
                ASS_CHK = ValvoNia.Base.Enums.PartCheckState.Warning;
            }
        }

        public void SetInRow(NormeLin.Plm.Assembly.Assembly_Row assemblyRow)
        {
            // Only non-empty strings are copied, so a blank import never erases what an existing
            // row already holds.
            bool flag = !string.IsNullOrEmpty(ASS_DES);
            if (flag)
            {
                assemblyRow.ASS_DES = ASS_DES;
            }
            bool flag2 = !string.IsNullOrEmpty(ASS_TYP);
            if (flag2)
            {
                assemblyRow.ASS_TYP = ASS_TYP;
            }
            bool flag3 = !string.IsNullOrEmpty(ASS_ENC);
            if (flag3)
            {
                assemblyRow.ASS_ENC = ASS_ENC;
            }
            bool flag4 = !string.IsNullOrEmpty(ASS_CMT3);
            if (flag4)
            {
                assemblyRow.ASS_CMT3 = ASS_CMT3;
            }
            // With no creation timestamp, only a row that is still Detached or newly Added gets
            // the current time; rows already loaded keep their stored ASS_DATC.
            bool flag5 = ASS_DATC != null;
            if (flag5)
            {
                assemblyRow.ASS_DATC = ASS_DATC.Value;
            }
            else
            {
                bool flag6 = assemblyRow.State == System.Data.DataRowState.Detached || assemblyRow.State == System.Data.DataRowState.Added;
                if (flag6)
                {
                    assemblyRow.ASS_DATC = System.DateTime.Now;
                }
            }
            bool flag7 = ASS_LIV != null;
            if (flag7)
            {
                assemblyRow.ASS_LIV = ASS_LIV.Value;
            }
            // The text is converted by StringToInt before it is stored in the integer column.
            bool flag8 = !string.IsNullOrEmpty(ASS_MAN);
            if (flag8)
            {
                assemblyRow.ASS_MAN = ValvoNia.Base.Tools.ConversionFunctions.StringToInt(ASS_MAN);
            }
            // Unlike the text columns, the execution class and ASS_DEG_PREP are explicitly cleared
            // with DBNull when the text is empty or not a positive integer, since ToInt32 falls
            // back to 0. A later import can therefore remove a value: "2" writes 2, and "" writes
            // DBNull.
            int num = EXC_CLS_ID.ToInt32(0);
            bool flagClass = num > 0;
            if (flagClass)
            {
                assemblyRow.EXC_CLS_ID = num;
            }
            else
            {
                assemblyRow.EXC_CLS_ID = global::System.DBNull.Value;
            }
            int num2 = ASS_DEG.ToInt32(0);
            bool flag9 = num2 > 0;
            if (flag9)
            {
                assemblyRow.ASS_DEG_PREP = num2;
            }
            else
            {
                assemblyRow.ASS_DEG_PREP = global::System.DBNull.Value;
            }
            // -1.0 is the fallback for empty or unparsable text. Together with the > 0 tests, an
            // empty, zero or unparsable dimension or weight leaves the row column as it was; for
            // example, "0" from a zero-length model is skipped.
            double num3 = ASS_LEN.ToDouble(-1.0);
            double num5 = ASS_WDT.ToDouble(-1.0);
            double num6 = ASS_DEPTH.ToDouble(-1.0);
            double num4 = ASS_PDS_CUST.ToDouble(-1.0);
            bool flagLength = num3 > 0.0;
            if (flagLength)
            {
                assemblyRow.ASS_LEN = num3;
            }
            bool flag10 = num5 > 0.0;
            if (flag10)
            {
                assemblyRow.ASS_WDT = num5;
            }
            bool flag11 = num6 > 0.0;
            if (flag11)
            {
                assemblyRow.ASS_DEPTH = num6;
            }
            bool flag12 = num4 > 0.0;
            if (flag12)
            {
                assemblyRow.ASS_PDS_CUST = num4;
            }
            // Written on every call, so a Warning from SetWithCam3D reaches the row, and
            // CheckedAndValid replaces a Warning stored earlier.
            assemblyRow.ASS_CHK = (int)ASS_CHK;
        }

        /// <summary>
        /// Two imports are equal when COM_NAM, ASS_NAM (ordinal string ==) and BOO_BOLT all match;
        /// the descriptive fields filled by the Set methods play no part.
        /// </summary>
        public bool Equals(Assembly_Import assimp)
        {
            bool flag = COM_NAM == assimp.COM_NAM;
            if (flag)
            {
                bool flag2 = ASS_NAM == assimp.ASS_NAM;
                if (flag2)
                {
                    return BOO_BOLT == assimp.BOO_BOLT;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is derived from the ToString() text, and the null-conditional falls back to
            // 0 if that text is null.
            return ToString()?.GetHashCode() ?? 0;
        }
    }
}
