using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;
using ZalneBex.Default.Entities.Common.MaterialType;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Material;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the columns of the material table
/// (137's Material_Row: MAT_NAM, MAT_DES, MAT_DENS, MAT_SCOPE, MAT_COD, MAT_TYP_ID), which 004's MaterialEntityMapper maps
/// from the domain material, its type and code links, and the audit columns, as the material type has them.
/// </summary>
public sealed class MaterialEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public double Density { get; set; }

    public MaterialScopeEntity Scope { get; set; } = MaterialScopeEntity.UsableInProduction;

    public string Code { get; set; } = string.Empty;

    public int? MaterialTypeId { get; set; }

    public MaterialTypeEntity? MaterialType { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }

    public ICollection<MaterialCodeMatEntity> MaterialCodeMats { get; set; } = new List<MaterialCodeMatEntity>();

    public ICollection<StockArticleEntity> StockArticles { get; set; } = new List<StockArticleEntity>();
}
