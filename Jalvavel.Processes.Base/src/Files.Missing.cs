using System;

namespace Jalvavel.Processes.Base
{
    /// <summary>
    /// The column names of the backup's fab job, project and nesting tables and the names of its files and archive
    /// folders, as BackupToSteelProcess reads them. The class did not come with the commit and nothing in the tree gives
    /// the values: reading one throws.
    /// </summary>
    internal static class Files
    {
        internal static class FabJob
        {
            internal static string fbj_id => throw new NotSupportedException("Files.FabJob.fbj_id: its value did not come with the commit");
            internal static string fbj_folder1 => throw new NotSupportedException("Files.FabJob.fbj_folder1: its value did not come with the commit");
        }

        internal static class Project
        {
            internal static string prj_folder2 => throw new NotSupportedException("Files.Project.prj_folder2: its value did not come with the commit");
        }

        internal static class Nesting
        {
            internal static string ass_id => throw new NotSupportedException("Files.Nesting.ass_id: its value did not come with the commit");
            internal static string nest_id => throw new NotSupportedException("Files.Nesting.nest_id: its value did not come with the commit");
            internal static string nst_name => throw new NotSupportedException("Files.Nesting.nst_name: its value did not come with the commit");
            internal static string prj_id => throw new NotSupportedException("Files.Nesting.prj_id: its value did not come with the commit");
            internal static string sbd_file => throw new NotSupportedException("Files.Nesting.sbd_file: its value did not come with the commit");
            internal static string sbd_name => throw new NotSupportedException("Files.Nesting.sbd_name: its value did not come with the commit");
        }

        internal static class RootParameters
        {
            internal static string BakFile => throw new NotSupportedException("Files.RootParameters.BakFile: its value did not come with the commit");
            internal static string XmlDirectory => throw new NotSupportedException("Files.RootParameters.XmlDirectory: its value did not come with the commit");

            internal static class BradavanObjects
            {
                internal static class Met
                {
                    internal static string id => throw new NotSupportedException("Files.RootParameters.BradavanObjects.Met.id: its value did not come with the commit");
                }

                internal static class Document
                {
                    internal static string id => throw new NotSupportedException("Files.RootParameters.BradavanObjects.Document.id: its value did not come with the commit");
                }
            }
        }
    }
}
