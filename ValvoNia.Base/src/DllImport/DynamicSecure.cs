/*
 * Declares the Identity and Unlock native entry points, their Winapi delegate shapes, and the
 * interface that a secured library binding exposes.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ValvoNia.Base.DllImport;

public static class DynamicSecure
{
    /// <summary>
    /// Capacity of the StringBuilder output buffer that the Identity delegate hands to native code
    /// to fill.
    /// </summary>
    public const int StringBuilderSize = 2048;

    public static class EntryPoint
    {
        public const string Identity = "Identity";
        public const string Unlock = "Unlock";
    }

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int Identity(StringBuilder itfCipheredIdentity);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int Unlock(string itfCipheredIdentity);

    public interface IDynamicSecure
    {
        bool IsSecure { get; }

        int Identity(ref string itfCipheredIdentity);

        int Unlock(string itfCipheredIdentity);
    }
}
