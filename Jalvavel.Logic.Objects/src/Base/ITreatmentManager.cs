/*
 * Collects pending treatment changes: keyed lists of treatments to create and update, identifiers
 * to delete, and treatment–tooling links to create or delete.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Base
{
    public interface ITreatmentManager : ILogicObject
    {
        ITreatmentSaveKeyList TreatmentToCreateKeyList { get; set; }

        ITreatmentSaveKeyList TreatmentToUpdateKeyList { get; set; }

        /// <summary>
        /// A HashSet, so adding the same identifier twice queues only one deletion.
        /// </summary>
        HashSet<int> TreatmentToDeleteList { get; set; }

        List<ITreatmentToolingSave> TreatmentToolingToCreateList { get; set; }

        List<ITreatmentToolingSave> TreatmentToolingToDeleteList { get; set; }
    }
}
