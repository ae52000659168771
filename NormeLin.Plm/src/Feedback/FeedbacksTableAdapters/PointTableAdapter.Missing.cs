using System;

namespace NormeLin.Plm.Feedback.FeedbacksTableAdapters {
    
    /// <summary>
    /// The data adapter whose insert, update and delete commands the generated methods fill by
    /// position. Its setup (command texts and parameter collections) did not come with the commit:
    /// it throws NotSupportedException when reached.
    /// </summary>
    public partial class PointTableAdapter {
        
        protected internal global::System.Data.SqlClient.SqlDataAdapter Adapter {
            get { throw new NotSupportedException("PointTableAdapter.Adapter: its body did not come with the commit"); }
        }
    }
}
