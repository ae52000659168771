/*
 * Typed row for a workstation link record, reading and writing its columns through the base Row
 * indexer. The LNK_DIR property does not read this row: it looks the direction up in the LinkTable
 * of the owning WsLink_Table and caches the matching Link_Row in linkRow. The row also implements
 * IReadOnlyPropertyObject, under which only LNK_NAM is editable. A change to LNK_NAM also raises a
 * change for LinkDirection, and new rows start with LNK_ID set to -1.
 */
using System;
using ValvoNia.Base.Data;
using C = ValvoNia.Base.DbColumnsConst;
using T = ValvoNia.Base.DbTablesConst;
using NormeLin.Plm.WsLink;
using NormeLin.Base.Link;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;


namespace NormeLin.Plm.WsLink
{
    public class WsLink_Row : Row, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Cache for the LNK_DIR lookup. It is cleared when no lookup is possible and replaced when
        /// its LNK_ID no longer matches this row's LNK_ID.
        /// </summary>
        private Link_Row linkRow;
        public object WS_ID
        {
            get
            {
                return this[C.WS_ID];
            }
            set
            {
                this[C.WS_ID] = value;
            }
        }
        
        public int LNK_ID
        {
            get
            {
                return this[C.LNK_ID].ToInt32();
            }
            set
            {
                this[C.LNK_ID] = value;
            }
        }

        public string LNK_NAM
        {
            get
            {
                return this[C.LNK_NAM].ToString();
            }
            set
            {
                this[C.LNK_NAM] = value;
            }
        }

        /// <summary>
        /// Reads the LNK_DIR column stored in this row itself, whereas LNK_DIR goes through the
        /// link table.
        /// </summary>
        public string LNK_DIRForSubContractor 
        {
            get
            {
                return this[C.LNK_DIR].ToString();
            }
             
        }

       
        /// <summary>
        /// Gets the linkdirection string value
        /// </summary>
        /// <value>LNK_DIR is DBNull if the link table is not available or the LNK_ID is not set, otherwise the direction of the link LNK_ID</value>
        public object LNK_DIR
        {
            get
            {
                var wsl_tbl = this.Table as WsLink_Table;
                // An LNK_ID of -1 means no link is set, which is the value SetDefaultValue gives
                // new rows.
                if (wsl_tbl == null || wsl_tbl.LinkTable == null || CompareFunctions.NullOrDbNull(LNK_ID) || LNK_ID.ToInt32(-1) == -1)
                {
                    linkRow = null;
                    return DBNull.Value;
                }

                // The cache is refreshed only when the ids differ: a cached link with id 5 and a
                // row now holding 8 triggers a new FindPrimaryKey.
                if (linkRow == null || linkRow.LNK_ID.ToInt32(-1) != LNK_ID.ToInt32(-1))
                {
                    linkRow= wsl_tbl.LinkTable.FindPrimaryKey(LNK_ID);
                }
                    
                // If FindPrimaryKey finds no row for LNK_ID, linkRow is null here and DBNull
                // comes back.
                if (linkRow == null)
                    return DBNull.Value;
                return linkRow.LNK_DIR;
            }
           
        }

        public WsLink_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {


        }

        public WsLink_Row(System.Data.DataTable dt)
            : base(dt)
        {

        }

        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
            // Listeners of the derived link direction are told whenever the link name changes.
            if (sProp == C.LNK_NAM)
            {
                NotifyPropertyChanged(T.LinkDirection);
            }
        }

        #region interface
        /// <summary>
        /// Every property except LNK_NAM reports as read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName) { return PropertyName != C.LNK_NAM; }
        public bool CanDeleteObject() { return true; }
 
        #endregion interface
        public override void SetDefaultValue()
        {
            LNK_ID = -1;
        }
    }
}
