/*
 * Event data that carries a MacroDetailsViewInfo_Row together with the name of the property that
 * changed on it; the constructor sets both values once and the properties only read them.
 */
using System;

namespace NormeLin.Plm.WsMacro
{
    public class MacroDetailsRowChangedEventArgs : EventArgs
    {
        private MacroDetailsViewInfo_Row changedRow;
        private string propertyName;

        public MacroDetailsViewInfo_Row ChangedRow
        {
            get { return this.changedRow; }
        }

        public string PropertyName
        {
            get { return this.propertyName; }
        }

        public MacroDetailsRowChangedEventArgs(MacroDetailsViewInfo_Row changedRow, string propertyName)
        {
            this.changedRow = changedRow;
            this.propertyName = propertyName;
        }
    }
}
