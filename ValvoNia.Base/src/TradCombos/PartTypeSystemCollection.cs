namespace ValvoNia.Base.TradCombos {
  /// <summary>
  /// Classe représentant un élément dans une PartTypeSystemCollection.
  /// </summary>
  public class PartTypeSystem: TradComboListItem {
    public PartTypeSystem() {
    }
  }

  /// <summary>
  /// Classe représentant une liste déroulante des types système de pièce.
  /// </summary>
  public class PartTypeSystemCollection: TradComboList<PartTypeSystem> {
    /// <summary>
    /// Renvoies la liste exploitable par le contencteur TradCombo.
    /// </summary>
    public static PartTypeSystemCollection GetAll() {
      // Values start at 1; no entry exists for 0.
      PartTypeSystemCollection col = new PartTypeSystemCollection();
      col.AddNewItem(1, cd.caa(25217));
      col.AddNewItem(2, cd.caa(25234));
      col.AddNewItem(3, cd.caa(25281));
      return col;
    }
  }
}
