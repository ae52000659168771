using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// The job's note that the workshop assistant's feedback screen (085, its pieces of another naming) tells shared
    /// jobs apart by: read from the job's column of that name, empty when the job has none.
    /// </summary>
    public partial class CheckingProductionJob_Row
    {
        public string CHJ_CONOTE
        {
            get { return this["CHJ_CONOTE"].ToStringValue(); }
            set { this["CHJ_CONOTE"] = value; }
        }
    }
}
