using System;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Only valid under ISO 2553 mode. Construction throws otherwise.
    /// </summary>
    internal class TailTextISODrafter : TailTextDrafter
    {
        internal TailTextISODrafter(WeldingSymbolManager manager)
            : base(manager)
        {
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException();
            }
        }
    }
}
