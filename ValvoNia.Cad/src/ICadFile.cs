/*
 * Contract for a CAD file object. It covers the file name, path, content and load state, reading
 * and writing, extension and dialog-filter helpers, conversion to and from Cam3D, and building an
 * instance from a string. Both conversions take an optional untyped options object that defaults
 * to null.
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad {
    public interface ICadFile : ICadObject, ICloneable {
        string FileName { get; }
        string FilePath { get; }
        string FileContent { get; }
        bool IsValid { get; }
        bool IsLoaded { get; }

        bool IsConverter();
        bool Read();
        void Write();
        void WriteTo(string fileName);

        string[] GetExtensions();
        string GetFileTitle();
        string GetFilter();
        string GetFileDialogFilter();

        Cam3D.Cam3D ConvertToCam3D(object options = null);
        ICadFile ConvertCam3D(ICam3DItem cam3D, object options = null);

        ICadFile GetFromString(string content);
    }
}
