namespace Jalvavel.RabbitMQ.Model.Feedback.FeedbackTableAdapters
{
    public partial class FEEDBACK_FBK_RAWTableAdapter : System.ComponentModel.Component
    {
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_FFR_ID, System.Nullable<int> Original_COM_ID, System.Nullable<int> Original_DWG_ID, System.Nullable<int> Original_ASS_ID, System.Nullable<int> Original_PCE_ID, System.Nullable<int> Original_PRF_ID, System.Nullable<int> Original_MAT_ID, System.Nullable<int> Original_TRT_ID, System.Nullable<int> Original_WS_ID, System.Nullable<int> Original_MEF_ID, System.Nullable<int> Original_NES_ID, System.Nullable<int> Original_BAR_ID, int Original_FFR_PRC_CNT, byte Original_FFR_COM_MM, byte Original_FFR_DWG_MM, byte Original_FFR_ASS_MM, byte Original_FFR_PCE_MM, byte Original_FFR_PRF_MM, byte Original_FFR_MAT_MM, byte Original_FFR_TRT_MM, byte Original_FFR_WS_MM, byte Original_FFR_MEF_MM, byte Original_FFR_BAR_MM, int Original_CPY_ID, int Original_FFR_DAT, int Original_FFR_TIM, string Original_FFR_OPE, string Original_FFR_TYP, System.Nullable<double> Original_FFR_RMT1, System.Nullable<double> Original_FFR_RMT2, System.Nullable<double> Original_FFR_RMT3, System.Nullable<double> Original_FFR_RMT4, System.Nullable<double> Original_FFR_RMT5, System.Nullable<double> Original_FFR_RMT6, System.Nullable<double> Original_FFR_RMT7, System.Nullable<double> Original_FFR_RMT8, System.Nullable<double> Original_FFR_RMT9, System.Nullable<double> Original_FFR_RMT10, System.Nullable<double> Original_FFR_RMT11, System.Nullable<double> Original_FFR_RMT12, string Original_FFR_COM, string Original_FFR_DWG, string Original_FFR_RP, string Original_FFR_RS, string Original_FFR_PRF, string Original_FFR_MAT, string Original_FFR_TRT, string Original_FFR_CAT, System.Nullable<double> Original_FFR_LEN, System.Nullable<double> Original_FFR_WDT, System.Nullable<double> Original_FFR_THK, string Original_FFR_CNC, string Original_FFR_MEF, System.Nullable<int> Original_FFR_PER, System.Nullable<int> Original_FFR_PUN, System.Nullable<int> Original_FFR_MAR, System.Nullable<int> Original_FFR_CUT, System.Nullable<int> Original_FFR_GRU, System.Nullable<int> Original_FFR_PLI, System.Nullable<int> Original_FFR_CHF, System.Nullable<double> Original_FFR_CHU, System.Nullable<int> Original_FFR_NBP, System.Nullable<int> Original_FFR_BON, System.Nullable<double> Original_FFR_PDS, System.Nullable<double> Original_FFR_SRF, string Original_FFR_GRP, string Original_FFR_DES, string Original_FFR_CBR, string Original_FFR_SBR, System.Nullable<int> Original_FFR_DATD, System.Nullable<int> Original_FFR_TIMD, System.Nullable<double> Original_FFR_NP0, System.Nullable<double> Original_FFR_HGT, System.Nullable<int> Original_FFR_QI, System.Nullable<int> Original_FFR_NP, string Original_FFR_NT, System.Nullable<double> Original_FFR_CUST, string Original_FFR_NEST, System.Nullable<double> Original_FFR_RMT13, System.Nullable<double> Original_FFR_RMT14, System.Nullable<double> Original_FFR_RMT15, System.Nullable<double> Original_FFR_RMT16, System.Nullable<double> Original_FFR_RMT17, System.Nullable<double> Original_FFR_RMT18, System.Nullable<double> Original_FFR_RMT19, System.Nullable<double> Original_FFR_RMT20, System.Nullable<double> Original_FFR_RMT21, System.Nullable<double> Original_FFR_RMT22, System.Nullable<double> Original_FFR_RMT23, System.Nullable<double> Original_FFR_RMT24, System.Nullable<double> Original_FFR_RMT25, System.Nullable<double> Original_FFR_RMT26, System.Nullable<double> Original_FFR_RMT27, System.Nullable<double> Original_FFR_RMT28, System.Nullable<double> Original_FFR_RMT29, System.Nullable<double> Original_FFR_RMT30, string Original_FFR_CL, string Original_FFR_FO, System.Nullable<int> Original_FFR_TYPE_G, System.Nullable<double> Original_FFR_TOT_MAN, System.Nullable<double> Original_FFR_ECR, System.Nullable<int> Original_FFR_CNW, System.Nullable<int> Original_EMP_ID, byte Original_FFR_EMP_MM, System.Nullable<byte> Original_FFR_PL, System.Nullable<System.Guid> Original_FFR_GUID, System.Nullable<int> Original_TBH_ID, System.Nullable<int> Original_BDL_ID, System.DateTime Original_DATC, System.DateTime Original_DATM, System.Nullable<int> Original_USR_IDM)
        {
            System.Data.IDataParameterCollection parameters = Adapter.DeleteCommand.Parameters;

            ((System.Data.IDataParameter)parameters[0]).Value = Original_FFR_ID;

            if (Original_COM_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[1]).Value = 0;
                ((System.Data.IDataParameter)parameters[2]).Value = Original_COM_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[1]).Value = 1;
                ((System.Data.IDataParameter)parameters[2]).Value = System.DBNull.Value;
            }
            if (Original_DWG_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[3]).Value = 0;
                ((System.Data.IDataParameter)parameters[4]).Value = Original_DWG_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[3]).Value = 1;
                ((System.Data.IDataParameter)parameters[4]).Value = System.DBNull.Value;
            }
            if (Original_ASS_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[5]).Value = 0;
                ((System.Data.IDataParameter)parameters[6]).Value = Original_ASS_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[5]).Value = 1;
                ((System.Data.IDataParameter)parameters[6]).Value = System.DBNull.Value;
            }
            if (Original_PCE_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[7]).Value = 0;
                ((System.Data.IDataParameter)parameters[8]).Value = Original_PCE_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[7]).Value = 1;
                ((System.Data.IDataParameter)parameters[8]).Value = System.DBNull.Value;
            }
            if (Original_PRF_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[9]).Value = 0;
                ((System.Data.IDataParameter)parameters[10]).Value = Original_PRF_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[9]).Value = 1;
                ((System.Data.IDataParameter)parameters[10]).Value = System.DBNull.Value;
            }
            if (Original_MAT_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[11]).Value = 0;
                ((System.Data.IDataParameter)parameters[12]).Value = Original_MAT_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[11]).Value = 1;
                ((System.Data.IDataParameter)parameters[12]).Value = System.DBNull.Value;
            }
            if (Original_TRT_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[13]).Value = 0;
                ((System.Data.IDataParameter)parameters[14]).Value = Original_TRT_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[13]).Value = 1;
                ((System.Data.IDataParameter)parameters[14]).Value = System.DBNull.Value;
            }
            if (Original_WS_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[15]).Value = 0;
                ((System.Data.IDataParameter)parameters[16]).Value = Original_WS_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[15]).Value = 1;
                ((System.Data.IDataParameter)parameters[16]).Value = System.DBNull.Value;
            }
            if (Original_MEF_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[17]).Value = 0;
                ((System.Data.IDataParameter)parameters[18]).Value = Original_MEF_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[17]).Value = 1;
                ((System.Data.IDataParameter)parameters[18]).Value = System.DBNull.Value;
            }
            if (Original_NES_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[19]).Value = 0;
                ((System.Data.IDataParameter)parameters[20]).Value = Original_NES_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[19]).Value = 1;
                ((System.Data.IDataParameter)parameters[20]).Value = System.DBNull.Value;
            }
            if (Original_BAR_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[21]).Value = 0;
                ((System.Data.IDataParameter)parameters[22]).Value = Original_BAR_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[21]).Value = 1;
                ((System.Data.IDataParameter)parameters[22]).Value = System.DBNull.Value;
            }

            ((System.Data.IDataParameter)parameters[23]).Value = Original_FFR_PRC_CNT;
            ((System.Data.IDataParameter)parameters[24]).Value = Original_FFR_COM_MM;
            ((System.Data.IDataParameter)parameters[25]).Value = Original_FFR_DWG_MM;
            ((System.Data.IDataParameter)parameters[26]).Value = Original_FFR_ASS_MM;
            ((System.Data.IDataParameter)parameters[27]).Value = Original_FFR_PCE_MM;
            ((System.Data.IDataParameter)parameters[28]).Value = Original_FFR_PRF_MM;
            ((System.Data.IDataParameter)parameters[29]).Value = Original_FFR_MAT_MM;
            ((System.Data.IDataParameter)parameters[30]).Value = Original_FFR_TRT_MM;
            ((System.Data.IDataParameter)parameters[31]).Value = Original_FFR_WS_MM;
            ((System.Data.IDataParameter)parameters[32]).Value = Original_FFR_MEF_MM;
            ((System.Data.IDataParameter)parameters[33]).Value = Original_FFR_BAR_MM;
            ((System.Data.IDataParameter)parameters[34]).Value = Original_CPY_ID;
            ((System.Data.IDataParameter)parameters[35]).Value = Original_FFR_DAT;
            ((System.Data.IDataParameter)parameters[36]).Value = Original_FFR_TIM;

            if (Original_FFR_OPE == null)
            {
                ((System.Data.IDataParameter)parameters[37]).Value = 1;
                ((System.Data.IDataParameter)parameters[38]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[37]).Value = 0;
                ((System.Data.IDataParameter)parameters[38]).Value = Original_FFR_OPE;
            }
            if (Original_FFR_TYP == null)
            {
                ((System.Data.IDataParameter)parameters[39]).Value = 1;
                ((System.Data.IDataParameter)parameters[40]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[39]).Value = 0;
                ((System.Data.IDataParameter)parameters[40]).Value = Original_FFR_TYP;
            }
            if (Original_FFR_RMT1.HasValue)
            {
                ((System.Data.IDataParameter)parameters[41]).Value = 0;
                ((System.Data.IDataParameter)parameters[42]).Value = Original_FFR_RMT1.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[41]).Value = 1;
                ((System.Data.IDataParameter)parameters[42]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT2.HasValue)
            {
                ((System.Data.IDataParameter)parameters[43]).Value = 0;
                ((System.Data.IDataParameter)parameters[44]).Value = Original_FFR_RMT2.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[43]).Value = 1;
                ((System.Data.IDataParameter)parameters[44]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT3.HasValue)
            {
                ((System.Data.IDataParameter)parameters[45]).Value = 0;
                ((System.Data.IDataParameter)parameters[46]).Value = Original_FFR_RMT3.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[45]).Value = 1;
                ((System.Data.IDataParameter)parameters[46]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT4.HasValue)
            {
                ((System.Data.IDataParameter)parameters[47]).Value = 0;
                ((System.Data.IDataParameter)parameters[48]).Value = Original_FFR_RMT4.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[47]).Value = 1;
                ((System.Data.IDataParameter)parameters[48]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT5.HasValue)
            {
                ((System.Data.IDataParameter)parameters[49]).Value = 0;
                ((System.Data.IDataParameter)parameters[50]).Value = Original_FFR_RMT5.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[49]).Value = 1;
                ((System.Data.IDataParameter)parameters[50]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT6.HasValue)
            {
                ((System.Data.IDataParameter)parameters[51]).Value = 0;
                ((System.Data.IDataParameter)parameters[52]).Value = Original_FFR_RMT6.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[51]).Value = 1;
                ((System.Data.IDataParameter)parameters[52]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT7.HasValue)
            {
                ((System.Data.IDataParameter)parameters[53]).Value = 0;
                ((System.Data.IDataParameter)parameters[54]).Value = Original_FFR_RMT7.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[53]).Value = 1;
                ((System.Data.IDataParameter)parameters[54]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT8.HasValue)
            {
                ((System.Data.IDataParameter)parameters[55]).Value = 0;
                ((System.Data.IDataParameter)parameters[56]).Value = Original_FFR_RMT8.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[55]).Value = 1;
                ((System.Data.IDataParameter)parameters[56]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT9.HasValue)
            {
                ((System.Data.IDataParameter)parameters[57]).Value = 0;
                ((System.Data.IDataParameter)parameters[58]).Value = Original_FFR_RMT9.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[57]).Value = 1;
                ((System.Data.IDataParameter)parameters[58]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT10.HasValue)
            {
                ((System.Data.IDataParameter)parameters[59]).Value = 0;
                ((System.Data.IDataParameter)parameters[60]).Value = Original_FFR_RMT10.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[59]).Value = 1;
                ((System.Data.IDataParameter)parameters[60]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT11.HasValue)
            {
                ((System.Data.IDataParameter)parameters[61]).Value = 0;
                ((System.Data.IDataParameter)parameters[62]).Value = Original_FFR_RMT11.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[61]).Value = 1;
                ((System.Data.IDataParameter)parameters[62]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT12.HasValue)
            {
                ((System.Data.IDataParameter)parameters[63]).Value = 0;
                ((System.Data.IDataParameter)parameters[64]).Value = Original_FFR_RMT12.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[63]).Value = 1;
                ((System.Data.IDataParameter)parameters[64]).Value = System.DBNull.Value;
            }
            if (Original_FFR_COM == null)
            {
                ((System.Data.IDataParameter)parameters[65]).Value = 1;
                ((System.Data.IDataParameter)parameters[66]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[65]).Value = 0;
                ((System.Data.IDataParameter)parameters[66]).Value = Original_FFR_COM;
            }
            if (Original_FFR_DWG == null)
            {
                ((System.Data.IDataParameter)parameters[67]).Value = 1;
                ((System.Data.IDataParameter)parameters[68]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[67]).Value = 0;
                ((System.Data.IDataParameter)parameters[68]).Value = Original_FFR_DWG;
            }
            if (Original_FFR_RP == null)
            {
                ((System.Data.IDataParameter)parameters[69]).Value = 1;
                ((System.Data.IDataParameter)parameters[70]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[69]).Value = 0;
                ((System.Data.IDataParameter)parameters[70]).Value = Original_FFR_RP;
            }
            if (Original_FFR_RS == null)
            {
                ((System.Data.IDataParameter)parameters[71]).Value = 1;
                ((System.Data.IDataParameter)parameters[72]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[71]).Value = 0;
                ((System.Data.IDataParameter)parameters[72]).Value = Original_FFR_RS;
            }
            if (Original_FFR_PRF == null)
            {
                ((System.Data.IDataParameter)parameters[73]).Value = 1;
                ((System.Data.IDataParameter)parameters[74]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[73]).Value = 0;
                ((System.Data.IDataParameter)parameters[74]).Value = Original_FFR_PRF;
            }
            if (Original_FFR_MAT == null)
            {
                ((System.Data.IDataParameter)parameters[75]).Value = 1;
                ((System.Data.IDataParameter)parameters[76]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[75]).Value = 0;
                ((System.Data.IDataParameter)parameters[76]).Value = Original_FFR_MAT;
            }
            if (Original_FFR_TRT == null)
            {
                ((System.Data.IDataParameter)parameters[77]).Value = 1;
                ((System.Data.IDataParameter)parameters[78]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[77]).Value = 0;
                ((System.Data.IDataParameter)parameters[78]).Value = Original_FFR_TRT;
            }
            if (Original_FFR_CAT == null)
            {
                ((System.Data.IDataParameter)parameters[79]).Value = 1;
                ((System.Data.IDataParameter)parameters[80]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[79]).Value = 0;
                ((System.Data.IDataParameter)parameters[80]).Value = Original_FFR_CAT;
            }
            if (Original_FFR_LEN.HasValue)
            {
                ((System.Data.IDataParameter)parameters[81]).Value = 0;
                ((System.Data.IDataParameter)parameters[82]).Value = Original_FFR_LEN.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[81]).Value = 1;
                ((System.Data.IDataParameter)parameters[82]).Value = System.DBNull.Value;
            }
            if (Original_FFR_WDT.HasValue)
            {
                ((System.Data.IDataParameter)parameters[83]).Value = 0;
                ((System.Data.IDataParameter)parameters[84]).Value = Original_FFR_WDT.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[83]).Value = 1;
                ((System.Data.IDataParameter)parameters[84]).Value = System.DBNull.Value;
            }
            if (Original_FFR_THK.HasValue)
            {
                ((System.Data.IDataParameter)parameters[85]).Value = 0;
                ((System.Data.IDataParameter)parameters[86]).Value = Original_FFR_THK.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[85]).Value = 1;
                ((System.Data.IDataParameter)parameters[86]).Value = System.DBNull.Value;
            }
            if (Original_FFR_CNC == null)
            {
                ((System.Data.IDataParameter)parameters[87]).Value = 1;
                ((System.Data.IDataParameter)parameters[88]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[87]).Value = 0;
                ((System.Data.IDataParameter)parameters[88]).Value = Original_FFR_CNC;
            }
            if (Original_FFR_MEF == null)
            {
                ((System.Data.IDataParameter)parameters[89]).Value = 1;
                ((System.Data.IDataParameter)parameters[90]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[89]).Value = 0;
                ((System.Data.IDataParameter)parameters[90]).Value = Original_FFR_MEF;
            }
            if (Original_FFR_PER.HasValue)
            {
                ((System.Data.IDataParameter)parameters[91]).Value = 0;
                ((System.Data.IDataParameter)parameters[92]).Value = Original_FFR_PER.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[91]).Value = 1;
                ((System.Data.IDataParameter)parameters[92]).Value = System.DBNull.Value;
            }
            if (Original_FFR_PUN.HasValue)
            {
                ((System.Data.IDataParameter)parameters[93]).Value = 0;
                ((System.Data.IDataParameter)parameters[94]).Value = Original_FFR_PUN.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[93]).Value = 1;
                ((System.Data.IDataParameter)parameters[94]).Value = System.DBNull.Value;
            }
            if (Original_FFR_MAR.HasValue)
            {
                ((System.Data.IDataParameter)parameters[95]).Value = 0;
                ((System.Data.IDataParameter)parameters[96]).Value = Original_FFR_MAR.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[95]).Value = 1;
                ((System.Data.IDataParameter)parameters[96]).Value = System.DBNull.Value;
            }
            if (Original_FFR_CUT.HasValue)
            {
                ((System.Data.IDataParameter)parameters[97]).Value = 0;
                ((System.Data.IDataParameter)parameters[98]).Value = Original_FFR_CUT.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[97]).Value = 1;
                ((System.Data.IDataParameter)parameters[98]).Value = System.DBNull.Value;
            }
            if (Original_FFR_GRU.HasValue)
            {
                ((System.Data.IDataParameter)parameters[99]).Value = 0;
                ((System.Data.IDataParameter)parameters[100]).Value = Original_FFR_GRU.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[99]).Value = 1;
                ((System.Data.IDataParameter)parameters[100]).Value = System.DBNull.Value;
            }
            if (Original_FFR_PLI.HasValue)
            {
                ((System.Data.IDataParameter)parameters[101]).Value = 0;
                ((System.Data.IDataParameter)parameters[102]).Value = Original_FFR_PLI.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[101]).Value = 1;
                ((System.Data.IDataParameter)parameters[102]).Value = System.DBNull.Value;
            }
            if (Original_FFR_CHF.HasValue)
            {
                ((System.Data.IDataParameter)parameters[103]).Value = 0;
                ((System.Data.IDataParameter)parameters[104]).Value = Original_FFR_CHF.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[103]).Value = 1;
                ((System.Data.IDataParameter)parameters[104]).Value = System.DBNull.Value;
            }
            if (Original_FFR_CHU.HasValue)
            {
                ((System.Data.IDataParameter)parameters[105]).Value = 0;
                ((System.Data.IDataParameter)parameters[106]).Value = Original_FFR_CHU.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[105]).Value = 1;
                ((System.Data.IDataParameter)parameters[106]).Value = System.DBNull.Value;
            }
            if (Original_FFR_NBP.HasValue)
            {
                ((System.Data.IDataParameter)parameters[107]).Value = 0;
                ((System.Data.IDataParameter)parameters[108]).Value = Original_FFR_NBP.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[107]).Value = 1;
                ((System.Data.IDataParameter)parameters[108]).Value = System.DBNull.Value;
            }
            if (Original_FFR_BON.HasValue)
            {
                ((System.Data.IDataParameter)parameters[109]).Value = 0;
                ((System.Data.IDataParameter)parameters[110]).Value = Original_FFR_BON.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[109]).Value = 1;
                ((System.Data.IDataParameter)parameters[110]).Value = System.DBNull.Value;
            }
            if (Original_FFR_PDS.HasValue)
            {
                ((System.Data.IDataParameter)parameters[111]).Value = 0;
                ((System.Data.IDataParameter)parameters[112]).Value = Original_FFR_PDS.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[111]).Value = 1;
                ((System.Data.IDataParameter)parameters[112]).Value = System.DBNull.Value;
            }
            if (Original_FFR_SRF.HasValue)
            {
                ((System.Data.IDataParameter)parameters[113]).Value = 0;
                ((System.Data.IDataParameter)parameters[114]).Value = Original_FFR_SRF.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[113]).Value = 1;
                ((System.Data.IDataParameter)parameters[114]).Value = System.DBNull.Value;
            }
            if (Original_FFR_GRP == null)
            {
                ((System.Data.IDataParameter)parameters[115]).Value = 1;
                ((System.Data.IDataParameter)parameters[116]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[115]).Value = 0;
                ((System.Data.IDataParameter)parameters[116]).Value = Original_FFR_GRP;
            }
            if (Original_FFR_DES == null)
            {
                ((System.Data.IDataParameter)parameters[117]).Value = 1;
                ((System.Data.IDataParameter)parameters[118]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[117]).Value = 0;
                ((System.Data.IDataParameter)parameters[118]).Value = Original_FFR_DES;
            }
            if (Original_FFR_CBR == null)
            {
                ((System.Data.IDataParameter)parameters[119]).Value = 1;
                ((System.Data.IDataParameter)parameters[120]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[119]).Value = 0;
                ((System.Data.IDataParameter)parameters[120]).Value = Original_FFR_CBR;
            }
            if (Original_FFR_SBR == null)
            {
                ((System.Data.IDataParameter)parameters[121]).Value = 1;
                ((System.Data.IDataParameter)parameters[122]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[121]).Value = 0;
                ((System.Data.IDataParameter)parameters[122]).Value = Original_FFR_SBR;
            }
            if (Original_FFR_DATD.HasValue)
            {
                ((System.Data.IDataParameter)parameters[123]).Value = 0;
                ((System.Data.IDataParameter)parameters[124]).Value = Original_FFR_DATD.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[123]).Value = 1;
                ((System.Data.IDataParameter)parameters[124]).Value = System.DBNull.Value;
            }
            if (Original_FFR_TIMD.HasValue)
            {
                ((System.Data.IDataParameter)parameters[125]).Value = 0;
                ((System.Data.IDataParameter)parameters[126]).Value = Original_FFR_TIMD.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[125]).Value = 1;
                ((System.Data.IDataParameter)parameters[126]).Value = System.DBNull.Value;
            }
            if (Original_FFR_NP0.HasValue)
            {
                ((System.Data.IDataParameter)parameters[127]).Value = 0;
                ((System.Data.IDataParameter)parameters[128]).Value = Original_FFR_NP0.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[127]).Value = 1;
                ((System.Data.IDataParameter)parameters[128]).Value = System.DBNull.Value;
            }
            if (Original_FFR_HGT.HasValue)
            {
                ((System.Data.IDataParameter)parameters[129]).Value = 0;
                ((System.Data.IDataParameter)parameters[130]).Value = Original_FFR_HGT.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[129]).Value = 1;
                ((System.Data.IDataParameter)parameters[130]).Value = System.DBNull.Value;
            }
            if (Original_FFR_QI.HasValue)
            {
                ((System.Data.IDataParameter)parameters[131]).Value = 0;
                ((System.Data.IDataParameter)parameters[132]).Value = Original_FFR_QI.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[131]).Value = 1;
                ((System.Data.IDataParameter)parameters[132]).Value = System.DBNull.Value;
            }
            if (Original_FFR_NP.HasValue)
            {
                ((System.Data.IDataParameter)parameters[133]).Value = 0;
                ((System.Data.IDataParameter)parameters[134]).Value = Original_FFR_NP.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[133]).Value = 1;
                ((System.Data.IDataParameter)parameters[134]).Value = System.DBNull.Value;
            }
            if (Original_FFR_NT == null)
            {
                ((System.Data.IDataParameter)parameters[135]).Value = 1;
                ((System.Data.IDataParameter)parameters[136]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[135]).Value = 0;
                ((System.Data.IDataParameter)parameters[136]).Value = Original_FFR_NT;
            }
            if (Original_FFR_CUST.HasValue)
            {
                ((System.Data.IDataParameter)parameters[137]).Value = 0;
                ((System.Data.IDataParameter)parameters[138]).Value = Original_FFR_CUST.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[137]).Value = 1;
                ((System.Data.IDataParameter)parameters[138]).Value = System.DBNull.Value;
            }
            if (Original_FFR_NEST == null)
            {
                ((System.Data.IDataParameter)parameters[139]).Value = 1;
                ((System.Data.IDataParameter)parameters[140]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[139]).Value = 0;
                ((System.Data.IDataParameter)parameters[140]).Value = Original_FFR_NEST;
            }
            if (Original_FFR_RMT13.HasValue)
            {
                ((System.Data.IDataParameter)parameters[141]).Value = 0;
                ((System.Data.IDataParameter)parameters[142]).Value = Original_FFR_RMT13.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[141]).Value = 1;
                ((System.Data.IDataParameter)parameters[142]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT14.HasValue)
            {
                ((System.Data.IDataParameter)parameters[143]).Value = 0;
                ((System.Data.IDataParameter)parameters[144]).Value = Original_FFR_RMT14.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[143]).Value = 1;
                ((System.Data.IDataParameter)parameters[144]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT15.HasValue)
            {
                ((System.Data.IDataParameter)parameters[145]).Value = 0;
                ((System.Data.IDataParameter)parameters[146]).Value = Original_FFR_RMT15.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[145]).Value = 1;
                ((System.Data.IDataParameter)parameters[146]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT16.HasValue)
            {
                ((System.Data.IDataParameter)parameters[147]).Value = 0;
                ((System.Data.IDataParameter)parameters[148]).Value = Original_FFR_RMT16.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[147]).Value = 1;
                ((System.Data.IDataParameter)parameters[148]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT17.HasValue)
            {
                ((System.Data.IDataParameter)parameters[149]).Value = 0;
                ((System.Data.IDataParameter)parameters[150]).Value = Original_FFR_RMT17.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[149]).Value = 1;
                ((System.Data.IDataParameter)parameters[150]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT18.HasValue)
            {
                ((System.Data.IDataParameter)parameters[151]).Value = 0;
                ((System.Data.IDataParameter)parameters[152]).Value = Original_FFR_RMT18.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[151]).Value = 1;
                ((System.Data.IDataParameter)parameters[152]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT19.HasValue)
            {
                ((System.Data.IDataParameter)parameters[153]).Value = 0;
                ((System.Data.IDataParameter)parameters[154]).Value = Original_FFR_RMT19.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[153]).Value = 1;
                ((System.Data.IDataParameter)parameters[154]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT20.HasValue)
            {
                ((System.Data.IDataParameter)parameters[155]).Value = 0;
                ((System.Data.IDataParameter)parameters[156]).Value = Original_FFR_RMT20.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[155]).Value = 1;
                ((System.Data.IDataParameter)parameters[156]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT21.HasValue)
            {
                ((System.Data.IDataParameter)parameters[157]).Value = 0;
                ((System.Data.IDataParameter)parameters[158]).Value = Original_FFR_RMT21.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[157]).Value = 1;
                ((System.Data.IDataParameter)parameters[158]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT22.HasValue)
            {
                ((System.Data.IDataParameter)parameters[159]).Value = 0;
                ((System.Data.IDataParameter)parameters[160]).Value = Original_FFR_RMT22.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[159]).Value = 1;
                ((System.Data.IDataParameter)parameters[160]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT23.HasValue)
            {
                ((System.Data.IDataParameter)parameters[161]).Value = 0;
                ((System.Data.IDataParameter)parameters[162]).Value = Original_FFR_RMT23.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[161]).Value = 1;
                ((System.Data.IDataParameter)parameters[162]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT24.HasValue)
            {
                ((System.Data.IDataParameter)parameters[163]).Value = 0;
                ((System.Data.IDataParameter)parameters[164]).Value = Original_FFR_RMT24.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[163]).Value = 1;
                ((System.Data.IDataParameter)parameters[164]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT25.HasValue)
            {
                ((System.Data.IDataParameter)parameters[165]).Value = 0;
                ((System.Data.IDataParameter)parameters[166]).Value = Original_FFR_RMT25.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[165]).Value = 1;
                ((System.Data.IDataParameter)parameters[166]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT26.HasValue)
            {
                ((System.Data.IDataParameter)parameters[167]).Value = 0;
                ((System.Data.IDataParameter)parameters[168]).Value = Original_FFR_RMT26.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[167]).Value = 1;
                ((System.Data.IDataParameter)parameters[168]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT27.HasValue)
            {
                ((System.Data.IDataParameter)parameters[169]).Value = 0;
                ((System.Data.IDataParameter)parameters[170]).Value = Original_FFR_RMT27.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[169]).Value = 1;
                ((System.Data.IDataParameter)parameters[170]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT28.HasValue)
            {
                ((System.Data.IDataParameter)parameters[171]).Value = 0;
                ((System.Data.IDataParameter)parameters[172]).Value = Original_FFR_RMT28.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[171]).Value = 1;
                ((System.Data.IDataParameter)parameters[172]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT29.HasValue)
            {
                ((System.Data.IDataParameter)parameters[173]).Value = 0;
                ((System.Data.IDataParameter)parameters[174]).Value = Original_FFR_RMT29.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[173]).Value = 1;
                ((System.Data.IDataParameter)parameters[174]).Value = System.DBNull.Value;
            }
            if (Original_FFR_RMT30.HasValue)
            {
                ((System.Data.IDataParameter)parameters[175]).Value = 0;
                ((System.Data.IDataParameter)parameters[176]).Value = Original_FFR_RMT30.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[175]).Value = 1;
                ((System.Data.IDataParameter)parameters[176]).Value = System.DBNull.Value;
            }
            if (Original_FFR_CL == null)
            {
                ((System.Data.IDataParameter)parameters[177]).Value = 1;
                ((System.Data.IDataParameter)parameters[178]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[177]).Value = 0;
                ((System.Data.IDataParameter)parameters[178]).Value = Original_FFR_CL;
            }
            if (Original_FFR_FO == null)
            {
                ((System.Data.IDataParameter)parameters[179]).Value = 1;
                ((System.Data.IDataParameter)parameters[180]).Value = System.DBNull.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[179]).Value = 0;
                ((System.Data.IDataParameter)parameters[180]).Value = Original_FFR_FO;
            }
            if (Original_FFR_TYPE_G.HasValue)
            {
                ((System.Data.IDataParameter)parameters[181]).Value = 0;
                ((System.Data.IDataParameter)parameters[182]).Value = Original_FFR_TYPE_G.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[181]).Value = 1;
                ((System.Data.IDataParameter)parameters[182]).Value = System.DBNull.Value;
            }
            if (Original_FFR_TOT_MAN.HasValue)
            {
                ((System.Data.IDataParameter)parameters[183]).Value = 0;
                ((System.Data.IDataParameter)parameters[184]).Value = Original_FFR_TOT_MAN.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[183]).Value = 1;
                ((System.Data.IDataParameter)parameters[184]).Value = System.DBNull.Value;
            }
            if (Original_FFR_ECR.HasValue)
            {
                ((System.Data.IDataParameter)parameters[185]).Value = 0;
                ((System.Data.IDataParameter)parameters[186]).Value = Original_FFR_ECR.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[185]).Value = 1;
                ((System.Data.IDataParameter)parameters[186]).Value = System.DBNull.Value;
            }
            if (Original_FFR_CNW.HasValue)
            {
                ((System.Data.IDataParameter)parameters[187]).Value = 0;
                ((System.Data.IDataParameter)parameters[188]).Value = Original_FFR_CNW.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[187]).Value = 1;
                ((System.Data.IDataParameter)parameters[188]).Value = System.DBNull.Value;
            }
            if (Original_EMP_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[189]).Value = 0;
                ((System.Data.IDataParameter)parameters[190]).Value = Original_EMP_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[189]).Value = 1;
                ((System.Data.IDataParameter)parameters[190]).Value = System.DBNull.Value;
            }

            ((System.Data.IDataParameter)parameters[191]).Value = Original_FFR_EMP_MM;

            if (Original_FFR_PL.HasValue)
            {
                ((System.Data.IDataParameter)parameters[192]).Value = 0;
                ((System.Data.IDataParameter)parameters[193]).Value = Original_FFR_PL.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[192]).Value = 1;
                ((System.Data.IDataParameter)parameters[193]).Value = System.DBNull.Value;
            }
            if (Original_FFR_GUID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[194]).Value = 0;
                ((System.Data.IDataParameter)parameters[195]).Value = Original_FFR_GUID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[194]).Value = 1;
                ((System.Data.IDataParameter)parameters[195]).Value = System.DBNull.Value;
            }
            if (Original_TBH_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[196]).Value = 0;
                ((System.Data.IDataParameter)parameters[197]).Value = Original_TBH_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[196]).Value = 1;
                ((System.Data.IDataParameter)parameters[197]).Value = System.DBNull.Value;
            }
            if (Original_BDL_ID.HasValue)
            {
                ((System.Data.IDataParameter)parameters[198]).Value = 0;
                ((System.Data.IDataParameter)parameters[199]).Value = Original_BDL_ID.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[198]).Value = 1;
                ((System.Data.IDataParameter)parameters[199]).Value = System.DBNull.Value;
            }

            ((System.Data.IDataParameter)parameters[200]).Value = Original_DATC;
            ((System.Data.IDataParameter)parameters[201]).Value = Original_DATM;

            if (Original_USR_IDM.HasValue)
            {
                ((System.Data.IDataParameter)parameters[202]).Value = 0;
                ((System.Data.IDataParameter)parameters[203]).Value = Original_USR_IDM.Value;
            }
            else
            {
                ((System.Data.IDataParameter)parameters[202]).Value = 1;
                ((System.Data.IDataParameter)parameters[203]).Value = System.DBNull.Value;
            }

            System.Data.ConnectionState previousConnectionState = Adapter.DeleteCommand.Connection.State;
            if ((Adapter.DeleteCommand.Connection.State & System.Data.ConnectionState.Open) != System.Data.ConnectionState.Open)
            {
                Adapter.DeleteCommand.Connection.Open();
            }
            try
            {
                return Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally
            {
                if (previousConnectionState == System.Data.ConnectionState.Closed)
                {
                    Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
    }
}
