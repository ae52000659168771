namespace Jalvavel.Interfaces.Sysaro.Feedback.File
{
    // Written from its one caller (the feedback import's nest key "project_order"); no piece holds it.
    public partial class TecnomaRaw
    {
        /// <summary>
        /// The order number: column 5, the one column between the project (4) and the part (6) that the constructor
        /// leaves unread (chosen).
        /// </summary>
        public string OrderNumber => data[5];
    }
}
