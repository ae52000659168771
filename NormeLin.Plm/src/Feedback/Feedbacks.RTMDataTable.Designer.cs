namespace NormeLin.Plm.Feedback {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Feedbacks : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RTMDataTable : global::System.Data.TypedTableBase<RTMRow> {

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event RTMRowChangeEventHandler RTMRowChanged {
                add {
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler handler;
                    handler = this.rtmRowChanged;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler prev;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler obj;
                    do {
                        prev = handler;
                        obj = ((global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler)(global::System.Delegate.Combine(prev, value)));
                        handler = System.Threading.Interlocked.CompareExchange(ref this.rtmRowChanged, obj, prev);
                    }
                    while ((handler != prev));
                }
                remove {
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler handler;
                    handler = this.rtmRowChanged;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler prev;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler obj;
                    do {
                        prev = handler;
                        obj = ((global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler)(global::System.Delegate.Remove(prev, value)));
                        handler = System.Threading.Interlocked.CompareExchange(ref this.rtmRowChanged, obj, prev);
                    }
                    while ((handler != prev));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event RTMRowChangeEventHandler RTMRowDeleting {
                add {
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler handler;
                    handler = this.rtmRowDeleting;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler prev;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler obj;
                    do {
                        prev = handler;
                        obj = ((global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler)(global::System.Delegate.Combine(prev, value)));
                        handler = System.Threading.Interlocked.CompareExchange(ref this.rtmRowDeleting, obj, prev);
                    }
                    while ((handler != prev));
                }
                remove {
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler handler;
                    handler = this.rtmRowDeleting;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler prev;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler obj;
                    do {
                        prev = handler;
                        obj = ((global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler)(global::System.Delegate.Remove(prev, value)));
                        handler = System.Threading.Interlocked.CompareExchange(ref this.rtmRowDeleting, obj, prev);
                    }
                    while ((handler != prev));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event RTMRowChangeEventHandler RTMRowDeleted {
                add {
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler handler;
                    handler = this.rtmRowDeleted;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler prev;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler obj;
                    do {
                        prev = handler;
                        obj = ((global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler)(global::System.Delegate.Combine(prev, value)));
                        handler = System.Threading.Interlocked.CompareExchange(ref this.rtmRowDeleted, obj, prev);
                    }
                    while ((handler != prev));
                }
                remove {
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler handler;
                    handler = this.rtmRowDeleted;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler prev;
                    global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler obj;
                    do {
                        prev = handler;
                        obj = ((global::NormeLin.Plm.Feedback.Feedbacks.RTMRowChangeEventHandler)(global::System.Delegate.Remove(prev, value)));
                        handler = System.Threading.Interlocked.CompareExchange(ref this.rtmRowDeleted, obj, prev);
                    }
                    while ((handler != prev));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddRTMRow(global::NormeLin.Plm.Feedback.Feedbacks.RTMRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public RTMRow AddRTMRow(int WS_ID, int FRR_PRC_CNT, byte FRR_WS_MM, int CPY_ID, int dat, int tim, string cnc, double rmt1, double rmt2, double rmt3, double rmt4, double rmt5, double rmt6, double rmt7, double rmt8, double rmt9, double rmt10, double rmt11, double rmt12, double rmt13, double rmt14, double rmt15, double rmt16, double rmt17, double rmt18, double rmt19, double rmt20, System.DateTime DATC, System.DateTime DATM, int USR_IDM, double rmt21, double rmt22, double rmt23, double rmt24, double rmt25, double rmt26, double rmt27, double rmt28, double rmt29, double rmt30, double rcm1, double rcm2, double rcm3, double rcm4, double rcm5) {
                global::NormeLin.Plm.Feedback.Feedbacks.RTMRow rowRTMRow = ((global::NormeLin.Plm.Feedback.Feedbacks.RTMRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        WS_ID,
                        FRR_PRC_CNT,
                        FRR_WS_MM,
                        CPY_ID,
                        dat,
                        tim,
                        cnc,
                        rmt1,
                        rmt2,
                        rmt3,
                        rmt4,
                        rmt5,
                        rmt6,
                        rmt7,
                        rmt8,
                        rmt9,
                        rmt10,
                        rmt11,
                        rmt12,
                        rmt13,
                        rmt14,
                        rmt15,
                        rmt16,
                        rmt17,
                        rmt18,
                        rmt19,
                        rmt20,
                        DATC,
                        DATM,
                        USR_IDM,
                        rmt21,
                        rmt22,
                        rmt23,
                        rmt24,
                        rmt25,
                        rmt26,
                        rmt27,
                        rmt28,
                        rmt29,
                        rmt30,
                        rcm1,
                        rcm2,
                        rcm3,
                        rcm4,
                        rcm5};
                rowRTMRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRTMRow);
                return rowRTMRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public RTMRow FindByFRR_ID(int FRR_ID) {
                return ((RTMRow)(this.Rows.Find(new object[] {
                            FRR_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                global::NormeLin.Plm.Feedback.Feedbacks.RTMDataTable cln = ((global::NormeLin.Plm.Feedback.Feedbacks.RTMDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RTMDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                hkm = base.Columns[global::lm.iwe(1624408)];
                hkn = base.Columns[global::lm.iwe(1624069)];
                hko = base.Columns[global::lm.iwe(1624091)];
                hkp = base.Columns[global::lm.iwe(1624282)];
                hkq = base.Columns[global::lm.iwe(1624276)];
                hkr = base.Columns[global::lm.iwe(1624264)];
                hks = base.Columns[global::lm.iwe(1624268)];
                hkt = base.Columns[global::lm.iwe(1624377)];
                hku = base.Columns[global::lm.iwe(1624381)];
                hkv = base.Columns[global::lm.iwe(1624367)];
                hkw = base.Columns[global::lm.iwe(1624356)];
                hkx = base.Columns[global::lm.iwe(1624370)];
                hky = base.Columns[global::lm.iwe(1624375)];
                hkz = base.Columns[global::lm.iwe(1624075)];
                hla = base.Columns[global::lm.iwe(1624064)];
                hlb = base.Columns[global::lm.iwe(1624107)];
                hlc = base.Columns[global::lm.iwe(1624096)];
                hld = base.Columns[global::lm.iwe(1624177)];
                hle = base.Columns[global::lm.iwe(1624183)];
                hlf = base.Columns[global::lm.iwe(1624288)];
                hlg = base.Columns[global::lm.iwe(1624294)];
                hlh = base.Columns[global::lm.iwe(1624087)];
                hli = base.Columns[global::lm.iwe(1625069)];
                hlj = base.Columns[global::lm.iwe(1624141)];
                hlk = base.Columns[global::lm.iwe(1624149)];
                hll = base.Columns[global::lm.iwe(1624127)];
                hlm = base.Columns[global::lm.iwe(1624117)];
                hln = base.Columns[global::lm.iwe(1624214)];
                hlo = base.Columns[global::lm.iwe(1624172)];
                hlp = base.Columns[global::lm.iwe(1624235)];
                hlq = base.Columns[global::lm.iwe(1624224)];
                hlr = base.Columns[global::lm.iwe(1624344)];
                hls = base.Columns[global::lm.iwe(1624350)];
                hlt = base.Columns[global::lm.iwe(1624316)];
                hlu = base.Columns[global::lm.iwe(1624306)];
                hlv = base.Columns[global::lm.iwe(1624340)];
                hlw = base.Columns[global::lm.iwe(1624298)];
                hlx = base.Columns[global::lm.iwe(1624200)];
                hly = base.Columns[global::lm.iwe(1624208)];
                hlz = base.Columns[global::lm.iwe(1624332)];
                hma = base.Columns[global::lm.iwe(1624322)];
                hmb = base.Columns[global::lm.iwe(1624256)];
                hmc = base.Columns[global::lm.iwe(1624261)];
                hmd = base.Columns[global::lm.iwe(1624101)];
                hme = base.Columns[global::lm.iwe(1624122)];
                hmf = base.Columns[global::lm.iwe(1625059)];
            }
        }
    }
}
#pragma warning restore 1591
