using System;
using System.Data;

namespace NormeLin.Plm.Feedback {
    // The typed members of the Feedback row that the feedback imports (100) read and write; the commit holds only rcm2..rcm5 and
    // the Is/SetNull pairs. Each reads and writes its column by name; the types are those of the feedback record
    // (108 DllImport/Btrieve.cs, rec_remonte; cat is the category letter, a string, as the imports write it; type_g the feedback's type number, an int, as they write it) and of the RTM and Alarm rows of this data set (int ids, byte masks).
    public partial class Feedbacks {
        public partial class FeedbackDataTable {
            public void AddFeedbackRow(FeedbackRow row) {
                this.Rows.Add(row);
            }
        }

        public partial class FeedbackRow {
            public int WS_ID {
                get {
                    try { return (int)this["WS_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WS_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["WS_ID"] = value; }
            }
            public int COM_ID {
                get {
                    try { return (int)this["COM_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'COM_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["COM_ID"] = value; }
            }
            public int DWG_ID {
                get {
                    try { return (int)this["DWG_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DWG_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["DWG_ID"] = value; }
            }
            public int ASS_ID {
                get {
                    try { return (int)this["ASS_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASS_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["ASS_ID"] = value; }
            }
            public int PCE_ID {
                get {
                    try { return (int)this["PCE_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PCE_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["PCE_ID"] = value; }
            }
            public int PRF_ID {
                get {
                    try { return (int)this["PRF_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PRF_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["PRF_ID"] = value; }
            }
            public int MAT_ID {
                get {
                    try { return (int)this["MAT_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MAT_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["MAT_ID"] = value; }
            }
            public int TRT_ID {
                get {
                    try { return (int)this["TRT_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TRT_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["TRT_ID"] = value; }
            }
            public int MEF_ID {
                get {
                    try { return (int)this["MEF_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MEF_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["MEF_ID"] = value; }
            }
            public int NES_ID {
                get {
                    try { return (int)this["NES_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'NES_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["NES_ID"] = value; }
            }
            public int BAR_ID {
                get {
                    try { return (int)this["BAR_ID"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BAR_ID' in table 'Feedback' is DBNull.", e); }
                }
                set { this["BAR_ID"] = value; }
            }
            public byte FFR_WS_MM {
                get {
                    try { return (byte)this["FFR_WS_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_WS_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_WS_MM"] = value; }
            }
            public byte FFR_COM_MM {
                get {
                    try { return (byte)this["FFR_COM_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_COM_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_COM_MM"] = value; }
            }
            public byte FFR_DWG_MM {
                get {
                    try { return (byte)this["FFR_DWG_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_DWG_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_DWG_MM"] = value; }
            }
            public byte FFR_ASS_MM {
                get {
                    try { return (byte)this["FFR_ASS_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_ASS_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_ASS_MM"] = value; }
            }
            public byte FFR_PCE_MM {
                get {
                    try { return (byte)this["FFR_PCE_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_PCE_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_PCE_MM"] = value; }
            }
            public byte FFR_PRF_MM {
                get {
                    try { return (byte)this["FFR_PRF_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_PRF_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_PRF_MM"] = value; }
            }
            public byte FFR_MAT_MM {
                get {
                    try { return (byte)this["FFR_MAT_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_MAT_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_MAT_MM"] = value; }
            }
            public byte FFR_TRT_MM {
                get {
                    try { return (byte)this["FFR_TRT_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_TRT_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_TRT_MM"] = value; }
            }
            public byte FFR_MEF_MM {
                get {
                    try { return (byte)this["FFR_MEF_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_MEF_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_MEF_MM"] = value; }
            }
            public byte FFR_NES_MM {
                get {
                    try { return (byte)this["FFR_NES_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_NES_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_NES_MM"] = value; }
            }
            public byte FFR_BAR_MM {
                get {
                    try { return (byte)this["FFR_BAR_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_BAR_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_BAR_MM"] = value; }
            }
            public global::System.DateTime DATC {
                get {
                    try { return (global::System.DateTime)this["DATC"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DATC' in table 'Feedback' is DBNull.", e); }
                }
                set { this["DATC"] = value; }
            }
            public global::System.DateTime DATM {
                get {
                    try { return (global::System.DateTime)this["DATM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DATM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["DATM"] = value; }
            }
            public double rmt1 {
                get {
                    try { return (double)this["rmt1"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt1' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt1"] = value; }
            }
            public double rmt2 {
                get {
                    try { return (double)this["rmt2"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt2' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt2"] = value; }
            }
            public double rmt3 {
                get {
                    try { return (double)this["rmt3"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt3' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt3"] = value; }
            }
            public double rmt4 {
                get {
                    try { return (double)this["rmt4"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt4' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt4"] = value; }
            }
            public double rmt5 {
                get {
                    try { return (double)this["rmt5"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt5' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt5"] = value; }
            }
            public double rmt6 {
                get {
                    try { return (double)this["rmt6"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt6' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt6"] = value; }
            }
            public double rmt7 {
                get {
                    try { return (double)this["rmt7"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt7' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt7"] = value; }
            }
            public double rmt8 {
                get {
                    try { return (double)this["rmt8"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt8' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt8"] = value; }
            }
            public double rmt9 {
                get {
                    try { return (double)this["rmt9"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt9' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt9"] = value; }
            }
            public double rmt10 {
                get {
                    try { return (double)this["rmt10"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt10' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt10"] = value; }
            }
            public double rmt11 {
                get {
                    try { return (double)this["rmt11"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt11' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt11"] = value; }
            }
            public double rmt12 {
                get {
                    try { return (double)this["rmt12"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt12' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt12"] = value; }
            }
            public string mat {
                get { return this.IsNull("mat") ? null : (string)this["mat"]; }
                set { this["mat"] = value; }
            }
            public string trt {
                get { return this.IsNull("trt") ? null : (string)this["trt"]; }
                set { this["trt"] = value; }
            }
            public string cat {
                get { return this.IsNull("cat") ? null : (string)this["cat"]; }
                set { this["cat"] = value; }
            }
            public double len {
                get {
                    try { return (double)this["len"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'len' in table 'Feedback' is DBNull.", e); }
                }
                set { this["len"] = value; }
            }
            public double wdt {
                get {
                    try { return (double)this["wdt"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'wdt' in table 'Feedback' is DBNull.", e); }
                }
                set { this["wdt"] = value; }
            }
            public double thk {
                get {
                    try { return (double)this["thk"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'thk' in table 'Feedback' is DBNull.", e); }
                }
                set { this["thk"] = value; }
            }
            public int per {
                get {
                    try { return (int)this["per"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'per' in table 'Feedback' is DBNull.", e); }
                }
                set { this["per"] = value; }
            }
            public int pun {
                get {
                    try { return (int)this["pun"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'pun' in table 'Feedback' is DBNull.", e); }
                }
                set { this["pun"] = value; }
            }
            public int mar {
                get {
                    try { return (int)this["mar"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'mar' in table 'Feedback' is DBNull.", e); }
                }
                set { this["mar"] = value; }
            }
            public int cut {
                get {
                    try { return (int)this["cut"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'cut' in table 'Feedback' is DBNull.", e); }
                }
                set { this["cut"] = value; }
            }
            public int gru {
                get {
                    try { return (int)this["gru"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'gru' in table 'Feedback' is DBNull.", e); }
                }
                set { this["gru"] = value; }
            }
            public int pli {
                get {
                    try { return (int)this["pli"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'pli' in table 'Feedback' is DBNull.", e); }
                }
                set { this["pli"] = value; }
            }
            public int chf {
                get {
                    try { return (int)this["chf"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'chf' in table 'Feedback' is DBNull.", e); }
                }
                set { this["chf"] = value; }
            }
            public double chu {
                get {
                    try { return (double)this["chu"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'chu' in table 'Feedback' is DBNull.", e); }
                }
                set { this["chu"] = value; }
            }
            public int nbp {
                get {
                    try { return (int)this["nbp"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'nbp' in table 'Feedback' is DBNull.", e); }
                }
                set { this["nbp"] = value; }
            }
            public int bon {
                get {
                    try { return (int)this["bon"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'bon' in table 'Feedback' is DBNull.", e); }
                }
                set { this["bon"] = value; }
            }
            public double pds {
                get {
                    try { return (double)this["pds"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'pds' in table 'Feedback' is DBNull.", e); }
                }
                set { this["pds"] = value; }
            }
            public double srf {
                get {
                    try { return (double)this["srf"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'srf' in table 'Feedback' is DBNull.", e); }
                }
                set { this["srf"] = value; }
            }
            public string grp {
                get { return this.IsNull("grp") ? null : (string)this["grp"]; }
                set { this["grp"] = value; }
            }
            public string des {
                get { return this.IsNull("des") ? null : (string)this["des"]; }
                set { this["des"] = value; }
            }
            public int datd {
                get {
                    try { return (int)this["datd"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'datd' in table 'Feedback' is DBNull.", e); }
                }
                set { this["datd"] = value; }
            }
            public int timd {
                get {
                    try { return (int)this["timd"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'timd' in table 'Feedback' is DBNull.", e); }
                }
                set { this["timd"] = value; }
            }
            public string nt {
                get { return this.IsNull("nt") ? null : (string)this["nt"]; }
                set { this["nt"] = value; }
            }
            public byte FFR_EMP_MM {
                get {
                    try { return (byte)this["FFR_EMP_MM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_EMP_MM' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_EMP_MM"] = value; }
            }
            public int np {
                get {
                    try { return (int)this["np"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'np' in table 'Feedback' is DBNull.", e); }
                }
                set { this["np"] = value; }
            }
            public double rmt13 {
                get {
                    try { return (double)this["rmt13"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt13' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt13"] = value; }
            }
            public double rmt19 {
                get {
                    try { return (double)this["rmt19"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt19' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt19"] = value; }
            }
            public int type_g {
                get {
                    try { return (int)this["type_g"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'type_g' in table 'Feedback' is DBNull.", e); }
                }
                set { this["type_g"] = value; }
            }
            // The record's other fields that 136's Btrieve feedback import writes (sbr, the bar code status, as its text).
            public double rmt14 {
                get {
                    try { return (double)this["rmt14"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt14' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt14"] = value; }
            }
            public double rmt15 {
                get {
                    try { return (double)this["rmt15"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt15' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt15"] = value; }
            }
            public double rmt16 {
                get {
                    try { return (double)this["rmt16"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt16' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt16"] = value; }
            }
            public double rmt17 {
                get {
                    try { return (double)this["rmt17"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt17' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt17"] = value; }
            }
            public double rmt18 {
                get {
                    try { return (double)this["rmt18"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt18' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt18"] = value; }
            }
            public double rmt20 {
                get {
                    try { return (double)this["rmt20"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'rmt20' in table 'Feedback' is DBNull.", e); }
                }
                set { this["rmt20"] = value; }
            }
            public double np0 {
                get {
                    try { return (double)this["np0"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'np0' in table 'Feedback' is DBNull.", e); }
                }
                set { this["np0"] = value; }
            }
            public double hgt {
                get {
                    try { return (double)this["hgt"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'hgt' in table 'Feedback' is DBNull.", e); }
                }
                set { this["hgt"] = value; }
            }
            public double tot_man {
                get {
                    try { return (double)this["tot_man"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'tot_man' in table 'Feedback' is DBNull.", e); }
                }
                set { this["tot_man"] = value; }
            }
            public double cust {
                get {
                    try { return (double)this["cust"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'cust' in table 'Feedback' is DBNull.", e); }
                }
                set { this["cust"] = value; }
            }
            public int qi {
                get {
                    try { return (int)this["qi"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'qi' in table 'Feedback' is DBNull.", e); }
                }
                set { this["qi"] = value; }
            }
            public int FFR_PRC_CNT {
                get {
                    try { return (int)this["FFR_PRC_CNT"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FFR_PRC_CNT' in table 'Feedback' is DBNull.", e); }
                }
                set { this["FFR_PRC_CNT"] = value; }
            }
            public string ope {
                get { return this.IsNull("ope") ? null : (string)this["ope"]; }
                set { this["ope"] = value; }
            }
            public string fo {
                get { return this.IsNull("fo") ? null : (string)this["fo"]; }
                set { this["fo"] = value; }
            }
            public string cbr {
                get { return this.IsNull("cbr") ? null : (string)this["cbr"]; }
                set { this["cbr"] = value; }
            }
            public string sbr {
                get { return this.IsNull("sbr") ? null : (string)this["sbr"]; }
                set { this["sbr"] = value; }
            }
        }
    }
}
