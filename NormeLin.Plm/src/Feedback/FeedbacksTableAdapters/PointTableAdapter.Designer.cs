#pragma warning disable 1591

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
    public partial class PointTableAdapter : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(global::System.Nullable<int> WS_ID, global::System.Nullable<int> COM_ID, global::System.Nullable<int> DWG_ID, global::System.Nullable<int> ASS_ID, global::System.Nullable<int> PCE_ID, int FPR_PRC_CNT, int FPR_COM_MM, int FPR_DWG_MM, int FPR_ASS_MM, int FPR_PCE_MM, int CPY_ID, global::System.Nullable<int> FPR_DAT, global::System.Nullable<int> FPR_TIM, string FPR_COM, string FPR_DWG, string FPR_ASS, string FPR_PCE, global::System.Nullable<double> FPR_V1X, global::System.Nullable<double> FPR_V1Y, global::System.Nullable<double> FPR_V2X, global::System.Nullable<double> FPR_V2Y, global::System.Nullable<double> FPR_V3X, global::System.Nullable<double> FPR_V3Y, global::System.Nullable<double> FPR_V4X, global::System.Nullable<double> FPR_V4Y, global::System.Nullable<double> FPR_CP1X, global::System.Nullable<double> FPR_CP1Y, global::System.Nullable<double> FPR_CP1Z, global::System.Nullable<double> FPR_CP1R, global::System.Nullable<double> FPR_CP2X, global::System.Nullable<double> FPR_CP2Y, global::System.Nullable<double> FPR_CP2Z, global::System.Nullable<double> FPR_CP2R, global::System.Nullable<double> FPR_CP3X, global::System.Nullable<double> FPR_CP3Y, global::System.Nullable<double> FPR_CP3Z, global::System.Nullable<double> FPR_CP3R, global::System.Nullable<double> FPR_CP4X, global::System.Nullable<double> FPR_CP4Y, global::System.Nullable<double> FPR_CP4Z, global::System.Nullable<double> FPR_CP4R, global::System.Nullable<double> FPR_CP5X, global::System.Nullable<double> FPR_CP5Y, global::System.Nullable<double> FPR_CP5Z, global::System.Nullable<double> FPR_CP5R, global::System.Nullable<double> FPR_CP6X, global::System.Nullable<double> FPR_CP6Y, global::System.Nullable<double> FPR_CP6Z, global::System.Nullable<double> FPR_CP6R, global::System.Nullable<double> FPR_CP7X, global::System.Nullable<double> FPR_CP7Y, global::System.Nullable<double> FPR_CP7Z, global::System.Nullable<double> FPR_CP7R, global::System.Nullable<double> FPR_CP8X, global::System.Nullable<double> FPR_CP8Y, global::System.Nullable<double> FPR_CP8Z, global::System.Nullable<double> FPR_CP8R, global::System.Nullable<double> FPR_CP9X, global::System.Nullable<double> FPR_CP9Y, global::System.Nullable<double> FPR_CP9Z, global::System.Nullable<double> FPR_CP9R, global::System.Nullable<double> FPR_SP1X, global::System.Nullable<double> FPR_SP1Y, global::System.Nullable<double> FPR_SP1Z, global::System.Nullable<double> FPR_SP2X, global::System.Nullable<double> FPR_SP2Y, global::System.Nullable<double> FPR_SP2Z, global::System.Nullable<double> FPR_SP3X, global::System.Nullable<double> FPR_SP3Y, global::System.Nullable<double> FPR_SP3Z, global::System.Nullable<double> FPR_SP4X, global::System.Nullable<double> FPR_SP4Y, global::System.Nullable<double> FPR_SP4Z, global::System.Nullable<double> FPR_SP5X, global::System.Nullable<double> FPR_SP5Y, global::System.Nullable<double> FPR_SP5Z, global::System.Nullable<double> FPR_SP6X, global::System.Nullable<double> FPR_SP6Y, global::System.Nullable<double> FPR_SP6Z, global::System.Nullable<double> FPR_SP7X, global::System.Nullable<double> FPR_SP7Y, global::System.Nullable<double> FPR_SP7Z, global::System.Nullable<double> FPR_SP8X, global::System.Nullable<double> FPR_SP8Y, global::System.Nullable<double> FPR_SP8Z, global::System.Nullable<double> FPR_SP9X, global::System.Nullable<double> FPR_SP9Y, global::System.Nullable<double> FPR_SP9Z, global::System.Nullable<double> FPR_OX, global::System.Nullable<double> FPR_OY, global::System.Nullable<double> FPR_OZ, global::System.Nullable<double> FPR_OA, global::System.Nullable<double> FPR_LB, global::System.Nullable<double> FPR_RI, global::System.Nullable<double> FPR_RF, global::System.Nullable<double> FPR_SP1ZB, global::System.Nullable<double> FPR_SP2ZB, global::System.Nullable<double> FPR_SP3ZB, global::System.Nullable<double> FPR_SP4ZB, global::System.Nullable<double> FPR_SP5ZB, global::System.Nullable<double> FPR_SP6ZB, global::System.Nullable<double> FPR_SP7ZB, global::System.Nullable<double> FPR_SP8ZB, global::System.Nullable<double> FPR_SP9ZB, System.DateTime DATC, System.DateTime DATM, global::System.Nullable<int> USR_IDM, int FPR_WS_MM, string FPR_CNC) {
            if ((WS_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[0].Value = ((int)(WS_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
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
            this.Adapter.InsertCommand.Parameters[5].Value = ((int)(FPR_PRC_CNT));
            this.Adapter.InsertCommand.Parameters[6].Value = ((int)(FPR_COM_MM));
            this.Adapter.InsertCommand.Parameters[7].Value = ((int)(FPR_DWG_MM));
            this.Adapter.InsertCommand.Parameters[8].Value = ((int)(FPR_ASS_MM));
            this.Adapter.InsertCommand.Parameters[9].Value = ((int)(FPR_PCE_MM));
            this.Adapter.InsertCommand.Parameters[10].Value = ((int)(CPY_ID));
            if ((FPR_DAT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((int)(FPR_DAT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((FPR_TIM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((int)(FPR_TIM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((FPR_COM == null)) {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = ((string)(FPR_COM));
            }
            if ((FPR_DWG == null)) {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = ((string)(FPR_DWG));
            }
            if ((FPR_ASS == null)) {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = ((string)(FPR_ASS));
            }
            if ((FPR_PCE == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(FPR_PCE));
            }
            if ((FPR_V1X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((double)(FPR_V1X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((FPR_V1Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((double)(FPR_V1Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((FPR_V2X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((double)(FPR_V2X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((FPR_V2Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((double)(FPR_V2Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((FPR_V3X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((double)(FPR_V3X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((FPR_V3Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((double)(FPR_V3Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((FPR_V4X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((double)(FPR_V4X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((FPR_V4Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((double)(FPR_V4Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((double)(FPR_CP1X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((double)(FPR_CP1Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((double)(FPR_CP1Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP1R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((double)(FPR_CP1R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((double)(FPR_CP2X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((double)(FPR_CP2Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((double)(FPR_CP2Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP2R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((double)(FPR_CP2R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((double)(FPR_CP3X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((double)(FPR_CP3Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((double)(FPR_CP3Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP3R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((double)(FPR_CP3R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((double)(FPR_CP4X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((double)(FPR_CP4Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((double)(FPR_CP4Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP4R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((double)(FPR_CP4R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((double)(FPR_CP5X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((double)(FPR_CP5Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((double)(FPR_CP5Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP5R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((double)(FPR_CP5R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((double)(FPR_CP6X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((double)(FPR_CP6Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((double)(FPR_CP6Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP6R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((double)(FPR_CP6R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((double)(FPR_CP7X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((double)(FPR_CP7Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((double)(FPR_CP7Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP7R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((double)(FPR_CP7R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((double)(FPR_CP8X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((double)(FPR_CP8Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[55].Value = ((double)(FPR_CP8Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP8R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((double)(FPR_CP8R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[57].Value = ((double)(FPR_CP9X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[58].Value = ((double)(FPR_CP9Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((double)(FPR_CP9Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((FPR_CP9R.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[60].Value = ((double)(FPR_CP9R.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[61].Value = ((double)(FPR_SP1X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[62].Value = ((double)(FPR_SP1Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[63].Value = ((double)(FPR_SP1Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[64].Value = ((double)(FPR_SP2X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[65].Value = ((double)(FPR_SP2Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[66].Value = ((double)(FPR_SP2Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[67].Value = ((double)(FPR_SP3X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[68].Value = ((double)(FPR_SP3Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[69].Value = ((double)(FPR_SP3Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((double)(FPR_SP4X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[71].Value = ((double)(FPR_SP4Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[72].Value = ((double)(FPR_SP4Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[73].Value = ((double)(FPR_SP5X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[74].Value = ((double)(FPR_SP5Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[75].Value = ((double)(FPR_SP5Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[76].Value = ((double)(FPR_SP6X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((double)(FPR_SP6Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[78].Value = ((double)(FPR_SP6Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[79].Value = ((double)(FPR_SP7X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[80].Value = ((double)(FPR_SP7Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[81].Value = ((double)(FPR_SP7Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[82].Value = ((double)(FPR_SP8X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[83].Value = ((double)(FPR_SP8Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[84].Value = ((double)(FPR_SP8Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[85].Value = ((double)(FPR_SP9X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[86].Value = ((double)(FPR_SP9Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9Z.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[87].Value = ((double)(FPR_SP9Z.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            if ((FPR_OX.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[88].Value = ((double)(FPR_OX.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((FPR_OY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[89].Value = ((double)(FPR_OY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((FPR_OZ.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[90].Value = ((double)(FPR_OZ.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((FPR_OA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[91].Value = ((double)(FPR_OA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            if ((FPR_LB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[92].Value = ((double)(FPR_LB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((FPR_RI.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[93].Value = ((double)(FPR_RI.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            if ((FPR_RF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((double)(FPR_RF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP1ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[95].Value = ((double)(FPR_SP1ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP2ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[96].Value = ((double)(FPR_SP2ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP3ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[97].Value = ((double)(FPR_SP3ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP4ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[98].Value = ((double)(FPR_SP4ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP5ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[99].Value = ((double)(FPR_SP5ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP6ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[100].Value = ((double)(FPR_SP6ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP7ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[101].Value = ((double)(FPR_SP7ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP8ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[102].Value = ((double)(FPR_SP8ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((FPR_SP9ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[103].Value = ((double)(FPR_SP9ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[104].Value = ((System.DateTime)(DATC));
            this.Adapter.InsertCommand.Parameters[105].Value = ((System.DateTime)(DATM));
            if ((USR_IDM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[106].Value = ((int)(USR_IDM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[107].Value = ((int)(FPR_WS_MM));
            if ((FPR_CNC == null)) {
                this.Adapter.InsertCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[108].Value = ((string)(FPR_CNC));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
