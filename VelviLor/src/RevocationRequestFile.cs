/*
 * Stores a revocation request, a customer name plus a list of CommonLicense entries, as XML in
 * ServiceHub/revocationrequest.xml under the user's application-data folder by default. Load reads
 * and deserializes that file, or returns an empty instance when the file does not exist. Save and
 * SaveTo serialize the current instance and overwrite the target file. All three share one lazily
 * created XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace VelviLor
{
    [XmlRootAttribute("RevocationRequest")]
    public class RevocationRequestFile
    {
        /// <summary>
        /// Built on first use by Ser and then reused, since constructing an XmlSerializer for a
        /// type is costly.
        /// </summary>
        private static XmlSerializer _ser;
        private static string PathCache
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ServiceHub", "revocationrequest.xml");
            }
        }
        private static XmlSerializer Ser
        {
            get
            {
                if (_ser == null)
                    _ser = new XmlSerializer(typeof(RevocationRequestFile));
                return _ser;
            }
        }

        public static RevocationRequestFile Load(string path = null)
        {
            RevocationRequestFile revocationRequest;
            FileStream fileStream = null;
            StreamReader tr = null;
            string xmlStr;

            // A null path selects the default file; any other path, even an empty one, is checked
            // as given.
            if (path == null)
                path = PathCache.ToString();

            try
            {
                // A missing file is not an error: the caller gets a fresh instance with no
                // customer and an empty Entries list.
                if (File.Exists(path))
                {
                    fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    tr = new StreamReader(fileStream);
                    xmlStr = tr.ReadToEnd();
                    fileStream.Close();
                    tr.Close();
                    // Errors from malformed XML reach the caller; the finally block still disposes
                    // both streams.
                    revocationRequest = Deserialize(xmlStr);
                }
                else
                    revocationRequest = new RevocationRequestFile();
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Dispose();

                if (tr != null)
                    tr.Dispose();
            }

            return revocationRequest;
        }

        internal static RevocationRequestFile Deserialize(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (RevocationRequestFile)Ser.Deserialize(System.Xml.XmlReader.Create(reader));
            }
        }

        internal void Save()
        {
            SaveTo(PathCache);
        }

        internal void SaveTo(string path)
        {
            StreamWriter tw = null;

            // Any path other than the default is treated as a directory and gets the default file
            // name appended, so SaveTo(@"C:\out") writes C:\out\revocationrequest.xml.
            if (path != PathCache)
                path = Path.Combine(Path.GetFullPath(path), Path.GetFileName(PathCache));

            try
            {
                string s = Serialize();
                FileInfo fi = new FileInfo(path);
                // CreateText creates or truncates the file, so an existing request there is
                // replaced; the directory must already exist.
                tw = fi.CreateText();
                tw.WriteLine(s);
                tw.Close();
            }
            finally
            {
                if (tw != null)
                    tw.Dispose();

            }
        }

        internal virtual string Serialize()
        {
            string str;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Ser.Serialize(memoryStream, this);
                // Rewinds after writing so the reader starts at the first byte instead of at the
                // end of the stream.
                memoryStream.Seek(0, SeekOrigin.Begin);
                str = new StreamReader(memoryStream).ReadToEnd();
            }
            return str;
        }


        #region Property
        [XmlElement("Customer")]
        public string Customer { get; set; }

        /// <summary>
        /// Get the license entries
        /// </summary>
        [XmlElement("License")]
        public List<CommonLicense> Entries
        {
            // Has no setter: during deserialization XmlSerializer adds each License element as a
            // CommonLicense to this existing list, which is why the field is initialized inline.
            get { return _entries; }
        }
        private List<CommonLicense> _entries = new List<CommonLicense>();
        #endregion
    }

}
