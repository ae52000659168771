// Stand-in for PathFinder.Document of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace PathFinder
{
    // The sequencing document over one nesting file: it keeps the file it opened and whether it was sequenced and
    // saved; it computes no path.
    public class Document
    {
        public string FilePath { get; private set; }

        public bool Sequenced { get; private set; }

        public bool Saved { get; private set; }

        public Application Application { get; } = new Application();

        public void FileOpen(string filePath)
        {
            FilePath = filePath;
            Sequenced = false;
            Saved = false;
        }

        public void SequenceAllFormat()
        {
            Sequenced = true;
        }

        public void FileSave()
        {
            Saved = true;
        }
    }
}
