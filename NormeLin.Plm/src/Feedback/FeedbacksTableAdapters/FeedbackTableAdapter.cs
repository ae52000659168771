/*
 * Runs a delete against the database for one Feedback record, passing a full set of that record's
 * original column values. FeedbackTableAdapter.Delete takes 109 typed arguments and writes them
 * into the 200 positional parameters of the adapter's DeleteCommand. Each nullable argument fills
 * a pair of slots: a flag set to 1 when the original is missing and 0 when it is present, followed
 * by the value or DBNull. The 18 non-nullable arguments fill one slot each. After loading the
 * parameters, the method opens the command's connection if needed, runs the command once, closes
 * the connection only if it started closed, and returns the count the command reports.
 */
namespace NormeLin.Plm.Feedback.FeedbacksTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class FeedbackTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Default Delete method for designer data binding, as marked by
        /// DataObjectMethodType.Delete with true. It needs a DeleteCommand with at least 200
        /// parameters in exactly the order used below, because every slot is addressed by position
        /// and not by name: a missing index throws, and a reordered command silently receives
        /// values in the wrong columns. Every slot from 0 to 199 is overwritten on each call, so
        /// nothing left over from an earlier call reaches the database. The result is whatever
        /// ExecuteNonQuery returns. Arguments must be passed in signature order; swapping two with
        /// the same type still compiles but sends each value to the other's slot.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_FFR_ID, global::System.Nullable<int> Original_COM_ID, global::System.Nullable<int> Original_DWG_ID, global::System.Nullable<int> Original_ASS_ID, global::System.Nullable<int> Original_PCE_ID, global::System.Nullable<int> Original_PRF_ID, global::System.Nullable<int> Original_MAT_ID, global::System.Nullable<int> Original_TRT_ID, global::System.Nullable<int> Original_WS_ID, global::System.Nullable<int> Original_MEF_ID, global::System.Nullable<int> Original_NES_ID, global::System.Nullable<int> Original_BAR_ID, int Original_FFR_PRC_CNT, byte Original_FFR_COM_MM, byte Original_FFR_DWG_MM, byte Original_FFR_ASS_MM, byte Original_FFR_PCE_MM, byte Original_FFR_PRF_MM, byte Original_FFR_MAT_MM, byte Original_FFR_TRT_MM, byte Original_FFR_WS_MM, byte Original_FFR_MEF_MM, byte Original_FFR_BAR_MM, int Original_CPY_ID, int Original_FFR_DAT, int Original_FFR_TIM, string Original_FFR_OPE, string Original_FFR_TYP, global::System.Nullable<double> Original_FFR_RMT1, global::System.Nullable<double> Original_FFR_RMT2, global::System.Nullable<double> Original_FFR_RMT3, global::System.Nullable<double> Original_FFR_RMT4, global::System.Nullable<double> Original_FFR_RMT5, global::System.Nullable<double> Original_FFR_RMT6, global::System.Nullable<double> Original_FFR_RMT7, global::System.Nullable<double> Original_FFR_RMT8, global::System.Nullable<double> Original_FFR_RMT9, global::System.Nullable<double> Original_FFR_RMT10, global::System.Nullable<double> Original_FFR_RMT11, global::System.Nullable<double> Original_FFR_RMT12, string Original_FFR_COM, string Original_FFR_DWG, string Original_FFR_RP, string Original_FFR_RS, string Original_FFR_PRF, string Original_FFR_MAT, string Original_FFR_TRT, string Original_FFR_CAT, global::System.Nullable<double> Original_FFR_LEN, global::System.Nullable<double> Original_FFR_WDT, global::System.Nullable<double> Original_FFR_THK, string Original_FFR_CNC, string Original_FFR_MEF, global::System.Nullable<int> Original_FFR_PER, global::System.Nullable<int> Original_FFR_PUN, global::System.Nullable<int> Original_FFR_MAR, global::System.Nullable<int> Original_FFR_CUT, global::System.Nullable<int> Original_FFR_GRU, global::System.Nullable<int> Original_FFR_PLI, global::System.Nullable<int> Original_FFR_CHF, global::System.Nullable<double> Original_FFR_CHU, global::System.Nullable<int> Original_FFR_NBP, global::System.Nullable<int> Original_FFR_BON, global::System.Nullable<double> Original_FFR_PDS, global::System.Nullable<double> Original_FFR_SRF, string Original_FFR_GRP, string Original_FFR_DES, string Original_FFR_CBR, string Original_FFR_SBR, global::System.Nullable<int> Original_FFR_DATD, global::System.Nullable<int> Original_FFR_TIMD, global::System.Nullable<double> Original_FFR_NP0, global::System.Nullable<double> Original_FFR_HGT, global::System.Nullable<int> Original_FFR_QI, global::System.Nullable<int> Original_FFR_NP, string Original_FFR_NT, global::System.Nullable<double> Original_FFR_CUST, string Original_FFR_NEST, global::System.Nullable<double> Original_FFR_RMT13, global::System.Nullable<double> Original_FFR_RMT14, global::System.Nullable<double> Original_FFR_RMT15, global::System.Nullable<double> Original_FFR_RMT16, global::System.Nullable<double> Original_FFR_RMT17, global::System.Nullable<double> Original_FFR_RMT18, global::System.Nullable<double> Original_FFR_RMT19, global::System.Nullable<double> Original_FFR_RMT20, string Original_FFR_CL, string Original_FFR_FO, global::System.Nullable<int> Original_FFR_TYPE_G, global::System.Nullable<double> Original_FFR_TOT_MAN, System.DateTime Original_DATC, System.DateTime Original_DATM, global::System.Nullable<int> Original_USR_IDM, byte Original_FFR_EMP_MM, global::System.Nullable<int> Original_EMP_ID, global::System.Nullable<int> Original_TBH_ID, global::System.Nullable<double> Original_FFR_ECR, global::System.Nullable<byte> Original_FFR_PL, global::System.Nullable<int> Original_FFR_CNW, global::System.Nullable<double> Original_FFR_RMT21, global::System.Nullable<double> Original_FFR_RMT22, global::System.Nullable<double> Original_FFR_RMT23, global::System.Nullable<double> Original_FFR_RMT24, global::System.Nullable<double> Original_FFR_RMT25, global::System.Nullable<double> Original_FFR_RMT26, global::System.Nullable<double> Original_FFR_RMT27, global::System.Nullable<double> Original_FFR_RMT28, global::System.Nullable<double> Original_FFR_RMT29, global::System.Nullable<double> Original_FFR_RMT30) {
            // The key argument is a non-nullable int, so it takes a single slot with no flag. Slot
            // 0 is the only slot before the first flag/value pair, which is why the pairs below
            // start at index 1.
            this.Adapter.DeleteCommand.Parameters[0].Value = ((int)(Original_FFR_ID));
            // First of 91 flag/value pairs. A present value sets the flag to 0 and puts the
            // unwrapped int in the next slot. A missing one sets the flag to 1 and puts DBNull in
            // the value slot. Example: Original_COM_ID = 42 gives Parameters[1] = 0 and
            // Parameters[2] = 42, while Original_COM_ID = null gives Parameters[1] = 1 and
            // Parameters[2] = DBNull.Value.
            if ((Original_COM_ID.HasValue == true)) {
                // The flag is a boxed int, 0 here and 1 in the else branch. Parameter Value is
                // typed object, so boxing makes no difference to what is stored.
                this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[2].Value = ((int)(Original_COM_ID.Value));
            }
            else {
                // DBNull.Value is the ADO.NET marker for a database NULL, which a plain C# null
                // does not express in a parameter Value. The flag and the DBNull are always
                // written together, so the pair never holds a flag of 1 beside a real value.
                this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            // The eleven nullable id arguments (COM, DWG, ASS, PCE, PRF, MAT, TRT, WS, MEF, NES,
            // BAR) take consecutive pairs. The k-th id uses flag slot 2k-1 and value slot 2k, so
            // DWG_ID, the second, lands on 3 and 4.
            if ((Original_DWG_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[3].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[4].Value = ((int)(Original_DWG_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[3].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            // ASS_ID is the third id, so 2·3-1 = 5 and 2·3 = 6.
            if ((Original_ASS_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[5].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[6].Value = ((int)(Original_ASS_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[5].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((Original_PCE_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[7].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[8].Value = ((int)(Original_PCE_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[7].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            // PRF_ID is the fifth id, giving slots 9 and 10. Its string counterpart,
            // Original_FFR_PRF, is a separate argument that fills slots 73 and 74 further down.
            if ((Original_PRF_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[9].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[10].Value = ((int)(Original_PRF_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[9].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((Original_MAT_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[11].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[12].Value = ((int)(Original_MAT_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[11].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((Original_TRT_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[13].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[14].Value = ((int)(Original_TRT_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[13].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((Original_WS_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[16].Value = ((int)(Original_WS_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            // MEF_ID is the ninth id, giving slots 17 and 18. It is a different argument from the
            // string Original_FFR_MEF, which fills slots 89 and 90.
            if ((Original_MEF_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[18].Value = ((int)(Original_MEF_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            // NES_ID is the tenth id (slots 19 and 20). It has no matching MM byte in the run that
            // follows, so that run holds ten bytes for eleven ids.
            if ((Original_NES_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[19].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[20].Value = ((int)(Original_NES_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[19].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            // BAR_ID is the eleventh and last id, giving 2·11-1 = 21 and 22. The single-slot run
            // starts right after it at 23.
            if ((Original_BAR_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[21].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[22].Value = ((int)(Original_BAR_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[21].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            // Slots 23 to 36 form a run of fourteen single slots with no flags. These arguments
            // are non-nullable value types, so a null cannot reach them and the caller must always
            // supply a real value. For example, Original_FFR_PRC_CNT = 5 is stored unchanged as
            // Parameters[23] = 5.
            this.Adapter.DeleteCommand.Parameters[23].Value = ((int)(Original_FFR_PRC_CNT));
            // The ten MM bytes take slots 24 to 33 in the order COM, DWG, ASS, PCE, PRF, MAT, TRT,
            // WS, MEF, BAR, with NES skipped. The object cast boxes the byte, so the parameter
            // holds a byte and not an int. The EMP MM byte is not in this run; it sits alone at
            // slot 169.
            this.Adapter.DeleteCommand.Parameters[24].Value = ((object)(Original_FFR_COM_MM));
            this.Adapter.DeleteCommand.Parameters[25].Value = ((object)(Original_FFR_DWG_MM));
            this.Adapter.DeleteCommand.Parameters[26].Value = ((object)(Original_FFR_ASS_MM));
            this.Adapter.DeleteCommand.Parameters[27].Value = ((object)(Original_FFR_PCE_MM));
            this.Adapter.DeleteCommand.Parameters[28].Value = ((object)(Original_FFR_PRF_MM));
            this.Adapter.DeleteCommand.Parameters[29].Value = ((object)(Original_FFR_MAT_MM));
            this.Adapter.DeleteCommand.Parameters[30].Value = ((object)(Original_FFR_TRT_MM));
            this.Adapter.DeleteCommand.Parameters[31].Value = ((object)(Original_FFR_WS_MM));
            this.Adapter.DeleteCommand.Parameters[32].Value = ((object)(Original_FFR_MEF_MM));
            // BAR is the tenth MM byte and ends the byte run at slot 33, so CPY_ID follows at 34.
            this.Adapter.DeleteCommand.Parameters[33].Value = ((object)(Original_FFR_BAR_MM));
            // Company id, a non-nullable int in a single slot (34).
            this.Adapter.DeleteCommand.Parameters[34].Value = ((int)(Original_CPY_ID));
            // FFR_DAT and FFR_TIM are plain ints in slots 35 and 36, with no null pair. Their
            // nullable relatives FFR_DATD and FFR_TIMD are passed later as pairs at 123 to 126.
            this.Adapter.DeleteCommand.Parameters[35].Value = ((int)(Original_FFR_DAT));
            this.Adapter.DeleteCommand.Parameters[36].Value = ((int)(Original_FFR_TIM));
            // Strings are reference types, so the test is == null rather than HasValue. The
            // branches are written in the opposite order to the nullable blocks, but the mapping
            // is the same: null gives flag 1 and DBNull, anything else gives flag 0 and the
            // string. OPE takes slots 37 and 38.
            if ((Original_FFR_OPE == null)) {
                this.Adapter.DeleteCommand.Parameters[37].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[37].Value = ((object)(0));
                // The string cast performs no conversion; the same reference is stored in the
                // parameter.
                this.Adapter.DeleteCommand.Parameters[38].Value = ((string)(Original_FFR_OPE));
            }
            // FFR_TYP, a string, takes slots 39 and 40. It is a different argument from the
            // nullable int FFR_TYPE_G at 161 and 162.
            if ((Original_FFR_TYP == null)) {
                this.Adapter.DeleteCommand.Parameters[39].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[39].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[40].Value = ((string)(Original_FFR_TYP));
            }
            // RMT1 to RMT12 are nullable doubles in consecutive pairs. RMTn, for n from 1 to 12,
            // uses flag slot 39+2n and value slot 40+2n, so RMT1 gets 41 and 42 and RMT12 gets 63
            // and 64. The numbering jumps after RMT12 because other columns come between these
            // blocks.
            if ((Original_FFR_RMT1.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[41].Value = ((object)(0));
                // Value unwraps the double, and assigning it to the object-typed parameter boxes
                // it again as a double.
                this.Adapter.DeleteCommand.Parameters[42].Value = ((double)(Original_FFR_RMT1.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[41].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT2.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[43].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[44].Value = ((double)(Original_FFR_RMT2.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[43].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT3.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[45].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[46].Value = ((double)(Original_FFR_RMT3.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[45].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT4.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[47].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[48].Value = ((double)(Original_FFR_RMT4.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[47].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            // RMT5 is at n = 5, so 39+10 = 49 and 40+10 = 50, matching the indexes used here.
            if ((Original_FFR_RMT5.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[49].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[50].Value = ((double)(Original_FFR_RMT5.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[49].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT6.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[51].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[52].Value = ((double)(Original_FFR_RMT6.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[51].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT7.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[53].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[54].Value = ((double)(Original_FFR_RMT7.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[53].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT8.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[55].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[56].Value = ((double)(Original_FFR_RMT8.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[55].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT9.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[57].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[58].Value = ((double)(Original_FFR_RMT9.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[57].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT10.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[59].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[60].Value = ((double)(Original_FFR_RMT10.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[59].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT11.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[61].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[62].Value = ((double)(Original_FFR_RMT11.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[61].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            // RMT12 closes the first RMT block at slots 63 and 64. The string pairs begin at 65.
            if ((Original_FFR_RMT12.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[63].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[64].Value = ((double)(Original_FFR_RMT12.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[63].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            // Eight string columns (COM, DWG, RP, RS, PRF, MAT, TRT, CAT) follow in pairs from 65
            // to 80. These string arguments are separate from the nullable int ids of the same
            // names that were placed at the start.
            if ((Original_FFR_COM == null)) {
                this.Adapter.DeleteCommand.Parameters[65].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[65].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[66].Value = ((string)(Original_FFR_COM));
            }
            if ((Original_FFR_DWG == null)) {
                this.Adapter.DeleteCommand.Parameters[67].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[67].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[68].Value = ((string)(Original_FFR_DWG));
            }
            if ((Original_FFR_RP == null)) {
                this.Adapter.DeleteCommand.Parameters[69].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[69].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[70].Value = ((string)(Original_FFR_RP));
            }
            if ((Original_FFR_RS == null)) {
                this.Adapter.DeleteCommand.Parameters[71].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[71].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[72].Value = ((string)(Original_FFR_RS));
            }
            if ((Original_FFR_PRF == null)) {
                this.Adapter.DeleteCommand.Parameters[73].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[73].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[74].Value = ((string)(Original_FFR_PRF));
            }
            if ((Original_FFR_MAT == null)) {
                this.Adapter.DeleteCommand.Parameters[75].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[75].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[76].Value = ((string)(Original_FFR_MAT));
            }
            if ((Original_FFR_TRT == null)) {
                this.Adapter.DeleteCommand.Parameters[77].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[77].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[78].Value = ((string)(Original_FFR_TRT));
            }
            if ((Original_FFR_CAT == null)) {
                this.Adapter.DeleteCommand.Parameters[79].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[79].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[80].Value = ((string)(Original_FFR_CAT));
            }
            // LEN, WDT and THK are nullable doubles at 81 to 86. The value slot receives the
            // unwrapped double only when HasValue is true.
            if ((Original_FFR_LEN.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[81].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[82].Value = ((double)(Original_FFR_LEN.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[81].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_WDT.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[83].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[84].Value = ((double)(Original_FFR_WDT.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[83].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_THK.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[85].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[86].Value = ((double)(Original_FFR_THK.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[85].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            // CNC and MEF are string pairs at 87 to 90, tested for null like the other strings.
            if ((Original_FFR_CNC == null)) {
                this.Adapter.DeleteCommand.Parameters[87].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[87].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[88].Value = ((string)(Original_FFR_CNC));
            }
            if ((Original_FFR_MEF == null)) {
                this.Adapter.DeleteCommand.Parameters[89].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[89].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[90].Value = ((string)(Original_FFR_MEF));
            }
            // Seven nullable int pairs (PER, PUN, MAR, CUT, GRU, PLI, CHF) run from 91 to 104.
            // Each value slot gets an int, or DBNull when the argument is null.
            if ((Original_FFR_PER.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[91].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[92].Value = ((int)(Original_FFR_PER.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[91].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_PUN.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[93].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[94].Value = ((int)(Original_FFR_PUN.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[93].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_MAR.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[95].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[96].Value = ((int)(Original_FFR_MAR.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[95].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CUT.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[97].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[98].Value = ((int)(Original_FFR_CUT.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[97].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_GRU.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[99].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[100].Value = ((int)(Original_FFR_GRU.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[99].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_PLI.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[101].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[102].Value = ((int)(Original_FFR_PLI.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[101].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CHF.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[103].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[104].Value = ((int)(Original_FFR_CHF.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[103].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            // CHU is a nullable double placed among int columns, so its value slot receives a
            // double, not an int. Each slot's runtime type follows its own argument, not its
            // neighbours.
            if ((Original_FFR_CHU.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[105].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[106].Value = ((double)(Original_FFR_CHU.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[105].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            // NBP and BON return to nullable ints, at 107 to 110.
            if ((Original_FFR_NBP.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[107].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[108].Value = ((int)(Original_FFR_NBP.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[107].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_BON.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[109].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[110].Value = ((int)(Original_FFR_BON.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[109].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            // PDS and SRF are nullable doubles at 111 to 114.
            if ((Original_FFR_PDS.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[111].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[112].Value = ((double)(Original_FFR_PDS.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[111].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_SRF.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[113].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[114].Value = ((double)(Original_FFR_SRF.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[113].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            // Four string pairs (GRP, DES, CBR, SBR) take 115 to 122.
            if ((Original_FFR_GRP == null)) {
                this.Adapter.DeleteCommand.Parameters[115].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[115].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[116].Value = ((string)(Original_FFR_GRP));
            }
            if ((Original_FFR_DES == null)) {
                this.Adapter.DeleteCommand.Parameters[117].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[117].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[118].Value = ((string)(Original_FFR_DES));
            }
            if ((Original_FFR_CBR == null)) {
                this.Adapter.DeleteCommand.Parameters[119].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[119].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[120].Value = ((string)(Original_FFR_CBR));
            }
            if ((Original_FFR_SBR == null)) {
                this.Adapter.DeleteCommand.Parameters[121].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[121].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[122].Value = ((string)(Original_FFR_SBR));
            }
            // Unlike FFR_DAT and FFR_TIM in slots 35 and 36, these two are nullable and travel as
            // pairs at 123 to 126, so a missing value can be sent as DBNull.
            if ((Original_FFR_DATD.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[123].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[124].Value = ((int)(Original_FFR_DATD.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[123].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_TIMD.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[125].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[126].Value = ((int)(Original_FFR_TIMD.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[125].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            // NP0 and HGT are nullable doubles at 127 to 130.
            if ((Original_FFR_NP0.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[127].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[128].Value = ((double)(Original_FFR_NP0.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[127].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_HGT.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[130].Value = ((double)(Original_FFR_HGT.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            // QI and NP are nullable ints at 131 to 134. This NP is a different argument from the
            // NP0 double just above.
            if ((Original_FFR_QI.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[131].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[132].Value = ((int)(Original_FFR_QI.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[131].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NP.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[133].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[134].Value = ((int)(Original_FFR_NP.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[133].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[134].Value = global::System.DBNull.Value;
            }
            // NT, a string pair, at 135 and 136.
            if ((Original_FFR_NT == null)) {
                this.Adapter.DeleteCommand.Parameters[135].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[136].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[135].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[136].Value = ((string)(Original_FFR_NT));
            }
            // CUST, a nullable double, at 137 and 138.
            if ((Original_FFR_CUST.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[137].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[138].Value = ((double)(Original_FFR_CUST.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[137].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[138].Value = global::System.DBNull.Value;
            }
            // The NEST string takes 139 and 140. It is separate from the NES_ID int pair at 19 and
            // 20.
            if ((Original_FFR_NEST == null)) {
                this.Adapter.DeleteCommand.Parameters[139].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[140].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[139].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[140].Value = ((string)(Original_FFR_NEST));
            }
            // RMT13 to RMT20 form a second block of double pairs. RMTn, for n from 13 to 20, uses
            // flag 115+2n and value 116+2n: RMT13 gives 141 and 142, and RMT20 gives 155 and 156.
            if ((Original_FFR_RMT13.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[141].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[142].Value = ((double)(Original_FFR_RMT13.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[141].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[142].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT14.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[143].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[144].Value = ((double)(Original_FFR_RMT14.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[143].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[144].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT15.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[145].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[146].Value = ((double)(Original_FFR_RMT15.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[145].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT16.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[147].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[148].Value = ((double)(Original_FFR_RMT16.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[147].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT17.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[149].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[150].Value = ((double)(Original_FFR_RMT17.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[149].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            // RMT18 is at n = 18, so 115+36 = 151 and 116+36 = 152.
            if ((Original_FFR_RMT18.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[151].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[152].Value = ((double)(Original_FFR_RMT18.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[151].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT19.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[153].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[154].Value = ((double)(Original_FFR_RMT19.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[153].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT20.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[155].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[156].Value = ((double)(Original_FFR_RMT20.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[155].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            // CL and FO are string pairs at 157 to 160.
            if ((Original_FFR_CL == null)) {
                this.Adapter.DeleteCommand.Parameters[157].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[158].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[157].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[158].Value = ((string)(Original_FFR_CL));
            }
            if ((Original_FFR_FO == null)) {
                this.Adapter.DeleteCommand.Parameters[159].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[159].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[160].Value = ((string)(Original_FFR_FO));
            }
            // TYPE_G, a nullable int, at 161 and 162.
            if ((Original_FFR_TYPE_G.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[161].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[162].Value = ((int)(Original_FFR_TYPE_G.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[161].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[162].Value = global::System.DBNull.Value;
            }
            // TOT_MAN, a nullable double, at 163 and 164. It is the last pair before the two
            // timestamps.
            if ((Original_FFR_TOT_MAN.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[163].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[164].Value = ((double)(Original_FFR_TOT_MAN.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[163].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            // DATC and DATM are non-nullable DateTime values in single slots 165 and 166. A caller
            // that has no value still has to pass one, such as DateTime.MinValue, because a null
            // cannot be expressed here.
            this.Adapter.DeleteCommand.Parameters[165].Value = ((System.DateTime)(Original_DATC));
            this.Adapter.DeleteCommand.Parameters[166].Value = ((System.DateTime)(Original_DATM));
            // USR_IDM pair at 167 and 168. Flags in this stretch fall on odd indexes.
            if ((Original_USR_IDM.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[167].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[168].Value = ((int)(Original_USR_IDM.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[167].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            // The EMP MM byte is a single boxed byte at slot 169, away from the other MM bytes.
            // This lone slot shifts the parity, so every later pair has its flag on an even index
            // (170, 172, and so on up to 198).
            this.Adapter.DeleteCommand.Parameters[169].Value = ((object)(Original_FFR_EMP_MM));
            // EMP_ID is at 170 and 171, the first pair after the parity shift.
            if ((Original_EMP_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[170].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[171].Value = ((int)(Original_EMP_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[170].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[171].Value = global::System.DBNull.Value;
            }
            // TBH_ID, a nullable int, at 172 and 173.
            if ((Original_TBH_ID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[172].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[173].Value = ((int)(Original_TBH_ID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[172].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[173].Value = global::System.DBNull.Value;
            }
            // ECR, a nullable double, at 174 and 175.
            if ((Original_FFR_ECR.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[174].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[175].Value = ((double)(Original_FFR_ECR.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[174].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[175].Value = global::System.DBNull.Value;
            }
            // FFR_PL is the only nullable byte argument. Its value slot (177) receives the
            // unwrapped byte cast as byte, or DBNull when it is missing.
            if ((Original_FFR_PL.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[176].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[177].Value = ((byte)(Original_FFR_PL.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[176].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[177].Value = global::System.DBNull.Value;
            }
            // CNW, a nullable int, at 178 and 179.
            if ((Original_FFR_CNW.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[178].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[179].Value = ((int)(Original_FFR_CNW.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[178].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[179].Value = global::System.DBNull.Value;
            }
            // RMT21 to RMT30 form the last block. RMTn, for n from 21 to 30, uses flag 138+2n and
            // value 139+2n, so RMT21 gets 180 and 181 and RMT30 gets 198 and 199. Index 199 is the
            // highest one written, which is why DeleteCommand needs at least 200 parameters.
            if ((Original_FFR_RMT21.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[180].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[181].Value = ((double)(Original_FFR_RMT21.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[180].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[181].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT22.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[182].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[183].Value = ((double)(Original_FFR_RMT22.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[182].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[183].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT23.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[184].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[185].Value = ((double)(Original_FFR_RMT23.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[184].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[185].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT24.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[186].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[187].Value = ((double)(Original_FFR_RMT24.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[186].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[187].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT25.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[188].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[189].Value = ((double)(Original_FFR_RMT25.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[188].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[189].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT26.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[190].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[191].Value = ((double)(Original_FFR_RMT26.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[190].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[191].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT27.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[192].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[193].Value = ((double)(Original_FFR_RMT27.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[192].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[193].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT28.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[194].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[195].Value = ((double)(Original_FFR_RMT28.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[194].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[195].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT29.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[196].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[197].Value = ((double)(Original_FFR_RMT29.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[196].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[197].Value = global::System.DBNull.Value;
            }
            // Last pair. After this, all 200 slots hold values from the current call.
            if ((Original_FFR_RMT30.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[198].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[199].Value = ((double)(Original_FFR_RMT30.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[198].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[199].Value = global::System.DBNull.Value;
            }
            // The state is captured before any Open so the finally block can tell whether this
            // method opened the connection. Reading the state after opening would always show
            // Open, and the method would then never close a connection it had opened itself.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // ConnectionState is a flags enumeration, so the Open bit is tested with a mask rather
            // than by equality. Open() is skipped when the bit is already set, because opening a
            // connection that is already open throws InvalidOperationException.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // This call sits outside the try block. If it throws, the finally does not run,
                // the exception reaches the caller, and the parameters stay loaded on the command.
                this.Adapter.DeleteCommand.Connection.Open();
            }
            // Declared outside the try so it can still be read after the finally block has run.
            int returnValue;
            try {
                // ExecuteNonQuery returns the number of rows the provider reports as affected. For
                // example, 1 means one row was deleted and 0 means none matched. The method does
                // no checking of its own on this count.
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                // Only a connection that was Closed on entry is closed here. If the caller had
                // already opened it, for example to share it across several calls, it stays open
                // and remains the caller's to close.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    // Because this is in finally, the connection is closed even when
                    // ExecuteNonQuery throws. The exception still propagates, and in that case no
                    // count is returned.
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            // This is the raw row count from ExecuteNonQuery, and callers decide what a 0 means
            // for them.
            return returnValue;
        }
    }
}
