namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// The uFlags of Kernel32 LocalAlloc.
    /// </summary>
    [System.Flags]
    public enum LocalAllocFlags
    {
        LMEM_FIXED = 0x0000,
        LMEM_MOVEABLE = 0x0002,
        LMEM_ZEROINIT = 0x0040
    }
}
