using System.Collections.Generic;
using System.IO;
using ValvoNia.Cad;
using Jalvavel.Fnc.Entity;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// An FNC file: its materials, profiles and parts. The FncConverter builds one from a Cam3D
    /// model, or reads one from a file and converts it back.
    /// </summary>
    public partial class CFnc : ICadFile
    {
        private readonly string _filePath;

        public List<MatEntity> Materials { get; } = new List<MatEntity>();

        public List<PrfEntity> Profiles { get; } = new List<PrfEntity>();

        public List<PartEntity> Parts { get; } = new List<PartEntity>();

        public CFnc()
        {
        }

        /// <summary>
        /// An FNC file to be read from the given path.
        /// </summary>
        public CFnc(string filePath)
        {
            _filePath = filePath;
        }

        public CadFileType FileType => CadFileType.FNC;

        public string FilePath => _filePath;

        public string FileName => Path.GetFileName(_filePath);

        public bool IsConverter() => true;

        public string[] GetExtensions() => CadFile.GetExtensionForType(FileType);

        public string GetFileTitle() => CadFile.GetTitleForType(FileType);

        public string GetFilter() => CadFile.GetFilterExtensionForType(FileType);

        public string GetFileDialogFilter() => CadFile.GetFileDialogFilterForType(FileType);
    }
}
