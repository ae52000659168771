/*
 * Base row for the casting items grid. Each property reads one column of the wrapped DataRow,
 * using column names held by the owning CastingItems_Table. Subclasses override properties to
 * blank or replace values for their level. DisplayName builds a part label, with optional GUID
 * details, when PCE_NAM is set, and a nesting label otherwise. Dispose runs once: it raises
 * Disposing through OnDisposing and then drops the table reference, so column properties cannot be
 * read afterwards. Every property reports as read-only, and the row never allows deletion.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Analysis.CastingItems
{
    [System.Diagnostics.DebuggerDisplay("MEF_NAM={this.MEF_NAM}, FFC_NEST={this.FFC_NEST}, NES_BON={this.NES_BON}, BAR_IDT={this.BAR_IDT}, PCE_NAM={this.PCE_NAM}")]
    public class CastingItems_Row : Row, IExpandObject, IDisposable, IReadOnlyPropertyObject
    {
        /// <summary>
        /// isDisposing blocks re-entry if a Disposing handler calls Dispose again.
        /// </summary>
        protected bool isDisposed = false;
        protected bool isDisposing = false;
        /// <summary>
        /// The constructor requires this reference to be non-null, and Dispose sets it back to
        /// null.
        /// </summary>
        protected CastingItems_Table castingItemsTable = null;

        public CastingItems_Table CastingItemsTable => this.castingItemsTable;

        /// <summary>
        /// Plain storage for Expand; CastingItem and CastingSubItem replace it with computed
        /// behaviour.
        /// </summary>
        private object expand = null;
        public virtual object Expand
        {
            get { return this.expand; }
            set { this.expand = value; }
        }

        /// <summary>
        /// The backing delegate is kept in a field so OnDisposing can copy it before invoking.
        /// </summary>
        private EventHandler Disposing_ = null;
        public event EventHandler Disposing
        {
            add { this.Disposing_ = (EventHandler)Delegate.Combine(this.Disposing_, value); }
            remove { this.Disposing_ = (EventHandler)Delegate.Remove(this.Disposing_, value); }
        }

        #region Optimize data

        public virtual object CST_NAM => this[this.CastingItemsTable.CST_NAM];

        public virtual object CST_SUP => this[this.CastingItemsTable.CST_SUP];

        /// <summary>
        /// When the indexer returns null or DBNull, the value is read straight from the underlying
        /// DataRow.
        /// </summary>
        public virtual object FFC_TYP => !this[this.CastingItemsTable.FFC_TYP].IsNullOrDbNull() ? this[this.CastingItemsTable.FFC_TYP] : base.DataRow[this.CastingItemsTable.FFC_TYP];

        /// <summary>
        /// BarId
        /// </summary>
        public object BAR_ID => this[this.CastingItemsTable.BAR_ID];

        /// <summary>
        /// Nestbar
        /// </summary>
        public virtual object FFC_NEST => this[this.CastingItemsTable.FFC_NEST];

        public object BAR_IDT => this[this.CastingItemsTable.BAR_IDT];

        public object MEF_ID => this[this.CastingItemsTable.MEF_ID];

        public object ITM_ORD => this[this.CastingItemsTable.ITM_ORD];

        public virtual object MEF_NAM => this[this.CastingItemsTable.MEF_NAM];

        public virtual object NES_BON => this[this.CastingItemsTable.NES_BON];

        public virtual object COM_NAM => this[this.CastingItemsTable.COM_NAM];

        public virtual object DWG_NAM => this[this.CastingItemsTable.DWG_NAM];

        public virtual object ASS_NAM => this[this.CastingItemsTable.ASS_NAM];

        public virtual object PCE_NAM => this[this.CastingItemsTable.PCE_NAM];

        public virtual object WS_NAM => this[this.CastingItemsTable.WS_NAM];

        public virtual object WS_NEXT => this[this.CastingItemsTable.WS_NEXT];

        public virtual object PCS_ID => this[this.CastingItemsTable.PCS_ID];

        public virtual object FFC_PRF => this[this.CastingItemsTable.FFC_PRF];

        public virtual object FFC_LEN => this[this.CastingItemsTable.FFC_LEN];

        public virtual object FFC_WDT => this[this.CastingItemsTable.FFC_WDT];

        public virtual object FFI_RS_GUID => this[this.CastingItemsTable.FFI_RS_GUID];

        public virtual object FFI_RS_GUID_SUB => this[this.CastingItemsTable.FFI_RS_GUID_SUB];

        /// <summary>
        /// Only DBNull falls back to Param.Unite; a null from the indexer is returned unchanged.
        /// </summary>
        public virtual object NST_UNI => this[this.CastingItemsTable.NST_UNI] != DBNull.Value ? this[this.CastingItemsTable.NST_UNI] : Param.Unite;

        /// <summary>
        /// The label is rebuilt on every read, so it always reflects the current column values.
        /// </summary>
        public string DisplayName => getDisplayName();

        public virtual object NB => this[this.CastingItemsTable.NB];

        /// <summary>
        /// DATE_DEBUT and DATE_FIN read the table's DATE_DEBUTH and DATE_FINH columns.
        /// </summary>
        public virtual object DATE_DEBUT => this[this.CastingItemsTable.DATE_DEBUTH];

        public virtual object DATE_FIN => this[this.CastingItemsTable.DATE_FINH];

        public virtual object BAR_GUID => this[this.CastingItemsTable.BAR_GUID];

        #endregion

        #region Creation / Destruction

        /// <summary>
        /// Throws ArgumentNullException when no table is given.
        /// </summary>
        public CastingItems_Row(DataRow dtRow, CastingItems_Table castingItemsTable) : base(dtRow)
        {
            if (castingItemsTable == null)
            {
                throw new ArgumentNullException();
            }
            this.castingItemsTable = castingItemsTable;
        }

        private string getDisplayName()
        {
            if (this.isPart())
            {
                var partDisplayNameTmp = StringFunctions.GetPartDisplayName(COM_NAM.ToStringValue(), DWG_NAM.ToStringValue(), ASS_NAM.ToStringValue(), PCE_NAM.ToStringValue());

                // GUID details are added only when GUID handling is enabled and FFI_RS_GUID has a
                // value. The ExecGuid part is added only with pre-assembly enabled and a sub GUID
                // present. The result has the form "<part>[ProjectGuid=x | ExecGuid=y ]".
                if (Param.GestionGuid)
                {
                    if (!FFI_RS_GUID.IsNullOrDbNull())
                    {
                        string guidInfo_ = "[ProjectGuid=" + ProjectGuid.FormatGUID(FFI_RS_GUID.ToString().Trim());
                        if (Param.bPreAssemblage)
                        {
                            if (!FFI_RS_GUID_SUB.IsNullOrDbNull())
                            {
                                guidInfo_ += " | ExecGuid=" + ProjectGuid.FormatGUID(FFI_RS_GUID_SUB.ToString().Trim());
                            }
                        }
                        guidInfo_ += " ]";
                        partDisplayNameTmp += guidInfo_;
                    }
                }
                return partDisplayNameTmp;
            }
            else
            {
                List<string> displayNameSplit = new List<string>();

                // MEF_NAM is left out when blank, but FFC_NEST and NES_BON are always added, with
                // DBNull giving "". For example, FFC_NEST "N1" with NES_BON DBNull gives "N1 | ".
                if (!string.IsNullOrWhiteSpace(MEF_NAM.ToStringValue(string.Empty))) displayNameSplit.Add(MEF_NAM.ToString());
                displayNameSplit.Add(FFC_NEST.ToString());
                displayNameSplit.Add(NES_BON.ToString());

                return string.Join(" | ", displayNameSplit.ToArray());
            }
        }

        /// <summary>
        /// A row counts as a part when PCE_NAM is neither null nor DBNull.
        /// </summary>
        private bool isPart()
        {
            // Object avec la valeur PCE_NAM renseignée
            return !PCE_NAM.IsNullOrDbNull();
        }

        protected virtual void OnDisposing()
        {
            // The handler is copied to a local so the null check and the call use the same
            // delegate.
            EventHandler disposing_ = this.Disposing_;
            if (disposing_ != null)
            {
                disposing_(this, new EventArgs());
            }
        }

        public void Dispose()
        {
            // A second call, or a call made while disposing is in progress, does nothing.
            if (!isDisposed && !isDisposing)
            {
                isDisposing = true;
                OnDisposing();
                isDisposing = false;
                castingItemsTable = null;

                isDisposed = true;
            }
        }

        #endregion

        #region Interface IReadOnlyPropertyObject

        /// <summary>
        /// Always true, whatever the property name.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return true;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        #endregion
    }
}
