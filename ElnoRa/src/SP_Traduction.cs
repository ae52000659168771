/*
 * Walks a Windows Forms control tree and hands each recognised control or item to
 * CustomTradManager.TradControl, together with the names of the properties to translate, but only
 * when Traduction.IsLoad is true. The public entry points store the form, the TradListControl and
 * two exclusion lists in static fields, walk the tree, and then reset those fields. The per-type
 * helpers read these fields instead of taking parameters, so the fields describe one pass at a
 * time and passes must not overlap. TradControl picks one handler per control,
 * TradControlRecursive descends through child controls, and TradSubItemCollection descends through
 * DotNetBar sub-item trees. The remaining members fill TradText on collection entries and look up
 * column descriptions in Variables.DicoTblCol by a context index.
 */
#region

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using DataValidationEventArgs = System.Windows.Forms.DataGridViewDataErrorEventArgs;
using Label = System.Windows.Forms.Label;
using ListView = System.Windows.Forms.ListView;
using MenuStrip = System.Windows.Forms.MenuStrip;
using RadioButton = System.Windows.Forms.RadioButton;
using TabControl = System.Windows.Forms.TabControl;
using TabPage = System.Windows.Forms.TabPage;
using Timer = System.Windows.Forms.Timer;
using ToolStrip = System.Windows.Forms.ToolStrip;

#endregion

namespace ElnoRa
{
	public static class SP_Traduction
	{
		/// <summary>
		/// Form whose top-level controls TradForm walks; it is set only for the duration of that
		/// call.
		/// </summary>
		private static Form MainForm;
		/// <summary>
		/// List handed to CustomTradManager.TradControl for every property translation; it is null
		/// outside TradForm and TradControlRecursive(container, list).
		/// </summary>
		private static TradListControl mytradListControl;
		/// <summary>
		/// Controls or items whose own properties are skipped, matched by reference through
		/// Contains; null means nothing is excluded.
		/// </summary>
		private static List<object> _controlException;
		/// <summary>
		/// Controls or items that are still translated themselves but whose children are not
		/// descended into; null means every child is descended into.
		/// </summary>
		private static List<object> _controlRecursifException;

		/// <summary>
		/// Creates a new TradListControl, translates the form with no exclusions, and returns the
		/// list to the caller; if translations are not loaded, the list is returned as it was
		/// created.
		/// </summary>
		public static TradListControl Trad_Form(Form form)
		{
			var my_tradListControl = new TradListControl();
			TradForm(form, my_tradListControl, null, null);
			return my_tradListControl;
		}

		public static void TradForm(Form form, TradListControl tradListControl, List<object> controlException, List<object> controlRecursifException)
		{
			// No static field is touched when translations are not loaded, so an early return
			// leaves no state behind.
			if (Traduction.IsLoad == false)
			{
				return;
			}
			if (form == null || tradListControl == null)
			{
				return;
			}

			_controlException = controlException;
			MainForm = form;
			mytradListControl = tradListControl;
			_controlRecursifException = controlRecursifException;
			

			try
			{
				// TradControl translates each top-level control and TradControlRecursive then
				// walks its descendants; neither exclusion list stops the second call at this
				// level, so the children of an excluded top-level control are still translated.
				for (var ctrl_Counter = 0; ctrl_Counter < MainForm.Controls.Count; ctrl_Counter++)
				{
					TradControl(MainForm.Controls[ctrl_Counter]);
					TradControlRecursive(MainForm.Controls[ctrl_Counter]);
				}
			}
			finally
			{
				// Clearing is in a finally block, so an exception thrown during translation
				// does not leave these statics set for the next call.
				MainForm = null;
				mytradListControl = null;
				_controlRecursifException = null;
				_controlException = null;
			}
		}

		/// <summary>
		/// Translates only the descendants of ctrl, not ctrl itself, and does not set
		/// mytradListControl, so the properties go to whatever list that field holds at the time of
		/// the call.
		/// </summary>
		public static void TradControl(Control ctrl, List<object> controlException, List<object> controlRecursifException)
		{
			if (Traduction.IsLoad == false)
			{
				return;
			}
			if (ctrl == null)
			{
				return;
			}
			_controlException = controlException;
			_controlRecursifException = controlRecursifException;
			try
			{
				TradControlRecursive(ctrl);
			}
			finally
			{
				_controlRecursifException = null;
				_controlException = null;
			}
		}

		/// <summary>
		/// The type tests run in this fixed order and return on the first match, so a control
		/// matching several tests gets only the first handler (for example, ListViewEx is tested
		/// before ListView). A control matching none of the tests is left unchanged. This method
		/// never descends into children.
		/// </summary>
		public static void TradControl(Control ctrl)
		{
			// Excluded controls return here before any handler runs.
			if ((_controlException != null) && (_controlException.Contains(ctrl)))

			{
				return;
			}
			if (ctrl is GroupPanel)
			{
				TradControl_GroupPanel((GroupPanel)ctrl);
				return;
			}
			if (ctrl is ButtonX)
			{
				TradControl_ButtonX((ButtonX)ctrl);
				return;
			}
			if (ctrl is DevComponents.DotNetBar.LabelX)
			{
				TradControl_LabelX((LabelX)ctrl);
				return;
			}
			if (ctrl is TextBoxX)
			{
				TradControl_DotNetBarTextBox((TextBoxX)ctrl);
				return;
			}
			if (ctrl is CheckBoxX)
			{
				TradControl_CheckBoxX((CheckBoxX)ctrl);
				return;
			}
			if (ctrl is DevComponents.DotNetBar.TabControl)
			{
				TradControl_TabControl((DevComponents.DotNetBar.TabControl)ctrl);
				return;
			}
			if (ctrl is SuperTabControl)
			{
				TradControl_SuperTabControl((SuperTabControl)ctrl);
				return;
			}
			if (ctrl is Bar)
			{
				TradControl_Bar((Bar)ctrl);
				return;
			}
			if (ctrl is RibbonControl)
			{
				TradControl_RibbonControl((RibbonControl)ctrl);
				return;
			}

			if (ctrl is Button)
			{
				TradControl_Button((Button)ctrl);
				return;
			}
			if (ctrl is CheckBox)
			{
				TradControl_CheckBox((CheckBox)ctrl);
				return;
			}
			if (ctrl is Label)
			{
				TradControl_Label((Label)ctrl);
				return;
			}
			if (ctrl is RadioButton)
			{
				TradControl_RadioButton((RadioButton)ctrl);
				return;
			}
			if (ctrl is MenuStrip)
			{
				TradControl_MenuStrip((MenuStrip)ctrl);
				return;
			}
			if (ctrl is ContextMenuStrip)
			{
				TradControl_ContextMenuStrip((ContextMenuStrip)ctrl);
				return;
			}
			if (ctrl is GroupBox)
			{
				TradControl_GroupBox((GroupBox)ctrl);
				return;
			}
			if (ctrl is TabPage)
			{
				TradControl_TabPage((TabPage)ctrl);
				return;
			}
			if (ctrl is ToolStrip)
			{
				TradControl_ToolStrip((ToolStrip)ctrl);
				return;
			}
			// The TabStrip handler does nothing when the strip's parent is a DotNetBar TabControl
			// or a Bar.
			if (ctrl is TabStrip)
			{
				TradControl_TabStrip((TabStrip)ctrl);

				return;
			}

			if (ctrl is ListViewEx)
			{
				TradControl_ListViewEx((ListViewEx)ctrl);
				return;
			}

			if (ctrl is ListView)
			{
				TradControl_ListView((ListView)ctrl);
				return;
			}
			if (ctrl is SideBar)
			{
				TradControl_SideBar((SideBar)ctrl);
				return;
			}
			if (ctrl is AdvTree)
			{
				TradControl_AdvTree((AdvTree)ctrl);
				return;
			}

			if (ctrl is PathTextBox)
			{
				TradControl_UiPathTextBox((PathTextBox)ctrl);
				return;
			}
			if (ctrl is ComboBoxEx)
			{
				TradControl_ComboBoxEx((ComboBoxEx)ctrl);
				return;
			}
			if (ctrl is ExpandablePanel)
			{
				TradControl_ExpandablePanel((ExpandablePanel)ctrl);
				return;
			}

			if (ctrl is NavigationPane)
			{
				TradControl_NavigationPane((NavigationPane)ctrl);
				return;
			}

			if (ctrl is ItemPanel)
			{
				TradControl_ItemPanel((ItemPanel)ctrl);
				return;
			}
			// A control implementing ICustomTradItem translates itself, but only when none of the
			// earlier type tests matched.
			if (ctrl is ICustomTradItem)
			{
				((ICustomTradItem)ctrl).DoTrad();
				return;
			}
			if (ctrl is SuperGridControl)
			{
				TradControl_SuperGrid((SuperGridControl)ctrl);
			}

		}
		/// <summary>
		/// trad les textes de la collection
		/// </summary>
		/// <param name="workstationTypeCollection"></param>
		public static void TradWorkstationTypeCollection(ValvoNia.Base.WorkstationType.WorkstationTypeCollection workstationTypeCollection)
		{
			// Sets each element's TradText from its Text through TradMot, leaving Text unchanged
			// so the collection can be translated again; a null collection throws on Count.
			for (var i = 0; i < workstationTypeCollection.Count; i++)
			{
				var elt = workstationTypeCollection[i];
				elt.TradText = TradMot(elt.Text);
			}
		}

		public static void TradProjectStatusTypeCollection(DrawingStatusCollection projectstatuscollection, bool addUnlockTrad = false)
		{
			for (var i = 0; i < projectstatuscollection.Count; i++)
			{
				var elt = projectstatuscollection[i];
				elt.TradText = TradMot(elt.Text);
			}
			// Each call with addUnlockTrad set appends another status built with 80 and the unlock
			// key; nothing here checks whether one is already present.
			if (addUnlockTrad)
			{
				var unlock = new DrawingStatusType(80, "DRAWING_STATUS_UNLOCK_WORD");
				unlock.TradText = Traduction.TradWord("DRAWING_STATUS_UNLOCK_WORD");
				projectstatuscollection.Add(unlock);
			}
		}

		/// <summary>
		/// Translates the children of container, not container itself. A container rejected by
		/// DoRecursClick, or an ICustomTradItem whose TradSubItems is false, has none of its
		/// children visited. Each child is translated either by TradControl or by its own DoTrad,
		/// and is then descended into unless it opts out or is listed in _controlRecursifException.
		/// </summary>
		public static void TradControlRecursive(Control container)
		{
			var customItemContainer = container as ICustomTradItem;

			if (DoRecursClick(container))
			{
				if (customItemContainer == null || (customItemContainer.TradSubItems))
				{
					foreach (Control item in container.Controls)
					{
						var customItem = item as ICustomTradItem;
						if (customItem == null)

						{
							TradControl(item);
						}
						else
						{
							customItem.DoTrad();
						}

						if ((customItem != null) && (customItem.TradSubItems == false))
						{
							continue;
						}
						// A child skipped by TradControl because it is in _controlException is
						// still descended into here; only _controlRecursifException blocks the
						// descent.
						if ((_controlRecursifException == null) ||
							(_controlRecursifException.Contains(item) == false))
						{
							TradControlRecursive(item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Works like the single-argument overload but also installs tradListControl for the walk
		/// and clears it at the end. It does not apply DoRecursClick to this top-level container
		/// and keeps whatever exclusion lists are currently stored.
		/// </summary>
		public static void TradControlRecursive(Control container, TradListControl tradListControl)
		{
			if (Traduction.IsLoad == false)
			{
				return;
			}
			if (container == null || tradListControl == null)
			{
				return;
			}

			var customItemContainer = container as ICustomTradItem;
			mytradListControl = tradListControl;
			if (customItemContainer == null || (customItemContainer.TradSubItems))
			{
				foreach (Control item in container.Controls)
				{
					var customItem = item as ICustomTradItem;
					if (customItem == null)
					{
						TradControl(item);
					}
					else
					{
						customItem.DoTrad();
					}

					if ((customItem != null) && (customItem.TradSubItems == false))
					{
						continue;
					}
					if ((_controlRecursifException == null) ||
						(_controlRecursifException.Contains(item) == false))
					{
						TradControlRecursive(item);
					}
				}
			}
			mytradListControl = null;
		}

		/// <summary>
		/// Passes the key as both arguments to Traduction.TradWord, with the extra flag set to
		/// true.
		/// </summary>
		public static string TradMot(string Key)
		{
			return Traduction.TradWord(Key, Key, true);
		}

		/// <summary>
		/// Builds the key as the trimmed and ToUpperForTrad-normalised table and column names
		/// joined by a dot. When the dictionary is null the column name is returned unchanged, but
		/// an unknown key or an empty list yields an empty string. A null table or column name
		/// throws on Trim.
		/// </summary>
		public static string GetDescriptionForTableColonne(string tableName, string columnName, int context = 0)
		{
			if (context < 0)
			{
				throw new ArgumentOutOfRangeException("context", @"context cannot be negative.");
			}

			if (Variables.DicoTblCol == null)
			{
				return columnName;
			}
			var result = string.Empty;
			List<string> listValues = null;
			// TryGetValue leaves listValues null when the key is missing, which keeps result
			// empty.
			Variables.DicoTblCol.TryGetValue(Traduction.ToUpperForTrad(tableName.Trim()) + @"." + Traduction.ToUpperForTrad(columnName.Trim()), out listValues);
			if (listValues != null)
			{
				if (listValues.Count > 0)
				{
					result = GetTraductionForContext(listValues, context);
				}
			}

			// GetTraductionForContext can return a null entry taken from the list, so the result
			// is coalesced to empty here.
			return (result ?? string.Empty);
		}

		/// <summary>
		/// Looks a column up without its table. It first tries the first key ending in "." plus the
		/// column, then, if that result is blank, the last key ending in a backslash plus the
		/// column. It returns an empty string when neither matches.
		/// </summary>
		public static string GetDescriptionForColonne(string columnName, int context = 0)
		{
			if (context < 0)
			{
				throw new ArgumentOutOfRangeException("context");
			}

			if (Variables.DicoTblCol == null)
			{
				return columnName;
			}
			var result = string.Empty;

			var columnNameClean = Traduction.ToUpperForTrad(columnName.Trim());
			// result is still empty at this point, so this branch always runs.
			if (string.IsNullOrWhiteSpace(result))
			{
				// When several tables share the column name, the description returned is that of
				// whichever matching key the dictionary enumerates first.
				var key = Variables.DicoTblCol.Keys.FirstOrDefault(key1 => key1.EndsWith("." + columnNameClean));
				if (key != null)
				{
					List<string> listValues;
					Variables.DicoTblCol.TryGetValue(key, out listValues);
					result = GetTraductionForContext(listValues, context);
				}
			}
			if (string.IsNullOrWhiteSpace(result))
			{
				var key = Variables.DicoTblCol.Keys.LastOrDefault(key1 => key1.EndsWith("\\" + columnNameClean));
				if (key != null)
				{
					List<string> listValues;
					Variables.DicoTblCol.TryGetValue(key, out listValues);
					result = GetTraductionForContext(listValues, context);
				}
			}

			return (result ?? string.Empty);
		}

		/// <summary>
		/// Returns the entry at index context when it exists, even if that entry is blank. Past the
		/// end of the list, it walks back from the last entry to the nearest non-blank one.
		/// Example: for ["A","B",""], context 1 gives "B" and context 5 checks index 2 (blank) and
		/// then index 1, giving "B". A null or empty list gives an empty string.
		/// </summary>
		static string GetTraductionForContext(List<string> texts, int context)
		{
			var text = string.Empty;
			if (texts != null && texts.Count > 0)
			{
				if (context < texts.Count)
				{
					// return the string at the passed context
					text = texts[context];
				}
				else
				{
					// context max
					if (context > 0)
					{
						// process list to find the previous non empty text
						context = texts.Count;
						// The loop stops at index 0, so if every entry is blank the blank first
						// entry is returned.
						while (context > 0 && string.IsNullOrWhiteSpace(text))
						{
							text = texts[--context];
						}
					}
					else
					{
						// take the first text
						text = texts.First();
					}
				}
			}
			return text;
		}

		/// <summary>
		/// DateNavigator and QatCustomizePanel return false, so TradControlRecursive does not
		/// descend into their children; every other control returns true.
		/// </summary>
		static bool DoRecursClick(Control control)
		{
			if ((control is DevComponents.DotNetBar.Schedule.DateNavigator) || (control is QatCustomizePanel))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Every property translation passes through here, so the _controlException check covers
		/// items as well as controls. The property names are passed to CustomTradManager exactly as
		/// written.
		/// </summary>
		static void ApplyToolTipTraductionOnControl(object dnbControl, params string[] traduction)
		{
			// if exclusion list return
			if (_controlException != null && _controlException.Contains(dnbControl))
			{
				return;
			}
			CustomTradManager.TradControl(mytradListControl, dnbControl, traduction);
		}

		/// <summary>
		/// Walks a DotNetBar item tree depth-first. An item whose exact runtime type equals one of
		/// UnTradTyp is skipped together with all its sub-items; a subclass of a listed type is not
		/// skipped, because the test compares with ==. A TextBoxItem also gets ButtonCustomText
		/// translated.
		/// </summary>
		static void TradSubItemCollection(SubItemsCollection subitemCollection, params Type[] UnTradTyp)
		{

			bool processException;
			Type item_Type = null;
			var subitem_Counter = 0;
			while (subitem_Counter < subitemCollection.Count)
			{
				processException = false;
				// Calling with no types gives an empty array rather than null, so the inner loop
				// simply does not run.
				if (UnTradTyp != null)
				{
					var formTyp = UnTradTyp;
					for (var type_Counter = 0; type_Counter < formTyp.Length; type_Counter++)
					{
						item_Type = UnTradTyp[type_Counter];
						if (subitemCollection[subitem_Counter].GetType() == item_Type)
						{
							processException = true;
							break;
						}
					}
				}
				if (processException == false)
				{
					var customitem = subitemCollection[subitem_Counter] as ICustomTradItem;
					if (customitem == null)
					{
						if (subitemCollection[subitem_Counter] is TextBoxItem)
						{
							ApplyToolTipTraductionOnControl(subitemCollection[subitem_Counter], "Text", "WatermarkText", "ButtonCustomText");
						}
						else
						{
							ApplyToolTipTraductionOnControl(subitemCollection[subitem_Counter], "Text", "WatermarkText");
						}
					}
					else
					{
						customitem.DoTrad();
					}

					// An item in _controlException has its own text skipped inside
					// ApplyToolTipTraductionOnControl, but its sub-items are still walked unless
					// it is also in _controlRecursifException.
					if ((customitem == null || customitem.TradSubItems) &&
						((_controlRecursifException == null) ||
						 (_controlRecursifException.Contains(subitemCollection[subitem_Counter]) == false)))
					{
						TradSubItemCollection(subitemCollection[subitem_Counter].SubItems, UnTradTyp);
					}
				}

				subitem_Counter++;
			}
		}

		/// <summary>
		/// Every drop-down entry, of any ToolStripItem kind, gets Text and ToolTipText translated,
		/// but only ToolStripMenuItem entries are descended into, at any depth.
		/// </summary>
		static void TradMenuItem(ToolStripMenuItem item)
		{
			for (var i = 0; i < item.DropDownItems.Count; i++)
			{
				ApplyToolTipTraductionOnControl(item.DropDownItems[i], "Text", "ToolTipText");
				var menuItem = item.DropDownItems[i] as ToolStripMenuItem;
				if (menuItem != null)
				{
					TradMenuItem(menuItem);
				}
			}
		}

		/// <summary>
		/// Only the tab headers are translated here; controls inside the tab panels are reached
		/// through the caller's TradControlRecursive walk.
		/// </summary>
		static void TradControl_TabControl(DevComponents.DotNetBar.TabControl ctrl)
		{
			for (var i = 0; i < ctrl.Tabs.Count; i++)
			{
				ApplyToolTipTraductionOnControl((DevComponents.DotNetBar.TabItem)ctrl.Tabs[i], "Text", "Tooltip");
			}
		}


		static void TradControl_SuperTabControl(SuperTabControl ctrl)
		{
			TradSubItemCollection(ctrl.Tabs);
		}

		static void TradControl_Bar(Bar bar)
		{
			TradSubItemCollection(bar.Items);
		}

		/// <summary>
		/// Quick-toolbar items are translated except those whose exact type is SystemCaptionItem;
		/// among the ribbon's items, only RibbonTabItem and ApplicationButton are handled, and
		/// other item types are ignored.
		/// </summary>
		static void TradControl_RibbonControl(RibbonControl item1)
		{
			TradSubItemCollection(item1.QuickToolbarItems, typeof(SystemCaptionItem));
			for (var item = 0; item < item1.Items.Count; item++)
			{
				var tbi = item1.Items[item] as RibbonTabItem;
				if (tbi != null)
				{
					TradControl_RibbonTabItem(tbi);
				}
				else
				{
					var ab = item1.Items[item] as ApplicationButton;
					if (ab != null)
					{
						TradControl_ApplicationButton(ab);
					}
				}
			}
		}

		static void TradControl_RibbonTabItem(RibbonTabItem item2)
		{
			ApplyToolTipTraductionOnControl(item2, "Text", "Tooltip");
			for (var iclic = 0; iclic < item2.Panel.Controls.Count; iclic++)
			{
				// Only ribbon bar children are translated here; any other control type placed in
				// a ribbon panel, such as a ButtonX, is skipped.
				if (!(item2.Panel.Controls[iclic] is RibbonBar))
				{
					continue;
				}
				TradControl_RibbonBar((RibbonBar)item2.Panel.Controls[iclic]);
			}
		}

		static void TradControl_ApplicationButton(ApplicationButton item)
		{
			ApplyToolTipTraductionOnControl(item, "Tooltip");
			TradSubItemCollection(item.SubItems);
		}

		/// <summary>
		/// After translating, briefly adds and removes a throwaway ButtonItem with layout
		/// recalculation around each step, then sets the bar's width to GetAutoSizeWidth() plus 10
		/// while keeping its height, so the bar is resized to fit the translated item texts.
		/// </summary>
		static void TradControl_RibbonBar(RibbonBar item3)
		{
			ApplyToolTipTraductionOnControl(item3, "Tooltip");
			TradSubItemCollection(item3.Items);
			//Modification permettant au texte des boutons de ribbonBar de se traduire
			var tmpButtonItem = new ButtonItem();
			try
			{
				tmpButtonItem.Text = @"TEXTE POUR LE TRAD A NE PAS TOUCHER !!!";
				tmpButtonItem.RecalcSize();
				item3.Items.Add(tmpButtonItem);
				item3.RecalcLayout();
				item3.Items.Remove(tmpButtonItem);
				item3.RecalcLayout();
				item3.Size = new Size(item3.GetAutoSizeWidth() + 10, item3.Size.Height);
				item3.Update();
			}
			finally
			{
				if (tmpButtonItem != null)
				{
					tmpButtonItem.Dispose();
				}
			}
		}

		static void TradControl_CheckBoxX(CheckBoxX ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "Text");
		}

		static void TradControl_GroupPanel(GroupPanel ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "Text");
		}

		/// <summary>
		/// A button whose Text is exactly "SAVE" (case-sensitive) keeps its text and has only its
		/// tooltip translated; sub-items are walked in both cases.
		/// </summary>
		static void TradControl_ButtonX(ButtonX ctrl)
		{
			// skip the "save" text mor expected a BD trad task
			if (ctrl.Text != "SAVE")
			{
				ApplyToolTipTraductionOnControl(ctrl, "Text", "Tooltip");
			}
			else
			{
				ApplyToolTipTraductionOnControl(ctrl, "Tooltip");
			}
			TradSubItemCollection(ctrl.SubItems);
		}

		static void TradControl_ExpandablePanel(ExpandablePanel ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "Tooltip", "TitleText");
		}

		/// <summary>
		/// Tabs inside a DotNetBar TabControl or Bar are skipped here because those containers' own
		/// handlers translate them; this avoids translating the same tab twice.
		/// </summary>
		static void TradControl_TabStrip(TabStrip ctrl)
		{
			if (ctrl != null)
			{
				// skip if the container is a tabcontroler
				// a tabcontroler container is traded by the tabcontroler
				if ((ctrl.Parent as DevComponents.DotNetBar.TabControl) != null)
				{
					return;
				}
				// skip if the container is a bar!
				// a bar container is traded by the bar
				if ((ctrl.Parent as Bar) != null)
				{
					return;
				}
				// trad tabs
				foreach (DevComponents.DotNetBar.TabItem item in ctrl.Tabs)
				{
					ApplyToolTipTraductionOnControl(item, "Tooltip", "Text");
				}
			}
		}

		static void TradControl_LabelX(LabelX ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "Text");
		}

		static void TradControl_DotNetBarTextBox(TextBoxX ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "WatermarkText");
		}

		static void TradControl_Button(Button ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "Text");
		}

		static void TradControl_CheckBox(CheckBox ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "Text");
		}

		static void TradControl_Label(Label ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "Text");
		}

		static void TradControl_RadioButton(RadioButton ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "text");
		}

		static void TradControl_TabControl(TabControl ctrl)
		{
			TradControlRecursive(ctrl);
		}

		static void TradControl_GroupBox(GroupBox ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "Text");
		}

		static void TradControl_ContextMenuStrip(ContextMenuStrip ctrl)
		{
			for (var i = 0; i < ctrl.Items.Count; i++)
			{
				ApplyToolTipTraductionOnControl(ctrl.Items[i], "Text", "ToolTipText");
				var menuItem = ctrl.Items[i] as ToolStripMenuItem;
				if (menuItem != null)
				{
					TradMenuItem(menuItem);
				}
			}
		}

		static void TradControl_MenuStrip(MenuStrip ctrl)
		{
			for (var i = 0; i < ctrl.Items.Count; i++)
			{
				ApplyToolTipTraductionOnControl(ctrl.Items[i], "Text", "ToolTipText");
				var menuItem = ctrl.Items[i] as ToolStripMenuItem;
				if (menuItem != null)
				{
					TradMenuItem(menuItem);
				}
			}
		}

		static void TradControl_TabPage(TabPage ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "text", "ToolTipText");
		}

		static void TradControl_ToolStrip(ToolStrip ctrl)
		{
			for (var i = 0; i < ctrl.Items.Count; i++)
			{
				ApplyToolTipTraductionOnControl(ctrl.Items[i], "Text", "ToolTipText");
			}
		}

		static void TradControl_ListViewEx(ListViewEx ctrl)
		{
			for (var i = 0; i < ctrl.Columns.Count; i++)
			{
				ApplyToolTipTraductionOnControl(ctrl.Columns[i], "Text");
			}
		}

		static void TradControl_ListView(ListView ctrl)
		{
			for (var i = 0; i < ctrl.Columns.Count; i++)
			{
				ApplyToolTipTraductionOnControl(ctrl.Columns[i], "Text");
			}
		}

		static void TradControl_SideBar(SideBar ctrl)
		{
			for (var i = 0; i < ctrl.Panels.Count; i++)
			{
				ApplyToolTipTraductionOnControl(ctrl.Panels[i], "Text");
			}
		}

		/// <summary>
		/// Matching this type ends the dispatch with no property translated; the pane's child
		/// controls are still reached by TradControlRecursive.
		/// </summary>
		static void TradControl_NavigationPane(NavigationPane ctrl)
		{
		}

		static void TradControl_AdvTree(AdvTree T)
		{
			for (var Iclic = 0; Iclic < T.Columns.Count; Iclic++)
			{
				ApplyToolTipTraductionOnControl(T.Columns[Iclic], "Text");
			}
		}


		static void TradControl_UiPathTextBox(PathTextBox ctrl)
		{
			ApplyToolTipTraductionOnControl(ctrl, "NoPathWatermarkText");
		}

		/// <summary>
		/// Only entries that are TradComboListItem are translated, each through its own DoTrad; any
		/// other entry keeps its text.
		/// </summary>
		static void TradControl_ComboBoxEx(ComboBoxEx ctrl)
		{
			for (var i = 0; i < ctrl.Items.Count; i++)
			{
				var tradItem = ctrl.Items[i] as TradComboListItem;
				if (tradItem != null)
				{
					TradControl_TradCombo(tradItem);
				}
			}
		}

		static void TradControl_TradCombo(TradComboListItem Pw_TradCombo)
		{
			Pw_TradCombo.DoTrad();
		}

		static void TradControl_ItemPanel(ItemPanel pCtrl)
		{
			ApplyToolTipTraductionOnControl(pCtrl, "Text");
			TradSubItemCollection(pCtrl.Items);
		}

		/// <summary>
		/// Only the PrimaryGrid's headers are translated; grid panels nested below it are not
		/// visited.
		/// </summary>
		static void TradControl_SuperGrid(SuperGridControl pCtrl)
		{
			// traduction des en-têtes du PrimaryGrid
			TradControl_GridPanel(pCtrl.PrimaryGrid);
		}

		/// <summary>
		/// Translates the Text of the column headers first and then of the group headers; row
		/// contents are not touched.
		/// </summary>
		static void TradControl_GridPanel(GridPanel gridPanel)
		{
			// traduction des columns
			for (var i = 0; i < gridPanel.Columns.Count; i++)
			{
				ApplyToolTipTraductionOnControl(gridPanel.Columns[i], "Text");
			}

			// group header
			for (var i = 0; i < gridPanel.ColumnHeader.GroupHeaders.Count; i++)
			{
				ApplyToolTipTraductionOnControl(gridPanel.ColumnHeader.GroupHeaders[i], "Text");
			}
		}
	}
}
