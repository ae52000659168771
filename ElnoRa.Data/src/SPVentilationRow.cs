/*
 * Groups clickable DotNetBar items into one row bound to a DataRow and turns a click on any of its
 * items into a single row-level event. When an item is added, its Click is hooked to a shared
 * handler. That handler raises VentilationRowClic with the row's current DataRow. Dispose unhooks
 * that handler from the items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data.Properties;
using ValvoNia.Base;
using DevComponents.DotNetBar;
 
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;

namespace ElnoRa.Data
{
    #region Внутренний класc SPVentilationRow

    internal class SPVentilationRow : ItemContainer
    {
        /// <summary>
        /// Holds the DataRow sent with every click; it is read when the click happens, so setting
        /// Row after items are added still takes effect, and the event carries null if Row was
        /// never set.
        /// </summary>
        private DataRow _index;
        private SPVentilationRowType _rowType;
        private SPVentilationRowClicEventHandler _ventilationRowClic;

        public DataRow Row
        {
            get { return _index; }
            set { _index = value; }
        }

        public SPVentilationRowType RowType
        {
            get { return _rowType; }
            set { _rowType = value; }
        }

        
        public event SPVentilationRowClicEventHandler VentilationRowClic
        {
            // The handler chain lives in a private field, so the event can be raised only from
            // inside this class.
            add { _ventilationRowClic = (SPVentilationRowClicEventHandler)Delegate.Combine(_ventilationRowClic, value); }
            remove { _ventilationRowClic = (SPVentilationRowClicEventHandler)Delegate.Remove(_ventilationRowClic, value); }
        }

        public SPVentilationRow()
            : base()
        {
            MinimumSize = new Size(10, 25);
        }

        protected override void OnItemAdded(BaseItem objItem)
        {
            objItem.Click += new EventHandler(OnClicAssociate);
            base.OnItemAdded(objItem);
        }

        protected virtual void OnVentilationRowClic()
        {
            // With no subscribers the click is dropped and no event arguments are created.
            if (_ventilationRowClic != null)
                _ventilationRowClic(this, new SPVentilationRowClicEventArgs(_index));
        }

        void OnClicAssociate(object sender, EventArgs e)
        {
            OnVentilationRowClic();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (int i = 0; i < SubItems.Count; i++)
                    (SubItems[i]).Click -= new EventHandler(OnClicAssociate);
            }
            base.Dispose(disposing);
        }
    }

    #endregion
}
