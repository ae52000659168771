/*
 * Event data that carries one file path, settable after construction, for a file-loading
 * notification.
 */
namespace Jalvavel.Viewer {

    internal class FilePathLoadingEventArgs : System.EventArgs {

        string filePath;

        internal string FilePath {
            get { return filePath; }
            set { filePath = value; }
        }

        internal FilePathLoadingEventArgs(string filePath) {
            this.filePath = filePath;
        }
    }
}
