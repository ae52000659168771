/*
 * Represents a display item that shows the documents found in one folder. Path holds the folder.
 * GetItems lists that folder's .txt, .pdf and .csv files and wraps each one in a
 * DocumentDisplayItem that copies this item's Time and Comment. If the listing throws, the result
 * instead holds a single error item built from the exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NormeLin.Plm.WorkshopDisplay;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using System.Xml.Serialization;

namespace NormeLin.Plm.WorkshopDisplay.Options
{
    [Serializable]
    public class WorkshopDocument : WorkshopObject
    {
        string path;

        #region PROPERTIES
        public string Path
        {
            // Never returns null; an unset path reads as an empty string.
            get { return path == null ? string.Empty : path; }
            set
            {
                if (path != value)
                {
                    // Blank or whitespace values are ignored without an event, so once set, Path
                    // cannot be cleared through this setter.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        path = value;
                        OnPropertyChanged("Path");
                    }
                }
            }
        }
        #endregion

        #region OVERRIDEN METHODS
        public override bool Equals(object obj)
        {
            WorkshopDocument compareObj = obj as WorkshopDocument;
            if (compareObj == null)
                return false;
            // Any two WorkshopDocument instances compare equal, whatever their Path.
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region METHODS
        public List<DocumentDisplayItem> GetItems()
        {
            return GetItems(this);
        }

        static List<DocumentDisplayItem> GetItems(WorkshopDocument item)
        {
            List<DocumentDisplayItem> result = new List<DocumentDisplayItem>();

            try
            {
                // With an empty Path, Directory.GetFiles throws, so the caller receives one error
                // item instead of an empty list.
                foreach (var file in getFilenames(item.Path))
                {
                    result.Add(new DocumentDisplayItem(file) { Time = item.Time, Comment = item.Comment });
                }
            }
            catch (Exception e)
            {
                var errorItem = new DocumentDisplayItem(e);

                errorItem.Comment = e.Message;
                result.Add(errorItem);
                errorItem.Time = item.Time;

            }

            return result;
        }

        static IEnumerable<string> getFilenames(string path)
        {
            string supportedExtensions = ".txt;.pdf;.csv;";
            string[] extensions = supportedExtensions.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the folder's top level is searched; the extension is lowercased first, so
            // "Report.PDF" matches ".pdf".
            return System.IO.Directory.GetFiles(path, "*.*").Where(s => extensions.Contains(System.IO.Path.GetExtension(s).ToLower()));
        }

        #endregion

    }



}
