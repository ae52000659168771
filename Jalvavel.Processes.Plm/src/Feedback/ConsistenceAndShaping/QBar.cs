/*
 * Wraps a bar record and the part records grouped under it, using QRec's date and identifier
 * access. BarParts returns the list itself, so parts are added to it directly. Finish then gives
 * every part the bar's identifier, and PartDateTimeFits tests whether a part belongs to this bar.
 */
using NormeLin;
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
    [DebuggerDisplay("B#{this.Guid}, Statut={innerRecord[\"FFR_PRC_CNT\"] ?? -1},  NbParts={this.barParts?.Count}")]
    internal class QBar : QRec
    {
        /// <summary>
        /// Every constructor creates this list empty, so it is never null after construction.
        /// </summary>
        private List<QPart> barParts;
        private bool ctlFlag;

        internal bool CtlFlag
        {
            set
            {
                ctlFlag = value;
            }
            get
            {
                return ctlFlag;
            }
        }

        internal Row BarRecord
        {
            set
            {
                innerRecord = value;
            }
            get
            {
                return innerRecord;
            }

        }

        internal List<QPart> BarParts => barParts;

        internal QBar()
        {
            barParts = new List<QPart>();
        }

        internal QBar(Row br, QStation s)
        :this()
        {
            innerRecord = br;
            workstation = s;
        }

        internal override void SetFlag(int val)
        {
            base.SetFlag(val);
            
            foreach (QPart part in barParts)
                part.SetFlag(val);
        }

        internal void Finish()
        {
            // Empty and the all-ones identifier both count as unassigned, so a new one is made. It
            // is written into the bar's record, not into a field.
            if (Guid == Guid.Empty || Guid == GroupingManager.AllOnesGuid)
                Guid = Guid.NewGuid();

            foreach (QPart part in BarParts)
                part.Guid = Guid;
        }

        internal bool PartDateTimeFits(QPart p)
        {
            if (this.ProdBegin <= p.ProdBegin && ProdEnd >= p.ProdEnd)
            {
                // Inside the bar's window the part fits unless both sides carry different real
                // identifiers, and an unset or all-ones part identifier never blocks it. Example:
                // a bar from 08:00 to 09:00 and a part from 08:10 to 08:20 whose identifier is
                // all-ones gives true.
                if (Guid != Guid.Empty && p.Guid != Guid.Empty && p.Guid != GroupingManager.AllOnesGuid && Guid != p.Guid) return false;
                else return true;
            }
            else
            {
                // Outside the window the part is kept only by a shared group id other than -1, or
                // by a shared non-empty identifier.
                if (BarId == p.BarId && BarId != -1) return true;
                if (Guid != Guid.Empty && p.Guid != Guid.Empty && Guid == p.Guid) return true;
                return false;
            }
        }
    }
}
