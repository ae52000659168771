namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// The executed report that ReportApi.GetReportById answers with. No caller reads a member of it, so it holds none.
    /// </summary>
    public class ReportExecuted
    {
    }
}
