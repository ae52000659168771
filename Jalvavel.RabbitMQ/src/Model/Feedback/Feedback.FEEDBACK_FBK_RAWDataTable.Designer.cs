namespace Jalvavel.RabbitMQ.Model.Feedback {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Feedback : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FEEDBACK_FBK_RAWDataTable : global::System.Data.TypedTableBase<FEEDBACK_FBK_RAWRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.et = new global::System.Data.DataColumn("UID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.et);
                this.eu = new global::System.Data.DataColumn("FWON", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.eu);
                this.ev = new global::System.Data.DataColumn("FBK_CNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ev);
                this.ew = new global::System.Data.DataColumn("SN", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ew);
                this.ex = new global::System.Data.DataColumn("WO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ex);
                this.ey = new global::System.Data.DataColumn("PART_NO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ey);
                this.ez = new global::System.Data.DataColumn("QTY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ez);
                this.fa = new global::System.Data.DataColumn("PST_STRT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fa);
                this.fb = new global::System.Data.DataColumn("LN_NO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fb);
                this.fc = new global::System.Data.DataColumn("WC_CON", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fc);
                this.fd = new global::System.Data.DataColumn("FCTY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fd);
                this.fe = new global::System.Data.DataColumn("EQPU_CON", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fe);
                this.ff = new global::System.Data.DataColumn("QA_CNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ff);
                this.fg = new global::System.Data.DataColumn("FM_EQPU", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fg);
                this.fh = new global::System.Data.DataColumn("FM_PART", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fh);
                this.fi = new global::System.Data.DataColumn("FM_LT", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fi);
                this.fj = new global::System.Data.DataColumn("FP_LT", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fj);
                this.fk = new global::System.Data.DataColumn("CUST_PN", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fk);
                this.fl = new global::System.Data.DataColumn("CUST_FWON", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fl);
                this.fm = new global::System.Data.DataColumn("EMP_NO", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fm);
                this.fn = new global::System.Data.DataColumn("STEP_NO", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fn);
                this.fo = new global::System.Data.DataColumn("FM_STEP", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fo);
                this.fp = new global::System.Data.DataColumn("FM_LN_NO", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fp);
                this.fq = new global::System.Data.DataColumn("DAY_NO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fq);
                this.fr = new global::System.Data.DataColumn("FM_WC", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fr);
                this.fs = new global::System.Data.DataColumn("RESC_CON", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fs);
                this.ft = new global::System.Data.DataColumn("SHFT_CON", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ft);
                this.fu = new global::System.Data.DataColumn("FM_STRT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fu);
                this.fv = new global::System.Data.DataColumn("FM_UTIL_PCT", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fv);
                this.fw = new global::System.Data.DataColumn("FM_RESC", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fw);
                this.fx = new global::System.Data.DataColumn("FM_SHFT", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fx);
                this.fy = new global::System.Data.DataColumn("FM_DT", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fy);
                this.fz = new global::System.Data.DataColumn("FM_TM", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.fz);
                this.ga = new global::System.Data.DataColumn("FP_STRT", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ga);
                this.gb = new global::System.Data.DataColumn("FP_EQPU", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gb);
                this.gc = new global::System.Data.DataColumn("FP_PART", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gc);
                this.gd = new global::System.Data.DataColumn("FP_WC", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gd);
                this.ge = new global::System.Data.DataColumn("FP_RESC", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ge);
                this.gf = new global::System.Data.DataColumn("FP_SHFT", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gf);
                this.gg = new global::System.Data.DataColumn("FP_STEP", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gg);
                this.gh = new global::System.Data.DataColumn("FP_LN_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gh);
                this.gi = new global::System.Data.DataColumn("FP_DT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gi);
                this.gj = new global::System.Data.DataColumn("FP_TM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gj);
                this.gk = new global::System.Data.DataColumn("PRNT_PART", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gk);
                this.gl = new global::System.Data.DataColumn("ITAG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gl);
                this.gm = new global::System.Data.DataColumn("KTAG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gm);
                this.gn = new global::System.Data.DataColumn("WAIV_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gn);
                this.go = new global::System.Data.DataColumn("INSP_LVL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.go);
                this.gp = new global::System.Data.DataColumn("FCUST", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gp);
                this.gq = new global::System.Data.DataColumn("RESULT", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gq);
                this.gr = new global::System.Data.DataColumn("FEEDBACK", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gr);
                this.gs = new global::System.Data.DataColumn("DMRR_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gs);
                this.gt = new global::System.Data.DataColumn("SCRAP_CAUSE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gt);
                this.gu = new global::System.Data.DataColumn("SCRAP_CAUSE_PART", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gu);
                this.gv = new global::System.Data.DataColumn("UP_EMP_NO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gv);
                this.gw = new global::System.Data.DataColumn("SCRAP_CAUSE_EMP_NO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gw);
                this.gx = new global::System.Data.DataColumn("VALI_CZY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gx);
                this.gy = new global::System.Data.DataColumn("VALI_SJ", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gy);
                this.gz = new global::System.Data.DataColumn("EMP_SJ", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gz);
                this.ha = new global::System.Data.DataColumn("CJ_EMP_NO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ha);
                this.hb = new global::System.Data.DataColumn("CJ_SJ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hb);
                this.hc = new global::System.Data.DataColumn("ORG_QTY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hc);
                this.hd = new global::System.Data.DataColumn("FA_NO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hd);
                this.he = new global::System.Data.DataColumn("UP_TIME", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.he);
                this.hf = new global::System.Data.DataColumn("ITEM_CNT", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hf);
                this.hg = new global::System.Data.DataColumn("REASON_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hg);
                this.hh = new global::System.Data.DataColumn("REASON_REMARK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hh);
                this.hi = new global::System.Data.DataColumn("POST_TM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hi);
                this.hj = new global::System.Data.DataColumn("SYNC_FLAG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hj);
                this.hk = new global::System.Data.DataColumn("FILE_NM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hk);
                this.hl = new global::System.Data.DataColumn("REJECTED_TM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hl);
                this.hm = new global::System.Data.DataColumn("E_SIGNATURE", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hm);
                this.hn = new global::System.Data.DataColumn("PRJ_CODE", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hn);
                this.ho = new global::System.Data.DataColumn("CUST_WO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ho);
                this.hp = new global::System.Data.DataColumn("OUTLIER_REASON", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hp);
                this.hq = new global::System.Data.DataColumn("OUTLIER_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hq);
                this.hr = new global::System.Data.DataColumn("FM_LETT_NO", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hr);
                this.hs = new global::System.Data.DataColumn("FEEDBACK_DB_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hs);
                this.ht = new global::System.Data.DataColumn("JOB_NO", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ht);
                this.hu = new global::System.Data.DataColumn("ORD_TYPE", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hu);
                this.hv = new global::System.Data.DataColumn("DOC_VER", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hv);
                this.hw = new global::System.Data.DataColumn("FG_TYPE", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hw);
                this.hx = new global::System.Data.DataColumn("FG_CASE", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hx);
                this.hy = new global::System.Data.DataColumn("FG_COM", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hy);
                this.hz = new global::System.Data.DataColumn("FG_MTRPO", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hz);
                this.ia = new global::System.Data.DataColumn("FG_PROV_LIFE", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ia);
                this.ib = new global::System.Data.DataColumn("FG_PROV_COM", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ib);
                this.ic = new global::System.Data.DataColumn("FTRAVEL_DT", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ic);
                this.id = new global::System.Data.DataColumn("FTRAVEL_TM", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.id);
                this.ie = new global::System.Data.DataColumn("FTRAVEL_PRVDR", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ie);
                this.ig = new global::System.Data.DataColumn("FTRAVEL_TICKET", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ig);
                this.ih = new global::System.Data.DataColumn("FSTAY_DT_1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ih);
                this.ii = new global::System.Data.DataColumn("FSTAY_DT_2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ii);
                this.ij = new global::System.Data.DataColumn("FTRAVEL_VEHCL", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ij);
                this.ik = new global::System.Data.DataColumn("FOIL_REMARK", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ik);
                this.il = new global::System.Data.DataColumn("INPUT_METHOD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.il);
                this.im = new global::System.Data.DataColumn("DESIGN_RULE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.im);
                this.io = new global::System.Data.DataColumn("FG_TRBL_SPLIT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.io);
                this.ip = new global::System.Data.DataColumn("ORIGINAL_FBK_REF", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ip);
                this.iq = new global::System.Data.DataColumn("INSP_QTY", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.iq);
                this.ir = new global::System.Data.DataColumn("DEFT_QTY", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ir);
                this.it = new global::System.Data.DataColumn("FMCLOSEDATE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.it);
                this.iu = new global::System.Data.DataColumn("COLUMN_103", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.iu);
                this.iv = new global::System.Data.DataColumn("COLUMN_104", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.iv);
                this.iw = new global::System.Data.DataColumn("COLUMN_105", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.iw);
                this.ix = new global::System.Data.DataColumn("COLUMN_106", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ix);
                this.iy = new global::System.Data.DataColumn("COLUMN_107", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.iy);
                this.iz = new global::System.Data.DataColumn("COLUMN_108", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.iz);
                this.ja = new global::System.Data.DataColumn("COLUMN_109", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ja);
                this.jb = new global::System.Data.DataColumn("COLUMN_110", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.jb);
                this.jc = new global::System.Data.DataColumn("COLUMN_111", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.jc);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.et}, true));
                this.et.AutoIncrement = true;
                this.et.AutoIncrementSeed = -1;
                this.et.AutoIncrementStep = -1;
                this.et.AllowDBNull = false;
                this.et.ReadOnly = true;
                this.et.Unique = true;
                this.ff.AllowDBNull = false;
                this.fg.AllowDBNull = false;
                this.fh.AllowDBNull = false;
                this.fi.AllowDBNull = false;
                this.fj.AllowDBNull = false;
                this.fk.AllowDBNull = false;
                this.fl.AllowDBNull = false;
                this.fm.AllowDBNull = false;
                this.fn.AllowDBNull = false;
                this.fo.AllowDBNull = false;
                this.fp.AllowDBNull = false;
                this.fq.AllowDBNull = false;
                this.fr.AllowDBNull = false;
                this.fs.AllowDBNull = false;
                this.ft.MaxLength = 21;
                this.fu.MaxLength = 1;
                this.gh.MaxLength = 31;
                this.gi.MaxLength = 31;
                this.gj.MaxLength = 31;
                this.gk.MaxLength = 31;
                this.gl.MaxLength = 31;
                this.gm.MaxLength = 32;
                this.gn.MaxLength = 32;
                this.go.MaxLength = 1;
                this.gs.MaxLength = 16;
                this.gt.MaxLength = 31;
                this.hg.MaxLength = 16;
                this.hh.MaxLength = 32;
                this.hi.MaxLength = 32;
                this.hj.MaxLength = 1;
                this.hq.MaxLength = 30;
                this.hs.MaxLength = 16;
                this.im.MaxLength = 16;
                this.io.MaxLength = 16;
                this.iv.AllowDBNull = false;
                this.ja.AllowDBNull = false;
                this.jb.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEEDBACK_FBK_RAWRow NewFEEDBACK_FBK_RAWRow() {
                return ((FEEDBACK_FBK_RAWRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FEEDBACK_FBK_RAWRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FEEDBACK_FBK_RAWRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.je != null)) {
                    this.je(this, new FEEDBACK_FBK_RAWRowChangeEvent(((FEEDBACK_FBK_RAWRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.jd != null)) {
                    this.jd(this, new FEEDBACK_FBK_RAWRowChangeEvent(((FEEDBACK_FBK_RAWRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.jg != null)) {
                    this.jg(this, new FEEDBACK_FBK_RAWRowChangeEvent(((FEEDBACK_FBK_RAWRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.jf != null)) {
                    this.jf(this, new FEEDBACK_FBK_RAWRowChangeEvent(((FEEDBACK_FBK_RAWRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveFEEDBACK_FBK_RAWRow(FEEDBACK_FBK_RAWRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
#pragma warning restore 1591
