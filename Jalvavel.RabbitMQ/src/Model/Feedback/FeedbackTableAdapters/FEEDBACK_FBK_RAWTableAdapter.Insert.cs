/*
 * Writes a single row into the feedback raw table by copying 110 caller-supplied values, in order,
 * into the parameters of the adapter's prepared insert command and then executing it. The
 * component attributes on the class let designer tooling treat it as a data object, and the
 * attribute on Insert marks that method as the default insert operation for data-source controls.
 * Control runs straight through: fill parameters 0 to 109, make sure the connection is open,
 * execute, restore the connection's closed state, and return the provider's affected-row count.
 * The only state involved is the one command object held by Adapter, which every call rewrites.
 */
namespace Jalvavel.RabbitMQ.Model.Feedback.FeedbackTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSD" +
        "esigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class FEEDBACK_FBK_RAWTableAdapter : global::System.ComponentModel.Component {

            /// <summary>
            /// Inserts one row directly, without going through a DataTable or the adapter's Update
            /// path, and returns whatever ExecuteNonQuery reports, normally the number of rows
            /// affected. Each argument is copied into the InsertCommand parameter at a fixed
            /// position, so the argument order, the parameter indices below and the parameter order
            /// inside the command must all line up. Because the values are written into the single
            /// shared InsertCommand before it runs, overlapping calls on one adapter instance would
            /// overwrite each other's values. Exceptions from opening the connection or from
            /// executing the command are not caught and reach the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
            public virtual int Insert(global::System.Nullable<int> COM_ID, global::System.Nullable<int> DWG_ID, global::System.Nullable<int> ASS_ID, global::System.Nullable<int> PCE_ID, global::System.Nullable<int> PRF_ID, global::System.Nullable<int> MAT_ID, global::System.Nullable<int> TRT_ID, global::System.Nullable<int> WS_ID, global::System.Nullable<int> MEF_ID, global::System.Nullable<int> NES_ID, global::System.Nullable<int> BAR_ID, int FFR_PRC_CNT, byte FFR_COM_MM, byte FFR_DWG_MM, byte FFR_ASS_MM, byte FFR_PCE_MM, byte FFR_PRF_MM, byte FFR_MAT_MM, byte FFR_TRT_MM, byte FFR_WS_MM, byte FFR_MEF_MM, byte FFR_BAR_MM, int CPY_ID, int FFR_DAT, int FFR_TIM, string FFR_OPE, string FFR_TYP, global::System.Nullable<double> FFR_RMT1, global::System.Nullable<double> FFR_RMT2, global::System.Nullable<double> FFR_RMT3, global::System.Nullable<double> FFR_RMT4, global::System.Nullable<double> FFR_RMT5, global::System.Nullable<double> FFR_RMT6, global::System.Nullable<double> FFR_RMT7, global::System.Nullable<double> FFR_RMT8, global::System.Nullable<double> FFR_RMT9, global::System.Nullable<double> FFR_RMT10, global::System.Nullable<double> FFR_RMT11, global::System.Nullable<double> FFR_RMT12, string FFR_COM, string FFR_DWG, string FFR_RP, string FFR_RS, string FFR_PRF, string FFR_MAT, string FFR_TRT, string FFR_CAT, global::System.Nullable<double> FFR_LEN, global::System.Nullable<double> FFR_WDT, global::System.Nullable<double> FFR_THK, string FFR_CNC, string FFR_MEF, global::System.Nullable<int> FFR_PER, global::System.Nullable<int> FFR_PUN, global::System.Nullable<int> FFR_MAR, global::System.Nullable<int> FFR_CUT, global::System.Nullable<int> FFR_GRU, global::System.Nullable<int> FFR_PLI, global::System.Nullable<int> FFR_CHF, global::System.Nullable<double> FFR_CHU, global::System.Nullable<int> FFR_NBP, global::System.Nullable<int> FFR_BON, global::System.Nullable<double> FFR_PDS, global::System.Nullable<double> FFR_SRF, string FFR_GRP, string FFR_DES, string FFR_CBR, string FFR_SBR, global::System.Nullable<int> FFR_DATD, global::System.Nullable<int> FFR_TIMD, global::System.Nullable<double> FFR_NP0, global::System.Nullable<double> FFR_HGT, global::System.Nullable<int> FFR_QI, global::System.Nullable<int> FFR_NP, string FFR_NT, global::System.Nullable<double> FFR_CUST, string FFR_NEST, global::System.Nullable<double> FFR_RMT13, global::System.Nullable<double> FFR_RMT14, global::System.Nullable<double> FFR_RMT15, global::System.Nullable<double> FFR_RMT16, global::System.Nullable<double> FFR_RMT17, global::System.Nullable<double> FFR_RMT18, global::System.Nullable<double> FFR_RMT19, global::System.Nullable<double> FFR_RMT20, global::System.Nullable<double> FFR_RMT21, global::System.Nullable<double> FFR_RMT22, global::System.Nullable<double> FFR_RMT23, global::System.Nullable<double> FFR_RMT24, global::System.Nullable<double> FFR_RMT25, global::System.Nullable<double> FFR_RMT26, global::System.Nullable<double> FFR_RMT27, global::System.Nullable<double> FFR_RMT28, global::System.Nullable<double> FFR_RMT29, global::System.Nullable<double> FFR_RMT30, string FFR_CL, string FFR_FO, global::System.Nullable<int> FFR_TYPE_G, global::System.Nullable<double> FFR_TOT_MAN, global::System.Nullable<double> FFR_ECR, global::System.Nullable<int> FFR_CNW, global::System.Nullable<int> EMP_ID, byte FFR_EMP_MM, global::System.Nullable<byte> FFR_PL, global::System.Nullable<global::System.Guid> FFR_GUID, global::System.Nullable<int> TBH_ID, global::System.Nullable<int> BDL_ID, System.DateTime DATC, System.DateTime DATM, global::System.Nullable<int> USR_IDM) {
                // Every nullable argument follows this pattern. When it has a value, that value is
                // written to the parameter. When it is null, DBNull.Value is written, so the
                // column receives SQL NULL. For example, COM_ID = 42 sends 42, and COM_ID = null
                // sends NULL.
                if ((COM_ID.HasValue == true)) {
                    // The cast leaves the value as it is. Assigning it to the object-typed Value
                    // boxes the int, which the provider reads back by its runtime type.
                    this.Adapter.InsertCommand.Parameters[0].Value = ((int)(COM_ID.Value));
                }
                else {
                    // DBNull.Value, and not a C# null, is what ADO.NET sends as SQL NULL.
                    // Providers generally treat a parameter whose Value is null as not supplied.
                    this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
                }
                // Parameter positions are matched by index and not by name. DWG_ID must stay at
                // position 1 for as long as the command's parameter collection keeps that column
                // second.
                if ((DWG_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[1].Value = ((int)(DWG_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
                }
                // ASS_ID fills position 2. Changing the order of these blocks without changing the
                // command would silently put IDs into the wrong columns, because every one of them
                // is an int and no type error would appear.
                if ((ASS_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[2].Value = ((int)(ASS_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
                }
                // PCE_ID goes to position 3. The null handling matches the earlier ID blocks, so a
                // missing piece reference is stored as NULL and not as zero.
                if ((PCE_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[3].Value = ((int)(PCE_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
                }
                // PRF_ID at position 4. An explicit 0 from the caller is a real value and is sent
                // as 0. Only a null argument becomes NULL.
                if ((PRF_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[4].Value = ((int)(PRF_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
                }
                // MAT_ID at position 5, handled in the same way as the other nullable ints.
                if ((MAT_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[5].Value = ((int)(MAT_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
                }
                // TRT_ID at position 6.
                if ((TRT_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[6].Value = ((int)(TRT_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
                }
                // WS_ID at position 7.
                if ((WS_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[7].Value = ((int)(WS_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
                }
                // MEF_ID at position 8.
                if ((MEF_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[8].Value = ((int)(MEF_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
                }
                // NES_ID at position 9. This block shares its pattern with the whole 0–10 run of
                // optional integer keys.
                if ((NES_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[9].Value = ((int)(NES_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
                }
                // BAR_ID closes the optional-ID run at position 10. From position 11 onward the
                // arguments are non-nullable, so no null branch exists.
                if ((BAR_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[10].Value = ((int)(BAR_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
                }
                // Positions 11 through 24 come from non-nullable arguments. They are always sent
                // as concrete values and can never become NULL. A caller that has no meaningful
                // count still has to pass a number, for example 0, and that number is stored.
                this.Adapter.InsertCommand.Parameters[11].Value = ((int)(FFR_PRC_CNT));
                // The byte arguments at positions 12 to 21 can only hold 0 to 255 by their C#
                // type. Any range check on a wider value therefore happens in the caller, before
                // the conversion to byte.
                this.Adapter.InsertCommand.Parameters[12].Value = ((byte)(FFR_COM_MM));
                this.Adapter.InsertCommand.Parameters[13].Value = ((byte)(FFR_DWG_MM));
                this.Adapter.InsertCommand.Parameters[14].Value = ((byte)(FFR_ASS_MM));
                this.Adapter.InsertCommand.Parameters[15].Value = ((byte)(FFR_PCE_MM));
                this.Adapter.InsertCommand.Parameters[16].Value = ((byte)(FFR_PRF_MM));
                this.Adapter.InsertCommand.Parameters[17].Value = ((byte)(FFR_MAT_MM));
                this.Adapter.InsertCommand.Parameters[18].Value = ((byte)(FFR_TRT_MM));
                this.Adapter.InsertCommand.Parameters[19].Value = ((byte)(FFR_WS_MM));
                this.Adapter.InsertCommand.Parameters[20].Value = ((byte)(FFR_MEF_MM));
                this.Adapter.InsertCommand.Parameters[21].Value = ((byte)(FFR_BAR_MM));
                // CPY_ID is a required int at position 22. Unlike the leading IDs it has no
                // nullable form, so each inserted row carries an explicit value here.
                this.Adapter.InsertCommand.Parameters[22].Value = ((int)(CPY_ID));
                // FFR_DAT and FFR_TIM are passed through as plain ints at positions 23 and 24. No
                // date or time conversion happens in this method, so whatever encoding the caller
                // uses is stored unchanged.
                this.Adapter.InsertCommand.Parameters[23].Value = ((int)(FFR_DAT));
                this.Adapter.InsertCommand.Parameters[24].Value = ((int)(FFR_TIM));
                // String arguments are reference types, so they are tested against null directly
                // instead of through HasValue. A null FFR_OPE becomes SQL NULL at position 25.
                if ((FFR_OPE == null)) {
                    this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
                }
                else {
                    // A non-null string is passed as it is, with no trimming or length check.
                    // Whether an over-long value is truncated or rejected depends on the
                    // parameter's declared size and on the database.
                    this.Adapter.InsertCommand.Parameters[25].Value = ((string)(FFR_OPE));
                }
                // FFR_TYP at position 26 follows the same rule: null becomes NULL, and any other
                // string is sent unchanged.
                if ((FFR_TYP == null)) {
                    this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[26].Value = ((string)(FFR_TYP));
                }
                // FFR_RMT1 through FFR_RMT12 occupy positions 27 to 38, so for this run the
                // position is the suffix plus 26. For example, FFR_RMT5 lands at 5 + 26 = 31.
                if ((FFR_RMT1.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[27].Value = ((double)(FFR_RMT1.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
                }
                // FFR_RMT2 goes to 28. Each nullable double is boxed as a double, so the parameter
                // must accept a floating-point value at this position.
                if ((FFR_RMT2.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[28].Value = ((double)(FFR_RMT2.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
                }
                // FFR_RMT3 goes to position 29.
                if ((FFR_RMT3.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[29].Value = ((double)(FFR_RMT3.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
                }
                // FFR_RMT4 goes to position 30.
                if ((FFR_RMT4.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[30].Value = ((double)(FFR_RMT4.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
                }
                // FFR_RMT5 goes to position 31, which matches the worked mapping above.
                if ((FFR_RMT5.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[31].Value = ((double)(FFR_RMT5.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
                }
                // FFR_RMT6 goes to position 32.
                if ((FFR_RMT6.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[32].Value = ((double)(FFR_RMT6.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
                }
                // FFR_RMT7 goes to position 33.
                if ((FFR_RMT7.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[33].Value = ((double)(FFR_RMT7.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
                }
                // FFR_RMT8 goes to position 34.
                if ((FFR_RMT8.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[34].Value = ((double)(FFR_RMT8.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
                }
                // FFR_RMT9 goes to position 35.
                if ((FFR_RMT9.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[35].Value = ((double)(FFR_RMT9.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
                }
                // FFR_RMT10 goes to position 36.
                if ((FFR_RMT10.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[36].Value = ((double)(FFR_RMT10.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
                }
                // FFR_RMT11 goes to position 37.
                if ((FFR_RMT11.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[37].Value = ((double)(FFR_RMT11.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
                }
                // FFR_RMT12 at position 38 ends the first RMT run. The series continues with
                // FFR_RMT13 only at position 77, after the descriptive fields.
                if ((FFR_RMT12.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[38].Value = ((double)(FFR_RMT12.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
                }
                // Positions 39 to 46 are eight optional strings in a row. Each one turns null into
                // NULL and passes any other value through unchanged.
                if ((FFR_COM == null)) {
                    this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[39].Value = ((string)(FFR_COM));
                }
                // FFR_DWG at position 40.
                if ((FFR_DWG == null)) {
                    this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[40].Value = ((string)(FFR_DWG));
                }
                // FFR_RP at position 41.
                if ((FFR_RP == null)) {
                    this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[41].Value = ((string)(FFR_RP));
                }
                // FFR_RS at position 42.
                if ((FFR_RS == null)) {
                    this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[42].Value = ((string)(FFR_RS));
                }
                // FFR_PRF at position 43. It is a separate column from PRF_ID at position 4, and
                // the method sets both independently without checking that they agree.
                if ((FFR_PRF == null)) {
                    this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[43].Value = ((string)(FFR_PRF));
                }
                // FFR_MAT at position 44. As with FFR_PRF, nothing here relates it to MAT_ID.
                if ((FFR_MAT == null)) {
                    this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[44].Value = ((string)(FFR_MAT));
                }
                // FFR_TRT at position 45.
                if ((FFR_TRT == null)) {
                    this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[45].Value = ((string)(FFR_TRT));
                }
                // FFR_CAT at position 46 closes this string run.
                if ((FFR_CAT == null)) {
                    this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[46].Value = ((string)(FFR_CAT));
                }
                // Positions 47 to 49 take three optional doubles. A null dimension is stored as
                // NULL and is not replaced by zero.
                if ((FFR_LEN.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[47].Value = ((double)(FFR_LEN.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
                }
                // FFR_WDT at position 48.
                if ((FFR_WDT.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[48].Value = ((double)(FFR_WDT.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
                }
                // FFR_THK at position 49.
                if ((FFR_THK.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[49].Value = ((double)(FFR_THK.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
                }
                // Positions 50 and 51 switch back to strings. The parameter types along this list
                // alternate, so each position's parameter type must match the boxed value written
                // to it.
                if ((FFR_CNC == null)) {
                    this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[50].Value = ((string)(FFR_CNC));
                }
                // FFR_MEF at position 51. It is independent of MEF_ID at position 8.
                if ((FFR_MEF == null)) {
                    this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[51].Value = ((string)(FFR_MEF));
                }
                // Positions 52 to 58 are optional ints. Position 59 is the exception in this
                // stretch and carries a double.
                if ((FFR_PER.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[52].Value = ((int)(FFR_PER.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
                }
                // FFR_PUN at position 53.
                if ((FFR_PUN.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[53].Value = ((int)(FFR_PUN.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
                }
                // FFR_MAR at position 54.
                if ((FFR_MAR.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[54].Value = ((int)(FFR_MAR.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
                }
                // FFR_CUT at position 55.
                if ((FFR_CUT.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[55].Value = ((int)(FFR_CUT.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
                }
                // FFR_GRU at position 56.
                if ((FFR_GRU.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[56].Value = ((int)(FFR_GRU.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
                }
                // FFR_PLI at position 57.
                if ((FFR_PLI.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[57].Value = ((int)(FFR_PLI.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
                }
                // FFR_CHF at position 58 is an int, while FFR_CHU just after it is a double. The
                // types are close enough that swapping the two blocks could go unnoticed.
                if ((FFR_CHF.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[58].Value = ((int)(FFR_CHF.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
                }
                // FFR_CHU is boxed as a double at position 59, between the int-valued positions 58
                // and 60.
                if ((FFR_CHU.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[59].Value = ((double)(FFR_CHU.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
                }
                // FFR_NBP is an optional int at position 60.
                if ((FFR_NBP.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[60].Value = ((int)(FFR_NBP.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
                }
                // FFR_BON is an optional int at position 61.
                if ((FFR_BON.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[61].Value = ((int)(FFR_BON.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
                }
                // Positions 62 and 63 take optional doubles, FFR_PDS and then FFR_SRF.
                if ((FFR_PDS.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[62].Value = ((double)(FFR_PDS.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
                }
                // FFR_SRF at position 63.
                if ((FFR_SRF.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[63].Value = ((double)(FFR_SRF.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
                }
                // Positions 64 to 67 hold four optional strings with the usual null-to-NULL rule.
                if ((FFR_GRP == null)) {
                    this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[64].Value = ((string)(FFR_GRP));
                }
                // FFR_DES at position 65.
                if ((FFR_DES == null)) {
                    this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[65].Value = ((string)(FFR_DES));
                }
                // FFR_CBR at position 66.
                if ((FFR_CBR == null)) {
                    this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[66].Value = ((string)(FFR_CBR));
                }
                // FFR_SBR at position 67.
                if ((FFR_SBR == null)) {
                    this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[67].Value = ((string)(FFR_SBR));
                }
                // FFR_DATD and FFR_TIMD at positions 68 and 69 are nullable ints. FFR_DAT and
                // FFR_TIM earlier are required, so only this pair can be stored as NULL.
                if ((FFR_DATD.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[68].Value = ((int)(FFR_DATD.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
                }
                // FFR_TIMD at position 69. It is handled independently of FFR_DATD, so either one
                // can be NULL while the other holds a value.
                if ((FFR_TIMD.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[69].Value = ((int)(FFR_TIMD.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
                }
                // FFR_NP0 at position 70 is a double. FFR_NP at position 73 is an int, so the two
                // are not interchangeable even though their names are similar.
                if ((FFR_NP0.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[70].Value = ((double)(FFR_NP0.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
                }
                // FFR_HGT is an optional double at position 71.
                if ((FFR_HGT.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[71].Value = ((double)(FFR_HGT.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
                }
                // FFR_QI is an optional int at position 72.
                if ((FFR_QI.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[72].Value = ((int)(FFR_QI.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
                }
                // FFR_NP is an optional int at position 73.
                if ((FFR_NP.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[73].Value = ((int)(FFR_NP.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
                }
                // FFR_NT is an optional string at position 74.
                if ((FFR_NT == null)) {
                    this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[74].Value = ((string)(FFR_NT));
                }
                // FFR_CUST is an optional double at position 75.
                if ((FFR_CUST.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[75].Value = ((double)(FFR_CUST.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
                }
                // FFR_NEST is an optional string at position 76. It is independent of NES_ID at
                // position 9.
                if ((FFR_NEST == null)) {
                    this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[76].Value = ((string)(FFR_NEST));
                }
                // FFR_RMT13 through FFR_RMT30 fill positions 77 to 94, so here the position is the
                // suffix plus 64. For example, FFR_RMT20 goes to 20 + 64 = 84.
                if ((FFR_RMT13.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[77].Value = ((double)(FFR_RMT13.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
                }
                // FFR_RMT14 at position 78.
                if ((FFR_RMT14.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[78].Value = ((double)(FFR_RMT14.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
                }
                // FFR_RMT15 at position 79.
                if ((FFR_RMT15.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[79].Value = ((double)(FFR_RMT15.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
                }
                // FFR_RMT16 at position 80.
                if ((FFR_RMT16.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[80].Value = ((double)(FFR_RMT16.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
                }
                // FFR_RMT17 at position 81.
                if ((FFR_RMT17.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[81].Value = ((double)(FFR_RMT17.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
                }
                // FFR_RMT18 at position 82.
                if ((FFR_RMT18.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[82].Value = ((double)(FFR_RMT18.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
                }
                // FFR_RMT19 at position 83.
                if ((FFR_RMT19.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[83].Value = ((double)(FFR_RMT19.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
                }
                // FFR_RMT20 at position 84, which matches the offset of 64.
                if ((FFR_RMT20.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[84].Value = ((double)(FFR_RMT20.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
                }
                // FFR_RMT21 at position 85.
                if ((FFR_RMT21.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[85].Value = ((double)(FFR_RMT21.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
                }
                // FFR_RMT22 at position 86.
                if ((FFR_RMT22.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[86].Value = ((double)(FFR_RMT22.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
                }
                // FFR_RMT23 at position 87.
                if ((FFR_RMT23.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[87].Value = ((double)(FFR_RMT23.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
                }
                // FFR_RMT24 at position 88.
                if ((FFR_RMT24.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[88].Value = ((double)(FFR_RMT24.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
                }
                // FFR_RMT25 at position 89.
                if ((FFR_RMT25.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[89].Value = ((double)(FFR_RMT25.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
                }
                // FFR_RMT26 at position 90.
                if ((FFR_RMT26.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[90].Value = ((double)(FFR_RMT26.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
                }
                // FFR_RMT27 at position 91.
                if ((FFR_RMT27.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[91].Value = ((double)(FFR_RMT27.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
                }
                // FFR_RMT28 at position 92.
                if ((FFR_RMT28.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[92].Value = ((double)(FFR_RMT28.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[92].Value = global::System.DBNull.Value;
                }
                // FFR_RMT29 at position 93.
                if ((FFR_RMT29.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[93].Value = ((double)(FFR_RMT29.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
                }
                // FFR_RMT30 at position 94, which is 30 + 64, is the last value in the second RMT
                // run.
                if ((FFR_RMT30.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[94].Value = ((double)(FFR_RMT30.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
                }
                // FFR_CL and FFR_FO at positions 95 and 96 are optional strings.
                if ((FFR_CL == null)) {
                    this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[95].Value = ((string)(FFR_CL));
                }
                // FFR_FO at position 96.
                if ((FFR_FO == null)) {
                    this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.InsertCommand.Parameters[96].Value = ((string)(FFR_FO));
                }
                // FFR_TYPE_G is an optional int at position 97. It is a different column from the
                // required string FFR_TYP at position 26.
                if ((FFR_TYPE_G.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[97].Value = ((int)(FFR_TYPE_G.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
                }
                // FFR_TOT_MAN and FFR_ECR at positions 98 and 99 are optional doubles.
                if ((FFR_TOT_MAN.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[98].Value = ((double)(FFR_TOT_MAN.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
                }
                // FFR_ECR at position 99.
                if ((FFR_ECR.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[99].Value = ((double)(FFR_ECR.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
                }
                // FFR_CNW is an optional int at position 100.
                if ((FFR_CNW.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[100].Value = ((int)(FFR_CNW.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
                }
                // EMP_ID at position 101 is nullable, but its companion byte FFR_EMP_MM at
                // position 102 is not.
                if ((EMP_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[101].Value = ((int)(EMP_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
                }
                // FFR_EMP_MM always sends a byte, even when EMP_ID is null. This matches the other
                // required _MM bytes at positions 12 to 21.
                this.Adapter.InsertCommand.Parameters[102].Value = ((byte)(FFR_EMP_MM));
                // FFR_PL is the one nullable byte. It is boxed as a byte, not an int, at position
                // 103.
                if ((FFR_PL.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[103].Value = ((byte)(FFR_PL.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
                }
                // The method never generates a GUID. A null FFR_GUID is stored as NULL, and only a
                // caller-supplied Guid is written at position 104.
                if ((FFR_GUID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[104].Value = ((System.Guid)(FFR_GUID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[104].Value = global::System.DBNull.Value;
                }
                // TBH_ID is an optional int at position 105.
                if ((TBH_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[105].Value = ((int)(TBH_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
                }
                // BDL_ID is an optional int at position 106.
                if ((BDL_ID.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[106].Value = ((int)(BDL_ID.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
                }
                // DATC and DATM are required DateTime values at positions 107 and 108. The method
                // does not substitute the current time, so a default(DateTime) from the caller is
                // sent as it is.
                this.Adapter.InsertCommand.Parameters[107].Value = ((System.DateTime)(DATC));
                // DATM is set independently of DATC, and nothing here keeps one later than the
                // other.
                this.Adapter.InsertCommand.Parameters[108].Value = ((System.DateTime)(DATM));
                // USR_IDM fills position 109, the last slot, which brings the total to 110
                // parameters set, 0 through 109, each exactly once.
                if ((USR_IDM.HasValue == true)) {
                    this.Adapter.InsertCommand.Parameters[109].Value = ((int)(USR_IDM.Value));
                }
                else {
                    this.Adapter.InsertCommand.Parameters[109].Value = global::System.DBNull.Value;
                }
                // The state is saved before anything is opened, so the finally block can leave the
                // connection as it found it.
                global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
                // ConnectionState is a flags enum, so the Open bit is masked instead of the whole
                // value being compared. For example, Open|Executing is 1|4 = 5, and 5 & 1 = 1
                // counts as open, so Open() is not called again.
                if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                            != global::System.Data.ConnectionState.Open)) {
                    // If Open() throws, the exception leaves the method before the try block
                    // starts, so the finally block does not run for this failure.
                    this.Adapter.InsertCommand.Connection.Open();
                }
                // The variable is assigned only inside the try block, and only a successful
                // ExecuteNonQuery reaches the return.
                int returnValue;
                try {
                    // Runs the insert using the parameter values written above. Any provider or
                    // database error propagates after the finally block has run.
                    returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                }
                finally {
                    // The connection is closed only when it was exactly Closed before the call. A
                    // connection that the caller had already opened stays open, so callers can
                    // batch several inserts on one open connection.
                    if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                        this.Adapter.InsertCommand.Connection.Close();
                    }
                }
                // Returns the count reported by ExecuteNonQuery, which is normally 1 for a
                // single-row insert. The exact value is whatever the provider reports.
                return returnValue;
            }
        }
}
