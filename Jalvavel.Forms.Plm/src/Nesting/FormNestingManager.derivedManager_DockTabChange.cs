/*
 * Persists and restores the nesting manager's docking layout and switches the preview when the
 * active dock panel changes. LoadConfigFile runs LoadDockLayout, which may create the full-screen
 * manager, and only then applies saved full-screen flags to individual panels. SaveConfigFile
 * writes panel sizes, cell sizes and a filter state, then SaveDockPanels writes the layout strings
 * and full-screen flags that the load path reads back. The full-screen flags are stored as "0" or
 * "1" and read back through an integer conversion.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms.Data;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Nesting
{
	public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
	{
		/// <summary>
		/// Two panels form a pair, the current nesting info panel and the imbrication tree view
		/// panel. Moving between them only reselects an item in the preview. Any other change
		/// rebuilds the preview through UpdatePreviewPanel.
		/// </summary>
		void derivedManager_DockTabChange(object sender, ActiveDockContainerChangedEventArgs e)
		{
			// Only a panel that has just become inactive is handled; the flag7 flag, a repeat of
			// the current panel and the graphic dock item are ignored so the preview is not
			// rebuilt for them.
			if (!e.IsActive && e.Item != null && !flag7 && activeDock != e.Item.Name && e.Item.Name != config_GraphicControlDockItem)
			{
				// True unless the move is between the two paired panels, in either direction.
				if (!(activeDock == config_CurrentNestingInfoDockPanel && e.Item.Name == config_TreeViewImbricationControlDockPanel)
					&& !(activeDock == config_TreeViewImbricationControlDockPanel && e.Item.Name == config_CurrentNestingInfoDockPanel))
				{
					Log.WriteLog(LogEventType.Debug, "active dockitem changed", "", "");
					// Recording the name first means a repeated event for the same panel fails the
					// activeDock check above and is ignored.
					activeDock = e.Item.Name;
					UpdatePreviewPanel();
					return;
				}

				activeDock = e.Item.Name;
				if (activeDock == config_CurrentNestingInfoDockPanel)
				{
					OptimizeCuttingItem currentItem = null;
					// The bounds check turns a missing row or out-of-range index into a null item.
					// For example, SelectedIndex -1 (nothing selected) or 3 with only 3 child rows
					// both pass null on.
					if (currentNestingPreviewPanel.NestingBarRow != null
						&& currentNestingPreviewPanel.SelectedIndex > -1
						&& currentNestingPreviewPanel.SelectedIndex < currentNestingPreviewPanel.NestingBarRow.ChildRows.Count)
						currentItem = currentNestingPreviewPanel.NestingBarRow.ChildRows[currentNestingPreviewPanel.SelectedIndex];

					UpdatePreviewPanelSelectedItem(currentItem, false);
				}
				else if (activeDock == config_TreeViewImbricationControlDockPanel)
				{
					// The tree view panel shows the item last selected in the tree rather than one
					// taken from the preview panel's row.
					UpdatePreviewPanelSelectedItem(selectedOptimizeCuttingItem, false);
				}
			}
		}

		/// <summary>
		/// Layout stays suspended while docks are restored so panels are not laid out once per
		/// step; flag9 is raised for the whole load and cleared at the end.
		/// </summary>
		protected virtual void LoadConfigFile()
		{
			GetBarManager().ParentForm.SuspendLayout();
			GetBarManager().SuspendLayout = true;
			flag9 = true;

			// LoadDockLayout must run before the full-screen block below, since it is where
			// fullScreenManager can be created.
			LoadDockLayout();
			LoadDockPanels();
			CreateDockControls();
			GetPreviewPanelDockString();

			// Each tree view is optional, so cell sizes are restored only for the ones that exist.
			if (tvNestingProgress != null)
				tvNestingProgress.LoadCellSize(config_NestingProgressStateDockPanelSize);
			if (tvNestingProgressStock != null)
				tvNestingProgressStock.LoadCellSize(config_NestingProgressStockStateDockPanelSize);
			GetBarManager().SuspendLayout = false;
			GetBarManager().ParentForm.ResumeLayout();

			if (fullScreenManager != null)
			{
				fullScreenManager.GetBarManager().SuspendLayout = true;

				string tmp = SpConfiguration.GetAttribute("config_NestingGraphicControlDockIsFullScreen", true);
				// A stored value such as "1" converts to 1 and then to true, which moves the
				// graphic preview to full screen; an empty value leaves it docked.
				if (!string.IsNullOrEmpty(tmp) && Convert.ToBoolean(Convert.ToInt32(tmp))) previewControlDockPanel.DockToFullScreen();

				tmp = SpConfiguration.GetAttribute("config_CurrentNestingInfoDockPanelIsFullScreen", true);
				if (!string.IsNullOrEmpty(tmp) && Convert.ToBoolean(Convert.ToInt32(tmp))) CurrentNestingInfoDockPanel.DockToFullScreen();

				tmp = SpConfiguration.GetAttribute("config_GeneralNestingInfoDockPanelIsFullScreen", true);
				if (!string.IsNullOrEmpty(tmp) && Convert.ToBoolean(Convert.ToInt32(tmp))) GeneralNestingInfoDockPanel.DockToFullScreen();

				fullScreenManager.GetBarManager().SuspendLayout = false;
				fullScreenManager.GetBarManager().ParentForm.ResumeLayout();
			}

			flag9 = false;
		}
		/// <summary>
		/// All writes sit between BeginMassUpdate and EndMassUpdate so they are grouped into one
		/// configuration update. Panels that were never created are skipped.
		/// </summary>
		protected virtual void SaveConfigFile()
		{
			//Save Config
			SpConfiguration.BeginMassUpdate(true);

			if (previewControlDockPanel != null)
			{
				SaveDockPanelSize(config_ApercuPanelSize, previewControlDockPanel.Size);
				SetPreviewPanelDockString();
			}
			if (treeViewStockControlDockPanel != null)
			{
				SaveDockPanelSize(config_TreeViewStockPanelSize, treeViewStockControlDockPanel.Size);
			}
			if (treeViewImbricationControlDockPanel != null)
			{
				SaveDockPanelSize(config_TreeViewImbricationPanelSize, treeViewImbricationControlDockPanel.Size);
			}
			if (partControlDockPanel != null)
			{
				SaveDockPanelSize(config_partPanelSize, partControlDockPanel.Size);
			}
			if (bundleControlDockPanel != null)
			{
				SaveDockPanelSize(config_BundleControlDockPanel, bundleControlDockPanel.Size);
			}
			if (nestingProgressStateDockPanel != null)
			{
				SaveDockPanelSize(config_NestingProgressStateDockPanel, nestingProgressStateDockPanel.Size);
			}
			if (tvNestingProgress != null)
			{
				tvNestingProgress.SaveCellSize(config_NestingProgressStateDockPanelSize);
			}
			if (tvNestingProgressStock != null)
			{
				tvNestingProgressStock.SaveCellSize(config_NestingProgressStockStateDockPanelSize);
			}
			if (tvNestingProgressStock != null)
			{
				tvNestingProgressStock.SaveCellSize(config_NestingProgressStockStateDockPanelSize);
			}
			// Stored as the boolean's text, "True" or "False", unlike the "0"/"1" full-screen
			// flags.
			SpConfiguration.SetAttribute(config_NotTotallyNestedFilter, ((FormNesting)Form).btnNotTotallyNested.Checked.ToString(), true);

			SaveDockPanels();

			SpConfiguration.EndMassUpdate();
		}

		private void LoadDockLayout()
		{
			if (GetBarManager() != null)
			{
				string dockString = SpConfiguration.GetAttribute(config_DockStringLayout, true);
				// An empty stored layout, or one that begins with "<dock", is replaced by the
				// initial layout string.
				if (string.IsNullOrEmpty(dockString) || dockString.StartsWith("<dock"))
					dockString = GetInitConfigStringLayout();

				if (!string.IsNullOrEmpty(dockString))
				{
					// If the bar manager rejects the string, the exception is discarded and the
					// layout already in place stays.
					try { GetBarManager().Definition = dockString; }
					catch { }
				}

				string isFullScreen = SpConfiguration.GetAttribute("config_isFullScreen", true);
				string fullScreenDockString = SpConfiguration.GetAttribute("config_FullScreenDockString", true);
				try
				{
					// The full-screen window is opened only when the flag converts to true and a
					// saved dock string exists. It is created at most once per manager instance.
					if (!string.IsNullOrEmpty(isFullScreen) && Convert.ToBoolean(Convert.ToInt32(isFullScreen)) && !string.IsNullOrEmpty(fullScreenDockString))
					{
						if (fullScreenManager == null)
						{
							fullScreenManager = new FormFullScreenManager((UserControl)Form);
							fullScreenManager.Load();
							fullScreenManager.Show();
							fullScreenManager.SetDockString(fullScreenDockString);
						}
					}
				}
				catch { }
			}
		}
		private void SaveDockPanels()
		{
			try
			{
				if (GetBarManager() != null)
				{
					// The same layout definition is written under both keys. LoadDockLayout reads
					// it back from config_DockStringLayout.
					SpConfiguration.SetAttribute(config_DockStringLayout, GetBarManager().Definition, true);
					SpConfiguration.SetAttribute(config_DockString, GetBarManager().Definition, true);
				}
			}
			catch { }

			if (fullScreenManager != null)
			{
				// With a full-screen manager open, its layout and the state of each of the three
				// panels are saved so LoadConfigFile can reopen them.
				SpConfiguration.SetAttribute("config_isFullScreen", "1", true);
				SpConfiguration.SetAttribute("config_FullScreenDockString", fullScreenManager.GetDockString(), true);


				if (previewControlDockPanel.IsFullScreen) SpConfiguration.SetAttribute("config_NestingGraphicControlDockIsFullScreen", "1", true);
				else SpConfiguration.SetAttribute("config_NestingGraphicControlDockIsFullScreen", "0", true);

				if (CurrentNestingInfoDockPanel.IsFullScreen) SpConfiguration.SetAttribute("config_CurrentNestingInfoDockPanelIsFullScreen", "1", true);
				else SpConfiguration.SetAttribute("config_CurrentNestingInfoDockPanelIsFullScreen", "0", true);

				if (GeneralNestingInfoDockPanel.IsFullScreen) SpConfiguration.SetAttribute("config_GeneralNestingInfoDockPanelIsFullScreen", "1", true);
				else SpConfiguration.SetAttribute("config_GeneralNestingInfoDockPanelIsFullScreen", "0", true);
			}
			else
			{
				// Without a full-screen manager, every full-screen key is reset, so the next
				// LoadDockLayout does not open one.
				SpConfiguration.SetAttribute("config_isFullScreen", "0", true);
				SpConfiguration.SetAttribute("config_FullScreenDockString", string.Empty, true);
				SpConfiguration.SetAttribute("config_NestingGraphicControlDockIsFullScreen", "0", true);
				SpConfiguration.SetAttribute("config_CurrentNestingInfoDockPanelIsFullScreen", "0", true);
				SpConfiguration.SetAttribute("config_GeneralNestingInfoDockPanelIsFullScreen", "0", true);
			}
		}
	}
}
