// The tracking's length, width and remnant plate-offcut id columns of the processing monitor rows, written from their caller (085's LabelsManager reads them by name from the remnant-label stock query's rows); each reads the column of its name, as the columns of Processing_Monitor_Man_Row.Columns.cs do.
namespace NormeLin.Plm.Feedback.Processing_Monitor_Man
{
    public partial class Processing_Monitor_Man_Row
    {
        public object PMM_LENGTH
        {
            get { return this["PMM_LENGTH"]; }
            set { this["PMM_LENGTH"] = value; }
        }

        public object PMM_WIDTH
        {
            get { return this["PMM_WIDTH"]; }
            set { this["PMM_WIDTH"] = value; }
        }

        public object PMM_PLO_ID_CHU
        {
            get { return this["PMM_PLO_ID_CHU"]; }
            set { this["PMM_PLO_ID_CHU"] = value; }
        }
    }
}
