using System.Data;
using System.IO;

namespace ValvoNia.Base.Support
{
    /// <summary>
    /// The support file of a base folder (Jalvavel.Support.xml, the name NormeLin's PlmServer
    /// gives it), read as the XML of a SupportDataset. Written here with the members that the
    /// callers use; the commit holds neither the original class nor the file's format, and the
    /// validity check of its rows (CheckRows, which the Jalvavel forms call) is not written: a
    /// loaded file only tells what it holds.
    /// </summary>
    public partial class SupportFile
    {
        public const string SupportFileName = "Jalvavel.Support.xml";

        /// <summary>
        /// The file beside the support file that names the licence server of the base.
        /// </summary>
        public const string ServerKeyFileName = "RMSIL.cfg";

        private readonly SupportDataset data = new SupportDataset();

        public SupportFile(bool debugMode)
        {
            DebugMode = debugMode;
        }

        public bool DebugMode { get; }

        /// <summary>
        /// The folder that holds the support file.
        /// </summary>
        public string PathToFile { get; set; }

        public string FullPath => Path.Combine(PathToFile ?? string.Empty, SupportFileName);

        public string CustomerName { get; private set; } = string.Empty;

        public SupportDataset.ProductTable ProdTable => data.Product;

        /// <summary>
        /// Reads the file; false (and nothing held) when it is missing.
        /// </summary>
        public bool LoadFile()
        {
            data.Clear();
            CustomerName = string.Empty;
            if (!File.Exists(FullPath))
                return false;

            data.ReadXml(FullPath, XmlReadMode.IgnoreSchema);
            if (data.Customer.Rows.Count > 0)
                CustomerName = data.Customer.Rows[0]["Name"] as string ?? string.Empty;
            return true;
        }

        /// <summary>
        /// The licence server named by the base folder's server key file (its text, trimmed). A
        /// missing file gives an empty key when emptyWhenMissing, else FileNotFoundException.
        /// </summary>
        public static string ReadServerKeyFromPlmConfig(string baseFolder, bool emptyWhenMissing)
        {
            string path = Path.Combine(baseFolder, ServerKeyFileName);
            if (!File.Exists(path) && emptyWhenMissing)
                return string.Empty;

            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd().Trim();
        }
    }
}
