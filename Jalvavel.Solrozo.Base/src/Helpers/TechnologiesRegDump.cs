using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Helpers {
    /// <summary>
    /// A list of Technologies (<seealso cref="TechnologyRegDump"/>) from the COMTOS-registry that billet generates.
    /// </summary>
    public class TechnologiesRegDump : List<TechnologyRegDump> {

        /// <summary>
        /// full qualified registry key of TechnologyRegDump List
        /// </summary>
        public string TechnoRegKey { get; set; }

        /// <summary>
        /// Return true when all <see cref="TechnologyRegDump.TechnoIndex"/> and <see cref="TechnologyRegDump.Position"/> are properly indexed (ascending from 1)
        /// </summary>
        /// <returns></returns>
        public bool IsProperlyIndexed() {
            // Comparison is by string, so a value such as "01" counts as not properly indexed. An
            // empty list returns true.
            int i = 0;
            while (i < Count) {
                // Both fields must equal the 1-based position. For example, the third entry needs
                // Position "3" and TechnoIndex "3".
                if (this[i].Position != (i + 1).ToString() || this[i].TechnoIndex != (i + 1).ToString()) {
                    return false;
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// update <see cref="TechnologyRegDump.TechnoIndex"/> and <see cref="TechnologyRegDump.Position"/> to be properly ascending from 1
        /// </summary>
        public void Reindex() {
            // Only renumbers and keeps the list order. For example, three entries get "1", "2" and
            // "3", so IsProperlyIndexed returns true afterwards.
            for (int i = 0; i < Count; i++) {
                string key;
                this[i].Position = key = (i + 1).ToString();
                this[i].TechnoIndex = key;      // in both is really the same !
            }
        }
    }
}
