/*
 * Maps between FunctionalFamilyTypeEntity and FunctionalFamilyType by inheriting DefaultEnumMapper
 * and adding no members of its own.
 */
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.FunctionalFamilies;

public class FunctionalFamilyTypeEntityMapper : DefaultEnumMapper<FunctionalFamilyTypeEntity, FunctionalFamilyType> { }
