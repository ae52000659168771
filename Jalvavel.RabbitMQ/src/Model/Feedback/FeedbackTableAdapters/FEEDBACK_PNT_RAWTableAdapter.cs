#pragma warning disable 1591

namespace Jalvavel.RabbitMQ.Model.Feedback.FeedbackTableAdapters {
    
    
    public partial class FEEDBACK_PNT_RAWTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// DebuggerNonUserCode tells the debugger to treat this method as non-user code, so
        /// stepping passes over it by default. DataObjectMethod with Insert and true marks this
        /// method as the default insert operation that design-time data-source tooling offers for
        /// the component. Renaming it or changing its parameter list changes what that tooling
        /// binds to.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(global::System.Nullable<int> WS_ID, global::System.Nullable<int> COM_ID, global::System.Nullable<int> DWG_ID, global::System.Nullable<int> ASS_ID, global::System.Nullable<int> PCE_ID, int FPR_PRC_CNT, int FPR_WS_MM, int FPR_COM_MM, int FPR_DWG_MM, int FPR_ASS_MM, int FPR_PCE_MM, int CPY_ID, global::System.Nullable<int> FPR_DAT, global::System.Nullable<int> FPR_TIM, string FPR_CNC, string FPR_COM, string FPR_DWG, string FPR_ASS, string FPR_PCE, global::System.Nullable<double> FPR_V1X, global::System.Nullable<double> FPR_V1Y, global::System.Nullable<double> FPR_V2X, global::System.Nullable<double> FPR_V2Y, global::System.Nullable<double> FPR_V3X, global::System.Nullable<double> FPR_V3Y, global::System.Nullable<double> FPR_V4X, global::System.Nullable<double> FPR_V4Y, global::System.Nullable<double> FPR_CP1XT, global::System.Nullable<double> FPR_CP1YT, global::System.Nullable<double> FPR_CP1ZT, global::System.Nullable<double> FPR_CP1YR, global::System.Nullable<double> FPR_CP2XT, global::System.Nullable<double> FPR_CP2YT, global::System.Nullable<double> FPR_CP2ZT, global::System.Nullable<double> FPR_CP2YR, global::System.Nullable<double> FPR_CP3XT, global::System.Nullable<double> FPR_CP3YT, global::System.Nullable<double> FPR_CP3ZT, global::System.Nullable<double> FPR_CP3YR, global::System.Nullable<double> FPR_CP4XT, global::System.Nullable<double> FPR_CP4YT, global::System.Nullable<double> FPR_CP4ZT, global::System.Nullable<double> FPR_CP4YR, global::System.Nullable<double> FPR_CP5XT, global::System.Nullable<double> FPR_CP5YT, global::System.Nullable<double> FPR_CP5ZT, global::System.Nullable<double> FPR_CP5YR, global::System.Nullable<double> FPR_CP6XT, global::System.Nullable<double> FPR_CP6YT, global::System.Nullable<double> FPR_CP6ZT, global::System.Nullable<double> FPR_CP6YR, global::System.Nullable<double> FPR_CP7XT, global::System.Nullable<double> FPR_CP7YT, global::System.Nullable<double> FPR_CP7ZT, global::System.Nullable<double> FPR_CP7YR, global::System.Nullable<double> FPR_CP8XT, global::System.Nullable<double> FPR_CP8YT, global::System.Nullable<double> FPR_CP8ZT, global::System.Nullable<double> FPR_CP8YR, global::System.Nullable<double> FPR_CP9XT, global::System.Nullable<double> FPR_CP9YT, global::System.Nullable<double> FPR_CP9ZT, global::System.Nullable<double> FPR_CP9YR, global::System.Nullable<double> FPR_SP1XT, global::System.Nullable<double> FPR_SP1YT, global::System.Nullable<double> FPR_SP1ZT, global::System.Nullable<double> FPR_SP1ZA, global::System.Nullable<double> FPR_SP2XT, global::System.Nullable<double> FPR_SP2YT, global::System.Nullable<double> FPR_SP2ZT, global::System.Nullable<double> FPR_SP2ZA, global::System.Nullable<double> FPR_SP3XT, global::System.Nullable<double> FPR_SP3YT, global::System.Nullable<double> FPR_SP3ZT, global::System.Nullable<double> FPR_SP3ZA, global::System.Nullable<double> FPR_SP4XT, global::System.Nullable<double> FPR_SP4YT, global::System.Nullable<double> FPR_SP4ZT, global::System.Nullable<double> FPR_SP4ZA, global::System.Nullable<double> FPR_SP5XT, global::System.Nullable<double> FPR_SP5YT, global::System.Nullable<double> FPR_SP5ZT, global::System.Nullable<double> FPR_SP5ZA, global::System.Nullable<double> FPR_SP6XT, global::System.Nullable<double> FPR_SP6YT, global::System.Nullable<double> FPR_SP6ZT, global::System.Nullable<double> FPR_SP6ZA, global::System.Nullable<double> FPR_SP7XT, global::System.Nullable<double> FPR_SP7YT, global::System.Nullable<double> FPR_SP7ZT, global::System.Nullable<double> FPR_SP7ZA, global::System.Nullable<double> FPR_SP8XT, global::System.Nullable<double> FPR_SP8YT, global::System.Nullable<double> FPR_SP8ZT, global::System.Nullable<double> FPR_SP8ZA, global::System.Nullable<double> FPR_SP9XT, global::System.Nullable<double> FPR_SP9YT, global::System.Nullable<double> FPR_SP9ZT, global::System.Nullable<double> FPR_SP9ZA, global::System.Nullable<double> FPR_OX, global::System.Nullable<double> FPR_OY, global::System.Nullable<double> FPR_OZ, global::System.Nullable<double> FPR_OA, global::System.Nullable<double> FPR_LB, global::System.Nullable<double> FPR_RI, global::System.Nullable<double> FPR_RF, global::System.Nullable<double> FPR_SP1ZB, global::System.Nullable<double> FPR_SP2ZB, global::System.Nullable<double> FPR_SP3ZB, global::System.Nullable<double> FPR_SP4ZB, global::System.Nullable<double> FPR_SP5ZB, global::System.Nullable<double> FPR_SP6ZB, global::System.Nullable<double> FPR_SP7ZB, global::System.Nullable<double> FPR_SP8ZB, global::System.Nullable<double> FPR_SP9ZB, System.DateTime DATC, System.DateTime DATM, global::System.Nullable<int> USR_IDM, global::System.Nullable<double> FPR_OX2, global::System.Nullable<double> FPR_OY2, global::System.Nullable<double> FPR_OZ2, global::System.Nullable<double> FPR_OA2) {
            // Each nullable int is handled the same way. A present value is unwrapped and boxed
            // into the parameter; an absent one becomes DBNull.Value, because ADO.NET sends SQL
            // NULL through DBNull.Value, not through a C# null. Example: WS_ID = 7 leaves 7 in
            // slot 0, while WS_ID = null leaves DBNull.Value there.
            if ((WS_ID.HasValue == true)) {
                // The int cast does nothing to a value that is already an int. The assignment
                // boxes the number into the object-typed Value property of the parameter.
                this.Adapter.InsertCommand.Parameters[0].Value = ((int)(WS_ID.Value));
            }
            else {
                // Writing DBNull.Value explicitly in the else branch matters because the parameter
                // object is reused. Without it, a value left from an earlier Insert call on the
                // same adapter would be sent again.
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            // COM_ID, DWG_ID, ASS_ID and PCE_ID follow the same pattern in slots 1 to 4. Each
            // check is independent of the others, so any mix of present and absent IDs is
            // accepted. A row can therefore carry, for example, only PCE_ID with the other four
            // set to NULL.
            if ((COM_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((int)(COM_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((DWG_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((int)(DWG_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((ASS_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((int)(ASS_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((PCE_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((int)(PCE_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            // Slots 5 to 11 take plain ints, so this method can never send NULL to these columns.
            // A caller with nothing to supply must still pass a number, and an unset int argument
            // arrives as 0.
            this.Adapter.InsertCommand.Parameters[5].Value = ((int)(FPR_PRC_CNT));
            // No range check is made on these counters. Negative or very large ints are bound
            // exactly as given, and any limit comes only from the database column or its
            // constraints.
            this.Adapter.InsertCommand.Parameters[6].Value = ((int)(FPR_WS_MM));
            this.Adapter.InsertCommand.Parameters[7].Value = ((int)(FPR_COM_MM));
            this.Adapter.InsertCommand.Parameters[8].Value = ((int)(FPR_DWG_MM));
            this.Adapter.InsertCommand.Parameters[9].Value = ((int)(FPR_ASS_MM));
            this.Adapter.InsertCommand.Parameters[10].Value = ((int)(FPR_PCE_MM));
            // CPY_ID at slot 11 closes the run of required ints. The optional pair FPR_DAT and
            // FPR_TIM follows at slots 12 and 13, so the command's parameter order must keep
            // CPY_ID between those two groups.
            this.Adapter.InsertCommand.Parameters[11].Value = ((int)(CPY_ID));
            // FPR_DAT and FPR_TIM are nullable ints, not DateTime values. The method converts and
            // validates nothing: a present value is passed through as the bare number, and an
            // absent one becomes DBNull.Value in slot 12 or 13.
            if ((FPR_DAT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((int)(FPR_DAT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((FPR_TIM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((int)(FPR_TIM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            // Strings are tested with a null check instead of HasValue, since string is a
            // reference type. Only a null reference becomes DBNull.Value; every non-null string is
            // bound unchanged, without trimming or length checks. Any length limit comes from the
            // parameter definition on the command or from the database.
            if ((FPR_CNC == null)) {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                // The string cast changes nothing at run time, because FPR_CNC is already a
                // string.
                this.Adapter.InsertCommand.Parameters[14].Value = ((string)(FPR_CNC));
            }
            // FPR_COM, FPR_DWG, FPR_ASS and FPR_PCE fill slots 15 to 18 in the same way as
            // FPR_CNC. A null in one of them leaves the others unaffected.
            if ((FPR_COM == null)) {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = ((string)(FPR_COM));
            }
            if ((FPR_DWG == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(FPR_DWG));
            }
            if ((FPR_ASS == null)) {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(FPR_ASS));
            }
            if ((FPR_PCE == null)) {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = ((string)(FPR_PCE));
            }
            // The V block holds four X/Y pairs in slots 19 to 26. Pair n puts its X value at 19 +
            // 2(n - 1) and its Y value in the next slot. Example: V3 gives X at 19 + 4 = 23 and Y
            // at 24, which matches the FPR_V3X and FPR_V3Y checks below.
            if ((FPR_V1X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((double)(FPR_V1X.Value));
            }
            else {
                // An absent double becomes DBNull.Value rather than 0.0, so the stored row keeps a
                // missing value distinct from a real zero. This holds for every nullable double in
                // the method.
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((FPR_V1Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((double)(FPR_V1Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((FPR_V2X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((double)(FPR_V2X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((FPR_V2Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((double)(FPR_V2Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((FPR_V3X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((double)(FPR_V3X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((FPR_V3Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((double)(FPR_V3Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((FPR_V4X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((double)(FPR_V4X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((FPR_V4Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((double)(FPR_V4Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            // Nine CP groups follow, each with four values in the order XT, YT, ZT, YR, filling
            // slots 27 to 62. Group n starts at slot 27 + 4(n - 1). Example: CP1 starts at 27 and
            // CP9 at 27 + 32 = 59, with its YR at 62. Each member is checked on its own, so a
            // partly filled group is allowed, and its missing members become DBNull.Value.
            if ((FPR_CP1XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((double)(FPR_CP1XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((double)(FPR_CP1YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((double)(FPR_CP1ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((double)(FPR_CP1YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            // CP2 starts at 27 + 4 = 31 and ends with YR at 34, one slot before CP3XT at 35.
            if ((FPR_CP2XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((double)(FPR_CP2XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((double)(FPR_CP2YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((double)(FPR_CP2ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((double)(FPR_CP2YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((double)(FPR_CP3XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((double)(FPR_CP3YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((double)(FPR_CP3ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((double)(FPR_CP3YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((double)(FPR_CP4XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((double)(FPR_CP4YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((double)(FPR_CP4ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((double)(FPR_CP4YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            // CP5 starts at 27 + 16 = 43 and ends at 46, in the middle of the CP range.
            if ((FPR_CP5XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((double)(FPR_CP5XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((double)(FPR_CP5YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((double)(FPR_CP5ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((double)(FPR_CP5YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((double)(FPR_CP6XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((double)(FPR_CP6YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((double)(FPR_CP6ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((double)(FPR_CP6YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((double)(FPR_CP7XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((double)(FPR_CP7YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((double)(FPR_CP7ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((double)(FPR_CP7YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[55].Value = ((double)(FPR_CP8XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((double)(FPR_CP8YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[57].Value = ((double)(FPR_CP8ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[58].Value = ((double)(FPR_CP8YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            // CP9 is the last CP group. Its YR at slot 62 is followed directly by SP1XT at 63,
            // with no gap between the two ranges.
            if ((FPR_CP9XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((double)(FPR_CP9XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[60].Value = ((double)(FPR_CP9YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[61].Value = ((double)(FPR_CP9ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[62].Value = ((double)(FPR_CP9YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            // Nine SP groups follow in the order XT, YT, ZT, ZA, filling slots 63 to 98. Group n
            // starts at 63 + 4(n - 1). Example: SP4 starts at 63 + 12 = 75 and its ZA lands in 78.
            // The fourth member here is ZA, whereas in the CP groups it is YR. A block copied from
            // a CP group therefore needs that name changed as well as its indices.
            if ((FPR_SP1XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[63].Value = ((double)(FPR_SP1XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[64].Value = ((double)(FPR_SP1YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[65].Value = ((double)(FPR_SP1ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[66].Value = ((double)(FPR_SP1ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[67].Value = ((double)(FPR_SP2XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[68].Value = ((double)(FPR_SP2YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[69].Value = ((double)(FPR_SP2ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((double)(FPR_SP2ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[71].Value = ((double)(FPR_SP3XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[72].Value = ((double)(FPR_SP3YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[73].Value = ((double)(FPR_SP3ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[74].Value = ((double)(FPR_SP3ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[75].Value = ((double)(FPR_SP4XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[76].Value = ((double)(FPR_SP4YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((double)(FPR_SP4ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[78].Value = ((double)(FPR_SP4ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            // SP5 starts at 63 + 16 = 79 and its ZA lands in 82.
            if ((FPR_SP5XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[79].Value = ((double)(FPR_SP5XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[80].Value = ((double)(FPR_SP5YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[81].Value = ((double)(FPR_SP5ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[82].Value = ((double)(FPR_SP5ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[83].Value = ((double)(FPR_SP6XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[84].Value = ((double)(FPR_SP6YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[85].Value = ((double)(FPR_SP6ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[86].Value = ((double)(FPR_SP6ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[87].Value = ((double)(FPR_SP7XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[88].Value = ((double)(FPR_SP7YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[89].Value = ((double)(FPR_SP7ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[90].Value = ((double)(FPR_SP7ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[91].Value = ((double)(FPR_SP8XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[92].Value = ((double)(FPR_SP8YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[93].Value = ((double)(FPR_SP8ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((double)(FPR_SP8ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            // SP9XT at 95 is the last group start. SP9ZA at 98 closes the SP range, and slot 99
            // begins the run of single values.
            if ((FPR_SP9XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[95].Value = ((double)(FPR_SP9XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[96].Value = ((double)(FPR_SP9YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[97].Value = ((double)(FPR_SP9ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[98].Value = ((double)(FPR_SP9ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            // OX, OY, OZ and OA take slots 99 to 102, and LB, RI and RF follow at 103 to 105. All
            // seven are independent nullable doubles with the same present-or-DBNull rule.
            if ((FPR_OX.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[99].Value = ((double)(FPR_OX.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            if ((FPR_OY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[100].Value = ((double)(FPR_OY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((FPR_OZ.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[101].Value = ((double)(FPR_OZ.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((FPR_OA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[102].Value = ((double)(FPR_OA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((FPR_LB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[103].Value = ((double)(FPR_LB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            if ((FPR_RI.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[104].Value = ((double)(FPR_RI.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((FPR_RF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[105].Value = ((double)(FPR_RF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            // The ZB values of the SP groups are not stored with those groups but in a separate
            // run at slots 106 to 114, with SPn ZB at 105 + n. Example: SP1ZB goes to 106 and
            // SP9ZB to 114. Each value's slot is fixed by its place in this sequence, not by its
            // group, so moving one ZB check next to its SP group would put it at the wrong index.
            if ((FPR_SP1ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[106].Value = ((double)(FPR_SP1ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[107].Value = ((double)(FPR_SP2ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[108].Value = ((double)(FPR_SP3ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[109].Value = ((double)(FPR_SP4ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[110].Value = ((double)(FPR_SP5ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[111].Value = ((double)(FPR_SP6ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[112].Value = ((double)(FPR_SP7ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[113].Value = ((double)(FPR_SP8ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[113].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[114].Value = ((double)(FPR_SP9ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            // DATC and DATM are plain DateTime values, so this method never sends them as NULL. A
            // caller that has no real value still passes default(DateTime), which is
            // DateTime.MinValue. Whether the column accepts that depends on its database type. The
            // cast changes nothing.
            this.Adapter.InsertCommand.Parameters[115].Value = ((System.DateTime)(DATC));
            this.Adapter.InsertCommand.Parameters[116].Value = ((System.DateTime)(DATM));
            // USR_IDM at slot 117 is the only nullable int after slot 13. Unlike DATC and DATM
            // just before it, it may be left empty and then becomes DBNull.Value.
            if ((USR_IDM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[117].Value = ((int)(USR_IDM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            // OX2, OY2, OZ2 and OA2 fill the last four slots, 118 to 121. Slot 121 is the highest
            // index this method writes, which is why the command needs 122 parameters in all.
            if ((FPR_OX2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[118].Value = ((double)(FPR_OX2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            if ((FPR_OY2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[119].Value = ((double)(FPR_OY2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[119].Value = global::System.DBNull.Value;
            }
            if ((FPR_OZ2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[120].Value = ((double)(FPR_OZ2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            if ((FPR_OA2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[121].Value = ((double)(FPR_OA2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            // The connection state is captured before anything changes it, so the finally block
            // can restore it. Example: a caller that opened the connection sees Open here, this
            // method skips both Open and Close, and the connection stays usable afterwards. A
            // connection that was Closed is opened below and closed again in the finally block.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // ConnectionState is a flags enum, so the test masks out the Open bit instead of
            // comparing for equality. A connection that is open and also flagged as executing or
            // fetching counts as open and is not opened a second time.
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // Open is called before the try block. If it throws, the exception reaches the
                // caller directly, and the finally block, which would try to close the connection,
                // never runs.
                this.Adapter.InsertCommand.Connection.Open();
            }
            // Declared before the try so that the value assigned inside it is still in scope for
            // the return after the finally block.
            int returnValue;
            try {
                // The command runs exactly once per call; this method adds no retry and no
                // transaction of its own. Errors such as constraint violations or a parameter
                // count mismatch surface as exceptions from ExecuteNonQuery.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                // The close decision compares with Closed by equality, so the connection is closed
                // only if it was exactly Closed before the call. Because this sits in finally, an
                // insert that throws still closes a connection this method opened itself.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            // This is reached only when ExecuteNonQuery returned normally. An exception skips this
            // return and propagates once the finally block has run.
            return returnValue;
        }
    }
}

#pragma warning restore 1591
