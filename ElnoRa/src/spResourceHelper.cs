using System.Resources;

namespace ElnoRa
{
	/// <summary>
	/// Reads a text of this assembly's resources by its name (the messages of the exceptions that the
	/// tooltip cells and columns throw).
	/// </summary>
	internal static class spResourceHelper
	{
		internal static string GetString(string name)
		{
			return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture);
		}
	}
}
