/*
 * Handles the mismatch manager form's events. Lifecycle hooks reset and repopulate the summaries
 * after a save, persist graph settings on close and load aggregation results when shown. The
 * summary grid marks nonzero counts in red and opens unmatched details on double-click. The
 * unmatched and possible-match lists route clicks to match display, selection or editing. A popup
 * calendar edits a feedback date. Rows are reached through item tags, and their columns are named
 * by suffixing equivalenceColumn, as in Checked_{x} and DateFeedback_{x}.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using ValvoNia.Base.Configuration;

namespace Jalvavel.Forms.Plm.Feedback
{
public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
{
protected override void AfterSave()
{
base.AfterSave();

// The details panel and the updating and matching state are cleared before both summaries are
// repopulated.
ClearFeedbackDetailsPanel();
ResetUpdating();
ResetMatching();
RipopolateFeedbackDetailsSummary(false);
RipopolateMissmatchSummary(false);
}
protected override void BeforeClose()
{
base.BeforeClose();


// Graph configuration is saved only while the graph control is visible. The graphics button state
// is always stored, as the text of a bool.
if(Form.pmmGraphControl1.Visible)
{

Form.pmmGraphControl1.SaveConfigFileInfo();

}
SpConfiguration.SetAttribute("BtnGraphics_Checked",
Form.btnGraphics.Checked.ToString(), true);
}
protected override void FormVisible()
{
base.FormVisible();

FillResultForFeedbackAggregation();
}


void tabs_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
{
// All six toolbar controls are enabled only on the feedback manager tab. Any other tab disables
// them.
if(e.NewValue==Form.tiFbkMan)
{

Form.periodSelector.Enabled=true;
Form.btnRefreshFbkMan.Enabled=true;
Form.btnGraphics.Enabled=true;
Form.btnSelect.Enabled=true;
Form.btnUnselect.Enabled=true;
Form.btnInvert.Enabled=true;

}
else
{

Form.periodSelector.Enabled=false;
Form.btnRefreshFbkMan.Enabled=false;
Form.btnGraphics.Enabled=false;
Form.btnSelect.Enabled=false;
Form.btnUnselect.Enabled=false;
Form.btnInvert.Enabled=false;

}
}

void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
{
// Column 0 keeps its style. Other cells in data rows first reset to the grid defaults, so a reused
// style does not stay red. A value of 3 then turns red with white text, while 0 keeps the
// defaults.
if (e.ColumnIndex>0)
{
if((e.RowIndex>=0)&&(e.RowIndex<form.dgvxMissmatchSummary.Rows.Count))
{

e.CellStyle.BackColor=Form.dgvxMissmatchSummary.DefaultCellStyle.BackColor;

e.CellStyle.ForeColor=Form.dgvxMissmatchSummary.DefaultCellStyle.ForeColor;

if (Form.dgvxMissmatchSummary.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToInt32(0)>0)
{

e.CellStyle.BackColor=Color.Red;

e.CellStyle.ForeColor=Color.White;

}
}
}
}
void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
{
// Zero means no kind was chosen. Columns 1 to 10 map in order to Project through Employee, and any
// other column leaves zero.
FbkConsolKind kind=0;
if (e.ColumnIndex>0)
{
if((e.RowIndex>=0)&&(e.RowIndex<form.dgvxMissmatchSummary.Rows.Count))
{
var tag=Form.dgvxMissmatchSummary.Rows[e.RowIndex].Tag;
if(tag is Int32)
{
int schemaIDLight=tag.ToInt32(0);


switch (e.ColumnIndex)
{
case 1:
{
kind=FbkConsolKind.Project;

break;
}
case 2:
{
kind=FbkConsolKind.Drawing;

break;
}
case 3:
{
kind=FbkConsolKind.Assembly;

break;
}
case 4:
{
kind=FbkConsolKind.Part;

break;
}
case 5:
{
kind=FbkConsolKind.Profile;

break;
}
case 6:
{
kind=FbkConsolKind.Material;

break;
}
case 7:
{
kind=FbkConsolKind.Treatment;

break;
}
case 8:
{
kind=FbkConsolKind.Mef;

break;
}
case 9:
{
kind=FbkConsolKind.Bar;

break;
}
case 10:
{
kind=FbkConsolKind.Employee;

break;
}
}
// Details open only for a mapped column on a row whose Int32 tag is positive. Otherwise control
// falls through to the checks below.
if((kind!=0)&&(schemaIDLight>0))
{



FillUnmatchedFeedbackDetails(schemaIDLight,kind);

return;
}
}
}
}
// Column 0 of the last row opens Workstation details with -1 as the id. Any other click that is
// not handled clears the panel, for example column 11 on row 2.
if((e.ColumnIndex==0)&&(e.RowIndex==Form.dgvxMissmatchSummary.Rows.Count-1))
{

FillUnmatchedFeedbackDetails((-1),FbkConsolKind.Workstation);

}
else
{


ClearFeedbackDetailsPanel();
}
}

void lveUnmatched_MouseClick(object sender, MouseEventArgs e)
{
var info=Form.lveUnmatched.HitTest(e.Location);
if (info.Item!=null)
{

// Only subitems 0 and 1 are handled; clicks on other subitems are ignored.
int index=info.Item.SubItems.IndexOf(info.SubItem);
if(index!=0)
{
if (index!=1)
return;
}
else
{
if (Form.lveUnmatched.SelectedItems.Count==1)
{

ShowItemMatches(info.Item);

}
else
{


GridFeedbackPossibleMatchItemsDeselect();
}
return;
}

// On subitem 1, an item that is already selected gets its unique matches selected. Otherwise it
// becomes the only selection and the list takes focus.
if (Form.lveUnmatched.SelectedItems.Contains(info.Item))
{

GridFeedbackPossibleMatchItemsSelectUnique(info.Item);

}
else
{


Form.lveUnmatched.SelectedItems.Clear();
info.Item.Selected=true;
Form.lveUnmatched.Focus();
}

}
else
{


// A click on empty space deselects the possible-match items.
GridFeedbackPossibleMatchItemsDeselect();
}

}
void lveUnmatched_SelectedIndexChanged(object sender, EventArgs e)
{
// Matches are shown only for a single selection. A multiple or empty selection deselects them.
if (Form.lveUnmatched.SelectedItems.Count==1)
{

ShowItemMatches(Form.lveUnmatched.SelectedItems[0]);

}
else
{


GridFeedbackPossibleMatchItemsDeselect();
}
}

void lveUnmatched_ItemChecked(object sender, ItemCheckedEventArgs e)
{
// Items without a DataRow tag are ignored. The row is written only when its stored 1/0 value
// differs from the check state.
var row = e.Item.Tag as DataRow;
if (row!=null)
{
int check=e.Item.Checked ? 1:0;
if (row[string.Format("Checked_{0}", equivalenceColumn)].ToInt32(0)!=check)
{

row[string.Format("Checked_{0}", equivalenceColumn)]=check;

// Checking an item unchecks every other item in the possible-match list.
if (e.Item.Checked)
{

foreach(ListViewItem item in this.form.lvePossibleMatch.Items)
{
if(item!=e.Item)
item.Checked=false;
}
}
}
}
}
void matched_MouseClick(object sender, MouseEventArgs e)
{
var info=Form.lvePossibleMatch.HitTest(e.Location);
if (info.Item!=null)
{
// Only subitem 1 reaches the update. It gets the row tag, which may be null, and the click point
// in screen coordinates.
var subItem=info.Item.SubItems.IndexOf(info.SubItem);
if (subItem!=0)
{

if(subItem!=1)
//only react if we click on the first or second item
return;
}
else
{


return;
}

var row=info.Item.Tag as System.Data.DataRow;
UpdatePossibleMath(row,Form.lvePossibleMatch.PointToScreen(e.Location));

}
}
void productItem_PopupOpen(object sender, EventArgs e)
{
// A new calendar is built and added to the popup container each time the popup opens.
PopupContainerControl popupControl = ((PopupItem)form.ctxBtnDateV).PopupContainerControl;
MonthCalendarAdv mCalendar = new MonthCalendarAdv();
mCalendar.AutoSize=true;

mCalendar.CommandsBackgroundStyle.Class="";
mCalendar.CommandsBackgroundStyle.CornerType=DevComponents.DotNetBar.eCornerType.Square;
mCalendar.TodayButtonVisible = true;
mCalendar.ClearButtonVisible = true;
mCalendar.BackgroundStyle.Class="";
mCalendar.BackgroundStyle.CornerType=DevComponents.DotNetBar.eCornerType.Square;
mCalendar.BackgroundStyle.BorderBottom=DevComponents.DotNetBar.eStyleBorderType.Solid;
mCalendar.BackgroundStyle.BorderBottomWidth=1;
mCalendar.BackgroundStyle.BorderColorSchemePart=DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
mCalendar.BackgroundStyle.BorderLeft=DevComponents.DotNetBar.eStyleBorderType.Solid;
mCalendar.BackgroundStyle.BorderLeftWidth=1;
mCalendar.BackgroundStyle.BorderRight=DevComponents.DotNetBar.eStyleBorderType.Solid;
mCalendar.BackgroundStyle.BorderRightWidth=1;
mCalendar.BackgroundStyle.BorderTop=DevComponents.DotNetBar.eStyleBorderType.Solid;
mCalendar.BackgroundStyle.BorderTopWidth=1;
mCalendar.NavigationBackgroundStyle.Class="";
mCalendar.NavigationBackgroundStyle.CornerType=DevComponents.DotNetBar.eCornerType.Square;
mCalendar.NavigationBackgroundStyle.BackColor2SchemePart=DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
mCalendar.NavigationBackgroundStyle.BackColorGradientAngle=90;
mCalendar.NavigationBackgroundStyle.BackColorSchemePart=DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
mCalendar.BackgroundStyle.BackColor=System.Drawing.SystemColors.Window;
mCalendar.DisplayMonth=new DateTime(2011,11,1);
mCalendar.FirstDayOfWeek=System.DayOfWeek.Monday;
mCalendar.MultiSelect=false;
mCalendar.ContainerControlProcessDialogKey=true;
mCalendar.MarkedDates=new DateTime[]{};
mCalendar.AnnuallyMarkedDates=new DateTime[]{};
mCalendar.MonthlyMarkedDates=new DateTime[]{};
mCalendar.WeeklyMarkedDays=new DayOfWeek[]{};
mCalendar.Name="mCalendar";

DataRow row=(sender as PopupItem).Tag as DataRow;

// The stored feedback date is preselected only when the column is not DBNull.
if (row[string.Format("DateFeedback_{0}", equivalenceColumn)] != DBNull.Value)
{

mCalendar.SelectedDate=Convert.ToDateTime(row[string.Format("DateFeedback_{0}", equivalenceColumn)]);

}

// The popup is sized to the calendar, and the calendar is then placed at the popup's client
// origin.
popupControl.Controls.Add(mCalendar);
popupControl.ClientSize = mCalendar.Size;
mCalendar.Location = popupControl.ClientRectangle.Location;
}
}
}
