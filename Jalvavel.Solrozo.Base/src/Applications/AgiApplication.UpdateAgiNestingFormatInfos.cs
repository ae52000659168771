/*
 * Copies six text fields of a stock plate into the nesting's format info under keys FormIt10 to
 * FormIt15, passing each through ToASCII with the class's encoder.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        /// <summary>
        /// Because agiNesting is dynamic, Format and FormatInfo are bound at runtime, so a wrong
        /// member name fails only when this method runs.
        /// </summary>
        protected void UpdateAgiNestingFormatInfos(dynamic agiNesting, StockPlate stockPlate)
        {
            agiNesting.Format.FormatInfo("FormIt10", stockPlate.Casting.ToASCII(encoder));
            agiNesting.Format.FormatInfo("FormIt11", stockPlate.CastingProduction.ToASCII(encoder));
            agiNesting.Format.FormatInfo("FormIt12", stockPlate.MaterialName.ToASCII(encoder));
            agiNesting.Format.FormatInfo("FormIt13", stockPlate.Comment1.ToASCII(encoder));
            agiNesting.Format.FormatInfo("FormIt14", stockPlate.Comment2.ToASCII(encoder));
            agiNesting.Format.FormatInfo("FormIt15", stockPlate.Comment3.ToASCII(encoder));
        }
    }
}
