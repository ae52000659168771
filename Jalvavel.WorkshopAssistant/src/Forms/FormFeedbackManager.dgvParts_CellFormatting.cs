/*
 * Styles and reacts to the cells of three grids of feedback rows (parts, bars and bundles), and
 * forwards button, tab and text box events to the manager's methods. Each cell background starts
 * from the renderer's normal row color in HSL. Sorted columns get more saturation and 20 extra
 * darkening, and even SortGroup values are darkened 20 more than odd ones, so groups alternate. In
 * the bars grid, NESTING_BAR_NAME cells whose NESTING_BAR_CHU_PLO_NAM matches the translated
 * "Nesting Bar" act as links. The formatting, mouse enter and click handlers all use that same
 * test, so the link look, the hand cursor and opening the nesting always agree.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.Concurrent;
using ValvoNia.Base.Tools;
using DevComponents.DotNetBar.Rendering;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Configuration;
using ValvoNia.UI;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Metro;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using static Jalvavel.WorkshopAssistant.Modules.Context;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Labels;

namespace Jalvavel.WorkshopAssistant.Forms
{
	internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
	{
		/// <summary>
		/// Only rows bound to View_Feedback_Man_Row get the group background, and only in columns
		/// the row does not report as read-only. The COD_DISEGNO underline is applied afterwards
		/// and separately, so one cell can get both.
		/// </summary>
		private void dgvParts_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			// fade is the extra darkening for a sorted column and stays 0 unless the column takes
			// part in the sort.
			int fade=0;
			if ((base.Form.dgvParts.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row) != null)
			{
				View_Feedback_Man_Row row;
				bool isgroupsortcol = false;
				row = (base.Form.dgvParts.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row);
				if (row.IsReadOnlyProperty(base.Form.dgvParts.Columns[e.ColumnIndex].DataPropertyName) == false)
				{
					// The base color is the start color of the renderer's normal row background
					// gradient. The cast throws if GlobalManager.Renderer is not an
					// Office2007Renderer.
					HSLColor hsl = new HSLColor(((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);

					// A column counts as sorted if it matches the single SortProperty or any entry
					// of SortDescriptions. When SortProperty is null, the descriptions are not
					// examined.
					if (_primaryView.SortProperty == null)
						isgroupsortcol = false;
					else if (base.Form.dgvParts.Columns[e.ColumnIndex].DataPropertyName == _primaryView.SortProperty.Name)
						isgroupsortcol = true;
					else if (_primaryView.SortDescriptions != null && _primaryView.SortDescriptions.Count > 0)
					{
						foreach (System.ComponentModel.ListSortDescription sortDesc in _primaryView.SortDescriptions)
						{
							if (sortDesc.PropertyDescriptor.Name == base.Form.dgvParts.Columns[e.ColumnIndex].DataPropertyName)
							{
								isgroupsortcol = true;
								break;
							}
						}
					}
					// Example: a sorted column loses 20 luminosity in an odd group and 40 in an
					// even group. An unsorted column keeps the base luminosity in odd groups and
					// loses 20 in even groups.
					if (isgroupsortcol)
					{
						hsl.Saturation += 40;
						fade = 20;
					}
					// The row must implement ISortGroup, because the as cast would give null and
					// reading SortGroup would then throw.
					if ((row as ISortGroup).SortGroup % 2 > 0)
					{
						hsl.Luminosity -= fade;
					}
					else
					{
						hsl.Luminosity -= (20 + fade);
					}
					// The HSLColor is assigned straight to BackColor, relying on its conversion to
					// Color.
					e.CellStyle.BackColor = hsl;

					// This is set only on cells that received the group background.
					e.AllowCellFormattingOnSort = false;
				}
			}
			// Header cells with negative indexes are excluded here, while the block above indexes
			// Rows[e.RowIndex] without such a check.
			if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0) &&
				(base.Form.dgvParts.Columns[e.ColumnIndex].Name == "COD_DISEGNO"))
			{
				View_Feedback_Man_Row row;
				row = (base.Form.dgvParts.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row);
				// A new Font is built from the incoming one on each call. A null row, or one
				// without an assigned preparation degree, gets Regular, which drops any other
				// style the incoming font carried.
				e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, (row != null && row.IsAssignedPreparationDegree()) ? FontStyle.Underline : FontStyle.Regular);
			}
		}

		/// <summary>
		/// Rows whose Enabled is false are drawn in italic gray, and all other rows keep their
		/// current style.
		/// </summary>
		private void dgvParts_CellPainting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			// The sender is cast directly, so this handler may only be attached to SP_DataGridView
			// grids.
			SP_DataGridView dg = (SP_DataGridView)sender;
			if (dg.Rows[e.RowIndex].DataBoundItem is View_Feedback_Man_Row view)
			{
				if (view.Enabled == false)
				{
					e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, System.Drawing.FontStyle.Italic);
					e.CellStyle.ForeColor = System.Drawing.Color.Gray;
				}
			}
		}

		/// <summary>
		/// Uses the same coloring as the parts grid, but only _secondaryView's single SortProperty
		/// is checked. With no SortProperty, no cell gets a custom background.
		/// </summary>
		private void dgvBars_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			if (_secondaryView.SortProperty != null)
			{
				View_Feedback_Man_Row row;
				row = (base.Form.dgvBars.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row);
				if (row.IsReadOnlyProperty(base.Form.dgvBars.Columns[e.ColumnIndex].DataPropertyName) == false)
				{
					HSLColor hsl = new HSLColor(((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);
					int fade = 0;
					if (base.Form.dgvBars.Columns[e.ColumnIndex].DataPropertyName == _secondaryView.SortProperty.Name)
					{
						hsl.Saturation += 40;
						fade = 20;
					}
					if ((row as ISortGroup).SortGroup % 2 > 0)
						hsl.Luminosity -= fade;
					else
						hsl.Luminosity -= (20 + fade);
					e.CellStyle.BackColor = hsl;
				}
			}
			// Because the comparison uses the translation of "Nesting Bar", the link test follows
			// the current language. Cells that don't match are set back to black regular so a
			// reused style doesn't keep the link look.
			if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0) && (e.ColumnIndex < base.Form.dgvBars.Columns.Count))
			{
				System.Windows.Forms.DataGridViewColumn column = base.Form.dgvBars.Columns[e.ColumnIndex];
				View_Feedback_Man_Row affRow = (base.Form.dgvBars.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row);
				if (column != null)
				{
					if (column.DataPropertyName == "NESTING_BAR_NAME")
					{
						DataGridViewCell cell = base.Form.dgvBars.Rows[e.RowIndex].Cells[e.ColumnIndex];
						if (affRow.NESTING_BAR_CHU_PLO_NAM.ToString() == ValvoNia.Base.Traduction.TradWord("Nesting Bar"))
						{
							e.CellStyle.ForeColor = System.Drawing.Color.Blue;
							e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, System.Drawing.FontStyle.Underline);
						}
						else
						{
							e.CellStyle.ForeColor = System.Drawing.Color.Black;
							e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, System.Drawing.FontStyle.Regular);
						}
					}
				}
			}
		}

		/// <summary>
		/// A click opens the nesting only on a NESTING_BAR_NAME cell that passes the same test used
		/// in formatting. Clicks on the header row (index -1) are ignored.
		/// </summary>
		private void dgvBars_CellMouseClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				if ((e.ColumnIndex >= 0) && (e.ColumnIndex < base.Form.dgvBars.Columns.Count))
				{
					System.Windows.Forms.DataGridViewColumn column = base.Form.dgvBars.Columns[e.ColumnIndex];
					View_Feedback_Man_Row affRow = (base.Form.dgvBars.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row);
					if (column != null)
					{
						// The click reacts on the NESTING_BAR_NAME column, where the link style
						// and hand cursor are applied.
						if (column.DataPropertyName == "NESTING_BAR_NAME")
						{
							if (affRow.NESTING_BAR_CHU_PLO_NAM.ToString() == ValvoNia.Base.Traduction.TradWord("Nesting Bar"))
							{
								OpenNestingForProduction();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The cursor becomes a hand only over link cells. Any other cell in range resets it to
		/// default, and leaving any cell resets it too.
		/// </summary>
		private void dgvBars_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				if ((e.ColumnIndex >= 0) && (e.ColumnIndex < base.Form.dgvBars.Columns.Count))
				{
					System.Windows.Forms.DataGridViewColumn column = base.Form.dgvBars.Columns[e.ColumnIndex];
					View_Feedback_Man_Row affRow = (base.Form.dgvBars.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row);
					if (column != null)
					{
						if (column.DataPropertyName == "NESTING_BAR_NAME")
						{
							if (affRow.NESTING_BAR_CHU_PLO_NAM.ToString() == ValvoNia.Base.Traduction.TradWord("Nesting Bar"))
							{
								base.Form.dgvBars.Cursor = Cursors.Hand;
								return;
							}
						}
					}
					// This line is reached for every in-range cell that is not a link, including
					// rows whose column lookup found nothing.
					base.Form.dgvBars.Cursor = Cursors.Default;
				}
			}
		}

		private void dgvBars_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			base.Form.dgvBars.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Applies the parts-style coloring to bundles, based on _tertiaryView.SortProperty. The
		/// fade value is reset to 0 on every call before use.
		/// </summary>
		private void dgvBundles_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			int fade = 0;
			if (_tertiaryView.SortProperty != null)
			{
				View_Feedback_Man_Row row;
				row = (base.Form.dgvBundles.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row);
				if (row.IsReadOnlyProperty(base.Form.dgvBundles.Columns[e.ColumnIndex].DataPropertyName) == false)
				{
					HSLColor hsl = new HSLColor(((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);
					if (base.Form.dgvBundles.Columns[e.ColumnIndex].DataPropertyName == _tertiaryView.SortProperty.Name)
					{
						hsl.Saturation += 40;
						fade = 20;
					}
					if ((row as ISortGroup).SortGroup % 2 > 0)
						hsl.Luminosity -= fade;
					else
						hsl.Luminosity -= (20 + fade);
					e.CellStyle.BackColor = hsl;
				}
			}
		}

		/// <summary>
		/// This handler is shared by the grids' action events, and senders that are not
		/// SP_DataGridView are ignored.
		/// </summary>
		private void dgvGrid_Action(object sender, System.EventArgs e)
		{
			if (sender is SP_DataGridView grid)
				CheckMultiSelect(grid);
		}

		/// <summary>
		/// Buttons 1 to 6 each choose a search mode by calling the matching Set…SearchCommand
		/// method.
		/// </summary>
		private void btnCommand1_Click(object sender, System.EventArgs e)
		{
			SetFabjobSearchCommand();
		}

		private void btnCommand2_Click(object sender, System.EventArgs e)
		{
			SetProjectSearchCommand();
		}

		private void btnCommand3_Click(object sender, System.EventArgs e)
		{
			SetWorkstationSearchCommand();
		}

		private void btnCommand4_Click(object sender, System.EventArgs e)
		{
			SetDrawingSearchCommand();
		}

		private void btnCommand5_Click(object sender, System.EventArgs e)
		{
			SetAssemblySearchCommand();
		}

		private void btnCommand6_Click(object sender, System.EventArgs e)
		{
			SetProfileSearchCommand();
		}

		/// <summary>
		/// Buttons 7 to 11 run numbered commands, and for buttons 7, 8 and 9 the RunCommand number
		/// differs from the button number.
		/// </summary>
		private void btnCommand7_Click(object sender, System.EventArgs e)
		{
			RunCommand9();
		}

		private void btnCommand8_Click(object sender, System.EventArgs e)
		{
			RunCommand7();
		}

		private void btnCommand9_Click(object sender, System.EventArgs e)
		{
			RunCommand8();
		}

		private void btnCommand10_Click(object sender, System.EventArgs e)
		{
			RunCommand10();
		}

		private void btnCommand11_Click(object sender, System.EventArgs e)
		{
			RunCommand11();
		}

		private void tbStorage_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The OpsApi tab activates the operation view and every other tab switches to Venus mode.
		/// Either way, the logout timer is handled afterwards.
		/// </summary>
		private void tsModeChoser_SelectedTabChanged(object sender, System.EventArgs e)
		{
			if ((base.Form.tsModeChoser.SelectedTab == base.Form.tiOpsApi))
				OnActivateOperationApiView();
			else
				SwitchToVenusMode();

			LogoutTimerManager();
		}

		/// <summary>
		/// The OpsApi buttons all act on dgvOpsApi. The code and flag setters also pass _projects,
		/// and the drawing code setter also passes the company id from Context.
		/// </summary>
		private void btnOpsApiDisableShortCuts_Click(object sender, System.EventArgs e)
		{
			OperationHelper.SetOperationPhaseJobFlag(base.Form.dgvOpsApi, _projects);
		}

		private void btnOpsApiSetDrawingCode_Click(object sender, System.EventArgs e)
		{
			OperationHelper.SetOperationDrawingCommand(this.Context.CpyId, base.Form.dgvOpsApi, _projects);
		}

		private void btnOpsApiSetDrawingName_Click(object sender, System.EventArgs e)
		{
			OperationHelper.SetOperationDrawingName(base.Form.dgvOpsApi);
		}
		private void btnOpsApiSetJobCode_Click(object sender, System.EventArgs e)
		{
			OperationHelper.SetOperationJobCommand(base.Form.dgvOpsApi, _projects);
		}
		private void btnOpsApiSetStageCode_Click(object sender, System.EventArgs e)
		{
			OperationHelper.SetOperationPhaseCommand(base.Form.dgvOpsApi, _projects);
		}

		private void btnOpsApiSetStageName_Click(object sender, System.EventArgs e)
		{
			OperationHelper.SetOperationPhaseName(base.Form.dgvOpsApi);
		}

		private void btnOpsApiSetJobName_Click(object sender, System.EventArgs e)
		{
			OperationHelper.SetOperationJobName(base.Form.dgvOpsApi);
		}

		/// <summary>
		/// Only a change of the IMMAGINE property rebuilds the filters, with
		/// ProductionEntityType.None, and all other property changes are ignored.
		/// </summary>
		private void gestImmagine1_RefreshRequested(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IMMAGINE")
			{
				System.Console.WriteLine("COD IMMAGINE");
				AddFilters(ProductionEntityType.None);
			}
		}

		/// <summary>
		/// Leaving the storage box copies its text into ProductionFeedbackOptions.Storage in the
		/// local settings.
		/// </summary>
		private void tbStorage_Leave(object sender, System.EventArgs e)
		{
			ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Storage = base.Form.tbStorage.Text;
		}

		/// <summary>
		/// The location text is stored the same way as storage, each time focus leaves the box.
		/// </summary>
		private void tbLocation_Leave(object sender, System.EventArgs e)
		{
			ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Location = base.Form.tbLocation.Text;
		}

		private void tbLocation_Enter(object sender, System.EventArgs e)
		{
			if ((sender as TextBox) != null)
				(sender as TextBox).Focus();
		}

		/// <summary>
		/// Local settings are written through LocalSettingsHelper.SaveFile before the filters are
		/// rebuilt with no entity type.
		/// </summary>
		private void btnReloadIm_Click(object sender, System.EventArgs e)
		{
			LocalSettingsHelper.SaveFile(null);
			AddFilters(ProductionEntityType.None);
		}

		/// <summary>
		/// Selecting a workstation and logging out are both followed by handling the logout timer.
		/// </summary>
		private void btnSelectWorkstation_Click(object sender, System.EventArgs e)
		{
			SelectWorkstation();
			LogoutTimerManager();
		}

		private void btnLogOut_Click(object sender, System.EventArgs e)
		{
			LogOut();
			LogoutTimerManager();
		}

		private void btnShowOptions_Click(object sender, System.EventArgs e)
		{
			// OpenOptions is called like an event handler, with a null sender and empty event
			// args.
			OpenOptions(null, System.EventArgs.Empty);
		}
	}
}
