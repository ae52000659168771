using ValvoNia.Base.Enums;


namespace ValvoNia.Base.TradCombos {
  /// <summary>
  /// Classe représentant un élément dans une PriorityNestingCollection.
  /// </summary>
  public class PriorityNesting: TradComboListItem {
    public PriorityNesting() {
    }
  }

  /// <summary>
  /// Classe représentant une liste déroulante des priorités de nesting.
  /// </summary>
  public class PriorityNestingCollection: TradComboList<PriorityNesting> {
    /// <summary>
    /// Renvoies la liste exploitable par le contencteur TradCombo.
    /// </summary>
    public static PriorityNestingCollection GetAll() {
      // Values 0 to 3 are always present.
      PriorityNestingCollection col = new PriorityNestingCollection();
      col.AddNewItem(0, cd.caa(25918));
      col.AddNewItem(1, cd.caa(25896));
      col.AddNewItem(2, cd.caa(31699));
      col.AddNewItem(3, cd.caa(26305));
      // Value 4 appears only when Param.bPhase is true at the time of the call, so a stored 4 may
      // have no matching entry.
      if ( Param.bPhase )
        col.AddNewItem(4, cd.caa(31246));
      return col;
    }
  }
}
