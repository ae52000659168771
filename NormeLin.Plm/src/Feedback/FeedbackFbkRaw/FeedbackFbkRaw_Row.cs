/*
 * Wraps a single feedback record as a typed view over a column-name indexer inherited from Row,
 * where each property reads and writes the column of the same name as a boxed object. GetDateEnd
 * turns the FFR_DATD and FFR_TIMD columns into one DateTime. It reads the date as eight yyyyMMdd
 * digits and the time as HHmmss digits that may have lost their leading zeros, and falls back to a
 * default DateTime when parsing fails. The static GetDateInt and GetHourInt go the other way,
 * packing a DateTime into those same integer layouts, so values written with them can be read back
 * by GetDateEnd. A second group of properties returns DBNull.Value instead of null, and
 * SetDefaultValue seeds only FFR_CNW.
 */
namespace NormeLin.Plm.Feedback.FeedbackFbkRaw {
    using System;
    using static ValvoNia.Base.Variables;
    using NormeLin;

    /// <summary>
    /// Every property goes through the base indexer, and this class adds no checks of its own on
    /// column names or value types.
    /// </summary>
    public class FeedbackFbkRaw_Row : Row {
        /// <summary>
        /// The plain columns from here on return whatever the indexer returns, null included, and
        /// store any object without conversion or validation; the binding is the quoted string, so
        /// renaming a property keeps its column but editing the string changes which column it
        /// reads and writes.
        /// </summary>
        public object FFR_ID { get => this["FFR_ID"]; set => this["FFR_ID"] = value; }
        public object COM_ID { get => this["COM_ID"]; set => this["COM_ID"] = value; }
        public object DWG_ID { get => this["DWG_ID"]; set => this["DWG_ID"] = value; }
        public object ASS_ID { get => this["ASS_ID"]; set => this["ASS_ID"] = value; }
        public object PCE_ID { get => this["PCE_ID"]; set => this["PCE_ID"] = value; }
        public object PRF_ID { get => this["PRF_ID"]; set => this["PRF_ID"] = value; }
        public object MAT_ID { get => this["MAT_ID"]; set => this["MAT_ID"] = value; }
        public object TRT_ID { get => this["TRT_ID"]; set => this["TRT_ID"] = value; }
        public object EMP_ID { get => this["EMP_ID"]; set => this["EMP_ID"] = value; }
        public object WS_ID { get => this["WS_ID"]; set => this["WS_ID"] = value; }
        public object MEF_ID { get => this["MEF_ID"]; set => this["MEF_ID"] = value; }
        public object NES_ID { get => this["NES_ID"]; set => this["NES_ID"] = value; }
        public object BAR_ID { get => this["BAR_ID"]; set => this["BAR_ID"] = value; }
        public object FFR_PRC_CNT { get => this["FFR_PRC_CNT"]; set => this["FFR_PRC_CNT"] = value; }
        public object FFR_COM_MM { get => this["FFR_COM_MM"]; set => this["FFR_COM_MM"] = value; }
        public object FFR_DWG_MM { get => this["FFR_DWG_MM"]; set => this["FFR_DWG_MM"] = value; }
        public object FFR_ASS_MM { get => this["FFR_ASS_MM"]; set => this["FFR_ASS_MM"] = value; }
        public object FFR_PCE_MM { get => this["FFR_PCE_MM"]; set => this["FFR_PCE_MM"] = value; }
        public object FFR_PRF_MM { get => this["FFR_PRF_MM"]; set => this["FFR_PRF_MM"] = value; }
        public object FFR_MAT_MM { get => this["FFR_MAT_MM"]; set => this["FFR_MAT_MM"] = value; }
        public object FFR_TRT_MM { get => this["FFR_TRT_MM"]; set => this["FFR_TRT_MM"] = value; }
        public object FFR_EMP_MM { get => this["FFR_EMP_MM"]; set => this["FFR_EMP_MM"] = value; }
        public object FFR_WS_MM { get => this["FFR_WS_MM"]; set => this["FFR_WS_MM"] = value; }
        public object FFR_MEF_MM { get => this["FFR_MEF_MM"]; set => this["FFR_MEF_MM"] = value; }
        public object FFR_BAR_MM { get => this["FFR_BAR_MM"]; set => this["FFR_BAR_MM"] = value; }
        public object CPY_ID { get => this["CPY_ID"]; set => this["CPY_ID"] = value; }
        /// <summary>
        /// FFR_DAT and FFR_TIM are plain columns here; GetDateEnd reads FFR_DATD and FFR_TIMD
        /// instead, never these two.
        /// </summary>
        public object FFR_DAT { get => this["FFR_DAT"]; set => this["FFR_DAT"] = value; }
        public object FFR_TIM { get => this["FFR_TIM"]; set => this["FFR_TIM"] = value; }
        public object FFR_OPE { get => this["FFR_OPE"]; set => this["FFR_OPE"] = value; }
        public object FFR_TYP { get => this["FFR_TYP"]; set => this["FFR_TYP"] = value; }
        public object FFR_RMT1 { get => this["FFR_RMT1"]; set => this["FFR_RMT1"] = value; }
        public object FFR_RMT2 { get => this["FFR_RMT2"]; set => this["FFR_RMT2"] = value; }
        public object FFR_RMT3 { get => this["FFR_RMT3"]; set => this["FFR_RMT3"] = value; }
        public object FFR_RMT4 { get => this["FFR_RMT4"]; set => this["FFR_RMT4"] = value; }
        public object FFR_RMT5 { get => this["FFR_RMT5"]; set => this["FFR_RMT5"] = value; }
        public object FFR_RMT6 { get => this["FFR_RMT6"]; set => this["FFR_RMT6"] = value; }
        public object FFR_RMT7 { get => this["FFR_RMT7"]; set => this["FFR_RMT7"] = value; }
        public object FFR_RMT8 { get => this["FFR_RMT8"]; set => this["FFR_RMT8"] = value; }
        public object FFR_RMT9 { get => this["FFR_RMT9"]; set => this["FFR_RMT9"] = value; }
        public object FFR_RMT10 { get => this["FFR_RMT10"]; set => this["FFR_RMT10"] = value; }
        public object FFR_RMT11 { get => this["FFR_RMT11"]; set => this["FFR_RMT11"] = value; }
        public object FFR_RMT12 { get => this["FFR_RMT12"]; set => this["FFR_RMT12"] = value; }
        public object FFR_COM { get => this["FFR_COM"]; set => this["FFR_COM"] = value; }
        public object FFR_DWG { get => this["FFR_DWG"]; set => this["FFR_DWG"] = value; }
        public object FFR_RP { get => this["FFR_RP"]; set => this["FFR_RP"] = value; }
        public object FFR_RS { get => this["FFR_RS"]; set => this["FFR_RS"] = value; }
        public object FFR_PRF { get => this["FFR_PRF"]; set => this["FFR_PRF"] = value; }
        public object FFR_MAT { get => this["FFR_MAT"]; set => this["FFR_MAT"] = value; }
        public object FFR_TRT { get => this["FFR_TRT"]; set => this["FFR_TRT"] = value; }
        public object FFR_CAT { get => this["FFR_CAT"]; set => this["FFR_CAT"] = value; }
        public object FFR_LEN { get => this["FFR_LEN"]; set => this["FFR_LEN"] = value; }
        public object FFR_WDT { get => this["FFR_WDT"]; set => this["FFR_WDT"] = value; }
        public object FFR_THK { get => this["FFR_THK"]; set => this["FFR_THK"] = value; }
        public object FFR_CNC { get => this["FFR_CNC"]; set => this["FFR_CNC"] = value; }
        public object FFR_MEF { get => this["FFR_MEF"]; set => this["FFR_MEF"] = value; }
        public object FFR_PER { get => this["FFR_PER"]; set => this["FFR_PER"] = value; }
        public object FFR_PUN { get => this["FFR_PUN"]; set => this["FFR_PUN"] = value; }
        public object FFR_MAR { get => this["FFR_MAR"]; set => this["FFR_MAR"] = value; }
        public object FFR_CUT { get => this["FFR_CUT"]; set => this["FFR_CUT"] = value; }
        public object FFR_GRU { get => this["FFR_GRU"]; set => this["FFR_GRU"] = value; }
        public object FFR_PLI { get => this["FFR_PLI"]; set => this["FFR_PLI"] = value; }
        public object FFR_CHF { get => this["FFR_CHF"]; set => this["FFR_CHF"] = value; }
        public object FFR_CHU { get => this["FFR_CHU"]; set => this["FFR_CHU"] = value; }
        public object FFR_NBP { get => this["FFR_NBP"]; set => this["FFR_NBP"] = value; }
        public object FFR_BON { get => this["FFR_BON"]; set => this["FFR_BON"] = value; }
        public object FFR_PDS { get => this["FFR_PDS"]; set => this["FFR_PDS"] = value; }
        public object FFR_SRF { get => this["FFR_SRF"]; set => this["FFR_SRF"] = value; }
        public object FFR_GRP { get => this["FFR_GRP"]; set => this["FFR_GRP"] = value; }
        public object FFR_DES { get => this["FFR_DES"]; set => this["FFR_DES"] = value; }
        public object FFR_CBR { get => this["FFR_CBR"]; set => this["FFR_CBR"] = value; }
        public object FFR_SBR { get => this["FFR_SBR"]; set => this["FFR_SBR"] = value; }
        /// <summary>
        /// GetDateEnd reads this through ToString, so a boxed int and a string holding the same
        /// eight yyyyMMdd digits behave alike there; GetDateInt produces that layout.
        /// </summary>
        public object FFR_DATD { get => this["FFR_DATD"]; set => this["FFR_DATD"] = value; }
        /// <summary>
        /// GetDateEnd reads this through ToString as HHmmss digits whose leading zeros may be
        /// missing, so the number of characters decides how the digits are split into hours,
        /// minutes and seconds.
        /// </summary>
        public object FFR_TIMD { get => this["FFR_TIMD"]; set => this["FFR_TIMD"] = value; }
        public object FFR_NP0 { get => this["FFR_NP0"]; set => this["FFR_NP0"] = value; }
        public object FFR_HGT { get => this["FFR_HGT"]; set => this["FFR_HGT"] = value; }
        public object FFR_QI { get => this["FFR_QI"]; set => this["FFR_QI"] = value; }
        public object FFR_NP { get => this["FFR_NP"]; set => this["FFR_NP"] = value; }
        public object FFR_NT { get => this["FFR_NT"]; set => this["FFR_NT"] = value; }
        public object FFR_CUST { get => this["FFR_CUST"]; set => this["FFR_CUST"] = value; }
        public object FFR_NEST { get => this["FFR_NEST"]; set => this["FFR_NEST"] = value; }
        public object FFR_RMT13 { get => this["FFR_RMT13"]; set => this["FFR_RMT13"] = value; }
        public object FFR_RMT14 { get => this["FFR_RMT14"]; set => this["FFR_RMT14"] = value; }
        public object FFR_RMT15 { get => this["FFR_RMT15"]; set => this["FFR_RMT15"] = value; }
        public object FFR_RMT16 { get => this["FFR_RMT16"]; set => this["FFR_RMT16"] = value; }
        public object FFR_RMT17 { get => this["FFR_RMT17"]; set => this["FFR_RMT17"] = value; }
        public object FFR_RMT18 { get => this["FFR_RMT18"]; set => this["FFR_RMT18"] = value; }
        public object FFR_RMT19 { get => this["FFR_RMT19"]; set => this["FFR_RMT19"] = value; }
        public object FFR_RMT20 { get => this["FFR_RMT20"]; set => this["FFR_RMT20"] = value; }
        public object FFR_CL { get => this["FFR_CL"]; set => this["FFR_CL"] = value; }
        public object FFR_FO { get => this["FFR_FO"]; set => this["FFR_FO"] = value; }
        public object FFR_TYPE_G { get => this["FFR_TYPE_G"]; set => this["FFR_TYPE_G"] = value; }
        public object FFR_TOT_MAN { get => this["FFR_TOT_MAN"]; set => this["FFR_TOT_MAN"] = value; }
        public object FFR_ECR { get => this["FFR_ECR"]; set => this["FFR_ECR"] = value; }
        public object FFR_CNW { get => this["FFR_CNW"]; set => this["FFR_CNW"] = value; }
        public object FFR_PL { get => this["FFR_PL"]; set => this["FFR_PL"] = value; }
        public object FFR_GUID { get => this["FFR_GUID"]; set => this["FFR_GUID"] = value; }
        public object FFR_RMT21 { get => this["FFR_RMT21"]; set => this["FFR_RMT21"] = value; }
        public object FFR_RMT22 { get => this["FFR_RMT22"]; set => this["FFR_RMT22"] = value; }
        public object FFR_RMT23 { get => this["FFR_RMT23"]; set => this["FFR_RMT23"] = value; }
        public object FFR_RMT24 { get => this["FFR_RMT24"]; set => this["FFR_RMT24"] = value; }
        public object FFR_RMT25 { get => this["FFR_RMT25"]; set => this["FFR_RMT25"] = value; }
        public object FFR_RMT26 { get => this["FFR_RMT26"]; set => this["FFR_RMT26"] = value; }
        public object FFR_RMT27 { get => this["FFR_RMT27"]; set => this["FFR_RMT27"] = value; }
        public object FFR_RMT28 { get => this["FFR_RMT28"]; set => this["FFR_RMT28"] = value; }
        public object FFR_RMT29 { get => this["FFR_RMT29"]; set => this["FFR_RMT29"] = value; }
        public object FFR_RMT30 { get => this["FFR_RMT30"]; set => this["FFR_RMT30"] = value; }
        public object FFR_RCM1 { get => this["FFR_RCM1"]; set => this["FFR_RCM1"] = value; }
        public object FFR_RCM2 { get => this["FFR_RCM2"]; set => this["FFR_RCM2"] = value; }
        public object FFR_RCM3 { get => this["FFR_RCM3"]; set => this["FFR_RCM3"] = value; }
        public object FFR_RCM4 { get => this["FFR_RCM4"]; set => this["FFR_RCM4"] = value; }
        public object FFR_RCM5 { get => this["FFR_RCM5"]; set => this["FFR_RCM5"] = value; }

        #region GetDateEnd 
        /// <summary>
        /// Parses the date first, then peels hours, minutes and seconds off the front of the time
        /// text in that order, each step shortening the remaining string, and adds each part to the
        /// date; any exception inside the try returns the default value instead of a partly built
        /// one.
        /// </summary>
        public DateTime GetDateEnd() {
            var timeStr = "";
            // defaultDt is new DateTime(), which equals DateTime.MinValue, and is what the caller
            // receives for every rejected input.
            DateTime defaultDt = new DateTime(), dateTime;
            // Values shorter than seven characters return at once; longer ones still have to pass
            // ParseExact, and its failure is caught below.
            if (FFR_DATD.ToString().Length < 7)
                return defaultDt;
            try {
                // Culture comes from the statically imported ValvoNia.Base.Variables; the text
                // must match the yyyyMMdd pattern exactly or ParseExact throws.
                dateTime = DateTime.ParseExact(FFR_DATD.ToString(), "yyyyMMdd", Culture);

                timeStr = FFR_TIMD.ToString();

                // Six characters mean two hour digits: 143005 adds 14 hours and leaves 3005.
                if (timeStr.Length == 6) {
                    dateTime = dateTime.AddHours(int.Parse(timeStr.Substring(0, 2)));
                    timeStr = timeStr.Substring(2, 4);
                }
                else {
                    // Five characters mean the hour lost its leading zero: 93015 adds 9 hours and
                    // leaves 3015, which then takes the same minute and second path as a
                    // six-character value.
                    if (timeStr.Length == 5) {
                        dateTime = dateTime.AddHours(int.Parse(timeStr.Substring(0, 1)));
                        timeStr = timeStr.Substring(1, 4);
                    }
                }
                // Four remaining characters hold two minute digits: 3015 adds 30 minutes and
                // leaves 15.
                if (timeStr.Length == 4) {
                    dateTime = dateTime.AddMinutes(int.Parse(timeStr.Substring(0, 2)));
                    timeStr = timeStr.Substring(2, 2);
                }
                else {
                    // Three characters mean a one-digit minute, as GetHourInt produces for
                    // 00:09:05, giving 905, which adds 9 minutes and leaves 05.
                    if (timeStr.Length == 3) {
                        dateTime = dateTime.AddMinutes(int.Parse(timeStr.Substring(0, 1)));
                        timeStr = timeStr.Substring(1, 2);
                    }
                }
                // Whatever is left is taken as seconds, and a time of one or two characters comes
                // straight here. The parts are added, not range-checked, so a minute field of 75
                // carries into the next hour. An empty or non-numeric string makes int.Parse
                // throw, and the catch then discards the already parsed date as well.
                dateTime = dateTime.AddSeconds(int.Parse(timeStr));
                return dateTime;
            }
            catch {
                // Every exception from parsing or adding ends here, so the caller cannot tell a
                // bad date from a bad time.
                return defaultDt;
            }
        }
        #endregion

        #region Joined 
        /// <summary>
        /// The members in this group turn a null from the indexer into DBNull.Value, the value
        /// ADO.NET uses for a database null; only the getters do this, and setters store what they
        /// are given, so writing null and reading it back yields DBNull.Value.
        /// </summary>
        public object BR_ID => this["BR_ID"] == null ? DBNull.Value : (this["BR_ID"]);
        public object FFR_DAT_DEB {
            get => (this["FFR_DAT_DEB"]) == null ? DBNull.Value : this["FFR_DAT_DEB"];
            set => this["FFR_DAT_DEB"] = value;
        }
        public object FFR_DAT_FIN {
            get => (this["FFR_DAT_FIN"]) == null ? DBNull.Value : (this["FFR_DAT_FIN"]);
            set => this["FFR_DAT_FIN"] = value;
        }
        /// <summary>
        /// WS_NAM, like the other getter-only members in this group, can only be read through this
        /// class.
        /// </summary>
        public object WS_NAM => (this["WS_NAM"]) == null ? DBNull.Value : this["WS_NAM"];
        public object PRF_NAM {
            get => (this["PRF_NAM"]) == null ? DBNull.Value : this["PRF_NAM"];
            set => this["PRF_NAM"] = value;
        }
        public object MAT_NAM {
            get => (this["MAT_NAM"]) == null ? DBNull.Value : this["MAT_NAM"];
            set => this["MAT_NAM"] = value;
        }
        public object TRT_NOM {
            get => (this["TRT_NOM"]) == null ? DBNull.Value : (this["TRT_NOM"]);
            set => this["TRT_NOM"] = value;
        }
        public object NES_BON => (this["NES_BON"]) == null ? DBNull.Value : (this["NES_BON"]);
        public object BAR_IDT => (this["BAR_IDT"]) == null ? DBNull.Value : (this["BAR_IDT"]);
        public object NST_LEN => (this["NST_LEN"]) == null ? DBNull.Value : (this["NST_LEN"]);
        public object BAR_CHU { get => (this["BAR_CHU"]) == null ? DBNull.Value : (this["BAR_CHU"]); set => this["BAR_CHU"] = value; }
        public object COM_NAM => (this["COM_NAM"]) == null ? DBNull.Value : (this["COM_NAM"]);
        public object DWG_NAM => (this["DWG_NAM"]) == null ? DBNull.Value : (this["DWG_NAM"]);
        public object ASS_NAM => (this["ASS_NAM"]) == null ? DBNull.Value : (this["ASS_NAM"]);
        public object PCE_NAM => (this["PCE_NAM"]) == null ? DBNull.Value : this["PCE_NAM"];
        public object PCE_LEN { get => (this["PCE_LEN"]) == null ? DBNull.Value : (this["PCE_LEN"]); set => this["PCE_LEN"] = value; }
        public object PC_CNT => (this["PC_CNT"]) == null ? DBNull.Value : (this["PC_CNT"]);
        public object PC_CNT_THEO => (this["PC_CNT_THEO"]) == null ? DBNull.Value : (this["PC_CNT_THEO"]);
        #endregion
        /// <summary>
        /// Both constructors only pass their argument to the Row base, so any difference between
        /// building from a row and from a table is decided there.
        /// </summary>
        public FeedbackFbkRaw_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public FeedbackFbkRaw_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Sets FFR_CNW to 0 and no other column.
        /// </summary>
        public override void SetDefaultValue() {
            FFR_CNW = 0;
        }
        /// <summary>
        /// Packs the date as the decimal number yyyyMMdd by scaling the year by 10000 and the month
        /// by 100; for four-digit years its ToString is the eight-digit text GetDateEnd parses.
        /// </summary>
        public static int GetDateInt(DateTime dateTime) => dateTime.Year * 10000 + dateTime.Month * 100 + dateTime.Day;
        /// <summary>
        /// Packs the time the same way as HHmmss, dropping milliseconds, so 09:30:15 gives 93015.
        /// Hours before 10 give five digits, and times in the first hour give four or fewer, which
        /// are exactly the shorter lengths that GetDateEnd's branches handle.
        /// </summary>
        public static int GetHourInt(DateTime dateTime) => dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second;
    }
}
