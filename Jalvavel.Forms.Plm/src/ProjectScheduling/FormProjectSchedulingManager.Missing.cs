// Members of the project scheduling manager that its pieces use and no piece declares, written from those callers.
// Fields hold what the callers show (-1 / "" mean no feedback-type filter); routines whose work no piece shows throw.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa.Data.Alridex;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager
    {
        /// <summary>The type of the state field; no piece reads or sets a member of it.</summary>
        private class SchedulingState { }

        private int _filterFeedbackTypeId = -1;
        private string _filterPropertyValue = "";
        /// <summary>Set when the synthesis is switched on while the alarm filter was: the end of the reload switches it back on.</summary>
        private bool reapplySynthesis;
        /// <summary>Height of the spacer rows and width of the margin column, in pixels (chosen: no piece gives it).</summary>
        private int _verticalSpacing = 10;
        /// <summary>Checked before the context menu offers its week items; no piece sets it, so it stays null.</summary>
        private object ttu;
        /// <summary>The line whose editor the double-click opens (read back when the editor shows).</summary>
        private ManagedFormData editedLineData;
        /// <summary>The names of the projects and their drawings, phases and jobs by PRJ_ID that the editor's keys are read from; no piece fills it.</summary>
        private System.Data.DataTable projectNamesTable;

        private static Exception Missing(string name) =>
            new NotImplementedException("FormProjectSchedulingManager." + name + ": in no piece of the commit");

        private (HashSet<int>, HashSet<int>, HashSet<int>) tuq() => throw Missing(nameof(tuq));
        private void tuy(LateLoadingDataRequiredEventArgs e, HashSet<int> a, HashSet<int> b, HashSet<int> c, HashSet<int> d) => throw Missing(nameof(tuy));
        private void tvi(LateLoadingDataRequiredEventArgs e, HashSet<int> a, HashSet<int> b, HashSet<int> c, HashSet<int> d) => throw Missing(nameof(tvi));
        private void tuz(LateLoadingDataRequiredEventArgs e, HashSet<int> a, HashSet<int> b, HashSet<int> c, HashSet<int> d) => throw Missing(nameof(tuz));
        private void tvq(object sender, EventArgs e) => throw Missing(nameof(tvq));
        private void tur() => throw Missing(nameof(tur));
        private void ProcessSchedulingAreaCellSelectEvents(object sender, DataGridViewCellEventArgs e) => throw Missing(nameof(ProcessSchedulingAreaCellSelectEvents));
        private void FilterProjects() => throw Missing(nameof(FilterProjects));
        private void DisplayAll() => throw Missing(nameof(DisplayAll));
        private void FillWeekDateInView() => throw Missing(nameof(FillWeekDateInView));
        private void btnRefresh_Click(object sender, EventArgs e) => throw Missing(nameof(btnRefresh_Click));
        private void btnSubContracting_CheckedChanged(object sender, EventArgs e) => throw Missing(nameof(btnSubContracting_CheckedChanged));
        private void dgvPlanning_MouseDown(object sender, MouseEventArgs e) => throw Missing(nameof(dgvPlanning_MouseDown));
        private void RefreshData() => throw Missing(nameof(RefreshData));
        private void OnTableauRowEnter(object sender, EventArgs e) => throw Missing(nameof(OnTableauRowEnter));
    }
}
