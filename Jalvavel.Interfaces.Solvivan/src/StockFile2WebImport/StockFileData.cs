using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;
using System;
using System.IO;

namespace Jalvavel.Interfaces.Solvivan.StockFile2WebImport
{
    /// <summary>
    /// Describes one file waiting to be sent, ranked by the folder it sits in, with derived paths
    /// for its archive, result and error files.
    /// </summary>
    class StockFileData
    {
        public enum DorrevikFileNameType
        {
            Archived = 1,
            Error = 2,
            Result = 3,
            JsonExt = 4,
            XmlExt = 5,
        }

        /// <summary>
        /// Full path of the file to import
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Priority value for file import (if file found with more than one function format)
        /// </summary>
        public int Priority { get; set; }
        /// <summary>
        /// Creation date
        /// </summary>
        public DateTime CreationTime { get; set; }
        /// <summary>
        /// Identifies if the file is ready for send to server
        /// </summary>
        public bool FileSent { get; set; }

        /// <summary>
        /// Content of the "order" file (recording status)
        /// </summary>
        public OrderMaterialEnquiry OrderData { get; set; }
        /// <summary>
        /// Content of the "delivery" file
        /// </summary>
        public DeliveryStockMaterial DeliveryData { get; set; }
        /// <summary>
        /// Content of the "input" file (writing stock)
        /// </summary>
        public InputStockMaterial InputData { get; set; }

        /// <summary>
        /// Simple constructor
        /// </summary>
        public StockFileData()
        {
            FileName = String.Empty;
            Priority = 0;
            // Defaults to construction time, so files whose creation time is never set sort by
            // when this object was built.
            CreationTime = DateTime.Now;
            OrderData = null;
            DeliveryData = null;
            InputData = null;
            FileSent = false;
        }

        #region file type management
        /// <summary>
        /// Automatic assigment of a priority value according on folder in which the file is found with respect to function prefix
        /// </summary>
        /// <param name="options">stock link options</param>
        public void AutoAssignPriority(StockF2WImportOptions options)
        {
            // Resets first, so a file in an unrecognised folder keeps rank 0 and sorts ahead of
            // all ranked files.
            Priority = 0;
            if (String.IsNullOrEmpty(FileName)) return;
            string[] parts = Path.GetDirectoryName(FileName).Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            if (parts == null || parts.Length <= 0) return;
            // Only the last folder name counts, and it is uppercased, so the prefixes in the
            // options must be uppercase to match.
            string dirName = parts[parts.Length - 1].ToUpper();
            if (dirName.CompareTo(options.PrxOrder) == 0)
                Priority = 1;
            else if (dirName.CompareTo(options.PrxDelivery) == 0)
                Priority = 2;
            else if (dirName.CompareTo(options.PrxInput) == 0)
                Priority = 3;
        }

        /// <summary>
        /// Generate a sorting key for this file with priority and creation time
        /// </summary>
        /// <returns>Sorting key</returns>
        public string GetSortKey()
        {
            // The rank is padded to four digits so that text order matches numeric order. For
            // example, rank 2 gives "0002-" followed by the 17 time digits. Files sort by rank
            // first, then oldest first.
            return String.Format("{0:0000}-{1}", Priority, CreationTime.ToString("yyyyMMddHHmmssfff"));
        }
        /// <summary>
        /// Identifies if one of web content is loaded from file
        /// </summary>
        /// <returns><em>True</em> if loaded</returns>
        public bool HasWebData()
        {
            if (OrderData != null)
                return true;
            if (DeliveryData != null)
                return true;
            if (InputData != null)
                return true;
            return false;
        }
        /// <summary>
        /// Generate the modified name with respect to given name type (folder and extension)
        /// </summary>
        /// <param name="nameType">File role</param>
        /// <returns>Full path and name</returns>
        public string GetModifiedFileName(DorrevikFileNameType nameType)
        {
            // With no file name there is no path to derive, so every name type yields an empty
            // string.
            if (String.IsNullOrEmpty(FileName)) return String.Empty;
            string dirName = Path.GetDirectoryName(FileName);
            string extFile = String.Empty;
            string fileName = Path.GetFileNameWithoutExtension(FileName);
            switch (nameType)
            {
                // Archived and result files go into a ".doneFiles" subfolder next to the source.
                // Archived and XmlExt share the ".xmldone" extension but differ by folder.
                case DorrevikFileNameType.Archived:
                    extFile = Path.Combine(dirName, ".doneFiles", fileName + ".xmldone");
                    break;
                case DorrevikFileNameType.Result:
                    extFile = Path.Combine(dirName, ".doneFiles", fileName + ".result");
                    break;
                // Error files stay beside the source file.
                case DorrevikFileNameType.Error:
                    extFile = Path.Combine(dirName, fileName + ".error");
                    break;
                case DorrevikFileNameType.JsonExt:
                    extFile = Path.Combine(dirName, fileName + ".jsondone");
                    break;
                case DorrevikFileNameType.XmlExt:
                    extFile = Path.Combine(dirName, fileName + ".xmldone");
                    break;
                default:
                    extFile = String.Empty;
                    break;
            }
            return extFile;
        }
        #endregion
    }
}
