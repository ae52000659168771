namespace NormeLin.Plm.Feedback {
    
    /// <summary>
    /// The row classes, row event arguments and event handler types of the typed data set that its
    /// tables name and that none of its pieces holds, written as the data set generator writes them.
    /// </summary>
    public partial class Feedbacks {
        public delegate void RTMRowChangeEventHandler(object sender, RTMRowChangeEvent e);

        public delegate void AlarmRowChangeEventHandler(object sender, AlarmRowChangeEvent e);

        public delegate void FeedbackRowChangeEventHandler(object sender, FeedbackRowChangeEvent e);

        public delegate void PointRowChangeEventHandler(object sender, PointRowChangeEvent e);

        /// <summary>A row of the RTM table (its columns are read through the table).</summary>
        public partial class RTMRow : global::System.Data.DataRow {
            internal RTMRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        /// <summary>A row of the Alarm table (its columns are read through the table).</summary>
        public partial class AlarmRow : global::System.Data.DataRow {
            internal AlarmRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        /// <summary>A row of the Point table (its columns are read through the table).</summary>
        public partial class PointRow : global::System.Data.DataRow {
            internal PointRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        /// <summary>The constructor and table field of the Feedback row, whose properties read their columns through the table.</summary>
        public partial class FeedbackRow {
            private FeedbackDataTable tableFeedback;

            internal FeedbackRow(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableFeedback = ((FeedbackDataTable)(this.Table));
            }
        }

        /// <summary>Row event argument of the RTM table.</summary>
        public class RTMRowChangeEvent : global::System.EventArgs {
            private readonly RTMRow eventRow;
            private readonly global::System.Data.DataRowAction eventAction;

            public RTMRowChangeEvent(RTMRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public RTMRow Row {
                get { return this.eventRow; }
            }

            public global::System.Data.DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        /// <summary>Row event argument of the Alarm table.</summary>
        public class AlarmRowChangeEvent : global::System.EventArgs {
            private readonly AlarmRow eventRow;
            private readonly global::System.Data.DataRowAction eventAction;

            public AlarmRowChangeEvent(AlarmRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public AlarmRow Row {
                get { return this.eventRow; }
            }

            public global::System.Data.DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        /// <summary>Row event argument of the Feedback table.</summary>
        public class FeedbackRowChangeEvent : global::System.EventArgs {
            private readonly FeedbackRow eventRow;
            private readonly global::System.Data.DataRowAction eventAction;

            public FeedbackRowChangeEvent(FeedbackRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public FeedbackRow Row {
                get { return this.eventRow; }
            }

            public global::System.Data.DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        /// <summary>Row event argument of the Point table.</summary>
        public class PointRowChangeEvent : global::System.EventArgs {
            private readonly PointRow eventRow;
            private readonly global::System.Data.DataRowAction eventAction;

            public PointRowChangeEvent(PointRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public PointRow Row {
                get { return this.eventRow; }
            }

            public global::System.Data.DataRowAction Action {
                get { return this.eventAction; }
            }
        }
    }
}
