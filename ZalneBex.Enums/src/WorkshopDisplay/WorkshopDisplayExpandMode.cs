using System;

namespace ZalneBex.Enums.WorkshopDisplay
{
    /// <summary>
    /// All equals Company | FolderFiles, 1 | 2 = 3.
    /// </summary>
    [Flags]
    public enum WorkshopDisplayExpandMode
    {
        None = 0,

        Company = 1,

        FolderFiles = 2,

        All = 3,

        // Member of another version (WorkshopDisplay_Factory expands workstation, post and path columns with it); value chosen as the next free flag.
        Workshop = 4,
        // Other-version flags that Jalvavel.Logic's WorkshopDisplay mapper and service name (the document list of an item, the display's options); own values (chosen).
        DocumentList = 8,
        Options = 16
    }
}
