namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
    /// <summary>
    /// The columns of the orders' work centers and toolings query (GarvevanBarData_Factory.GetOdpWsAndToolings) that the
    /// job export reads. The query's text is hidden, so its column names are not known here.
    /// </summary>
    public partial class Export
    {
        private const string _COL_C_NAME = "C_NAME"; // chosen
        private const string _COL_WS_NAME = "WS_NAME"; // chosen
        private const string _COL_TOOLING_NAME = "TOOLING_NAME"; // chosen
    }
}
