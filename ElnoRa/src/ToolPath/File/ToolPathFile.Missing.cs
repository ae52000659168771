// An NC program file as the tool-path screen (053's FormToolPathManager) opens it; in no part, written from that caller:
// its name, path, import type and options are held; its reading (the moves, the unit) and the type and name of a file
// kind are the NC reader's, which did not come, so they throw.
using System;

namespace ElnoRa.ToolPath.File
{
    public class ToolPathFile
    {
        public ToolPathFile(string name, string path, ToolPathTypeImport import, ToolPathOptions options)
        {
            Name = name;
            Path = path;
            Import = import;
            Options = options;
            throw new NotImplementedException("ToolPathFile: no piece shows how the NC file is read");
        }

        public string Name { get; }

        public string Path { get; }

        public ToolPathTypeImport Import { get; }

        public ToolPathOptions Options { get; }

        /// <summary>The file's unit (1.0 for millimetres, as the screen shows it), which the reader sets.</summary>
        public double Unit { get; private set; }

        public static ToolPathTypeImport GetTypeForFile(string path)
        {
            throw new NotImplementedException("ToolPathFile.GetTypeForFile: no piece shows how a file's type is told");
        }

        public static bool RelativCenterEnabled(ToolPathTypeImport type)
        {
            throw new NotImplementedException("ToolPathFile.RelativCenterEnabled: no piece shows which types allow a relative centre");
        }

        public static string GetNameForType(ToolPathTypeImport type)
        {
            throw new NotImplementedException("ToolPathFile.GetNameForType: no piece shows the name of a type");
        }
    }
}
