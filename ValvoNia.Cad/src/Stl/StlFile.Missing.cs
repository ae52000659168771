using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Stl
{
    /// <summary>
    /// The STL file that NormeLin.Plm's Cam3DNestBarRowManager loads a bar's stored image into and ElnoRa.Graphics'
    /// bar-nesting CAD work unit reads; nothing in the tree shows its body, so building one throws NotSupportedException
    /// (the loader's catch leaves no CAD file).
    /// </summary>
    public class StlFile : ICadGraphicsFile
    {
        public StlFile(string name, string content)
        {
            throw Missing("StlFile");
        }

        private static NotSupportedException Missing(string member) => new NotSupportedException("StlFile." + member + ": its body did not come with the commit");

        public bool GraphicsResult => throw Missing(nameof(GraphicsResult));
        public int GraphicsUnit => throw Missing(nameof(GraphicsUnit));
        public List<object> GraphicsEntities => throw Missing(nameof(GraphicsEntities));
        public List<object> GraphicsMaterials => throw Missing(nameof(GraphicsMaterials));
        public List<object> GraphicsLayers => throw Missing(nameof(GraphicsLayers));
        public List<object> GraphicsBlocks => throw Missing(nameof(GraphicsBlocks));
        public List<object> GraphicsLineTypes => throw Missing(nameof(GraphicsLineTypes));
        public List<object> GraphicsTextStyles => throw Missing(nameof(GraphicsTextStyles));
        public object GetCadGraphics(int id = -1) => throw Missing(nameof(GetCadGraphics));
        public string FileName => throw Missing(nameof(FileName));
        public string FilePath => throw Missing(nameof(FilePath));
        public string FileContent => throw Missing(nameof(FileContent));
        public bool IsValid => throw Missing(nameof(IsValid));
        public bool IsLoaded => throw Missing(nameof(IsLoaded));
        public bool IsConverter() => throw Missing(nameof(IsConverter));
        public bool Read() => throw Missing(nameof(Read));
        public void Write() => throw Missing(nameof(Write));
        public void WriteTo(string fileName) => throw Missing(nameof(WriteTo));
        public string[] GetExtensions() => throw Missing(nameof(GetExtensions));
        public string GetFileTitle() => throw Missing(nameof(GetFileTitle));
        public string GetFilter() => throw Missing(nameof(GetFilter));
        public string GetFileDialogFilter() => throw Missing(nameof(GetFileDialogFilter));
        public ValvoNia.Cad.Cam3D.Cam3D ConvertToCam3D(object options = null) => throw Missing(nameof(ConvertToCam3D));
        public ICadFile ConvertCam3D(ICam3DItem cam3D, object options = null) => throw Missing(nameof(ConvertCam3D));
        public ICadFile GetFromString(string content) => throw Missing(nameof(GetFromString));
        public CadFileType FileType => throw Missing(nameof(FileType));
        public object Clone() => throw Missing(nameof(Clone));
    }
}
