/*
 * Event handlers for a workflow layout form. The connection buttons write obligation, loop and
 * usage values into the row of the current connection. The zoom slider, zoom button and layout
 * manager are kept in step, and the zoom is set up when the form becomes visible in read mode.
 * Workstation events go to Open, EditWorkstationTimes, Bookmark and RefreshWs. Drag,
 * grid-selection and context-menu handlers choose their behaviour from the expanded side-bar panel
 * or the selected row.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Forms.Data;
using WorkflowMode = ElnoRa.Data.Alridex.LayoutGamme.WorkflowMode;
using WsType = ValvoNia.Base.WorkstationType.WsType;

namespace  Jalvavel.Forms.Plm
{
	public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T>
		where T : FormWorkflowBase
	{
		/// <summary>
		/// The button only ever writes one of two obligation values: fixed when checked,
		/// preferential when unchecked.
		/// </summary>
		private void Connection_btnNeededConnection_CheckedChanged(object sender, EventArgs e)
		{
			if(Form.btnNeededConnection.Checked)
				currentConnection.WsPathRow.WSP_OBL = WorkstationPath.OblFixed;
			else
				currentConnection.WsPathRow.WSP_OBL = WorkstationPath.OblPreferential;
		}

		private void scLoop_btnEndLoop_CheckedChanged(object sender, EventArgs e)
		{
			if(Form.btnEndLoop.Checked)
			{
				currentConnection.WsPathRow.WSP_LOO = LoopAttribute.End;
				// Unchecking the start button keeps the two loop buttons from being checked at the
				// same time.
				Form.btnStartLoop.Checked = false;
			}
			else
				currentConnection.WsPathRow.WSP_LOO = LoopAttribute.None;
		}

		private void Connection_btnStartLoop_CheckedChanged(object sender, EventArgs e)
		{
			if(Form.btnStartLoop.Checked)
			{
				currentConnection.WsPathRow.WSP_LOO = LoopAttribute.Start;
				// Same rule as the end-loop handler, applied the other way round.
				Form.btnEndLoop.Checked = false;
			}
			else
				currentConnection.WsPathRow.WSP_LOO = LoopAttribute.None;
		}

		/// <summary>
		/// This and the next three buttons each write one connection usage type into the current
		/// connection row.
		/// </summary>
		private void Connection_btnProcess_ButtonClick(object sender, EventArgs e)
		{
			currentConnection.WsPathRow.WSG_USI = ConnectionType.Process;
		}

		private void Connection_btnManualOperation_ButtonClick(object sender, EventArgs e)
		{
			currentConnection.WsPathRow.WSG_USI = ConnectionType.Manual;
		}

		private void Connection_btnSpecific_ButtonClick(object sender, EventArgs e)
		{
			currentConnection.WsPathRow.WSG_USI = ConnectionType.Specific;
		}

		private void Connection_btnLogistic_ButtonClick(object sender, EventArgs e)
		{
			currentConnection.WsPathRow.WSG_USI = ConnectionType.Logistic;
		}

		private void btnZoom_Click(object sender, EventArgs e)
		{
			// Only a click on the zoom button resets the zoom to 100. Setting the slider raises
			// zoomSlider_ValueChanged, which updates the text and the layout manager.
			if(sender is ButtonItem && sender == Form.btnZoom)
				Form.zoomSlider.Value = 100;
		}

		private void zoomSlider_ValueChanged(object sender, EventArgs e)
		{
			// The translated "zoomitembox" text is used as a format string, with the slider value
			// as its first placeholder.
			Form.btnZoom.Text = String.Format(Traduction.TradWord("zoomitembox"), Form.zoomSlider.Value);
			layoutManager.SetZoomValue(Form.zoomSlider.Value);
			Form.btnZoom.Refresh();
		}

		private void ws_Changed(object sender, EventArgs e)
		{
			Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
		}

		private void FormManager_VisibleChanged(object sender, EventArgs e)
		{
			// Zoom is only set up when the form becomes visible in read mode. The container
			// resizing below runs in every mode.
			if(Form.Visible && Form.Mode == WorkflowMode.Read)
			{
				// Zoom
				string zoomMemo = SpConfiguration.GetAttribute(ZoomLayoutKey, true);
				// A stored zoom is used only when it is non-empty and converts to a positive
				// number; otherwise a value is derived from the layout's fit zoom.
				if(!String.IsNullOrEmpty(zoomMemo) && zoomMemo.ToInt32(0) > 0)
				{
					Form.zoomSlider.Value = zoomMemo.ToInt32(0);
				}
				else
				{
					int zoomFit = Form.layout.GetZoomFit();
					// The fit zoom is raised to the next multiple of ten and kept within 50..100.
					// For example, 73 gives 80, exactly 70 also gives 80, 40 gives 50 and 95 gives
					// 100.
					if(zoomFit < 50)
						Form.zoomSlider.Value = 50;
					else if(zoomFit >= 50 && zoomFit < 60)
						Form.zoomSlider.Value = 60;
					else if(zoomFit >= 60 && zoomFit < 70)
						Form.zoomSlider.Value = 70;
					else if(zoomFit >= 70 && zoomFit < 80)
						Form.zoomSlider.Value = 80;
					else if(zoomFit >= 80 && zoomFit < 90)
						Form.zoomSlider.Value = 90;
					else if(zoomFit >= 90)
						Form.zoomSlider.Value = 100;
				}
			}

			// Correctif taille container
			foreach(Control ctrl in Form.stcLayout.Controls)
			{
				// Each child of the layout tab container is given the container's size.
				ctrl.Size = Form.stcLayout.Size;
			}
		}


		private void layoutPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			// The layout is drawn off-screen at its own size and painted at the page origin, with
			// no scaling to the page.
			using(var bitmap = new Bitmap( Form.layout.Bounds.Width, Form.layout.Bounds.Height ))
			{
				Form.layout.DrawToBitmap(bitmap, new Rectangle( 0, 0, Form.layout.Bounds.Width, Form.layout.Bounds.Height ));
				e.Graphics.DrawImage(bitmap, new Point(0, 0));
			}
		}

		private void workflow_BeforeCancel(object sender, EventArgs e)
		{
			this.BeforeCancel();
		}

		private void workflow_Cancelling(object sender, EventArgs e)
		{
			this.Cancel();
		}

		private void workstation_WorsktationOpen(object sender, WorsktationEventArgs e)
		{
			Workstation ws = sender as Workstation;
			// The open type defaults to workstation and is replaced only for the site, department
			// and stock types.
			OpenType ot = OpenType.Workstation;

			switch (ws.WorkstationViewRow.GetWorkstationType().Type)
			{
				case WsType.Site:
					ot = OpenType.Site;
					break;
				case WsType.Department:
					ot = OpenType.Departement;
					break;
				case WsType.Stock:
					ot = OpenType.Stock;
					break;
			}

			// The element is built from the workstation name, ProjectGuid.Null and the numeric
			// workstation id.
			this.Open(ot, new Element(ws.WorkstationViewRow.WsRow.WS_NAM.ToString(), ProjectGuid.Null, Convert.ToInt32(ws.WorkstationViewRow.WsRow.WS_ID)));
		}

		private void wsPopupMenu_Opening(object sender, WorkstationPopupOpenEventArgs e)
		{
			// Saving times from the popup is offered only while the save toolbar button is
			// disabled.
			e.CanSaveTimes = !Form.tsBtnSave.Enabled;
		}

		private void Workstation_EditWorkstationTimes(object sender, WorsktationEventArgs e)
		{
			EditWorkstationTimes(e.Workstation);
		}

		private void Workstation_Bookmark(object sender, WorsktationEventArgs e)
		{
			Bookmark(e.Workstation);
		}

		private void Workstation_RefreshWs(object sender, WorsktationEventArgs e)
		{
			RefreshWs(e.Workstation);
		}

		private void Workstation_DragDropTooling(object sender, DragDropToolingEventArgs e)
		{
			// Dropped tooling is added to the workstation only when the lock is not read-only.
			if(Verrou != Verrou.ReadOnly)
				e.Workstation.WorkstationViewRow.AddTooling(e.ToolingItem.DataRow);
		}

		private void sbItemLogicWs_MouseMove(object sender, EventArgs e)
		{
			if(Form.sbItemDrag.ExpandedPanel != Form.sbpiGrpProfil)
			{
				UpdateButtonAddRemoveGrpFab();
			}
		}

		private void superTabControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			// A drag from the tooling panel is cancelled unless a workstation function exists and
			// is in modification mode. A drag from the group profile panel is always cancelled.
			if(Form.sbItemDrag.ExpandedPanel == Form.sbpiTooling)
			{
				if(workstationFunction == null || !workstationFunction.bModification)
				{
					e.Action = DragAction.Cancel;
				}
			}
			else if(Form.sbItemDrag.ExpandedPanel == Form.sbpiGrpProfil)
				e.Action = DragAction.Cancel;
		}

		private void scLayout_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			UpdateButtonAddRemoveGrpFab();
		}

		private void wsDg_SelectedIndexChanged(object sender, WorkstationViewRowEventArgs e)
		{
			Layout layout = null;
			LayoutContainer container = null;
			Workstation workstation = null;

			// Layouts are searched in order, and the first one holding a workstation with this id
			// wins. An id that cannot be converted is looked up as -1.
			if(e.WorkstationViewRow != null)
			{
				// On cherche si un Workstation est associé avec ce WS_ID
				for(int i = 0; i < layoutManager.Count; i++)
				{
					Workstation ws = layoutManager[i].GetWorkstation(e.WorkstationViewRow.WS_ID.ToInt32(-1));
					if(ws != null)
					{
						workstation = ws;
						container = layoutManager[i].LayoutContainer;
                        layout = layoutManager[i];
						break;
					}
				}
			}

			if(container != null)
			{
				for(int i = 0; i < Form.stcLayout.Tabs.Count; i++)
				{
					// The matching tab is the one whose attached control has the container as its
					// first child. The workstation is selected in that layout before the tab
					// switches.
					if(((SuperTabItem)Form.stcLayout.Tabs[i]).AttachedControl.Controls[0] == container)
					{
						layout.SelectWorkstation(workstation);
						Form.stcLayout.SelectedTabIndex = i;
						return;
					}
				}
			}

			// This is reached when there is no row, no layout holds the workstation, or no tab
			// shows its container; the selection in the current layout is then cleared.
			GetSelectedLayout().SelectWorkstation(null);
		}

		private void mySuperTabControl1_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// Default cursors are used unless the drag comes from the workstation, site or
			// department panel.
			e.UseDefaultCursors = Form.sbItemDrag.ExpandedPanel != Form.sbpiWorkstation
				&& Form.sbItemDrag.ExpandedPanel != Form.sbpiSite
				&& Form.sbItemDrag.ExpandedPanel != Form.sbpiDepartement;
		}

		private void WsItemList_MouseClick(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				// The menu opens only on a single right click on an enabled workstation item. The
				// item is kept in Tag for cmItem_Click.
				if(e.Clicks == 1)
				{
					BaseItem bItem = Form.sbItemDrag.ExpandedPanel.ItemAtLocation(e.X, e.Y);

					if(bItem != null && bItem.Enabled)
					{
						if(bItem is WorkstationItem)
						{
							Form.cmItem.Tag = bItem;
							Form.cmItem.PopupMenu(Control.MousePosition);
						}
					}
				}
			}
		}

		private void cmItem_Click(object sender, EventArgs e)
		{
			if(Form.cmItem.Tag != null)
			{
				if(Form.cmItem.Tag is WorkstationItem)
				{
					WorkstationItem wsCopyItem = (WorkstationItem)Form.cmItem.Tag;
					if(ElnoRa.MessageBox.Show(string.Concat(
					string.Format("{0}{1}{1}", Traduction.TradWord("MsgDeletedData"), Environment.NewLine),
					string.Format("{0} - {1}", Form.sbItemDrag.ExpandedPanel.Text, wsCopyItem.Text)),
					Traduction.TradWord("titlemsgdeleted"), SP_Message_Image.Question, MessageBoxButtons.OKCancel, true) == DialogResult.OK)
					{
						// The row is removed from the table only after OK. The Tag is cleared
						// whether the user confirms or cancels.
						workstationViewTable.Remove(wsCopyItem.WorkstationViewRow);
					}

					Form.cmItem.Tag = null;
				}
			}
		}

		/// <summary>
		/// Empty virtual hooks; derived managers override them where needed.
		/// </summary>
		protected virtual void BeginOpenDialog()
		{ }

		protected virtual void EndOpenDialog()
		{ }

		protected virtual void ProductionToolingRemoved(ProductionToolingRemovedEventArgs e)
		{ }
	}
}
