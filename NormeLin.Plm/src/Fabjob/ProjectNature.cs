namespace NormeLin.Plm.Fabjob
{
    /// <summary>
    /// Nature of a project (project_crossing) the Fabjob queries filter on; only the member they name, its value chosen.
    /// </summary>
    public enum ProjectNature
    {
        Platmat = 1
    }
}
