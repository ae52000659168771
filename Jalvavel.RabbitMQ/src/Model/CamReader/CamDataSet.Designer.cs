namespace Jalvavel.RabbitMQ.Model.CamReader {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CamDataSet : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RTMDataTable : global::System.Data.TypedTableBase<RTMRow> {
            
            /// <summary>
            ///Occurs when a row in a given table has been deleted.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event RTMRowChangeEventHandler RTMRowDeleted {
                add {
                    RTMRowChangeEventHandler current = this.us;
                    RTMRowChangeEventHandler previous;
                    do {
                        previous = current;
                        RTMRowChangeEventHandler combined = (RTMRowChangeEventHandler)global::System.Delegate.Combine(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.us, combined, previous);
                    } while ((object)current != (object)previous);
                }
                remove {
                    RTMRowChangeEventHandler current = this.us;
                    RTMRowChangeEventHandler previous;
                    do {
                        previous = current;
                        RTMRowChangeEventHandler remaining = (RTMRowChangeEventHandler)global::System.Delegate.Remove(previous, value);
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.us, remaining, previous);
                    } while ((object)current != (object)previous);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddRTMRow(RTMRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public RTMRow AddRTMRow(string DATE, string TIME, int RTM1, int RTM2, int RTM3, int RTM4, int RTM5, int RTM6, int RTM7, int RTM8, int RTM9, int RTM10, int RTM11, int RTM12, int RTM13, int RTM14, int RTM15, int RTM16, int RTM17, int RTM18, int RTM19, int RTM20, int RTM21, int RTM22, int RTM23, int RTM24, int RTM25, int RTM26, int RTM27, int RTM28, int RTM29, int RTM30) {
                RTMRow rowRTMRow = ((RTMRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {DATE,
                        TIME,
                        RTM1,
                        RTM2,
                        RTM3,
                        RTM4,
                        RTM5,
                        RTM6,
                        RTM7,
                        RTM8,
                        RTM9,
                        RTM10,
                        RTM11,
                        RTM12,
                        RTM13,
                        RTM14,
                        RTM15,
                        RTM16,
                        RTM17,
                        RTM18,
                        RTM19,
                        RTM20,
                        RTM21,
                        RTM22,
                        RTM23,
                        RTM24,
                        RTM25,
                        RTM26,
                        RTM27,
                        RTM28,
                        RTM29,
                        RTM30};
                rowRTMRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRTMRow);
                return rowRTMRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                RTMDataTable cln = ((RTMDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RTMDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.tj = base.Columns["DATE"];
                this.tk = base.Columns["TIME"];
                this.tl = base.Columns["RTM1"];
                this.tm = base.Columns["RTM2"];
                this.tn = base.Columns["RTM3"];
                this.to = base.Columns["RTM4"];
                this.tp = base.Columns["RTM5"];
                this.tq = base.Columns["RTM6"];
                this.tr = base.Columns["RTM7"];
                this.ts = base.Columns["RTM8"];
                this.tt = base.Columns["RTM9"];
                this.tu = base.Columns["RTM10"];
                this.tv = base.Columns["RTM11"];
                this.tw = base.Columns["RTM12"];
                this.tx = base.Columns["RTM13"];
                this.ty = base.Columns["RTM14"];
                this.tz = base.Columns["RTM15"];
                this.ua = base.Columns["RTM16"];
                this.ub = base.Columns["RTM17"];
                this.uc = base.Columns["RTM18"];
                this.ud = base.Columns["RTM19"];
                this.ue = base.Columns["RTM20"];
                this.uf = base.Columns["RTM21"];
                this.ug = base.Columns["RTM22"];
                this.uh = base.Columns["RTM23"];
                this.ui = base.Columns["RTM24"];
                this.uj = base.Columns["RTM25"];
                this.uk = base.Columns["RTM26"];
                this.ul = base.Columns["RTM27"];
                this.um = base.Columns["RTM28"];
                this.un = base.Columns["RTM29"];
                this.uo = base.Columns["RTM30"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.tj = new global::System.Data.DataColumn("DATE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tj);
                this.tk = new global::System.Data.DataColumn("TIME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tk);
                this.tl = new global::System.Data.DataColumn("RTM1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tl);
                this.tm = new global::System.Data.DataColumn("RTM2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tm);
                this.tn = new global::System.Data.DataColumn("RTM3", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tn);
                this.to = new global::System.Data.DataColumn("RTM4", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.to);
                this.tp = new global::System.Data.DataColumn("RTM5", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tp);
                this.tq = new global::System.Data.DataColumn("RTM6", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tq);
                this.tr = new global::System.Data.DataColumn("RTM7", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tr);
                this.ts = new global::System.Data.DataColumn("RTM8", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ts);
                this.tt = new global::System.Data.DataColumn("RTM9", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tt);
                this.tu = new global::System.Data.DataColumn("RTM10", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tu);
                this.tv = new global::System.Data.DataColumn("RTM11", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tv);
                this.tw = new global::System.Data.DataColumn("RTM12", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tw);
                this.tx = new global::System.Data.DataColumn("RTM13", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tx);
                this.ty = new global::System.Data.DataColumn("RTM14", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ty);
                this.tz = new global::System.Data.DataColumn("RTM15", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.tz);
                this.ua = new global::System.Data.DataColumn("RTM16", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ua);
                this.ub = new global::System.Data.DataColumn("RTM17", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ub);
                this.uc = new global::System.Data.DataColumn("RTM18", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.uc);
                this.ud = new global::System.Data.DataColumn("RTM19", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ud);
                this.ue = new global::System.Data.DataColumn("RTM20", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ue);
                this.uf = new global::System.Data.DataColumn("RTM21", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.uf);
                this.ug = new global::System.Data.DataColumn("RTM22", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ug);
                this.uh = new global::System.Data.DataColumn("RTM23", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.uh);
                this.ui = new global::System.Data.DataColumn("RTM24", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ui);
                this.uj = new global::System.Data.DataColumn("RTM25", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.uj);
                this.uk = new global::System.Data.DataColumn("RTM26", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.uk);
                this.ul = new global::System.Data.DataColumn("RTM27", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ul);
                this.um = new global::System.Data.DataColumn("RTM28", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.um);
                this.un = new global::System.Data.DataColumn("RTM29", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.un);
                this.uo = new global::System.Data.DataColumn("RTM30", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.uo);
                this.tj.MaxLength = 11;
                this.tk.MaxLength = 9;
                this.uf.DefaultValue = ((int)(0));
                this.ug.DefaultValue = ((int)(0));
                this.uh.DefaultValue = ((int)(0));
                this.ui.DefaultValue = ((int)(0));
                this.uj.DefaultValue = ((int)(0));
                this.uk.DefaultValue = ((int)(0));
                this.ul.DefaultValue = ((int)(0));
                this.um.DefaultValue = ((int)(0));
                this.un.DefaultValue = ((int)(0));
                this.uo.DefaultValue = ((int)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public RTMRow NewRTMRow() {
                return ((RTMRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RTMRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(RTMRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.uq != null)) {
                    this.uq(this, new RTMRowChangeEvent(((RTMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.up != null)) {
                    this.up(this, new RTMRowChangeEvent(((RTMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.us != null)) {
                    this.us(this, new RTMRowChangeEvent(((RTMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ur != null)) {
                    this.ur(this, new RTMRowChangeEvent(((RTMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
                "System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveRTMRow(RTMRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
