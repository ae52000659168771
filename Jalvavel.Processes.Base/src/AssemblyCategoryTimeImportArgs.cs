/*
 * Holds the input file path for the time import, plus the separator used only for .csv files,
 * which defaults to a semicolon.
 */
namespace Jalvavel.Processes.Base
{
    public class AssemblyCategoryTimeImportArgs
    {
        string xlsFilePath;
        public string XlsFilePath{get{return xlsFilePath;} set{xlsFilePath = value;}}

        // Separator used when the file is a csv
        string csvSeparator;
        public string CSVSeparator {get{return csvSeparator;}set{csvSeparator = value;}}
        public AssemblyCategoryTimeImportArgs()
        {
            // Must stay a single character, because OnRun passes it to char.Parse.
            CSVSeparator = ";"; 
        }
    }
}
