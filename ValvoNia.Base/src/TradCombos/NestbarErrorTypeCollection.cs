namespace ValvoNia.Base.TradCombos {
  /// <summary>
  /// Classe représentant un élément dans une NestbarErrorTypeCollection.
  /// </summary>
  public class NestbarErrorType: TradComboListItem {
    public NestbarErrorType() {
    }

    private bool nestbarErrorTypefixAuto;

    /// <summary>
    /// Obtient la valeur indiquant si on peux corriger.
    /// </summary>
    public bool CanFixAuto {
      get {
        return this.nestbarErrorTypefixAuto;
      }
      set {
        this.nestbarErrorTypefixAuto = value;
      }
    }
  }

  /// <summary>
  /// Classe représentant une liste déroulante des types d'erreur.
  /// </summary>
  public class NestbarErrorTypeCollection: TradComboList<NestbarErrorType> {
    /// <summary>
    /// Hides the base AddNewItem, so calls through the base type do not set CanFixAuto.
    /// </summary>
    public new NestbarErrorType AddNewItem( int value, string text, bool canFixAuto ) {
      NestbarErrorType col = base.AddNewItem(value, text);
      col.CanFixAuto = canFixAuto;
      return col;
    }

    /// <summary>
    /// Renvoies la liste exploitable par le contencteur TradCombo.
    /// </summary>
    public static NestbarErrorTypeCollection GetAll() {
      NestbarErrorTypeCollection col = new NestbarErrorTypeCollection();
      // The two-argument call goes to the base AddNewItem, so CanFixAuto stays false.
      col.AddNewItem(1, cd.caa(25207));
      return col;
    }
  }
}
