namespace Jalvavel.Interfaces.Job.Standard.Export
{
    // The link identifier the export's LinkObjectInfo names; no part holds it (value chosen, distinct from the job import's 0).
    public static class LinkObjectCode
    {
        public const int Export = 1;
    }
}
