// FormFixMissmatchManager: the members its pieces name and no piece declares, written from their callers. The
// fields equivalenceColumn..controlsInitialized keep the names the pieces read (they fall where no readable piece holds a field); routines whose work
// no piece shows are declared and throw.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFixMissmatchManager
    {
        // the equivalence column the possible matches are looked up by (PRJ_CODE, DRW_CODE, ...), set by ShowMatches
        private string equivalenceColumn = "";
        // the unmatched value being corrected, and its group id (the tpaFctId/comId ShowMatches and Add receive)
        private string unmatchedValue = "";
        private int unmatchedGroupId = -1;
        // the step LoadMissmatch was called with
        private int currentStep;
        // set once InitializeControls has set up the manual feedback grid
        private bool controlsInitialized;
        // UpdateOnly's value; the raw grid's load flags
        private bool _updateOnly;
        private bool _isLoading;
        private bool _resetNeeded;
        private bool _initializingControlsAppearance;
        // the raw rows read in the slitting line, the line and the store (nothing fills them here)
        private FeedbackFbkRaw_Table _tblRowsInSlit;
        private FeedbackFbkRaw_Table _tblRowsInLine;
        private FeedbackFbkRaw_Table _tblRowsInMagasin;

        // the warning box's texts by error (format strings, {0} the translated text; their texts did not come with the
        // commit: in words, chosen) and the length format ({0} the value, {1} the unit)
        private static readonly IDictionary<QuarantineError, string> s_UpperText = new Dictionary<QuarantineError, string>
        {
            { QuarantineError.None, "Consolidation: {0}" + Environment.NewLine },
            { QuarantineError.NoDimensions, "No dimensions: {0}" + Environment.NewLine },
            { QuarantineError.Duplicated, "Duplicated: {0}" + Environment.NewLine },
            { QuarantineError.PartId, "Part: {0}" + Environment.NewLine },
            { QuarantineError.PartIdChanged, "Part changed: {0}" + Environment.NewLine },
            { QuarantineError.FixedrMissmatched, "Fixed mismatch: {0}" + Environment.NewLine },
            { QuarantineError.InconsistentProfile, "Inconsistent profile: {0}" + Environment.NewLine },
            { QuarantineError.InconsistentMaterial, "Inconsistent material: {0}" + Environment.NewLine },
            { QuarantineError.BarMaxLen, "Bar length: {0}" + Environment.NewLine },
        };
        private static readonly IDictionary<QuarantineError, string> s_MiddleText = new Dictionary<QuarantineError, string>
        {
            { QuarantineError.InconsistentProfile, "{0}" + Environment.NewLine },
            { QuarantineError.BarMaxLen, "{0}" + Environment.NewLine },
        };
        private static string s_BottomText => "Resolution: {0}";
        private static string s_LengthValueFormat => "{0} {1}";
        // the line break that puts the delay column's header on two lines
        private static readonly string CSEndOfLine = Environment.NewLine;

        // the FFE grid's load: UpdateOnlyFFE keeps the loaded quarantine tables, as LoadQuarantineTables without recycleAll
        private void LoadFFEDataPreferences(bool updateOnly)
        {
            LoadQuarantineTables(!updateOnly);
        }

        private void HideLoadingImage() { throw new NotImplementedException("FormFixMissmatchManager.HideLoadingImage: no piece shows the loading image"); }
        private void InitWsFilter() { throw new NotImplementedException("FormFixMissmatchManager.InitWsFilter: no piece shows the FFE workstation filter's set-up"); }
        private void DisplayFFECorrect() { throw new NotImplementedException("FormFixMissmatchManager.DisplayFFECorrect: no piece shows it"); }
        private void ChangedUrgent(bool urgent) { throw new NotImplementedException("FormFixMissmatchManager.ChangedUrgent: no piece shows it"); }
        private void SetCorrectionCanBeLock(bool canBeLocked) { throw new NotImplementedException("FormFixMissmatchManager.SetCorrectionCanBeLock: no piece shows it"); }
        private void ClearFeedbackDetailsPanel() { throw new NotImplementedException("FormFixMissmatchManager.ClearFeedbackDetailsPanel: no piece shows the details panel's fields"); }
        private void RipopolateFeedbackDetailsSummary(bool reload) { throw new NotImplementedException("FormFixMissmatchManager.RipopolateFeedbackDetailsSummary: no piece shows it"); }
        private void RipopolateMissmatchSummary(bool reload) { throw new NotImplementedException("FormFixMissmatchManager.RipopolateMissmatchSummary: no piece shows it"); }
        private void FillResultForFeedbackAggregation() { throw new NotImplementedException("FormFixMissmatchManager.FillResultForFeedbackAggregation: no piece shows it"); }
        private void FillUnmatchedFeedbackDetails(int schemaId, FbkConsolKind kind) { throw new NotImplementedException("FormFixMissmatchManager.FillUnmatchedFeedbackDetails: no piece shows it"); }
        private void GridFeedbackPossibleMatchItemsDeselect() { throw new NotImplementedException("FormFixMissmatchManager.GridFeedbackPossibleMatchItemsDeselect: no piece shows it"); }
        private void GridFeedbackPossibleMatchItemsSelectUnique(ListViewItem item) { throw new NotImplementedException("FormFixMissmatchManager.GridFeedbackPossibleMatchItemsSelectUnique: no piece shows it"); }
        private void OnBtnAddMatchClick(ListViewItem item) { throw new NotImplementedException("FormFixMissmatchManager.OnBtnAddMatchClick: no piece shows it"); }
        private void SetHMasterLabeContainer() { throw new NotImplementedException("FormFixMissmatchManager.SetHMasterLabeContainer: no piece shows it"); }
        private void AddPossbileMatch() { throw new NotImplementedException("FormFixMissmatchManager.AddPossbileMatch: no piece shows it"); }
        private void AddPossbileMatchWithOutLoad() { throw new NotImplementedException("FormFixMissmatchManager.AddPossbileMatchWithOutLoad: no piece shows it"); }
        private void EnableRepNestDependentButtons(bool enabled) { throw new NotImplementedException("FormFixMissmatchManager.EnableRepNestDependentButtons: no piece shows which buttons"); }
        private void AlterViewAccordingToInformerState() { throw new NotImplementedException("FormFixMissmatchManager.AlterViewAccordingToInformerState: no piece shows it"); }
        private void CalculateSIZIcon() { throw new NotImplementedException("FormFixMissmatchManager.CalculateSIZIcon: no piece shows it"); }
        private bool IsDataModified() { throw new NotImplementedException("FormFixMissmatchManager.IsDataModified: no piece shows which changes count"); }
    }
}
