/*
 * Defines a revision table for PartTool rows. The table describes its layout to the Table base and
 * passes its saves to the static factory. The factory loads an empty table and saves tables
 * through the main PLM connection. The row type adds two revision fields on top of
 * PartTool_Base_Row. Loading and saving share one static data adapter, so Save works with whatever
 * adapter the last GetPartToolRevEmpty call left there.
 */
namespace NormeLin.Plm.PartTool_Rev {
  /// <summary> Table PartTool </summary>
  public class PartTool_Rev_Table: Table<PartTool_Rev_Row> {
    /// <summary>
    /// A constant name that can be read without an instance; SetDescription sets nomTable on its
    /// own through lm.iwe.
    /// </summary>
    public const string Name = "PARTTOOL_REV";
    public PartTool_Rev_Table(SP_DataTable dt) : base(dt) { }
    public PartTool_Rev_Table() : base() { }
    protected override void SetDescription() {
			nomTable = lm.iwe(199194);
			sChampId = "";
			CreateColumn(new string[] { lm.iwe(201125), lm.iwe(201142), lm.iwe(201649), lm.iwe(201630), lm.iwe(201533), lm.iwe(201416), lm.iwe(201408), lm.iwe(201432), lm.iwe(201428) });
			// The key spans three columns, and sChampId stays empty because no single id column is
			// declared.
			CreateKey(new string[] { lm.iwe(199191), lm.iwe(200174), lm.iwe(200165) });
			CreateStandardColumn(new string[] { lm.iwe(200323), lm.iwe(201168), lm.iwe(201173), lm.iwe(201133) });
		}
	  /// <summary>GoFactorySave Class</summary>
	  protected override void GoFactorySave() {
      PartTool_Rev_Factory.Save(this);
		}
  }

  /// <summary> Class générique pour la gestion des table PartTool </summary>
  public static class PartTool_Rev_Factory {
    /// <summary> Retourne une PartTool_Rev_Table vide </summary>
    public static PartTool_Rev_Table GetPartToolRevEmpty() {
			// The id -1 is what makes the returned table empty; the ref argument lets GetSPById
			// set the shared adapter that Save then reuses.
			return new PartTool_Rev_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPById(lm.iwe(201374), lm.iwe(201315), -1, ref dataAdapter, ""));
		}
    /// <summary> Sauve une PartTool_Rev_Table </summary>
    public static void Save(PartTool_Rev_Table tblPartToolRev) {
      ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(dataAdapter, tblPartToolRev);
    }
    #region private
    /// <summary> DataAdapter SQL </summary>
    private static System.Data.Common.DbDataAdapter dataAdapter;
    #endregion private
  }

  /// <summary>Gestion des lignes de la table </summary>
  public class PartTool_Rev_Row: NormeLin.Plm.PartTool.PartTool_Base_Row {
    public PartTool_Rev_Row(System.Data.DataRow dtRow) : base(dtRow) { }
    public PartTool_Rev_Row(System.Data.DataTable dt) : base(dt) { }
    public PartTool_Rev_Row(System.Data.DataTable dt, NormeLin.Plm.PartTool.PartTool_Row PartToolrow) : base(dt, PartToolrow) { }
    /// <summary>
    /// Getter and setter each index the row with their own lm.iwe key, and values come back as
    /// object, so callers do their own conversion.
    /// </summary>
    public object PTO_REV_DEB           { get { return this[lm.iwe(173300)]; } set { this[lm.iwe(173199)] = value; } }
    public object PTO_REV_FIN           { get { return this[lm.iwe(174050)]; } set { this[lm.iwe(174025)] = value; } }
  }
}
