/*
 * Wraps one feedback data row and exposes its columns as named properties, each reading or writing
 * the base indexer under a key made by joining a table prefix from Res with a column-name
 * constant. Most properties pass values straight through. The FFC_RMT1 setter instead stores a
 * duration in seconds and recomputes the start timestamp and its integer date and time fields from
 * the end value. The read-only joined-name properties return DBNull.Value when the joined column
 * is absent or null, and DisplayName, IsReadOnlyProperty and CanDeleteObject pick their result
 * from the FFC_TYP code. The two history classes at the end let IHistoRow consumers get a typed
 * revision table for this row and know its row type.
 */
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cn;
using NormeLin.Tbl_Histo_Rev;
using System;
using System.Data;
using System.Diagnostics;
using Core = ValvoNia;

namespace NormeLin.Plm.Feedback
{

    namespace FeedbackFbkCsl
    {


        [DebuggerDisplay("FFC_ID={this.FFC_ID}, DisplayName={this.DisplayName}")]
        public partial class FeedbackFbkCsl_Row : Row
            , IReadOnlyPropertyObject, IHistoRow<FeedbackFbkCsl_Histo_Rev_Table>
        {

            /// <summary>
            /// Reads FFC_FLG through ToEnumType, passing the enum's default as the fallback
            /// argument. The setter stores the enum's integer value, so after any assignment
            /// FFC_FLG holds an int rather than an enum.
            /// </summary>
            public Core.Base.Enums.FeedbackFbkCslStatus Status { get => FFC_FLG.ToEnumType(default(Core.Base.Enums.FeedbackFbkCslStatus)); set => FFC_FLG = (int)value; }
            /// <summary>
            /// Keys of the form Res.FFC + FbkCslPropName.X address this table's own columns. The
            /// other prefixes below (COM, DWG, ASS, PCE and so on) address foreign-key id columns
            /// of related tables that are carried in the same row.
            /// </summary>
            public object FFC_ID { get => this[Res.FFC + FbkCslPropName.Id]; set => this[Res.FFC + FbkCslPropName.Id] = value; }
            public object FFC_FLG { get => this[Res.FFC + FbkCslPropName.Flg]; set => this[Res.FFC + FbkCslPropName.Flg] = value; }
            public object COM_ID { get => this[Res.COM + CompPropName.Id]; set => this[Res.COM + CompPropName.Id] = value; }
            public object DWG_ID { get => this[Res.DWG + DwgPropName.Id]; set => this[Res.DWG + DwgPropName.Id] = value; }
            public object ASS_ID { get => this[Res.ASS + AssPropName.Id]; set => this[Res.ASS + AssPropName.Id] = value; }
            public object PCE_ID { get => this[Res.PCE + PrtPropName.Id]; set => this[Res.PCE + PrtPropName.Id] = value; }
            public object PRF_ID { get => this[Res.PRF + ProfiPropName.Id]; set => this[Res.PRF + ProfiPropName.Id] = value; }
            public object MAT_ID { get => this[Res.MAT + MtlPropName.Id]; set => this[Res.MAT + MtlPropName.Id] = value; }
            public object TRT_ID { get => this[Res.TRT + TrtPropName.Id]; set => this[Res.TRT + TrtPropName.Id] = value; }
            public object EMP_ID { get => this[Res.EMP + UserPropName.Id]; set => this[Res.EMP + UserPropName.Id] = value; }
            public object WS_ID { get => this[Res.WS + WsPropName.Id]; set => this[Res.WS + WsPropName.Id] = value; }
            public object MEF_ID { get => this[Res.MEF + ManPropName.Id]; set => this[Res.MEF + ManPropName.Id] = value; }
            public object NES_ID { get => this[Res.NES + NesPropName.Id]; set => this[Res.NES + NesPropName.Id] = value; }
            public object BAR_ID { get => this[Res.BAR + BarPropName.Id]; set => this[Res.BAR + BarPropName.Id] = value; }
            public object BDL_ID { get => this[Res.BDL + BdlPropName.Id]; set => this[Res.BDL + BdlPropName.Id] = value; }

            /// <summary>
            /// Start, end and duration are stored as given. Assigning FFC_RMT1 overwrites the Start
            /// column and the Dat and Tim columns, so writing FFC_DAT_DEB before FFC_RMT1 loses
            /// that value.
            /// </summary>
            public object FFC_DAT_DEB { get => this[Res.FFC + FbkCslPropName.Start]; set => this[Res.FFC + FbkCslPropName.Start] = value; }
            public object FFC_DAT_FIN { get => this[Res.FFC + FbkCslPropName.End]; set => this[Res.FFC + FbkCslPropName.End] = value; }
            public object FFC_DURATION { get => this[Res.FFC + FbkCslPropName.Duration]; set => this[Res.FFC + FbkCslPropName.Duration] = value; }

            public object CPY_ID { get => this[Res.CPY + CpyPropName.Id]; set => this[Res.CPY + CpyPropName.Id] = value; }

            public object FFC_DAT { get => this[Res.FFC + FbkCslPropName.Dat]; set => this[Res.FFC + FbkCslPropName.Dat] = value; }
            public object FFC_TIM { get => this[Res.FFC + FbkCslPropName.Tim]; set => this[Res.FFC + FbkCslPropName.Tim] = value; }
            public object FFC_OPE { get => this[Res.FFC + FbkCslPropName.Ope]; set => this[Res.FFC + FbkCslPropName.Ope] = value; }
            public object FFC_TYP { get => this[Res.FFC + FbkCslPropName.Typ]; set => this[Res.FFC + FbkCslPropName.Typ] = value; }

            /// <summary>
            /// The getter reads the Rmt1 column, but the setter writes to the Tps column and
            /// derives the start from it, so a value read back from FFC_RMT1 is not the value just
            /// assigned.
            /// </summary>
            public object FFC_RMT1
            {
                // Plain read of the Rmt1 column. No conversion is applied.
                get => this[Res.FFC + FbkCslPropName.Rmt1];
                set
                {
                    //elapsed time + value in seconds
                    if ((int)ObjectExtensions.ToDouble(this[Res.FFC + FbkCslPropName.Tps], 0d) != (int)ObjectExtensions.ToDouble(value, 0d))
                    {
                        // The raw value is stored, not the truncated int, so a fractional second
                        // count is kept in Tps.
                        this[Res.FFC + FbkCslPropName.Tps] = value;
                        // The full double is used here, so 90.5 becomes a 90.5-second span even
                        // though the guard compared only 90.
                        TimeSpan pastDuration = TimeSpan.FromSeconds(ObjectExtensions.ToDouble(value, 0d));
                        // Start is counted back from the Dat_Fin column. For example, Dat_Fin
                        // 10:00:00 and a value of 90 give a start of 09:58:30 on the same day.
                        DateTime pastStart = ObjectExtensions.ToDateTime(this[Res.FFC + FbkCslPropName.Dat_Fin], true) - pastDuration;
                        // Start is written first so that Dat and Tim below are formatted from the
                        // same instant and stay consistent with it.
                        this[Res.FFC + FbkCslPropName.Start] = pastStart;
                        // The start is formatted with Res.DatIntFormat and the resulting text
                        // parsed to an int. Text that does not parse stores 0 instead of throwing.
                        this[Res.FFC + FbkCslPropName.Dat] = ObjectExtensions.ToInt32(string.Format(Res.DatIntFormat, pastStart), 0);
                        // Same approach with Res.TimIntFormat for the time part, with 0 when the
                        // formatted text is not numeric.
                        this[Res.FFC + FbkCslPropName.Tim] = ObjectExtensions.ToInt32(string.Format(Res.TimIntFormat, pastStart), 0);
                    }
                }
            }

            /// <summary>
            /// The remaining RMT columns have no side effects. Only RMT1 triggers the start
            /// recomputation.
            /// </summary>
            public object FFC_RMT2 { get => this[Res.FFC + FbkCslPropName.Rmt2]; set => this[Res.FFC + FbkCslPropName.Rmt2] = value; }
            public object FFC_RMT3 { get => this[Res.FFC + FbkCslPropName.Rmt3]; set => this[Res.FFC + FbkCslPropName.Rmt3] = value; }
            public object FFC_RMT4 { get => this[Res.FFC + FbkCslPropName.Rmt4]; set => this[Res.FFC + FbkCslPropName.Rmt4] = value; }
            public object FFC_RMT5 { get => this[Res.FFC + FbkCslPropName.Rmt5]; set => this[Res.FFC + FbkCslPropName.Rmt5] = value; }
            public object FFC_RMT6 { get => this[Res.FFC + FbkCslPropName.Rmt6]; set => this[Res.FFC + FbkCslPropName.Rmt6] = value; }
            public object FFC_RMT7 { get => this[Res.FFC + FbkCslPropName.Rmt7]; set => this[Res.FFC + FbkCslPropName.Rmt7] = value; }
            public object FFC_RMT8 { get => this[Res.FFC + FbkCslPropName.Rmt8]; set => this[Res.FFC + FbkCslPropName.Rmt8] = value; }
            public object FFC_RMT9 { get => this[Res.FFC + FbkCslPropName.Rmt9]; set => this[Res.FFC + FbkCslPropName.Rmt9] = value; }
            public object FFC_RMT10 { get => this[Res.FFC + FbkCslPropName.Rmt10]; set => this[Res.FFC + FbkCslPropName.Rmt10] = value; }
            public object FFC_RMT11 { get => this[Res.FFC + FbkCslPropName.Rmt11]; set => this[Res.FFC + FbkCslPropName.Rmt11] = value; }
            public object FFC_RMT12 { get => this[Res.FFC + FbkCslPropName.Rmt12]; set => this[Res.FFC + FbkCslPropName.Rmt12] = value; }

            public object FFC_COM { get => this[Res.FFC + FbkCslPropName.Com]; set => this[Res.FFC + FbkCslPropName.Com] = value; }
            public object FFC_DWG { get => this[Res.FFC + FbkCslPropName.Dwg]; set => this[Res.FFC + FbkCslPropName.Dwg] = value; }
            public object FFC_RP { get => this[Res.FFC + FbkCslPropName.Rp]; set => this[Res.FFC + FbkCslPropName.Rp] = value; }
            public object FFC_RS { get => this[Res.FFC + FbkCslPropName.Rs]; set => this[Res.FFC + FbkCslPropName.Rs] = value; }
            public object FFC_PRF { get => this[Res.FFC + FbkCslPropName.Prf]; set => this[Res.FFC + FbkCslPropName.Prf] = value; }
            public object FFC_MAT { get => this[Res.FFC + FbkCslPropName.Mat]; set => this[Res.FFC + FbkCslPropName.Mat] = value; }
            public object FFC_TRT { get => this[Res.FFC + FbkCslPropName.Trt]; set => this[Res.FFC + FbkCslPropName.Trt] = value; }
            public object FFC_CAT { get => this[Res.FFC + FbkCslPropName.Cat]; set => this[Res.FFC + FbkCslPropName.Cat] = value; }

            public object FFC_LEN { get => this[Res.FFC + FbkCslPropName.Len]; set => this[Res.FFC + FbkCslPropName.Len] = value; }
            public object FFC_WDT { get => this[Res.FFC + FbkCslPropName.Wdt]; set => this[Res.FFC + FbkCslPropName.Wdt] = value; }
            public object FFC_THK { get => this[Res.FFC + FbkCslPropName.Thk]; set => this[Res.FFC + FbkCslPropName.Thk] = value; }

            public object FFC_CNC { get => this[Res.FFC + FbkCslPropName.Cnc]; set => this[Res.FFC + FbkCslPropName.Cnc] = value; }
            public object FFC_MEF { get => this[Res.FFC + FbkCslPropName.Mef]; set => this[Res.FFC + FbkCslPropName.Mef] = value; }
            public object FFC_PER { get => this[Res.FFC + FbkCslPropName.Per]; set => this[Res.FFC + FbkCslPropName.Per] = value; }
            public object FFC_PUN { get => this[Res.FFC + FbkCslPropName.Pun]; set => this[Res.FFC + FbkCslPropName.Pun] = value; }
            public object FFC_MAR { get => this[Res.FFC + FbkCslPropName.Mar]; set => this[Res.FFC + FbkCslPropName.Mar] = value; }
            public object FFC_CUT { get => this[Res.FFC + FbkCslPropName.Cut]; set => this[Res.FFC + FbkCslPropName.Cut] = value; }
            public object FFC_CHU { get => this[Res.FFC + FbkCslPropName.Chu]; set => this[Res.FFC + FbkCslPropName.Chu] = value; }
            public object FFC_NBP { get => this[Res.FFC + FbkCslPropName.Nbp]; set => this[Res.FFC + FbkCslPropName.Nbp] = value; }
            public object FFC_BON { get => this[Res.FFC + FbkCslPropName.Bon]; set => this[Res.FFC + FbkCslPropName.Bon] = value; }
            public object FFC_PDS { get => this[Res.FFC + FbkCslPropName.Pds]; set => this[Res.FFC + FbkCslPropName.Pds] = value; }
            public object FFC_PDS_WS { get => this[Res.FFC + FbkCslPropName.PdsWs]; set => this[Res.FFC + FbkCslPropName.PdsWs] = value; }
            public object FFC_SRF { get => this[Res.FFC + FbkCslPropName.Srf]; set => this[Res.FFC + FbkCslPropName.Srf] = value; }
            public object FFC_DES { get => this[Res.FFC + FbkCslPropName.Des]; set => this[Res.FFC + FbkCslPropName.Des] = value; }
            public object FFC_CBR { get => this[Res.FFC + FbkCslPropName.Cbr]; set => this[Res.FFC + FbkCslPropName.Cbr] = value; }
            public object FFC_DATD { get => this[Res.FFC + FbkCslPropName.Datd]; set => this[Res.FFC + FbkCslPropName.Datd] = value; }
            public object FFC_TIMD { get => this[Res.FFC + FbkCslPropName.Timd]; set => this[Res.FFC + FbkCslPropName.Timd] = value; }
            public object FFC_NP0 { get => this[Res.FFC + FbkCslPropName.Np0]; set => this[Res.FFC + FbkCslPropName.Np0] = value; }
            public object FFC_HGT { get => this[Res.FFC + FbkCslPropName.Hgt]; set => this[Res.FFC + FbkCslPropName.Hgt] = value; }
            public object FFC_QI { get => this[Res.FFC + FbkCslPropName.Qi]; set => this[Res.FFC + FbkCslPropName.Qi] = value; }
            public object FFC_NP { get => this[Res.FFC + FbkCslPropName.Np]; set => this[Res.FFC + FbkCslPropName.Np] = value; }
            public object FFC_NT { get => this[Res.FFC + FbkCslPropName.Nt]; set => this[Res.FFC + FbkCslPropName.Nt] = value; }
            public object FFC_CUST { get => this[Res.FFC + FbkCslPropName.Cust]; set => this[Res.FFC + FbkCslPropName.Cust] = value; }

            public object FFC_NEST { get => this[Res.FFC + FbkCslPropName.Nest]; set => this[Res.FFC + FbkCslPropName.Nest] = value; }

            public object FFC_RMT13 { get => this[Res.FFC + FbkCslPropName.Rmt13]; set => this[Res.FFC + FbkCslPropName.Rmt13] = value; }
            public object FFC_RMT14 { get => this[Res.FFC + FbkCslPropName.Rmt14]; set => this[Res.FFC + FbkCslPropName.Rmt14] = value; }
            public object FFC_RMT15 { get => this[Res.FFC + FbkCslPropName.Rmt15]; set => this[Res.FFC + FbkCslPropName.Rmt15] = value; }
            public object FFC_RMT16 { get => this[Res.FFC + FbkCslPropName.Rmt16]; set => this[Res.FFC + FbkCslPropName.Rmt16] = value; }
            public object FFC_RMT17 { get => this[Res.FFC + FbkCslPropName.Rmt17]; set => this[Res.FFC + FbkCslPropName.Rmt17] = value; }
            public object FFC_RMT18 { get => this[Res.FFC + FbkCslPropName.Rmt18]; set => this[Res.FFC + FbkCslPropName.Rmt18] = value; }
            public object FFC_RMT19 { get => this[Res.FFC + FbkCslPropName.Rmt19]; set => this[Res.FFC + FbkCslPropName.Rmt19] = value; }
            public object FFC_RMT20 { get => this[Res.FFC + FbkCslPropName.Rmt20]; set => this[Res.FFC + FbkCslPropName.Rmt20] = value; }
            public object FFC_RMT21 { get => this[Res.FFC + FbkCslPropName.Rmt21]; set => this[Res.FFC + FbkCslPropName.Rmt21] = value; }

            public object FFC_CL { get => this[Res.FFC + FbkCslPropName.Cl]; set => this[Res.FFC + FbkCslPropName.Cl] = value; }
            public object FFC_FO { get => this[Res.FFC + FbkCslPropName.Fo]; set => this[Res.FFC + FbkCslPropName.Fo] = value; }

            public object FFC_TYPE_G { get => this[Res.FFC + FbkCslPropName.TypeG]; set => this[Res.FFC + FbkCslPropName.TypeG] = value; }
            public object FFC_TOT_MAN { get => this[Res.FFC + FbkCslPropName.TotMan]; set => this[Res.FFC + FbkCslPropName.TotMan] = value; }
            public object FFC_ECR { get => this[Res.FFC + FbkCslPropName.Ecr]; set => this[Res.FFC + FbkCslPropName.Ecr] = value; }

            /// <summary>
            /// The key joins three parts (prefix, Mon and Res.Id). Whether this value is null
            /// decides IsReadOnlyProperty for the CtyPropName.Sgn property.
            /// </summary>
            public object FFC_MON_ID { get => this[Res.FFC + FbkCslPropName.Mon + Res.Id]; set => this[Res.FFC + FbkCslPropName.Mon + Res.Id] = value; }
            public object FFC_CNW { get => this[Res.FFC + FbkCslPropName.Cnw]; set => this[Res.FFC + FbkCslPropName.Cnw] = value; }

            public object FFC_PL { get => this[Res.FFC + FbkCslPropName.Pl]; set => this[Res.FFC + FbkCslPropName.Pl] = value; }
            public object CHJ_ID { get => this[Res.CHJ + ChefPropName.Id]; set => this[Res.CHJ + ChefPropName.Id] = value; }

            public object FFC_GUID { get => this[Res.FFC + FbkCslPropName.Guid]; set => this[Res.FFC + FbkCslPropName.Guid] = value; }
            /// <summary>
            /// This key uses Res.Id directly rather than a per-table PropName constant.
            /// </summary>
            public object TBH_ID { get => this[Res.TBH + Res.Id]; set => this[Res.TBH + Res.Id] = value; }

            public object PCN_ID { get => this[Res.PCN + ColNotePropName.Id]; set => this[Res.PCN + ColNotePropName.Id] = value; }
            public object FFC_RCM1 { get => this[Res.FFC + FbkCslPropName.Rcm1]; set => this[Res.FFC + FbkCslPropName.Rcm1] = value; }
            public object FFC_RCM2 { get => this[Res.FFC + FbkCslPropName.Rcm2]; set => this[Res.FFC + FbkCslPropName.Rcm2] = value; }
            public object FFC_RCM3 { get => this[Res.FFC + FbkCslPropName.Rcm3]; set => this[Res.FFC + FbkCslPropName.Rcm3] = value; }
            public object FFC_RCM4 { get => this[Res.FFC + FbkCslPropName.Rcm4]; set => this[Res.FFC + FbkCslPropName.Rcm4] = value; }

            public object FFC_RCM5 { get => this[Res.FFC + FbkCslPropName.Rcm5]; set => this[Res.FFC + FbkCslPropName.Rcm5] = value; }

            /// <summary>
            /// The icon id is looked up under a key starting with AllDocLfTrac plus the type and
            /// image-id names. ContainProperty is checked first so a row without that joined column
            /// yields DBNull.Value.
            /// </summary>
            public object FFC_TYP_ICO => base.ContainProperty(AllDocLfTrac + FbkCslPropName.Typ + PicPropName.ImageId) ? this[AllDocLfTrac + FbkCslPropName.Typ + PicPropName.ImageId] : DBNull.Value;
            /// <summary>
            /// Returns the trimmed text only when it is non-empty and contains ImgFfcCutListKey,
            /// with every occurrence of that key removed. For a key of "X", the stored " X42 "
            /// gives "42". An absent column, empty text or text without the key gives an empty
            /// string.
            /// </summary>
            public string CutListItemID => base.ContainProperty(ImgFfcCutListKey + Res.Id) ? (this[ImgFfcCutListKey + Res.Id].ToString().Trim() is string cli && !string.IsNullOrEmpty(cli) && cli.Contains(ImgFfcCutListKey) ? cli.Replace(ImgFfcCutListKey, string.Empty) : string.Empty) : string.Empty;
            /// <summary>
            /// The joined-name properties that use ContainProperty return DBNull.Value when the
            /// joined column does not exist in the row.
            /// </summary>
            public object COM_NAM => base.ContainProperty(Res.COM + CompPropName.Nam) ? this[Res.COM + CompPropName.Nam] : DBNull.Value;

            public object DWG_NAM => base.ContainProperty(Res.DWG + DwgPropName.Nam) ? this[Res.DWG + DwgPropName.Nam] : DBNull.Value;

            public object ASS_NAM => base.ContainProperty(Res.ASS + AssPropName.Nam) ? this[Res.ASS + AssPropName.Nam] : DBNull.Value;
            public object PCE_NAM => base.ContainProperty(Res.PCE + PrtPropName.Nam) ? this[Res.PCE + PrtPropName.Nam] : DBNull.Value;
            /// <summary>
            /// These properties test the indexer result against null instead of using
            /// ContainProperty. A null becomes DBNull.Value, and a DBNull already stored passes
            /// through unchanged.
            /// </summary>
            public object WS_NAM => this[Res.WS + WsPropName.Nam] != null ? this[Res.WS + WsPropName.Nam] : DBNull.Value;
            public object PRF_NAM => this[Res.PRF + ProfiPropName.Nam] != null ? this[Res.PRF + ProfiPropName.Nam] : DBNull.Value;
            public object MAT_NAM => this[Res.MAT + MtlPropName.Nam] != null ? this[Res.MAT + MtlPropName.Nam] : DBNull.Value;
            public object TRT_NOM => this[Res.TRT + TrtPropName.Nom] != null ? this[Res.TRT + TrtPropName.Nom] : DBNull.Value;
            public object PCE_LEN => this[Res.PCE + PrtPropName.Len] != null ? this[Res.PCE + PrtPropName.Len] : DBNull.Value;

            public object NES_TYP => base.ContainProperty(Res.NES + NesPropName.Typ) ? this[Res.NES + NesPropName.Typ] : DBNull.Value;
            public object NES_BON => this[Res.NES + NesPropName.Bon] != null ? this[Res.NES + NesPropName.Bon] : DBNull.Value;
            public object NST_LEN => this[Res.NST + NstPropName.Len] != null ? this[Res.NST + NstPropName.Len] : DBNull.Value;
            public object NST_WDT => this[Res.NST + NstPropName.Wdt] != null ? this[Res.NST + NstPropName.Wdt] : DBNull.Value;
            public object BAR_IDT => this[Res.BAR + BarPropName.Idt] != null ? this[Res.BAR + BarPropName.Idt] : DBNull.Value;
            public object BAR_CHU => this[Res.BAR + BarPropName.Chu] != null ? this[Res.BAR + BarPropName.Chu] : DBNull.Value;
            public object BR_ID => this[Res.BR_ + Res.Id] != null ? this[Res.BR_ + Res.Id] : DBNull.Value;
            /// <summary>
            /// Recomputed on every access from FFC_TYP and the joined names. It is also what the
            /// DebuggerDisplay attribute shows.
            /// </summary>
            public string DisplayName => displayName();

            public object FDB_TYP_ID => base.ContainProperty(Res.FDB + FdbPropName.Typ + Res.Id) ? this[Res.FDB + FdbPropName.Typ + Res.Id] : DBNull.Value;
            public object EMP_NAME => this[Res.EMP + UserPropName.Name] != null ? this[Res.EMP + UserPropName.Name] : DBNull.Value;
            public object OTY_NAM => this[Res.OTY + OtyPropName.Nam] != null ? this[Res.OTY + OtyPropName.Nam] : DBNull.Value;

            /// <summary>
            /// Returns null, not DBNull.Value, when Ope or Tim is null. A DBNull value is not
            /// caught by this test and goes on to ToDateTime. The result is the seconds from the
            /// Tim value to the Ope value, boxed as a double, and it is negative when Ope is
            /// earlier.
            /// </summary>
            public object OPE_DUR => this[Res.FFC + FbkCslPropName.Ope] == null || this[Res.FFC + FbkCslPropName.Tim] == null ? null : (object)(ObjectExtensions.ToDateTime(this[Res.FFC + FbkCslPropName.Ope], true) - ObjectExtensions.ToDateTime(this[Res.FFC + FbkCslPropName.Tim], false)).TotalSeconds;

            /// <summary>
            /// Fabrication-error flag and comment come from joined columns and read as DBNull.Value
            /// when the query did not include them.
            /// </summary>
            public object HAS_FAB_ERROR => base.ContainProperty(Res.HAS + FbkCslPropName.Fab + FbkCslPropName.Err) ? this[Res.HAS + FbkCslPropName.Fab + FbkCslPropName.Err] : DBNull.Value;
            public object FER_CMT => base.ContainProperty(Res.FER + FbkCslPropName.Cmt) ? this[Res.FER + FbkCslPropName.Cmt] : DBNull.Value;


            /// <summary>
            /// Binds the wrapper to an existing DataRow. All property access goes through the base
            /// indexer on that row.
            /// </summary>
            public FeedbackFbkCsl_Row(DataRow dtRow) : base(dtRow)
            { }
            /// <summary>
            /// Builds the wrapper from a DataTable, with the row handling left to the base
            /// constructor.
            /// </summary>
            public FeedbackFbkCsl_Row(DataTable dt) : base(dt)
            { }





            /// <summary>
            /// Starts from ToString() and replaces it only for three groups of type codes. A Tou
            /// row gets a part name composed from the company, drawing, assembly and part names.
            /// AutCyc, ManAdm and ManKit rows use the nest value. Every other type, including a
            /// null type, keeps the ToString() text.
            /// </summary>
            private string displayName()
            {
                string name = this.ToString();
                if (this.FFC_TYP.ToStringValue() == ElementType.Tou)
                {
                    // Each joined name may be DBNull.Value when its column is missing. All four
                    // are turned into strings with ToStringValue before they are combined.
                    var ca = COM_NAM.ToStringValue();
                    var da = DWG_NAM.ToStringValue();
                    var ass = ASS_NAM.ToStringValue();
                    var part = PCE_NAM.ToStringValue();
                    name = Core.Base.Tools.StringFunctions.GetPartDisplayName(ca, da, ass, part);
                }
                else
                {
                    if (this.FFC_TYP.ToStringValue() == ElementType.AutCyc
                        || this.FFC_TYP.ToStringValue() == ElementType.ManAdm
                        || this.FFC_TYP.ToStringValue() == ElementType.ManKit)
                    {
                        // FFC_NEST is converted with ToString(), not ToStringValue like the names
                        // above.
                        name = this.FFC_NEST.ToString();
                    }
                }
                return name;
            }



            /// <summary>
            /// Wraps the revision data from GetHistoDataTableForRow in the typed history table so
            /// callers get FeedbackFbkCsl_Histo_Rev_Row items.
            /// </summary>
            public FeedbackFbkCsl_Histo_Rev_Table GetHistoTableForRow()
            {
                return new FeedbackFbkCsl_Histo_Rev_Table(GetHistoDataTableForRow());
            }


            /// <summary>
            /// The company name and code are always editable. Every other property is read-only,
            /// except CtyPropName.Sgn, which becomes editable only while FFC_MON_ID is null or
            /// DBNull. For example, Sgn with FFC_MON_ID 5 is read-only, and Sgn with DBNull is
            /// editable.
            /// </summary>
            public bool IsReadOnlyProperty(string propertyName) => (propertyName == CpyPropName.Nam || propertyName == CpyPropName.Cod) ? false :
                                                                 propertyName != CtyPropName.Sgn || !FFC_MON_ID.IsNullOrDbNull();

            /// <summary>
            /// Deletion is allowed only for a Tou row, or for a ManThn row whose FFC_NEST is null
            /// or DBNull. A null type and every other code return false.
            /// </summary>
            public bool CanDeleteObject()
            {
                if (!FFC_TYP.IsNullOrDbNull() && FFC_TYP.ToString() == ElementType.Tou)
                {
                    return true;
                }
                // AutCom, AutCyc and ManMat also enter this branch but always get false here. Only
                // ManThn can pass, and only when it has no nest.
                if (!FFC_TYP.IsNullOrDbNull() && (FFC_TYP.ToString() == ElementType.AutCom || FFC_TYP.ToString() == ElementType.AutCyc || FFC_TYP.ToString() == ElementType.ManThn || FFC_TYP.ToString() == ElementType.ManMat))
                {
                    return FFC_TYP.ToString() == ElementType.ManThn && FFC_NEST.IsNullOrDbNull();
                }
                return false;
            }


            /// <summary>
            /// New rows start with FFC_CNW set to 0. No other column gets a default here.
            /// </summary>
            public override void SetDefaultValue()
            {
                FFC_CNW = 0;
            }


            /// <summary>
            /// Explicit IHistoRow implementation that forwards to the typed method, so callers
            /// through the interface get the same table.
            /// </summary>
            ITblHisto IHistoRow.GetHistoTableForRow()
            {
                return GetHistoTableForRow();
            }

            /// <summary>
            /// Tells IHistoRow consumers which row class the history table holds. The value is set
            /// once when the instance is created.
            /// </summary>
            Type IHistoRow.RowType { get; } = typeof(FeedbackFbkCsl_Histo_Rev_Row);
        }

        /// <summary>
        /// Typed revision table whose rows are FeedbackFbkCsl_Histo_Rev_Row. It is built from the
        /// SP_DataTable that GetHistoTableForRow supplies.
        /// </summary>
        public class FeedbackFbkCsl_Histo_Rev_Table : Tbl_Histo_Rev_Table<FeedbackFbkCsl_Histo_Rev_Row>
        {
            /// <summary>
            /// Passes the data table to the generic base, which exposes its rows as the typed row
            /// class.
            /// </summary>
            public FeedbackFbkCsl_Histo_Rev_Table(SP_DataTable dt) : base(dt) { }
        }

        /// <summary>
        /// History row with three read-only columns. Its FFC_RMT1 reads the Rmt1 column directly,
        /// with none of the start recomputation done by the main row's setter.
        /// </summary>
        public class FeedbackFbkCsl_Histo_Rev_Row : Tbl_Histo_Rev_Row
        {
            public object FFC_CL => this[Res.FFC + FbkCslPropName.Cl];
            public object FFC_FO => this[Res.FFC + FbkCslPropName.Fo];
            public object FFC_RMT1 => this[Res.FFC + FbkCslPropName.Rmt1];

            /// <summary>
            /// Wraps a DataRow from the revision table. The base indexer serves the three column
            /// properties above.
            /// </summary>
            public FeedbackFbkCsl_Histo_Rev_Row(DataRow dataRow) : base(dataRow) { }
            /// <summary>
            /// Builds the history row from a DataTable, with row handling left to the base
            /// constructor.
            /// </summary>
            public FeedbackFbkCsl_Histo_Rev_Row(DataTable dtTable) : base(dtTable) { }
        }

    }
}
