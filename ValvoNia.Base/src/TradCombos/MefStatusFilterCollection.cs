namespace ValvoNia.Base.TradCombos {
  /// <summary>
  /// Classe représentant un élément dans une MefStatusFilterCollection.
  /// </summary>
  public class MefStatusFilter: TradComboListItem {
    /// <summary>
    /// Parameterless constructor kept so the generic list can create items.
    /// </summary>
    public MefStatusFilter() {
    }
  }

  /// <summary>
  /// Classe représentant une liste déroulante avec les status mef
  /// </summary>
  public class MefStatusFilterCollection: TradComboList<MefStatusFilter> {
    /// <summary>
    /// Renvoies la liste exploitable par le controle TradCombo je prend l'ensemble des status sauf Fatal
    /// </summary>
    /// <returns>Liste reprenant les differentes catégories de message</returns>
    public static MefStatusFilterCollection GetAll() {
      // The first entry, -1, stands apart from the status values that step by ten.
      MefStatusFilterCollection col = new MefStatusFilterCollection();
      col.AddNewItem(-1, cd.caa(25450));
      col.AddNewItem(10, cd.caa(25098));
      col.AddNewItem(20, cd.caa(25107));
      col.AddNewItem(30, cd.caa(25189));
      col.AddNewItem(40, cd.caa(25160));
      col.AddNewItem(50, cd.caa(26145));
      col.AddNewItem(60, cd.caa(26124));
      col.AddNewItem(70, cd.caa(26116));
      return col;
    }

    /// <summary>
    /// Renvoies la liste exploitable par le controle TradCombo je prend l'ensemble des status utilisés dans une progress bar mef
    /// </summary>
    /// <returns>Liste reprenant les differentes catégories de message</returns>
    public static MefStatusFilterCollection GetForProgressBar() {
      MefStatusFilterCollection col = new MefStatusFilterCollection();
      // Order here is display order, so 20 is listed last on purpose.
      col.AddNewItem(40, cd.caa(26128));
      col.AddNewItem(50, cd.caa(31591));
      col.AddNewItem(60, cd.caa(31610));
      col.AddNewItem(20, cd.caa(31602));
      return col;
    }
  }
}
