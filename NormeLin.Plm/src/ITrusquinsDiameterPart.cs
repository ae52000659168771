/*
 * Read-only tooling lists: one NotchToolList plus four HoleToolList, for the web, back web, top
 * and bottom flanges.
 */
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm
{
    public interface ITrusquinsDiameterPart
    {
        NotchToolList BradavanNotchTool { get; }
        HoleToolList BradavanWebDiameters { get; }
        HoleToolList BradavanBackWebDiameters { get; }
        HoleToolList BradavanTopFlangeDiameters { get; }
        HoleToolList BradavanBottomFlangeDiameters { get; }
    }
}
