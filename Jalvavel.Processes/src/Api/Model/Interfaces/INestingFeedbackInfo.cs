/*
 * Read-only contract for one nesting feedback: quantity, bar length and remnant, profile,
 * material, fabjob name and bar identifiers.
 */
namespace Jalvavel.Processes.Api.Model.Interfaces
{
    public interface INestingFeedbackInfo
    {
        int PcsId { get; }

        int InputQuantity { get; }

        string FabjobName { get; }
        double NestingBarLength { get; }
        double NestingBarRemnant { get; }
        string NestingProfileName { get; }
        string NestingMaterialName { get; }

        int NestingBarId { get; }
        int NestingBarIdt { get; }

        int NestingCuttingSheet { get; }
    }
}
