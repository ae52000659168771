// ThisMethODNAME and ThisMETHodName: the pieces the plate nesting manager's actions (FormPlateNestingManager.RotateStockEvent) read their
// log and message texts through (one file: their names differ only by case). In no part; written from their callers. They
// decode nothing: _09768257 hands the id on to the ResourceStrings runtime linked into this project; ToCurrentMethodName
// gives the name of the method that calls it, as the callers log it as the action's name.
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class ThisMethODNAME
    {
        public static string _09768257(int id) => ResourceStrings.Get(id);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToCurrentMethodName() => new StackFrame(1).GetMethod().Name;
    }

    internal static class ThisMETHodName
    {
        public static string _09768257(int id) => ResourceStrings.Get(id);
    }
}
