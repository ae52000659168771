/*
 * Typed row wrapper for bar feedback. Each property reads and writes the column of the same name
 * on the underlying row and converts the value on read through extension helpers.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;

namespace Jalvavel.Interfaces.Lorbevia
{
  [System.Diagnostics.DebuggerDisplay("spBarId={this.spBarId}, cnc={this.cnc}, profile={this.profile}, length={this.length}, heat={this.heat}")]
  public class LorbeviaBarFeedback_Row : Row
  {
    public string spBarId { get { return this["spBarId"].ToStringValue(); } set { this["spBarId"] = value; } }
    public int cnc { get { return this["cnc"].ToInt32(0); } set { this["cnc"] = value; } }
    public string profile { get { return this["profile"].ToStringValue(); } set { this["profile"] = value; } }
    public decimal length { get { return this["length"].ToDecimal(); } set { this["length"] = value; } }
    public decimal remnant { get { return this["remnant"].ToDecimal(); } set { this["remnant"] = value; } }
    public Int64 tag { get { return this["tag"].ToInt64(); } set { this["tag"] = value; } }
    public string heat { get { return this["heat"].ToStringValue(); } set { this["heat"] = value; } }
    public DateTime endDate { get { return this["endDate"].ToDateTime(true); } set { this["endDate"] = value; } }
    /// <summary>
    /// On read, a null or DBNull cell gives TimeSpan.Zero. Any other value goes through its string
    /// form into TimeSpan.Parse, so "14:30:00" reads as 14 h 30 min and text that Parse rejects
    /// throws FormatException.
    /// </summary>
    public TimeSpan endTime { get {return this["endTime"].IsNullOrDbNull() == false ? (TimeSpan.Parse(this["endTime"].ToStringValue())) : TimeSpan.Zero; }
      set { this["endTime"] = value; }
    }

    public LorbeviaBarFeedback_Row(DataRow dtRow) : base(dtRow) { }

    public LorbeviaBarFeedback_Row(DataTable dt) : base(dt) { }

    /// <summary>
    /// This override sets no defaults, so a new row starts with whatever the table gives each
    /// column.
    /// </summary>
    public override void SetDefaultValue() { }
  }
}
