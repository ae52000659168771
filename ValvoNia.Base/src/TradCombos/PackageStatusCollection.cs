using ValvoNia.Base.Enums;


namespace ValvoNia.Base.TradCombos {
  /// <summary>
  /// Classe représentant un élément dans une PackageStatusCollection.
  /// </summary>
  public class PackageStatus: TradComboListItem {
    public PackageStatus() {
    }
  }

  /// <summary>
  /// Classe représentant une liste déroulante des statuts de package.
  /// </summary>
  public class PackageStatusCollection: TradComboList<PackageStatus> {
    /// <summary>
    /// Renvoies la liste exploitable par le contencteur TradCombo.
    /// </summary>
    public static PackageStatusCollection GetAll() {
      PackageStatusCollection col = new PackageStatusCollection();
      // Values are bit flags except 0; 256 is shown second and 1024 before 128, so display order
      // does not follow value.
      col.AddNewItem(0, StringResources.NonMefGenere);
      col.AddNewItem(256, StringResources.Prepare);
      col.AddNewItem(1, StringResources.VerifieOk);
      col.AddNewItem(2, StringResources.EnvoyeAuCentre);
      col.AddNewItem(4, StringResources.RecuParLeCentre);
      col.AddNewItem(8, StringResources.Annule);
      col.AddNewItem(16, StringResources.CheminOptimise);
      col.AddNewItem(32, StringResources.VerrouilleManuel);
      col.AddNewItem(64, StringResources.Localise);
      col.AddNewItem(1024, StringResources.ThrJournalModifies);
      col.AddNewItem(128, StringResources.ReferencesSupprimees);
      return col;
    }
    /// <summary>
    /// Renvoies la liste exploitable par le contencteur TradCombo pour saisir des filtres.
    /// </summary>
    public static PackageStatusCollection GetForPackage() {
      PackageStatusCollection col = new PackageStatusCollection();
      // Same values 0, 256 and 1 as GetAll, but 0 carries the Normal label here.
      col.AddNewItem(0, StringResources.Normal);
      col.AddNewItem(256, StringResources.Prepare);
      col.AddNewItem(1, StringResources.VerifieOk);
      return col;
    }
    /// <summary>
    /// Renvoies la liste exploitable par le contencteur TradCombo 
    /// liste filtre à modifier en fonction du statut actuel du package
    /// </summary>
    public static PackageStatusCollection GetForPackage( ValvoNia.Base.Enums.PackageStatus status ) {
      // Each state offers only itself and later steps; other states, including combined flags,
      // give an empty list.
      PackageStatusCollection col = new PackageStatusCollection();
      switch ( status ) {
        case ValvoNia.Base.Enums.PackageStatus.Pending:
          col.AddNewItem( 0, StringResources.Normal );
          col.AddNewItem( 256, StringResources.Prepare );
          col.AddNewItem( 1, StringResources.VerifieOk );
          break;
        case ValvoNia.Base.Enums.PackageStatus.Prepared:
          col.AddNewItem( 256, StringResources.Prepare );
          col.AddNewItem( 1, StringResources.VerifieOk );
          break;
        case ValvoNia.Base.Enums.PackageStatus.Checked:
          col.AddNewItem( 1, StringResources.VerifieOk );
          break;
        case ValvoNia.Base.Enums.PackageStatus.Sent:
          col.AddNewItem( 2, StringResources.EnvoyeAuCentre );
          break;
        case ValvoNia.Base.Enums.PackageStatus.Delivered:
          col.AddNewItem( 4, StringResources.RecuParLeCentre );
          break;
        // Checked and Sent together is matched explicitly and, like default, gives an empty list.
        case ValvoNia.Base.Enums.PackageStatus.Checked | ValvoNia.Base.Enums.PackageStatus.Sent:
          break;
        default:
          break;
      }
      return col;
    }

  }
}
