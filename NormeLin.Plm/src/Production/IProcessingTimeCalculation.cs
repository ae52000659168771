/*
 * Strategy that computes a processing time from its given arguments.
 */
namespace NormeLin.Plm.Production
{
    public interface IProcessingTimeCalculation
    {
        double Calculate( ProcessingTimeCalculationArgs args );
    }
}
