// Members of the project screen's manager (FormProjectManager) that its pieces call and no piece declares; written from
// those callers. The pieces show no work for most routines: those are declared and throw, so the screen stops there.
using System;
using System.Collections.Generic;
using System.Threading;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;

namespace Jalvavel.Forms.Plm
{
    public partial class FormProjectManager
    {
        /// <summary>The two scheduling workers that WaitThreadScheduling/WaitThreadScheduling2 wait for (no piece starts them).</summary>
        private Thread thread;
        private Thread thread2;

        /// <summary>Set when the account managers' list changes its text (btnChangeManagersItem_OnPropertyChanged); nothing reads it.</summary>
        private bool m_HasChanged;

        /// <summary>The chart selector (quantity or weight) redraws the profile pie from the summary table.</summary>
        private void cbChart_IndexChanged(object sender, EventArgs e)
        {
            GeneratePieChart();
        }

        private void eme() { throw new NotImplementedException("FormProjectManager.eme: the standard-type change routine is in no piece"); }
        private void ejr() { throw new NotImplementedException("FormProjectManager.ejr: the routine run before a unit change is in no piece"); }
        private void ejs() { throw new NotImplementedException("FormProjectManager.ejs: the routine run before a unit change is in no piece"); }
        private void elg() { throw new NotImplementedException("FormProjectManager.elg: the package unit change routine is in no piece"); }
        private void OnObjectCreated() { throw new NotImplementedException("FormProjectManager.OnObjectCreated is in no piece"); }
        private void f_ContractChanged() { throw new NotImplementedException("FormProjectManager.f_ContractChanged is in no piece"); }
        private void ValidateChildProjectGoTo() { throw new NotImplementedException("FormProjectManager.ValidateChildProjectGoTo is in no piece"); }
        private void ReleaseProjectViews() { throw new NotImplementedException("FormProjectManager.ReleaseProjectViews is in no piece"); }
        private void OnDocument() { throw new NotImplementedException("FormProjectManager.OnDocument is in no piece"); }
        private void ResetDocumentToolbar() { throw new NotImplementedException("FormProjectManager.ResetDocumentToolbar is in no piece"); }
        private void UpdateMaxNesting() { throw new NotImplementedException("FormProjectManager.UpdateMaxNesting is in no piece"); }
        private void UpdateMaxNestingDate() { throw new NotImplementedException("FormProjectManager.UpdateMaxNestingDate is in no piece"); }
        private void UpdateMinNestingDate() { throw new NotImplementedException("FormProjectManager.UpdateMinNestingDate is in no piece"); }
        private void RefreshDtb() { throw new NotImplementedException("FormProjectManager.RefreshDtb is in no piece"); }
        private void LoadProjectImage() { throw new NotImplementedException("FormProjectManager.LoadProjectImage is in no piece"); }
        private void LoadProjectFiles(bool reload) { throw new NotImplementedException("FormProjectManager.LoadProjectFiles is in no piece"); }
        private void IndicatorsForProject() { throw new NotImplementedException("FormProjectManager.IndicatorsForProject is in no piece"); }
        private void LoadSummaryLengthFilter() { throw new NotImplementedException("FormProjectManager.LoadSummaryLengthFilter is in no piece"); }
        private void SetStatutManagerStripProviderRowsCount(bool visible) { throw new NotImplementedException("FormProjectManager.SetStatutManagerStripProviderRowsCount is in no piece"); }
        private void UpdateTabDataCount() { throw new NotImplementedException("FormProjectManager.UpdateTabDataCount is in no piece"); }
        private void LoadTabIndicator() { throw new NotImplementedException("FormProjectManager.LoadTabIndicator is in no piece"); }
        private void LoadFeedbackScheduling() { throw new NotImplementedException("FormProjectManager.LoadFeedbackScheduling is in no piece"); }
    }
}
