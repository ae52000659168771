/*
 * Holds the header values of one part: contract, drawing, part and profile names, material,
 * treatment, length and quantities.
 */
namespace Jalvavel.Interfaces.Plm.Pcs;

public class HeadContent
{
    public string AssemblageType { get; set; }
    public string NameContract { get; set; }
    public string NameDraw { get; set; }
    public string NamePart { get; set; }
    public string Material { get; set; }
    public string Treatment { get; set; }
    public string PartDescription { get; set; }
    public string ProfileName { get; set; }
    public string ProfileCategory { get; set; }
    public string PartLength { get; set; }
    public int PartQuantity { get; set; }
    public int AssemblageQuantity { get; set; }

    /// <summary>
    /// Starts every string property as empty, so reading one never returns null, and starts both
    /// quantities at 1. PartLength stays a string, and nothing here parses it as a number.
    /// </summary>
    public HeadContent()
    {
        NameContract = string.Empty;
        AssemblageType = string.Empty;
        ProfileName = string.Empty;
        ProfileCategory = string.Empty;
        NameDraw = string.Empty;
        NamePart = string.Empty;
        PartQuantity = 1;
        AssemblageQuantity = 1;
        PartDescription = string.Empty;
        Material = string.Empty;
        Treatment = string.Empty;
        PartLength = string.Empty;
    }
}
