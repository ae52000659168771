/*
 * Event data holding one name that may be a disk path or a manifest resource name, with helpers
 * that test the disk, open the resource and derive the document type from the extension.
 */
using System;
using System.IO;
using System.Reflection;

namespace Jalvavel.Forms.Plm.Documentation
{
    public class NodeClickEventArgs : EventArgs
    {
        public string ResourceFileName => _resourceFileName;
        private string _resourceFileName;

        public NodeClickEventArgs(string resourceFileName)
        {
            _resourceFileName = resourceFileName;
        }

        public bool IsFileStream()
        {
            // Any exception from FileInfo, such as for a null or malformed path, counts as "not a
            // file".
            try
            {
                var file = new FileInfo(_resourceFileName);
                return file.Exists;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Stream GetStream()
        {
            try
            {
                // Resources are looked up in the assembly that contains this class.
                var assembly = Assembly.GetExecutingAssembly();
                return assembly.GetManifestResourceStream(_resourceFileName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DocumentationFileType GetFileType()
        {
            if(string.IsNullOrWhiteSpace(_resourceFileName))
                return DocumentationFileType.Null;
            try
            {
                // The text after the last dot is parsed case-insensitively. For example,
                // "Docs.Guide.XPS" gives "xps", which gives Xps. An unknown extension makes Parse
                // throw, which yields Null.
                var splitList = _resourceFileName.Split('.');
                var extension = splitList[splitList.Length - 1].ToLower();
                return (DocumentationFileType)Enum.Parse(typeof(DocumentationFileType), extension, true);
            }
            catch (Exception)
            {
                return DocumentationFileType.Null;
            }
        }
    }
}
