using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace ElnoRa
{
	/// <summary>
	/// The texts of the list controls' buttons (ResourceControls.resx beside this file); SP_Traduction
	/// translates them once the control is shown.
	/// </summary>
	internal class ResourceControls
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("ElnoRa.ResourceControls", typeof(ResourceControls).Assembly);
				return resourceMan;
			}
		}

		internal static string buttonItemAll => ResourceManager.GetString("buttonItemAll", resourceCulture);

		internal static string buttonItemInvert => ResourceManager.GetString("buttonItemInvert", resourceCulture);

		internal static string buttonItenNone => ResourceManager.GetString("buttonItenNone", resourceCulture);

		internal static string buttonRefresh => ResourceManager.GetString("buttonRefresh", resourceCulture);
	}
}
