namespace NormeLin.Plm.Feedback {
    
    /// <summary>
    /// The data set's own members that none of its pieces holds: its four tables, created and added in the
    /// order the generator writes them, the constructors of the tables whose pieces hold only their column
    /// set-up, and the column properties the importers read by name.
    /// </summary>
    public partial class Feedbacks {
        private FeedbackDataTable tableFeedback;

        private RTMDataTable tableRTM;

        private AlarmDataTable tableAlarm;

        private PointDataTable tablePoint;

        public Feedbacks() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public FeedbackDataTable Feedback {
            get { return this.tableFeedback; }
        }

        public RTMDataTable RTM {
            get { return this.tableRTM; }
        }

        public AlarmDataTable Alarm {
            get { return this.tableAlarm; }
        }

        public PointDataTable Point {
            get { return this.tablePoint; }
        }

        private void InitClass() {
            // The name the data set's XmlRoot gives it.
            this.DataSetName = "Feedbacks";
            this.EnforceConstraints = true;
            this.tableFeedback = new FeedbackDataTable();
            base.Tables.Add(this.tableFeedback);
            this.tableRTM = new RTMDataTable();
            base.Tables.Add(this.tableRTM);
            this.tableAlarm = new AlarmDataTable();
            base.Tables.Add(this.tableAlarm);
            this.tablePoint = new PointDataTable();
            base.Tables.Add(this.tablePoint);
        }

        /// <summary>
        /// Writes the loaded rows of the four tables to the database; the result flags the tables that failed.
        /// Its body did not come with the commit.
        /// </summary>
        public UpdateError UpdateDB(ref string message, global::NormeLin.ConnectionFlavorBase connection = null, int timeout = 30) {
            throw new global::System.NotSupportedException("Feedbacks.UpdateDB: its body did not come with the commit");
        }

        // Row access by position and the key columns (company, cnc, date, time) that the file consumer checks
        // before loading a file, with the text columns it trims; the RTM and Alarm columns sit where AddRTMRow and
        // AddAlarmRow put them, the others are looked up by their names.
        public partial class RTMDataTable {
            public RTMRow this[int index] { get { return (RTMRow)this.Rows[index]; } }
            public global::System.Data.DataColumn datColumn { get { return this.hkr; } }
            public global::System.Data.DataColumn timColumn { get { return this.hks; } }
            public global::System.Data.DataColumn cncColumn { get { return this.hkt; } }
        }

        public partial class AlarmDataTable {
            public AlarmRow this[int index] { get { return (AlarmRow)this.Rows[index]; } }
            public global::System.Data.DataColumn datColumn { get { return this.hrf; } }
            public global::System.Data.DataColumn timColumn { get { return this.hrg; } }
            public global::System.Data.DataColumn cncColumn { get { return this.hro; } }
        }

        public partial class PointDataTable {
            public PointRow this[int index] { get { return (PointRow)this.Rows[index]; } }
            public global::System.Data.DataColumn datColumn { get { return base.Columns["dat"]; } }
            public global::System.Data.DataColumn timColumn { get { return base.Columns["tim"]; } }
            public global::System.Data.DataColumn cncColumn { get { return base.Columns["cnc"]; } }
        }

        public partial class FeedbackDataTable {
            public FeedbackRow this[int index] { get { return (FeedbackRow)this.Rows[index]; } }
            public global::System.Data.DataColumn datColumn { get { return base.Columns["dat"]; } }
            public global::System.Data.DataColumn timColumn { get { return base.Columns["tim"]; } }
            public global::System.Data.DataColumn clColumn { get { return base.Columns["cl"]; } }
            public global::System.Data.DataColumn nestColumn { get { return base.Columns["nest"]; } }
        }

        public partial class RTMRow {
            public int CPY_ID {
                get { return ((int)(this[((RTMDataTable)(this.Table)).CPY_IDColumn])); }
                set { this[((RTMDataTable)(this.Table)).CPY_IDColumn] = value; }
            }

            public int dat {
                get { return ((int)(this[((RTMDataTable)(this.Table)).datColumn])); }
                set { this[((RTMDataTable)(this.Table)).datColumn] = value; }
            }

            public int tim {
                get { return ((int)(this[((RTMDataTable)(this.Table)).timColumn])); }
                set { this[((RTMDataTable)(this.Table)).timColumn] = value; }
            }

            public string cnc {
                get { return ((string)(this[((RTMDataTable)(this.Table)).cncColumn])); }
                set { this[((RTMDataTable)(this.Table)).cncColumn] = value; }
            }
        }

        public partial class AlarmRow {
            public int CPY_ID {
                get { return ((int)(this[((AlarmDataTable)(this.Table)).CPY_IDColumn])); }
                set { this[((AlarmDataTable)(this.Table)).CPY_IDColumn] = value; }
            }

            public int dat {
                get { return ((int)(this[((AlarmDataTable)(this.Table)).datColumn])); }
                set { this[((AlarmDataTable)(this.Table)).datColumn] = value; }
            }

            public int tim {
                get { return ((int)(this[((AlarmDataTable)(this.Table)).timColumn])); }
                set { this[((AlarmDataTable)(this.Table)).timColumn] = value; }
            }

            public string cnc {
                get { return ((string)(this[((AlarmDataTable)(this.Table)).cncColumn])); }
                set { this[((AlarmDataTable)(this.Table)).cncColumn] = value; }
            }
        }

        public partial class PointRow {
            public int CPY_ID {
                get { return ((int)(this[((PointDataTable)(this.Table)).CPY_IDColumn])); }
                set { this[((PointDataTable)(this.Table)).CPY_IDColumn] = value; }
            }

            public int dat {
                get { return ((int)(this[((PointDataTable)(this.Table)).datColumn])); }
                set { this[((PointDataTable)(this.Table)).datColumn] = value; }
            }

            public int tim {
                get { return ((int)(this[((PointDataTable)(this.Table)).timColumn])); }
                set { this[((PointDataTable)(this.Table)).timColumn] = value; }
            }

            public string cnc {
                get { return ((string)(this[((PointDataTable)(this.Table)).cncColumn])); }
                set { this[((PointDataTable)(this.Table)).cncColumn] = value; }
            }
        }

        public partial class FeedbackRow {
            public int CPY_ID {
                get { return ((int)(this[this.tableFeedback.CPY_IDColumn])); }
                set { this[this.tableFeedback.CPY_IDColumn] = value; }
            }

            public int dat {
                get { return ((int)(this[this.tableFeedback.datColumn])); }
                set { this[this.tableFeedback.datColumn] = value; }
            }

            public int tim {
                get { return ((int)(this[this.tableFeedback.timColumn])); }
                set { this[this.tableFeedback.timColumn] = value; }
            }

            public string cnc {
                get { return ((string)(this[this.tableFeedback.cncColumn])); }
                set { this[this.tableFeedback.cncColumn] = value; }
            }

            public string dwg {
                get { return ((string)(this[this.tableFeedback.dwgColumn])); }
                set { this[this.tableFeedback.dwgColumn] = value; }
            }

            public string com {
                get { return ((string)(this[this.tableFeedback.comColumn])); }
                set { this[this.tableFeedback.comColumn] = value; }
            }

            public string rp {
                get { return ((string)(this[this.tableFeedback.rpColumn])); }
                set { this[this.tableFeedback.rpColumn] = value; }
            }

            public string rs {
                get { return ((string)(this[this.tableFeedback.rsColumn])); }
                set { this[this.tableFeedback.rsColumn] = value; }
            }

            public string prf {
                get { return ((string)(this[this.tableFeedback.prfColumn])); }
                set { this[this.tableFeedback.prfColumn] = value; }
            }

            public string mef {
                get { return ((string)(this[this.tableFeedback.mefColumn])); }
                set { this[this.tableFeedback.mefColumn] = value; }
            }

            public string cl {
                get { return ((string)(this[this.tableFeedback.clColumn])); }
                set { this[this.tableFeedback.clColumn] = value; }
            }

            public string nest {
                get { return ((string)(this[this.tableFeedback.nestColumn])); }
                set { this[this.tableFeedback.nestColumn] = value; }
            }

            public string typ {
                get { return ((string)(this[this.tableFeedback.typColumn])); }
                set { this[this.tableFeedback.typColumn] = value; }
            }
        }

        // Each table is named after its class, as the generator names a table's class <TableName>DataTable.
        public partial class RTMDataTable {
            public RTMDataTable() {
                this.TableName = "RTM";
                this.BeginInit();
                this.InitColumns();
                this.EndInit();
            }
        }

        public partial class AlarmDataTable {
            public AlarmDataTable() {
                this.TableName = "Alarm";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }

        public partial class PointDataTable {
            public PointDataTable() {
                this.TableName = "Point";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The columns the file consumer reads by name (the generator names each column property after its column).
            public global::System.Data.DataColumn WS_IDColumn { get { return base.Columns["WS_ID"]; } }
            public global::System.Data.DataColumn FPR_WS_MMColumn { get { return base.Columns["FPR_WS_MM"]; } }
            public global::System.Data.DataColumn CPY_IDColumn { get { return base.Columns["CPY_ID"]; } }
        }
    }
}
