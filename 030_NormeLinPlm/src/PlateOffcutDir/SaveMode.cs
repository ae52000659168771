namespace NormeLin.Plm.PlateOffcutDir
{
    public enum SaveMode
    {
        File,
        Report
    }
}
