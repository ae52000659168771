namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// The pieces of this version's tube manager that no piece holds: its hidden-string lookup and the name table of the
    /// tube resource fields (names chosen after the callers').
    /// </summary>
    public partial class SolrozoCamTubeManager
    {
        /// <summary>The hidden strings of the batch and reference pieces: the id is handed on to the linked runtime.</summary>
        private static string Tx0(int id) => ResourceStrings.Get(id);

        /// <summary>The tube and resource-file fields the nesting and resource routines read and write, and their file names.</summary>
        private static class Constant
        {
            internal const string Edge_length = "_EDGE_LENGTH";
            internal const string Nesting_form_id = "_NESTING_FORM_ID";
            internal const string ATSParameterFileName = "_ATS_PARAMETER_FILE_NAME";
            internal const string ActcutResourceFile = "_RESOURCE_FILE";
            internal const string Resource_Group = "_RESOURCE_GROUP";
            internal const string File_name = "_FILE_NAME";
            internal const string ResourceFileData = "_RESOURCE_FILE_DATA";
            internal const string SaveFullDirectoryPath = "_SAVE_FULL_DIRECTORY_PATH";
            internal const string SaveMachineDriverPath = "_SAVE_MACHINE_DRIVER_PATH";
            internal const string Underbar = "_";
            internal const string DotAln = ".aln";
            internal const string CouldnotFindDirectoryPath = "Could not find the directory path: ";
            internal const string CouldNotOpenDXFFile = "Could not open the file: ";
        }
    }
}
