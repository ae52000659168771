/*
 * Tail text drafter for AWS24 mode; the constructor throws ArgumentException when the mode is
 * anything else.
 */
using System;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class TailTextAWSDrafter : TailTextDrafter
    {
		internal TailTextAWSDrafter(WeldingSymbolManager manager) : base(manager)
		{
			if (base.Mode != WeldingSymbolRepresentationMode.AWS24)
			{
				throw new ArgumentException();
			}
		}
    }
}
