/*
 * Shows a toolbar of DrawingStatus filter buttons that allows several statuses to be selected at
 * once, and stores the user's last choice between sessions. Setting Mode to a new value clears the
 * buttons and calls ButtonNeeded again. The private builders each add a fixed set of status
 * buttons, with a Ctrl+Shift+F shortcut and an icon taken from this class's resources. The
 * selection is saved and read back as integer codes, stored in a configuration attribute whose
 * name the caller passes in.
 */
namespace ElnoRa.Data.Alridex.ProjectManager
{
	using ValvoNia.Base.Configuration;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Extensions;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

	/// <summary>Permet de sélectionner un filtre sur le status de l'affaire.</summary>
	[Description("Permet de sélectionner un filtre sur le status de l'affaire.")]
	public partial class ProjectManagerStateFilterSelector : ElnoRa.EnumSelectorItem<ValvoNia.Base.Enums.DrawingStatus>
	{
		/// <summary>
		/// Backing field for Mode; ManageMultiSelection reads it to choose between the base toggle
		/// and the rule that keeps at least one status selected.
		/// </summary>
		private ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelectorMode mode;

		/// <summary>
		/// Hidden from the property grid and left out of designer-generated code, so Mode is only
		/// set in code and a form load never triggers a rebuild.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelectorMode Mode
		{
			get
			{
				return this.mode;
			}
			set
			{
				// Setting the current mode again does nothing, so the buttons are not rebuilt
				// needlessly.
				if (this.mode != value)
				{
					// The field is assigned before the rebuild, so anything that reads Mode during
					// ButtonNeeded sees the new value.
					this.mode = value;
					// The old buttons are cleared before ButtonNeeded runs, so the rebuild starts
					// from an empty bar.
					base.ClearButtons();
					ButtonNeeded();
				}
			}
		}

		public ProjectManagerStateFilterSelector()
		{
			// Starts on the same -1 status that AddAllStateButtons gives its first button, and
			// turns on multi-selection for the toolbar.
			base.Value = unchecked((ValvoNia.Base.Enums.DrawingStatus)(-1));
			base.MultiSelection = true;
		}

		/// <summary>
		/// Outside All mode a click toggles the status in bradavanSelectedValues, but the last remaining
		/// status cannot be removed, so at least one stays selected. Returns false when nothing
		/// changed, e.g. clicking the only selected status.
		/// </summary>
		protected override bool ManageMultiSelection(ValvoNia.Base.Enums.DrawingStatus newValue)
		{
			bool result = false;
			// In Standard mode the base class decides how the selection changes; the branches
			// below apply in every other mode.
			if (this.mode == ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelectorMode.Standard)
			{
				result = base.ManageMultiSelection(newValue);
			}
			else if (!bradavanSelectedValues.Contains(newValue))
			{
				// A status that is not selected yet is added, and the change is reported.
				bradavanSelectedValues.Add(newValue);
				result = true;
			}
			else if (bradavanSelectedValues.Count > 1)
			{
				// For example, with {Stop, Pause} selected, clicking Pause leaves {Stop}; clicking
				// Stop then skips this branch and returns false.
				bradavanSelectedValues.Remove(newValue);
				result = true;
			}
			return result;
		}

		/// <summary>Retourne un chaîne de caractère qui correspond au titre à afficher à l'utilisateur.</summary>
		protected override string GetTitle()
		{
			// The title text is looked up by a numeric key rather than written inline.
			return global::cx.dmd(21756);
		}

		/// <summary>
		/// Adds eight buttons, the -1 status followed by seven named statuses, with shortcuts
		/// running from Ctrl+Shift+F2 to Ctrl+Shift+F9 in that order. The first call passes true
		/// and an extra false where the others pass a single false.
		/// </summary>
		private void AddAllStateButtons()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector));
			unchecked
			{
				base.AddNewButton((ValvoNia.Base.Enums.DrawingStatus)(-1), ValvoNia.Base.Extensions.EnumExtensions.GetDescription((ValvoNia.Base.Enums.DrawingStatus)(-1)), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21901)), DevComponents.DotNetBar.eShortcut.CtrlShiftF2, true, false);
			}
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Alert, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Alert), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21991)), DevComponents.DotNetBar.eShortcut.CtrlShiftF3, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Pending, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Pending), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21930)), DevComponents.DotNetBar.eShortcut.CtrlShiftF4, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Expedition, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Expedition), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21629)), DevComponents.DotNetBar.eShortcut.CtrlShiftF5, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Czar, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Czar), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21550)), DevComponents.DotNetBar.eShortcut.CtrlShiftF6, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Stop, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Stop), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21893)), DevComponents.DotNetBar.eShortcut.CtrlShiftF7, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Pause, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Pause), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21908)), DevComponents.DotNetBar.eShortcut.CtrlShiftF8, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Start, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Start), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21531)), DevComponents.DotNetBar.eShortcut.CtrlShiftF9, false);
		}

		/// <summary>
		/// Adds only Czar, Stop and Pause, with the same F6 to F8 shortcuts they have in the full
		/// set, so a key press maps to the same status in either layout. Their icons come from
		/// resource keys of their own.
		/// </summary>
		private void AddFinishedStateButtons()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector));
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Czar, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Czar), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21804)), DevComponents.DotNetBar.eShortcut.CtrlShiftF6, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Stop, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Stop), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(22006)), DevComponents.DotNetBar.eShortcut.CtrlShiftF7, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Pause, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Pause), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21981)), DevComponents.DotNetBar.eShortcut.CtrlShiftF8, false);
		}

		/// <summary>
		/// Adds Expedition, Czar, Stop and Pause, on F5 to F8 as in the full set.
		/// </summary>
		private void AddCurrentStateButtons()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector));
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Expedition, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Expedition), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21760)), DevComponents.DotNetBar.eShortcut.CtrlShiftF5, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Czar, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Czar), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21848)), DevComponents.DotNetBar.eShortcut.CtrlShiftF6, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Stop, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Stop), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21873)), DevComponents.DotNetBar.eShortcut.CtrlShiftF7, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Pause, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Pause), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(21866)), DevComponents.DotNetBar.eShortcut.CtrlShiftF8, false);
		}

		/// <summary>
		/// Adds the same four statuses and shortcuts as AddCurrentStateButtons; only the icon
		/// resource keys differ.
		/// </summary>
		private void AddCurrentStateButtonsSecondary()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector));
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Expedition, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Expedition), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(22160)), DevComponents.DotNetBar.eShortcut.CtrlShiftF5, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Czar, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Czar), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(22266)), DevComponents.DotNetBar.eShortcut.CtrlShiftF6, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Stop, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Stop), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(22145)), DevComponents.DotNetBar.eShortcut.CtrlShiftF7, false);
			base.AddNewButton(ValvoNia.Base.Enums.DrawingStatus.Pause, ValvoNia.Base.Extensions.EnumExtensions.GetDescription(ValvoNia.Base.Enums.DrawingStatus.Pause), (System.Drawing.Icon)resources.GetObject(global::cx.dmd(22202)), DevComponents.DotNetBar.eShortcut.CtrlShiftF8, false);
		}

		/// <summary>
		/// Returns null when the attribute is missing or blank, when it cannot be parsed, or when
		/// the IsNull check below rejects the result.
		/// </summary>
		public DrawingStatus[] GetLastSelectionUser(string filterSelectorName)
		{
			DrawingStatus[] result = null;
			string attribute = SpConfiguration.GetAttribute(filterSelectorName, true);
			if (!string.IsNullOrWhiteSpace(attribute))
			{
				try
				{
					// If the separator appears, the text is a list of codes; otherwise the whole
					// attribute is parsed as a single code.
					if (attribute.IndexOf(global::cx.dmd(22223)) >= 0)
					{
						List<DrawingStatus> values = new List<DrawingStatus>();
						// RemoveEmptyEntries drops empty pieces. For example, "2", separator, "5",
						// separator yields two pieces and the array {2, 5}, not a third empty
						// entry.
						string[] array = attribute.Split(new string[1]
						{
							global::cx.dmd(22223)
						}, StringSplitOptions.RemoveEmptyEntries);
						for (int num4 = 0; num4 < array.Length; num4++)
						{
							string str = array[num4];
							// A non-numeric piece makes Convert.ToInt32 throw, and the catch below
							// turns the whole read into null.
							values.Add((DrawingStatus)Convert.ToInt32(str));
						}
						result = values.ToArray();
					}
					else
					{
						// For example, a stored "3" becomes a one-element array holding status 3.
						result = new DrawingStatus[1]
						{
							(DrawingStatus)Convert.ToInt32(attribute)
						};
					}
					// The IsNull check only applies when the DrawingStatus parameter is off; when
					// it is on, the parsed array is returned unchanged.
					if (!ValvoNia.Base.Param.DrawingStatus)
					{
						if (EnumExtensions.IsNull(result))
						{
							result = null;
						}
					}
				}
				catch
				{
					// Any parse failure yields null rather than a partial list.
					result = null;
				}
			}
			return result;
		}

		/// <summary>
		/// Writes nothing unless alwaysSaved is true or the DrawingStatus parameter is on. Passing
		/// alwaysSaved forces the write whatever the parameter says.
		/// </summary>
		public void SaveLastSelectionUser(string filterSelectorName, bool alwaysSaved = false)
		{
			if (!alwaysSaved && !ValvoNia.Base.Param.DrawingStatus)
			{
				return;
			}
			// Each selected status is cast to its integer code and the codes are joined into one
			// string. For example, two selected statuses with codes 2 and 5 are stored as "2", the
			// separator, then "5".
			ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(filterSelectorName, string.Join(global::cx.dmd(22130), from val in base.GetSelectedValues()
																											  select (int)val), true);
		}
	}
}
