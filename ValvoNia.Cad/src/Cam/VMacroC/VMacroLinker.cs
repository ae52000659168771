using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Static shortcuts to the VMacro object
    /// </summary>
    public static class VMacroLinker
    {

        /// <summary>
        /// Constructs a contour from a macro buffer in VMacro.
        /// </summary>
        /// <param name="camBuffer">Reference to a string containing the macro buffer to be converted into CAM format (VMACRO format).</param>
        public static void Genere_Contour (ref string camBuffer)
        {
            // A fresh VMacro is built on every call, so no state carries over between calls; the
            // result comes back only through camBuffer.
            VMacro vMacro = new VMacro ();
            vMacro.Genere_Macro_SQL (ref camBuffer);
        }

        /// <summary>
        /// Converts a VMacro buffer into an SBN macro if it is not one and analyzes it.
        /// </summary>
        /// <param name="camBuffer">Reference to the VMacro buffer string to be converted and analyzed.</param>
        public static void Analyse_Macro (ref string camBuffer)
        {
            VMacro vMacro = new VMacro ();
            // The true flag is passed on every call from this shortcut.
            vMacro.Analyse_Macro_SQL (ref camBuffer, true);
        }

        /// <summary>
        /// Generates a VMacro buffer from a plate prog
        /// </summary>
        public static void GeneratePlateMacro (ref string camBuffer, string group, string macroIdx)
        {
            // A group or index that cannot be read as a number becomes 0 through the ToInt32
            // default, so bad text reaches VMacro as group 0 or macro 0 and raises no error here.
            new VMacro ().GeneratePlateMacro (ref camBuffer, group.ToInt32(0), macroIdx.ToInt32(0));
        }
    }
}
