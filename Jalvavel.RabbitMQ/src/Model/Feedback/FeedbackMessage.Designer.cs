namespace Jalvavel.RabbitMQ.Model.Feedback {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Feedback : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FEEDBACK_RTM_RAWDataTable : global::System.Data.TypedTableBase<FEEDBACK_RTM_RAWRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEEDBACK_RTM_RAWRowChangeEventHandler FEEDBACK_RTM_RAWRowChanged {
                add {
                    FEEDBACK_RTM_RAWRowChangeEventHandler current = this.ky;
                    FEEDBACK_RTM_RAWRowChangeEventHandler original;
                    do {
                        original = current;
                        FEEDBACK_RTM_RAWRowChangeEventHandler combined = ((FEEDBACK_RTM_RAWRowChangeEventHandler)(global::System.Delegate.Combine(original, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<FEEDBACK_RTM_RAWRowChangeEventHandler>(ref this.ky, combined, original);
                    } while (((object)(current)) != ((object)(original)));
                }
                remove {
                    FEEDBACK_RTM_RAWRowChangeEventHandler current = this.ky;
                    FEEDBACK_RTM_RAWRowChangeEventHandler original;
                    do {
                        original = current;
                        FEEDBACK_RTM_RAWRowChangeEventHandler reduced = ((FEEDBACK_RTM_RAWRowChangeEventHandler)(global::System.Delegate.Remove(original, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<FEEDBACK_RTM_RAWRowChangeEventHandler>(ref this.ky, reduced, original);
                    } while (((object)(current)) != ((object)(original)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEEDBACK_RTM_RAWRowChangeEventHandler FEEDBACK_RTM_RAWRowDeleting {
                add {
                    FEEDBACK_RTM_RAWRowChangeEventHandler current = this.kz;
                    FEEDBACK_RTM_RAWRowChangeEventHandler original;
                    do {
                        original = current;
                        FEEDBACK_RTM_RAWRowChangeEventHandler combined = ((FEEDBACK_RTM_RAWRowChangeEventHandler)(global::System.Delegate.Combine(original, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<FEEDBACK_RTM_RAWRowChangeEventHandler>(ref this.kz, combined, original);
                    } while (((object)(current)) != ((object)(original)));
                }
                remove {
                    FEEDBACK_RTM_RAWRowChangeEventHandler current = this.kz;
                    FEEDBACK_RTM_RAWRowChangeEventHandler original;
                    do {
                        original = current;
                        FEEDBACK_RTM_RAWRowChangeEventHandler reduced = ((FEEDBACK_RTM_RAWRowChangeEventHandler)(global::System.Delegate.Remove(original, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<FEEDBACK_RTM_RAWRowChangeEventHandler>(ref this.kz, reduced, original);
                    } while (((object)(current)) != ((object)(original)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FEEDBACK_RTM_RAWRowChangeEventHandler FEEDBACK_RTM_RAWRowDeleted {
                add {
                    FEEDBACK_RTM_RAWRowChangeEventHandler current = this.la;
                    FEEDBACK_RTM_RAWRowChangeEventHandler original;
                    do {
                        original = current;
                        FEEDBACK_RTM_RAWRowChangeEventHandler combined = ((FEEDBACK_RTM_RAWRowChangeEventHandler)(global::System.Delegate.Combine(original, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<FEEDBACK_RTM_RAWRowChangeEventHandler>(ref this.la, combined, original);
                    } while (((object)(current)) != ((object)(original)));
                }
                remove {
                    FEEDBACK_RTM_RAWRowChangeEventHandler current = this.la;
                    FEEDBACK_RTM_RAWRowChangeEventHandler original;
                    do {
                        original = current;
                        FEEDBACK_RTM_RAWRowChangeEventHandler reduced = ((FEEDBACK_RTM_RAWRowChangeEventHandler)(global::System.Delegate.Remove(original, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<FEEDBACK_RTM_RAWRowChangeEventHandler>(ref this.la, reduced, original);
                    } while (((object)(current)) != ((object)(original)));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddFEEDBACK_RTM_RAWRow(FEEDBACK_RTM_RAWRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEEDBACK_RTM_RAWRow AddFEEDBACK_RTM_RAWRow(int WS_ID, int FRR_PRC_CNT, byte FRR_WS_MM, int CPY_ID, int FRR_DAT, int FRR_TIM, string FRR_CNC, double FRR_RMT1, double FRR_RMT2, double FRR_RMT3, double FRR_RMT4, double FRR_RMT5, double FRR_RMT6, double FRR_RMT7, double FRR_RMT8, double FRR_RMT9, double FRR_RMT10, double FRR_RMT11, double FRR_RMT12, double FRR_RMT13, double FRR_RMT14, double FRR_RMT15, double FRR_RMT16, double FRR_RMT17, double FRR_RMT18, double FRR_RMT19, double FRR_RMT20, double FRR_RMT21, double FRR_RMT22, double FRR_RMT23, double FRR_RMT24, double FRR_RMT25, double FRR_RMT26, double FRR_RMT27, double FRR_RMT28, double FRR_RMT29, double FRR_RMT30, System.DateTime DATC, System.DateTime DATM, int USR_IDM) {
                FEEDBACK_RTM_RAWRow rowFEEDBACK_RTM_RAWRow = ((FEEDBACK_RTM_RAWRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        WS_ID,
                        FRR_PRC_CNT,
                        FRR_WS_MM,
                        CPY_ID,
                        FRR_DAT,
                        FRR_TIM,
                        FRR_CNC,
                        FRR_RMT1,
                        FRR_RMT2,
                        FRR_RMT3,
                        FRR_RMT4,
                        FRR_RMT5,
                        FRR_RMT6,
                        FRR_RMT7,
                        FRR_RMT8,
                        FRR_RMT9,
                        FRR_RMT10,
                        FRR_RMT11,
                        FRR_RMT12,
                        FRR_RMT13,
                        FRR_RMT14,
                        FRR_RMT15,
                        FRR_RMT16,
                        FRR_RMT17,
                        FRR_RMT18,
                        FRR_RMT19,
                        FRR_RMT20,
                        FRR_RMT21,
                        FRR_RMT22,
                        FRR_RMT23,
                        FRR_RMT24,
                        FRR_RMT25,
                        FRR_RMT26,
                        FRR_RMT27,
                        FRR_RMT28,
                        FRR_RMT29,
                        FRR_RMT30,
                        DATC,
                        DATM,
                        USR_IDM};
                rowFEEDBACK_RTM_RAWRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFEEDBACK_RTM_RAWRow);
                return rowFEEDBACK_RTM_RAWRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEEDBACK_RTM_RAWRow FindByFRR_ID(int FRR_ID) {
                return ((FEEDBACK_RTM_RAWRow)(this.Rows.Find(new object[] {
                            FRR_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FEEDBACK_RTM_RAWDataTable cln = ((FEEDBACK_RTM_RAWDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FEEDBACK_RTM_RAWDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.ji = base.Columns["FRR_ID"];
                this.jj = base.Columns["WS_ID"];
                this.jk = base.Columns["FRR_PRC_CNT"];
                this.jl = base.Columns["FRR_WS_MM"];
                this.jm = base.Columns["CPY_ID"];
                this.jn = base.Columns["FRR_DAT"];
                this.jo = base.Columns["FRR_TIM"];
                this.jp = base.Columns["FRR_CNC"];
                this.jq = base.Columns["FRR_RMT1"];
                this.jr = base.Columns["FRR_RMT2"];
                this.js = base.Columns["FRR_RMT3"];
                this.jt = base.Columns["FRR_RMT4"];
                this.ju = base.Columns["FRR_RMT5"];
                this.jv = base.Columns["FRR_RMT6"];
                this.jw = base.Columns["FRR_RMT7"];
                this.jx = base.Columns["FRR_RMT8"];
                this.jy = base.Columns["FRR_RMT9"];
                this.jz = base.Columns["FRR_RMT10"];
                this.ka = base.Columns["FRR_RMT11"];
                this.kb = base.Columns["FRR_RMT12"];
                this.kc = base.Columns["FRR_RMT13"];
                this.kd = base.Columns["FRR_RMT14"];
                this.ke = base.Columns["FRR_RMT15"];
                this.kf = base.Columns["FRR_RMT16"];
                this.kg = base.Columns["FRR_RMT17"];
                this.kh = base.Columns["FRR_RMT18"];
                this.ki = base.Columns["FRR_RMT19"];
                this.kj = base.Columns["FRR_RMT20"];
                this.kk = base.Columns["FRR_RMT21"];
                this.kl = base.Columns["FRR_RMT22"];
                this.km = base.Columns["FRR_RMT23"];
                this.kn = base.Columns["FRR_RMT24"];
                this.ko = base.Columns["FRR_RMT25"];
                this.kp = base.Columns["FRR_RMT26"];
                this.kq = base.Columns["FRR_RMT27"];
                this.kr = base.Columns["FRR_RMT28"];
                this.ks = base.Columns["FRR_RMT29"];
                this.kt = base.Columns["FRR_RMT30"];
                this.ku = base.Columns["DATC"];
                this.kv = base.Columns["DATM"];
                this.kw = base.Columns["USR_IDM"];
            }
        }
    }
}
