#pragma warning disable 1591

namespace NormeLin.Plm.Feedback {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Feedbacks : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RTMDataTable : global::System.Data.TypedTableBase<RTMRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitColumns() {
                this.hkm = new global::System.Data.DataColumn(global::lm.iwe(1625550), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkm);
                this.hkn = new global::System.Data.DataColumn(global::lm.iwe(1625762), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkn);
                this.hko = new global::System.Data.DataColumn(global::lm.iwe(1625784), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hko);
                this.hkp = new global::System.Data.DataColumn(global::lm.iwe(1625780), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkp);
                this.hkq = new global::System.Data.DataColumn(global::lm.iwe(1630735), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkq);
                this.hkr = new global::System.Data.DataColumn(global::lm.iwe(1630726), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkr);
                this.hks = new global::System.Data.DataColumn(global::lm.iwe(1630746), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hks);
                this.hkt = new global::System.Data.DataColumn(global::lm.iwe(1625412), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkt);
                this.hku = new global::System.Data.DataColumn(global::lm.iwe(1625418), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hku);
                this.hkv = new global::System.Data.DataColumn(global::lm.iwe(1625423), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkv);
                this.hkw = new global::System.Data.DataColumn(global::lm.iwe(1627740), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkw);
                this.hkx = new global::System.Data.DataColumn(global::lm.iwe(1628642), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkx);
                this.hky = new global::System.Data.DataColumn(global::lm.iwe(1628627), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hky);
                this.hkz = new global::System.Data.DataColumn(global::lm.iwe(1625361), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hkz);
                this.hla = new global::System.Data.DataColumn(global::lm.iwe(1625372), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hla);
                this.hlb = new global::System.Data.DataColumn(global::lm.iwe(1625773), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlb);
                this.hlc = new global::System.Data.DataColumn(global::lm.iwe(1628517), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlc);
                this.hld = new global::System.Data.DataColumn(global::lm.iwe(1628538), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hld);
                this.hle = new global::System.Data.DataColumn(global::lm.iwe(1628528), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hle);
                this.hlf = new global::System.Data.DataColumn(global::lm.iwe(1627159), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlf);
                this.hlg = new global::System.Data.DataColumn(global::lm.iwe(1628127), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlg);
                this.hlh = new global::System.Data.DataColumn(global::lm.iwe(1627851), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlh);
                this.hli = new global::System.Data.DataColumn(global::lm.iwe(1630287), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hli);
                this.hlj = new global::System.Data.DataColumn(global::lm.iwe(1631156), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlj);
                this.hlk = new global::System.Data.DataColumn(global::lm.iwe(1631103), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlk);
                this.hll = new global::System.Data.DataColumn(global::lm.iwe(1626244), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hll);
                this.hlm = new global::System.Data.DataColumn(global::lm.iwe(1626266), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlm);
                this.hln = new global::System.Data.DataColumn(global::lm.iwe(1626256), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hln);
                this.hlo = new global::System.Data.DataColumn(global::lm.iwe(1626999), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlo);
                this.hlp = new global::System.Data.DataColumn(global::lm.iwe(1627208), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlp);
                this.hlq = new global::System.Data.DataColumn(global::lm.iwe(1627187), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlq);
                this.hlr = new global::System.Data.DataColumn(global::lm.iwe(1628534), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlr);
                this.hls = new global::System.Data.DataColumn(global::lm.iwe(1628492), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hls);
                this.hlt = new global::System.Data.DataColumn(global::lm.iwe(1628482), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlt);
                this.hlu = new global::System.Data.DataColumn(global::lm.iwe(1625742), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlu);
                this.hlv = new global::System.Data.DataColumn(global::lm.iwe(1625732), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlv);
                this.hlw = new global::System.Data.DataColumn(global::lm.iwe(1625754), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlw);
                this.hlx = new global::System.Data.DataColumn(global::lm.iwe(1626205), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlx);
                this.hly = new global::System.Data.DataColumn(global::lm.iwe(1626140), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hly);
                this.hlz = new global::System.Data.DataColumn(global::lm.iwe(1627077), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hlz);
                this.hma = new global::System.Data.DataColumn(global::lm.iwe(1631024), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hma);
                this.hmb = new global::System.Data.DataColumn(global::lm.iwe(1630799), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hmb);
                this.hmc = new global::System.Data.DataColumn(global::lm.iwe(1630801), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hmc);
                this.hmd = new global::System.Data.DataColumn(global::lm.iwe(1625744), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hmd);
                this.hme = new global::System.Data.DataColumn(global::lm.iwe(1625749), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hme);
                this.hmf = new global::System.Data.DataColumn(global::lm.iwe(1625706), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.hmf);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(global::lm.iwe(1625432), new global::System.Data.DataColumn[] {
                                this.hkm}, true));
                this.hkm.AutoIncrement = true;
                this.hkm.AutoIncrementSeed = -1;
                this.hkm.AutoIncrementStep = -1;
                this.hkm.AllowDBNull = false;
                this.hkm.ReadOnly = true;
                this.hkm.Unique = true;
                this.hko.AllowDBNull = false;
                this.hko.DefaultValue = ((int)(0));
                this.hkp.AllowDBNull = false;
                this.hkq.AllowDBNull = false;
                this.hkr.AllowDBNull = false;
                this.hkr.Caption = global::lm.iwe(1631712);
                this.hks.AllowDBNull = false;
                this.hks.Caption = global::lm.iwe(1631707);
                this.hkt.Caption = global::lm.iwe(1631652);
                this.hkt.MaxLength = 16;
                this.hku.Caption = global::lm.iwe(1627830);
                this.hkv.Caption = global::lm.iwe(1627806);
                this.hkw.Caption = global::lm.iwe(1627799);
                this.hkx.Caption = global::lm.iwe(1627744);
                this.hky.Caption = global::lm.iwe(1627769);
                this.hkz.Caption = global::lm.iwe(1627762);
                this.hla.Caption = global::lm.iwe(1625506);
                this.hlb.Caption = global::lm.iwe(1625531);
                this.hlc.Caption = global::lm.iwe(1625491);
                this.hld.Caption = global::lm.iwe(1625452);
                this.hle.Caption = global::lm.iwe(1625446);
                this.hlf.Caption = global::lm.iwe(1625456);
                this.hlg.Caption = global::lm.iwe(1631670);
                this.hlh.Caption = global::lm.iwe(1631642);
                this.hli.Caption = global::lm.iwe(1631594);
                this.hlj.Caption = global::lm.iwe(1633164);
                this.hlk.Caption = global::lm.iwe(1633097);
                this.hll.Caption = global::lm.iwe(1634149);
                this.hlm.Caption = global::lm.iwe(1625428);
                this.hln.Caption = global::lm.iwe(1625390);
                this.hlo.AllowDBNull = false;
                this.hlp.AllowDBNull = false;
                this.hlr.Caption = global::lm.iwe(1625400);
                this.hls.Caption = global::lm.iwe(1625346);
                this.hlt.Caption = global::lm.iwe(1627099);
                this.hlu.Caption = global::lm.iwe(1627093);
                this.hlv.Caption = global::lm.iwe(1627055);
                this.hlw.Caption = global::lm.iwe(1627065);
                this.hlx.Caption = global::lm.iwe(1627059);
                this.hly.Caption = global::lm.iwe(1627021);
                this.hlz.Caption = global::lm.iwe(1628504);
                this.hma.Caption = global::lm.iwe(1628498);
                this.hmb.Caption = global::lm.iwe(1630503);
                this.hmc.Caption = global::lm.iwe(1630512);
                this.hmd.Caption = global::lm.iwe(1630473);
                this.hme.Caption = global::lm.iwe(1630393);
                this.hmf.Caption = global::lm.iwe(1634115);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public RTMRow NewRTMRow() {
                return ((RTMRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RTMRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(RTMRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rtmRowChanged != null)) {
                    this.rtmRowChanged(this, new RTMRowChangeEvent(((RTMRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.rtmRowChanging != null)) {
                    this.rtmRowChanging(this, new RTMRowChangeEvent(((RTMRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rtmRowDeleted != null)) {
                    this.rtmRowDeleted(this, new RTMRowChangeEvent(((RTMRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rtmRowDeleting != null)) {
                    this.rtmRowDeleting(this, new RTMRowChangeEvent(((RTMRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveRTMRow(RTMRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Feedbacks ds = new Feedbacks();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = global::lm.iwe(1635802);
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = global::lm.iwe(1635721);
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = global::lm.iwe(1635834);
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = global::lm.iwe(1635771);
                attribute2.FixedValue = global::lm.iwe(1635683);
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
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

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class FeedbackDataTable : global::System.Data.TypedTableBase<FeedbackRow> {
            
            private global::System.Data.DataColumn columnID;
            
            private global::System.Data.DataColumn columnIDPRITEM;
            
            private global::System.Data.DataColumn columnR;
            
            private global::System.Data.DataColumn columnD;
            
            private global::System.Data.DataColumn columnAC;
            
            private global::System.Data.DataColumn columnAP;
            
            private global::System.Data.DataColumn columnA2L;
            
            private global::System.Data.DataColumn columnA3L;
            
            private global::System.Data.DataColumn columnF;
            
            private global::System.Data.DataColumn columnMD;
            
            private global::System.Data.DataColumn columnMP;
            
            private global::System.Data.DataColumn columnM2L;
            
            private global::System.Data.DataColumn columnM3L;
            
            private global::System.Data.DataColumn columnZPH;
            
            private global::System.Data.DataColumn columnZ;
            
            private global::System.Data.DataColumn columnP;
            
            private global::System.Data.DataColumn columnZL;
            
            private global::System.Data.DataColumn columnREF;
            
            private global::System.Data.DataColumn columnPROD;
            
            private global::System.Data.DataColumn columnLN;
            
            private global::System.Data.DataColumn columnMIN;
            
            private global::System.Data.DataColumn columnRM;
            
            private global::System.Data.DataColumn columnCAL;
            
            private global::System.Data.DataColumn columnDAM;
            
            private global::System.Data.DataColumn columnDAF;
            
            private global::System.Data.DataColumn columnDEL;
            
            private global::System.Data.DataColumn columnDVR;
            
            private global::System.Data.DataColumn columnPCM;
            
            private global::System.Data.DataColumn columnRGL;
            
            private global::System.Data.DataColumn columnAPR;
            
            private global::System.Data.DataColumn columnNBX;
            
            private global::System.Data.DataColumn columnASO;
            
            private global::System.Data.DataColumn columnTAL;
            
            private global::System.Data.DataColumn columnLGT;
            
            private global::System.Data.DataColumn columnPCC;
            
            private global::System.Data.DataColumn columnFRD;
            
            private global::System.Data.DataColumn columnDBC;
            
            private global::System.Data.DataColumn columnDPC;
            
            private global::System.Data.DataColumn columnINV;
            
            private global::System.Data.DataColumn columnIDE;
            
            private global::System.Data.DataColumn columnIXC;
            
            private global::System.Data.DataColumn columnIRC;
            
            private global::System.Data.DataColumn columnPK;
            
            private global::System.Data.DataColumn columnPM;
            
            private global::System.Data.DataColumn columnWF;
            
            private global::System.Data.DataColumn columnWD;
            
            private global::System.Data.DataColumn columnTRC;
            
            private global::System.Data.DataColumn columnDATE;
            
            private global::System.Data.DataColumn columnField49;
            
            private global::System.Data.DataColumn columnField50;
            
            private global::System.Data.DataColumn columnField51;
            
            private global::System.Data.DataColumn columnField52;
            
            private global::System.Data.DataColumn columnField53;
            
            private global::System.Data.DataColumn columnField54;
            
            private global::System.Data.DataColumn columnField55;
            
            private global::System.Data.DataColumn columnField56;
            
            private global::System.Data.DataColumn columnField57;
            
            private global::System.Data.DataColumn columnField58;
            
            private global::System.Data.DataColumn columnField59;
            
            private global::System.Data.DataColumn columnField60;
            
            private global::System.Data.DataColumn columnField61;
            
            private global::System.Data.DataColumn columnField62;
            
            private global::System.Data.DataColumn columnField63;
            
            private global::System.Data.DataColumn columnField64;
            
            private global::System.Data.DataColumn columnField65;
            
            private global::System.Data.DataColumn columnField66;
            
            private global::System.Data.DataColumn columnField67;
            
            private global::System.Data.DataColumn columnField68;
            
            private global::System.Data.DataColumn columnField69;
            
            private global::System.Data.DataColumn columnField70;
            
            private global::System.Data.DataColumn columnField71;
            
            private global::System.Data.DataColumn columnField72;
            
            private global::System.Data.DataColumn columnField73;
            
            private global::System.Data.DataColumn columnField74;
            
            private global::System.Data.DataColumn columnField75;
            
            private global::System.Data.DataColumn columnField76;
            
            private global::System.Data.DataColumn columnField77;
            
            private global::System.Data.DataColumn columnField78;
            
            private global::System.Data.DataColumn columnField79;
            
            private global::System.Data.DataColumn columnField80;
            
            private global::System.Data.DataColumn columnField81;
            
            private global::System.Data.DataColumn columnField82;
            
            private global::System.Data.DataColumn columnField83;
            
            private global::System.Data.DataColumn columnField84;
            
            private global::System.Data.DataColumn columnField85;
            
            private global::System.Data.DataColumn columnField86;
            
            private global::System.Data.DataColumn columnField87;
            
            private global::System.Data.DataColumn columnField88;
            
            private global::System.Data.DataColumn columnField89;
            
            private global::System.Data.DataColumn columnField90;
            
            private global::System.Data.DataColumn columnField91;
            
            private global::System.Data.DataColumn columnField92;
            
            private global::System.Data.DataColumn columnField93;
            
            private global::System.Data.DataColumn columnField94;
            
            private global::System.Data.DataColumn columnField95;
            
            private global::System.Data.DataColumn columnField96;
            
            private global::System.Data.DataColumn columnField97;
            
            private global::System.Data.DataColumn columnField98;
            
            private global::System.Data.DataColumn columnField99;
            
            private global::System.Data.DataColumn columnField100;
            
            private global::System.Data.DataColumn columnField101;
            
            private global::System.Data.DataColumn columnField102;
            
            private global::System.Data.DataColumn columnField103;
            
            private global::System.Data.DataColumn columnField104;
            
            private global::System.Data.DataColumn columnField105;
            
            private global::System.Data.DataColumn columnField106;
            
            private global::System.Data.DataColumn columnField107;
            
            private global::System.Data.DataColumn columnField108;
            
            private global::System.Data.DataColumn columnField109;
            
            private global::System.Data.DataColumn columnField110;
            
            private global::System.Data.DataColumn columnField111;
            
            private global::System.Data.DataColumn columnField112;
            
            private global::System.Data.DataColumn columnField113;
            
            private global::System.Data.DataColumn columnField114;
            
            private FeedbackRowChangeEventHandler FeedbackRowChanging;
            
            private FeedbackRowChangeEventHandler FeedbackRowChanged;
            
            private FeedbackRowChangeEventHandler FeedbackRowDeleting;
            
            private FeedbackRowChangeEventHandler FeedbackRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FeedbackDataTable() {
                this.TableName = global::lm.iwe(1635499);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal FeedbackDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
        }
    }
}

#pragma warning restore 1591
