namespace Jalvavel.RabbitMQ.Model.CamReader {
    using System.Data;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    
    
    public partial class CamDataSet : DataSet {
        
        public partial class POINTDataTable : TypedTableBase<POINTRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public POINTRow AddPOINTRow(string DATE, string TIME, string CONT, string DRW, string MAR, string POS, double V1X, double V1Y, double V2X, double V2Y, double V3X, double V3Y, double V4X, double V4Y, double CP1_XT, double CP1_YT, double CP1_ZT, double CP1_YR, double CP2_XT, double CP2_YT, double CP2_ZT, double CP2_YR, double CP3_XT, double CP3_YT, double CP3_ZT, double CP3_YR, double CP4_XT, double CP4_YT, double CP4_ZT, double CP4_YR, double CP5_XT, double CP5_YT, double CP5_ZT, double CP5_YR, double CP6_XT, double CP6_YT, double CP6_ZT, double CP6_YR, double CP7_XT, double CP7_YT, double CP7_ZT, double CP7_YR, double CP8_XT, double CP8_YT, double CP8_ZT, double CP8_YR, double CP9_XT, double CP9_YT, double CP9_ZT, double CP9_YR, double SP1_XT, double SP1_YT, double SP1_ZT, double SP1_ZA, double SP1_ZB, double SP2_XT, double SP2_YT, double SP2_ZT, double SP2_ZA, double SP2_ZB, double SP3_XT, double SP3_YT, double SP3_ZT, double SP3_ZA, double SP3_ZB, double SP4_XT, double SP4_YT, double SP4_ZT, double SP4_ZA, double SP4_ZB, double SP5_XT, double SP5_YT, double SP5_ZT, double SP5_ZA, double SP5_ZB, double SP6_XT, double SP6_YT, double SP6_ZT, double SP6_ZA, double SP6_ZB, double SP7_XT, double SP7_YT, double SP7_ZT, double SP7_ZA, double SP7_ZB, double SP8_XT, double SP8_YT, double SP8_ZT, double SP8_ZA, double SP8_ZB, double SP9_XT, double SP9_YT, double SP9_ZT, double SP9_ZA, double SP9_ZB, double OX, double OY, double OZ, double OA, double OX2, double OY2, double OZ2, double OA2, double LB, double RI, double RF) {
                POINTRow rowPOINTRow = ((POINTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        DATE,
                        TIME,
                        CONT,
                        DRW,
                        MAR,
                        POS,
                        V1X,
                        V1Y,
                        V2X,
                        V2Y,
                        V3X,
                        V3Y,
                        V4X,
                        V4Y,
                        CP1_XT,
                        CP1_YT,
                        CP1_ZT,
                        CP1_YR,
                        CP2_XT,
                        CP2_YT,
                        CP2_ZT,
                        CP2_YR,
                        CP3_XT,
                        CP3_YT,
                        CP3_ZT,
                        CP3_YR,
                        CP4_XT,
                        CP4_YT,
                        CP4_ZT,
                        CP4_YR,
                        CP5_XT,
                        CP5_YT,
                        CP5_ZT,
                        CP5_YR,
                        CP6_XT,
                        CP6_YT,
                        CP6_ZT,
                        CP6_YR,
                        CP7_XT,
                        CP7_YT,
                        CP7_ZT,
                        CP7_YR,
                        CP8_XT,
                        CP8_YT,
                        CP8_ZT,
                        CP8_YR,
                        CP9_XT,
                        CP9_YT,
                        CP9_ZT,
                        CP9_YR,
                        SP1_XT,
                        SP1_YT,
                        SP1_ZT,
                        SP1_ZA,
                        SP1_ZB,
                        SP2_XT,
                        SP2_YT,
                        SP2_ZT,
                        SP2_ZA,
                        SP2_ZB,
                        SP3_XT,
                        SP3_YT,
                        SP3_ZT,
                        SP3_ZA,
                        SP3_ZB,
                        SP4_XT,
                        SP4_YT,
                        SP4_ZT,
                        SP4_ZA,
                        SP4_ZB,
                        SP5_XT,
                        SP5_YT,
                        SP5_ZT,
                        SP5_ZA,
                        SP5_ZB,
                        SP6_XT,
                        SP6_YT,
                        SP6_ZT,
                        SP6_ZA,
                        SP6_ZB,
                        SP7_XT,
                        SP7_YT,
                        SP7_ZT,
                        SP7_ZA,
                        SP7_ZB,
                        SP8_XT,
                        SP8_YT,
                        SP8_ZT,
                        SP8_ZA,
                        SP8_ZB,
                        SP9_XT,
                        SP9_YT,
                        SP9_ZT,
                        SP9_ZA,
                        SP9_ZB,
                        OX,
                        OY,
                        OZ,
                        OA,
                        OX2,
                        OY2,
                        OZ2,
                        OA2,
                        LB,
                        RI,
                        RF};
                rowPOINTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPOINTRow);
                return rowPOINTRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override DataTable Clone() {
                POINTDataTable cln = ((POINTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override DataTable CreateInstance() {
                return new POINTDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.xp = base.Columns["DATE"];
                this.xq = base.Columns["TIME"];
                this.xr = base.Columns["CONT"];
                this.xt = base.Columns["DRW"];
                this.xu = base.Columns["MAR"];
                this.xv = base.Columns["POS"];
                this.xw = base.Columns["V1X"];
                this.xx = base.Columns["V1Y"];
                this.xy = base.Columns["V2X"];
                this.xz = base.Columns["V2Y"];
                this.ya = base.Columns["V3X"];
                this.yb = base.Columns["V3Y"];
                this.yc = base.Columns["V4X"];
                this.yd = base.Columns["V4Y"];
                this.ye = base.Columns["CP1_XT"];
                this.yf = base.Columns["CP1_YT"];
                this.yg = base.Columns["CP1_ZT"];
                this.yh = base.Columns["CP1_YR"];
                this.yi = base.Columns["CP2_XT"];
                this.yj = base.Columns["CP2_YT"];
                this.yk = base.Columns["CP2_ZT"];
                this.yl = base.Columns["CP2_YR"];
                this.ym = base.Columns["CP3_XT"];
                this.yn = base.Columns["CP3_YT"];
                this.yo = base.Columns["CP3_ZT"];
                this.yp = base.Columns["CP3_YR"];
                this.yq = base.Columns["CP4_XT"];
                this.yr = base.Columns["CP4_YT"];
                this.ys = base.Columns["CP4_ZT"];
                this.yt = base.Columns["CP4_YR"];
                this.yu = base.Columns["CP5_XT"];
                this.yv = base.Columns["CP5_YT"];
                this.yw = base.Columns["CP5_ZT"];
                this.yx = base.Columns["CP5_YR"];
                this.yy = base.Columns["CP6_XT"];
                this.yz = base.Columns["CP6_YT"];
                this.za = base.Columns["CP6_ZT"];
                this.zb = base.Columns["CP6_YR"];
                this.zc = base.Columns["CP7_XT"];
                this.zd = base.Columns["CP7_YT"];
                this.ze = base.Columns["CP7_ZT"];
                this.zf = base.Columns["CP7_YR"];
                this.zg = base.Columns["CP8_XT"];
                this.zh = base.Columns["CP8_YT"];
                this.zi = base.Columns["CP8_ZT"];
                this.zj = base.Columns["CP8_YR"];
                this.zk = base.Columns["CP9_XT"];
                this.zl = base.Columns["CP9_YT"];
                this.zm = base.Columns["CP9_ZT"];
                this.zn = base.Columns["CP9_YR"];
                this.zo = base.Columns["SP1_XT"];
                this.zp = base.Columns["SP1_YT"];
                this.zq = base.Columns["SP1_ZT"];
                this.zr = base.Columns["SP1_ZA"];
                this.zs = base.Columns["SP1_ZB"];
                this.zt = base.Columns["SP2_XT"];
                this.zu = base.Columns["SP2_YT"];
                this.zv = base.Columns["SP2_ZT"];
                this.zw = base.Columns["SP2_ZA"];
                this.zx = base.Columns["SP2_ZB"];
                this.zy = base.Columns["SP3_XT"];
                this.zz = base.Columns["SP3_YT"];
                this.aaa = base.Columns["SP3_ZT"];
                this.aab = base.Columns["SP3_ZA"];
                this.aac = base.Columns["SP3_ZB"];
                this.aad = base.Columns["SP4_XT"];
                this.aae = base.Columns["SP4_YT"];
                this.aaf = base.Columns["SP4_ZT"];
                this.aag = base.Columns["SP4_ZA"];
                this.aah = base.Columns["SP4_ZB"];
                this.aai = base.Columns["SP5_XT"];
                this.aaj = base.Columns["SP5_YT"];
                this.aak = base.Columns["SP5_ZT"];
                this.aal = base.Columns["SP5_ZA"];
                this.aam = base.Columns["SP5_ZB"];
                this.aan = base.Columns["SP6_XT"];
                this.aao = base.Columns["SP6_YT"];
                this.aap = base.Columns["SP6_ZT"];
                this.aaq = base.Columns["SP6_ZA"];
                this.aar = base.Columns["SP6_ZB"];
                this.aas = base.Columns["SP7_XT"];
                this.aat = base.Columns["SP7_YT"];
                this.aau = base.Columns["SP7_ZT"];
                this.aav = base.Columns["SP7_ZA"];
                this.aaw = base.Columns["SP7_ZB"];
                this.aax = base.Columns["SP8_XT"];
                this.aay = base.Columns["SP8_YT"];
                this.aaz = base.Columns["SP8_ZT"];
                this.aba = base.Columns["SP8_ZA"];
                this.abb = base.Columns["SP8_ZB"];
                this.abc = base.Columns["SP9_XT"];
                this.abd = base.Columns["SP9_YT"];
                this.abe = base.Columns["SP9_ZT"];
                this.abf = base.Columns["SP9_ZA"];
                this.abg = base.Columns["SP9_ZB"];
                this.abh = base.Columns["OX"];
                this.abi = base.Columns["OY"];
                this.abj = base.Columns["OZ"];
                this.abk = base.Columns["OA"];
                this.abl = base.Columns["OX2"];
                this.abm = base.Columns["OY2"];
                this.abn = base.Columns["OZ2"];
                this.abo = base.Columns["OA2"];
                this.abp = base.Columns["LB"];
                this.abq = base.Columns["RI"];
                this.abr = base.Columns["RF"];
            }
        }
    }
}
