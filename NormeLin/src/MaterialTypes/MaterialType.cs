/*
 * Positional record for a material type with settable properties seeded from its parameters; the
 * parameterless constructor gives an empty name and description and the Code Other.
 */
using NormeLin.Lib;
using NormeLin.Lib.Enums;

namespace NormeLin.MaterialTypes;

public record MaterialType(string Name, string Description, MaterialCodeValue Code) : IMaterialTypeShared
{
    public string Name { get; set; } = Name;
    public string Description { get; set; } = Description;
    public MaterialCodeValue Code { get; set; } = Code;

    public MaterialType() : this(string.Empty, string.Empty, MaterialCodeValue.Other)
    {
    }
}
