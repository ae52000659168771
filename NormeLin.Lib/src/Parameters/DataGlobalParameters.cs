/*
 * Declares typed definitions for parameters that, unlike the company classes, take no company id.
 * Every property is expression-bodied, so each access calls the base Get with the parameter key
 * and, for enum settings, a converter from the stored int. Booleans and strings need no converter.
 * SurfaceManagement is cast directly, while the unit and rounding settings go through switches
 * that throw on values they do not list.
 */
using NormeLin.Lib.Enums;
using ObvaTec.Parameters;

namespace NormeLin.Lib.Parameters;

public class DataGlobalParameters : ApplicationParameters
{
    /// <summary>
    /// Keys come from nameof, so renaming a property also changes which stored parameter it reads.
    /// </summary>
    public ApplicationParameterDefinition<bool> BackWeb => Get<bool>(nameof(BackWeb));
    public ApplicationParameterDefinition<bool> ContractManagement => Get<bool>(nameof(ContractManagement));
    /// <summary>
    /// The stored int is cast with no check, so a value outside SurfaceManagementType comes back as
    /// an unnamed enum value instead of throwing.
    /// </summary>
    public ApplicationParameterDefinition<SurfaceManagementType, int> SurfaceManagement => Get(nameof(SurfaceManagement), (int c) => (SurfaceManagementType)c);
    /// <summary>
    /// Only Metric and Imperial are accepted; any other stored value throws when converted.
    /// </summary>
    public ApplicationParameterDefinition<UnitSystem, int> Unit => Get(nameof(Unit), (int c) => c switch
    {
        (int)UnitSystem.Metric => UnitSystem.Metric,
        (int)UnitSystem.Imperial => UnitSystem.Imperial,
         _ => throw new InvalidOperationException($"Invalid system in Global parameter Unit : {c}")
    });
    public ApplicationParameterDefinition<bool> DefaultUnit => Get<bool>(nameof(DefaultUnit));
    /// <summary>
    /// Each of the five rounding modes is matched explicitly, so a mode added to
    /// ImperialRoundingMode will throw here until it gets its own arm.
    /// </summary>
    public ApplicationParameterDefinition<ImperialRoundingMode, int> ImperialRounding => Get(nameof(ImperialRounding), (int c) => c switch
    {
        (int)ImperialRoundingMode.None => ImperialRoundingMode.None,
        (int)ImperialRoundingMode.Inch8 => ImperialRoundingMode.Inch8,
        (int)ImperialRoundingMode.Inch16 => ImperialRoundingMode.Inch16,
        (int)ImperialRoundingMode.Inch32 => ImperialRoundingMode.Inch32,
        (int)ImperialRoundingMode.Inch64 => ImperialRoundingMode.Inch64,
         _ => throw new InvalidOperationException($"Invalid system in Global parameter ImperialRounding : {c}")
    });
    /// <summary>
    /// Folder paths are returned as the stored strings, with no path validation here.
    /// </summary>
    public ApplicationParameterDefinition<string> BaseFolder => Get<string>(nameof(BaseFolder));
    public ApplicationParameterDefinition<string> BackupFolder => Get<string>(nameof(BackupFolder));
    public ApplicationParameterDefinition<string> BackendServiceFolder => Get<string>(nameof(BackendServiceFolder));
    public ApplicationParameterDefinition<bool> ProfileStrict => Get<bool>(nameof(ProfileStrict));
    public ApplicationParameterDefinition<bool> MaterialStrict => Get<bool>(nameof(MaterialStrict));
    public ApplicationParameterDefinition<bool> TreatmentStrict => Get<bool>(nameof(TreatmentStrict));
    public ApplicationParameterDefinition<bool> PaintingStrict => Get<bool>(nameof(PaintingStrict));
    public ApplicationParameterDefinition<bool> ProductStrict => Get<bool>(nameof(ProductStrict));
    /// <summary>
    /// Same Metric/Imperial validation as Unit; keep both in step if UnitSystem gains members.
    /// </summary>
    public ApplicationParameterDefinition<UnitSystem, int> DefaultStockUnitSystem => Get(nameof(DefaultStockUnitSystem), (int c) => c switch
    {
        (int)UnitSystem.Metric => UnitSystem.Metric,
        (int)UnitSystem.Imperial => UnitSystem.Imperial,
        _ => throw new InvalidOperationException($"Invalid system in Global parameter DefaultStockUnitSystem : {c}")
    });
    
    public ApplicationParameterDefinition<bool> IsSubcontractingEnabled => Get<bool>(nameof(IsSubcontractingEnabled));
}
