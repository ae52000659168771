#pragma warning disable 1591

namespace Jalvavel.RabbitMQ.Model.CamReader {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CamDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class POINTDataTable : global::System.Data.TypedTableBase<POINTRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass () {
                this.columnPOSITION = new global::System.Data.DataColumn(w.aqb(62770), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOSITION);
                this.columnCat = new global::System.Data.DataColumn(w.aqb(62258), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCat);
                this.columnMID = new global::System.Data.DataColumn(w.aqb(62255), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMID);
                this.columnNU = new global::System.Data.DataColumn(w.aqb(62244), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNU);
                this.columnNV = new global::System.Data.DataColumn(w.aqb(62240), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNV);
                this.columnIdent = new global::System.Data.DataColumn(w.aqb(96052), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdent);
                this.columnAG = new global::System.Data.DataColumn(w.aqb(96040), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAG);
                this.columnAH = new global::System.Data.DataColumn(w.aqb(95964), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAH);
                this.columnAI = new global::System.Data.DataColumn(w.aqb(95900), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAI);
                this.columnAN = new global::System.Data.DataColumn(w.aqb(95580), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAN);
                this.columnNW = new global::System.Data.DataColumn(w.aqb(62428), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNW);
                this.columnMW = new global::System.Data.DataColumn(w.aqb(62424), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMW);
                this.columnMU = new global::System.Data.DataColumn(w.aqb(62420), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMU);
                this.columnMV = new global::System.Data.DataColumn(w.aqb(62416), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMV);
                this.columnLU = new global::System.Data.DataColumn(w.aqb(62545), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLU);
                this.columnLZ = new global::System.Data.DataColumn(w.aqb(62278), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLZ);
                this.columnNX = new global::System.Data.DataColumn(w.aqb(62333), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNX);
                this.columnNY = new global::System.Data.DataColumn(w.aqb(62324), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNY);
                this.columnNZ = new global::System.Data.DataColumn(w.aqb(62323), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNZ);
                this.columnLX = new global::System.Data.DataColumn(w.aqb(62759), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLX);
                this.columnLY = new global::System.Data.DataColumn(w.aqb(62942), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLY);
                this.columnLD = new global::System.Data.DataColumn(w.aqb(62924), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLD);
                this.columnLH = new global::System.Data.DataColumn(w.aqb(62923), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLH);
                this.columnJF = new global::System.Data.DataColumn(w.aqb(90536), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJF);
                this.columnJG = new global::System.Data.DataColumn(w.aqb(90535), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJG);
                this.columnJH = new global::System.Data.DataColumn(w.aqb(90206), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJH);
                this.columnJI = new global::System.Data.DataColumn(w.aqb(90197), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJI);
                this.columnJJ = new global::System.Data.DataColumn(w.aqb(90188), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJJ);
                this.columnJM = new global::System.Data.DataColumn(w.aqb(90500), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJM);
                this.columnJC = new global::System.Data.DataColumn(w.aqb(90499), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJC);
                this.columnJD = new global::System.Data.DataColumn(w.aqb(90554), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJD);
                this.columnJE = new global::System.Data.DataColumn(w.aqb(90545), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJE);
                this.columnLW = new global::System.Data.DataColumn(w.aqb(62970), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLW);
                this.columnLC = new global::System.Data.DataColumn(w.aqb(62878), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLC);
                this.columnLA = new global::System.Data.DataColumn(w.aqb(62961), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLA);
                this.columnLE = new global::System.Data.DataColumn(w.aqb(62861), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLE);
                this.columnLB = new global::System.Data.DataColumn(w.aqb(62951), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLB);
                this.columnNA = new global::System.Data.DataColumn(w.aqb(62314), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNA);
                this.columnNB = new global::System.Data.DataColumn(w.aqb(62305), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNB);
                this.columnNC = new global::System.Data.DataColumn(w.aqb(62232), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNC);
                this.columnND = new global::System.Data.DataColumn(w.aqb(62231), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnND);
                this.columnRE = new global::System.Data.DataColumn(w.aqb(62362), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRE);
                this.columnRF = new global::System.Data.DataColumn(w.aqb(62347), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRF);
                this.columnRA = new global::System.Data.DataColumn(w.aqb(41226), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRA);
                this.columnRB = new global::System.Data.DataColumn(w.aqb(41275), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRB);
                this.columnRC = new global::System.Data.DataColumn(w.aqb(41252), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRC);
                this.columnLQ = new global::System.Data.DataColumn(w.aqb(62893), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLQ);
                this.columnLR = new global::System.Data.DataColumn(w.aqb(62884), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLR);
                this.columnLT = new global::System.Data.DataColumn(w.aqb(62883), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLT);
                this.columnLS = new global::System.Data.DataColumn(w.aqb(62554), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLS);
                this.columnKO = new global::System.Data.DataColumn(w.aqb(90187), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKO);
                this.columnKP = new global::System.Data.DataColumn(w.aqb(90178), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKP);
                this.columnKI = new global::System.Data.DataColumn(w.aqb(90233), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKI);
                this.columnKV = new global::System.Data.DataColumn(w.aqb(90223), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKV);
                this.columnKW = new global::System.Data.DataColumn(w.aqb(90143), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKW);
                this.columnNN = new global::System.Data.DataColumn(w.aqb(62222), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNN);
                this.columnNO = new global::System.Data.DataColumn(w.aqb(62213), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNO);
                this.columnNP = new global::System.Data.DataColumn(w.aqb(62268), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNP);
                this.columnNQ = new global::System.Data.DataColumn(w.aqb(62267), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNQ);
                this.columnAB = new global::System.Data.DataColumn(w.aqb(94051), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAB);
                this.columnAA = new global::System.Data.DataColumn(w.aqb(93978), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAA);
                this.columnZ = new global::System.Data.DataColumn(w.aqb(94014), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZ);
                this.columnAE = new global::System.Data.DataColumn(w.aqb(94186), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAE);
                this.columnAF = new global::System.Data.DataColumn(w.aqb(96121), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAF);
                this.columnJO = new global::System.Data.DataColumn(w.aqb(90300), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJO);
                this.columnKM = new global::System.Data.DataColumn(w.aqb(90276), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKM);
                this.columnAC = new global::System.Data.DataColumn(w.aqb(94042), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAC);
                this.columnAD = new global::System.Data.DataColumn(w.aqb(94067), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAD);
                this.columnNR = new global::System.Data.DataColumn(w.aqb(62412), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNR);
                this.columnNS = new global::System.Data.DataColumn(w.aqb(62407), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNS);
                this.columnNT = new global::System.Data.DataColumn(w.aqb(62462), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNT);
                this.columnOH = new global::System.Data.DataColumn(w.aqb(62444), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOH);
                this.columnOI = new global::System.Data.DataColumn(w.aqb(62435), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOI);
                this.columnRD = new global::System.Data.DataColumn(w.aqb(41429), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRD);
                this.columnRH = new global::System.Data.DataColumn(w.aqb(41414), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRH);
                this.columnRI = new global::System.Data.DataColumn(w.aqb(41463), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRI);
                this.columnKK = new global::System.Data.DataColumn(w.aqb(90384), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKK);
                this.columnKL = new global::System.Data.DataColumn(w.aqb(90415), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKL);
                this.columnKN = new global::System.Data.DataColumn(w.aqb(90584), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKN);
                this.columnKA = new global::System.Data.DataColumn(w.aqb(90583), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKA);
                this.columnKB = new global::System.Data.DataColumn(w.aqb(90574), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKB);
                this.columnKC = new global::System.Data.DataColumn(w.aqb(90565), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKC);
                this.columnKD = new global::System.Data.DataColumn(w.aqb(90592), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKD);
                this.columnKE = new global::System.Data.DataColumn(w.aqb(90527), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKE);
                this.columnKF = new global::System.Data.DataColumn(w.aqb(90518), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKF);
                this.columnKG = new global::System.Data.DataColumn(w.aqb(90509), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKG);
                this.columnKS = new global::System.Data.DataColumn(w.aqb(90330), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKS);
                this.columnKT = new global::System.Data.DataColumn(w.aqb(90314), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKT);
                this.columnKJ = new global::System.Data.DataColumn(w.aqb(90362), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKJ);
                this.columnJK = new global::System.Data.DataColumn(w.aqb(90347), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJK);
                this.columnKH = new global::System.Data.DataColumn(w.aqb(90260), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKH);
                this.columnJL = new global::System.Data.DataColumn(w.aqb(90620), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJL);
                this.columnJN = new global::System.Data.DataColumn(w.aqb(90619), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJN);
                this.columnJA = new global::System.Data.DataColumn(w.aqb(90610), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJA);
                this.columnJB = new global::System.Data.DataColumn(w.aqb(90601), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJB);
                this.columnLF = new global::System.Data.DataColumn(w.aqb(62852), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLF);
                this.columnLN = new global::System.Data.DataColumn(w.aqb(62902), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLN);
                this.columnLV = new global::System.Data.DataColumn(w.aqb(62907), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLV);
                this.columnLL = new global::System.Data.DataColumn(w.aqb(62904), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLL);
                this.columnLM = new global::System.Data.DataColumn(w.aqb(62897), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM);
                this.columnKX = new global::System.Data.DataColumn(w.aqb(90127), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKX);
                this.columnKY = new global::System.Data.DataColumn(w.aqb(90172), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKY);
                this.columnKZ = new global::System.Data.DataColumn(w.aqb(90161), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKZ);
                this.columnKU = new global::System.Data.DataColumn(w.aqb(90150), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKU);
                this.columnKQ = new global::System.Data.DataColumn(w.aqb(90375), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKQ);
                this.columnKR = new global::System.Data.DataColumn(w.aqb(90426), typeof(global::System.Double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKR);
                this.columnPOSITION.MaxLength = 11;
                this.columnCat.MaxLength = 9;
                this.columnMID.MaxLength = 32;
                this.columnNU.MaxLength = 32;
                this.columnNV.MaxLength = 32;
                this.columnIdent.MaxLength = 32;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public POINTRow NewPOINTRow() {
                return ((POINTRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new POINTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(POINTRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.POINTRowChanged != null)) {
                    this.POINTRowChanged(this, new POINTRowChangeEvent(((POINTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.POINTRowChanging != null)) {
                    this.POINTRowChanging(this, new POINTRowChangeEvent(((POINTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.POINTRowDeleted != null)) {
                    this.POINTRowDeleted(this, new POINTRowChangeEvent(((POINTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.POINTRowDeleting != null)) {
                    this.POINTRowDeleting(this, new POINTRowChangeEvent(((POINTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemovePOINTRow(POINTRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                CamDataSet ds = new CamDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = w.aqb(94398);
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = w.aqb(66353);
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = w.aqb(94423);
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = w.aqb(97001);
                attribute2.FixedValue = w.aqb(94351);
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

#pragma warning restore 1591
