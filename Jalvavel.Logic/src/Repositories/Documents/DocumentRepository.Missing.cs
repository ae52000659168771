namespace Jalvavel.Logic.Repositories.Documents
{
    /// <summary>
    /// The document repository that GarteVia.API's Startup leaves out of its repository scan (Except&lt;DocumentRepository&gt;).
    /// Its body (the IDocumentRepository implementation DocumentService works on) did not come with the commit; no caller
    /// names a member of it.
    /// </summary>
    public class DocumentRepository
    {
    }
}
