using System;
using System.Runtime.InteropServices;

// Token: 0x02000016 RID: 22
[Serializable]
[StructLayout(LayoutKind.Sequential)]
internal struct IntPair
{
    // Token: 0x04000034 RID: 52
    public int First;

    // Token: 0x04000037 RID: 55
    public int Second;
}
