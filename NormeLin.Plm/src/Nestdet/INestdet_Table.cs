/*
 * Two read-only contracts: one gives hole and slot tooling settings, typed by WSPARAM enums, with
 * diameter and thickness bounds for oxycutting and punching; the other pairs an Id with an
 * optional RatId.
 */
namespace NormeLin.Plm.Nestdet
{
    public interface IHoleToolParam
    {
        NormeLin.Plm.WSPARAM.UndefinedHoleTooling UndefinedHoleToolingParam { get; }
        double MinDiamOxycuttingParam { get; }
        double MinDiamPunchingParam { get; }
        double MaxDiamPunchingParam { get; }
        double MaxThicknessPunchingParam { get; }

        NormeLin.Plm.WSPARAM.SlotProcess SlotProcessParam { get; }
        NormeLin.Plm.WSPARAM.SlotProcessNibble SlotProcessNibbleParam { get; }
        double RoughnessParam { get; }
    }

    public interface IRatInfoInput
    {
        int Id { get; }
        int? RatId { get; }
    }

}
