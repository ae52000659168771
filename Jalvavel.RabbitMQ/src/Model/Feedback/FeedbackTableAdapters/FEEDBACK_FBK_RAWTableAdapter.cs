namespace Jalvavel.RabbitMQ.Model.Feedback.FeedbackTableAdapters {
    public partial class FEEDBACK_FBK_RAWTableAdapter : global::System.ComponentModel.Component {
    }
}
