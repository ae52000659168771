/*
 * Validates a loaded Cam3D file and derives a fingerprint string from its header data. CheckFile
 * rejects a future timestamp or empty header strings, then compares the file version with the
 * supported one through CheckVersionFile, and finally requires a non-empty first Cam3D string.
 * Check and CheckVersion run these static checks on the current instance.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ValvoNia.Cad.Cam3D.File;

public sealed partial class Cam3DFile : ICam3DFile
{
    public static bool CheckFile(Cam3DFile file)
    {
        // Any exception, such as a Version string that System.Version cannot parse, makes the file
        // invalid instead of propagating.
        try
        {
            if (file == null) return false;
            if(
                file.Timestamp > DateTime.Now ||
                string.IsNullOrEmpty(file.Version) ||
                string.IsNullOrEmpty(file.Program) ||
                string.IsNullOrEmpty(file.ProgramVersion) ||
                string.IsNullOrEmpty(file.Library) ||
                string.IsNullOrEmpty(file.LibraryVersion)) return false;
            // Only an error or a major-version difference rejects the file, so a minor difference,
            // e.g. file "1.1" against "1.2", still passes.
            switch (CheckVersionFile(file))
            {
                case Cam3DFileVersionStatus.Error:
                case Cam3DFileVersionStatus.MajorGreater:
                case Cam3DFileVersionStatus.MajorLower:
                    return false;
                default:
                    // Only the first entry of Cam3DString is required to hold text; later entries
                    // are not inspected.
                    if (
                        file.Cam3DString == null ||
                        file.Cam3DString.Count == 0 ||
                        file.Cam3DString[0] == null ||
                        file.Cam3DString[0].Length == 0) return false;
                    return true;
            }
        }
        catch 
        {
            return false;
        }
    }

    public bool Check()
    {
        return CheckFile(this);
    }

    public static Cam3DFileVersionStatus CheckVersionFile(Cam3DFile file)
    {
        // The file's Major and Minor are compared against this value, while Build and Revision
        // play no part.
        const string compVer = @"1.2";
        if (!string.IsNullOrEmpty(file.Version) && !string.IsNullOrEmpty(compVer))
        {
            // A malformed string throws here; CheckFile catches it, but direct callers of this
            // method do not.
            var f = new System.Version(file.Version);
            var c = new System.Version(compVer);
            if (f.Major == c.Major)
            {
                if (f.Minor == c.Minor)
                    return Cam3DFileVersionStatus.Match;
                if (f.Minor < c.Minor)
                    return Cam3DFileVersionStatus.MinorLower;
                return Cam3DFileVersionStatus.MinorGreater;
            }
            if (f.Major < c.Major)
                return Cam3DFileVersionStatus.MajorLower;
            return Cam3DFileVersionStatus.MajorGreater;
        }
        return Cam3DFileVersionStatus.Error;
    }

    public Cam3DFileVersionStatus CheckVersion()
    {
        return CheckVersionFile(this);
    }

    #region events
    private void OnCAM3DFileSave(Cam3DFileSaveEventArgs a)
    {
        this.SaveProgress?.Invoke(this, a);
    }

    private void OnCAM3DFileLoad(Cam3DFileLoadEventArgs a)
    {
        this.LoadProgress?.Invoke(this, a);
    }

    #endregion


    public string GetHashCode()
    {
        var s = string.Empty;
        // Fields are joined with no separators, so only the combined text affects the hash.
        s += Enum.GetName(typeof(Cam3DType), type);
        s += timestamp.ToBinary().ToString();
        s += version;
        s += program;
        s += programVersion;
        s += library;
        s += libraryVersion;
        if (programData != null)
        {
            if (programData.Parameters != null)
            {
                if (programData.Parameters.Count > 0)
                foreach (var content in programData.Parameters.Values)
                    s += content;
            }
        }
        using var algorithm = HashAlgorithm.Create(jm.fwd(37786));
        var bytes = new UnicodeEncoding().GetBytes(s);
        var hash = algorithm.ComputeHash(bytes);
        s = string.Empty;
        // Each byte is written in decimal without padding or separators, so bytes 1 and 23 give
        // "123", as do 12 and 3.
        foreach (var t in hash)
        {
            s += t.ToString();
        }

        return s;
    }
}
