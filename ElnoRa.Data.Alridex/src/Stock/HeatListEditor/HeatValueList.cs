/*
 * A list of heats whose text form is their numbers joined with commas.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElnoRa.Data.Alridex.Stock.HeatListEditor {
  public class HeatValueList : List<HeatValue> {
    public HeatValueList() { }
    public HeatValueList(IEnumerable<HeatValue> enumerable) : base(enumerable) {
    }

    public override string ToString() {
      if (this.Count > 0)
        return string.Join(", ", this.Select(heat => heat.Number));
      return string.Empty;
    }
  }
}
