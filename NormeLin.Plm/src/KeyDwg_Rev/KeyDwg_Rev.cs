/*
 * Defines a revision table for KeyDwg rows. The table describes its layout to the Table base and
 * passes its saves to the static factory. The factory loads an empty table and saves tables
 * through the main PLM connection. The row type adds two revision fields on top of
 * KeyDwg_Base_Row. Loading and saving share one static data adapter, so Save works with whatever
 * adapter the last GetKeyDwgRevEmpty call left there.
 */
namespace NormeLin.Plm.KeyDwg_Rev {
  /// <summary> Table KeyDwg </summary>
  public class KeyDwg_Rev_Table: Table<KeyDwg_Rev_Row> {
    public KeyDwg_Rev_Table(SP_DataTable dt) : base(dt) { }
    public KeyDwg_Rev_Table() : base() { }
    protected override void SetDescription() {
			nomTable = lm.iwe(173968);
			sChampId = "";
			CreateColumn(new string[] { lm.iwe(173885), lm.iwe(173878) });
			// The key spans three columns, and sChampId stays empty because no single id column is
			// declared.
			CreateKey(new string[] { lm.iwe(173931), lm.iwe(173903), lm.iwe(173894) });
			CreateStandardColumn(new string[] { lm.iwe(173907), lm.iwe(173864), lm.iwe(173869), lm.iwe(173861) });
		}
	  /// <summary>GoFactorySave</summary>
	  protected override void GoFactorySave() {
      KeyDwg_Rev_Factory.Save(this);
		}
  }

  /// <summary> Class générique pour la gestion des table KeyDwg </summary>
  public static class KeyDwg_Rev_Factory {
    /// <summary> Retourne une KeyDwg_Table vide </summary>
    public static KeyDwg_Rev_Table GetKeyDwgRevEmpty() {
			// The id -1 is what makes the returned table empty; the ref argument lets GetSPById
			// set the shared adapter that Save then reuses.
			return new KeyDwg_Rev_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPById(lm.iwe(173827), lm.iwe(173854), -1, ref dataAdapter, ""));
		}
    /// <summary> Sauve une KeyDwg_Table </summary>
    public static void Save(KeyDwg_Rev_Table tblKeyDwgRev) {
      ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(dataAdapter, tblKeyDwgRev);
    }
    #region private
    /// <summary> DataAdapter SQL </summary>
    private static System.Data.Common.DbDataAdapter dataAdapter;
    #endregion private
  }

  /// <summary>Gestion des lignes de la table </summary>
  public class KeyDwg_Rev_Row: NormeLin.Plm.KeyDwg.KeyDwg_Base_Row {
    public KeyDwg_Rev_Row(System.Data.DataRow dtRow) : base(dtRow) { }
    public KeyDwg_Rev_Row(System.Data.DataTable dt) : base(dt) { }
    public KeyDwg_Rev_Row(System.Data.DataTable dt, NormeLin.Plm.KeyDwg.KeyDwg_Row KeyDwgrow) : base(dt, KeyDwgrow) { }
    /// <summary>
    /// Getter and setter each index the row with their own lm.iwe key, and values come back as
    /// object, so callers do their own conversion.
    /// </summary>
    public object KEYD_REV_DEB           { get { return this[lm.iwe(173805)]; } set { this[lm.iwe(173642)] = value; } }
    public object KEYD_REV_FIN           { get { return this[lm.iwe(174382)]; } set { this[lm.iwe(175068)] = value; } }
  }
}
