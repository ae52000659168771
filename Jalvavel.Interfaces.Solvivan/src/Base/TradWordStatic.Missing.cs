// Written (in no part): the texts that the project import (ProjectImport) reads by name, in the namespace its usings name.
// The texts go through the translation table under their own names (chosen: nothing shows their keys); the current-file line
// is a plain "{0} : {1}" (the title then the file, as its one caller formats it); the file filter is the PNI file's extension,
// which PniSerializer.Open reads.
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Solvivan.Base.Constantes
{
    internal static class TradWordStatic
    {
        public static string LinkDataCanNotBeNull => Traduction.TradWord(nameof(LinkDataCanNotBeNull));

        public static string ProjectsImport => Traduction.TradWord(nameof(ProjectsImport));

        public static string ProjectV3 => Traduction.TradWord(nameof(ProjectV3));

        public static string CurrentFile => "{0} : {1}";

        public static string ImportError => Traduction.TradWord(nameof(ImportError));

        public static string Import3D => Traduction.TradWord(nameof(Import3D));

        public static string FileFilterDxfProj => "*" + Jalvavel.Pni.Constants.PniFileExtension;
    }
}
