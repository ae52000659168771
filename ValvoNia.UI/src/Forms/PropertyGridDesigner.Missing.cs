using System;

namespace ValvoNia.UI.Forms
{
	/// <summary>
	/// The property grid's designer texts that SpAdvPropertyGrid reads (the label put before a refused value in
	/// its error tooltip); the class did not come with the commit.
	/// </summary>
	public static class PropertyGridDesigner
	{
		public static class TchAdresseGly
		{
			public static string ksip => throw new NotSupportedException("PropertyGridDesigner.TchAdresseGly.ksip: its body did not come with the commit");
		}
	}
}
