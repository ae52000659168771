/*
 * Describes one stock article: its name, an optional external key, a creation date and optional
 * links to a profile, material, treatment, painting, product, part, storage and valuation unit.
 * Each link is a nullable id, and all but StorageId have a navigation object beside them. It also
 * holds the storage thresholds for the article as a collection. The properties are plain field
 * pass-throughs, so ids and navigation objects are not kept in step, and this class requires none
 * of the links to be set.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.ProjectManager.Part;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.Notifications;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Stock.StockArticle;

[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class StockArticleEntity : BaseIdEntity, ICreationDateEntity, IEntity
{
   #region ICreationDateEntity
   /// <summary>
   /// Set to the local DateTime.Now at construction. It is non-nullable, so it is never empty.
   /// </summary>
   private DateTime creationDate = DateTime.Now;
   public DateTime CreationDate
   {
      get => creationDate;
      set => creationDate = value;
   }
   #endregion

   /// <summary>
   /// The explicit null matches the default that the uninitialised nullable ids below also get.
   /// </summary>
   private int? profileId = null;
   public int? ProfileId
   {
      get => profileId;
      set => profileId = value;
   }
   private int? materialId;
   public int? MaterialId
   {
      get => materialId;
      set => materialId = value;
   }
   private int? treatmentId;
   public int? TreatmentId
   {
      get => treatmentId;
      set => treatmentId = value;
   }
   private int? paintingId;
   public int? PaintingId
   {
      get => paintingId;
      set => paintingId = value;
   }
   private int? productId;
   public int? ProductId
   {
      get => productId;
      set => productId = value;
   }
   private int? partId;
   public int? PartId
   {
      get => partId;
      set => partId = value;
   }
   /// <summary>
   /// The storage the article is kept in (StockArticle.StorageId, joined to Storage by the painting query).
   /// </summary>
   private int? storageId;
   /// <summary>
   /// Null means the article is not placed in any storage.
   /// </summary>
   public int? StorageId
   {
      get => storageId;
      set => storageId = value;
   }
   /// <summary>
   /// Paired with the ValuationUnit navigation below; both stay null until assigned.
   /// </summary>
   private int? valuationUnitId;
   public int? ValuationUnitId
   {
      get => valuationUnitId;
      set => valuationUnitId = value;
   }

   /// <summary>
   /// Name starts empty while ExternalKey below starts null, so code checking for a missing value
   /// must handle both.
   /// </summary>
   private string name = string.Empty;
   public string Name
   {
      get => name;
      set => name = value;
   }
   #region ExternalKey
   private string externalKey = null;
   public string ExternalKey
   {
      get => externalKey;
      set => externalKey = value;
   }
   #endregion

   // Navigation
   private ProfileEntity profile = null;
   /// <summary>
   /// Null until loaded or assigned, like the other navigation fields.
   /// </summary>
   public ProfileEntity Profile
   {
      get => profile;
      set => profile = value;
   }
   private MaterialEntity material;
   public MaterialEntity Material
   {
      get => material;
      set => material = value;
   }
   private TreatmentEntity treatment;
   public TreatmentEntity Treatment
   {
      get => treatment;
      set => treatment = value;
   }
   private PaintingEntity painting;
   public PaintingEntity Painting
   {
      get => painting;
      set => painting = value;
   }
   private ProductEntity product;
   public ProductEntity Product
   {
      get => product;
      set => product = value;
   }
   private PartEntity part;
   public PartEntity Part
   {
      get => part;
      set => part = value;
   }
   private UnitEntity valuationUnit;
   public UnitEntity ValuationUnit
   {
      get => valuationUnit;
      set => valuationUnit = value;
   }
   private ICollection<StorageThresholdEntity> thresholds;
   /// <summary>
   /// Not initialised, so the collection is null rather than empty until assigned; check for null
   /// before iterating or adding.
   /// </summary>
   public ICollection<StorageThresholdEntity> Thresholds
   {
      get => thresholds;
      set => thresholds = value;
   }
}
