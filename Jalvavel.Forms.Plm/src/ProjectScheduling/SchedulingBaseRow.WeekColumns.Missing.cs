namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    /// <summary>
    /// The week-column names that IsReadOnlyProperty compares the grid's property names with.
    /// No part declares them; each holds its own name (chosen), so a grid column is editable
    /// only when it is given that name.
    /// </summary>
    public partial class SchedulingBaseRow
    {
        public const string WEEK1_USED_TIME_CMT_COLUMN = "WEEK1_USED_TIME_CMT_COLUMN";
        public const string WEEK1_POSSIBLE_TIME_CMT_COLUMN = "WEEK1_POSSIBLE_TIME_CMT_COLUMN";
        public const string WEEK1_REALISED_TIME_CMT_COLUMN = "WEEK1_REALISED_TIME_CMT_COLUMN";
        public const string WEEK1_AVAILABLE_TIME_CMT_COLUMN = "WEEK1_AVAILABLE_TIME_CMT_COLUMN";
        public const string WEEK1_SUBCONTRACTOR = "WEEK1_SUBCONTRACTOR";
        public const string WEEK1_USED_TIME_W_COLUMN = "WEEK1_USED_TIME_W_COLUMN";
        public const string WEEK1_POSSIBLE_TIME_W_COLUMN = "WEEK1_POSSIBLE_TIME_W_COLUMN";
        public const string WEEK1_REALISED_TIME_W_COLUMN = "WEEK1_REALISED_TIME_W_COLUMN";
        public const string WEEK1_AVAILABLE_TIME_W_COLUMN = "WEEK1_AVAILABLE_TIME_W_COLUMN";
        public const string WEEK2_USED_TIME_CMT_COLUMN = "WEEK2_USED_TIME_CMT_COLUMN";
        public const string WEEK2_POSSIBLE_TIME_CMT_COLUMN = "WEEK2_POSSIBLE_TIME_CMT_COLUMN";
        public const string WEEK2_REALISED_TIME_CMT_COLUMN = "WEEK2_REALISED_TIME_CMT_COLUMN";
        public const string WEEK2_AVAILABLE_TIME_CMT_COLUMN = "WEEK2_AVAILABLE_TIME_CMT_COLUMN";
        public const string WEEK2_SUBCONTRACTOR = "WEEK2_SUBCONTRACTOR";
        public const string WEEK2_USED_TIME_W_COLUMN = "WEEK2_USED_TIME_W_COLUMN";
        public const string WEEK2_POSSIBLE_TIME_W_COLUMN = "WEEK2_POSSIBLE_TIME_W_COLUMN";
        public const string WEEK2_REALISED_TIME_W_COLUMN = "WEEK2_REALISED_TIME_W_COLUMN";
        public const string WEEK2_AVAILABLE_TIME_W_COLUMN = "WEEK2_AVAILABLE_TIME_W_COLUMN";
        public const string WEEK3_USED_TIME_CMT_COLUMN = "WEEK3_USED_TIME_CMT_COLUMN";
        public const string WEEK3_POSSIBLE_TIME_CMT_COLUMN = "WEEK3_POSSIBLE_TIME_CMT_COLUMN";
        public const string WEEK3_REALISED_TIME_CMT_COLUMN = "WEEK3_REALISED_TIME_CMT_COLUMN";
        public const string WEEK3_AVAILABLE_TIME_CMT_COLUMN = "WEEK3_AVAILABLE_TIME_CMT_COLUMN";
        public const string WEEK3_SUBCONTRACTOR = "WEEK3_SUBCONTRACTOR";
        public const string WEEK3_USED_TIME_W_COLUMN = "WEEK3_USED_TIME_W_COLUMN";
        public const string WEEK3_POSSIBLE_TIME_W_COLUMN = "WEEK3_POSSIBLE_TIME_W_COLUMN";
        public const string WEEK3_REALISED_TIME_W_COLUMN = "WEEK3_REALISED_TIME_W_COLUMN";
        public const string WEEK3_AVAILABLE_TIME_W_COLUMN = "WEEK3_AVAILABLE_TIME_W_COLUMN";
        public const string WEEK4_USED_TIME_CMT_COLUMN = "WEEK4_USED_TIME_CMT_COLUMN";
        public const string WEEK4_POSSIBLE_TIME_CMT_COLUMN = "WEEK4_POSSIBLE_TIME_CMT_COLUMN";
        public const string WEEK4_REALISED_TIME_CMT_COLUMN = "WEEK4_REALISED_TIME_CMT_COLUMN";
        public const string WEEK4_AVAILABLE_TIME_CMT_COLUMN = "WEEK4_AVAILABLE_TIME_CMT_COLUMN";
        public const string WEEK4_SUBCONTRACTOR = "WEEK4_SUBCONTRACTOR";
        public const string WEEK4_USED_TIME_W_COLUMN = "WEEK4_USED_TIME_W_COLUMN";
        public const string WEEK4_POSSIBLE_TIME_W_COLUMN = "WEEK4_POSSIBLE_TIME_W_COLUMN";
        public const string WEEK4_REALISED_TIME_W_COLUMN = "WEEK4_REALISED_TIME_W_COLUMN";
        public const string WEEK4_AVAILABLE_TIME_W_COLUMN = "WEEK4_AVAILABLE_TIME_W_COLUMN";
    }
}
