/*
 * Keeps rows dated in the current month and needs no input, so it builds no editor and has no
 * value to serialize. Both filter strings are rebuilt from the clock on every read. StringFilter's
 * upper bound is the current instant, while SqlStringFilter's upper bound is the following
 * midnight.
 */
using System;
using System.Windows.Forms;
using ElnoRa.NormeLinGridView;
using System.Globalization;

namespace ElnoRa.NormeLinGridView.Filters.DateTimeFilter
{
  public class DateTimeThisMonthFilter : BaseFilter {
    #region constructor
    public DateTimeThisMonthFilter(System.Windows.Forms.DataGridViewColumn column) : base(column) {
    }

    #endregion

    #region public properties
    public override string Name {
      get {
        return "Ce mois-ci";
      }
    }

    #endregion

    #region public methods
    public override string StringFilter {
      get {
        DateTime now = DateTime.Now;
        DateTime firstDay = new DateTime(now.Date.Year, now.Date.Month, 1);
        // The upper bound is the current instant, so StringFilter leaves out times later today.
        string endDate = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "{0}", now);
        string startDate = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "{0}", firstDay);
        return string.Format("({0} >= '{1}' and {0} <= '{2}')", DataPropertyName, startDate, endDate);
      }
    }

    public override string SqlStringFilter {
      get {
        DateTime today = DateTime.Today.Date;
        DateTime nextDay = today.AddDays(1);
        // Built from today, so the range runs from the first of the current month up to the end
        // of today, also on the last day of a month.
        DateTime firstDay = new DateTime(today.Year, today.Month, 1);
        // The format items are out of argument order: {2} is the first of the month and {1} is
        // tomorrow's midnight. This gives a half-open range that covers all of today.
        return string.Format(CultureInfo.InvariantCulture, "WHERE ([tblPersonne].[{0}] >= '{2:yyyyMMdd}' and [tblPersonne].[{0}] < '{1:yyyyMMdd}')", DataPropertyName, nextDay.Date, firstDay);
      }
    }

    public override string SerializedFilterValue {
      get {
        return null;
      }
      set {
      }
    }

    #endregion

    #region protected methods
    /// <summary>
    /// Both editors are null, so no input control is shown for this filter.
    /// </summary>
    protected override void BuildEditors() {
      ControlEditor = null;
      Editor = null;
    }
    #endregion
  }
}
