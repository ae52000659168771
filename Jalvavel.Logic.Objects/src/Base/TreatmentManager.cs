/*
 * Holds pending treatment changes: saves to create and update keyed by Id, treatment Ids to
 * delete, and treatment-tooling links to create or delete.
 */
using System.Collections.Generic;
using System.Diagnostics;
using static Jalvavel.Logic.Objects.Base.TreatmentSave;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Only the create count is shown; all properties start null since nothing initialises them.
    /// </summary>
    [DebuggerDisplay("TreatmentToCreateKeyList={this.TreatmentToCreateKeyList?.Count}")]
    public class TreatmentManager : ITreatmentManager, ILogicObject
    {
        #region Properties
        public ITreatmentSaveKeyList TreatmentToCreateKeyList { get; set; }
        public ITreatmentSaveKeyList TreatmentToUpdateKeyList { get; set; }
        public HashSet<int> TreatmentToDeleteList { get; set; }
        public List<ITreatmentToolingSave> TreatmentToolingToCreateList { get; set; }
        public List<ITreatmentToolingSave> TreatmentToolingToDeleteList { get; set; }
        #endregion Properties
    }
}
