namespace NormeLin.Plm.Feedback {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Feedbacks : global::System.Data.DataSet {
                /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PointDataTable : global::System.Data.TypedTableBase<PointRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.hfn = base.Columns[global::lm.iwe(1552449)];
                this.hfo = base.Columns[global::lm.iwe(1554769)];
                this.hfp = base.Columns[global::lm.iwe(1554775)];
                this.hfq = base.Columns[global::lm.iwe(1554734)];
                this.hfr = base.Columns[global::lm.iwe(1554725)];
                this.hfs = base.Columns[global::lm.iwe(1554748)];
                this.hft = base.Columns[global::lm.iwe(1552444)];
                this.hfu = base.Columns[global::lm.iwe(1552392)];
                this.hfv = base.Columns[global::lm.iwe(1552386)];
                this.hfw = base.Columns[global::lm.iwe(1553639)];
                this.hfx = base.Columns[global::lm.iwe(1553650)];
                this.hfy = base.Columns[global::lm.iwe(1590383)];
                this.hfz = base.Columns[global::lm.iwe(1590915)];
                this.hga = base.Columns[global::lm.iwe(1590938)];
                this.hgb = base.Columns[global::lm.iwe(1591795)];
                this.hgc = base.Columns[global::lm.iwe(1591724)];
                this.hgd = base.Columns[global::lm.iwe(1554399)];
                this.hge = base.Columns[global::lm.iwe(1554346)];
                this.hgf = base.Columns[global::lm.iwe(1554356)];
                this.hgg = base.Columns[global::lm.iwe(1554312)];
                this.hgh = base.Columns[global::lm.iwe(1554316)];
                this.hgi = base.Columns[global::lm.iwe(1602785)];
                this.hgj = base.Columns[global::lm.iwe(1602814)];
                this.hgk = base.Columns[global::lm.iwe(1602763)];
                this.hgl = base.Columns[global::lm.iwe(1602759)];
                this.hgm = base.Columns[global::lm.iwe(1602772)];
                this.hgn = base.Columns[global::lm.iwe(1555281)];
                this.hgo = base.Columns[global::lm.iwe(1555285)];
                this.hgp = base.Columns[global::lm.iwe(1555241)];
                this.hgq = base.Columns[global::lm.iwe(1555256)];
                this.hgr = base.Columns[global::lm.iwe(1555166)];
                this.hgs = base.Columns[global::lm.iwe(1554912)];
                this.hgu = base.Columns[global::lm.iwe(1554917)];
                this.hgv = base.Columns[global::lm.iwe(1554938)];
                this.hgw = base.Columns[global::lm.iwe(1554823)];
                this.hgx = base.Columns[global::lm.iwe(1554780)];
                this.hgy = base.Columns[global::lm.iwe(1554739)];
                this.hgz = base.Columns[global::lm.iwe(1554696)];
                this.hha = base.Columns[global::lm.iwe(1554701)];
                this.hhb = base.Columns[global::lm.iwe(1554629)];
                this.hhc = base.Columns[global::lm.iwe(1554650)];
                this.hhd = base.Columns[global::lm.iwe(1596762)];
                this.hhe = base.Columns[global::lm.iwe(1596681)];
                this.hhf = base.Columns[global::lm.iwe(1596686)];
                this.hhg = base.Columns[global::lm.iwe(1596714)];
                this.hhh = base.Columns[global::lm.iwe(1596767)];
                this.hhi = base.Columns[global::lm.iwe(1595749)];
                this.hhj = base.Columns[global::lm.iwe(1595566)];
                this.hhk = base.Columns[global::lm.iwe(1596800)];
                this.hhl = base.Columns[global::lm.iwe(1596805)];
                this.hhm = base.Columns[global::lm.iwe(1596741)];
                this.hhn = base.Columns[global::lm.iwe(1602720)];
                this.hho = base.Columns[global::lm.iwe(1602680)];
                this.hhp = base.Columns[global::lm.iwe(1602685)];
                this.hhq = base.Columns[global::lm.iwe(1602654)];
                this.hhr = base.Columns[global::lm.iwe(1603173)];
                this.hhs = base.Columns[global::lm.iwe(1599689)];
                this.hht = base.Columns[global::lm.iwe(1600477)];
                this.hhu = base.Columns[global::lm.iwe(1600064)];
                this.hhv = base.Columns[global::lm.iwe(1601759)];
                this.hhw = base.Columns[global::lm.iwe(1601602)];
                this.hhx = base.Columns[global::lm.iwe(1603194)];
                this.hhy = base.Columns[global::lm.iwe(1603084)];
                this.hhz = base.Columns[global::lm.iwe(1574182)];
                this.hia = base.Columns[global::lm.iwe(1574144)];
                this.hib = base.Columns[global::lm.iwe(1574149)];
                this.hic = base.Columns[global::lm.iwe(1552467)];
                this.hid = base.Columns[global::lm.iwe(1552418)];
                this.hie = base.Columns[global::lm.iwe(1552429)];
                this.hif = base.Columns[global::lm.iwe(1552423)];
                this.hig = base.Columns[global::lm.iwe(1552424)];
                this.hih = base.Columns[global::lm.iwe(1554478)];
                this.hii = base.Columns[global::lm.iwe(1555313)];
                this.hij = base.Columns[global::lm.iwe(1555266)];
                this.hik = base.Columns[global::lm.iwe(1555271)];
                this.hil = base.Columns[global::lm.iwe(1555292)];
                this.him = base.Columns[global::lm.iwe(1596586)];
                this.hin = base.Columns[global::lm.iwe(1598915)];
                this.hio = base.Columns[global::lm.iwe(1598936)];
                this.hip = base.Columns[global::lm.iwe(1598941)];
                this.hiq = base.Columns[global::lm.iwe(1598883)];
                this.hir = base.Columns[global::lm.iwe(1554304)];
                this.his = base.Columns[global::lm.iwe(1554309)];
                this.hit = base.Columns[global::lm.iwe(1554321)];
                this.hiu = base.Columns[global::lm.iwe(1554326)];
                this.hiv = base.Columns[global::lm.iwe(1554283)];
                this.hiw = base.Columns[global::lm.iwe(1553927)];
                this.hix = base.Columns[global::lm.iwe(1553948)];
                this.hiy = base.Columns[global::lm.iwe(1553937)];
                this.hiz = base.Columns[global::lm.iwe(1553942)];
                this.hja = base.Columns[global::lm.iwe(1554923)];
                this.hjb = base.Columns[global::lm.iwe(1598857)];
                this.hjc = base.Columns[global::lm.iwe(1598851)];
                this.hjd = base.Columns[global::lm.iwe(1599882)];
                this.hje = base.Columns[global::lm.iwe(1599885)];
                this.hjf = base.Columns[global::lm.iwe(1599811)];
                this.hjg = base.Columns[global::lm.iwe(1555105)];
                this.hjh = base.Columns[global::lm.iwe(1555858)];
                this.hji = base.Columns[global::lm.iwe(1556280)];
                this.hjj = base.Columns[global::lm.iwe(1556216)];
                this.hjk = base.Columns[global::lm.iwe(1590557)];
                this.hjl = base.Columns[global::lm.iwe(1554063)];
                this.hjm = base.Columns[global::lm.iwe(1554053)];
                this.hjn = base.Columns[global::lm.iwe(1554075)];
                this.hjo = base.Columns[global::lm.iwe(1553962)];
                this.hjp = base.Columns[global::lm.iwe(1553921)];
                this.hjq = base.Columns[global::lm.iwe(1592446)];
                this.hjr = base.Columns[global::lm.iwe(1593056)];
                this.hjs = base.Columns[global::lm.iwe(1593061)];
                this.hjt = base.Columns[global::lm.iwe(1593072)];
                this.hju = base.Columns[global::lm.iwe(1594119)];
                this.hjv = base.Columns[global::lm.iwe(1554272)];
                this.hjw = base.Columns[global::lm.iwe(1554230)];
                this.hjx = base.Columns[global::lm.iwe(1554188)];
                this.hjy = base.Columns[global::lm.iwe(1554099)];
                this.hjz = base.Columns[global::lm.iwe(1554057)];
                this.hka = base.Columns[global::lm.iwe(1554655)];
                this.hkb = base.Columns[global::lm.iwe(1554583)];
                this.hkc = base.Columns[global::lm.iwe(1554550)];
                this.hkd = base.Columns[global::lm.iwe(1554518)];
                this.hke = base.Columns[global::lm.iwe(1554474)];
                this.hkf = base.Columns[global::lm.iwe(1574162)];
                this.hkg = base.Columns[global::lm.iwe(1574127)];
            }
        }
    }
}
