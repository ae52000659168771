/*
 * Defines an error-type combo item that carries a CanFixAuto flag, plus a collection whose GetAll
 * fills a new list with codes 0 to 16, 1001 to 1016 and 2001 to 2003, each with a text from
 * cd.caa. Entries given only a value and a text go through the base two-argument AddNewItem and
 * keep CanFixAuto false. The three-argument overload sets the flag right after the base creates
 * the item.
 */
namespace ValvoNia.Base.TradCombos {
  /// <summary>
  /// Classe représentant un élément dans une PartErrorTypeCollection.
  /// </summary>
  public class PartErrorType: TradComboListItem {
    public PartErrorType() {
    }

    /// <summary>
    /// Defaults to false, so an item holds true only when the three-argument AddNewItem asks for
    /// it.
    /// </summary>
    private bool partErrorTypefixAuto;
    /// <summary>
    /// Obtient la valeur indiquant si on peux corriger.
    /// </summary>
    public bool CanFixAuto {
      get {
        return this.partErrorTypefixAuto;
      }
      set {
        this.partErrorTypefixAuto = value;
      }
    }
  }

  /// <summary>
  /// Classe représentant une liste déroulante des types d'erreur de pièce.
  /// </summary>
  public class PartErrorTypeCollection: TradComboList<PartErrorType> {
    /// <summary>
    /// Two-argument calls in GetAll cannot bind here because canFixAuto has no default, so they use
    /// the base AddNewItem and skip the flag assignment.
    /// </summary>
    public new PartErrorType AddNewItem( int value, string text, bool canFixAuto ) {
      PartErrorType col = base.AddNewItem(value, text);
      col.CanFixAuto = canFixAuto;
      return col;
    }
    /// <summary>
    /// Renvoies la liste exploitable par le contencteur TradCombo.
    /// </summary>
    public static PartErrorTypeCollection GetAll() {
      PartErrorTypeCollection col = new PartErrorTypeCollection();
      col.AddNewItem(0, cd.caa(26164));
      col.AddNewItem(1, cd.caa(31492));
      col.AddNewItem(2, cd.caa(31518));
      col.AddNewItem(3, cd.caa(31509));
      col.AddNewItem(4, cd.caa(31598));
      col.AddNewItem(5, cd.caa(31335));
      col.AddNewItem(6, cd.caa(31311));
      col.AddNewItem(7, cd.caa(31405));
      col.AddNewItem(8, cd.caa(31375));
      col.AddNewItem(9, cd.caa(31385));
      col.AddNewItem(10, cd.caa(31433));
      col.AddNewItem(11, cd.caa(32262));
      col.AddNewItem(12, cd.caa(32287));
      // Code 13 is the only entry built with CanFixAuto true.
      col.AddNewItem(13, cd.caa(32277), true);
      col.AddNewItem(14, cd.caa(59522));
      col.AddNewItem(15, cd.caa(59628));
      col.AddNewItem(16, cd.caa(59636));
      col.AddNewItem(1001, cd.caa(59588));
      col.AddNewItem(1002, cd.caa(59613));
      col.AddNewItem(1003, cd.caa(59605));
      col.AddNewItem(1012, cd.caa(60193));
      col.AddNewItem(1013, cd.caa(60174));
      col.AddNewItem(1004, cd.caa(60183));
      col.AddNewItem(1005, cd.caa(60262));
      col.AddNewItem(1006, cd.caa(60276));
      col.AddNewItem(1007, cd.caa(60232));
      // Passes the same cd.caa argument as code 9, just as 1011 below matches code 10.
      col.AddNewItem(1009, cd.caa(31385));
      col.AddNewItem(1010, cd.caa(60252));
      col.AddNewItem(1011, cd.caa(31433));
      col.AddNewItem(1014, cd.caa(60333));
      col.AddNewItem(1015, cd.caa(60330));
      col.AddNewItem(1016, cd.caa(60341));
      // An explicit false gives the same flag as the two-argument entries but goes through this
      // class's AddNewItem.
      col.AddNewItem(2001, cd.caa(60292), false);
      col.AddNewItem(2002, cd.caa(60319), false);
      col.AddNewItem(2003, cd.caa(60307), false);
      return col;
    }
  }
}
