/*
 * Runs the adapter's UpdateCommand once, with every value supplied as an argument rather than
 * taken from a row. Update copies the new column values, then a matching set of Original_ values,
 * then FPR_ID into 320 parameter slots, numbered 0 through 319, by position. Along the way it
 * turns each empty Nullable or null string into DBNull.Value. Each nullable or string Original_
 * value fills two slots, a 0 or 1 flag followed by the value, while each non-nullable one fills a
 * single slot. The method then opens the command's connection only if it is not open, runs
 * ExecuteNonQuery, closes the connection again only if it started Closed, and returns the
 * affected-row count.
 */
namespace NormeLin.Plm.Feedback.FeedbacksTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class PointTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        ///Update all changes to the dataset.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(
                    global::System.Nullable<int> WS_ID, 
                    global::System.Nullable<int> COM_ID, 
                    global::System.Nullable<int> DWG_ID, 
                    global::System.Nullable<int> ASS_ID, 
                    global::System.Nullable<int> PCE_ID, 
                    int FPR_PRC_CNT, 
                    int FPR_COM_MM, 
                    int FPR_DWG_MM, 
                    int FPR_ASS_MM, 
                    int FPR_PCE_MM, 
                    int CPY_ID, 
                    global::System.Nullable<int> FPR_DAT, 
                    global::System.Nullable<int> FPR_TIM, 
                    string FPR_COM, 
                    string FPR_DWG, 
                    string FPR_ASS, 
                    string FPR_PCE, 
                    global::System.Nullable<double> FPR_V1X, 
                    global::System.Nullable<double> FPR_V1Y, 
                    global::System.Nullable<double> FPR_V2X, 
                    global::System.Nullable<double> FPR_V2Y, 
                    global::System.Nullable<double> FPR_V3X, 
                    global::System.Nullable<double> FPR_V3Y, 
                    global::System.Nullable<double> FPR_V4X, 
                    global::System.Nullable<double> FPR_V4Y, 
                    global::System.Nullable<double> FPR_CP1X, 
                    global::System.Nullable<double> FPR_CP1Y, 
                    global::System.Nullable<double> FPR_CP1Z, 
                    global::System.Nullable<double> FPR_CP1R, 
                    global::System.Nullable<double> FPR_CP2X, 
                    global::System.Nullable<double> FPR_CP2Y, 
                    global::System.Nullable<double> FPR_CP2Z, 
                    global::System.Nullable<double> FPR_CP2R, 
                    global::System.Nullable<double> FPR_CP3X, 
                    global::System.Nullable<double> FPR_CP3Y, 
                    global::System.Nullable<double> FPR_CP3Z, 
                    global::System.Nullable<double> FPR_CP3R, 
                    global::System.Nullable<double> FPR_CP4X, 
                    global::System.Nullable<double> FPR_CP4Y, 
                    global::System.Nullable<double> FPR_CP4Z, 
                    global::System.Nullable<double> FPR_CP4R, 
                    global::System.Nullable<double> FPR_CP5X, 
                    global::System.Nullable<double> FPR_CP5Y, 
                    global::System.Nullable<double> FPR_CP5Z, 
                    global::System.Nullable<double> FPR_CP5R, 
                    global::System.Nullable<double> FPR_CP6X, 
                    global::System.Nullable<double> FPR_CP6Y, 
                    global::System.Nullable<double> FPR_CP6Z, 
                    global::System.Nullable<double> FPR_CP6R, 
                    global::System.Nullable<double> FPR_CP7X, 
                    global::System.Nullable<double> FPR_CP7Y, 
                    global::System.Nullable<double> FPR_CP7Z, 
                    global::System.Nullable<double> FPR_CP7R, 
                    global::System.Nullable<double> FPR_CP8X, 
                    global::System.Nullable<double> FPR_CP8Y, 
                    global::System.Nullable<double> FPR_CP8Z, 
                    global::System.Nullable<double> FPR_CP8R, 
                    global::System.Nullable<double> FPR_CP9X, 
                    global::System.Nullable<double> FPR_CP9Y, 
                    global::System.Nullable<double> FPR_CP9Z, 
                    global::System.Nullable<double> FPR_CP9R, 
                    global::System.Nullable<double> FPR_SP1X, 
                    global::System.Nullable<double> FPR_SP1Y, 
                    global::System.Nullable<double> FPR_SP1Z, 
                    global::System.Nullable<double> FPR_SP2X, 
                    global::System.Nullable<double> FPR_SP2Y, 
                    global::System.Nullable<double> FPR_SP2Z, 
                    global::System.Nullable<double> FPR_SP3X, 
                    global::System.Nullable<double> FPR_SP3Y, 
                    global::System.Nullable<double> FPR_SP3Z, 
                    global::System.Nullable<double> FPR_SP4X, 
                    global::System.Nullable<double> FPR_SP4Y, 
                    global::System.Nullable<double> FPR_SP4Z, 
                    global::System.Nullable<double> FPR_SP5X, 
                    global::System.Nullable<double> FPR_SP5Y, 
                    global::System.Nullable<double> FPR_SP5Z, 
                    global::System.Nullable<double> FPR_SP6X, 
                    global::System.Nullable<double> FPR_SP6Y, 
                    global::System.Nullable<double> FPR_SP6Z, 
                    global::System.Nullable<double> FPR_SP7X, 
                    global::System.Nullable<double> FPR_SP7Y, 
                    global::System.Nullable<double> FPR_SP7Z, 
                    global::System.Nullable<double> FPR_SP8X, 
                    global::System.Nullable<double> FPR_SP8Y, 
                    global::System.Nullable<double> FPR_SP8Z, 
                    global::System.Nullable<double> FPR_SP9X, 
                    global::System.Nullable<double> FPR_SP9Y, 
                    global::System.Nullable<double> FPR_SP9Z, 
                    global::System.Nullable<double> FPR_OX, 
                    global::System.Nullable<double> FPR_OY, 
                    global::System.Nullable<double> FPR_OZ, 
                    global::System.Nullable<double> FPR_OA, 
                    global::System.Nullable<double> FPR_LB, 
                    global::System.Nullable<double> FPR_RI, 
                    global::System.Nullable<double> FPR_RF, 
                    global::System.Nullable<double> FPR_SP1ZB, 
                    global::System.Nullable<double> FPR_SP2ZB, 
                    global::System.Nullable<double> FPR_SP3ZB, 
                    global::System.Nullable<double> FPR_SP4ZB, 
                    global::System.Nullable<double> FPR_SP5ZB, 
                    global::System.Nullable<double> FPR_SP6ZB, 
                    global::System.Nullable<double> FPR_SP7ZB, 
                    global::System.Nullable<double> FPR_SP8ZB, 
                    global::System.Nullable<double> FPR_SP9ZB, 
                    System.DateTime DATC, 
                    System.DateTime DATM, 
                    global::System.Nullable<int> USR_IDM, 
                    int FPR_WS_MM, 
                    string FPR_CNC, 
                    int Original_FPR_ID, 
                    global::System.Nullable<int> Original_WS_ID, 
                    global::System.Nullable<int> Original_COM_ID, 
                    global::System.Nullable<int> Original_DWG_ID, 
                    global::System.Nullable<int> Original_ASS_ID, 
                    global::System.Nullable<int> Original_PCE_ID, 
                    int Original_FPR_PRC_CNT, 
                    int Original_FPR_COM_MM, 
                    int Original_FPR_DWG_MM, 
                    int Original_FPR_ASS_MM, 
                    int Original_FPR_PCE_MM, 
                    int Original_CPY_ID, 
                    global::System.Nullable<int> Original_FPR_DAT, 
                    global::System.Nullable<int> Original_FPR_TIM, 
                    string Original_FPR_COM, 
                    string Original_FPR_DWG, 
                    string Original_FPR_ASS, 
                    string Original_FPR_PCE, 
                    global::System.Nullable<double> Original_FPR_V1X, 
                    global::System.Nullable<double> Original_FPR_V1Y, 
                    global::System.Nullable<double> Original_FPR_V2X, 
                    global::System.Nullable<double> Original_FPR_V2Y, 
                    global::System.Nullable<double> Original_FPR_V3X, 
                    global::System.Nullable<double> Original_FPR_V3Y, 
                    global::System.Nullable<double> Original_FPR_V4X, 
                    global::System.Nullable<double> Original_FPR_V4Y, 
                    global::System.Nullable<double> Original_FPR_CP1X, 
                    global::System.Nullable<double> Original_FPR_CP1Y, 
                    global::System.Nullable<double> Original_FPR_CP1Z, 
                    global::System.Nullable<double> Original_FPR_CP1R, 
                    global::System.Nullable<double> Original_FPR_CP2X, 
                    global::System.Nullable<double> Original_FPR_CP2Y, 
                    global::System.Nullable<double> Original_FPR_CP2Z, 
                    global::System.Nullable<double> Original_FPR_CP2R, 
                    global::System.Nullable<double> Original_FPR_CP3X, 
                    global::System.Nullable<double> Original_FPR_CP3Y, 
                    global::System.Nullable<double> Original_FPR_CP3Z, 
                    global::System.Nullable<double> Original_FPR_CP3R, 
                    global::System.Nullable<double> Original_FPR_CP4X, 
                    global::System.Nullable<double> Original_FPR_CP4Y, 
                    global::System.Nullable<double> Original_FPR_CP4Z, 
                    global::System.Nullable<double> Original_FPR_CP4R, 
                    global::System.Nullable<double> Original_FPR_CP5X, 
                    global::System.Nullable<double> Original_FPR_CP5Y, 
                    global::System.Nullable<double> Original_FPR_CP5Z, 
                    global::System.Nullable<double> Original_FPR_CP5R, 
                    global::System.Nullable<double> Original_FPR_CP6X, 
                    global::System.Nullable<double> Original_FPR_CP6Y, 
                    global::System.Nullable<double> Original_FPR_CP6Z, 
                    global::System.Nullable<double> Original_FPR_CP6R, 
                    global::System.Nullable<double> Original_FPR_CP7X, 
                    global::System.Nullable<double> Original_FPR_CP7Y, 
                    global::System.Nullable<double> Original_FPR_CP7Z, 
                    global::System.Nullable<double> Original_FPR_CP7R, 
                    global::System.Nullable<double> Original_FPR_CP8X, 
                    global::System.Nullable<double> Original_FPR_CP8Y, 
                    global::System.Nullable<double> Original_FPR_CP8Z, 
                    global::System.Nullable<double> Original_FPR_CP8R, 
                    global::System.Nullable<double> Original_FPR_CP9X, 
                    global::System.Nullable<double> Original_FPR_CP9Y, 
                    global::System.Nullable<double> Original_FPR_CP9Z, 
                    global::System.Nullable<double> Original_FPR_CP9R, 
                    global::System.Nullable<double> Original_FPR_SP1X, 
                    global::System.Nullable<double> Original_FPR_SP1Y, 
                    global::System.Nullable<double> Original_FPR_SP1Z, 
                    global::System.Nullable<double> Original_FPR_SP2X, 
                    global::System.Nullable<double> Original_FPR_SP2Y, 
                    global::System.Nullable<double> Original_FPR_SP2Z, 
                    global::System.Nullable<double> Original_FPR_SP3X, 
                    global::System.Nullable<double> Original_FPR_SP3Y, 
                    global::System.Nullable<double> Original_FPR_SP3Z, 
                    global::System.Nullable<double> Original_FPR_SP4X, 
                    global::System.Nullable<double> Original_FPR_SP4Y, 
                    global::System.Nullable<double> Original_FPR_SP4Z, 
                    global::System.Nullable<double> Original_FPR_SP5X, 
                    global::System.Nullable<double> Original_FPR_SP5Y, 
                    global::System.Nullable<double> Original_FPR_SP5Z, 
                    global::System.Nullable<double> Original_FPR_SP6X, 
                    global::System.Nullable<double> Original_FPR_SP6Y, 
                    global::System.Nullable<double> Original_FPR_SP6Z, 
                    global::System.Nullable<double> Original_FPR_SP7X, 
                    global::System.Nullable<double> Original_FPR_SP7Y, 
                    global::System.Nullable<double> Original_FPR_SP7Z, 
                    global::System.Nullable<double> Original_FPR_SP8X, 
                    global::System.Nullable<double> Original_FPR_SP8Y, 
                    global::System.Nullable<double> Original_FPR_SP8Z, 
                    global::System.Nullable<double> Original_FPR_SP9X, 
                    global::System.Nullable<double> Original_FPR_SP9Y, 
                    global::System.Nullable<double> Original_FPR_SP9Z, 
                    global::System.Nullable<double> Original_FPR_OX, 
                    global::System.Nullable<double> Original_FPR_OY, 
                    global::System.Nullable<double> Original_FPR_OZ, 
                    global::System.Nullable<double> Original_FPR_OA, 
                    global::System.Nullable<double> Original_FPR_LB, 
                    global::System.Nullable<double> Original_FPR_RI, 
                    global::System.Nullable<double> Original_FPR_RF, 
                    global::System.Nullable<double> Original_FPR_SP1ZB, 
                    global::System.Nullable<double> Original_FPR_SP2ZB, 
                    global::System.Nullable<double> Original_FPR_SP3ZB, 
                    global::System.Nullable<double> Original_FPR_SP4ZB, 
                    global::System.Nullable<double> Original_FPR_SP5ZB, 
                    global::System.Nullable<double> Original_FPR_SP6ZB, 
                    global::System.Nullable<double> Original_FPR_SP7ZB, 
                    global::System.Nullable<double> Original_FPR_SP8ZB, 
                    global::System.Nullable<double> Original_FPR_SP9ZB, 
                    System.DateTime Original_DATC, 
                    System.DateTime Original_DATM, 
                    global::System.Nullable<int> Original_USR_IDM, 
                    int Original_FPR_WS_MM, 
                    string Original_FPR_CNC, 
                    int FPR_ID) {
            // Values are written by index into UpdateCommand.Parameters, never looked up by name,
            // so slot 0 must be the parameter meant for WS_ID. A nullable argument goes in as its
            // int value when HasValue is true and as DBNull.Value otherwise. Example: WS_ID = 12
            // puts a boxed 12 into slot 0, while WS_ID = null puts DBNull.Value there.
            if ((WS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(WS_ID.Value));
            }
            else {
                // DBNull.Value is used here rather than a C# null. ADO.NET providers such as
                // SqlClient treat a parameter whose Value is null as not supplied, whereas
                // DBNull.Value is sent to the database as NULL.
                this.Adapter.UpdateCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            // Slots 0 to 4 hold the five nullable ids in argument order: WS_ID, COM_ID, DWG_ID,
            // ASS_ID and PCE_ID. COM_ID therefore lands in slot 1. Reordering the command's
            // parameter collection without changing these indexes would send each value to the
            // wrong parameter.
            if ((COM_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((int)(COM_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // Only an empty Nullable becomes NULL. A DWG_ID of 0 has HasValue true and is sent as
            // the number 0, so the database can tell 0 apart from a missing id.
            if ((DWG_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((int)(DWG_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            // Both branches write the slot, so slot 3 is overwritten on every call. A value left
            // in the shared command by an earlier Update cannot carry over into this one, and the
            // same holds for every slot up to 319.
            if ((ASS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((int)(ASS_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            // PCE_ID closes the run of nullable ids at slot 4. The non-nullable int arguments that
            // follow start at slot 5.
            if ((PCE_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((int)(PCE_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            // FPR_PRC_CNT through CPY_ID fill slots 5 to 10 as plain ints, so there is no null
            // path: every call sends a number, and this method cannot write NULL into these
            // columns. The (int) cast is an identity conversion, and the value is boxed into the
            // object-typed Value property.
            this.Adapter.UpdateCommand.Parameters[5].Value = ((int)(FPR_PRC_CNT));
            // FPR_COM_MM sits in slot 6. Slots 6 to 9 are the four _MM ints in argument order.
            // FPR_WS_MM is not part of this run; it comes much later, at slot 107.
            this.Adapter.UpdateCommand.Parameters[6].Value = ((int)(FPR_COM_MM));
            this.Adapter.UpdateCommand.Parameters[7].Value = ((int)(FPR_DWG_MM));
            this.Adapter.UpdateCommand.Parameters[8].Value = ((int)(FPR_ASS_MM));
            this.Adapter.UpdateCommand.Parameters[9].Value = ((int)(FPR_PCE_MM));
            // CPY_ID ends the plain-int run at slot 10. As with the others, 0 or a negative number
            // is sent as given, because the method checks no range.
            this.Adapter.UpdateCommand.Parameters[10].Value = ((int)(CPY_ID));
            // FPR_DAT and FPR_TIM fill slots 11 and 12 as nullable ints rather than DateTime.
            // Their encoding is passed through unchanged: the method does no conversion,
            // validation or range check on them.
            if ((FPR_DAT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((int)(FPR_DAT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            // FPR_TIM goes to slot 12 under the usual rule. Any int value is sent as it is, and
            // only an empty Nullable becomes DBNull.Value.
            if ((FPR_TIM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((int)(FPR_TIM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            // A string has no HasValue, so null is the missing case: FPR_COM == null puts
            // DBNull.Value into slot 13. An empty string is not null and is sent as an empty
            // string, so "" and null stay distinct. No trimming or length check is done before
            // sending.
            if ((FPR_COM == null)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((string)(FPR_COM));
            }
            // FPR_DWG goes to slot 14. Here the null test comes first, the reverse of the HasValue
            // tests above, but the missing case still ends as DBNull.Value.
            if ((FPR_DWG == null)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((string)(FPR_DWG));
            }
            // FPR_ASS goes to slot 15 by the same string rule. Whitespace-only text counts as a
            // value and is sent unchanged.
            if ((FPR_ASS == null)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((string)(FPR_ASS));
            }
            // FPR_PCE is the last of the four strings, at slot 16. The nullable doubles begin at
            // slot 17.
            if ((FPR_PCE == null)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((string)(FPR_PCE));
            }
            // Slots 17 to 24 carry the eight FPR_V values as X,Y pairs, starting with V1X. Each
            // one is a nullable double sent as its value or as DBNull.Value. NaN and infinity are
            // ordinary doubles with HasValue true, so they are passed on as they are.
            if ((FPR_V1X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((double)(FPR_V1X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            // A Y value always follows its X directly. V1Y therefore takes slot 18, right after
            // V1X in slot 17.
            if ((FPR_V1Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((double)(FPR_V1Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            // The X slot of pair n is 17 + 2*(n-1), and its Y is one higher. For V2 this gives 17
            // + 2 = 19 for V2X and 20 for V2Y.
            if ((FPR_V2X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((double)(FPR_V2X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((FPR_V2Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((double)(FPR_V2Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((FPR_V3X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((double)(FPR_V3X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((FPR_V3Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((double)(FPR_V3Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            // V4X in slot 23 and V4Y in slot 24 end the V block. That is 8 values in 8 slots, from
            // 17 through 24.
            if ((FPR_V4X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((double)(FPR_V4X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((FPR_V4Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((double)(FPR_V4Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            // The FPR_CP block takes slots 25 to 60: nine groups of four, in the order X, Y, Z, R.
            // The X slot of CPn is therefore 25 + 4*(n-1). Example: CP3X is 25 + 8 = 33, and CP3R
            // is 36. Every member follows the value-or-DBNull rule.
            if ((FPR_CP1X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((double)(FPR_CP1X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((double)(FPR_CP1Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((double)(FPR_CP1Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            // R is the fourth member of each CP group. CP1R, at slot 28, is followed directly by
            // CP2X at slot 29, with no gap between groups.
            if ((FPR_CP1R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((double)(FPR_CP1R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            // CP2X at slot 29 checks the formula: 25 + 4*1 = 29.
            if ((FPR_CP2X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((double)(FPR_CP2X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((double)(FPR_CP2Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((double)(FPR_CP2Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((double)(FPR_CP2R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            // CP3X lands in slot 33, which matches 25 + 4*2. Adding or removing a CP group would
            // shift every later slot up to 108 and every Original_ slot after them.
            if ((FPR_CP3X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((double)(FPR_CP3X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((double)(FPR_CP3Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((double)(FPR_CP3Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((double)(FPR_CP3R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            // CP4X is at 25 + 12 = 37. The CP4 group spans slots 37 to 40.
            if ((FPR_CP4X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((double)(FPR_CP4X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((double)(FPR_CP4Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((double)(FPR_CP4Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((double)(FPR_CP4R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            // CP5X is at 25 + 16 = 41. CP5 is the middle group of the nine, spanning slots 41 to
            // 44.
            if ((FPR_CP5X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((double)(FPR_CP5X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((double)(FPR_CP5Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((double)(FPR_CP5Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((double)(FPR_CP5R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            // CP6X is at 25 + 20 = 45. The Z member of this group, CP6Z, lands two slots later at
            // 47.
            if ((FPR_CP6X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((double)(FPR_CP6X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((double)(FPR_CP6Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((double)(FPR_CP6Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((double)(FPR_CP6R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            // CP7X is at 25 + 24 = 49. CP7R ends this group at slot 52.
            if ((FPR_CP7X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((double)(FPR_CP7X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((double)(FPR_CP7Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((double)(FPR_CP7Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((double)(FPR_CP7R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            // CP8X is at 25 + 28 = 53. The group runs through CP8R at slot 56.
            if ((FPR_CP8X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((double)(FPR_CP8X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((double)(FPR_CP8Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((double)(FPR_CP8Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((double)(FPR_CP8R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            // CP9 is the last CP group, with CP9X at 57 and CP9R at 60. Nine groups of four make
            // the 36 slots counted from 25.
            if ((FPR_CP9X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((double)(FPR_CP9X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((double)(FPR_CP9Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((double)(FPR_CP9Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((double)(FPR_CP9R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            // The FPR_SP block takes slots 61 to 87 in groups of three (X, Y, Z), with no R
            // member, so SPnX is at 61 + 3*(n-1). Example: SP4X is 61 + 9 = 70. The SPnZB values
            // with the same numbers are not in this block; they come later, at slots 95 to 103.
            if ((FPR_SP1X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((double)(FPR_SP1X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((double)(FPR_SP1Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((double)(FPR_SP1Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            // SP2X is at 61 + 3 = 64, directly after SP1Z at 63.
            if ((FPR_SP2X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((double)(FPR_SP2X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((double)(FPR_SP2Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((double)(FPR_SP2Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            // SP3X is at 61 + 6 = 67. The SP3 group spans slots 67 to 69.
            if ((FPR_SP3X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((double)(FPR_SP3X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((double)(FPR_SP3Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((double)(FPR_SP3Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            // SP4X is at slot 70, matching 61 + 9. Because SP groups have three members and CP
            // groups four, the two blocks use different strides.
            if ((FPR_SP4X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((double)(FPR_SP4X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((double)(FPR_SP4Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((double)(FPR_SP4Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            // SP5X is at 61 + 12 = 73. SP5Z ends this group at slot 75.
            if ((FPR_SP5X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((double)(FPR_SP5X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((double)(FPR_SP5Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((double)(FPR_SP5Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            // SP6X is at 61 + 15 = 76. The group spans slots 76 to 78.
            if ((FPR_SP6X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((double)(FPR_SP6X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((double)(FPR_SP6Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((double)(FPR_SP6Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            // SP7X is at 61 + 18 = 79. The group runs through SP7Z at 81.
            if ((FPR_SP7X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((double)(FPR_SP7X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((double)(FPR_SP7Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((double)(FPR_SP7Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            // SP8X is at 61 + 21 = 82. SP8Z is at 84.
            if ((FPR_SP8X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((double)(FPR_SP8X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((double)(FPR_SP8Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((double)(FPR_SP8Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            // SP9X is at 61 + 24 = 85, and SP9Z at 87 closes the block. Nine groups of three make
            // 27 slots.
            if ((FPR_SP9X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((double)(FPR_SP9X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((double)(FPR_SP9Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((double)(FPR_SP9Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            // Seven single nullable doubles fill slots 88 to 94, in this order: FPR_OX, FPR_OY,
            // FPR_OZ, FPR_OA, FPR_LB, FPR_RI and FPR_RF. Each follows the value-or-DBNull rule.
            if ((FPR_OX.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[88].Value = ((double)(FPR_OX.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((FPR_OY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((double)(FPR_OY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((FPR_OZ.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((double)(FPR_OZ.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            // FPR_OA is at slot 91, the fourth of the seven single values (88 + 3).
            if ((FPR_OA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((double)(FPR_OA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            // FPR_LB is at slot 92. The method applies no range or sign check, so any double or
            // NULL reaches the command.
            if ((FPR_LB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[92].Value = ((double)(FPR_LB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((FPR_RI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((double)(FPR_RI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            // FPR_RF, at slot 94, is the last of the seven single values. The SPnZB run starts
            // right after it.
            if ((FPR_RF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((double)(FPR_RF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            // FPR_SP1ZB to FPR_SP9ZB fill slots 95 to 103, so SPnZB is at 94 + n: SP1ZB is at 95
            // and SP9ZB at 103. They are kept apart from the SP X/Y/Z groups, so a change to the
            // SP numbering must update both blocks here and their two Original_ blocks further
            // down.
            if ((FPR_SP1ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((double)(FPR_SP1ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((double)(FPR_SP2ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((double)(FPR_SP3ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[98].Value = ((double)(FPR_SP4ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            // SP5ZB is at 94 + 5 = 99, in the middle of the ZB run.
            if ((FPR_SP5ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((double)(FPR_SP5ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[100].Value = ((double)(FPR_SP6ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((double)(FPR_SP7ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[102].Value = ((double)(FPR_SP8ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            // SP9ZB, at slot 103, is the last nullable double among the new values.
            if ((FPR_SP9ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((double)(FPR_SP9ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            // DATC and DATM fill slots 104 and 105 as non-nullable DateTime, so every call sends a
            // date. A default(DateTime) from a caller is sent as that date, not as NULL. Neither
            // value is taken from the clock here; whatever the caller passes is written.
            this.Adapter.UpdateCommand.Parameters[104].Value = ((System.DateTime)(DATC));
            this.Adapter.UpdateCommand.Parameters[105].Value = ((System.DateTime)(DATM));
            // USR_IDM is a nullable int in slot 106. It follows the same value-or-DBNull rule as
            // the ids at the start.
            if ((USR_IDM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((int)(USR_IDM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            // FPR_WS_MM is a plain int in slot 107, placed after USR_IDM rather than with the _MM
            // ints in slots 6 to 9. The _MM values are therefore not contiguous in the slot list.
            this.Adapter.UpdateCommand.Parameters[107].Value = ((int)(FPR_WS_MM));
            // FPR_CNC, a string in slot 108, is the last of the new values. A null becomes
            // DBNull.Value, and an empty string is sent as it is.
            if ((FPR_CNC == null)) {
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[108].Value = ((string)(FPR_CNC));
            }
            // From slot 109 on, the command receives the Original_ arguments. Original_FPR_ID goes
            // in alone at slot 109, as a plain int with no flag. The FPR_ID argument is placed at
            // slot 319, so the id reaches the command twice, and the two values may differ.
            this.Adapter.UpdateCommand.Parameters[109].Value = ((int)(Original_FPR_ID));
            // Each nullable Original_ value takes two adjacent slots, a flag and then the value.
            // With a value, the flag gets a boxed 0 and the next slot gets the value. Without one,
            // the flag gets 1 and the value slot gets DBNull.Value. Example: Original_WS_ID = 7
            // sets 110 = 0 and 111 = 7, while null sets 110 = 1 and 111 = DBNull.Value.
            if ((Original_WS_ID.HasValue == true)) {
                // The flag is boxed as an int through ((object)(0)), not as a bool. It is set in
                // the same branch as its value slot, so the two never disagree within a call.
                this.Adapter.UpdateCommand.Parameters[110].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[111].Value = ((int)(Original_WS_ID.Value));
            }
            else {
                // The 1 marks a null original. Alongside the DBNull.Value in the value slot, it
                // gives the command a plain integer stating that the original was null.
                this.Adapter.UpdateCommand.Parameters[110].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            // The pair for the nth nullable id starts at 110 + 2*(n-1). Original_COM_ID, the
            // second id, uses slots 112 and 113.
            if ((Original_COM_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[112].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[113].Value = ((int)(Original_COM_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[112].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[113].Value = global::System.DBNull.Value;
            }
            // Original_DWG_ID uses slots 114 and 115 (110 + 2*2).
            if ((Original_DWG_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[114].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[115].Value = ((int)(Original_DWG_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[114].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[115].Value = global::System.DBNull.Value;
            }
            // Original_ASS_ID uses slots 116 and 117. A 0 is a value, so it sets the flag to 0 and
            // sends 0.
            if ((Original_ASS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[116].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[117].Value = ((int)(Original_ASS_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[116].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            // Original_PCE_ID uses slots 118 and 119, which ends the id pairs. The five ids take
            // ten slots.
            if ((Original_PCE_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[119].Value = ((int)(Original_PCE_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[119].Value = global::System.DBNull.Value;
            }
            // Original_FPR_PRC_CNT through Original_CPY_ID fill single slots 120 to 125 with no
            // flag, because a plain int cannot be null. This is why the Original_ section is not
            // simply the new-value layout doubled.
            this.Adapter.UpdateCommand.Parameters[120].Value = ((int)(Original_FPR_PRC_CNT));
            this.Adapter.UpdateCommand.Parameters[121].Value = ((int)(Original_FPR_COM_MM));
            this.Adapter.UpdateCommand.Parameters[122].Value = ((int)(Original_FPR_DWG_MM));
            this.Adapter.UpdateCommand.Parameters[123].Value = ((int)(Original_FPR_ASS_MM));
            this.Adapter.UpdateCommand.Parameters[124].Value = ((int)(Original_FPR_PCE_MM));
            this.Adapter.UpdateCommand.Parameters[125].Value = ((int)(Original_CPY_ID));
            // From here through slot 311, a new-value slot s maps to the Original_ flag slot 2s +
            // 104, with the value slot one after it. Example: FPR_DAT at s = 11 gives flag 126 and
            // value 127. The six flagless ints and the lone Original_FPR_ID are what shift the
            // offset.
            if ((Original_FPR_DAT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[126].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[127].Value = ((int)(Original_FPR_DAT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[126].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[127].Value = global::System.DBNull.Value;
            }
            // Original_FPR_TIM uses slots 128 and 129, matching 2*12 + 104 = 128 for FPR_TIM at
            // slot 12.
            if ((Original_FPR_TIM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[128].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[129].Value = ((int)(Original_FPR_TIM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[128].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[129].Value = global::System.DBNull.Value;
            }
            // For an Original_ string, the null test sets the flag. Original_FPR_COM == null gives
            // 130 = 1 and 131 = DBNull.Value; otherwise 130 = 0 and 131 holds the string. An empty
            // string counts as a value, so "" gives flag 0 and sends "".
            if ((Original_FPR_COM == null)) {
                this.Adapter.UpdateCommand.Parameters[130].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[131].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[130].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[131].Value = ((string)(Original_FPR_COM));
            }
            // Original_FPR_DWG uses slots 132 and 133. The null branch comes first in the code,
            // but the flag convention is the same as for the nullable ints: 1 means null.
            if ((Original_FPR_DWG == null)) {
                this.Adapter.UpdateCommand.Parameters[132].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[133].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[132].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[133].Value = ((string)(Original_FPR_DWG));
            }
            // Original_FPR_ASS uses slots 134 and 135, from 2*15 + 104 = 134.
            if ((Original_FPR_ASS == null)) {
                this.Adapter.UpdateCommand.Parameters[134].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[135].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[134].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[135].Value = ((string)(Original_FPR_ASS));
            }
            // Original_FPR_PCE uses slots 136 and 137, the last Original_ string before the
            // doubles.
            if ((Original_FPR_PCE == null)) {
                this.Adapter.UpdateCommand.Parameters[136].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[137].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[136].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[137].Value = ((string)(Original_FPR_PCE));
            }
            // The eight Original_ V values take two slots each, 16 slots from 138 to 153. The flag
            // for Original_FPR_VnX is at 138 + 4*(n-1). Example: Original_FPR_V3X uses slots 146
            // and 147.
            if ((Original_FPR_V1X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[138].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[139].Value = ((double)(Original_FPR_V1X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[138].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[139].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_V1Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[140].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[141].Value = ((double)(Original_FPR_V1Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[140].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[141].Value = global::System.DBNull.Value;
            }
            // Original_FPR_V2X uses slots 142 and 143, matching 2*19 + 104 = 142 for V2X at slot
            // 19.
            if ((Original_FPR_V2X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[142].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[143].Value = ((double)(Original_FPR_V2X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[142].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[143].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_V2Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[144].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[145].Value = ((double)(Original_FPR_V2Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[144].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[145].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_V3X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[146].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[147].Value = ((double)(Original_FPR_V3X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[146].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[147].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_V3Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[148].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[149].Value = ((double)(Original_FPR_V3Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[148].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[149].Value = global::System.DBNull.Value;
            }
            // Original_FPR_V4X uses slots 150 and 151, and Original_FPR_V4Y closes the V pairs at
            // 152 and 153.
            if ((Original_FPR_V4X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[150].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[151].Value = ((double)(Original_FPR_V4X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[150].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[151].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_V4Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[152].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[153].Value = ((double)(Original_FPR_V4Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[152].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[153].Value = global::System.DBNull.Value;
            }
            // Each Original_ CP group needs eight slots (four members, two slots each), so the
            // flag for Original_FPR_CPnX is at 154 + 8*(n-1). Example: Original_FPR_CP2X uses 162
            // and 163, and Original_FPR_CP9R ends the block at 224 and 225.
            if ((Original_FPR_CP1X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[154].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[155].Value = ((double)(Original_FPR_CP1X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[154].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[155].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP1Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[156].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[157].Value = ((double)(Original_FPR_CP1Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[156].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[157].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP1Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[158].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[159].Value = ((double)(Original_FPR_CP1Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[158].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[159].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP1R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[160].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[161].Value = ((double)(Original_FPR_CP1R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[160].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[161].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP2X uses slots 162 and 163, matching 2*29 + 104 for CP2X at slot 29.
            if ((Original_FPR_CP2X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[162].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[163].Value = ((double)(Original_FPR_CP2X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[162].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[163].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP2Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[164].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[165].Value = ((double)(Original_FPR_CP2Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[164].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[165].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP2Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[166].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[167].Value = ((double)(Original_FPR_CP2Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[166].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[167].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP2R uses slots 168 and 169, the last pair of the second group.
            if ((Original_FPR_CP2R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[168].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[169].Value = ((double)(Original_FPR_CP2R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[168].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[169].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP3X uses slots 170 and 171, from 154 + 16, and also 2*33 + 104 for
            // CP3X at slot 33.
            if ((Original_FPR_CP3X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[170].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[171].Value = ((double)(Original_FPR_CP3X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[170].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[171].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP3Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[172].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[173].Value = ((double)(Original_FPR_CP3Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[172].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[173].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP3Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[174].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[175].Value = ((double)(Original_FPR_CP3Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[174].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[175].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP3R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[176].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[177].Value = ((double)(Original_FPR_CP3R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[176].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[177].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP4X uses slots 178 and 179 (154 + 24).
            if ((Original_FPR_CP4X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[178].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[179].Value = ((double)(Original_FPR_CP4X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[178].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[179].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP4Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[180].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[181].Value = ((double)(Original_FPR_CP4Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[180].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[181].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP4Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[182].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[183].Value = ((double)(Original_FPR_CP4Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[182].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[183].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP4R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[184].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[185].Value = ((double)(Original_FPR_CP4R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[184].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[185].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP5X uses slots 186 and 187 (154 + 32).
            if ((Original_FPR_CP5X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[186].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[187].Value = ((double)(Original_FPR_CP5X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[186].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[187].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP5Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[188].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[189].Value = ((double)(Original_FPR_CP5Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[188].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[189].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP5Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[190].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[191].Value = ((double)(Original_FPR_CP5Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[190].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[191].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP5R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[192].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[193].Value = ((double)(Original_FPR_CP5R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[192].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[193].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP6X uses slots 194 and 195 (154 + 40).
            if ((Original_FPR_CP6X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[194].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[195].Value = ((double)(Original_FPR_CP6X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[194].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[195].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP6Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[196].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[197].Value = ((double)(Original_FPR_CP6Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[196].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[197].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP6Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[198].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[199].Value = ((double)(Original_FPR_CP6Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[198].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[199].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP6R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[200].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[201].Value = ((double)(Original_FPR_CP6R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[200].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[201].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP7X uses slots 202 and 203 (154 + 48), matching 2*49 + 104.
            if ((Original_FPR_CP7X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[202].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[203].Value = ((double)(Original_FPR_CP7X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[202].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[203].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP7Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[204].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[205].Value = ((double)(Original_FPR_CP7Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[204].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[205].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP7Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[206].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[207].Value = ((double)(Original_FPR_CP7Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[206].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[207].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP7R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[208].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[209].Value = ((double)(Original_FPR_CP7R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[208].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[209].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP8X uses slots 210 and 211 (154 + 56).
            if ((Original_FPR_CP8X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[210].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[211].Value = ((double)(Original_FPR_CP8X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[210].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[211].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP8Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[212].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[213].Value = ((double)(Original_FPR_CP8Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[212].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[213].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP8Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[214].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[215].Value = ((double)(Original_FPR_CP8Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[214].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[215].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP8R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[216].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[217].Value = ((double)(Original_FPR_CP8R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[216].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[217].Value = global::System.DBNull.Value;
            }
            // Original_FPR_CP9X uses slots 218 and 219 (154 + 64). The group runs through
            // Original_FPR_CP9R at 224 and 225.
            if ((Original_FPR_CP9X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[218].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[219].Value = ((double)(Original_FPR_CP9X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[218].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[219].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP9Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[220].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[221].Value = ((double)(Original_FPR_CP9Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[220].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[221].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP9Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[222].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[223].Value = ((double)(Original_FPR_CP9Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[222].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[223].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_CP9R.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[224].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[225].Value = ((double)(Original_FPR_CP9R.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[224].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[225].Value = global::System.DBNull.Value;
            }
            // Each Original_ SP group takes six slots (three members, two slots each), so the flag
            // for Original_FPR_SPnX is at 226 + 6*(n-1). Example: Original_FPR_SP5X uses slots 250
            // and 251.
            if ((Original_FPR_SP1X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[226].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[227].Value = ((double)(Original_FPR_SP1X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[226].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[227].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP1Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[228].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[229].Value = ((double)(Original_FPR_SP1Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[228].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[229].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP1Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[230].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[231].Value = ((double)(Original_FPR_SP1Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[230].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[231].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP2X uses slots 232 and 233, matching 2*64 + 104 for SP2X at slot 64.
            if ((Original_FPR_SP2X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[232].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[233].Value = ((double)(Original_FPR_SP2X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[232].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[233].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP2Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[234].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[235].Value = ((double)(Original_FPR_SP2Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[234].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[235].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP2Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[236].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[237].Value = ((double)(Original_FPR_SP2Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[236].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[237].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP3X uses slots 238 and 239 (226 + 12).
            if ((Original_FPR_SP3X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[238].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[239].Value = ((double)(Original_FPR_SP3X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[238].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[239].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP3Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[240].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[241].Value = ((double)(Original_FPR_SP3Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[240].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[241].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP3Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[242].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[243].Value = ((double)(Original_FPR_SP3Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[242].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[243].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP4X uses slots 244 and 245, which is 2*70 + 104 for SP4X at slot 70.
            if ((Original_FPR_SP4X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[244].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[245].Value = ((double)(Original_FPR_SP4X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[244].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[245].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP4Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[246].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[247].Value = ((double)(Original_FPR_SP4Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[246].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[247].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP4Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[248].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[249].Value = ((double)(Original_FPR_SP4Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[248].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[249].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP5X uses slots 250 and 251, as in the group formula (226 + 24).
            if ((Original_FPR_SP5X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[250].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[251].Value = ((double)(Original_FPR_SP5X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[250].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[251].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP5Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[252].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[253].Value = ((double)(Original_FPR_SP5Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[252].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[253].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP5Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[254].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[255].Value = ((double)(Original_FPR_SP5Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[254].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[255].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP6X uses slots 256 and 257 (226 + 30).
            if ((Original_FPR_SP6X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[256].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[257].Value = ((double)(Original_FPR_SP6X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[256].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[257].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP6Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[258].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[259].Value = ((double)(Original_FPR_SP6Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[258].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[259].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP6Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[260].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[261].Value = ((double)(Original_FPR_SP6Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[260].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[261].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP7X uses slots 262 and 263 (226 + 36).
            if ((Original_FPR_SP7X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[262].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[263].Value = ((double)(Original_FPR_SP7X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[262].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[263].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP7Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[264].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[265].Value = ((double)(Original_FPR_SP7Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[264].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[265].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP7Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[266].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[267].Value = ((double)(Original_FPR_SP7Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[266].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[267].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP8X uses slots 268 and 269 (226 + 42).
            if ((Original_FPR_SP8X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[268].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[269].Value = ((double)(Original_FPR_SP8X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[268].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[269].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP8Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[270].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[271].Value = ((double)(Original_FPR_SP8Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[270].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[271].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP8Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[272].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[273].Value = ((double)(Original_FPR_SP8Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[272].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[273].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP9X uses slots 274 and 275, and the SP pairs end with
            // Original_FPR_SP9Z at 278 and 279.
            if ((Original_FPR_SP9X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[274].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[275].Value = ((double)(Original_FPR_SP9X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[274].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[275].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP9Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[276].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[277].Value = ((double)(Original_FPR_SP9Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[276].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[277].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP9Z.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[278].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[279].Value = ((double)(Original_FPR_SP9Z.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[278].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[279].Value = global::System.DBNull.Value;
            }
            // The Original_ values for OX, OY, OZ, OA, LB, RI and RF take seven pairs, slots 280
            // to 293, in the same order as their new values in slots 88 to 94.
            if ((Original_FPR_OX.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[280].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[281].Value = ((double)(Original_FPR_OX.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[280].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[281].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_OY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[282].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[283].Value = ((double)(Original_FPR_OY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[282].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[283].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_OZ.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[284].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[285].Value = ((double)(Original_FPR_OZ.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[284].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[285].Value = global::System.DBNull.Value;
            }
            // Original_FPR_OA uses slots 286 and 287, from 2*91 + 104 for FPR_OA at slot 91.
            if ((Original_FPR_OA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[286].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[287].Value = ((double)(Original_FPR_OA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[286].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[287].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_LB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[288].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[289].Value = ((double)(Original_FPR_LB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[288].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[289].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_RI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[290].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[291].Value = ((double)(Original_FPR_RI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[290].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[291].Value = global::System.DBNull.Value;
            }
            // Original_FPR_RF uses slots 292 and 293, the last pair of the seven single values.
            if ((Original_FPR_RF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[292].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[293].Value = ((double)(Original_FPR_RF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[292].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[293].Value = global::System.DBNull.Value;
            }
            // The Original_ ZB values fill slots 294 to 311, with the flag for SPnZB at 292 + 2n.
            // SP1ZB therefore uses 294 and 295, and SP9ZB uses 310 and 311.
            if ((Original_FPR_SP1ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[294].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[295].Value = ((double)(Original_FPR_SP1ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[294].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[295].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP2ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[296].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[297].Value = ((double)(Original_FPR_SP2ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[296].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[297].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP3ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[298].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[299].Value = ((double)(Original_FPR_SP3ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[298].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[299].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP4ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[300].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[301].Value = ((double)(Original_FPR_SP4ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[300].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[301].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP5ZB uses slots 302 and 303, matching 292 + 10 and 2*99 + 104.
            if ((Original_FPR_SP5ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[302].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[303].Value = ((double)(Original_FPR_SP5ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[302].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[303].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP6ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[304].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[305].Value = ((double)(Original_FPR_SP6ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[304].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[305].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP7ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[306].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[307].Value = ((double)(Original_FPR_SP7ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[306].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[307].Value = global::System.DBNull.Value;
            }
            if ((Original_FPR_SP8ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[308].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[309].Value = ((double)(Original_FPR_SP8ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[308].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[309].Value = global::System.DBNull.Value;
            }
            // Original_FPR_SP9ZB uses slots 310 and 311, the last pair in the flagged double run.
            if ((Original_FPR_SP9ZB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[310].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[311].Value = ((double)(Original_FPR_SP9ZB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[310].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[311].Value = global::System.DBNull.Value;
            }
            // Original_DATC and Original_DATM fill single slots 312 and 313 with no flag, because
            // DateTime cannot be null here. The 2s + 104 mapping stops at this point.
            this.Adapter.UpdateCommand.Parameters[312].Value = ((System.DateTime)(Original_DATC));
            this.Adapter.UpdateCommand.Parameters[313].Value = ((System.DateTime)(Original_DATM));
            // Original_USR_IDM uses slots 314 and 315 as a flag-and-value pair. Example: null sets
            // 314 = 1 and 315 = DBNull.Value.
            if ((Original_USR_IDM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[314].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[315].Value = ((int)(Original_USR_IDM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[314].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[315].Value = global::System.DBNull.Value;
            }
            // Original_FPR_WS_MM fills the single slot 316, since a plain int has no flag.
            this.Adapter.UpdateCommand.Parameters[316].Value = ((int)(Original_FPR_WS_MM));
            // Original_FPR_CNC uses slots 317 and 318, the last Original_ pair. An empty string
            // sets the flag to 0.
            if ((Original_FPR_CNC == null)) {
                this.Adapter.UpdateCommand.Parameters[317].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[318].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[317].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[318].Value = ((string)(Original_FPR_CNC));
            }
            // Slot 319, the final one, takes FPR_ID. The method does not compare it with
            // Original_FPR_ID in slot 109; each is sent as passed.
            this.Adapter.UpdateCommand.Parameters[319].Value = ((int)(FPR_ID));
            // The state is read before any Open call, so that the finally block can tell whether
            // this call is the one that opened the connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested with a mask instead of an
            // equality check. Example: a caller that already opened the connection gives Open, the
            // test is false, and this call neither opens it nor later closes it.
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // If Open throws, the exception leaves the method before the try block starts, so
                // the finally block does not run for that call.
                this.Adapter.UpdateCommand.Connection.Open();
            }
            // returnValue is assigned only inside the try block. If ExecuteNonQuery throws, the
            // method exits through the finally block without returning a value.
            int returnValue;
            try {
                // ExecuteNonQuery runs the command with the 320 slot values just set and returns
                // the number of rows the provider reports as affected. The count is not checked
                // here, so a caller that needs to know whether any row changed must test the
                // result for 0.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                // The connection is closed only if it was Closed before the call. A connection the
                // caller opened stays open for further commands, while one opened here is closed
                // again, even when ExecuteNonQuery throws.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            // The affected-row count is returned unchanged. When the command fails, its exception
            // reaches the caller instead.
            return returnValue;
        }
    }
}
#pragma warning restore 1591
