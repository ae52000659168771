/*
 * Reads Tekla advanced options by variable name, with one overload each for bool, double, int and
 * string values.
 */
using System;
using Tekla.Structures;

namespace QuavoRio.V2025
{
	[Serializable]
	public class TTeklaStructuresSettings : Api.TTeklaStructuresSettings
	{
		public TTeklaStructuresSettings()
		{
			// The wrapped object is a TeklaStructuresInfo instance. The option lookups below call
			// static TeklaStructuresSettings methods and do not read it.
			obj = new TeklaStructuresInfo();
		}

		public TTeklaStructuresSettings(object obj)
			: base(obj)
		{
		}

		public override bool GetAdvancedOption(string VariableName, ref bool Value)
		{
			// Returns Tekla's flag for whether the option was read, and passes the value back
			// through the ref argument.
			return TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
		}

		public override bool GetAdvancedOption(string VariableName, ref double Value)
		{
			return TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
		}

		public override bool GetAdvancedOption(string VariableName, ref int Value)
		{
			return TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
		}

		public override bool GetAdvancedOption(string VariableName, ref string Value)
		{
			return TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
		}
	}
}
