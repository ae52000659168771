/*
 * Defines a revision table for KeyAss rows. The table describes its layout to the Table base and
 * passes its saves to the static factory. The factory loads an empty table and saves tables
 * through the main PLM connection. The row type adds two revision fields on top of
 * KeyAss_Base_Row. Loading and saving share one static data adapter, so Save works with whatever
 * adapter the last GetKeyAssRevEmpty call left there.
 */
namespace NormeLin.Plm.KeyAss_Rev {
  /// <summary> Table KeyAss </summary>
  public class KeyAss_Rev_Table: Table<KeyAss_Rev_Row> {
    public KeyAss_Rev_Table(SP_DataTable dt) : base(dt) { }
    public KeyAss_Rev_Table() : base() { }
    protected override void SetDescription() {
			nomTable = lm.iwe(174078);
			sChampId = "";
			CreateColumn(new string[] { lm.iwe(173962), lm.iwe(173955) });
			// The key spans three columns, and sChampId stays empty because no single id column is
			// declared.
			CreateKey(new string[] { lm.iwe(174021), lm.iwe(174044), lm.iwe(174035) });
			CreateStandardColumn(new string[] { lm.iwe(173984), lm.iwe(173989), lm.iwe(174010), lm.iwe(174002) });
		}
	  /// <summary>GoFactorySave</summary>
	  protected override void GoFactorySave() {
      KeyAss_Rev_Factory.Save(this);
		}
  }

  /// <summary> Class générique pour la gestion des table KeyAss </summary>
  public static class KeyAss_Rev_Factory {
    /// <summary> Retourne une KeyAss_Table vide </summary>
    public static KeyAss_Rev_Table GetKeyAssRevEmpty() {
			// The id -1 is what makes the returned table empty; the ref argument lets GetSPById
			// set the shared adapter that Save then reuses.
			return new KeyAss_Rev_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPById(lm.iwe(173922), lm.iwe(175017), -1, ref dataAdapter, ""));
		}
    /// <summary> Sauve une KeyAss_Table </summary>
    public static void Save(KeyAss_Rev_Table tblKeyAssRev) {
      ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(dataAdapter, tblKeyAssRev);
    }
    #region private
    /// <summary> DataAdapter SQL </summary>
    private static System.Data.Common.DbDataAdapter dataAdapter;
    #endregion private
  }

  /// <summary>Gestion des lignes de la table </summary>
  public class KeyAss_Rev_Row: NormeLin.Plm.KeyAss.KeyAss_Base_Row {
    public KeyAss_Rev_Row(System.Data.DataRow dtRow) : base(dtRow) { }
    public KeyAss_Rev_Row(System.Data.DataTable dt) : base(dt) { }
    public KeyAss_Rev_Row(System.Data.DataTable dt, NormeLin.Plm.KeyAss.KeyAss_Row KeyAssrow) : base(dt, KeyAssrow) { }
    /// <summary>
    /// Getter and setter each index the row with their own lm.iwe key, and values come back as
    /// object, so callers do their own conversion.
    /// </summary>
    public object KEYR_REV_DEB           { get { return this[lm.iwe(175008)]; } set { this[lm.iwe(175029)] = value; } }
    public object KEYR_REV_FIN           { get { return this[lm.iwe(174948)]; } set { this[lm.iwe(174961)] = value; } }
  }
}
