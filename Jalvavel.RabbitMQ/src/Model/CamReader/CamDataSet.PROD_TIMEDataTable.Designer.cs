#pragma warning disable 1591

namespace Jalvavel.RabbitMQ.Model.CamReader {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CamDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PROD_TIMEDataTable : global::System.Data.TypedTableBase<PROD_TIMERow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnRECORD_ATTRIBUTE = base.Columns[w.aqb(51815)];
                this.columnRECORD_DATE = base.Columns[w.aqb(53929)];
                this.columnRECORD_ID = base.Columns[w.aqb(54020)];
                this.columnTIME_TYPE = base.Columns[w.aqb(53592)];
                this.columnEQ_NO = base.Columns[w.aqb(53954)];
                this.columnFLOW_BOARD = base.Columns[w.aqb(54000)];
                this.columnFLOW_CARD = base.Columns[w.aqb(54182)];
                this.columnSTATION = base.Columns[w.aqb(53575)];
                this.columnSTEP = base.Columns[w.aqb(53628)];
                this.columnTIME_ = base.Columns[w.aqb(53606)];
                this.columnALARM_ID = base.Columns[w.aqb(53990)];
                this.columnEQ_STATUS = base.Columns[w.aqb(51932)];
                this.columnTRC_NO = base.Columns[w.aqb(53771)];
                this.columnBIN_TYPE = base.Columns[w.aqb(53766)];
                this.columnCOUNT = base.Columns[w.aqb(51921)];
                this.columnLINE_NO = base.Columns[w.aqb(53943)];
                this.columnTEST_RESULT = base.Columns[w.aqb(54266)];
                this.columnTEST_TIME = base.Columns[w.aqb(54251)];
                this.columnTEST_TIMES = base.Columns[w.aqb(54247)];
                this.columnMEASURE_ID = base.Columns[w.aqb(54186)];
                this.columnMEATERIAL_ID = base.Columns[w.aqb(54190)];
                this.columnMETERIAL_ID = base.Columns[w.aqb(54194)];
                this.columnROW_NO = base.Columns[w.aqb(53792)];
                this.columnSCAN_NO = base.Columns[w.aqb(53805)];
                this.columnSCAN_TIME = base.Columns[w.aqb(53818)];
                this.columnTEST_ID = base.Columns[w.aqb(53969)];
                this.columnCAM_DETAIL = base.Columns[w.aqb(53884)];
                this.columnCOMPARE_MATERIAL_BARCODE = base.Columns[w.aqb(53830)];
                this.columnCOMPARE_MATERIAL_ID = base.Columns[w.aqb(53832)];
                this.columnCRITICAL_CHIP = base.Columns[w.aqb(53603)];
                this.columnLOT_ID = base.Columns[w.aqb(53528)];
                this.columnMACHINE_TYPE = base.Columns[w.aqb(53882)];
                this.columnMER_RECX = base.Columns[w.aqb(53872)];
                this.columnMER_RECY = base.Columns[w.aqb(53625)];
                this.columnMER_SIZEX = base.Columns[w.aqb(53612)];
                this.columnMER_SIZEY = base.Columns[w.aqb(53609)];
                this.columnORIENTATION = base.Columns[w.aqb(53578)];
                this.columnPIXEL_X = base.Columns[w.aqb(53870)];
                this.columnPIXEL_Y = base.Columns[w.aqb(53896)];
                this.columnPRODUCT_ID = base.Columns[w.aqb(53891)];
                this.columnROBOT_ALARM = base.Columns[w.aqb(54069)];
                this.columnROBOT_UNLOAD_TYPE = base.Columns[w.aqb(54065)];
                this.columnROTATION_ANGLE = base.Columns[w.aqb(53836)];
                this.columnSCALED_MER_RECX = base.Columns[w.aqb(51754)];
                this.columnSCALED_MER_RECY = base.Columns[w.aqb(54173)];
                this.columnSCALED_MER_SIZEX = base.Columns[w.aqb(53784)];
                this.columnSCALED_MER_SIZEY = base.Columns[w.aqb(51718)];
                this.columnTEST_STATUS = base.Columns[w.aqb(51772)];
                this.columnWEB_ID = base.Columns[w.aqb(53591)];
                this.columnWORKORDER = base.Columns[w.aqb(54218)];
                this.columnWO_XSIZE = base.Columns[w.aqb(54220)];
                this.columnWO_YSIZE = base.Columns[w.aqb(54236)];
                this.columnCAP_VALUE = base.Columns[w.aqb(53513)];
                this.columnCAP_FREQ = base.Columns[w.aqb(53525)];
                this.columnCAP_PRESSURE = base.Columns[w.aqb(53522)];
                this.columnCAP_CATION = base.Columns[w.aqb(53858)];
                this.columnCAP_LENGTH = base.Columns[w.aqb(53506)];
                this.columnCAP_POLAR = base.Columns[w.aqb(53560)];
                this.columnCAP_ROUND_CORNER = base.Columns[w.aqb(53558)];
                this.columnCAP_FLOW = base.Columns[w.aqb(54167)];
                this.columnHUMIDITY = base.Columns[w.aqb(54144)];
                this.columnCAP_EDGE_COVER = base.Columns[w.aqb(53768)];
                this.columnCAP_EDGE_LIFT = base.Columns[w.aqb(53908)];
                this.columnCAP_CORNER = base.Columns[w.aqb(54054)];
                this.columnAC_VOLTAGE1 = base.Columns[w.aqb(53844)];
                this.columnAC_VOLTAGE2 = base.Columns[w.aqb(53860)];
                this.columnAC_VOLTAGE5 = base.Columns[w.aqb(54003)];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnRECORD_ATTRIBUTE = new global::System.Data.DataColumn(w.aqb(53645), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECORD_ATTRIBUTE);
                this.columnRECORD_DATE = new global::System.Data.DataColumn(w.aqb(57233), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECORD_DATE);
                this.columnRECORD_ID = new global::System.Data.DataColumn(w.aqb(57242), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECORD_ID);
                this.columnTIME_TYPE = new global::System.Data.DataColumn(w.aqb(57254), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTIME_TYPE);
                this.columnEQ_NO = new global::System.Data.DataColumn(w.aqb(57121), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEQ_NO);
                this.columnFLOW_BOARD = new global::System.Data.DataColumn(w.aqb(57308), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFLOW_BOARD);
                this.columnFLOW_CARD = new global::System.Data.DataColumn(w.aqb(57311), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFLOW_CARD);
                this.columnSTATION = new global::System.Data.DataColumn(w.aqb(57331), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTATION);
                this.columnSTEP = new global::System.Data.DataColumn(w.aqb(57312), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTEP);
                this.columnTIME_ = new global::System.Data.DataColumn(w.aqb(57245), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTIME_);
                this.columnALARM_ID = new global::System.Data.DataColumn(w.aqb(56896), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALARM_ID);
                this.columnEQ_STATUS = new global::System.Data.DataColumn(w.aqb(56577), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEQ_STATUS);
                this.columnTRC_NO = new global::System.Data.DataColumn(w.aqb(56893), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRC_NO);
                this.columnBIN_TYPE = new global::System.Data.DataColumn(w.aqb(56891), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBIN_TYPE);
                this.columnCOUNT = new global::System.Data.DataColumn(w.aqb(56888), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOUNT);
                this.columnLINE_NO = new global::System.Data.DataColumn(w.aqb(56620), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLINE_NO);
                this.columnTEST_RESULT = new global::System.Data.DataColumn(w.aqb(56350), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_RESULT);
                this.columnTEST_TIME = new global::System.Data.DataColumn(w.aqb(56341), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_TIME);
                this.columnTEST_TIMES = new global::System.Data.DataColumn(w.aqb(56362), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_TIMES);
                this.columnMEASURE_ID = new global::System.Data.DataColumn(w.aqb(56720), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMEASURE_ID);
                this.columnMEATERIAL_ID = new global::System.Data.DataColumn(w.aqb(56766), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMEATERIAL_ID);
                this.columnMETERIAL_ID = new global::System.Data.DataColumn(w.aqb(56799), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMETERIAL_ID);
                this.columnROW_NO = new global::System.Data.DataColumn(w.aqb(56509), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROW_NO);
                this.columnSCAN_NO = new global::System.Data.DataColumn(w.aqb(56455), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCAN_NO);
                this.columnSCAN_TIME = new global::System.Data.DataColumn(w.aqb(56534), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCAN_TIME);
                this.columnTEST_ID = new global::System.Data.DataColumn(w.aqb(56147), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_ID);
                this.columnCAM_DETAIL = new global::System.Data.DataColumn(w.aqb(56149), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAM_DETAIL);
                this.columnCOMPARE_MATERIAL_BARCODE = new global::System.Data.DataColumn(w.aqb(56481), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMPARE_MATERIAL_BARCODE);
                this.columnCOMPARE_MATERIAL_ID = new global::System.Data.DataColumn(w.aqb(56507), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMPARE_MATERIAL_ID);
                this.columnCRITICAL_CHIP = new global::System.Data.DataColumn(w.aqb(55749), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCRITICAL_CHIP);
                this.columnLOT_ID = new global::System.Data.DataColumn(w.aqb(55746), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOT_ID);
                this.columnMACHINE_TYPE = new global::System.Data.DataColumn(w.aqb(55807), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMACHINE_TYPE);
                this.columnMER_RECX = new global::System.Data.DataColumn(w.aqb(55788), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMER_RECX);
                this.columnMER_RECY = new global::System.Data.DataColumn(w.aqb(55786), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMER_RECY);
                this.columnMER_SIZEX = new global::System.Data.DataColumn(w.aqb(55783), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMER_SIZEX);
                this.columnMER_SIZEY = new global::System.Data.DataColumn(w.aqb(55722), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMER_SIZEY);
                this.columnORIENTATION = new global::System.Data.DataColumn(w.aqb(55714), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnORIENTATION);
                this.columnPIXEL_X = new global::System.Data.DataColumn(w.aqb(55386), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIXEL_X);
                this.columnPIXEL_Y = new global::System.Data.DataColumn(w.aqb(58993), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIXEL_Y);
                this.columnPRODUCT_ID = new global::System.Data.DataColumn(w.aqb(63109), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRODUCT_ID);
                this.columnROBOT_ALARM = new global::System.Data.DataColumn(w.aqb(62453), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROBOT_ALARM);
                this.columnROBOT_UNLOAD_TYPE = new global::System.Data.DataColumn(w.aqb(62449), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROBOT_UNLOAD_TYPE);
                this.columnROTATION_ANGLE = new global::System.Data.DataColumn(w.aqb(62411), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROTATION_ANGLE);
                this.columnSCALED_MER_RECX = new global::System.Data.DataColumn(w.aqb(62395), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCALED_MER_RECX);
                this.columnSCALED_MER_RECY = new global::System.Data.DataColumn(w.aqb(62381), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCALED_MER_RECY);
                this.columnSCALED_MER_SIZEX = new global::System.Data.DataColumn(w.aqb(62375), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCALED_MER_SIZEX);
                this.columnSCALED_MER_SIZEY = new global::System.Data.DataColumn(w.aqb(62353), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCALED_MER_SIZEY);
                this.columnTEST_STATUS = new global::System.Data.DataColumn(w.aqb(62351), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STATUS);
                this.columnWEB_ID = new global::System.Data.DataColumn(w.aqb(56909), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWEB_ID);
                this.columnWORKORDER = new global::System.Data.DataColumn(w.aqb(62069), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORKORDER);
                this.columnWO_XSIZE = new global::System.Data.DataColumn(w.aqb(62028), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWO_XSIZE);
                this.columnWO_YSIZE = new global::System.Data.DataColumn(w.aqb(62038), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWO_YSIZE);
                this.columnCAP_VALUE = new global::System.Data.DataColumn(w.aqb(62000), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_VALUE);
                this.columnCAP_FREQ = new global::System.Data.DataColumn(w.aqb(61983), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_FREQ);
                this.columnCAP_PRESSURE = new global::System.Data.DataColumn(w.aqb(61957), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_PRESSURE);
                this.columnCAP_CATION = new global::System.Data.DataColumn(w.aqb(56412), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_CATION);
                this.columnCAP_LENGTH = new global::System.Data.DataColumn(w.aqb(56410), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_LENGTH);
                this.columnCAP_POLAR = new global::System.Data.DataColumn(w.aqb(56400), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_POLAR);
                this.columnCAP_ROUND_CORNER = new global::System.Data.DataColumn(w.aqb(56398), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_ROUND_CORNER);
                this.columnCAP_FLOW = new global::System.Data.DataColumn(w.aqb(56388), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_FLOW);
                this.columnHUMIDITY = new global::System.Data.DataColumn(w.aqb(56387), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHUMIDITY);
                this.columnCAP_EDGE_COVER = new global::System.Data.DataColumn(w.aqb(56427), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_EDGE_COVER);
                this.columnCAP_EDGE_LIFT = new global::System.Data.DataColumn(w.aqb(56853), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_EDGE_LIFT);
                this.columnCAP_CORNER = new global::System.Data.DataColumn(w.aqb(56753), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAP_CORNER);
                this.columnAC_VOLTAGE1 = new global::System.Data.DataColumn(w.aqb(63163), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAC_VOLTAGE1);
                this.columnAC_VOLTAGE2 = new global::System.Data.DataColumn(w.aqb(56751), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAC_VOLTAGE2);
                this.columnAC_VOLTAGE5 = new global::System.Data.DataColumn(w.aqb(56938), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAC_VOLTAGE5);
                this.columnRECORD_ATTRIBUTE.MaxLength = 11;
                this.columnCAP_FREQ.MaxLength = 8;
                this.columnCAP_PRESSURE.MaxLength = 20;
                this.columnCAP_VALUE.MaxLength = 2;
                this.columnPIXEL_Y.MaxLength = 32;
                this.columnPRODUCT_ID.MaxLength = 32;
                this.columnLINE_NO.MaxLength = 32;
                this.columnMETERIAL_ID.MaxLength = 32;
                this.columnMEASURE_ID.MaxLength = 32;
                this.columnMEATERIAL_ID.MaxLength = 32;
                this.columnTEST_RESULT.MaxLength = 2;
                this.columnTEST_STATUS.MaxLength = 20;
                this.columnTRC_NO.MaxLength = 30;
                this.columnTIME_TYPE.MaxLength = 32;
                this.columnWEB_ID.MaxLength = 11;
                this.columnAC_VOLTAGE5.MaxLength = 8;
                this.columnEQ_NO.MaxLength = 15;
                this.columnFLOW_BOARD.MaxLength = 15;
            }
            
            /// <summary>
            ///Creates a new PROD_TIMERow object.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PROD_TIMERow NewPROD_TIMERow() {
                return ((PROD_TIMERow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PROD_TIMERow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PROD_TIMERow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PROD_TIMERowChanged != null)) {
                    this.PROD_TIMERowChanged(this, new PROD_TIMERowChangeEvent(((PROD_TIMERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PROD_TIMERowChanging != null)) {
                    this.PROD_TIMERowChanging(this, new PROD_TIMERowChangeEvent(((PROD_TIMERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PROD_TIMERowDeleted != null)) {
                    this.PROD_TIMERowDeleted(this, new PROD_TIMERowChangeEvent(((PROD_TIMERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PROD_TIMERowDeleting != null)) {
                    this.PROD_TIMERowDeleting(this, new PROD_TIMERowChangeEvent(((PROD_TIMERow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemovePROD_TIMERow(PROD_TIMERow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                CamDataSet ds = new CamDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = w.aqb(41010);
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = w.aqb(41212);
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = w.aqb(41162);
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = w.aqb(41059);
                attribute2.FixedValue = w.aqb(41102);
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
