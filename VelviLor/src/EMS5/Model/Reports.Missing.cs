namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// The report list that ReportApi.GetReports answers with. No caller reads a member of it, so it holds none.
    /// </summary>
    public class Reports
    {
    }
}
