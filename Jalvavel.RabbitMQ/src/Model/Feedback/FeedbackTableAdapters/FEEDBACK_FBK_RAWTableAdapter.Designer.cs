namespace Jalvavel.RabbitMQ.Model.Feedback.FeedbackTableAdapters {
    
    
    public partial class FEEDBACK_FBK_RAWTableAdapter : global::System.ComponentModel.Component {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(global::System.Nullable<int> COM_ID, global::System.Nullable<int> DWG_ID, global::System.Nullable<int> ASS_ID, global::System.Nullable<int> PCE_ID, global::System.Nullable<int> PRF_ID, global::System.Nullable<int> MAT_ID, global::System.Nullable<int> TRT_ID, global::System.Nullable<int> WS_ID, global::System.Nullable<int> MEF_ID, global::System.Nullable<int> NES_ID, global::System.Nullable<int> BAR_ID, int FFR_PRC_CNT, byte FFR_COM_MM, byte FFR_DWG_MM, byte FFR_ASS_MM, byte FFR_PCE_MM, byte FFR_PRF_MM, byte FFR_MAT_MM, byte FFR_TRT_MM, byte FFR_WS_MM, byte FFR_MEF_MM, byte FFR_BAR_MM, int CPY_ID, int FFR_DAT, int FFR_TIM, string FFR_OPE, string FFR_TYP, global::System.Nullable<double> FFR_RMT1, global::System.Nullable<double> FFR_RMT2, global::System.Nullable<double> FFR_RMT3, global::System.Nullable<double> FFR_RMT4, global::System.Nullable<double> FFR_RMT5, global::System.Nullable<double> FFR_RMT6, global::System.Nullable<double> FFR_RMT7, global::System.Nullable<double> FFR_RMT8, global::System.Nullable<double> FFR_RMT9, global::System.Nullable<double> FFR_RMT10, global::System.Nullable<double> FFR_RMT11, global::System.Nullable<double> FFR_RMT12, string FFR_COM, string FFR_DWG, string FFR_RP, string FFR_RS, string FFR_PRF, string FFR_MAT, string FFR_TRT, string FFR_CAT, global::System.Nullable<double> FFR_LEN, global::System.Nullable<double> FFR_WDT, global::System.Nullable<double> FFR_THK, string FFR_CNC, string FFR_MEF, global::System.Nullable<int> FFR_PER, global::System.Nullable<int> FFR_PUN, global::System.Nullable<int> FFR_MAR, global::System.Nullable<int> FFR_CUT, global::System.Nullable<int> FFR_GRU, global::System.Nullable<int> FFR_PLI, global::System.Nullable<int> FFR_CHF, global::System.Nullable<double> FFR_CHU, global::System.Nullable<int> FFR_NBP, global::System.Nullable<int> FFR_BON, global::System.Nullable<double> FFR_PDS, global::System.Nullable<double> FFR_SRF, string FFR_GRP, string FFR_DES, string FFR_CBR, string FFR_SBR, global::System.Nullable<int> FFR_DATD, global::System.Nullable<int> FFR_TIMD, global::System.Nullable<double> FFR_NP0, global::System.Nullable<double> FFR_HGT, global::System.Nullable<int> FFR_QI, global::System.Nullable<int> FFR_NP, string FFR_NT, global::System.Nullable<double> FFR_CUST, string FFR_NEST, global::System.Nullable<double> FFR_RMT13, global::System.Nullable<double> FFR_RMT14, global::System.Nullable<double> FFR_RMT15, global::System.Nullable<double> FFR_RMT16, global::System.Nullable<double> FFR_RMT17, global::System.Nullable<double> FFR_RMT18, global::System.Nullable<double> FFR_RMT19, global::System.Nullable<double> FFR_RMT20, global::System.Nullable<double> FFR_RMT21, global::System.Nullable<double> FFR_RMT22, global::System.Nullable<double> FFR_RMT23, global::System.Nullable<double> FFR_RMT24, global::System.Nullable<double> FFR_RMT25, global::System.Nullable<double> FFR_RMT26, global::System.Nullable<double> FFR_RMT27, global::System.Nullable<double> FFR_RMT28, global::System.Nullable<double> FFR_RMT29, global::System.Nullable<double> FFR_RMT30, string FFR_CL, string FFR_FO, global::System.Nullable<int> FFR_TYPE_G, global::System.Nullable<double> FFR_TOT_MAN, global::System.Nullable<double> FFR_ECR, global::System.Nullable<int> FFR_CNW, global::System.Nullable<int> EMP_ID, byte FFR_EMP_MM, global::System.Nullable<byte> FFR_PL, global::System.Nullable<global::System.Guid> FFR_GUID, global::System.Nullable<int> TBH_ID, global::System.Nullable<int> BDL_ID, System.DateTime DATC, System.DateTime DATM, global::System.Nullable<int> USR_IDM, int Original_FFR_ID, global::System.Nullable<int> Original_COM_ID, global::System.Nullable<int> Original_DWG_ID, global::System.Nullable<int> Original_ASS_ID, global::System.Nullable<int> Original_PCE_ID, global::System.Nullable<int> Original_PRF_ID, global::System.Nullable<int> Original_MAT_ID, global::System.Nullable<int> Original_TRT_ID, global::System.Nullable<int> Original_WS_ID, global::System.Nullable<int> Original_MEF_ID, global::System.Nullable<int> Original_NES_ID, global::System.Nullable<int> Original_BAR_ID, int Original_FFR_PRC_CNT, byte Original_FFR_COM_MM, byte Original_FFR_DWG_MM, byte Original_FFR_ASS_MM, byte Original_FFR_PCE_MM, byte Original_FFR_PRF_MM, byte Original_FFR_MAT_MM, byte Original_FFR_TRT_MM, byte Original_FFR_WS_MM, byte Original_FFR_MEF_MM, byte Original_FFR_BAR_MM, int Original_CPY_ID, int Original_FFR_DAT, int Original_FFR_TIM, string Original_FFR_OPE, string Original_FFR_TYP, global::System.Nullable<double> Original_FFR_RMT1, global::System.Nullable<double> Original_FFR_RMT2, global::System.Nullable<double> Original_FFR_RMT3, global::System.Nullable<double> Original_FFR_RMT4, global::System.Nullable<double> Original_FFR_RMT5, global::System.Nullable<double> Original_FFR_RMT6, global::System.Nullable<double> Original_FFR_RMT7, global::System.Nullable<double> Original_FFR_RMT8, global::System.Nullable<double> Original_FFR_RMT9, global::System.Nullable<double> Original_FFR_RMT10, global::System.Nullable<double> Original_FFR_RMT11, global::System.Nullable<double> Original_FFR_RMT12, string Original_FFR_COM, string Original_FFR_DWG, string Original_FFR_RP, string Original_FFR_RS, string Original_FFR_PRF, string Original_FFR_MAT, string Original_FFR_TRT, string Original_FFR_CAT, global::System.Nullable<double> Original_FFR_LEN, global::System.Nullable<double> Original_FFR_WDT, global::System.Nullable<double> Original_FFR_THK, string Original_FFR_CNC, string Original_FFR_MEF, global::System.Nullable<int> Original_FFR_PER, global::System.Nullable<int> Original_FFR_PUN, global::System.Nullable<int> Original_FFR_MAR, global::System.Nullable<int> Original_FFR_CUT, global::System.Nullable<int> Original_FFR_GRU, global::System.Nullable<int> Original_FFR_PLI, global::System.Nullable<int> Original_FFR_CHF, global::System.Nullable<double> Original_FFR_CHU, global::System.Nullable<int> Original_FFR_NBP, global::System.Nullable<int> Original_FFR_BON, global::System.Nullable<double> Original_FFR_PDS, global::System.Nullable<double> Original_FFR_SRF, string Original_FFR_GRP, string Original_FFR_DES, string Original_FFR_CBR, string Original_FFR_SBR, global::System.Nullable<int> Original_FFR_DATD, global::System.Nullable<int> Original_FFR_TIMD, global::System.Nullable<double> Original_FFR_NP0, global::System.Nullable<double> Original_FFR_HGT, global::System.Nullable<int> Original_FFR_QI, global::System.Nullable<int> Original_FFR_NP, string Original_FFR_NT, global::System.Nullable<double> Original_FFR_CUST, string Original_FFR_NEST, global::System.Nullable<double> Original_FFR_RMT13, global::System.Nullable<double> Original_FFR_RMT14, global::System.Nullable<double> Original_FFR_RMT15, global::System.Nullable<double> Original_FFR_RMT16, global::System.Nullable<double> Original_FFR_RMT17, global::System.Nullable<double> Original_FFR_RMT18, global::System.Nullable<double> Original_FFR_RMT19, global::System.Nullable<double> Original_FFR_RMT20, global::System.Nullable<double> Original_FFR_RMT21, global::System.Nullable<double> Original_FFR_RMT22, global::System.Nullable<double> Original_FFR_RMT23, global::System.Nullable<double> Original_FFR_RMT24, global::System.Nullable<double> Original_FFR_RMT25, global::System.Nullable<double> Original_FFR_RMT26, global::System.Nullable<double> Original_FFR_RMT27, global::System.Nullable<double> Original_FFR_RMT28, global::System.Nullable<double> Original_FFR_RMT29, global::System.Nullable<double> Original_FFR_RMT30, string Original_FFR_CL, string Original_FFR_FO, global::System.Nullable<int> Original_FFR_TYPE_G, global::System.Nullable<double> Original_FFR_TOT_MAN, global::System.Nullable<double> Original_FFR_ECR, global::System.Nullable<int> Original_FFR_CNW, global::System.Nullable<int> Original_EMP_ID, byte Original_FFR_EMP_MM, global::System.Nullable<byte> Original_FFR_PL, global::System.Nullable<global::System.Guid> Original_FFR_GUID, global::System.Nullable<int> Original_TBH_ID, global::System.Nullable<int> Original_BDL_ID, System.DateTime Original_DATC, System.DateTime Original_DATM, global::System.Nullable<int> Original_USR_IDM, int FFR_ID) {
            if ((COM_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(COM_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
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
            this.Adapter.UpdateCommand.Parameters[11].Value = ((int)(FFR_PRC_CNT));
            this.Adapter.UpdateCommand.Parameters[12].Value = ((byte)(FFR_COM_MM));
            this.Adapter.UpdateCommand.Parameters[13].Value = ((byte)(FFR_DWG_MM));
            this.Adapter.UpdateCommand.Parameters[14].Value = ((byte)(FFR_ASS_MM));
            this.Adapter.UpdateCommand.Parameters[15].Value = ((byte)(FFR_PCE_MM));
            this.Adapter.UpdateCommand.Parameters[16].Value = ((byte)(FFR_PRF_MM));
            this.Adapter.UpdateCommand.Parameters[17].Value = ((byte)(FFR_MAT_MM));
            this.Adapter.UpdateCommand.Parameters[18].Value = ((byte)(FFR_TRT_MM));
            this.Adapter.UpdateCommand.Parameters[19].Value = ((byte)(FFR_WS_MM));
            this.Adapter.UpdateCommand.Parameters[20].Value = ((byte)(FFR_MEF_MM));
            this.Adapter.UpdateCommand.Parameters[21].Value = ((byte)(FFR_BAR_MM));
            this.Adapter.UpdateCommand.Parameters[22].Value = ((int)(CPY_ID));
            this.Adapter.UpdateCommand.Parameters[23].Value = ((int)(FFR_DAT));
            this.Adapter.UpdateCommand.Parameters[24].Value = ((int)(FFR_TIM));
            if ((FFR_OPE == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(FFR_OPE));
            }
            if ((FFR_TYP == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(FFR_TYP));
            }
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
            if ((FFR_RMT21.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((double)(FFR_RMT21.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT22.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((double)(FFR_RMT22.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT23.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((double)(FFR_RMT23.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT24.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[88].Value = ((double)(FFR_RMT24.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT25.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((double)(FFR_RMT25.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT26.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((double)(FFR_RMT26.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT27.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((double)(FFR_RMT27.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT28.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[92].Value = ((double)(FFR_RMT28.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT29.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((double)(FFR_RMT29.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT30.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((double)(FFR_RMT30.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((FFR_CL == null)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((string)(FFR_CL));
            }
            if ((FFR_FO == null)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((string)(FFR_FO));
            }
            if ((FFR_TYPE_G.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((int)(FFR_TYPE_G.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((FFR_TOT_MAN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[98].Value = ((double)(FFR_TOT_MAN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((FFR_ECR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((double)(FFR_ECR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            if ((FFR_CNW.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[100].Value = ((int)(FFR_CNW.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((EMP_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((int)(EMP_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[102].Value = ((byte)(FFR_EMP_MM));
            if ((FFR_PL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((byte)(FFR_PL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            if ((FFR_GUID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((global::System.Guid)(FFR_GUID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((TBH_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((int)(TBH_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            if ((BDL_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((int)(BDL_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[107].Value = ((System.DateTime)(DATC));
            this.Adapter.UpdateCommand.Parameters[108].Value = ((System.DateTime)(DATM));
            if ((USR_IDM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((int)(USR_IDM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[110].Value = ((int)(Original_FFR_ID));
            if ((Original_COM_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[112].Value = ((int)(Original_COM_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((Original_DWG_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[114].Value = ((int)(Original_DWG_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            if ((Original_ASS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[116].Value = ((int)(Original_ASS_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            if ((Original_PCE_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[118].Value = ((int)(Original_PCE_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            if ((Original_PRF_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[120].Value = ((int)(Original_PRF_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            if ((Original_MAT_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[122].Value = ((int)(Original_MAT_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            if ((Original_TRT_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[124].Value = ((int)(Original_TRT_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            if ((Original_WS_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[126].Value = ((int)(Original_WS_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            if ((Original_MEF_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[128].Value = ((int)(Original_MEF_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            if ((Original_NES_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[130].Value = ((int)(Original_NES_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            if ((Original_BAR_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[132].Value = ((int)(Original_BAR_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[133].Value = ((int)(Original_FFR_PRC_CNT));
            this.Adapter.UpdateCommand.Parameters[134].Value = ((byte)(Original_FFR_COM_MM));
            this.Adapter.UpdateCommand.Parameters[135].Value = ((byte)(Original_FFR_DWG_MM));
            this.Adapter.UpdateCommand.Parameters[136].Value = ((byte)(Original_FFR_ASS_MM));
            this.Adapter.UpdateCommand.Parameters[137].Value = ((byte)(Original_FFR_PCE_MM));
            this.Adapter.UpdateCommand.Parameters[138].Value = ((byte)(Original_FFR_PRF_MM));
            this.Adapter.UpdateCommand.Parameters[139].Value = ((byte)(Original_FFR_MAT_MM));
            this.Adapter.UpdateCommand.Parameters[140].Value = ((byte)(Original_FFR_TRT_MM));
            this.Adapter.UpdateCommand.Parameters[141].Value = ((byte)(Original_FFR_WS_MM));
            this.Adapter.UpdateCommand.Parameters[142].Value = ((byte)(Original_FFR_MEF_MM));
            this.Adapter.UpdateCommand.Parameters[143].Value = ((byte)(Original_FFR_BAR_MM));
            this.Adapter.UpdateCommand.Parameters[144].Value = ((int)(Original_CPY_ID));
            this.Adapter.UpdateCommand.Parameters[145].Value = ((int)(Original_FFR_DAT));
            this.Adapter.UpdateCommand.Parameters[146].Value = ((int)(Original_FFR_TIM));
            if ((Original_FFR_OPE == null)) {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[148].Value = ((string)(Original_FFR_OPE));
            }
            if ((Original_FFR_TYP == null)) {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[150].Value = ((string)(Original_FFR_TYP));
            }
            if ((Original_FFR_RMT1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[152].Value = ((double)(Original_FFR_RMT1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[154].Value = ((double)(Original_FFR_RMT2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[156].Value = ((double)(Original_FFR_RMT3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[158].Value = ((double)(Original_FFR_RMT4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[158].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT5.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[160].Value = ((double)(Original_FFR_RMT5.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT6.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[162].Value = ((double)(Original_FFR_RMT6.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[162].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT7.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[164].Value = ((double)(Original_FFR_RMT7.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT8.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[166].Value = ((double)(Original_FFR_RMT8.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[166].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT9.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[168].Value = ((double)(Original_FFR_RMT9.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT10.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[170].Value = ((double)(Original_FFR_RMT10.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[170].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT11.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[172].Value = ((double)(Original_FFR_RMT11.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[172].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT12.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[174].Value = ((double)(Original_FFR_RMT12.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[174].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_COM == null)) {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[176].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[176].Value = ((string)(Original_FFR_COM));
            }
            if ((Original_FFR_DWG == null)) {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[178].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[178].Value = ((string)(Original_FFR_DWG));
            }
            if ((Original_FFR_RP == null)) {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[180].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[180].Value = ((string)(Original_FFR_RP));
            }
            if ((Original_FFR_RS == null)) {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[182].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[182].Value = ((string)(Original_FFR_RS));
            }
            if ((Original_FFR_PRF == null)) {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[184].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[184].Value = ((string)(Original_FFR_PRF));
            }
            if ((Original_FFR_MAT == null)) {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[186].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[186].Value = ((string)(Original_FFR_MAT));
            }
            if ((Original_FFR_TRT == null)) {
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[188].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[188].Value = ((string)(Original_FFR_TRT));
            }
            if ((Original_FFR_CAT == null)) {
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[190].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[190].Value = ((string)(Original_FFR_CAT));
            }
            if ((Original_FFR_LEN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[192].Value = ((double)(Original_FFR_LEN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[192].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_WDT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[194].Value = ((double)(Original_FFR_WDT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[194].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[196].Value = ((double)(Original_FFR_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[196].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CNC == null)) {
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[198].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[198].Value = ((string)(Original_FFR_CNC));
            }
            if ((Original_FFR_MEF == null)) {
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[200].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[200].Value = ((string)(Original_FFR_MEF));
            }
            if ((Original_FFR_PER.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[202].Value = ((int)(Original_FFR_PER.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[202].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_PUN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[204].Value = ((int)(Original_FFR_PUN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[204].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_MAR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[206].Value = ((int)(Original_FFR_MAR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[206].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CUT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[208].Value = ((int)(Original_FFR_CUT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[208].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_GRU.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[210].Value = ((int)(Original_FFR_GRU.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[210].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_PLI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[212].Value = ((int)(Original_FFR_PLI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[212].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CHF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[214].Value = ((int)(Original_FFR_CHF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[214].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CHU.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[216].Value = ((double)(Original_FFR_CHU.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[216].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NBP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[218].Value = ((int)(Original_FFR_NBP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[218].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_BON.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[220].Value = ((int)(Original_FFR_BON.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[220].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_PDS.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[222].Value = ((double)(Original_FFR_PDS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[222].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_SRF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[224].Value = ((double)(Original_FFR_SRF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[224].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_GRP == null)) {
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[226].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[226].Value = ((string)(Original_FFR_GRP));
            }
            if ((Original_FFR_DES == null)) {
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[228].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[228].Value = ((string)(Original_FFR_DES));
            }
            if ((Original_FFR_CBR == null)) {
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[230].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[230].Value = ((string)(Original_FFR_CBR));
            }
            if ((Original_FFR_SBR == null)) {
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[232].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[232].Value = ((string)(Original_FFR_SBR));
            }
            if ((Original_FFR_DATD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[234].Value = ((int)(Original_FFR_DATD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[234].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_TIMD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[236].Value = ((int)(Original_FFR_TIMD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[236].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NP0.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[238].Value = ((double)(Original_FFR_NP0.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[238].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_HGT.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[239].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[240].Value = ((double)(Original_FFR_HGT.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[239].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[240].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_QI.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[241].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[242].Value = ((int)(Original_FFR_QI.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[241].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[242].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[243].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[244].Value = ((int)(Original_FFR_NP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[243].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[244].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NT == null)) {
                this.Adapter.UpdateCommand.Parameters[245].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[246].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[245].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[246].Value = ((string)(Original_FFR_NT));
            }
            if ((Original_FFR_CUST.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[247].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[248].Value = ((double)(Original_FFR_CUST.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[247].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[248].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_NEST == null)) {
                this.Adapter.UpdateCommand.Parameters[249].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[250].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[249].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[250].Value = ((string)(Original_FFR_NEST));
            }
            if ((Original_FFR_RMT13.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[251].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[252].Value = ((double)(Original_FFR_RMT13.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[251].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[252].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT14.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[253].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[254].Value = ((double)(Original_FFR_RMT14.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[253].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[254].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT15.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[255].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[256].Value = ((double)(Original_FFR_RMT15.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[255].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[256].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT16.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[257].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[258].Value = ((double)(Original_FFR_RMT16.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[257].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[258].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT17.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[259].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[260].Value = ((double)(Original_FFR_RMT17.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[259].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[260].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT18.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[261].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[262].Value = ((double)(Original_FFR_RMT18.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[261].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[262].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT19.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[263].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[264].Value = ((double)(Original_FFR_RMT19.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[263].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[264].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT20.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[265].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[266].Value = ((double)(Original_FFR_RMT20.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[265].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[266].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT21.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[267].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[268].Value = ((double)(Original_FFR_RMT21.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[267].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[268].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT22.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[269].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[270].Value = ((double)(Original_FFR_RMT22.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[269].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[270].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT23.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[271].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[272].Value = ((double)(Original_FFR_RMT23.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[271].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[272].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT24.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[273].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[274].Value = ((double)(Original_FFR_RMT24.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[273].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[274].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT25.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[275].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[276].Value = ((double)(Original_FFR_RMT25.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[275].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[276].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT26.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[277].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[278].Value = ((double)(Original_FFR_RMT26.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[277].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[278].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT27.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[279].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[280].Value = ((double)(Original_FFR_RMT27.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[279].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[280].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT28.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[281].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[282].Value = ((double)(Original_FFR_RMT28.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[281].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[282].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT29.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[283].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[284].Value = ((double)(Original_FFR_RMT29.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[283].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[284].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_RMT30.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[285].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[286].Value = ((double)(Original_FFR_RMT30.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[285].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[286].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CL == null)) {
                this.Adapter.UpdateCommand.Parameters[287].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[288].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[287].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[288].Value = ((string)(Original_FFR_CL));
            }
            if ((Original_FFR_FO == null)) {
                this.Adapter.UpdateCommand.Parameters[289].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[290].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[289].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[290].Value = ((string)(Original_FFR_FO));
            }
            if ((Original_FFR_TYPE_G.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[291].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[292].Value = ((int)(Original_FFR_TYPE_G.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[291].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[292].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_TOT_MAN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[293].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[294].Value = ((double)(Original_FFR_TOT_MAN.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[293].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[294].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_ECR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[295].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[296].Value = ((double)(Original_FFR_ECR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[295].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[296].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_CNW.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[297].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[298].Value = ((int)(Original_FFR_CNW.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[297].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[298].Value = global::System.DBNull.Value;
            }
            if ((Original_EMP_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[299].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[300].Value = ((int)(Original_EMP_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[299].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[300].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[301].Value = ((byte)(Original_FFR_EMP_MM));
            if ((Original_FFR_PL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[302].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[303].Value = ((byte)(Original_FFR_PL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[302].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[303].Value = global::System.DBNull.Value;
            }
            if ((Original_FFR_GUID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[304].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[305].Value = ((global::System.Guid)(Original_FFR_GUID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[304].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[305].Value = global::System.DBNull.Value;
            }
            if ((Original_TBH_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[306].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[307].Value = ((int)(Original_TBH_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[306].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[307].Value = global::System.DBNull.Value;
            }
            if ((Original_BDL_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[308].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[309].Value = ((int)(Original_BDL_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[308].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[309].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[310].Value = ((System.DateTime)(Original_DATC));
            this.Adapter.UpdateCommand.Parameters[311].Value = ((System.DateTime)(Original_DATM));
            if ((Original_USR_IDM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[312].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[313].Value = ((int)(Original_USR_IDM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[312].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[313].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[314].Value = ((int)(FFR_ID));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
