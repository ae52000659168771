namespace Jalvavel.RabbitMQ.Model.Feedback {
    
    
    public partial class Feedback : global::System.Data.DataSet {

        public partial class FEEDBACK_FBK_RAWDataTable : global::System.Data.TypedTableBase<FEEDBACK_FBK_RAWRow> {
            
            /// <summary>
            ///Occurs before a row is deleted from the table.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEEDBACK_FBK_RAWRowChangeEventHandler FEEDBACK_FBK_RAWRowDeleting {
                add {
                    this.jf += value;
                }
                remove {
                    this.jf -= value;
                }
            }
            
            /// <summary>
            ///Occurs after a row is deleted from the table.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEEDBACK_FBK_RAWRowChangeEventHandler FEEDBACK_FBK_RAWRowDeleted {
                add {
                    this.jg += value;
                }
                remove {
                    this.jg -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddFEEDBACK_FBK_RAWRow(FEEDBACK_FBK_RAWRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEEDBACK_FBK_RAWRow AddFEEDBACK_FBK_RAWRow(int COM_ID, int DWG_ID, int ASS_ID, int PCE_ID, int PRF_ID, int MAT_ID, int TRT_ID, int WS_ID, int MEF_ID, int NES_ID, int BAR_ID, int FFR_PRC_CNT, byte FFR_COM_MM, byte FFR_DWG_MM, byte FFR_ASS_MM, byte FFR_PCE_MM, byte FFR_PRF_MM, byte FFR_MAT_MM, byte FFR_TRT_MM, byte FFR_WS_MM, byte FFR_MEF_MM, byte FFR_BAR_MM, int CPY_ID, int FFR_DAT, int FFR_TIM, string FFR_OPE, string FFR_TYP, double FFR_RMT1, double FFR_RMT2, double FFR_RMT3, double FFR_RMT4, double FFR_RMT5, double FFR_RMT6, double FFR_RMT7, double FFR_RMT8, double FFR_RMT9, double FFR_RMT10, double FFR_RMT11, double FFR_RMT12, string FFR_COM, string FFR_DWG, string FFR_RP, string FFR_RS, string FFR_PRF, string FFR_MAT, string FFR_TRT, string FFR_CAT, double FFR_LEN, double FFR_WDT, double FFR_THK, string FFR_CNC, string FFR_MEF, int FFR_PER, int FFR_PUN, int FFR_MAR, int FFR_CUT, int FFR_GRU, int FFR_PLI, int FFR_CHF, double FFR_CHU, int FFR_NBP, int FFR_BON, double FFR_PDS, double FFR_SRF, string FFR_GRP, string FFR_DES, string FFR_CBR, string FFR_SBR, int FFR_DATD, int FFR_TIMD, double FFR_NP0, double FFR_HGT, int FFR_QI, int FFR_NP, string FFR_NT, double FFR_CUST, string FFR_NEST, double FFR_RMT13, double FFR_RMT14, double FFR_RMT15, double FFR_RMT16, double FFR_RMT17, double FFR_RMT18, double FFR_RMT19, double FFR_RMT20, double FFR_RMT21, double FFR_RMT22, double FFR_RMT23, double FFR_RMT24, double FFR_RMT25, double FFR_RMT26, double FFR_RMT27, double FFR_RMT28, double FFR_RMT29, double FFR_RMT30, string FFR_CL, string FFR_FO, int FFR_TYPE_G, double FFR_TOT_MAN, double FFR_ECR, int FFR_CNW, int EMP_ID, byte FFR_EMP_MM, byte FFR_PL, System.Guid FFR_GUID, int TBH_ID, int BDL_ID, System.DateTime DATC, System.DateTime DATM, int USR_IDM) {
                FEEDBACK_FBK_RAWRow rowFEEDBACK_FBK_RAWRow = ((FEEDBACK_FBK_RAWRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        COM_ID,
                        DWG_ID,
                        ASS_ID,
                        PCE_ID,
                        PRF_ID,
                        MAT_ID,
                        TRT_ID,
                        WS_ID,
                        MEF_ID,
                        NES_ID,
                        BAR_ID,
                        FFR_PRC_CNT,
                        FFR_COM_MM,
                        FFR_DWG_MM,
                        FFR_ASS_MM,
                        FFR_PCE_MM,
                        FFR_PRF_MM,
                        FFR_MAT_MM,
                        FFR_TRT_MM,
                        FFR_WS_MM,
                        FFR_MEF_MM,
                        FFR_BAR_MM,
                        CPY_ID,
                        FFR_DAT,
                        FFR_TIM,
                        FFR_OPE,
                        FFR_TYP,
                        FFR_RMT1,
                        FFR_RMT2,
                        FFR_RMT3,
                        FFR_RMT4,
                        FFR_RMT5,
                        FFR_RMT6,
                        FFR_RMT7,
                        FFR_RMT8,
                        FFR_RMT9,
                        FFR_RMT10,
                        FFR_RMT11,
                        FFR_RMT12,
                        FFR_COM,
                        FFR_DWG,
                        FFR_RP,
                        FFR_RS,
                        FFR_PRF,
                        FFR_MAT,
                        FFR_TRT,
                        FFR_CAT,
                        FFR_LEN,
                        FFR_WDT,
                        FFR_THK,
                        FFR_CNC,
                        FFR_MEF,
                        FFR_PER,
                        FFR_PUN,
                        FFR_MAR,
                        FFR_CUT,
                        FFR_GRU,
                        FFR_PLI,
                        FFR_CHF,
                        FFR_CHU,
                        FFR_NBP,
                        FFR_BON,
                        FFR_PDS,
                        FFR_SRF,
                        FFR_GRP,
                        FFR_DES,
                        FFR_CBR,
                        FFR_SBR,
                        FFR_DATD,
                        FFR_TIMD,
                        FFR_NP0,
                        FFR_HGT,
                        FFR_QI,
                        FFR_NP,
                        FFR_NT,
                        FFR_CUST,
                        FFR_NEST,
                        FFR_RMT13,
                        FFR_RMT14,
                        FFR_RMT15,
                        FFR_RMT16,
                        FFR_RMT17,
                        FFR_RMT18,
                        FFR_RMT19,
                        FFR_RMT20,
                        FFR_RMT21,
                        FFR_RMT22,
                        FFR_RMT23,
                        FFR_RMT24,
                        FFR_RMT25,
                        FFR_RMT26,
                        FFR_RMT27,
                        FFR_RMT28,
                        FFR_RMT29,
                        FFR_RMT30,
                        FFR_CL,
                        FFR_FO,
                        FFR_TYPE_G,
                        FFR_TOT_MAN,
                        FFR_ECR,
                        FFR_CNW,
                        EMP_ID,
                        FFR_EMP_MM,
                        FFR_PL,
                        FFR_GUID,
                        TBH_ID,
                        BDL_ID,
                        DATC,
                        DATM,
                        USR_IDM};
                rowFEEDBACK_FBK_RAWRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFEEDBACK_FBK_RAWRow);
                return rowFEEDBACK_FBK_RAWRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEEDBACK_FBK_RAWRow FindByFFR_ID(int FFR_ID) {
                return ((FEEDBACK_FBK_RAWRow)(this.Rows.Find(new object[] {
                            FFR_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FEEDBACK_FBK_RAWDataTable cln = ((FEEDBACK_FBK_RAWDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FEEDBACK_FBK_RAWDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.et = base.Columns["FFR_ID"];
                this.eu = base.Columns["COM_ID"];
                this.ev = base.Columns["DWG_ID"];
                this.ew = base.Columns["ASS_ID"];
                this.ex = base.Columns["PCE_ID"];
                this.ey = base.Columns["PRF_ID"];
                this.ez = base.Columns["MAT_ID"];
                this.fa = base.Columns["TRT_ID"];
                this.fb = base.Columns["WS_ID"];
                this.fc = base.Columns["MEF_ID"];
                this.fd = base.Columns["NES_ID"];
                this.fe = base.Columns["BAR_ID"];
                this.ff = base.Columns["FFR_PRC_CNT"];
                this.fg = base.Columns["FFR_COM_MM"];
                this.fh = base.Columns["FFR_DWG_MM"];
                this.fi = base.Columns["FFR_ASS_MM"];
                this.fj = base.Columns["FFR_PCE_MM"];
                this.fk = base.Columns["FFR_PRF_MM"];
                this.fl = base.Columns["FFR_MAT_MM"];
                this.fm = base.Columns["FFR_TRT_MM"];
                this.fn = base.Columns["FFR_WS_MM"];
                this.fo = base.Columns["FFR_MEF_MM"];
                this.fp = base.Columns["FFR_BAR_MM"];
                this.fq = base.Columns["CPY_ID"];
                this.fr = base.Columns["FFR_DAT"];
                this.fs = base.Columns["FFR_TIM"];
                this.ft = base.Columns["FFR_OPE"];
                this.fu = base.Columns["FFR_TYP"];
                this.fv = base.Columns["FFR_RMT1"];
                this.fw = base.Columns["FFR_RMT2"];
                this.fx = base.Columns["FFR_RMT3"];
                this.fy = base.Columns["FFR_RMT4"];
                this.fz = base.Columns["FFR_RMT5"];
                this.ga = base.Columns["FFR_RMT6"];
                this.gb = base.Columns["FFR_RMT7"];
                this.gc = base.Columns["FFR_RMT8"];
                this.gd = base.Columns["FFR_RMT9"];
                this.ge = base.Columns["FFR_RMT10"];
                this.gf = base.Columns["FFR_RMT11"];
                this.gg = base.Columns["FFR_RMT12"];
                this.gh = base.Columns["FFR_COM"];
                this.gi = base.Columns["FFR_DWG"];
                this.gj = base.Columns["FFR_RP"];
                this.gk = base.Columns["FFR_RS"];
                this.gl = base.Columns["FFR_PRF"];
                this.gm = base.Columns["FFR_MAT"];
                this.gn = base.Columns["FFR_TRT"];
                this.go = base.Columns["FFR_CAT"];
                this.gp = base.Columns["FFR_LEN"];
                this.gq = base.Columns["FFR_WDT"];
                this.gr = base.Columns["FFR_THK"];
                this.gs = base.Columns["FFR_CNC"];
                this.gt = base.Columns["FFR_MEF"];
                this.gu = base.Columns["FFR_PER"];
                this.gv = base.Columns["FFR_PUN"];
                this.gw = base.Columns["FFR_MAR"];
                this.gx = base.Columns["FFR_CUT"];
                this.gy = base.Columns["FFR_GRU"];
                this.gz = base.Columns["FFR_PLI"];
                this.ha = base.Columns["FFR_CHF"];
                this.hb = base.Columns["FFR_CHU"];
                this.hc = base.Columns["FFR_NBP"];
                this.hd = base.Columns["FFR_BON"];
                this.he = base.Columns["FFR_PDS"];
                this.hf = base.Columns["FFR_SRF"];
                this.hg = base.Columns["FFR_GRP"];
                this.hh = base.Columns["FFR_DES"];
                this.hi = base.Columns["FFR_CBR"];
                this.hj = base.Columns["FFR_SBR"];
                this.hk = base.Columns["FFR_DATD"];
                this.hl = base.Columns["FFR_TIMD"];
                this.hm = base.Columns["FFR_NP0"];
                this.hn = base.Columns["FFR_HGT"];
                this.ho = base.Columns["FFR_QI"];
                this.hp = base.Columns["FFR_NP"];
                this.hq = base.Columns["FFR_NT"];
                this.hr = base.Columns["FFR_CUST"];
                this.hs = base.Columns["FFR_NEST"];
                this.ht = base.Columns["FFR_RMT13"];
                this.hu = base.Columns["FFR_RMT14"];
                this.hv = base.Columns["FFR_RMT15"];
                this.hw = base.Columns["FFR_RMT16"];
                this.hx = base.Columns["FFR_RMT17"];
                this.hy = base.Columns["FFR_RMT18"];
                this.hz = base.Columns["FFR_RMT19"];
                this.ia = base.Columns["FFR_RMT20"];
                this.ib = base.Columns["FFR_RMT21"];
                this.ic = base.Columns["FFR_RMT22"];
                this.id = base.Columns["FFR_RMT23"];
                this.ie = base.Columns["FFR_RMT24"];
                this.ig = base.Columns["FFR_RMT25"];
                this.ih = base.Columns["FFR_RMT26"];
                this.ii = base.Columns["FFR_RMT27"];
                this.ij = base.Columns["FFR_RMT28"];
                this.ik = base.Columns["FFR_RMT29"];
                this.il = base.Columns["FFR_RMT30"];
                this.im = base.Columns["FFR_CL"];
                this.io = base.Columns["FFR_FO"];
                this.ip = base.Columns["FFR_TYPE_G"];
                this.iq = base.Columns["FFR_TOT_MAN"];
                this.ir = base.Columns["FFR_ECR"];
                this.it = base.Columns["FFR_CNW"];
                this.iu = base.Columns["EMP_ID"];
                this.iv = base.Columns["FFR_EMP_MM"];
                this.iw = base.Columns["FFR_PL"];
                this.ix = base.Columns["FFR_GUID"];
                this.iy = base.Columns["TBH_ID"];
                this.iz = base.Columns["BDL_ID"];
                this.ja = base.Columns["DATC"];
                this.jb = base.Columns["DATM"];
                this.jc = base.Columns["USR_IDM"];
            }
        }
    }
}
