/*
 * Reads advanced options from Tekla Structures. Every GetAdvancedOption overload forwards to the
 * static Tekla call of the same value type, so obj is never used; the bool result and the value
 * written into Value come directly from Tekla.
 */
using System;

namespace QuavoRio.V2019
{
	[Serializable]
	public class TTeklaStructuresSettings : Api.TTeklaStructuresSettings
	{
		public TTeklaStructuresSettings()
			: base()
		{
			obj = new global::Tekla.Structures.TeklaStructuresInfo();
		}
		public TTeklaStructuresSettings(object obj)
			: base(obj)
		{
		}

		#region Methods
		/// <summary>
		/// The overload is picked by the type of the ref argument, so passing a bool variable reads
		/// the option as a bool.
		/// </summary>
		public override bool GetAdvancedOption(string VariableName, ref bool Value)
		{
			return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
		}

		public override bool GetAdvancedOption(string VariableName, ref double Value)
		{
			return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
		}
		public override bool GetAdvancedOption(string VariableName, ref int Value)
		{
			return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
		}
		public override bool GetAdvancedOption(string VariableName, ref string Value)
		{
			return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
		}
		#endregion
	}
}
