/*
 * Describes this table's name, columns, key and standard columns to the generic Table base, sends
 * saves to GrpTool_Factory, and finds one row by TOL_ID.
 */
namespace NormeLin.Plm.GrpTool {
  /// <summary> Table GrpTool </summary>
  public partial class GrpTool_Table: Table<GrpTool_Row> {
    public GrpTool_Table(SP_DataTable dt) : base(dt) { }
    protected override void SetDescription() {
      nomTable = lm.iwe(175037);
      sChampId = "";
      CreateColumn(new string[] { lm.iwe(174978) });
      CreateKey(new string[] { lm.iwe(215066), lm.iwe(217022) });
      CreateStandardColumn(new string[] { lm.iwe(175002), lm.iwe(175007), lm.iwe(174996), lm.iwe(174956) });
		}
	  /// <summary>GoFactorySave</summary>
	  protected override void GoFactorySave() {
      GrpTool_Factory.Save(this);
		}
    /// <summary> Recherche des lignes de la table par colonne TOL_ID </summary>
    public GrpTool_Row FindTolId(int TOL_ID) {
      // Appends the id's text to a filter prefix; with no match the method returns null, and with
      // several only the first row is returned.
      var tr = SelectDataRows(lm.iwe(216614) + TOL_ID.ToString());
      return tr.Length==0?null: tr[0].ToSpRow() as GrpTool_Row;
    }
  }
}
