/*
 * Groups a menu options object and a tab options object into one copyable settings holder. The
 * constructor fills both, and Clone copies memberwise, then replaces each non-null one with its
 * own Clone result.
 */
using System;

namespace ElnoRa.Graphics.Options
{
	public class ControlOptions : ICloneable
	{
		private ControlMenuOptions menuOptions;
		private ControlTabOptions tabOptions;
		public ControlMenuOptions MenuOptions
		{
			get
			{
				return menuOptions;
			}
			set
			{
				menuOptions = value;
			}
		}
		public ControlTabOptions TabOptions
		{
			get
			{
				return tabOptions;
			}
			set
			{
				tabOptions = value;
			}
		}
		public ControlOptions()
		{
			menuOptions = new ControlMenuOptions();
			tabOptions = new ControlTabOptions();
		}
		public object Clone()
		{
			ControlOptions controlOptions = (ControlOptions)MemberwiseClone();
			// A slot set to null through its property is skipped here and stays null in the copy.
			if (menuOptions != null)
			{
				controlOptions.MenuOptions = (ControlMenuOptions)menuOptions.Clone();
			}
			if (tabOptions != null)
			{
				controlOptions.TabOptions = (ControlTabOptions)tabOptions.Clone();
			}
			return controlOptions;
		}
	}
}
