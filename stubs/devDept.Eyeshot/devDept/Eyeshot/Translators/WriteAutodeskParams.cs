// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
namespace devDept.Eyeshot.Translators
{
    /// <summary>What WriteAutodesk writes: the content of a document.</summary>
    public class WriteAutodeskParams
    {
        public WriteAutodeskParams(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
