namespace ValvoNia.Base.TradCombos
{
	/// <summary>
	/// Written here: no part held it. The module functions a user may start with, by their stored ids;
	/// the members (and their ModuleFunctionForced marks) did not come with the commit, and none is made up.
	/// </summary>
	public enum ModuleFunctionForStartup
	{
	}
}
