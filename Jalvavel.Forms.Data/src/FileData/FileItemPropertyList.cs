/*
 * Stores properties keyed by their Name, so lookups go by field name. Adding a second property
 * with an existing name makes KeyedCollection throw an ArgumentException, and a null item throws
 * ArgumentNullException.
 */
using System;

namespace Jalvavel.Forms.Data.FileData
{
    public class FileItemPropertyList : System.Collections.ObjectModel.KeyedCollection<string, FileItemProperty>
    {

        public FileItemPropertyList():base()
        {

        }

        protected override string GetKeyForItem(FileItemProperty item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            return item.Name;
        }
    }
}
