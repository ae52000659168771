namespace NormeLin.Plm.Feedback {
    using System;
    
    
    public partial class Feedbacks : global::System.Data.DataSet {
        
        public partial class AlarmDataTable : global::System.Data.TypedTableBase<AlarmRow> {
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event AlarmRowChangeEventHandler AlarmRowDeleting {
                add {
                    AlarmRowChangeEventHandler current = this.alarmRowDeleting;
                    AlarmRowChangeEventHandler previous;
                    do {
                        previous = current;
                        AlarmRowChangeEventHandler combined = ((AlarmRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<AlarmRowChangeEventHandler>(ref this.alarmRowDeleting, combined, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
                remove {
                    AlarmRowChangeEventHandler current = this.alarmRowDeleting;
                    AlarmRowChangeEventHandler previous;
                    do {
                        previous = current;
                        AlarmRowChangeEventHandler reduced = ((AlarmRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<AlarmRowChangeEventHandler>(ref this.alarmRowDeleting, reduced, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event AlarmRowChangeEventHandler AlarmRowDeleted {
                add {
                    AlarmRowChangeEventHandler current = this.alarmRowDeleted;
                    AlarmRowChangeEventHandler previous;
                    do {
                        previous = current;
                        AlarmRowChangeEventHandler combined = ((AlarmRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<AlarmRowChangeEventHandler>(ref this.alarmRowDeleted, combined, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
                remove {
                    AlarmRowChangeEventHandler current = this.alarmRowDeleted;
                    AlarmRowChangeEventHandler previous;
                    do {
                        previous = current;
                        AlarmRowChangeEventHandler reduced = ((AlarmRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<AlarmRowChangeEventHandler>(ref this.alarmRowDeleted, reduced, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.hra = base.Columns[global::lm.iwe(1666679)];
                this.hrp = base.Columns[global::lm.iwe(1666630)];
                this.hrk = base.Columns[global::lm.iwe(1666651)];
                this.hrn = base.Columns[global::lm.iwe(1667421)];
                this.hrb = base.Columns[global::lm.iwe(1667410)];
                this.hrl = base.Columns[global::lm.iwe(1667368)];
                this.hrj = base.Columns[global::lm.iwe(1667304)];
                this.hri = base.Columns[global::lm.iwe(1639049)];
                this.hrf = base.Columns[global::lm.iwe(1639060)];
                this.hro = base.Columns[global::lm.iwe(1638996)];
                this.hrq = base.Columns[global::lm.iwe(1638952)];
                this.hrh = base.Columns[global::lm.iwe(1639913)];
                this.hrr = base.Columns[global::lm.iwe(1639917)];
                this.hrm = base.Columns[global::lm.iwe(1639909)];
                this.hre = base.Columns[global::lm.iwe(1639930)];
                this.hrd = base.Columns[global::lm.iwe(1639921)];
                this.hrg = base.Columns[global::lm.iwe(1639883)];
                this.hrc = base.Columns[global::lm.iwe(1639888)];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.hra = new global::System.Data.DataColumn(global::lm.iwe(1640440), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hra);
                this.hrb = new global::System.Data.DataColumn(global::lm.iwe(1640386), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrb);
                this.hrc = new global::System.Data.DataColumn(global::lm.iwe(1649645), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrc);
                this.hrd = new global::System.Data.DataColumn(global::lm.iwe(1649554), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrd);
                this.hre = new global::System.Data.DataColumn(global::lm.iwe(1650115), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hre);
                this.hrf = new global::System.Data.DataColumn(global::lm.iwe(1650130), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrf);
                this.hrg = new global::System.Data.DataColumn(global::lm.iwe(1650075), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrg);
                this.hrh = new global::System.Data.DataColumn(global::lm.iwe(1640906), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrh);
                this.hri = new global::System.Data.DataColumn(global::lm.iwe(1650044), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hri);
                this.hrj = new global::System.Data.DataColumn(global::lm.iwe(1650032), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrj);
                this.hrk = new global::System.Data.DataColumn(global::lm.iwe(1640953), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrk);
                this.hrl = new global::System.Data.DataColumn(global::lm.iwe(1640944), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrl);
                this.hrm = new global::System.Data.DataColumn(global::lm.iwe(1640949), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrm);
                this.hrn = new global::System.Data.DataColumn(global::lm.iwe(1640251), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrn);
                this.hro = new global::System.Data.DataColumn(global::lm.iwe(1648660), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hro);
                this.hrp = new global::System.Data.DataColumn(global::lm.iwe(1649640), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrp);
                this.hrq = new global::System.Data.DataColumn(global::lm.iwe(1639957), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrq);
                this.hrr = new global::System.Data.DataColumn(global::lm.iwe(1650281), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hrr);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(global::lm.iwe(1651622), new global::System.Data.DataColumn[] {
                                this.hra}, true));
                this.hra.AutoIncrement = true;
                this.hra.AutoIncrementSeed = -1;
                this.hra.AutoIncrementStep = -1;
                this.hra.AllowDBNull = false;
                this.hra.ReadOnly = true;
                this.hra.Unique = true;
                this.hrc.AllowDBNull = false;
                this.hrc.DefaultValue = ((object)(0));
                this.hrd.AllowDBNull = false;
                this.hre.AllowDBNull = false;
                this.hrf.AllowDBNull = false;
                this.hrf.Caption = global::lm.iwe(1648668);
                this.hrg.AllowDBNull = false;
                this.hrg.Caption = global::lm.iwe(1650068);
                this.hrh.Caption = global::lm.iwe(1650020);
                this.hrh.MaxLength = 21;
                this.hri.AllowDBNull = false;
                this.hri.Caption = global::lm.iwe(1651634);
                this.hri.MaxLength = 1;
                this.hrj.Caption = global::lm.iwe(1640408);
                this.hrk.Caption = global::lm.iwe(1640400);
                this.hrl.Caption = global::lm.iwe(1650039);
                this.hrm.Caption = global::lm.iwe(1649984);
                this.hrn.Caption = global::lm.iwe(1650320);
                this.hro.AllowDBNull = false;
                this.hro.Caption = global::lm.iwe(1651594);
                this.hro.MaxLength = 16;
                this.hrp.AllowDBNull = false;
                this.hrq.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddAlarmRow(AlarmRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AlarmRow AddAlarmRow(int WS_ID, int FAR_PRC_CNT, byte FAR_WS_MM, int CPY_ID, int dat, int tim, string ope, string typ, int alarm1, int alarm2, int datd, int timd, int rmt1, string cnc, System.DateTime DATC, System.DateTime DATM, int USR_IDM) {
                AlarmRow rowAlarmRow = ((AlarmRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        WS_ID,
                        FAR_PRC_CNT,
                        FAR_WS_MM,
                        CPY_ID,
                        dat,
                        tim,
                        ope,
                        typ,
                        alarm1,
                        alarm2,
                        datd,
                        timd,
                        rmt1,
                        cnc,
                        DATC,
                        DATM,
                        USR_IDM};
                rowAlarmRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAlarmRow);
                return rowAlarmRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AlarmRow FindByFAR_ID(int FAR_ID) {
                return ((AlarmRow)(this.Rows.Find(new object[] {
                            FAR_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                AlarmDataTable cln = ((AlarmDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AlarmDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AlarmRow NewAlarmRow() {
                return ((AlarmRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AlarmRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AlarmRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.alarmRowChanged != null)) {
                    this.alarmRowChanged(this, new AlarmRowChangeEvent(((AlarmRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.alarmRowChanging != null)) {
                    this.alarmRowChanging(this, new AlarmRowChangeEvent(((AlarmRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.alarmRowDeleted != null)) {
                    this.alarmRowDeleted(this, new AlarmRowChangeEvent(((AlarmRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.alarmRowDeleting != null)) {
                    this.alarmRowDeleting(this, new AlarmRowChangeEvent(((AlarmRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
