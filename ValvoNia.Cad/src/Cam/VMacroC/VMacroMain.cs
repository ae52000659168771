/*
 * Provides two message sinks, VMacroDebug and VMacroTrace, whose Write methods discard every
 * message.
 */
namespace ValvoNia.Cad.Cam.VMacroC
{
    internal static class VMacroDebug
    {
        internal static void Write(string message)
        {
        }
    }

    internal static class VMacroTrace
    {
        internal static void Write(string message)
        {
        }
    }
}
