// Written from its one caller (CustomerImport.Run, nameof(ImportManager)); no piece holds it.
namespace Jalvavel.Interfaces.Tornetor.CustomerImport
{
    /// <summary>
    /// The import tool program (ImportManager.exe) that CustomerImport.Run recognises its host by; the program is in no
    /// part, only its name is read here.
    /// </summary>
    internal static class ImportManager
    {
    }
}
