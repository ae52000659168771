#pragma warning disable 1591

namespace Jalvavel.RabbitMQ.Model.Feedback {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("Feedback")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class Feedback : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class FEEDBACK_PNT_RAWDataTable : global::System.Data.TypedTableBase<FEEDBACK_PNT_RAWRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.pntsNOColumn = new global::System.Data.DataColumn("pntsNO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.pntsNOColumn);
                this.int01Column = new global::System.Data.DataColumn("int01", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int01Column);
                this.int02Column = new global::System.Data.DataColumn("int02", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int02Column);
                this.int03Column = new global::System.Data.DataColumn("int03", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int03Column);
                this.int04Column = new global::System.Data.DataColumn("int04", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int04Column);
                this.int05Column = new global::System.Data.DataColumn("int05", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int05Column);
                this.int06Column = new global::System.Data.DataColumn("int06", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int06Column);
                this.int07Column = new global::System.Data.DataColumn("int07", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int07Column);
                this.int08Column = new global::System.Data.DataColumn("int08", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int08Column);
                this.int09Column = new global::System.Data.DataColumn("int09", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int09Column);
                this.int10Column = new global::System.Data.DataColumn("int10", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int10Column);
                this.int11Column = new global::System.Data.DataColumn("int11", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int11Column);
                this.int12Column = new global::System.Data.DataColumn("int12", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int12Column);
                this.int13Column = new global::System.Data.DataColumn("int13", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int13Column);
                this.int14Column = new global::System.Data.DataColumn("int14", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.int14Column);
                this.coordinate_syscolumn = new global::System.Data.DataColumn("coordinate_sys", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.coordinate_syscolumn);
                this.text01Column = new global::System.Data.DataColumn("text01", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.text01Column);
                this.text02Column = new global::System.Data.DataColumn("text02", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.text02Column);
                this.text03Column = new global::System.Data.DataColumn("text03", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.text03Column);
                this.text04Column = new global::System.Data.DataColumn("text04", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.text04Column);
                this.e00Column = new global::System.Data.DataColumn("e00", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.e00Column);
                this.n00Column = new global::System.Data.DataColumn("n00", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.n00Column);
                this.z00Column = new global::System.Data.DataColumn("z00", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.z00Column);
                this.s1Column = new global::System.Data.DataColumn("s1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.s1Column);
                this.hasbeentrimedcolumn = new global::System.Data.DataColumn("hasbeentrimed", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hasbeentrimedcolumn);
                this.value01Column = new global::System.Data.DataColumn("value01", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value01Column);
                this.value02Column = new global::System.Data.DataColumn("value02", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value02Column);
                this.value03Column = new global::System.Data.DataColumn("value03", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value03Column);
                this.value04Column = new global::System.Data.DataColumn("value04", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value04Column);
                this.value05Column = new global::System.Data.DataColumn("value05", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value05Column);
                this.value06Column = new global::System.Data.DataColumn("value06", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value06Column);
                this.value07Column = new global::System.Data.DataColumn("value07", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value07Column);
                this.value08Column = new global::System.Data.DataColumn("value08", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value08Column);
                this.value09Column = new global::System.Data.DataColumn("value09", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value09Column);
                this.value10Column = new global::System.Data.DataColumn("value10", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value10Column);
                this.value11Column = new global::System.Data.DataColumn("value11", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value11Column);
                this.value12Column = new global::System.Data.DataColumn("value12", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value12Column);
                this.value13Column = new global::System.Data.DataColumn("value13", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value13Column);
                this.value14Column = new global::System.Data.DataColumn("value14", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value14Column);
                this.value15Column = new global::System.Data.DataColumn("value15", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value15Column);
                this.value16Column = new global::System.Data.DataColumn("value16", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value16Column);
                this.value17Column = new global::System.Data.DataColumn("value17", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value17Column);
                this.value18Column = new global::System.Data.DataColumn("value18", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value18Column);
                this.value19Column = new global::System.Data.DataColumn("value19", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value19Column);
                this.value20Column = new global::System.Data.DataColumn("value20", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value20Column);
                this.value21Column = new global::System.Data.DataColumn("value21", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value21Column);
                this.value22Column = new global::System.Data.DataColumn("value22", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value22Column);
                this.value23Column = new global::System.Data.DataColumn("value23", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value23Column);
                this.value24Column = new global::System.Data.DataColumn("value24", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value24Column);
                this.value25Column = new global::System.Data.DataColumn("value25", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value25Column);
                this.value26Column = new global::System.Data.DataColumn("value26", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value26Column);
                this.value27Column = new global::System.Data.DataColumn("value27", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value27Column);
                this.value28Column = new global::System.Data.DataColumn("value28", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value28Column);
                this.value29Column = new global::System.Data.DataColumn("value29", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value29Column);
                this.value30Column = new global::System.Data.DataColumn("value30", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value30Column);
                this.value31Column = new global::System.Data.DataColumn("value31", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value31Column);
                this.value32Column = new global::System.Data.DataColumn("value32", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value32Column);
                this.value33Column = new global::System.Data.DataColumn("value33", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value33Column);
                this.value34Column = new global::System.Data.DataColumn("value34", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value34Column);
                this.value35Column = new global::System.Data.DataColumn("value35", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value35Column);
                this.value36Column = new global::System.Data.DataColumn("value36", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value36Column);
                this.value37Column = new global::System.Data.DataColumn("value37", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value37Column);
                this.value38Column = new global::System.Data.DataColumn("value38", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value38Column);
                this.value39Column = new global::System.Data.DataColumn("value39", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value39Column);
                this.value40Column = new global::System.Data.DataColumn("value40", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value40Column);
                this.value41Column = new global::System.Data.DataColumn("value41", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value41Column);
                this.value42Column = new global::System.Data.DataColumn("value42", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value42Column);
                this.value43Column = new global::System.Data.DataColumn("value43", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value43Column);
                this.value44Column = new global::System.Data.DataColumn("value44", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value44Column);
                this.value45Column = new global::System.Data.DataColumn("value45", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value45Column);
                this.value46Column = new global::System.Data.DataColumn("value46", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value46Column);
                this.value47Column = new global::System.Data.DataColumn("value47", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value47Column);
                this.value48Column = new global::System.Data.DataColumn("value48", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value48Column);
                this.value49Column = new global::System.Data.DataColumn("value49", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value49Column);
                this.value50Column = new global::System.Data.DataColumn("value50", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value50Column);
                this.value51Column = new global::System.Data.DataColumn("value51", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value51Column);
                this.value52Column = new global::System.Data.DataColumn("value52", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value52Column);
                this.value53Column = new global::System.Data.DataColumn("value53", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value53Column);
                this.value54Column = new global::System.Data.DataColumn("value54", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value54Column);
                this.value55Column = new global::System.Data.DataColumn("value55", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value55Column);
                this.value56Column = new global::System.Data.DataColumn("value56", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value56Column);
                this.value57Column = new global::System.Data.DataColumn("value57", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value57Column);
                this.value58Column = new global::System.Data.DataColumn("value58", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value58Column);
                this.value59Column = new global::System.Data.DataColumn("value59", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value59Column);
                this.value60Column = new global::System.Data.DataColumn("value60", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value60Column);
                this.value61Column = new global::System.Data.DataColumn("value61", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value61Column);
                this.value62Column = new global::System.Data.DataColumn("value62", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value62Column);
                this.value63Column = new global::System.Data.DataColumn("value63", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value63Column);
                this.value64Column = new global::System.Data.DataColumn("value64", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value64Column);
                this.value65Column = new global::System.Data.DataColumn("value65", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value65Column);
                this.value66Column = new global::System.Data.DataColumn("value66", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value66Column);
                this.value67Column = new global::System.Data.DataColumn("value67", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value67Column);
                this.value68Column = new global::System.Data.DataColumn("value68", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value68Column);
                this.value69Column = new global::System.Data.DataColumn("value69", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value69Column);
                this.value70Column = new global::System.Data.DataColumn("value70", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value70Column);
                this.value71Column = new global::System.Data.DataColumn("value71", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value71Column);
                this.value72Column = new global::System.Data.DataColumn("value72", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value72Column);
                this.value73Column = new global::System.Data.DataColumn("value73", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value73Column);
                this.value74Column = new global::System.Data.DataColumn("value74", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value74Column);
                this.value75Column = new global::System.Data.DataColumn("value75", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value75Column);
                this.value76Column = new global::System.Data.DataColumn("value76", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value76Column);
                this.value77Column = new global::System.Data.DataColumn("value77", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value77Column);
                this.value78Column = new global::System.Data.DataColumn("value78", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value78Column);
                this.value79Column = new global::System.Data.DataColumn("value79", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value79Column);
                this.value80Column = new global::System.Data.DataColumn("value80", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value80Column);
                this.value81Column = new global::System.Data.DataColumn("value81", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value81Column);
                this.value82Column = new global::System.Data.DataColumn("value82", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value82Column);
                this.value83Column = new global::System.Data.DataColumn("value83", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value83Column);
                this.value84Column = new global::System.Data.DataColumn("value84", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value84Column);
                this.value85Column = new global::System.Data.DataColumn("value85", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value85Column);
                this.value86Column = new global::System.Data.DataColumn("value86", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value86Column);
                this.value87Column = new global::System.Data.DataColumn("value87", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value87Column);
                this.value88Column = new global::System.Data.DataColumn("value88", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value88Column);
                this.value89Column = new global::System.Data.DataColumn("value89", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value89Column);
                this.value90Column = new global::System.Data.DataColumn("value90", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value90Column);
                this.value91Column = new global::System.Data.DataColumn("value91", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value91Column);
                this.point_timecolumn = new global::System.Data.DataColumn("point_time", typeof(System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.point_timecolumn);
                this.update_timecolumn = new global::System.Data.DataColumn("update_time", typeof(System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.update_timecolumn);
                this.rec_sts_cdcolumn = new global::System.Data.DataColumn("rec_sts_cd", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.rec_sts_cdcolumn);
                this.latitudecolumn = new global::System.Data.DataColumn("latitude", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.latitudecolumn);
                this.longitudecolumn = new global::System.Data.DataColumn("longitude", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.longitudecolumn);
                this.elevationcolumn = new global::System.Data.DataColumn("elevation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.elevationcolumn);
                this.value92Column = new global::System.Data.DataColumn("value92", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.value92Column);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.pntsNOColumn}, true));
                this.pntsNOColumn.AutoIncrement = true;
                this.pntsNOColumn.AutoIncrementSeed = -1;
                this.pntsNOColumn.AutoIncrementStep = -1;
                this.pntsNOColumn.AllowDBNull = false;
                this.pntsNOColumn.ReadOnly = true;
                this.pntsNOColumn.Unique = true;
                this.int06Column.AllowDBNull = false;
                this.int07Column.AllowDBNull = false;
                this.int08Column.AllowDBNull = false;
                this.int09Column.AllowDBNull = false;
                this.int10Column.AllowDBNull = false;
                this.int11Column.AllowDBNull = false;
                this.int12Column.AllowDBNull = false;
                this.coordinate_syscolumn.MaxLength = 16;
                this.text01Column.MaxLength = 31;
                this.text02Column.MaxLength = 31;
                this.text03Column.MaxLength = 31;
                this.text04Column.MaxLength = 31;
                this.point_timecolumn.AllowDBNull = false;
                this.update_timecolumn.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEEDBACK_PNT_RAWRow NewFEEDBACK_PNT_RAWRow() {
                return ((FEEDBACK_PNT_RAWRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FEEDBACK_PNT_RAWRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FEEDBACK_PNT_RAWRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FEEDBACK_PNT_RAWRowChanged != null)) {
                    this.FEEDBACK_PNT_RAWRowChanged(this, new FEEDBACK_PNT_RAWRowChangeEvent(((FEEDBACK_PNT_RAWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FEEDBACK_PNT_RAWRowChanging != null)) {
                    this.FEEDBACK_PNT_RAWRowChanging(this, new FEEDBACK_PNT_RAWRowChangeEvent(((FEEDBACK_PNT_RAWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FEEDBACK_PNT_RAWRowDeleted != null)) {
                    this.FEEDBACK_PNT_RAWRowDeleted(this, new FEEDBACK_PNT_RAWRowChangeEvent(((FEEDBACK_PNT_RAWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FEEDBACK_PNT_RAWRowDeleting != null)) {
                    this.FEEDBACK_PNT_RAWRowDeleting(this, new FEEDBACK_PNT_RAWRowChangeEvent(((FEEDBACK_PNT_RAWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveFEEDBACK_PNT_RAWRow(FEEDBACK_PNT_RAWRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
