namespace NormeLin.Plm.Feedback.FeedbacksTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class FeedbackTableAdapter : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(global::System.Nullable<int> COM_ID, global::System.Nullable<int> DWG_ID, global::System.Nullable<int> ASS_ID, global::System.Nullable<int> PCE_ID, global::System.Nullable<int> PRF_ID, global::System.Nullable<int> MAT_ID, global::System.Nullable<int> TRT_ID, global::System.Nullable<int> WS_ID, global::System.Nullable<int> MEF_ID, global::System.Nullable<int> NES_ID, global::System.Nullable<int> BAR_ID, int FFR_PRC_CNT, byte FFR_COM_MM, byte FFR_DWG_MM, byte FFR_ASS_MM, byte FFR_PCE_MM, byte FFR_PRF_MM, byte FFR_MAT_MM, byte FFR_TRT_MM, byte FFR_WS_MM, byte FFR_MEF_MM, byte FFR_BAR_MM, int CPY_ID, int FFR_DAT, int FFR_TIM, string FFR_OPE, string FFR_TYP, global::System.Nullable<double> FFR_RMT1, global::System.Nullable<double> FFR_RMT2, global::System.Nullable<double> FFR_RMT3, global::System.Nullable<double> FFR_RMT4, global::System.Nullable<double> FFR_RMT5, global::System.Nullable<double> FFR_RMT6, global::System.Nullable<double> FFR_RMT7, global::System.Nullable<double> FFR_RMT8, global::System.Nullable<double> FFR_RMT9, global::System.Nullable<double> FFR_RMT10, global::System.Nullable<double> FFR_RMT11, global::System.Nullable<double> FFR_RMT12, string FFR_COM, string FFR_DWG, string FFR_RP, string FFR_RS, string FFR_PRF, string FFR_MAT, string FFR_TRT, string FFR_CAT, global::System.Nullable<double> FFR_LEN, global::System.Nullable<double> FFR_WDT, global::System.Nullable<double> FFR_THK, string FFR_CNC, string FFR_MEF, global::System.Nullable<int> FFR_PER, global::System.Nullable<int> FFR_PUN, global::System.Nullable<int> FFR_MAR, global::System.Nullable<int> FFR_CUT, global::System.Nullable<int> FFR_GRU, global::System.Nullable<int> FFR_PLI, global::System.Nullable<int> FFR_CHF, global::System.Nullable<double> FFR_CHU, global::System.Nullable<int> FFR_NBP, global::System.Nullable<int> FFR_BON, global::System.Nullable<double> FFR_PDS, global::System.Nullable<double> FFR_SRF, string FFR_GRP, string FFR_DES, string FFR_CBR, string FFR_SBR, global::System.Nullable<int> FFR_DATD, global::System.Nullable<int> FFR_TIMD, global::System.Nullable<double> FFR_NP0, global::System.Nullable<double> FFR_HGT, global::System.Nullable<int> FFR_QI, global::System.Nullable<int> FFR_NP, string FFR_NT, global::System.Nullable<double> FFR_CUST, string FFR_NEST, global::System.Nullable<double> FFR_RMT13, global::System.Nullable<double> FFR_RMT14, global::System.Nullable<double> FFR_RMT15, global::System.Nullable<double> FFR_RMT16, global::System.Nullable<double> FFR_RMT17, global::System.Nullable<double> FFR_RMT18, global::System.Nullable<double> FFR_RMT19, global::System.Nullable<double> FFR_RMT20, string FFR_CL, string FFR_FO, global::System.Nullable<int> FFR_TYPE_G, global::System.Nullable<double> FFR_TOT_MAN, System.DateTime DATC, System.DateTime DATM, global::System.Nullable<int> USR_IDM, byte FFR_EMP_MM, global::System.Nullable<int> EMP_ID, global::System.Nullable<int> TBH_ID, global::System.Nullable<double> FFR_ECR, global::System.Nullable<byte> FFR_PL, global::System.Nullable<int> FFR_CNW, global::System.Nullable<double> FFR_RMT21, global::System.Nullable<double> FFR_RMT22, global::System.Nullable<double> FFR_RMT23, global::System.Nullable<double> FFR_RMT24, global::System.Nullable<double> FFR_RMT25, global::System.Nullable<double> FFR_RMT26, global::System.Nullable<double> FFR_RMT27, global::System.Nullable<double> FFR_RMT28, global::System.Nullable<double> FFR_RMT29, global::System.Nullable<double> FFR_RMT30) {
            if ((COM_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[0].Value = ((int)(COM_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((DWG_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((int)(DWG_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ASS_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((int)(ASS_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((PCE_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((int)(PCE_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((PRF_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((int)(PRF_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((MAT_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((int)(MAT_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((TRT_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((int)(TRT_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((WS_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((int)(WS_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((MEF_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((int)(MEF_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((NES_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((int)(NES_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((BAR_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((int)(BAR_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[11].Value = ((int)(FFR_PRC_CNT));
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
            this.Adapter.InsertCommand.Parameters[22].Value = ((int)(CPY_ID));
            this.Adapter.InsertCommand.Parameters[23].Value = ((int)(FFR_DAT));
            this.Adapter.InsertCommand.Parameters[24].Value = ((int)(FFR_TIM));
            if ((FFR_OPE == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(FFR_OPE));
            }
            if ((FFR_TYP == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((string)(FFR_TYP));
            }
            if ((FFR_RMT1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((double)(FFR_RMT1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((double)(FFR_RMT2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT3.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((double)(FFR_RMT3.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT4.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((double)(FFR_RMT4.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT5.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((double)(FFR_RMT5.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT6.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((double)(FFR_RMT6.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT7.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((double)(FFR_RMT7.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT8.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((double)(FFR_RMT8.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT9.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((double)(FFR_RMT9.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT10.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((double)(FFR_RMT10.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT11.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((double)(FFR_RMT11.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT12.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((double)(FFR_RMT12.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((FFR_COM == null)) {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = ((string)(FFR_COM));
            }
            if ((FFR_DWG == null)) {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = ((string)(FFR_DWG));
            }
            if ((FFR_RP == null)) {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = ((string)(FFR_RP));
            }
            if ((FFR_RS == null)) {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = ((string)(FFR_RS));
            }
            if ((FFR_PRF == null)) {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = ((string)(FFR_PRF));
            }
            if ((FFR_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = ((string)(FFR_MAT));
            }
            if ((FFR_TRT == null)) {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = ((string)(FFR_TRT));
            }
            if ((FFR_CAT == null)) {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = ((string)(FFR_CAT));
            }
            if ((FFR_LEN.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((double)(FFR_LEN.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((FFR_WDT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((double)(FFR_WDT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((FFR_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((double)(FFR_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((FFR_CNC == null)) {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = ((string)(FFR_CNC));
            }
            if ((FFR_MEF == null)) {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = ((string)(FFR_MEF));
            }
            if ((FFR_PER.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((int)(FFR_PER.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((FFR_PUN.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((int)(FFR_PUN.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((FFR_MAR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((int)(FFR_MAR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((FFR_CUT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[55].Value = ((int)(FFR_CUT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((FFR_GRU.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((int)(FFR_GRU.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((FFR_PLI.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[57].Value = ((int)(FFR_PLI.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((FFR_CHF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[58].Value = ((int)(FFR_CHF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            if ((FFR_CHU.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((double)(FFR_CHU.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((FFR_NBP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[60].Value = ((int)(FFR_NBP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((FFR_BON.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[61].Value = ((int)(FFR_BON.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((FFR_PDS.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[62].Value = ((double)(FFR_PDS.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            if ((FFR_SRF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[63].Value = ((double)(FFR_SRF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            if ((FFR_GRP == null)) {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = ((string)(FFR_GRP));
            }
            if ((FFR_DES == null)) {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = ((string)(FFR_DES));
            }
            if ((FFR_CBR == null)) {
                this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = ((string)(FFR_CBR));
            }
            if ((FFR_SBR == null)) {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = ((string)(FFR_SBR));
            }
            if ((FFR_DATD.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[68].Value = ((int)(FFR_DATD.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((FFR_TIMD.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[69].Value = ((int)(FFR_TIMD.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            if ((FFR_NP0.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((double)(FFR_NP0.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((FFR_HGT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[71].Value = ((double)(FFR_HGT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            if ((FFR_QI.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[72].Value = ((int)(FFR_QI.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((FFR_NP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[73].Value = ((int)(FFR_NP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            if ((FFR_NT == null)) {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = ((string)(FFR_NT));
            }
            if ((FFR_CUST.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[75].Value = ((double)(FFR_CUST.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((FFR_NEST == null)) {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = ((string)(FFR_NEST));
            }
            if ((FFR_RMT13.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((double)(FFR_RMT13.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT14.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[78].Value = ((double)(FFR_RMT14.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT15.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[79].Value = ((double)(FFR_RMT15.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT16.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[80].Value = ((double)(FFR_RMT16.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT17.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[81].Value = ((double)(FFR_RMT17.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT18.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[82].Value = ((double)(FFR_RMT18.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT19.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[83].Value = ((double)(FFR_RMT19.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT20.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[84].Value = ((double)(FFR_RMT20.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((FFR_CL == null)) {
                this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[85].Value = ((string)(FFR_CL));
            }
            if ((FFR_FO == null)) {
                this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = ((string)(FFR_FO));
            }
            if ((FFR_TYPE_G.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[87].Value = ((int)(FFR_TYPE_G.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            if ((FFR_TOT_MAN.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[88].Value = ((double)(FFR_TOT_MAN.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[89].Value = ((System.DateTime)(DATC));
            this.Adapter.InsertCommand.Parameters[90].Value = ((System.DateTime)(DATM));
            if ((USR_IDM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[91].Value = ((int)(USR_IDM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[92].Value = ((byte)(FFR_EMP_MM));
            if ((EMP_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[93].Value = ((int)(EMP_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            if ((TBH_ID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((int)(TBH_ID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((FFR_ECR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[95].Value = ((double)(FFR_ECR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((FFR_PL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[96].Value = ((byte)(FFR_PL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((FFR_CNW.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[97].Value = ((int)(FFR_CNW.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT21.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[98].Value = ((double)(FFR_RMT21.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT22.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[99].Value = ((double)(FFR_RMT22.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT23.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[100].Value = ((double)(FFR_RMT23.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT24.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[101].Value = ((double)(FFR_RMT24.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT25.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[102].Value = ((double)(FFR_RMT25.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT26.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[103].Value = ((double)(FFR_RMT26.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT27.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[104].Value = ((double)(FFR_RMT27.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT28.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[105].Value = ((double)(FFR_RMT28.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT29.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[106].Value = ((double)(FFR_RMT29.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            if ((FFR_RMT30.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[107].Value = ((double)(FFR_RMT30.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[107].Value = global::System.DBNull.Value;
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
