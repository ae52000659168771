/*
 * Welding-time delegates pass raw doubles instead of event args: a single measure, a thickness and
 * length pair, or a source pair and a target pair.
 */
namespace ElnoRa.Data.Alridex.WeldingTime
{
    public delegate void MeasureEventHandler(object sender, double measure);

    public delegate void MeasureSelectionEventHandler(object sender, double thickness, double length);

    public delegate void WeldingTimeCopyEventHandler(object sender, double sourceThickness, double sourceLength, double targetThickness, double targetLength);
}
