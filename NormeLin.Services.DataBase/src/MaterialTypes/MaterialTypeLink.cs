using NormeLin.MaterialTypes;

namespace NormeLin.Services.DataBase.MaterialTypes;

public partial class MaterialTypeLink : DomainLink<MaterialType, MaterialTypeLink.AdditionalProperties,
	MaterialTypeLink.ExpandLinks>;
