namespace QuavoRio.Api.Utilities
{
    /// <summary>
    /// Written piece (no part holds this class): the hidden-string lookup by id that the Cam3D
    /// export reads its log headings and report property names through. It decodes nothing and
    /// hands the id on to the linked hidden-string runtime (ResourceStrings).
    /// </summary>
    internal static class Messages
    {
        internal static string GetString(int id) => ResourceStrings.Get(id);
    }
}
