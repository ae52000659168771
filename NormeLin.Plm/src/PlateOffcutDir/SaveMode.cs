namespace NormeLin.Plm.PlateOffcutDir
{
    public enum SaveMode
    {
        File,
        Report,
        // Other-version members that NormeLin.Plm (PlateOffcut_Table) names; own value (chosen).
        OnlyDeletedRows = 2
    }
}
