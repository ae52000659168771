using ValvoNia.Base.Enums;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// Holds the input of the short-code process; the constructor rejects a blank column, an empty
    /// id list and Level.Null.
    /// </summary>
    public class AffectToolingsByShortCodeArgs
    {
        #region Fields

        string column = string.Empty;
        IEnumerable<int> selectedIds;
        Level level = Level.Null;
        bool useSeparator = true;
        string separator = ",";

        #endregion

        #region Constructor

        public AffectToolingsByShortCodeArgs(string column, IEnumerable<int> selectedIds, Level level, bool useSeparator, string separator)
        {
            // IsNullOrWhiteSpace already covers the empty case.
            if (string.IsNullOrEmpty(column) || string.IsNullOrWhiteSpace(column))
            {
                throw new ArgumentNullException("strategy");
            }

            // Count() walks the sequence; a lazy sequence is walked again when the ids are read
            // later.
            if (selectedIds == null || selectedIds.Count() == 0)
            {
                throw new ArgumentNullException("unsureIds");
            }

            if (level == Level.Null)
            {
                throw new ArgumentNullException("Level.NONE");
            }

            this.column = column;
            this.selectedIds = selectedIds;
            this.level = level;
            this.useSeparator = useSeparator;
            // The separator is not checked, so a null or empty one is only noticed when codes are
            // split with UseSeparator set.
            this.separator = separator;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Column qui contient les codes etiquettes
        /// </summary>
        public string Column { get { return column; } }

        /// <summary>
        /// PRO_ID ou PCE_ID des parts à mettre à  jour.
        /// </summary>
        public IEnumerable<int> SelectedIds { get { return selectedIds; } }

        public Level Level { get { return level; } }

        /// <summary>
        /// si le sépérateur est utilisé
        /// </summary>
        public bool UseSeparator { get { return useSeparator; } }

        /// <summary>
        /// Used only when UseSeparator is true.
        /// </summary>
        public string Separator { get { return separator; } }

        #endregion
    }
}
