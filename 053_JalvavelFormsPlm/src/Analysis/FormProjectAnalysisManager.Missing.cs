// FormProjectAnalysisManager: the fields its pieces (of several versions) use and no piece declares, written from those callers.
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormProjectAnalysisManager
    {
        /// <summary>The company whose filters, castings, feedback types and nestings the screen loads (the cpyId its
        /// factories take): the current company, as the sibling analysis screens read it (FormWsOeeManager).</summary>
        private int _prjId => CurrentCompany.ID;

        /// <summary>The update mode the constructor decides from the ids it is opened on (ModeUpdate).</summary>
        private bool IsModeUpdate() => ModeUpdate;
    }
}
