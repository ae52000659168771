/*
 * An ApplicationException subtype that has only a parameterless constructor and no data of its
 * own.
 */
using System;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam3D.Toolings
{
	public sealed class PartMacroException : ApplicationException
	{
		public PartMacroException()
		{
		}
	}
}
