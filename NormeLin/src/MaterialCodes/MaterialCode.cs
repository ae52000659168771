/*
 * Positional record for a company's material code whose properties have setters and are seeded
 * from the constructor parameters, so they can change after construction; the parameterless
 * constructor gives CompanyId -1, empty strings and the enum's default Code.
 */
using NormeLin.Lib;
using NormeLin.Lib.Enums;

namespace NormeLin.MaterialCodes;

public record MaterialCode(int CompanyId, string Name, string Description, MaterialCodeValue Code) : IMaterialCodeShared
{
    public int CompanyId { get; set; } = CompanyId;
    public string Name { get; set; } = Name;
    public string Description { get; set; } = Description;
    public MaterialCodeValue Code { get; set; } = Code;

    public MaterialCode() : this(-1, string.Empty, string.Empty, default)
    {
    }
}
