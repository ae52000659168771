/*
 * Links a material code to a material by their ids; the parameterless constructor sets both ids to
 * -1.
 */
namespace NormeLin.MaterialCodeMats;

public record MaterialCodeMat(int MaterialCodId, int MaterialId)
{
    public int MaterialCodId { get; set; } = MaterialCodId;
    public int MaterialId { get; set; } = MaterialId;

    public MaterialCodeMat() : this(-1, -1)
    {
    }
}
