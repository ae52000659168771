/*
 * Holds one hole's position, tool diameter, pitch and other drilling values, and chooses its
 * CamHoleType from the tool code given to the constructor. Niv and CatProfile start as empty
 * strings, not null.
 */
using ValvoNia.Cad.Cam.Blocs;

namespace Jalvavel.Interfaces.Plm.Pcs;

public class DrillData
{
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }
    public double ToolDiameter { get; set; }
    public double Pitch { get; set; }
    public double XOrigin { get; set; }
    public double OT { get; set; }
    public double Alpha { get; set; }
    public string Niv { get; set; } = string.Empty;
    public string CatProfile { get; set; } = string.Empty;
    public bool Mod { get; set; }
    public CamHoleType Type { get; set; }

    /// <summary>
    /// Codes 640, 629, 619AID, 660 and 662 map to their hole types, and 660 and 662 share Tapping.
    /// Any other code, including null, falls to Round. Matching is exact and case-sensitive, so a
    /// lowercase 619aid also gives Round.
    /// </summary>
    public DrillData(string tool)
    {
        switch (tool)
        {
            case "640":
                Type = CamHoleType.SmallRollerStacking;
                break;
            case "629":
                Type = CamHoleType.LargeRollerStacking;
                break;
            case "619AID":
                Type = CamHoleType.AutomaticDrilling;
                break;
            case "660":
            case "662":
                Type = CamHoleType.Tapping;
                break;
            default:
                Type = CamHoleType.Round;
                break;
        }
    }
}
