using System;
using System.Collections.Generic;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// Shared state for all part blocks. TS and COD start empty and MFunctions starts as an empty
    /// list, so callers can test their length without a null check.
    /// </summary>
    public abstract class PartBlockBase
    {
        // ReSharper disable once InconsistentNaming
        public string TS { get; set; }
        // ReSharper disable once InconsistentNaming
        public string COD { get; set; }
        public List<string> MFunctions
        {
            get { return _MFunctions; }
            protected set { _MFunctions = value; }
        }
        private List<string> _MFunctions = new List<string>();
        public PartBlockBase()
        {
            TS = String.Empty;
            COD = String.Empty;
        }

        /// <summary>
        /// Copies TS and COD and adds each M function into this block's own list, so later changes
        /// to one block's list do not show in the other.
        /// </summary>
        public PartBlockBase(PartBlockBase other)
        {
            TS = other.TS;
            other.MFunctions.ForEach(p => _MFunctions.Add(p));
            COD = other.COD;
        }

        /// <summary>
        /// The group to which this block belongs.
        /// </summary>
        public int Group { get; private set; }

        /// <summary>
        /// The order in which this belongs.
        /// </summary>
        public GroupOrderType GroupOrderType { get; private set; }
        /// <summary>
        /// Sets group information.
        /// </summary>
        /// <param name="gNum">Group number.</param>
        /// <param name="orderType">The order type.</param>
        /// <returns>A reference to this.</returns>
        public PartBlockBase SetGroup(int gNum, GroupOrderType orderType)
        {
            Group = gNum;
            GroupOrderType = orderType;
            return this;
        }

        #region public void ReadBase(string buffer, bool fraction)
        /// <summary>
        /// Extracts data of the base class from the specified string.
        /// </summary>
        /// <param name="buffer">The string.</param>
        /// <param name="fraction">true to use fractions.</param>
        public void ReadBase(string buffer, bool fraction)
        {
            // Tokens are split on single spaces. Two spaces in a row give an empty token, which
            // the length checks below skip.
            string[] buffers = buffer.Split(' ');
            for (int i = 0; i < buffers.Length; i++)
            {
                var line = buffers[i];
                // Only a token of exactly four characters starting with "AH" is taken as TS, e.g.
                // "AH12".
                if (line.Length == 4 && line.Substring(0, 2) == "AH")
                {
                    TS = line;
                    continue;
                }
                // "MAC=" is tested before the M check so that such a token becomes COD and is not
                // added to MFunctions.
                if (line.Length > 3 && line.Substring(0, 4) == "MAC=")
                {
                    COD = line.Substring(4);
                    continue;
                }

                // Empty tokens and a lone "M" are ignored. Tokens such as "M3" are kept in the
                // order read, duplicates included.
                if (line.Length <= 1) continue;
                // The list is never cleared here, so reading again appends to what earlier reads
                // left.
                if (line.Substring(0, 1) == "M")
                    MFunctions.Add(line);
            }
        }
        #endregion
    }
}
