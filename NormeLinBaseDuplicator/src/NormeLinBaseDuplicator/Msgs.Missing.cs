using System;

namespace NormeLinBaseDuplicator
{
    /// <summary>
    /// The duplicator's message texts and the names of its template files and folders. The class did not come with the
    /// commit and nothing in the tree gives its values: reading one throws.
    /// </summary>
    internal static class Msgs
    {
        internal static string ProjectNameProperty => throw new NotSupportedException("Msgs.ProjectNameProperty: its value did not come with the commit");
        internal static string FabJobNameProperty => throw new NotSupportedException("Msgs.FabJobNameProperty: its value did not come with the commit");
        internal static string CanNotGetTemplateFromServer => throw new NotSupportedException("Msgs.CanNotGetTemplateFromServer: its value did not come with the commit");
        internal static string CanNotIdentifyTemplateEmpty => throw new NotSupportedException("Msgs.CanNotIdentifyTemplateEmpty: its value did not come with the commit");
        internal static string UsingTemplateFrom => throw new NotSupportedException("Msgs.UsingTemplateFrom: its value did not come with the commit");
        internal static string DataBaseExist => throw new NotSupportedException("Msgs.DataBaseExist: its value did not come with the commit");
        internal static string ErrorMessage => throw new NotSupportedException("Msgs.ErrorMessage: its value did not come with the commit");
        internal static string ErrorBackup => throw new NotSupportedException("Msgs.ErrorBackup: its value did not come with the commit");
        internal static string ProccessSuccess => throw new NotSupportedException("Msgs.ProccessSuccess: its value did not come with the commit");
        internal static string ProccessError => throw new NotSupportedException("Msgs.ProccessError: its value did not come with the commit");
        internal static string EmptyFileBackup => throw new NotSupportedException("Msgs.EmptyFileBackup: its value did not come with the commit");
        internal static string EmptyFileName => throw new NotSupportedException("Msgs.EmptyFileName: its value did not come with the commit");
        internal static string EmptyFolderName => throw new NotSupportedException("Msgs.EmptyFolderName: its value did not come with the commit");
        internal static string TempFolderName => throw new NotSupportedException("Msgs.TempFolderName: its value did not come with the commit");
    }
}
