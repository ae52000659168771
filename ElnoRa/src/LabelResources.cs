namespace ElnoRa
{
	/// <summary>
	/// The names and texts of the large button band's designer actions: each item's name is the member it binds
	/// (the Title and Orientation properties and the SetToDefaultSize method of LargeButtonBandActionList).
	/// </summary>
	internal static class LabelResources
	{
		internal const string Title = "Title";

		internal const string Orientation = "Orientation";

		internal const string Default = "SetToDefaultSize";

		internal const string SetToDefaults = "Set to defaults";
	}
}
