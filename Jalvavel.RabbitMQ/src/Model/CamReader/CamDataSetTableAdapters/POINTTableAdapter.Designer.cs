namespace Jalvavel.RabbitMQ.Model.CamReader.CamDataSetTableAdapters {
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class POINTTableAdapter : global::System.ComponentModel.Component {
        private global::System.Data.OleDb.OleDbDataAdapter _adapter;

        private global::System.Data.OleDb.OleDbConnection _connection;

        private global::System.Data.OleDb.OleDbTransaction _transaction;

        private global::System.Data.OleDb.OleDbCommand[] _commandCollection;

        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public POINTTableAdapter() {
            this.ClearBeforeFill = true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected internal global::System.Data.OleDb.OleDbDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal global::System.Data.OleDb.OleDbConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::System.Data.OleDb.OleDbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal global::System.Data.OleDb.OleDbTransaction Transaction {
            get {
                return this._transaction;
            }
            set {
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null))) {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null))) {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected global::System.Data.OleDb.OleDbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::System.Data.OleDb.OleDbDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "POINT";
            tableMapping.DataSetTable = "POINT";
            tableMapping.ColumnMappings.Add("DATE", "DATE");
            tableMapping.ColumnMappings.Add("TIME", "TIME");
            tableMapping.ColumnMappings.Add("CONT", "CONT");
            tableMapping.ColumnMappings.Add("DRW", "DRW");
            tableMapping.ColumnMappings.Add("MAR", "MAR");
            tableMapping.ColumnMappings.Add("POS", "POS");
            tableMapping.ColumnMappings.Add("V1X", "V1X");
            tableMapping.ColumnMappings.Add("V1Y", "V1Y");
            tableMapping.ColumnMappings.Add("V2X", "V2X");
            tableMapping.ColumnMappings.Add("V2Y", "V2Y");
            tableMapping.ColumnMappings.Add("V3X", "V3X");
            tableMapping.ColumnMappings.Add("V3Y", "V3Y");
            tableMapping.ColumnMappings.Add("V4X", "V4X");
            tableMapping.ColumnMappings.Add("V4Y", "V4Y");
            tableMapping.ColumnMappings.Add("CP1_XT", "CP1_XT");
            tableMapping.ColumnMappings.Add("CP1_YT", "CP1_YT");
            tableMapping.ColumnMappings.Add("CP1_ZT", "CP1_ZT");
            tableMapping.ColumnMappings.Add("CP1_YR", "CP1_YR");
            tableMapping.ColumnMappings.Add("CP2_XT", "CP2_XT");
            tableMapping.ColumnMappings.Add("CP2_YT", "CP2_YT");
            tableMapping.ColumnMappings.Add("CP2_ZT", "CP2_ZT");
            tableMapping.ColumnMappings.Add("CP2_YR", "CP2_YR");
            tableMapping.ColumnMappings.Add("CP3_XT", "CP3_XT");
            tableMapping.ColumnMappings.Add("CP3_YT", "CP3_YT");
            tableMapping.ColumnMappings.Add("CP3_ZT", "CP3_ZT");
            tableMapping.ColumnMappings.Add("CP3_YR", "CP3_YR");
            tableMapping.ColumnMappings.Add("CP4_XT", "CP4_XT");
            tableMapping.ColumnMappings.Add("CP4_YT", "CP4_YT");
            tableMapping.ColumnMappings.Add("CP4_ZT", "CP4_ZT");
            tableMapping.ColumnMappings.Add("CP4_YR", "CP4_YR");
            tableMapping.ColumnMappings.Add("CP5_XT", "CP5_XT");
            tableMapping.ColumnMappings.Add("CP5_YT", "CP5_YT");
            tableMapping.ColumnMappings.Add("CP5_ZT", "CP5_ZT");
            tableMapping.ColumnMappings.Add("CP5_YR", "CP5_YR");
            tableMapping.ColumnMappings.Add("CP6_XT", "CP6_XT");
            tableMapping.ColumnMappings.Add("CP6_YT", "CP6_YT");
            tableMapping.ColumnMappings.Add("CP6_ZT", "CP6_ZT");
            tableMapping.ColumnMappings.Add("CP6_YR", "CP6_YR");
            tableMapping.ColumnMappings.Add("CP7_XT", "CP7_XT");
            tableMapping.ColumnMappings.Add("CP7_YT", "CP7_YT");
            tableMapping.ColumnMappings.Add("CP7_ZT", "CP7_ZT");
            tableMapping.ColumnMappings.Add("CP7_YR", "CP7_YR");
            tableMapping.ColumnMappings.Add("CP8_XT", "CP8_XT");
            tableMapping.ColumnMappings.Add("CP8_YT", "CP8_YT");
            tableMapping.ColumnMappings.Add("CP8_ZT", "CP8_ZT");
            tableMapping.ColumnMappings.Add("CP8_YR", "CP8_YR");
            tableMapping.ColumnMappings.Add("CP9_XT", "CP9_XT");
            tableMapping.ColumnMappings.Add("CP9_YT", "CP9_YT");
            tableMapping.ColumnMappings.Add("CP9_ZT", "CP9_ZT");
            tableMapping.ColumnMappings.Add("CP9_YR", "CP9_YR");
            tableMapping.ColumnMappings.Add("SP1_XT", "SP1_XT");
            tableMapping.ColumnMappings.Add("SP1_YT", "SP1_YT");
            tableMapping.ColumnMappings.Add("SP1_ZT", "SP1_ZT");
            tableMapping.ColumnMappings.Add("SP1_ZA", "SP1_ZA");
            tableMapping.ColumnMappings.Add("SP1_ZB", "SP1_ZB");
            tableMapping.ColumnMappings.Add("SP2_XT", "SP2_XT");
            tableMapping.ColumnMappings.Add("SP2_YT", "SP2_YT");
            tableMapping.ColumnMappings.Add("SP2_ZT", "SP2_ZT");
            tableMapping.ColumnMappings.Add("SP2_ZA", "SP2_ZA");
            tableMapping.ColumnMappings.Add("SP2_ZB", "SP2_ZB");
            tableMapping.ColumnMappings.Add("SP3_XT", "SP3_XT");
            tableMapping.ColumnMappings.Add("SP3_YT", "SP3_YT");
            tableMapping.ColumnMappings.Add("SP3_ZT", "SP3_ZT");
            tableMapping.ColumnMappings.Add("SP3_ZA", "SP3_ZA");
            tableMapping.ColumnMappings.Add("SP3_ZB", "SP3_ZB");
            tableMapping.ColumnMappings.Add("SP4_XT", "SP4_XT");
            tableMapping.ColumnMappings.Add("SP4_YT", "SP4_YT");
            tableMapping.ColumnMappings.Add("SP4_ZT", "SP4_ZT");
            tableMapping.ColumnMappings.Add("SP4_ZA", "SP4_ZA");
            tableMapping.ColumnMappings.Add("SP4_ZB", "SP4_ZB");
            tableMapping.ColumnMappings.Add("SP5_XT", "SP5_XT");
            tableMapping.ColumnMappings.Add("SP5_YT", "SP5_YT");
            tableMapping.ColumnMappings.Add("SP5_ZT", "SP5_ZT");
            tableMapping.ColumnMappings.Add("SP5_ZA", "SP5_ZA");
            tableMapping.ColumnMappings.Add("SP5_ZB", "SP5_ZB");
            tableMapping.ColumnMappings.Add("SP6_XT", "SP6_XT");
            tableMapping.ColumnMappings.Add("SP6_YT", "SP6_YT");
            tableMapping.ColumnMappings.Add("SP6_ZT", "SP6_ZT");
            tableMapping.ColumnMappings.Add("SP6_ZA", "SP6_ZA");
            tableMapping.ColumnMappings.Add("SP6_ZB", "SP6_ZB");
            tableMapping.ColumnMappings.Add("SP7_XT", "SP7_XT");
            tableMapping.ColumnMappings.Add("SP7_YT", "SP7_YT");
            tableMapping.ColumnMappings.Add("SP7_ZT", "SP7_ZT");
            tableMapping.ColumnMappings.Add("SP7_ZA", "SP7_ZA");
            tableMapping.ColumnMappings.Add("SP7_ZB", "SP7_ZB");
            tableMapping.ColumnMappings.Add("SP8_XT", "SP8_XT");
            tableMapping.ColumnMappings.Add("SP8_YT", "SP8_YT");
            tableMapping.ColumnMappings.Add("SP8_ZT", "SP8_ZT");
            tableMapping.ColumnMappings.Add("SP8_ZA", "SP8_ZA");
            tableMapping.ColumnMappings.Add("SP8_ZB", "SP8_ZB");
            tableMapping.ColumnMappings.Add("SP9_XT", "SP9_XT");
            tableMapping.ColumnMappings.Add("SP9_YT", "SP9_YT");
            tableMapping.ColumnMappings.Add("SP9_ZT", "SP9_ZT");
            tableMapping.ColumnMappings.Add("SP9_ZA", "SP9_ZA");
            tableMapping.ColumnMappings.Add("SP9_ZB", "SP9_ZB");
            tableMapping.ColumnMappings.Add("OX", "OX");
            tableMapping.ColumnMappings.Add("OY", "OY");
            tableMapping.ColumnMappings.Add("OZ", "OZ");
            tableMapping.ColumnMappings.Add("OA", "OA");
            tableMapping.ColumnMappings.Add("OX2", "OX2");
            tableMapping.ColumnMappings.Add("OY2", "OY2");
            tableMapping.ColumnMappings.Add("OZ2", "OZ2");
            tableMapping.ColumnMappings.Add("OA2", "OA2");
            tableMapping.ColumnMappings.Add("LB", "LB");
            tableMapping.ColumnMappings.Add("RI", "RI");
            tableMapping.ColumnMappings.Add("RF", "RF");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.InsertCommand = new global::System.Data.OleDb.OleDbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO POINT([DATE], [TIME], [CONT], [DRW], [MAR], [POS], [V1X], [V1Y], [V2X" +
                "], [V2Y], [V3X], [V3Y], [V4X], [V4Y], [CP1_XT], [CP1_YT], [CP1_ZT], [CP1_YR], [CP" +
                "2_XT], [CP2_YT], [CP2_ZT], [CP2_YR], [CP3_XT], [CP3_YT], [CP3_ZT], [CP3_YR], [CP" +
                "4_XT], [CP4_YT], [CP4_ZT], [CP4_YR], [CP5_XT], [CP5_YT], [CP5_ZT], [CP5_YR], [CP" +
                "6_XT], [CP6_YT], [CP6_ZT], [CP6_YR], [CP7_XT], [CP7_YT], [CP7_ZT], [CP7_YR], [CP" +
                "8_XT], [CP8_YT], [CP8_ZT], [CP8_YR], [CP9_XT], [CP9_YT], [CP9_ZT], [CP9_YR], [SP" +
                "1_XT], [SP1_YT], [SP1_ZT], [SP1_ZA], [SP1_ZB], [SP2_XT], [SP2_YT], [SP2_ZT], [SP" +
                "2_ZA], [SP2_ZB], [SP3_XT], [SP3_YT], [SP3_ZT], [SP3_ZA], [SP3_ZB], [SP4_XT], [SP" +
                "4_YT], [SP4_ZT], [SP4_ZA], [SP4_ZB], [SP5_XT], [SP5_YT], [SP5_ZT], [SP5_ZA], [SP" +
                "5_ZB], [SP6_XT], [SP6_YT], [SP6_ZT], [SP6_ZA], [SP6_ZB], [SP7_XT], [SP7_YT], [SP" +
                "7_ZT], [SP7_ZA], [SP7_ZB], [SP8_XT], [SP8_YT], [SP8_ZT], [SP8_ZA], [SP8_ZB], [SP" +
                "9_XT], [SP9_YT], [SP9_ZT], [SP9_ZA], [SP9_ZB], [OX], [OY], [OZ], [OA], [OX2], [O" +
                "Y2], [OZ2], [OA2], [LB], [RI], [RF]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
                "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?" +
                ", ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?" +
                ", ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DATE", global::System.Data.OleDb.OleDbType.VarWChar, 0, global::System.Data.ParameterDirection.Input, 0, 0, "DATE", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("TIME", global::System.Data.OleDb.OleDbType.VarWChar, 0, global::System.Data.ParameterDirection.Input, 0, 0, "TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CONT", global::System.Data.OleDb.OleDbType.VarWChar, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CONT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DRW", global::System.Data.OleDb.OleDbType.VarWChar, 0, global::System.Data.ParameterDirection.Input, 0, 0, "DRW", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("MAR", global::System.Data.OleDb.OleDbType.VarWChar, 0, global::System.Data.ParameterDirection.Input, 0, 0, "MAR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("POS", global::System.Data.OleDb.OleDbType.VarWChar, 0, global::System.Data.ParameterDirection.Input, 0, 0, "POS", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("V1X", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "V1X", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("V1Y", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "V1Y", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("V2X", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "V2X", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("V2Y", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "V2Y", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("V3X", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "V3X", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("V3Y", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "V3Y", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("V4X", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "V4X", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("V4Y", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "V4Y", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP1_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP1_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP1_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP1_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP1_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP1_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP1_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP1_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP2_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP2_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP2_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP2_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP2_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP2_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP2_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP2_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP3_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP3_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP3_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP3_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP3_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP3_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP3_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP3_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP4_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP4_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP4_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP4_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP4_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP4_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP4_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP4_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP5_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP5_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP5_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP5_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP5_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP5_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP5_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP5_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP6_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP6_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP6_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP6_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP6_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP6_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP6_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP6_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP7_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP7_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP7_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP7_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP7_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP7_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP7_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP7_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP8_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP8_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP8_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP8_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP8_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP8_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP8_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP8_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP9_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP9_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP9_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP9_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP9_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP9_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CP9_YR", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "CP9_YR", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP1_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP1_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP1_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP1_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP1_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP1_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP1_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP1_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP1_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP1_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP2_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP2_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP2_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP2_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP2_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP2_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP2_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP2_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP2_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP2_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP3_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP3_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP3_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP3_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP3_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP3_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP3_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP3_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP3_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP3_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP4_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP4_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP4_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP4_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP4_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP4_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP4_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP4_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP4_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP4_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP5_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP5_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP5_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP5_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP5_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP5_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP5_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP5_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP5_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP5_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP6_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP6_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP6_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP6_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP6_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP6_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP6_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP6_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP6_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP6_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP7_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP7_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP7_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP7_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP7_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP7_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP7_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP7_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP7_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP7_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP8_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP8_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP8_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP8_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP8_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP8_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP8_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP8_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP8_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP8_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP9_XT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP9_XT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP9_YT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP9_YT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP9_ZT", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP9_ZT", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP9_ZA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP9_ZA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SP9_ZB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "SP9_ZB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("OX", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "OX", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("OY", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "OY", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("OZ", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "OZ", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("OA", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "OA", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("OX2", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "OX2", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("OY2", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "OY2", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("OZ2", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "OZ2", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("OA2", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "OA2", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("LB", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "LB", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("RI", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "RI", global::System.Data.DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new global::System.Data.OleDb.OleDbParameter("RF", global::System.Data.OleDb.OleDbType.Double, 0, global::System.Data.ParameterDirection.Input, 0, 0, "RF", global::System.Data.DataRowVersion.Current, false, null));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.OleDb.OleDbConnection();
            this._connection.ConnectionString = global::Jalvavel.RabbitMQ.Properties.Settings.Default.CamCnxString;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.OleDb.OleDbCommand[1];
            this._commandCollection[0] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT TOP 20 [DATE], [TIME], [CONT], [DRW], [MAR], [POS], [V1X], [V1Y], [V2X], [" +
                "V2Y], [V3X], [V3Y], [V4X], [V4Y], [CP1_XT], [CP1_YT], [CP1_ZT], [CP1_YR], [CP2_X" +
                "T], [CP2_YT], [CP2_ZT], [CP2_YR], [CP3_XT], [CP3_YT], [CP3_ZT], [CP3_YR], [CP4_X" +
                "T], [CP4_YT], [CP4_ZT], [CP4_YR], [CP5_XT], [CP5_YT], [CP5_ZT], [CP5_YR], [CP6_X" +
                "T], [CP6_YT], [CP6_ZT], [CP6_YR], [CP7_XT], [CP7_YT], [CP7_ZT], [CP7_YR], [CP8_X" +
                "T], [CP8_YT], [CP8_ZT], [CP8_YR], [CP9_XT], [CP9_YT], [CP9_ZT], [CP9_YR], [SP1_X" +
                "T], [SP1_YT], [SP1_ZT], [SP1_ZA], [SP1_ZB], [SP2_XT], [SP2_YT], [SP2_ZT], [SP2_Z" +
                "A], [SP2_ZB], [SP3_XT], [SP3_YT], [SP3_ZT], [SP3_ZA], [SP3_ZB], [SP4_XT], [SP4_Y" +
                "T], [SP4_ZT], [SP4_ZA], [SP4_ZB], [SP5_XT], [SP5_YT], [SP5_ZT], [SP5_ZA], [SP5_Z" +
                "B], [SP6_XT], [SP6_YT], [SP6_ZT], [SP6_ZA], [SP6_ZB], [SP7_XT], [SP7_YT], [SP7_Z" +
                "T], [SP7_ZA], [SP7_ZB], [SP8_XT], [SP8_YT], [SP8_ZT], [SP8_ZA], [SP8_ZB], [SP9_X" +
                "T], [SP9_YT], [SP9_ZT], [SP9_ZA], [SP9_ZB], [OX], [OY], [OZ], [OA], [OX2], [OY2]" +
                ", [OZ2], [OA2], [LB], [RI], [RF] FROM POINT";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(CamDataSet.POINTDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual CamDataSet.POINTDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            CamDataSet.POINTDataTable dataTable = new CamDataSet.POINTDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(CamDataSet.POINTDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(CamDataSet dataSet) {
            return this.Adapter.Update(dataSet, "POINT");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string DATE, string TIME, string CONT, string DRW, string MAR, string POS, global::System.Nullable<double> V1X, global::System.Nullable<double> V1Y, global::System.Nullable<double> V2X, global::System.Nullable<double> V2Y, global::System.Nullable<double> V3X, global::System.Nullable<double> V3Y, global::System.Nullable<double> V4X, global::System.Nullable<double> V4Y, global::System.Nullable<double> CP1_XT, global::System.Nullable<double> CP1_YT, global::System.Nullable<double> CP1_ZT, global::System.Nullable<double> CP1_YR, global::System.Nullable<double> CP2_XT, global::System.Nullable<double> CP2_YT, global::System.Nullable<double> CP2_ZT, global::System.Nullable<double> CP2_YR, global::System.Nullable<double> CP3_XT, global::System.Nullable<double> CP3_YT, global::System.Nullable<double> CP3_ZT, global::System.Nullable<double> CP3_YR, global::System.Nullable<double> CP4_XT, global::System.Nullable<double> CP4_YT, global::System.Nullable<double> CP4_ZT, global::System.Nullable<double> CP4_YR, global::System.Nullable<double> CP5_XT, global::System.Nullable<double> CP5_YT, global::System.Nullable<double> CP5_ZT, global::System.Nullable<double> CP5_YR, global::System.Nullable<double> CP6_XT, global::System.Nullable<double> CP6_YT, global::System.Nullable<double> CP6_ZT, global::System.Nullable<double> CP6_YR, global::System.Nullable<double> CP7_XT, global::System.Nullable<double> CP7_YT, global::System.Nullable<double> CP7_ZT, global::System.Nullable<double> CP7_YR, global::System.Nullable<double> CP8_XT, global::System.Nullable<double> CP8_YT, global::System.Nullable<double> CP8_ZT, global::System.Nullable<double> CP8_YR, global::System.Nullable<double> CP9_XT, global::System.Nullable<double> CP9_YT, global::System.Nullable<double> CP9_ZT, global::System.Nullable<double> CP9_YR, global::System.Nullable<double> SP1_XT, global::System.Nullable<double> SP1_YT, global::System.Nullable<double> SP1_ZT, global::System.Nullable<double> SP1_ZA, global::System.Nullable<double> SP1_ZB, global::System.Nullable<double> SP2_XT, global::System.Nullable<double> SP2_YT, global::System.Nullable<double> SP2_ZT, global::System.Nullable<double> SP2_ZA, global::System.Nullable<double> SP2_ZB, global::System.Nullable<double> SP3_XT, global::System.Nullable<double> SP3_YT, global::System.Nullable<double> SP3_ZT, global::System.Nullable<double> SP3_ZA, global::System.Nullable<double> SP3_ZB, global::System.Nullable<double> SP4_XT, global::System.Nullable<double> SP4_YT, global::System.Nullable<double> SP4_ZT, global::System.Nullable<double> SP4_ZA, global::System.Nullable<double> SP4_ZB, global::System.Nullable<double> SP5_XT, global::System.Nullable<double> SP5_YT, global::System.Nullable<double> SP5_ZT, global::System.Nullable<double> SP5_ZA, global::System.Nullable<double> SP5_ZB, global::System.Nullable<double> SP6_XT, global::System.Nullable<double> SP6_YT, global::System.Nullable<double> SP6_ZT, global::System.Nullable<double> SP6_ZA, global::System.Nullable<double> SP6_ZB, global::System.Nullable<double> SP7_XT, global::System.Nullable<double> SP7_YT, global::System.Nullable<double> SP7_ZT, global::System.Nullable<double> SP7_ZA, global::System.Nullable<double> SP7_ZB, global::System.Nullable<double> SP8_XT, global::System.Nullable<double> SP8_YT, global::System.Nullable<double> SP8_ZT, global::System.Nullable<double> SP8_ZA, global::System.Nullable<double> SP8_ZB, global::System.Nullable<double> SP9_XT, global::System.Nullable<double> SP9_YT, global::System.Nullable<double> SP9_ZT, global::System.Nullable<double> SP9_ZA, global::System.Nullable<double> SP9_ZB, global::System.Nullable<double> OX, global::System.Nullable<double> OY, global::System.Nullable<double> OZ, global::System.Nullable<double> OA, global::System.Nullable<double> OX2, global::System.Nullable<double> OY2, global::System.Nullable<double> OZ2, global::System.Nullable<double> OA2, global::System.Nullable<double> LB, global::System.Nullable<double> RI, global::System.Nullable<double> RF) {
            if ((DATE == null)) {
                this.Adapter.InsertCommand.Parameters[0].Value = System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(DATE));
            }
            if ((TIME == null)) {
                this.Adapter.InsertCommand.Parameters[1].Value = System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = ((string)(TIME));
            }
            if ((CONT == null)) {
                this.Adapter.InsertCommand.Parameters[2].Value = System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(CONT));
            }
            if ((DRW == null)) {
                this.Adapter.InsertCommand.Parameters[3].Value = System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((string)(DRW));
            }
            if ((MAR == null)) {
                this.Adapter.InsertCommand.Parameters[4].Value = System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = ((string)(MAR));
            }
            if ((POS == null)) {
                this.Adapter.InsertCommand.Parameters[5].Value = System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(POS));
            }
            if ((V1X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((double)(V1X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = System.DBNull.Value;
            }
            if ((V1Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((double)(V1Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = System.DBNull.Value;
            }
            if ((V2X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((double)(V2X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = System.DBNull.Value;
            }
            if ((V2Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((double)(V2Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = System.DBNull.Value;
            }
            if ((V3X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((double)(V3X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = System.DBNull.Value;
            }
            if ((V3Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((double)(V3Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = System.DBNull.Value;
            }
            if ((V4X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((double)(V4X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = System.DBNull.Value;
            }
            if ((V4Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((double)(V4Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = System.DBNull.Value;
            }
            if ((CP1_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((double)(CP1_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = System.DBNull.Value;
            }
            if ((CP1_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((double)(CP1_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = System.DBNull.Value;
            }
            if ((CP1_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((double)(CP1_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = System.DBNull.Value;
            }
            if ((CP1_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((double)(CP1_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = System.DBNull.Value;
            }
            if ((CP2_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((double)(CP2_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = System.DBNull.Value;
            }
            if ((CP2_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((double)(CP2_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = System.DBNull.Value;
            }
            if ((CP2_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((double)(CP2_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = System.DBNull.Value;
            }
            if ((CP2_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((double)(CP2_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = System.DBNull.Value;
            }
            if ((CP3_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((double)(CP3_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = System.DBNull.Value;
            }
            if ((CP3_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((double)(CP3_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = System.DBNull.Value;
            }
            if ((CP3_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((double)(CP3_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = System.DBNull.Value;
            }
            if ((CP3_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((double)(CP3_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = System.DBNull.Value;
            }
            if ((CP4_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((double)(CP4_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = System.DBNull.Value;
            }
            if ((CP4_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((double)(CP4_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = System.DBNull.Value;
            }
            if ((CP4_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((double)(CP4_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = System.DBNull.Value;
            }
            if ((CP4_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((double)(CP4_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = System.DBNull.Value;
            }
            if ((CP5_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((double)(CP5_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = System.DBNull.Value;
            }
            if ((CP5_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((double)(CP5_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = System.DBNull.Value;
            }
            if ((CP5_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((double)(CP5_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = System.DBNull.Value;
            }
            if ((CP5_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((double)(CP5_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = System.DBNull.Value;
            }
            if ((CP6_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((double)(CP6_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = System.DBNull.Value;
            }
            if ((CP6_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((double)(CP6_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = System.DBNull.Value;
            }
            if ((CP6_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((double)(CP6_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = System.DBNull.Value;
            }
            if ((CP6_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((double)(CP6_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = System.DBNull.Value;
            }
            if ((CP7_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((double)(CP7_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = System.DBNull.Value;
            }
            if ((CP7_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((double)(CP7_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = System.DBNull.Value;
            }
            if ((CP7_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((double)(CP7_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = System.DBNull.Value;
            }
            if ((CP7_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((double)(CP7_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = System.DBNull.Value;
            }
            if ((CP8_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((double)(CP8_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = System.DBNull.Value;
            }
            if ((CP8_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((double)(CP8_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = System.DBNull.Value;
            }
            if ((CP8_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((double)(CP8_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = System.DBNull.Value;
            }
            if ((CP8_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((double)(CP8_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = System.DBNull.Value;
            }
            if ((CP9_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((double)(CP9_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = System.DBNull.Value;
            }
            if ((CP9_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((double)(CP9_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = System.DBNull.Value;
            }
            if ((CP9_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((double)(CP9_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = System.DBNull.Value;
            }
            if ((CP9_YR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((double)(CP9_YR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = System.DBNull.Value;
            }
            if ((SP1_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((double)(SP1_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = System.DBNull.Value;
            }
            if ((SP1_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((double)(SP1_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = System.DBNull.Value;
            }
            if ((SP1_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((double)(SP1_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = System.DBNull.Value;
            }
            if ((SP1_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((double)(SP1_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = System.DBNull.Value;
            }
            if ((SP1_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((double)(SP1_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = System.DBNull.Value;
            }
            if ((SP2_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[55].Value = ((double)(SP2_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = System.DBNull.Value;
            }
            if ((SP2_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((double)(SP2_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = System.DBNull.Value;
            }
            if ((SP2_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[57].Value = ((double)(SP2_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = System.DBNull.Value;
            }
            if ((SP2_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[58].Value = ((double)(SP2_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = System.DBNull.Value;
            }
            if ((SP2_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((double)(SP2_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = System.DBNull.Value;
            }
            if ((SP3_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[60].Value = ((double)(SP3_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = System.DBNull.Value;
            }
            if ((SP3_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[61].Value = ((double)(SP3_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = System.DBNull.Value;
            }
            if ((SP3_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[62].Value = ((double)(SP3_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = System.DBNull.Value;
            }
            if ((SP3_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[63].Value = ((double)(SP3_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = System.DBNull.Value;
            }
            if ((SP3_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[64].Value = ((double)(SP3_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = System.DBNull.Value;
            }
            if ((SP4_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[65].Value = ((double)(SP4_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = System.DBNull.Value;
            }
            if ((SP4_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[66].Value = ((double)(SP4_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = System.DBNull.Value;
            }
            if ((SP4_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[67].Value = ((double)(SP4_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = System.DBNull.Value;
            }
            if ((SP4_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[68].Value = ((double)(SP4_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = System.DBNull.Value;
            }
            if ((SP4_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[69].Value = ((double)(SP4_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = System.DBNull.Value;
            }
            if ((SP5_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((double)(SP5_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = System.DBNull.Value;
            }
            if ((SP5_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[71].Value = ((double)(SP5_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = System.DBNull.Value;
            }
            if ((SP5_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[72].Value = ((double)(SP5_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = System.DBNull.Value;
            }
            if ((SP5_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[73].Value = ((double)(SP5_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = System.DBNull.Value;
            }
            if ((SP5_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[74].Value = ((double)(SP5_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = System.DBNull.Value;
            }
            if ((SP6_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[75].Value = ((double)(SP6_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = System.DBNull.Value;
            }
            if ((SP6_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[76].Value = ((double)(SP6_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = System.DBNull.Value;
            }
            if ((SP6_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((double)(SP6_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = System.DBNull.Value;
            }
            if ((SP6_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[78].Value = ((double)(SP6_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[78].Value = System.DBNull.Value;
            }
            if ((SP6_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[79].Value = ((double)(SP6_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = System.DBNull.Value;
            }
            if ((SP7_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[80].Value = ((double)(SP7_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = System.DBNull.Value;
            }
            if ((SP7_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[81].Value = ((double)(SP7_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[81].Value = System.DBNull.Value;
            }
            if ((SP7_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[82].Value = ((double)(SP7_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = System.DBNull.Value;
            }
            if ((SP7_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[83].Value = ((double)(SP7_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = System.DBNull.Value;
            }
            if ((SP7_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[84].Value = ((double)(SP7_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[84].Value = System.DBNull.Value;
            }
            if ((SP8_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[85].Value = ((double)(SP8_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[85].Value = System.DBNull.Value;
            }
            if ((SP8_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[86].Value = ((double)(SP8_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = System.DBNull.Value;
            }
            if ((SP8_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[87].Value = ((double)(SP8_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = System.DBNull.Value;
            }
            if ((SP8_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[88].Value = ((double)(SP8_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = System.DBNull.Value;
            }
            if ((SP8_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[89].Value = ((double)(SP8_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[89].Value = System.DBNull.Value;
            }
            if ((SP9_XT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[90].Value = ((double)(SP9_XT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = System.DBNull.Value;
            }
            if ((SP9_YT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[91].Value = ((double)(SP9_YT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = System.DBNull.Value;
            }
            if ((SP9_ZT.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[92].Value = ((double)(SP9_ZT.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[92].Value = System.DBNull.Value;
            }
            if ((SP9_ZA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[93].Value = ((double)(SP9_ZA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = System.DBNull.Value;
            }
            if ((SP9_ZB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((double)(SP9_ZB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = System.DBNull.Value;
            }
            if ((OX.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[95].Value = ((double)(OX.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = System.DBNull.Value;
            }
            if ((OY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[96].Value = ((double)(OY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = System.DBNull.Value;
            }
            if ((OZ.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[97].Value = ((double)(OZ.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = System.DBNull.Value;
            }
            if ((OA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[98].Value = ((double)(OA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[98].Value = System.DBNull.Value;
            }
            if ((OX2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[99].Value = ((double)(OX2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[99].Value = System.DBNull.Value;
            }
            if ((OY2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[100].Value = ((double)(OY2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[100].Value = System.DBNull.Value;
            }
            if ((OZ2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[101].Value = ((double)(OZ2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[101].Value = System.DBNull.Value;
            }
            if ((OA2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[102].Value = ((double)(OA2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = System.DBNull.Value;
            }
            if ((LB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[103].Value = ((double)(LB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = System.DBNull.Value;
            }
            if ((RI.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[104].Value = ((double)(RI.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[104].Value = System.DBNull.Value;
            }
            if ((RF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[105].Value = ((double)(RF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[105].Value = System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
