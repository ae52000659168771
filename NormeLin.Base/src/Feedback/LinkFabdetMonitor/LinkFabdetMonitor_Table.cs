/*
 * Splits the link-monitor table into a generic base that holds the table description and a
 * concrete table bound to LinkFabdetMonitor_Row. The concrete table saves through
 * LinkFabdetMonitor_Factory.Save, which depends on an earlier PlmMain lookup.
 */
using System.Data.Common;
using static NormeLin.Base.Feedback.LinkFabdetMonitor.LinkFabdetMonitor_Table;

namespace NormeLin.Base.Feedback.LinkFabdetMonitor
{
    public class LinkFabdetMonitor_Table : LinkFabdetMonitorBase_Table<LinkFabdetMonitor_Row>
    {
        public LinkFabdetMonitor_Table(SP_DataTable dt) : base(dt) { }
        public LinkFabdetMonitor_Table() { }
        protected override void GoFactorySave()
        {
            LinkFabdetMonitor_Factory.Save(this);
        }
    }
    /// <summary>
    /// The type constraint lets a derived table use any row built on LinkFabdetMonitorBase_Row,
    /// such as the one with name columns, with this same description.
    /// </summary>
    public class LinkFabdetMonitorBase_Table<T> : Table<T> where T : LinkFabdetMonitorBase_Row
    {
        public LinkFabdetMonitorBase_Table(SP_DataTable dt) : base(dt) { }
        public LinkFabdetMonitorBase_Table() { }

        protected override void SetDescription()
        {
            nomTable = global::ed.azm(571334);
            CreateColumn(global::ed.azm(571306), global::ed.azm(571314));
            CreateKey(global::ed.azm(571324), global::ed.azm(571271));
            sChampId = string.Empty;
            CreateStandardColumn(false, true, false, true);
        }
    }
}
