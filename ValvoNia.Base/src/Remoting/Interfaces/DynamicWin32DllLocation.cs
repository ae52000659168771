namespace ValvoNia.Base.Remoting.Interfaces
{
    /// <summary>
    /// The folder below the program's folder in which a native library is looked for.
    /// </summary>
    public enum DynamicWin32DllLocation
    {
        Interface,
        Machine
    }
}
