/*
 * Import formats Essi 0, Iso 1 and Fnc 2; the trailing comma adds no member.
 */
using System.IO;

using ValvoNia.Cad;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;

namespace ElnoRa.ToolPath.File {
    public enum ToolPathTypeImport {
        Essi, Iso, Fnc,
    }
}
