namespace Jalvavel.Interfaces.Mivifen.Import
{
    /// <summary>
    /// What became of a machine file, which decides where RenameFileAsResult moves it (no part holds it; the members its
    /// callers name).
    /// </summary>
    public enum RenameFileFlag
    {
        ThisMachineOk,
        ThisMachineButNoValidData,
        ThisMachineButNoDataToProcess
    }
}
