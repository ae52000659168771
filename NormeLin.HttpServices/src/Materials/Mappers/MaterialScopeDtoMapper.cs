/*
 * Maps MaterialScopeDto to and from the MaterialScope enum through DefaultEnumMapper alone.
 */
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Materials.Mappers;

public class MaterialScopeDtoMapper : DefaultEnumMapper<MaterialScopeDto, MaterialScope>;
