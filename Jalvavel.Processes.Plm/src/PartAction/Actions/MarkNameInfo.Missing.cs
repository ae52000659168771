using ElnoRa;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
	// Written here: the constructor that MarkNameType's attributes call ([MarkNameInfo(name, description, parameterValue, flag)])
	// did not come with the class; the flag is the base EnumItemSelectorParam's Extended2Enable.
	public partial class MarkNameInfo
	{
		public MarkNameInfo(string name, string description, string parameterValue, bool extended2Enable)
			: base(new ReadonlyParamBoolValue(extended2Enable))
		{
			this.name = name;
			this.description = description;
			this.ParameterValue = parameterValue;
		}
	}
}
