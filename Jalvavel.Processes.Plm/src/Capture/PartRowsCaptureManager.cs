/*
 * Captures only the part rows handed to the constructor instead of querying them. GetRowIds
 * returns the dictionary's keys, and GetPartRow looks each row up by PCE_ID in that same
 * dictionary. Both give null when the dictionary is null or empty, or when it lacks the key.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Capture
{
    /// <summary>
    /// Tabellenbild der PART_TABLE
    /// Lediglich reagierend
    /// </summary>
    public class PartRowsCaptureManager : PartCaptureManager
    {
        #region Private Fields

        private Dictionary<int, Part_Row> _partRows;

        #endregion Private Fields

        #region Public Constructors

        public PartRowsCaptureManager(Dictionary<int, Part_Row> partRows) : base(1)
        {
            // The reference is kept, so later changes the caller makes to the dictionary show up
            // in the lookups.
            _partRows = partRows;
        }

        #endregion Public Constructors

        #region Public Properties

        public override string Name => "PartRowsCapture";

        #endregion Public Properties

        #region Public Methods

        public override void Dispose()
        {
            base.Dispose();

            // After Dispose, GetRowIds and GetPartRow both return null.
            _partRows = null;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// The id argument is ignored; the keys come only from the stored dictionary.
        /// </summary>
        protected override List<int> GetRowIds(int id)
        {
            if (_partRows != null && _partRows.Count > 0)
                return _partRows.Keys.ToList();

            return null;
        }

        protected override Part_Row GetPartRow(int pceId)
        {
            if (_partRows != null && _partRows.ContainsKey(pceId))
            {
                return _partRows[pceId];
            }

            return null;
        }

        #endregion Protected Methods
    }
}
