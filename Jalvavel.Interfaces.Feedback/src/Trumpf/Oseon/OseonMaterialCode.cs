/*
 * Holds a material code with profile and material names and their numeric ids, its strings
 * starting empty rather than null.
 */
namespace Jalvavel.Interfaces.Feedback.Trumpf.Oseon;

internal class OseonMaterialCode
{
    public string Code { get; set; }

    public string PrfNam { get; set; }

    public string MatNam { get; set; }

    public int PrfId { get; set; }

    public int MatId { get; set; }

    public OseonMaterialCode()
    {
        Code = string.Empty;
        PrfNam = string.Empty;
        MatNam = string.Empty;
    }
}
