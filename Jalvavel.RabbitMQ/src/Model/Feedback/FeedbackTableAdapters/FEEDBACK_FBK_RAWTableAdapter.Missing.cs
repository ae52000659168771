namespace Jalvavel.RabbitMQ.Model.Feedback.FeedbackTableAdapters {
    public partial class FEEDBACK_FBK_RAWTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// The data adapter with its insert, update and delete commands (their SQL and parameters) did not come with
        /// the commit; its type, SqlDataAdapter, is chosen.
        /// </summary>
        protected internal global::System.Data.SqlClient.SqlDataAdapter Adapter {
            get {
                throw new global::System.NotSupportedException("FEEDBACK_FBK_RAWTableAdapter.Adapter: its body did not come with the commit");
            }
        }
    }
}
