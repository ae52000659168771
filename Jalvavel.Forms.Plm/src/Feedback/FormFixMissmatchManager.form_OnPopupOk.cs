/*
 * Handles the mismatch-fixing screen's events and fills its lists and summary grid. A date picked
 * in a popup calendar is written into a DataRow and shown as an icon in lvePossibleMatch.
 * LoadMissmatch fills lveUnmatched for a step and kind and records them in currentStep and
 * fbkConsolKind, and the Group.Tag values it sets are read back when items are matched. The add
 * handlers pass values on through Add and OnBtnAddMatchClick, using the shared unmatchedValue and
 * unmatchedGroupId fields. LoadMissmatchSummary rebuilds the per-workstation count grid from a
 * WorkstationSummary that is reused between calls.
 */
namespace Jalvavel.Forms.Plm.Feedback
{
    using global::ValvoNia.Base;
    using global::NormeLin.Plm;
    using global::Jalvavel.Forms.Data;
    using System;
    using global::NormeLin;
    using global::ValvoNia.Base.Enums;
    using global::NormeLin.Plm.Feedback;
    using global::Jalvavel.Forms.Data;
    using System.Collections.Generic;
    using global::System.Data;
    using global::System.Windows.Forms;
    using global::ValvoNia.Base.Extensions;
    using global::DevComponents.DotNetBar;
    using global::DevComponents.Editors.DateTimeAdv;

    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {
        /// <summary>
        /// The sender must be a PopupItem whose Tag is a DataRow. The calendar is looked up by the
        /// control name "monthCalendarAdv1", so if that control is renamed the lookup yields null
        /// and reading SelectedDate throws.
        /// </summary>
        private void form_OnPopupOk(object sender, EventArgs e)
        {
            DataRow row = ((PopupItem)sender).Tag as DataRow;
            MonthCalendarAdv calendar = ((PopupItem)form.ctxBtnDateV).PopupContainerControl.Controls["monthCalendarAdv1"] as MonthCalendarAdv;

            // The date 01/01/1880 is treated as "no date" and stored as DBNull, and any other date
            // is stored as picked. The column name depends on equivalenceColumn: for "X" it is
            // "CoherentData_X". That literal reads as the same date whether the culture puts the
            // day or the month first.
            row[$"CoherentData_{equivalenceColumn}"] = calendar.SelectedDate.Date == Convert.ToDateTime("01/01/1880") ? DBNull.Value : (object)calendar.SelectedDate;

            foreach (ListViewItem itemg in form.lvePossibleMatch.Items)
            {
                // This is a reference comparison, so only the list item tagged with this exact
                // DataRow object is updated.
                if (itemg.Tag as DataRow != row)
                    continue;

                // The second column shows image 0 when the row has no date and image 1 when it has
                // one.
                if (row[$"CoherentData_{equivalenceColumn}"] == DBNull.Value)
                    form.lvePossibleMatch.SetSubItemImage(itemg, itemg.SubItems[1], 0);
                else
                    form.lvePossibleMatch.SetSubItemImage(itemg, itemg.SubItems[1], 1);
                // Only the first item tagged with this row is updated.
                break;
            }
        }

        private void form_OnPostValueChanged(object sender, EventArgs e)
        {
            // The key is added only when it is non-null and its conversion does not give -1. The
            // value is then cleared so the same key is not added again on the next change.
            if (form.dbstbMulti.ValeurCleInt != null && form.dbstbMulti.ValeurCleInt.ToInt32(-1) != -1)
            {
                // unmatchedGroupId is not set here. It keeps whatever value the last handler or
                // bulk step stored.
                Add(form.dbstbMulti.ValeurCleInt.ToInt32(0), form.dbstbMulti.Text, unmatchedGroupId, false);
                form.dbstbMulti.ValeurCleInt = null;
            }
        }

        private void form_OnBtnAddMatchAllClick(object sender, EventArgs e)
        {
            if (global::ElnoRa.MessageBox.Show(Res.InfoAddMatchAllValues, Res.InfoAddMatchAllValuesTitle, SP_Message_Image.Information, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                form.lveUnmatched.SelectedItems.Clear();

                // The loop always takes item 0 and ends only when OnBtnAddMatchClick removes that
                // item from lveUnmatched. If an item stays in the list, the loop never finishes.
                while (form.lveUnmatched.Items.Count > 0)
                {
                    // unmatchedValue and unmatchedGroupId hold the current value and its group id for
                    // OnBtnAddMatchClick. Items with no group get -1.
                    unmatchedValue = form.lveUnmatched.Items[0].Text.Trim();
                    // Group.Tag is cast directly to int. It holds the comId that LoadMissmatch
                    // assigns when it creates the group.
                    unmatchedGroupId = form.lveUnmatched.Items[0].Group != null ? (int)form.lveUnmatched.Items[0].Group.Tag : -1;

                    OnBtnAddMatchClick(form.lveUnmatched.Items[0]);
                }
            }
        }

        private void form_OnBtnMarkHMasterClick(object sender, EventArgs e)
        {
            if (feedbackHMasterRow != null)
            {
                // The selected bar is saved, set to null and then restored, so the property
                // receives a different value before getting back the original one. The bar view is
                // then refreshed.
                FeedbackHMasterRow CurFbkHMaster = CurrentSelectedBar;
                feedbackHMasterRow.AddPartsToBar(feedbackHMasterRow);
                CurrentSelectedBar = null;
                CurrentSelectedBar = CurFbkHMaster;
                RefreshCurrentBar();
                SetHMasterLabeContainer();
            }
        }

        private void LoadMissmatchSummary()
        {
            // The summary object is reused across calls and cleared, so counts from the previous
            // load do not build up.
            if (workstationSummary == null)
                workstationSummary = new WorkstationSummary();
            else
                workstationSummary.Clear();

            if (workstationSummary != null)
            {
                // Both calls load into the same summary, once with true and once with false.
                workstationSummary.LoadWsMissmatchs(CurrentCompany.ID, true);
                workstationSummary.LoadWsMissmatchs(CurrentCompany.ID, false);

                form.dgvxMissmatchSummary.Rows.Clear();

                foreach (var x in workstationSummary.Values)
                {
                    // A row with WsId -1 is skipped only when every count is zero or less. Rows
                    // for other ids are shown even if all their counts are zero.
                    if (x.WsId == -1 && x.WorkstationMissmatchCount <= 0 && x.ProjectMissmatchCount <= 0 && x.DrawingMissmatchCount <= 0
                        && x.AssemblyMissmatchCount <= 0 && x.PartMissmatchCount <= 0 && x.ProfileMissmatchCount <= 0
                        && x.MaterialMissmatchCount <= 0 && x.TreatmentMissmatchCount <= 0
                        && x.MefMissmatchCount <= 0 && x.BarMissmatchCount <= 0 && x.EmployeeMissmatchCount <= 0)
                        continue;

                    var row = new DataGridViewRow();
                    // The first cell shows the workstation name only for ids above 0. Ids of 0 or
                    // less show the formatted text with the workstation mismatch count instead.
                    row.CreateCells(form.dgvxMissmatchSummary,
                                    x.WsId > 0 ? x.WsName : string.Format(Res.LblSearchAllWsFmt, x.WorkstationMissmatchCount),
                                    x.ProjectMissmatchCount,
                                    x.DrawingMissmatchCount,
                                    x.AssemblyMissmatchCount,
                                    x.PartMissmatchCount,
                                    x.ProfileMissmatchCount,
                                    x.MaterialMissmatchCount,
                                    x.TreatmentMissmatchCount,
                                    x.MefMissmatchCount,
                                    x.BarMissmatchCount,
                                    x.EmployeeMissmatchCount
                                    );
                    // The workstation id is kept in Tag so later handlers can tell which
                    // workstation a grid row stands for.
                    row.Tag = x.WsId;
                    // An id of 0 or more greys only the name cell. A negative id greys every count
                    // cell and leaves the name cell as it is.
                    if (x.WsId >= 0)
                    {
                        row.Cells[0].Style.BackColor = System.Drawing.Color.LightGray;
                    }
                    else
                    {
                        for (int i = 1; i < row.Cells.Count; i++)
                        {
                            row.Cells[i].Style.BackColor = System.Drawing.Color.Gray;
                        }
                    }

                    form.dgvxMissmatchSummary.Rows.Add(row);
                }
            }
        }

        private void LoadMissmatch(int step, FbkConsolKind fbkConsolKind)
        {
            // Kinds not listed here leave the group title unchanged. Every listed case uses the
            // same format string and only changes the title part, with Employee using the base
            // title.
            switch (fbkConsolKind)
            {
                case FbkConsolKind.Employee:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleBase);
                    break;
                case FbkConsolKind.Workstation:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleWorkstation);
                    break;
                case FbkConsolKind.Project:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleProject);
                    break;
                case FbkConsolKind.Assembly:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleAssembly);
                    break;
                case FbkConsolKind.Part:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitlePart);
                    break;
                case FbkConsolKind.Profile:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleProfile);
                    break;
                case FbkConsolKind.Treatment:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleTreatment);
                    break;
                case FbkConsolKind.Mef:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleStdWork);
                    break;
                case FbkConsolKind.Material:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleMaterial);
                    break;
                case FbkConsolKind.Drawing:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleDrawing);
                    break;
                case FbkConsolKind.Bar:
                    form.gpFix.Text = string.Format(Res.FixMissmatchEmployee, Res.FixMissmatchTitleBar);
                    break;
            }
            // The step and kind reach GetDataList only through its arguments, because the fields
            // are updated after this call.
            var obj = GetDataList(step, fbkConsolKind);

            this.fbkConsolKind = fbkConsolKind;
            currentStep = step;

            // A plain string list fills lveUnmatched without groups and disables the manual-match
            // controls. It then returns, so AddPossbileMatch is not called.
            if (obj is List<string> slist && slist.Count > 0)
            {
                form.lveUnmatched.Groups.Clear();
                form.lveUnmatched.Items.Clear();
                foreach (string str in slist)
                {
                    var listItem = new ListViewItem();
                    listItem.Text = str;
                    var listSubItem = new ListViewItem.ListViewSubItem();
                    listItem.SubItems.Add(listSubItem);
                    form.lveUnmatched.Items.Add(listItem);
                    // Every new item starts with image 0 in its second column.
                    form.lveUnmatched.SetSubItemImage(listItem, listSubItem, 0);
                }
                form.dbstbMulti.Enabled = false;
                form.btnAddSuggestion.Enabled = false;
                form.lvePossibleMatch.Enabled = false;
                form.pnlMatchProjects.Enabled = true;
                return;
            }
            if (obj is List<ComDependantItem> clist && clist.Count > 0)
            {
                form.lveUnmatched.Groups.Clear();
                form.lveUnmatched.Items.Clear();
                foreach (ComDependantItem comDependant in clist)
                {
                    ListViewGroup listViewGroup1 = null;
                    // Groups are matched by name with a linear search, so items from the same
                    // company end up in one group.
                    foreach (ListViewGroup listViewGroup2 in form.lveUnmatched.Groups)
                    {
                        if (listViewGroup2.Name == comDependant.comNam)
                        {
                            listViewGroup1 = listViewGroup2;
                            break;
                        }
                    }
                    if (listViewGroup1 == null)
                    {
                        listViewGroup1 = form.lveUnmatched.Groups.Add(comDependant.comNam, comDependant.comNam);
                        // This comId is what the bulk add reads back as unmatchedGroupId.
                        listViewGroup1.Tag = comDependant.comId;
                    }
                    var listItem = new ListViewItem();
                    listItem.Text = comDependant.itemName;
                    var listSubItem = new ListViewItem.ListViewSubItem();
                    listItem.SubItems.Add(listSubItem);
                    listViewGroup1.Items.Add(listItem);
                    // The item goes into both its group and the list view, because a ListViewGroup
                    // does not show items that are not also in the list view's Items collection.
                    form.lveUnmatched.Items.Add(listItem);
                    form.lveUnmatched.SetSubItemImage(listItem, listSubItem, 0);
                }
                AddPossbileMatch();
                form.pnlMatchProjects.Enabled = true;
            }
            else
                AddPossbileMatchWithOutLoad();
        }
    }
}
