namespace NormeLin.Plm
{
    /// <summary>
    /// Handler of the DataExport event that the nesting data check raises (written from its callers:
    /// UpdateMef raises it as DataExport(this, new DataExportEventArgs(...))).
    /// </summary>
    public delegate void DataExportEventHandler(object sender, DataExportEventArgs e);
}
