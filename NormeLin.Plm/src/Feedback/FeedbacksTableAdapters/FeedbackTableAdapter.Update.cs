/*
 * Copies one record's new column values and its original column values into the positional
 * parameters of the adapter's update command. It then runs that command once and returns the count
 * that ExecuteNonQuery reports. New values fill slots 0 to 107 and Original_FFR_ID fills slot 108.
 * Each original value then takes either one slot or an indicator-and-value pair, from 109 to 307,
 * and the trailing FFR_ID fills slot 308. Null arguments become DBNull, and nullable originals
 * also set a 0-or-1 indicator beside their value. The connection is opened only if it is not open,
 * and closed afterwards only if it started Closed.
 */
namespace NormeLin.Plm.Feedback.FeedbacksTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class FeedbackTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// DebuggerNonUserCode marks the method as non-user code for the debugger. With Just My
        /// Code enabled, stepping passes over its several hundred parameter assignments instead of
        /// entering each one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int? COM_ID, int? DWG_ID, int? ASS_ID, int? PCE_ID, int? PRF_ID, int? MAT_ID, int? TRT_ID, int? WS_ID, int? MEF_ID, int? NES_ID, int? BAR_ID, int FFR_PRC_CNT, byte FFR_COM_MM, byte FFR_DWG_MM, byte FFR_ASS_MM, byte FFR_PCE_MM, byte FFR_PRF_MM, byte FFR_MAT_MM, byte FFR_TRT_MM, byte FFR_WS_MM, byte FFR_MEF_MM, byte FFR_BAR_MM, int CPY_ID, int FFR_DAT, int FFR_TIM, string FFR_OPE, string FFR_TYP, double? FFR_RMT1, double? FFR_RMT2, double? FFR_RMT3, double? FFR_RMT4, double? FFR_RMT5, double? FFR_RMT6, double? FFR_RMT7, double? FFR_RMT8, double? FFR_RMT9, double? FFR_RMT10, double? FFR_RMT11, double? FFR_RMT12, string FFR_COM, string FFR_DWG, string FFR_RP, string FFR_RS, string FFR_PRF, string FFR_MAT, string FFR_TRT, string FFR_CAT, double? FFR_LEN, double? FFR_WDT, double? FFR_THK, string FFR_CNC, string FFR_MEF, int? FFR_PER, int? FFR_PUN, int? FFR_MAR, int? FFR_CUT, int? FFR_GRU, int? FFR_PLI, int? FFR_CHF, double? FFR_CHU, int? FFR_NBP, int? FFR_BON, double? FFR_PDS, double? FFR_SRF, string FFR_GRP, string FFR_DES, string FFR_CBR, string FFR_SBR, int? FFR_DATD, int? FFR_TIMD, double? FFR_NP0, double? FFR_HGT, int? FFR_QI, int? FFR_NP, string FFR_NT, double? FFR_CUST, string FFR_NEST, double? FFR_RMT13, double? FFR_RMT14, double? FFR_RMT15, double? FFR_RMT16, double? FFR_RMT17, double? FFR_RMT18, double? FFR_RMT19, double? FFR_RMT20, string FFR_CL, string FFR_FO, int? FFR_TYPE_G, double? FFR_TOT_MAN, System.DateTime DATC, System.DateTime DATM, int? USR_IDM, byte FFR_EMP_MM, int? EMP_ID, int? TBH_ID, double? FFR_ECR, byte? FFR_PL, int? FFR_CNW, double? FFR_RMT21, double? FFR_RMT22, double? FFR_RMT23, double? FFR_RMT24, double? FFR_RMT25, double? FFR_RMT26, double? FFR_RMT27, double? FFR_RMT28, double? FFR_RMT29, double? FFR_RMT30, int Original_FFR_ID, int? Original_COM_ID, int? Original_DWG_ID, int? Original_ASS_ID, int? Original_PCE_ID, int? Original_PRF_ID, int? Original_MAT_ID, int? Original_TRT_ID, int? Original_WS_ID, int? Original_MEF_ID, int? Original_NES_ID, int? Original_BAR_ID, int Original_FFR_PRC_CNT, byte Original_FFR_COM_MM, byte Original_FFR_DWG_MM, byte Original_FFR_ASS_MM, byte Original_FFR_PCE_MM, byte Original_FFR_PRF_MM, byte Original_FFR_MAT_MM, byte Original_FFR_TRT_MM, byte Original_FFR_WS_MM, byte Original_FFR_MEF_MM, byte Original_FFR_BAR_MM, int Original_CPY_ID, int Original_FFR_DAT, int Original_FFR_TIM, string Original_FFR_OPE, string Original_FFR_TYP, double? Original_FFR_RMT1, double? Original_FFR_RMT2, double? Original_FFR_RMT3, double? Original_FFR_RMT4, double? Original_FFR_RMT5, double? Original_FFR_RMT6, double? Original_FFR_RMT7, double? Original_FFR_RMT8, double? Original_FFR_RMT9, double? Original_FFR_RMT10, double? Original_FFR_RMT11, double? Original_FFR_RMT12, string Original_FFR_COM, string Original_FFR_DWG, string Original_FFR_RP, string Original_FFR_RS, string Original_FFR_PRF, string Original_FFR_MAT, string Original_FFR_TRT, string Original_FFR_CAT, double? Original_FFR_LEN, double? Original_FFR_WDT, double? Original_FFR_THK, string Original_FFR_CNC, string Original_FFR_MEF, int? Original_FFR_PER, int? Original_FFR_PUN, int? Original_FFR_MAR, int? Original_FFR_CUT, int? Original_FFR_GRU, int? Original_FFR_PLI, int? Original_FFR_CHF, double? Original_FFR_CHU, int? Original_FFR_NBP, int? Original_FFR_BON, double? Original_FFR_PDS, double? Original_FFR_SRF, string Original_FFR_GRP, string Original_FFR_DES, string Original_FFR_CBR, string Original_FFR_SBR, int? Original_FFR_DATD, int? Original_FFR_TIMD, double? Original_FFR_NP0, double? Original_FFR_HGT, int? Original_FFR_QI, int? Original_FFR_NP, string Original_FFR_NT, double? Original_FFR_CUST, string Original_FFR_NEST, double? Original_FFR_RMT13, double? Original_FFR_RMT14, double? Original_FFR_RMT15, double? Original_FFR_RMT16, double? Original_FFR_RMT17, double? Original_FFR_RMT18, double? Original_FFR_RMT19, double? Original_FFR_RMT20, string Original_FFR_CL, string Original_FFR_FO, int? Original_FFR_TYPE_G, double? Original_FFR_TOT_MAN, System.DateTime Original_DATC, System.DateTime Original_DATM, int? Original_USR_IDM, byte Original_FFR_EMP_MM, int? Original_EMP_ID, int? Original_TBH_ID, double? Original_FFR_ECR, byte? Original_FFR_PL, int? Original_FFR_CNW, double? Original_FFR_RMT21, double? Original_FFR_RMT22, double? Original_FFR_RMT23, double? Original_FFR_RMT24, double? Original_FFR_RMT25, double? Original_FFR_RMT26, double? Original_FFR_RMT27, double? Original_FFR_RMT28, double? Original_FFR_RMT29, double? Original_FFR_RMT30, int FFR_ID) {
            // Nullable new values follow one pattern: a present value is unwrapped and stored, and
            // a missing one becomes DBNull.Value. ADO.NET treats a parameter whose Value is a C#
            // null differently from one holding DBNull, and DBNull is what stands for a database
            // NULL. For example, COM_ID = 7 puts 7 in slot 0, while COM_ID = null puts DBNull
            // there.
            if ((COM_ID.HasValue == true)) {
                // Value is read only inside the HasValue branch. A null argument therefore never
                // reaches Nullable.Value, which throws InvalidOperationException on an empty
                // nullable. The int cast only restates the declared type.
                this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(COM_ID.Value));
            }
            else {
                // Both branches write slot 0, and every later block likewise writes all of its
                // slots on each path. So on every call, all 309 parameters get fresh values, and
                // nothing left on the shared command by an earlier call carries into this one.
                this.Adapter.UpdateCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            // Slots 1 to 10 repeat the same pattern for DWG_ID through BAR_ID in declaration
            // order. A new value's slot equals its zero-based position among the new values:
            // BAR_ID, the eleventh argument, lands in slot 10.
            if ((DWG_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((int)(DWG_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ASS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((int)(ASS_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((PCE_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((int)(PCE_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((PRF_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((int)(PRF_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((MAT_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((int)(MAT_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((TRT_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((int)(TRT_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((WS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((int)(WS_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((MEF_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((int)(MEF_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((NES_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((int)(NES_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((BAR_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((int)(BAR_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            // From FFR_PRC_CNT on, some arguments are non-nullable value types, so they are
            // assigned directly with no DBNull branch. A caller cannot send NULL for these columns
            // through this method. FFR_PRC_CNT is the twelfth new value, which gives it slot 11.
            this.Adapter.UpdateCommand.Parameters[11].Value = ((int)(FFR_PRC_CNT));
            // Each byte flag is boxed to object before assignment, and the boxed value keeps its
            // byte runtime type, so the provider receives a byte rather than an int. Slots 12 to
            // 21 hold the ten flags from FFR_COM_MM to FFR_BAR_MM. FFR_EMP_MM, declared much later
            // in the signature, lands separately in slot 92.
            this.Adapter.UpdateCommand.Parameters[12].Value = ((object)(FFR_COM_MM));
            this.Adapter.UpdateCommand.Parameters[13].Value = ((object)(FFR_DWG_MM));
            this.Adapter.UpdateCommand.Parameters[14].Value = ((object)(FFR_ASS_MM));
            this.Adapter.UpdateCommand.Parameters[15].Value = ((object)(FFR_PCE_MM));
            this.Adapter.UpdateCommand.Parameters[16].Value = ((object)(FFR_PRF_MM));
            this.Adapter.UpdateCommand.Parameters[17].Value = ((object)(FFR_MAT_MM));
            this.Adapter.UpdateCommand.Parameters[18].Value = ((object)(FFR_TRT_MM));
            this.Adapter.UpdateCommand.Parameters[19].Value = ((object)(FFR_WS_MM));
            this.Adapter.UpdateCommand.Parameters[20].Value = ((object)(FFR_MEF_MM));
            this.Adapter.UpdateCommand.Parameters[21].Value = ((object)(FFR_BAR_MM));
            // CPY_ID, FFR_DAT and FFR_TIM are plain int arguments, so slots 22 to 24 always
            // receive a number. A caller who passes the default gets 0 stored, never DBNull.
            this.Adapter.UpdateCommand.Parameters[22].Value = ((int)(CPY_ID));
            this.Adapter.UpdateCommand.Parameters[23].Value = ((int)(FFR_DAT));
            this.Adapter.UpdateCommand.Parameters[24].Value = ((int)(FFR_TIM));
            // Strings are reference types, so the test is on the reference itself rather than
            // HasValue. Only null becomes DBNull. Any other string, whatever its length or
            // content, is stored unchanged in slot 25.
            if ((FFR_OPE == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(FFR_OPE));
            }
            // FFR_TYP follows the same string rule in slot 26, closing the block of scalar header
            // values before the first run of doubles begins.
            if ((FFR_TYP == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(FFR_TYP));
            }
            // FFR_RMT1 to FFR_RMT12 fill slots 27 to 38 in order. A value of 0.0 is sent as 0.0
            // and a null argument is sent as DBNull, so zero and null reach the command as
            // different values. For example, FFR_RMT3 = 2.5 puts 2.5 in slot 29.
            if ((FFR_RMT1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((double)(FFR_RMT1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((double)(FFR_RMT2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((double)(FFR_RMT3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((double)(FFR_RMT4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT5.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((double)(FFR_RMT5.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT6.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((double)(FFR_RMT6.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT7.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((double)(FFR_RMT7.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT8.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((double)(FFR_RMT8.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT9.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((double)(FFR_RMT9.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT10.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((double)(FFR_RMT10.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT11.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((double)(FFR_RMT11.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT12.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((double)(FFR_RMT12.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            // Slots 39 to 46 take the eight strings FFR_COM through FFR_CAT, with the same rule
            // that only null maps to DBNull. The block order follows the signature rather than
            // grouping by type, so a column inserted earlier in the signature would shift every
            // slot after it.
            if ((FFR_COM == null)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((string)(FFR_COM));
            }
            if ((FFR_DWG == null)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((string)(FFR_DWG));
            }
            if ((FFR_RP == null)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((string)(FFR_RP));
            }
            if ((FFR_RS == null)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((string)(FFR_RS));
            }
            if ((FFR_PRF == null)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((string)(FFR_PRF));
            }
            if ((FFR_MAT == null)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((string)(FFR_MAT));
            }
            if ((FFR_TRT == null)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((string)(FFR_TRT));
            }
            if ((FFR_CAT == null)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((string)(FFR_CAT));
            }
            // FFR_LEN, FFR_WDT and FFR_THK are double? values in slots 47 to 49. The double cast
            // on Value only restates the type, so the number is passed as given, with no rounding
            // or unit conversion.
            if ((FFR_LEN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((double)(FFR_LEN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((FFR_WDT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((double)(FFR_WDT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((FFR_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((double)(FFR_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            // FFR_CNC and FFR_MEF are strings in slots 50 and 51. They end the string run before
            // the integer block that starts at slot 52.
            if ((FFR_CNC == null)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((string)(FFR_CNC));
            }
            if ((FFR_MEF == null)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((string)(FFR_MEF));
            }
            // Seven int? values, FFR_PER to FFR_CHF, occupy slots 52 to 58. FFR_CHU then breaks
            // the run as a double? in slot 59, so an edit that treats 52 to 60 as one uniform
            // integer block would mistype it.
            if ((FFR_PER.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((int)(FFR_PER.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((FFR_PUN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((int)(FFR_PUN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((FFR_MAR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((int)(FFR_MAR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((FFR_CUT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((int)(FFR_CUT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((FFR_GRU.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((int)(FFR_GRU.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((FFR_PLI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((int)(FFR_PLI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((FFR_CHF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((int)(FFR_CHF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            if ((FFR_CHU.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((double)(FFR_CHU.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            // FFR_NBP and FFR_BON are int? values in slots 60 and 61, while FFR_PDS and FFR_SRF
            // right after are double? values in slots 62 and 63. The cast in each branch has to
            // match the declared type, or the code does not compile.
            if ((FFR_NBP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((int)(FFR_NBP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((FFR_BON.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((int)(FFR_BON.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((FFR_PDS.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((double)(FFR_PDS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            if ((FFR_SRF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((double)(FFR_SRF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            // The four strings FFR_GRP, FFR_DES, FFR_CBR and FFR_SBR take slots 64 to 67, each
            // becoming DBNull only when the reference is null.
            if ((FFR_GRP == null)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((string)(FFR_GRP));
            }
            if ((FFR_DES == null)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((string)(FFR_DES));
            }
            if ((FFR_CBR == null)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((string)(FFR_CBR));
            }
            if ((FFR_SBR == null)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((string)(FFR_SBR));
            }
            // FFR_DATD and FFR_TIMD are nullable ints in slots 68 and 69. In contrast, FFR_DAT and
            // FFR_TIM in slots 23 and 24 are non-nullable and can never be sent as NULL.
            if ((FFR_DATD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((int)(FFR_DATD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((FFR_TIMD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((int)(FFR_TIMD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            // Slots 70 to 76 alternate types: FFR_NP0 and FFR_HGT are double?, FFR_QI and FFR_NP
            // are int?, FFR_NT is a string, FFR_CUST is double?, and FFR_NEST is a string. Each
            // block picks its null test from the declared type: HasValue for nullable structs and
            // a reference comparison for strings.
            if ((FFR_NP0.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((double)(FFR_NP0.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((FFR_HGT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((double)(FFR_HGT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            if ((FFR_QI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((int)(FFR_QI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((FFR_NP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((int)(FFR_NP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            // FFR_NT in slot 74 and FFR_NEST in slot 76 are the only strings between slots 68 and
            // 84. Each sends its string unchanged unless the reference is null.
            if ((FFR_NT == null)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((string)(FFR_NT));
            }
            if ((FFR_CUST.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((double)(FFR_CUST.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((FFR_NEST == null)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((string)(FFR_NEST));
            }
            // FFR_RMT13 to FFR_RMT20 resume the RMT series in slots 77 to 84. The series is split
            // in the signature, so RMT13 sits at slot 77, not at slot 39 where a straight
            // continuation of RMT12 in slot 38 would put it.
            if ((FFR_RMT13.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((double)(FFR_RMT13.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT14.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((double)(FFR_RMT14.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT15.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((double)(FFR_RMT15.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT16.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((double)(FFR_RMT16.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT17.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((double)(FFR_RMT17.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT18.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((double)(FFR_RMT18.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT19.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((double)(FFR_RMT19.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT20.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((double)(FFR_RMT20.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            // FFR_CL and FFR_FO are strings in slots 85 and 86. FFR_TYPE_G (int?) and FFR_TOT_MAN
            // (double?) follow in slots 87 and 88.
            if ((FFR_CL == null)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((string)(FFR_CL));
            }
            if ((FFR_FO == null)) {
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((string)(FFR_FO));
            }
            if ((FFR_TYPE_G.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((int)(FFR_TYPE_G.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            if ((FFR_TOT_MAN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[88].Value = ((double)(FFR_TOT_MAN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            // DATC and DATM are non-nullable DateTime arguments, so slots 89 and 90 always hold a
            // date. A caller who leaves either at default(DateTime) sends DateTime.MinValue rather
            // than NULL.
            this.Adapter.UpdateCommand.Parameters[89].Value = ((System.DateTime)(DATC));
            this.Adapter.UpdateCommand.Parameters[90].Value = ((System.DateTime)(DATM));
            // USR_IDM in slot 91 is nullable even though the two dates before it are not. The
            // command can therefore receive concrete dates together with a DBNull user id.
            if ((USR_IDM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((int)(USR_IDM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            // FFR_EMP_MM is the eleventh byte flag but sits apart from the other ten. It goes in
            // slot 92, between USR_IDM and EMP_ID, matching its position in the signature, and is
            // boxed as a byte like the rest.
            this.Adapter.UpdateCommand.Parameters[92].Value = ((object)(FFR_EMP_MM));
            // EMP_ID and TBH_ID are nullable ints in slots 93 and 94, and FFR_ECR is a double? in
            // slot 95. Each becomes DBNull when absent.
            if ((EMP_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((int)(EMP_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            if ((TBH_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((int)(TBH_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((FFR_ECR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((double)(FFR_ECR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            // FFR_PL is the only byte? among the new values. A present value is cast to byte, so
            // the object stored in slot 96 has byte as its runtime type, and a null argument
            // stores DBNull.
            if ((FFR_PL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((byte)(FFR_PL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            // FFR_CNW is an int? in slot 97, the last slot before the final RMT run.
            if ((FFR_CNW.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((int)(FFR_CNW.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            // FFR_RMT21 to FFR_RMT30 fill slots 98 to 107, the last new-value slots. Slot 107
            // therefore closes the block of 108 current-value parameters, and slot 108 begins the
            // originals.
            if ((FFR_RMT21.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[98].Value = ((double)(FFR_RMT21.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT22.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((double)(FFR_RMT22.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT23.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[100].Value = ((double)(FFR_RMT23.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT24.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((double)(FFR_RMT24.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT25.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[102].Value = ((double)(FFR_RMT25.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT26.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((double)(FFR_RMT26.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT27.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((double)(FFR_RMT27.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT28.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((double)(FFR_RMT28.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT29.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((double)(FFR_RMT29.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT30.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((double)(FFR_RMT30.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            // Original_FFR_ID is a plain int written alone to slot 108, with no null indicator, so
            // it always carries a value. It is a separate argument from FFR_ID, which is written
            // last at slot 308. The method copies each into its own slot and never compares them.
            this.Adapter.UpdateCommand.Parameters[108].Value = ((int)(Original_FFR_ID));
            // Nullable originals use two consecutive slots: an indicator, then the value. A
            // present original writes 0 to the indicator and the value to the next slot; for
            // example, Original_COM_ID = 42 gives slot 109 = 0 and slot 110 = 42. The pair passes
            // the command both whether the original was null and what it was.
            if ((Original_COM_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[110].Value = ((int)(Original_COM_ID.Value));
            }
            else {
                // A null original writes 1 to the indicator and DBNull to the value slot, so
                // Original_COM_ID = null gives 109 = 1 and 110 = DBNull. The indicator is a boxed
                // int, not a bool, and uses 0 for present and 1 for null. That is the reverse of
                // HasValue, so editing it as a copy of HasValue would invert what the command
                // receives.
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            // Each further nullable ID original moves on by two slots. Original_DWG_ID uses 111
            // and 112, and the n-th ID original uses 109 + 2(n−1) and the slot after it. For
            // Original_BAR_ID, n = 11 gives 109 + 20 = 129, with its value in 130.
            if ((Original_DWG_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[112].Value = ((int)(Original_DWG_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((Original_ASS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[114].Value = ((int)(Original_ASS_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            if ((Original_PCE_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[116].Value = ((int)(Original_PCE_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            if ((Original_PRF_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[118].Value = ((int)(Original_PRF_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            if ((Original_MAT_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[120].Value = ((int)(Original_MAT_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            if ((Original_TRT_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[122].Value = ((int)(Original_TRT_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            if ((Original_WS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[124].Value = ((int)(Original_WS_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            if ((Original_MEF_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[126].Value = ((int)(Original_MEF_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            if ((Original_NES_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[128].Value = ((int)(Original_NES_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            if ((Original_BAR_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[130].Value = ((int)(Original_BAR_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            // Non-nullable originals take a single slot with no indicator, because their argument
            // types cannot hold null. Original_FFR_PRC_CNT lands in 131, right after the last ID
            // pair, which breaks the two-slot stride.
            this.Adapter.UpdateCommand.Parameters[131].Value = ((int)(Original_FFR_PRC_CNT));
            // The ten original byte flags fill slots 132 to 141, one each. They are boxed as bytes
            // exactly like their new counterparts in slots 12 to 21.
            this.Adapter.UpdateCommand.Parameters[132].Value = ((object)(Original_FFR_COM_MM));
            this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(Original_FFR_DWG_MM));
            this.Adapter.UpdateCommand.Parameters[134].Value = ((object)(Original_FFR_ASS_MM));
            this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(Original_FFR_PCE_MM));
            this.Adapter.UpdateCommand.Parameters[136].Value = ((object)(Original_FFR_PRF_MM));
            this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(Original_FFR_MAT_MM));
            this.Adapter.UpdateCommand.Parameters[138].Value = ((object)(Original_FFR_TRT_MM));
            this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(Original_FFR_WS_MM));
            this.Adapter.UpdateCommand.Parameters[140].Value = ((object)(Original_FFR_MEF_MM));
            this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(Original_FFR_BAR_MM));
            // Original_CPY_ID, Original_FFR_DAT and Original_FFR_TIM take single slots 142 to 144.
            // Like their new counterparts, they always carry a number.
            this.Adapter.UpdateCommand.Parameters[142].Value = ((int)(Original_CPY_ID));
            this.Adapter.UpdateCommand.Parameters[143].Value = ((int)(Original_FFR_DAT));
            this.Adapter.UpdateCommand.Parameters[144].Value = ((int)(Original_FFR_TIM));
            // String originals test the reference for null instead of using HasValue, so the null
            // branch comes first, but the encoding is the same. Null gives indicator 1 and DBNull,
            // and any other string gives 0 and the string itself. Original_FFR_OPE uses slots 145
            // and 146, and Original_FFR_TYP uses 147 and 148.
            if ((Original_FFR_OPE == null)) {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[146].Value = ((string)(Original_FFR_OPE));
            }
            if ((Original_FFR_TYP == null)) {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[148].Value = ((string)(Original_FFR_TYP));
            }
            // Originals RMT1 to RMT12 each take a pair, from 149/150 through 171/172. The value
            // slot for RMT i is 150 + 2(i−1): for RMT12 that is 150 + 22 = 172, with its indicator
            // in 171.
            if ((Original_FFR_RMT1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[150].Value = ((double)(Original_FFR_RMT1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[152].Value = ((double)(Original_FFR_RMT2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[154].Value = ((double)(Original_FFR_RMT3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[156].Value = ((double)(Original_FFR_RMT4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT5.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[158].Value = ((double)(Original_FFR_RMT5.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[158].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT6.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[160].Value = ((double)(Original_FFR_RMT6.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT7.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[162].Value = ((double)(Original_FFR_RMT7.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[162].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT8.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[164].Value = ((double)(Original_FFR_RMT8.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT9.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[166].Value = ((double)(Original_FFR_RMT9.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[166].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT10.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[168].Value = ((double)(Original_FFR_RMT10.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT11.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[170].Value = ((double)(Original_FFR_RMT11.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[170].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT12.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[172].Value = ((double)(Original_FFR_RMT12.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[172].Value = global::System.DBNull.Value;
            }
            // The eight string originals, Original_FFR_COM through Original_FFR_CAT, use pairs
            // 173/174 through 187/188. For each pair, the indicator is 1 only when the reference
            // is null.
            if ((Original_FFR_COM == null)) {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[174].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[174].Value = ((string)(Original_FFR_COM));
            }
            if ((Original_FFR_DWG == null)) {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[176].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[176].Value = ((string)(Original_FFR_DWG));
            }
            if ((Original_FFR_RP == null)) {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[178].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[178].Value = ((string)(Original_FFR_RP));
            }
            if ((Original_FFR_RS == null)) {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[180].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[180].Value = ((string)(Original_FFR_RS));
            }
            if ((Original_FFR_PRF == null)) {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[182].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[182].Value = ((string)(Original_FFR_PRF));
            }
            if ((Original_FFR_MAT == null)) {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[184].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[184].Value = ((string)(Original_FFR_MAT));
            }
            if ((Original_FFR_TRT == null)) {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[186].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[186].Value = ((string)(Original_FFR_TRT));
            }
            if ((Original_FFR_CAT == null)) {
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[188].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[188].Value = ((string)(Original_FFR_CAT));
            }
            // The Original_FFR_LEN, Original_FFR_WDT and Original_FFR_THK double? pairs occupy
            // slots 189 to 194. The Original_FFR_CNC and Original_FFR_MEF string pairs follow in
            // 195 to 198.
            if ((Original_FFR_LEN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[190].Value = ((double)(Original_FFR_LEN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[190].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_WDT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[192].Value = ((double)(Original_FFR_WDT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[192].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[194].Value = ((double)(Original_FFR_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[194].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CNC == null)) {
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[196].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[196].Value = ((string)(Original_FFR_CNC));
            }
            if ((Original_FFR_MEF == null)) {
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[198].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[198].Value = ((string)(Original_FFR_MEF));
            }
            // Originals Original_FFR_PER to Original_FFR_CHF are int? pairs in slots 199 to 212.
            // Original_FFR_CHU follows as a double? pair in 213 and 214, the same type break seen
            // among the new values at slot 59.
            if ((Original_FFR_PER.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[200].Value = ((int)(Original_FFR_PER.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[200].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_PUN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[202].Value = ((int)(Original_FFR_PUN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[202].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_MAR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[204].Value = ((int)(Original_FFR_MAR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[204].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CUT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[206].Value = ((int)(Original_FFR_CUT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[206].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_GRU.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[208].Value = ((int)(Original_FFR_GRU.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[208].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_PLI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[210].Value = ((int)(Original_FFR_PLI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[210].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CHF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[212].Value = ((int)(Original_FFR_CHF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[212].Value = global::System.DBNull.Value;
            }
            // From Original_FFR_CHU through Original_FFR_SRF, the pair types alternate between
            // double? and int?: CHU, PDS and SRF are doubles, while NBP and BON are ints. Together
            // they fill slots 213 to 222.
            if ((Original_FFR_CHU.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[214].Value = ((double)(Original_FFR_CHU.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[214].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NBP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[216].Value = ((int)(Original_FFR_NBP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[216].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_BON.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[218].Value = ((int)(Original_FFR_BON.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[218].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_PDS.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[220].Value = ((double)(Original_FFR_PDS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[220].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_SRF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[222].Value = ((double)(Original_FFR_SRF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[222].Value = global::System.DBNull.Value;
            }
            // The string originals GRP, DES, CBR and SBR take pairs 223/224 through 229/230.
            if ((Original_FFR_GRP == null)) {
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[224].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[224].Value = ((string)(Original_FFR_GRP));
            }
            if ((Original_FFR_DES == null)) {
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[226].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[226].Value = ((string)(Original_FFR_DES));
            }
            if ((Original_FFR_CBR == null)) {
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[228].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[228].Value = ((string)(Original_FFR_CBR));
            }
            if ((Original_FFR_SBR == null)) {
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[230].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[230].Value = ((string)(Original_FFR_SBR));
            }
            // Original_FFR_DATD and Original_FFR_TIMD are nullable and therefore get pairs, in
            // slots 231 to 234. Original_FFR_DAT and Original_FFR_TIM, by contrast, were
            // non-nullable and had single slots.
            if ((Original_FFR_DATD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[232].Value = ((int)(Original_FFR_DATD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[232].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_TIMD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[234].Value = ((int)(Original_FFR_TIMD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[234].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NP0.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[236].Value = ((double)(Original_FFR_NP0.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[236].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_HGT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[238].Value = ((double)(Original_FFR_HGT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[238].Value = global::System.DBNull.Value;
            }
            // The Original_FFR_QI and Original_FFR_NP int? pairs sit in slots 239 to 242, after
            // the NP0 and HGT double? pairs in 235 to 238.
            if ((Original_FFR_QI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[239].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[240].Value = ((int)(Original_FFR_QI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[239].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[240].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[241].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[242].Value = ((int)(Original_FFR_NP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[241].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[242].Value = global::System.DBNull.Value;
            }
            // Original_FFR_NT (243/244) and Original_FFR_NEST (247/248) are string pairs on either
            // side of the Original_FFR_CUST double? pair at 245/246.
            if ((Original_FFR_NT == null)) {
                this.Adapter.UpdateCommand.Parameters[243].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[244].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[243].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[244].Value = ((string)(Original_FFR_NT));
            }
            if ((Original_FFR_CUST.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[245].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[246].Value = ((double)(Original_FFR_CUST.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[245].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[246].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NEST == null)) {
                this.Adapter.UpdateCommand.Parameters[247].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[248].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[247].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[248].Value = ((string)(Original_FFR_NEST));
            }
            // Originals RMT13 to RMT20 take pairs 249/250 through 263/264, continuing the split
            // RMT series with the same 0-or-1 indicator rule.
            if ((Original_FFR_RMT13.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[249].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[250].Value = ((double)(Original_FFR_RMT13.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[249].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[250].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT14.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[251].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[252].Value = ((double)(Original_FFR_RMT14.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[251].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[252].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT15.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[253].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[254].Value = ((double)(Original_FFR_RMT15.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[253].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[254].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT16.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[255].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[256].Value = ((double)(Original_FFR_RMT16.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[255].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[256].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT17.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[257].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[258].Value = ((double)(Original_FFR_RMT17.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[257].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[258].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT18.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[259].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[260].Value = ((double)(Original_FFR_RMT18.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[259].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[260].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT19.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[261].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[262].Value = ((double)(Original_FFR_RMT19.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[261].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[262].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT20.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[263].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[264].Value = ((double)(Original_FFR_RMT20.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[263].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[264].Value = global::System.DBNull.Value;
            }
            // The Original_FFR_CL and Original_FFR_FO string pairs, then the Original_FFR_TYPE_G
            // int? and Original_FFR_TOT_MAN double? pairs, fill slots 265 to 272.
            if ((Original_FFR_CL == null)) {
                this.Adapter.UpdateCommand.Parameters[265].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[266].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[265].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[266].Value = ((string)(Original_FFR_CL));
            }
            if ((Original_FFR_FO == null)) {
                this.Adapter.UpdateCommand.Parameters[267].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[268].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[267].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[268].Value = ((string)(Original_FFR_FO));
            }
            if ((Original_FFR_TYPE_G.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[269].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[270].Value = ((int)(Original_FFR_TYPE_G.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[269].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[270].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_TOT_MAN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[271].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[272].Value = ((double)(Original_FFR_TOT_MAN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[271].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[272].Value = global::System.DBNull.Value;
            }
            // Original_DATC and Original_DATM are non-nullable, so they take single slots 273 and
            // 274 with no indicator. This method has no way to pass a null original date.
            this.Adapter.UpdateCommand.Parameters[273].Value = ((System.DateTime)(Original_DATC));
            this.Adapter.UpdateCommand.Parameters[274].Value = ((System.DateTime)(Original_DATM));
            // Original_USR_IDM returns to the pair layout, using slot 275 for its indicator and
            // 276 for its value.
            if ((Original_USR_IDM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[275].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[276].Value = ((int)(Original_USR_IDM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[275].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[276].Value = global::System.DBNull.Value;
            }
            // Original_FFR_EMP_MM, a plain byte, takes only slot 277. Because of that single slot,
            // Original_EMP_ID's pair starts at the even slot 278, while most earlier pairs such as
            // 109/110 start at an odd slot.
            this.Adapter.UpdateCommand.Parameters[277].Value = ((object)(Original_FFR_EMP_MM));
            // Original_EMP_ID uses slots 278 and 279 and Original_TBH_ID uses 280 and 281, both
            // int? pairs with the usual 0-for-present indicator.
            if ((Original_EMP_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[278].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[279].Value = ((int)(Original_EMP_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[278].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[279].Value = global::System.DBNull.Value;
            }
            if ((Original_TBH_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[280].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[281].Value = ((int)(Original_TBH_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[280].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[281].Value = global::System.DBNull.Value;
            }
            // Original_FFR_ECR is a double? pair in slots 282 and 283.
            if ((Original_FFR_ECR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[282].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[283].Value = ((double)(Original_FFR_ECR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[282].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[283].Value = global::System.DBNull.Value;
            }
            // Original_FFR_PL keeps its indicator in 284 and its byte value in 285. The value is
            // cast to byte, so the stored object keeps a byte runtime type, as slot 96 does for
            // the new value.
            if ((Original_FFR_PL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[284].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[285].Value = ((byte)(Original_FFR_PL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[284].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[285].Value = global::System.DBNull.Value;
            }
            // Original_FFR_CNW is an int? pair in slots 286 and 287.
            if ((Original_FFR_CNW.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[286].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[287].Value = ((int)(Original_FFR_CNW.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[286].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[287].Value = global::System.DBNull.Value;
            }
            // Originals RMT21 to RMT30 fill the final pairs, from 288/289 through 306/307. For RMT
            // i, the value slot is 289 + 2(i−21): for RMT30 that is 289 + 18 = 307.
            if ((Original_FFR_RMT21.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[288].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[289].Value = ((double)(Original_FFR_RMT21.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[288].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[289].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT22.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[290].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[291].Value = ((double)(Original_FFR_RMT22.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[290].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[291].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT23.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[292].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[293].Value = ((double)(Original_FFR_RMT23.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[292].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[293].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT24.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[294].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[295].Value = ((double)(Original_FFR_RMT24.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[294].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[295].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT25.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[296].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[297].Value = ((double)(Original_FFR_RMT25.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[296].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[297].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT26.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[298].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[299].Value = ((double)(Original_FFR_RMT26.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[298].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[299].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT27.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[300].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[301].Value = ((double)(Original_FFR_RMT27.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[300].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[301].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT28.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[302].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[303].Value = ((double)(Original_FFR_RMT28.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[302].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[303].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT29.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[304].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[305].Value = ((double)(Original_FFR_RMT29.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[304].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[305].Value = global::System.DBNull.Value;
            }
            // Original_FFR_RMT30 writes the last original-value pair. After this block, only slot
            // 308 is left to assign.
            if ((Original_FFR_RMT30.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[306].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[307].Value = ((double)(Original_FFR_RMT30.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[306].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[307].Value = global::System.DBNull.Value;
            }
            // FFR_ID is the last argument and goes to slot 308, the final parameter. It is a
            // non-nullable int, so it always carries a value and never sends DBNull.
            this.Adapter.UpdateCommand.Parameters[308].Value = ((int)(FFR_ID));
            // The state is saved before anything is opened. This lets the finally block tell a
            // connection this method opened apart from one the caller had already opened.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            // ConnectionState is a flags enum, so the test masks with Open instead of comparing
            // for equality. A connection reporting Open | Executing still counts as open and is
            // not opened again.
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // Open is called outside the try block, so if it throws, the finally block is
                // never reached and no Close is attempted. The exception goes straight to the
                // caller.
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // ExecuteNonQuery runs the command once with all 309 parameter values set above
                // and returns the provider's affected-row count. If the command text is an UPDATE
                // statement, that count is the number of rows changed, so 0 means no row met the
                // command's conditions.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                // The connection is closed only when it was exactly Closed on entry, so a
                // connection the caller opened stays open for the caller's later work. Because
                // this runs in finally, the close still happens when ExecuteNonQuery throws, and
                // the exception then continues to the caller.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            // The count from ExecuteNonQuery is returned unchanged. The method does not treat 0 as
            // an error or throw on it, so deciding what an unmatched update means is left to the
            // caller.
            return returnValue;
        }
    }
}
